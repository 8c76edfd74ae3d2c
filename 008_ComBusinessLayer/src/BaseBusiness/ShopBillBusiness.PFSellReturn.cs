/*
 * Handles wholesale return bills and purchase stock-in bills, mostly by posting form fields to the
 * server and reading its JSON reply, plus a local customer price lookup and the text lines of a
 * printed return ticket. Every server method builds a string dictionary, sends it through
 * ClientSynBusiness.ZMHttpRequest or ZMHttpRequestLoading, and checks the reply with isSuccess. A
 * good reply sets the result flag and may deserialize "data"; a bad one copies "retmsg".
 * Everything is wrapped in a BusunessResult. GetPFPrice reads the shop settings in CommBusiness
 * and uses QueryCustomerInfo and EscapeSqlLiteral to build its SQL text.
 */
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class ShopBillBusiness:IShopBillBusiness
    {
        /// <summary>
        ///    获取服务器批发退货单列表
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetPFSellReturnList(DateTime startDate, DateTime endDate, string createid, int status, string senderid, string custid)
        {
            // The result flag starts false and the list starts empty, so an empty reply, a failed
            // reply or an exception all return false with an empty list. Only the message tells
            // these cases apart: it is empty for a blank reply, retmsg for a refusal, and the
            // exception text otherwise.
            bool nResult = false;
            string sResultMsg = "";
            List<t_pf_sell_master_Model> models = new List<t_pf_sell_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The dates become whole-day bounds: the start date from its first second and the
                // end date up to its last second, so the same day for both covers that one day.
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A creator id of "0" is sent as an empty string, which the list calls here use to
                // mean no filter on that field; the customer id below is treated the same way.
                dic.Add("createid", createid == "0" ? "" : createid);
                // Status -1 sends a null value, so callers pass -1 to mean any status.
                dic.Add("status", status == -1 ? null : status.ToString());
                dic.Add("senderid", senderid);
                // Bill type 2 is sent both here and by SavePFSellReturn, so the list and the save
                // work on the same kind of bill.
                dic.Add("billtype", "2");
                dic.Add("custid", custid == "0" ? "" : custid);
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/pfSale/findList.do", dic);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        nResult = true;
                        // A success reply with no data, or with blank data, keeps the empty list
                        // and still reports success.
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            models = JsonConvert.DeserializeObject<List<t_pf_sell_master_Model>>(jObject["data"].ToString());
                        }
                    }
                    else
                    {
                        // If a failed reply has no retmsg field, the indexer yields null and
                        // ToString throws; the catch below then returns that exception's message
                        // instead.
                        sResultMsg = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                sResultMsg = ex.Message;
            }
            return new BusunessResult(nResult, sResultMsg, models);
        }

        #region 保存批发退货单
        /// <summary>
        /// Sends the master record, its detail lines (under the key "orders") and optional serial
        /// numbers as JSON strings in one request. On success the returned model is the server's
        /// copy of the master; if the reply has no data it stays a new empty model.
        /// </summary>
        public BusunessResult SavePFSellReturn(t_pf_sell_master_Model master, List<t_pf_sell_detail_Model> detailList, List<serialNoModel> serialNoModels)
        {
            bool nResult = false;
            string result = "";
            t_pf_sell_master_Model models = new t_pf_sell_master_Model();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("orders", JsonConvert.SerializeObject(detailList));
                // Each save asks GetSynQueryResultID for a new id and sends it with the fixed
                // value "10" for queryresulttims.
                dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dic.Add("queryresulttims", "10");
                dic.Add("billtype", "2");
                // The snitems field is left out entirely when no serial numbers are given, rather
                // than sent as a JSON null.
                if (serialNoModels != null)
                {
                    dic.Add("snitems", JsonConvert.SerializeObject(serialNoModels));
                }
                string result1 = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/pfSale/add.do", dic, "");
                if (!string.IsNullOrWhiteSpace(result1))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result1, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        nResult = true;
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            models = JsonConvert.DeserializeObject<t_pf_sell_master_Model>(jObject["data"].ToString());
                        }
                    }
                    else
                    {
                        result = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return new BusunessResult(nResult, result, models);
        }
        #endregion


        /// <summary>
        /// 送审批发退货单据
        /// </summary>
        /// <returns></returns>
        public BusunessResult AuditPFSellReturn(string billid)
        {
            // Asks the server to send the bill with this id for approval. Only the success flag
            // and message come back; the result carries no data.
            bool nResult = false;
            string sResultMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/pfSale/toExamine.do", dic);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        nResult = true;
                    }
                    else
                    {
                        sResultMsg = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                sResultMsg = ex.Message;
            }
            return new BusunessResult(nResult, sResultMsg);
        }

        /// <summary>
        /// 删除批发退货单
        /// </summary>
        /// <returns></returns>
        public BusunessResult DeletePFSellReturn(string billid)
        {
            // Asks the server to delete the bill with this id. Like AuditPFSellReturn, it returns
            // only a flag and a message.
            bool nResult = false;
            string sResultMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/pfSale/delete.do", dic);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        nResult = true;
                    }
                    else
                    {
                        sResultMsg = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                sResultMsg = ex.Message;
            }
            return new BusunessResult(nResult, sResultMsg);
        }

        #region 获取打印对象

        /// <summary>
        /// Builds the return ticket as a list of printable lines. The order is: two large centred
        /// heading lines, the bill and customer fields, a column header, two or three lines per
        /// product, the totals, the print time and, on a reprint, two extra marker lines. Font,
        /// bold and height fields are set only on the heading and reprint lines.
        /// </summary>
        public List<PrnTicketInfo> GetBillPFReturnPrnInfo(t_pf_sell_master_Model info, List<Models.DBModels.t_pf_sell_detail_Model> list, bool isReprint = false)
        {
            // With no bill, no detail list or an empty detail list there is nothing to print, and
            // the caller gets null instead of an empty list.
            if (info == null || list == null)
            {
                return null;
            }
            if (list.Count <= 0)
            {
                return null;
            }
            int width = 32;
            // The default of 32 is always replaced by the configured ticket width. A setting that
            // isn't numeric makes int.Parse throw, and no try block here catches it.
            width = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);
            List<PrnTicketInfo> list2 = new List<PrnTicketInfo>();
            string text = "";
            text = CommBusiness.sysPrnParam.PMHTicketTitle;
            // A blank ticket title falls back to the store name.
            if (string.IsNullOrWhiteSpace(text))
            {
                text = CommBusiness.systemParam.StoreInfo.name;
            }
            PrnTicketInfo item = new PrnTicketInfo
            {
                sPrnLineStr = text.SubStringByCharCenter(GetItemLen(width) - 2),
                iPrnFontNo = new int?(12),
                iSolid = new int?(1),
                iHeigtTimes = new int?(2)
            };
            list2.Add(item);
            PrnTicketInfo item2 = new PrnTicketInfo
            {
                sPrnLineStr = "批发退货单".SubStringByCharCenter(GetItemLen(width) - 2),
                iPrnFontNo = new int?(12),
                iSolid = new int?(1),
                iHeigtTimes = new int?(2)
            };
            list2.Add(item2);
            PrnTicketInfo item3 = new PrnTicketInfo
            {
                sPrnLineStr = "业务单号：" + info.billno
            };
            list2.Add(item3);
            PrnTicketInfo item4 = new PrnTicketInfo
            {
                sPrnLineStr = "退货门店：" + CommBusiness.systemParam.StoreInfo.name
            };
            list2.Add(item4);
            PrnTicketInfo item5 = new PrnTicketInfo
            {
                sPrnLineStr = "客户：" + info.custname
            };
            list2.Add(item5);
            PrnTicketInfo item7 = new PrnTicketInfo
            {
                sPrnLineStr = "电话：" + info.custtel
            };
            list2.Add(item7);
            // The address is split into chunks of the ticket width minus 6, leaving room for the
            // label on the first line. Only the first chunk gets the label, and the rest print
            // below it unlabelled. A null address is split as an empty string.
            List<string> list3 = PrnModelBusiness.SplitStrByLen((info.custadr == null) ? "" : info.custadr, int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 6);
            for (int i = 0; i < list3.Count; i++)
            {
                PrnTicketInfo item8 = new PrnTicketInfo();
                if (i == 0)
                {
                    item8.sPrnLineStr = "地址：" + list3[i];
                }
                else
                {
                    item8.sPrnLineStr = list3[i];
                }
                list2.Add(item8);
            }
            PrnTicketInfo prn_t = new PrnTicketInfo
            {
                sPrnLineStr = "制单日期：" + info.createtime.ToString()
            };
            list2.Add(prn_t);
            PrnTicketInfo prn_t2 = new PrnTicketInfo
            {
                sPrnLineStr = "制单人：" + info.createname
            };
            list2.Add(prn_t2);
            // The column widths passed are width-22, 8, 6 and 8, which add up to width; at width
            // 40 that is 18+8+6+8.
            PrnTicketInfo prn_t3 = new PrnTicketInfo
            {
                sPrnLineStr = "品名/条码".SubStringByCharRight(width - 22) + "退货数".SubStringByCharRight(8) + "退货价".SubStringByCharCenter(6) + "退货额".SubStringByCharLeft(8)
            };
            list2.Add(prn_t3);
            PrnTicketInfo prn_t4 = new PrnTicketInfo
            {
                sPrnLineStr = string.Empty.SubStringByCharRight(width, "-")
            };
            list2.Add(prn_t4);
            int num = 1;
            foreach (t_pf_sell_detail_Model item9 in list)
            {
                // The quantity shows three decimals only when its default text has more than two
                // digits after a dot. For example, 2.125 prints as 2.125, while 1.5 and 3 print as
                // 1.50 and 3.00. In a culture whose decimal separator is not a dot, the split
                // finds no dot and two decimals are used.
                string text2 = item9.qty.ToString();
                string[] array = text2.Split('.');
                string arg = string.Empty;
                if (array.Length > 1)
                {
                    if (text2.Split('.')[1].Length > 2)
                    {
                        arg = item9.qty.ToString("0.000");
                    }
                    else
                    {
                        arg = item9.qty.ToString("0.00");
                    }
                }
                else
                {
                    arg = item9.qty.ToString("0.00");
                }
                PrnTicketInfo item10 = new PrnTicketInfo
                {
                    sPrnLineStr = num.ToString().SubStringByCharRight(3) + item9.productname.SubStringByCharRight(width - 3)
                };
                list2.Add(item10);
                // At width 40 or more, the code, quantity, price and amount share one line. The
                // widths passed are 3, width-25, 8, 6 and 8, which at width 40 are 3+15+8+6+8 =
                // 40.
                if (width >= 40)
                {
                    PrnTicketInfo prn_t5 = new PrnTicketInfo
                    {
                        sPrnLineStr = "".SubStringByCharRight(3) + item9.productcode.SubStringByCharRight(width - 25) + arg.SubStringByCharLeft(8) + item9.price.ToString("0.00").SubStringByCharLeft(6) + item9.amt.ToString("0.00").SubStringByCharLeft(8)
                    };
                    list2.Add(prn_t5);
                }
                else
                {
                    // On narrower tickets the product code gets its own line. The figures go on
                    // the next line, with widths 3, width-22, 6 and 8 (3, 10, 6 and 8 at width
                    // 32).
                    PrnTicketInfo prn_t6 = new PrnTicketInfo();
                    prn_t6.sPrnLineStr = "".SubStringByCharRight(3) + item9.productcode.SubStringByCharRight(width - 3);
                    list2.Add(prn_t6);
                    PrnTicketInfo prn_t7 = new PrnTicketInfo();
                    prn_t7.sPrnLineStr = "".SubStringByCharRight(3) + arg.SubStringByCharLeft(width - 22) + item9.price.ToString("0.00").SubStringByCharLeft(6) + item9.amt.ToString("0.00").SubStringByCharLeft(8);
                    list2.Add(prn_t7);
                }
                // The colour and size line is added only when the colour/size flag is "1". A blank
                // colour or size prints as nothing after its label.
                if (CommBusiness.GetColorSizeFlag() == "1")
                {
                    PrnTicketInfo item11 = new PrnTicketInfo();
                    string text3 = "";
                    string text4 = "";
                    if (!string.IsNullOrWhiteSpace(item9.colorname))
                    {
                        text3 = item9.colorname;
                    }
                    if (!string.IsNullOrWhiteSpace(item9.sizename))
                    {
                        text4 = item9.sizename;
                    }
                    item11.sPrnLineStr = "颜色：" + text3 + "  尺码：" + text4;
                    list2.Add(item11);
                }
                // A free-quantity line is added only for products whose free quantity is not zero.
                if (item9.presentqty != 0m)
                {
                    PrnTicketInfo item12 = new PrnTicketInfo
                    {
                        sPrnLineStr = "赠送数量：" + item9.presentqty
                    };
                    list2.Add(item12);
                }
                num++;
            }
            PrnTicketInfo prn_t8 = new PrnTicketInfo
            {
                sPrnLineStr = string.Empty.SubStringByCharRight(width, "-")
            };
            list2.Add(prn_t8);
            // Wide tickets show the total quantity and amount on one line; narrow ones use two
            // lines. The amount always has two decimals.
            if (width >= 40)
            {
                PrnTicketInfo item13 = new PrnTicketInfo();
                // If any detail line has price type 2, 4 or 6, the total quantity is printed with
                // three decimals instead of two.
                if (list.Any((t_pf_sell_detail_Model i) => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
                {
                    item13.sPrnLineStr = "退货数量：" + list.Sum((t_pf_sell_detail_Model a) => a.qty).ToString("0.000") + "  退货金额：" + list.Sum((t_pf_sell_detail_Model a) => a.amt).ToString("0.00");
                }
                else
                {
                    item13.sPrnLineStr = "退货数量：" + list.Sum((t_pf_sell_detail_Model a) => a.qty).ToString("0.00") + "  退货金额：" + list.Sum((t_pf_sell_detail_Model a) => a.amt).ToString("0.00");
                }
                list2.Add(item13);
            }
            else
            {
                PrnTicketInfo item14 = new PrnTicketInfo();
                if (list.Any((t_pf_sell_detail_Model i) => i.pricetype == 2 || i.pricetype == 4 || i.pricetype == 6))
                {
                    item14.sPrnLineStr = "退货数量：" + list.Sum((t_pf_sell_detail_Model a) => a.qty).ToString("0.000");
                }
                else
                {
                    item14.sPrnLineStr = "退货数量：" + list.Sum((t_pf_sell_detail_Model a) => a.qty).ToString("0.00");
                }
                list2.Add(item14);
                PrnTicketInfo item15 = new PrnTicketInfo
                {
                    sPrnLineStr = "退货金额：" + list.Sum((t_pf_sell_detail_Model a) => a.amt).ToString("0.00")
                };
                list2.Add(item15);
            }
            PrnTicketInfo item16 = new PrnTicketInfo
            {
                sPrnLineStr = "打印日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
            list2.Add(item16);
            // A reprint adds two centred lines filled with dashes, one with a reprint notice and
            // one with the current time, using the smaller font number 8 with no bold or height
            // scaling.
            if (isReprint)
            {
                PrnTicketInfo item17 = new PrnTicketInfo
                {
                    sPrnLineStr = "此单为重打单".SubStringByCharCenter(width, "-"),
                    iUnderLine = new int?(0),
                    iPrnFontNo = new int?(8),
                    iSolid = new int?(0),
                    iHeigtTimes = new int?(0)
                };
                list2.Add(item17);
                PrnTicketInfo item18 = new PrnTicketInfo();
                item18.sPrnLineStr = ("重打时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).SubStringByCharCenter(width, "-");
                item18.iUnderLine = new int?(0);
                item18.iPrnFontNo = new int?(8);
                item18.iSolid = new int?(0);
                item18.iHeigtTimes = new int?(0);
                list2.Add(item18);
            }
            return list2;
        }
        #endregion

        #region 查询可选择退货的批发销售单
        /// <summary>
        /// Lists the wholesale sale bills a return can be made against. It uses the same whole-day
        /// date bounds and the same "0" customer rule as GetPFSellReturnList, but reads the data as
        /// order master models.
        /// </summary>
        public BusunessResult GetSelectPFSellList(DateTime startDate, DateTime endDate, string custid, string code)
        {
            bool nResult = false;
            string sResultMsg = "";
            List<t_pf_order_master_Model> models = new List<t_pf_order_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("custid", custid == "0" ? "" : custid);
                // The free-text condition is passed as given, with no "0" or null handling.
                dic.Add("cond", code);
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/pfSale/findSellList.do", dic);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        nResult = true;
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            models = JsonConvert.DeserializeObject<List<t_pf_order_master_Model>>(jObject["data"].ToString());
                        }
                    }
                    else
                    {
                        sResultMsg = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                sResultMsg = ex.Message;
            }
            return new BusunessResult(nResult, sResultMsg, models);
        }
        #endregion


        /// <summary>
        /// Reuses FindSettlement with the fixed arguments 2 and true; 2 is the same bill type that
        /// the wholesale return list and save send.
        /// </summary>
        public BusunessResult FindPFReturnSettlement(string billid)
        {
            return FindSettlement(billid, 2, true);
        }

        #region 供应商单据结算数据
        /// <summary>
        /// Fetches the settlement data for a supplier-side bill. The server's data is read as a
        /// loose key/value dictionary rather than a typed model, and it stays empty when the reply
        /// has no data.
        /// </summary>
        public BusunessResult FindSupSettlement(string billid, int type)
        {
            bool nResult = false;
            string result = "";
            Dictionary<object, object> models = new Dictionary<object, object>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                dic.Add("billtype", type.ToString());
                dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dic.Add("queryresulttims", "10");
                // Unlike the list calls, this request goes through the loading variant with a
                // waiting message and carries a new query result id.
                string result1 = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/findSettlement.do", dic, "获取结算数据中......");
                if (!string.IsNullOrWhiteSpace(result1))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result1, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        nResult = true;
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            models = JsonConvert.DeserializeObject<Dictionary<object, object>>(jObject["data"].ToString());
                        }
                    }
                    else
                    {
                        result = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return new BusunessResult(nResult, result, models);
        }
        #endregion

        /// <summary>
        /// Settlement data for a stock-in bill, which is bill type 1 here.
        /// </summary>
        public BusunessResult FindStockInSettlement(string billid)
        {
            return FindSupSettlement(billid, 1);
        }

        /// <summary>
        /// Settlement data for a procurement bill, which is bill type 2 here.
        /// </summary>
        public BusunessResult FindProcurementSettlement(string billid)
        {
            return FindSupSettlement(billid, 2);
        }

        #region 进货单结算
        /// <summary>
        /// Posts the caller's settlement fields with the query result id added. The dictionary
        /// passed in is changed, so it holds these two extra keys afterwards. If it already has
        /// either key, Add throws and the catch returns that message with a false flag.
        /// </summary>
        public BusunessResult StockInSetSettlement(Dictionary<string, string> para)
        {
            bool nResult = false;
            string result = "";
            Dictionary<object, object> models = new Dictionary<object, object>();
            try
            {
                para.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                para.Add("queryresulttims", "10");
                string result1 = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/setSettlement.do", para, "结算中，请稍等......");
                if (!string.IsNullOrWhiteSpace(result1))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result1, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        // Success sets only the flag; the dictionary in the result is always the
                        // empty one created above.
                        nResult = true;
                       
                    }
                    else
                    {
                        result = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return new BusunessResult(nResult, result, models);
        }
        #endregion

        /// <summary>
        /// Works out the wholesale price of a product for a customer, trying three sources in turn.
        /// First comes a customer-specific price, when that mode is on. Next comes the price level
        /// and discount from the customer record. Last comes the plain sell price whenever the
        /// result so far is zero. A null product returns 0.
        /// </summary>
        public decimal GetPFPrice(string custid, t_bi_product_Model model)
        {
            if (model == null)
            {
                return 0;
            }
            decimal num = default(decimal);
            // In price mode "2", a positive row in t_customer_price for this shop, store, customer
            // and product wins at once, and no discount is applied to it. A missing, zero or
            // negative price falls through to the level rules below.
            if (CommBusiness.systemParam.CustormPFPriceType == "2")
            {
                object obj = DbHelper.ExecuteScalar(string.Format("select price from t_customer_price where spid = {0} and sid = {1} and custid = '{2}' and productid = '{3}'", CommBusiness.GetSPID(), CommBusiness.GetSID(), EscapeSqlLiteral(custid), EscapeSqlLiteral(Convert.ToString(model.productid))));
                if (obj != null)
                {
                    num = Convert.ToDecimal(obj);
                    if (num > 0)
                    {
                        return num;
                    }
                }
            }
            // Customers missing from the table, or not at status 1, are priced at level 1. So are
            // customers with a price type outside 1 to 8.
            t_customer_info_Model t_customer_info_Model = this.QueryCustomerInfo(custid);
            if (t_customer_info_Model == null)
            {
                num = ((!model.pfprice1.HasValue) ? 0 : model.pfprice1.Value);
            }
            else
            {
                // The price types map as follows: 1–3 to the three wholesale prices, 4 to the sell
                // price, 5 to the purchase price, and 6–8 to the three prices named mprice. A null
                // price counts as 0, so it ends at the sell-price fallback below.
                switch (t_customer_info_Model.pricetype)
                {
                    case 1:
                        num = ((!model.pfprice1.HasValue) ? 0 : model.pfprice1.Value);
                        break;
                    case 2:
                        num = ((!model.pfprice2.HasValue) ? 0 : model.pfprice2.Value);
                        break;
                    case 3:
                        num = ((!model.pfprice3.HasValue) ? 0 : model.pfprice3.Value);
                        break;
                    case 4:
                        num = model.sellprice;
                        break;
                    case 5:
                        num = ((!model.inprice.HasValue) ? 0 : model.inprice.Value);
                        break;
                    case 6:
                        num = ((!model.mprice1.HasValue) ? 0 : model.mprice1.Value);
                        break;
                    case 7:
                        num = ((!model.mprice2.HasValue) ? 0 : model.mprice2.Value);
                        break;
                    case 8:
                        num = ((!model.mprice3.HasValue) ? 0 : model.mprice3.Value);
                        break;
                    default:
                        num = ((!model.pfprice1.HasValue) ? 0 : model.pfprice1.Value);
                        break;
                }
                // Only a discount strictly between 0 and 100 is applied, as a percentage rounded
                // to two decimals. For example, a price of 50 at discount 80 gives 40.00. A
                // discount of 0 or 100 leaves the price unchanged.
                if (t_customer_info_Model.discount > 0 && t_customer_info_Model.discount < 100)
                {
                    num = Math.Round(num * t_customer_info_Model.discount / 100, 2);
                }
            }
            if (model != null)
            {
                // Any zero result falls back to the sell price. For example, price type 2 with no
                // pfprice2 set ends up at sellprice.
                num = ((num == 0) ? model.sellprice : num);
            }
            return num;
        }


        #region 获取客户信息
        /// <summary>
        /// Reads one active customer (status 1) of the current shop by id. GetPFPrice treats a null
        /// result as an unknown customer.
        /// </summary>
        public t_customer_info_Model QueryCustomerInfo(string custid)
        {
            return SeviceLayer.DbService.DbHelper.ExecuteObject<t_customer_info_Model>(string.Format("select * from t_customer_info where spid = {0} and custid ='{1}' and status = 1 ", CommBusiness.GetSPID(), EscapeSqlLiteral(custid)));
        }
        #endregion

        #region 获取客户价格
        /// <summary>
        /// Reads the full customer price row for the current shop, store, customer and product;
        /// GetPFPrice reads only its price column.
        /// </summary>
        public t_customer_price_Model GetCustomerPriceModel(string custid, string productid)
        {
            return SeviceLayer.DbService.DbHelper.ExecuteObject<t_customer_price_Model>(string.Format("select * from t_customer_price where spid = {0} and sid = {1} and custid = '{2}' and productid = '{3}'", CommBusiness.GetSPID(), CommBusiness.GetSID(), EscapeSqlLiteral(custid), EscapeSqlLiteral(productid)));
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so a value such as O'Neil stays inside the quoted SQL literal,
        /// giving O''Neil. Null stays null, which string.Format writes as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 查询进货单列表

        /// <summary>
        /// Lists stock-in bills. The filters follow the same rules as the other list calls: "0" for
        /// creator or supplier and -1 for status send no filter. Bill type and bill number are
        /// passed as given.
        /// </summary>
        public BusunessResult GetStockInList(DateTime startDate, DateTime endDate, string createid, int status, string billno, int bsid, string billtype,string supid="")
        {
            bool nResult = false;
            string sResultMsg = "";
            List<t_cg_stockin_master_Model> models = new List<t_cg_stockin_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("createid", createid == "0" ? "" : createid);
                dic.Add("status", status == -1 ? null : status.ToString());
                dic.Add("billno", billno);
                // A branch id of 0 is sent as an empty string.
                dic.Add("bsid", bsid == 0 ? "" : bsid.ToString());
                dic.Add("billtype", billtype);
                dic.Add("supid", supid == "0" ? "" : supid);

                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/purchase/stockin/findList.do", dic);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        nResult = true;
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            models = JsonConvert.DeserializeObject<List<t_cg_stockin_master_Model>>(jObject["data"].ToString());
                        }
                    }
                    else
                    {
                        sResultMsg = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                sResultMsg = ex.Message;
            }
            return new BusunessResult(nResult, sResultMsg, models);
        }
        #endregion

        #region 保存采购单
        /// <summary>
        /// Saves a procurement bill with the same request shape as SavePFSellReturn. The endpoint
        /// differs and no bill type field is sent. On success the result holds the server's
        /// stock-in master, or a new empty model when no data comes back.
        /// </summary>
        public BusunessResult SaveProcurement(t_cg_stockin_master_Model master, List<t_cg_stockin_detail_Model> detailList, List<serialNoModel> serialNoModels)
        {
            bool nResult = false;
            string result = "";
            t_cg_stockin_master_Model models = new t_cg_stockin_master_Model();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("master", JsonConvert.SerializeObject(master));
                // The detail lines go under the key "detail" here, while SavePFSellReturn sends
                // them as "orders".
                dic.Add("detail", JsonConvert.SerializeObject(detailList));
                dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dic.Add("queryresulttims", "10");
                if (serialNoModels != null)
                {
                    dic.Add("snitems", JsonConvert.SerializeObject(serialNoModels));
                }
                string result1 = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/addRt", dic, "");
                if (!string.IsNullOrWhiteSpace(result1))
                {
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(result1, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jObject))
                    {
                        nResult = true;
                        if (jObject["data"] != null && !string.IsNullOrWhiteSpace(jObject["data"].ToString()))
                        {
                            models = JsonConvert.DeserializeObject<t_cg_stockin_master_Model>(jObject["data"].ToString());
                        }
                    }
                    else
                    {
                        result = jObject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return new BusunessResult(nResult, result, models);
        }
        #endregion
    }
}
