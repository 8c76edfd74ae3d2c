/*
 * Sends wholesale-sale and transfer-bill operations to a remote server, and builds printable
 * ticket lines for a shop request bill. Each server method fills a string dictionary of form
 * parameters and posts it to an endpoint under Constants.SERVER_URL through ClientSynBusiness. It
 * parses the reply as a JObject and checks it with ClientSynBusiness.isSuccess; on failure the
 * reply's retmsg, or any caught exception's message, becomes the result message. Results come back
 * wrapped in BusunessResult, with deserialized lists or models where the endpoint returns data.
 * The print method makes no server call: it reads printer and store settings from CommBusiness and
 * turns a master record and its detail rows into PrnTicketInfo lines fitted to the configured
 * character width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;

using Models.ReportCTModels;
using Models.PrintModels;
using Models.DBModels;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ComBusinessLayer.IBaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class ShopBillBusiness : ComBusinessLayer.IBaseBusiness.IShopBillBusiness
    {
        #region 门店调拨单
        /// <summary>
        /// 根据单号删除单据
        /// </summary>
        /// <param name="billid">单号</param>
        /// <returns></returns>
        public Models.DBModels.BusunessResult DeleteMP(string billid)
        {
            // The result starts as a failure with an empty message. An empty or whitespace reply
            // leaves it that way, so callers get false with no text; the other server methods
            // below behave the same.
            bool issuccess = false;
            string msg = "";
            try
            {
                //设置传递的参数
                Dictionary<string, string> parameterDic = new Dictionary<string, string>();
                parameterDic.Add("billid", billid);
                //发送请求
                string resopnse = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/mp/delMPMasterInfo.do", parameterDic, "", 0);

                //判断返回值是否存在
                if (!string.IsNullOrWhiteSpace(resopnse))
                {
                    // The reply is parsed with the shared serializer settings. A reply that is not
                    // a JSON object makes the cast throw, and the catch below turns that into the
                    // message.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(resopnse, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        //表示成功
                        issuccess = true;
                    }
                    else//失败
                    {
                        //给出错信息赋值
                        msg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown: request, parse and missing-field errors all come
                // back as a failed result whose message is the exception text.
                msg = ex.Message;
            }
            //businessResultModel
            return new Models.DBModels.BusunessResult(issuccess, msg);
        }
        #endregion
        #region 批发销售单
        /// <summary>
        /// 根据开始时间和结束时间查询批发单
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public Models.DBModels.BusunessResult GetPFSellList(DateTime startDate, DateTime endDate, string createid, int status, string senderid, string bsid = "", string custid = "")
        {
            // The list starts empty rather than null, so a successful reply without data still
            // returns an empty list.
            bool issuccess = false;
            string msg = "";
            List<t_pf_sell_master_Model> list = new List<t_pf_sell_master_Model>();
            try
            {
                //设置传递的参数
                Dictionary<string, string> parameterDic = new Dictionary<string, string>();
                //开始时间
                parameterDic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                // Both bounds are widened to whole days: start becomes midnight of startDate and
                // end becomes 23:59:59 of endDate, so the time parts of the arguments are ignored.
                parameterDic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A createid of "0" is sent as an empty string; any other value goes through
                // unchanged.
                parameterDic.Add("createid", createid=="0"? "" : createid );
                //传 -1 查询全部 传1 查询单据状态为 已审核的语句
                parameterDic.Add("status", status == -1 ? null : status.ToString());
                // senderid is passed exactly as given, with no mapping of "0" as done for createid
                // and custid.
                parameterDic.Add("senderid", senderid);
                //客户id
                parameterDic.Add("custid", custid == "0" ? "" : custid);
                //业务单据类型
                if (!string.IsNullOrWhiteSpace(bsid))
                {
                    // bsid is sent only when it has non-whitespace content, so the default ""
                    // leaves the parameter out entirely.
                    parameterDic.Add("bsid", bsid);
                }

                //发送请求
                string resopnse = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/pfSale/findList.do", parameterDic, "", 0);

                //判断返回值是否存在
                if (!string.IsNullOrWhiteSpace(resopnse))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(resopnse, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        //表示成功
                        issuccess = true;
                        // data is deserialized only when it is present and non-blank; success with
                        // no data keeps the empty list.
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_pf_sell_master_Model>>(jo["data"].ToString());
                        }
                    }
                    else//失败
                    {
                        //给出错信息赋值
                        msg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            //businessResultModel
            return new Models.DBModels.BusunessResult(issuccess, msg, list);
        }
        /// <summary>
        /// 根据单号查询 批发单
        /// </summary>
        /// <param name="sbillid"></param>
        /// <returns></returns>
        public Models.DBModels.BusunessResult GetPFSellListByBillID(string sbillid)
        {
            // Same flow as GetPFSellList against the same findList.do endpoint, but it filters by
            // billid alone and posts through ZMHttpRequest instead of ZMHttpRequestLoading.
            bool issuccess = false;
            string msg = "";
            List<t_pf_sell_master_Model> list = new List<t_pf_sell_master_Model>();
            try
            {
                //设置传递的参数
                Dictionary<string, string> parameterDic = new Dictionary<string, string>();
                parameterDic.Add("billid", sbillid);

                //发送请求
                string resopnse = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/pfSale/findList.do", parameterDic, 0);

                //判断返回值是否存在
                if (!string.IsNullOrWhiteSpace(resopnse))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(resopnse, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        //表示成功
                        issuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // The result is still a list even for a single bill id, so callers
                            // take the matching master from that list.
                            list = JsonConvert.DeserializeObject<List<t_pf_sell_master_Model>>(jo["data"].ToString());
                        }
                    }
                    else//失败
                    {
                        //给出错信息赋值
                        msg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            //businessResultModel
            return new Models.DBModels.BusunessResult(issuccess, msg, list);
        }
        /// <summary>
        /// Posts a wholesale sale master and its detail rows to /pfSale/add.do. On success it
        /// returns the saved master; on failure it returns the rows the server lists in errlist.
        /// </summary>
        public Models.DBModels.BusunessResult SavePFSell(Models.DBModels.t_pf_sell_master_Model master, List<Models.DBModels.t_pf_sell_detail_Model> detailList, List<serialNoModel> serialNoModels, int goon = 0)
        {
            bool issuccess = false;
            string msg = "";
            // model starts as a new empty master, so the result always carries a model even when
            // saving fails. list stays null unless a failure reply includes errlist.
            Models.DBModels.t_pf_sell_master_Model model = new Models.DBModels.t_pf_sell_master_Model();
            List<NegativeStockModel> list = null;

            try
            {
                #region 读取数据封装POST请求参数
                //设置传递的参数
                Dictionary<string, string> parameterDic = new Dictionary<string, string>();
                // Master and details travel as JSON strings inside form fields, not as a JSON
                // request body.
                parameterDic.Add("master", JsonConvert.SerializeObject(master));
                parameterDic.Add("orders", JsonConvert.SerializeObject(detailList));
                // queryresultid comes from ClientSynBusiness.GetSynQueryResultID and is sent
                // together with queryresulttims; the latter and version are fixed strings on every
                // call.
                parameterDic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                parameterDic.Add("queryresulttims", "10");
                //版本号
                parameterDic.Add("version", "20210530");
                // goon is sent as its decimal text, so the default 0 becomes "0".
                parameterDic.Add("goon", goon.ToString());

                if (serialNoModels != null)
                {
                    // snitems is left out when serialNoModels is null; an empty list is still
                    // sent, as "[]".
                    parameterDic.Add("snitems", JsonConvert.SerializeObject(serialNoModels));
                }


                //发送请求
                string resopnse = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/pfSale/add.do", parameterDic, "", 0);

                //判断返回值是否存在
                if (!string.IsNullOrWhiteSpace(resopnse))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(resopnse, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        //表示成功
                        issuccess = true;

                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // On success the data field holds the saved master, which replaces the
                            // empty model.
                            model = JsonConvert.DeserializeObject<Models.DBModels.t_pf_sell_master_Model>(jo["data"].ToString());
                        }

                    }
                    else//失败
                    {
                        //给出错信息赋值
                        msg = jo["retmsg"].ToString();

                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // On failure data is cast to JObject. If the server sends data in
                            // another JSON shape, the cast throws and the catch replaces retmsg
                            // with the exception message.
                            JObject result = (JObject)jo["data"];
                            if (result["errlist"] != null && !string.IsNullOrWhiteSpace(result["errlist"].ToString()))
                            {
                                // errlist is deserialized into NegativeStockModel entries and
                                // returned in the result alongside retmsg.
                                list = JsonConvert.DeserializeObject<List<NegativeStockModel>>(result["errlist"].ToString());
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            // The result packs the success flag, the message, the master (saved or empty) and the
            // error list (null or parsed).
            return new Models.DBModels.BusunessResult(issuccess, msg, model, list);
        }
        /// <summary>
        /// Asks /pfSale/toExamine.do to audit a bill, showing the given waiting text during the
        /// request. On failure it returns errlist in the same shape as SavePFSell.
        /// </summary>
        public Models.DBModels.BusunessResult AuditPFSell(string billid, int goon = 0)
        {
            bool issuccess = false;
            string msg = "";
            List<NegativeStockModel> list = null;

            try
            {
                #region 读取数据封装POST请求参数
                //设置传递的参数
                Dictionary<string, string> parameterDic = new Dictionary<string, string>();
                parameterDic.Add("billid", billid);
                // The same fixed version string and goon text as in SavePFSell are sent here.
                parameterDic.Add("version", "20210530");
                parameterDic.Add("goon", goon.ToString());

                //发送请求
                string resopnse = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/pfSale/toExamine.do", parameterDic, "审核中，请稍后......", 0);

                //判断返回值是否存在
                if (!string.IsNullOrWhiteSpace(resopnse))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(resopnse, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        //表示成功
                        issuccess = true;

                    }
                    else//失败
                    {
                        //给出错信息赋值
                        msg = jo["retmsg"].ToString();

                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            JObject result = (JObject)jo["data"];
                            if (result["errlist"] != null && !string.IsNullOrWhiteSpace(result["errlist"].ToString()))
                            {
                                list = JsonConvert.DeserializeObject<List<NegativeStockModel>>(result["errlist"].ToString());
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            // No data is read on success, so only the failure path can fill list.
            return new Models.DBModels.BusunessResult(issuccess, msg, list);
        }
        /// <summary>
        /// 删除批发单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public Models.DBModels.BusunessResult DeletePFSell(string billid)
        {
            // Same delete pattern as DeleteMP, against /pfSale/delete.do instead.
            bool issuccess = false;
            string msg = "";
            try
            {
                //设置传递的参数
                Dictionary<string, string> parameterDic = new Dictionary<string, string>();
                parameterDic.Add("billid", billid);
                //发送请求
                string resopnse = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/pfSale/delete.do", parameterDic, "", 0);

                //判断返回值是否存在
                if (!string.IsNullOrWhiteSpace(resopnse))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(resopnse, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        //表示成功
                        issuccess = true;
                    }
                    else//失败
                    {
                        //给出错信息赋值
                        msg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            //businessResultModel
            return new Models.DBModels.BusunessResult(issuccess, msg);
        }
        #endregion

        /// <summary>
        /// Queries wholesale orders via /pfSale/findOrderList.do and returns them as
        /// t_pf_order_master_Model rows. code is sent unchanged as the cond parameter.
        /// </summary>
        public BusunessResult GetPFOrderList(DateTime startDate, DateTime endDate, string custid, string code)
        {
            bool issuccess = false;
            string msg = "";
            List<t_pf_order_master_Model> list = new List<t_pf_order_master_Model>();
            try
            {
                //设置传递的参数
                Dictionary<string, string> parameterDic = new Dictionary<string, string>();
                //开始时间
                parameterDic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                // Same whole-day widening as GetPFSellList: midnight of startDate through 23:59:59
                // of endDate.
                parameterDic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                //客户id
                parameterDic.Add("custid", custid == "0" ? "" : custid);
                //条件
                parameterDic.Add("cond", code);

                //发送请求
                string resopnse = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/pfSale/findOrderList.do", parameterDic, "获取订单中，请耐心等待......", 0);

                //判断返回值是否存在
                if (!string.IsNullOrWhiteSpace(resopnse))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(resopnse, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        //表示成功
                        issuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // Order rows are deserialized only from non-blank data; otherwise the
                            // empty list is returned with the success flag.
                            list = JsonConvert.DeserializeObject<List<t_pf_order_master_Model>>(jo["data"].ToString());
                        }
                    }
                    else//失败
                    {
                        //给出错信息赋值
                        msg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new Models.DBModels.BusunessResult(issuccess, msg, list);
        }

        /// <summary>
        /// 要货申请单打印内容
        /// </summary>
        /// <param name="info"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PrnTicketInfo> GetBillShopApplyPrnInfo(t_shop_apply_master_Model info, List<t_shop_apply_detail_Model> list) {
            // Returns null, not an empty list, when either argument is null or there are no detail
            // rows, so callers must check for null before printing.
            if (info == null || list == null) return null;
            if (list.Count <= 0) return null;

            int iWord_Width = 32;
            // The initial 32 is overwritten at once. int.Parse throws FormatException if
            // PrnWordWidth is not an integer, and this method has no catch.
            iWord_Width = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);

            List<PrnTicketInfo> ticketList = new List<PrnTicketInfo>();

            string strTitle = "";
            // The configured ticket title is used unless it is blank; in that case the store name
            // from systemParam is printed instead.
            strTitle = CommBusiness.sysPrnParam.PMHTicketTitle;
            if (string.IsNullOrWhiteSpace(strTitle)) {
                strTitle = CommBusiness.systemParam.StoreInfo.name;
            }
            PrnTicketInfo title = new PrnTicketInfo();
            // Both title lines are centred in GetItemLen(iWord_Width, 12, false) minus 2 columns
            // and set iPrnFontNo 12, iSolid 1 and iHeigtTimes 2.
            title.sPrnLineStr = StringExtensions.SubStringByCharCenter(strTitle, (GetItemLen(iWord_Width, 12, false) - 2), " ", 1);
            title.iPrnFontNo = 12;
            title.iSolid = 1;
            title.iHeigtTimes = 2;
            ticketList.Add(title);
            PrnTicketInfo title2 = new PrnTicketInfo();
            title2.sPrnLineStr = StringExtensions.SubStringByCharCenter("要货申请单", (GetItemLen(iWord_Width, 12, false) - 2), " ", 1);
            title2.iPrnFontNo = 12;
            title2.iSolid = 1;
            title2.iHeigtTimes = 2;
            ticketList.Add(title2);

            PrnTicketInfo ticket = new PrnTicketInfo();
            // Header field lines are plain label-plus-value text with no width fitting.
            ticket.sPrnLineStr = ("业务单号：" + info.billno);
            ticketList.Add(ticket);
            PrnTicketInfo ticket1 = new PrnTicketInfo();
            ticket1.sPrnLineStr = "发货门店：" + info.sendname;

            ticketList.Add(ticket1);
            PrnTicketInfo ticket2 = new PrnTicketInfo();
            ticket2.sPrnLineStr = "要货门店：" + info.applyname;

            ticketList.Add(ticket2);
            PrnTicketInfo ticket3 = new PrnTicketInfo();
            ticket3.sPrnLineStr = "制单日期：" + info.createtime;
            ticketList.Add(ticket3);
            PrnTicketInfo ticket4 = new PrnTicketInfo();
            ticket4.sPrnLineStr = "制单人：" + info.createname;

            ticketList.Add(ticket4);
            PrnTicketInfo ticket5 = new PrnTicketInfo();
            // Column header widths add up to the line width: the name gets iWord_Width - 22
            // columns and the other three get 8, 6 and 8. At width 32 that is 10 + 8 + 6 + 8 = 32.
            ticket5.sPrnLineStr = StringExtensions.SubStringByCharRight("品名/条码", (iWord_Width - 22), " ") + StringExtensions.SubStringByCharLeft("要货数量", 8, " ") + StringExtensions.SubStringByCharCenter("单价", 6, " ", 1) + StringExtensions.SubStringByCharLeft("要货金额", 8, " ");

            ticketList.Add(ticket5);


            //两行分割线
            PrnTicketInfo ticket6 = new PrnTicketInfo();
            // A dash line iWord_Width long separates the header from the rows.
            ticket6.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, iWord_Width, "-");
            ticketList.Add(ticket6);




            // isSellPrice decides whether rows and the total use sellprice/sellamt or price/amt.
            // It is set when distprice is 1 and newinpriceflag is not 1, or when distprice is 6
            // and inpriceflag is not 1; any other distprice leaves it false.
            Boolean isSellPrice = false;
            if (CommBusiness.systemParam.StoreInfo.distprice == 1 && CommBusiness.systemParam.SysUserModel.newinpriceflag != 1) {
                isSellPrice = true;
            }

            if (CommBusiness.systemParam.StoreInfo.distprice == 6 && CommBusiness.systemParam.SysUserModel.inpriceflag != 1) {
                isSellPrice = true;
            }

            // iCount numbers the rows from 1 in the left 3 columns. allAmt_Length is recomputed
            // for each row.
            int iCount = 1;
            int allAmt_Length = 0;
            foreach (var item in list) {
                String strSpec = "";
                // Size and unit are each appended in parentheses only when present; name "Cola"
                // with size "500ml" and unit "bottle" prints "Cola(500ml)(bottle)".
                if (!string.IsNullOrWhiteSpace(item.productsize)) {
                    strSpec = strSpec + "(" + item.productsize + ")";

                }

                if (!string.IsNullOrWhiteSpace(item.productunit)) {
                    strSpec = strSpec + "(" + item.productunit + ")";

                }

                PrnTicketInfo ticket7 = new PrnTicketInfo();
                // First line of each row: the row number in 3 columns, then name plus spec in the
                // remaining iWord_Width - 3.
                ticket7.sPrnLineStr = StringExtensions.SubStringByCharRight(iCount.ToString(), 3, " ") + StringExtensions.SubStringByCharRight(item.productname+strSpec, (iWord_Width-3), " ") ;

                ticketList.Add(ticket7);
                String strQty = item.qty.ToString();
                // Quantity keeps three decimals when its default text has more than two fraction
                // digits, otherwise two: 2.125 gives "2.125", 1.5 gives "1.50" and 3 gives "3.00".
                // Further digits are rounded by the "0.000" format.
                string[] arr = strQty.Split('.');
                string strNum = string.Empty;
                if (arr.Length > 1)
                {
                    if (strQty.Split('.')[1].Length > 2)
                    {
                        strNum = item.qty.ToString("0.000");
                    }
                    else
                    {
                        strNum = item.qty.ToString("0.00");
                    }
                }
                else
                {
                    strNum = item.qty.ToString("0.00");
                }

                // The int.Parse and ToString round trip just yields the combined length of
                // quantity, price and amount text; "2.00", "12.50" and "25.00" give 14.
                allAmt_Length = int.Parse((strNum + item.price.ToString("0.00") + item.amt.ToString("0.00")).Length.ToString());
                // The sell-price length uses qty * sellprice as the amount, while the printed
                // amount is item.sellamt.
                int allSellAmt_Length = int.Parse((strNum + item.sellprice.ToString("0.00") + (item.qty * item.sellprice).ToString("0.00")).Length.ToString());
                // Ticket widths of 40 or more put the code and the figures on one line; narrower
                // tickets split them over two lines below.
                if (iWord_Width >= 40) {
                       PrnTicketInfo ticket8 = new PrnTicketInfo();
                    if (isSellPrice)
                    {
                        // When price and amount text together exceed 12 characters, the code width
                        // is taken from the actual text lengths instead of the fixed 8-column
                        // figures.
                        if ((item.sellprice.ToString("0.00") + item.sellamt.ToString("0.00")).Length > 12)
                        {
                            // If the code plus all figures plus 6 spaces is wider than the ticket,
                            // the figures are joined after the code without column fitting.
                            if ((allSellAmt_Length + 6 + item.productcode.Length) > iWord_Width)
                            {
                                ticket8.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + item.productcode + " " + strNum + " " + item.sellprice.ToString("0.00") + item.sellamt.ToString("0.00");
                            }
                            else
                            {
                                // Otherwise the code gets iWord_Width - allSellAmt_Length - 6
                                // columns: the 6 covers the 3-column indent and the three single
                                // spaces.
                                ticket8.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWord_Width - allSellAmt_Length - 6, " ") + " " + strNum + " " + item.sellprice.ToString("0.00") + " " + item.sellamt.ToString("0.00");
                            }
                        }
                        else {
                            //11      8+8
                            ticket8.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWord_Width - 27, " ") + StringExtensions.SubStringByCharLeft(strNum, 8, " ") + StringExtensions.SubStringByCharLeft(item.sellprice.ToString("0.00"), 8, " ") + StringExtensions.SubStringByCharLeft(item.sellamt.ToString("0.00"), 8, " ");
                        }
                    }
                    else
                    {
                        // Same three layouts as above, using price and amt. The default one is a
                        // 3-column indent, the code in iWord_Width - 27 columns and three 8-column
                        // figures, so 3 + (W - 27) + 24 = W; at width 48 the code gets 21 columns.
                        if ((item.price.ToString("0.00") + item.amt.ToString("0.00")).Length > 12)
                        {
                            if ((allAmt_Length + 6 + item.productcode.Length) > iWord_Width) {
                                ticket8.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + item.productcode + " " + strNum + " " + item.price.ToString("0.00") + item.amt.ToString("0.00");
                            }
                            else
                            {
                                // For example, at width 40 with "10.00", "1234.50" and "12345.00",
                                // the length is 20. A 13-character code gives 20 + 6 + 13 = 39,
                                // which is 40 or less, so the code gets 14 columns and the line
                                // totals 3 + 14 + 1 + 5 + 1 + 7 + 1 + 8 = 40.
                                ticket8.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWord_Width - allAmt_Length-6, " ") + " " + strNum + " " + item.price.ToString("0.00") + " " + item.amt.ToString("0.00");
                            }
                        }else {
                            //11      8+8
                            ticket8.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWord_Width - 27, " ") + StringExtensions.SubStringByCharLeft(strNum, 8, " ") + StringExtensions.SubStringByCharLeft(item.price.ToString("0.00"), 8, " ") + StringExtensions.SubStringByCharLeft(item.amt.ToString("0.00"), 8, " ");
                        }
                    }
                
                    ticketList.Add(ticket8);
                } else {
                    //11      8+8
                       PrnTicketInfo ticket9 = new PrnTicketInfo();
                    // Narrow layout: the code sits on its own line after the 3-column indent.
                    ticket9.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharRight(item.productcode, iWord_Width - 3, " ");
                    ticketList.Add(ticket9);

                    PrnTicketInfo ticket10 = new PrnTicketInfo();
                    if (isSellPrice)
                    {
                        // Second narrow line: quantity in W - 21 columns, price in 8 and amount in
                        // 10, so at width 32 that is 3 + 11 + 8 + 10 = 32.
                        ticket10.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharLeft(strNum, (iWord_Width - 11 - 10), " ") + "" + StringExtensions.SubStringByCharLeft(item.sellprice.ToString("0.00"), 8, " ") + StringExtensions.SubStringByCharLeft(item.sellamt.ToString("0.00"), 10, " ");

                    }
                    else
                    {
                        ticket10.sPrnLineStr = StringExtensions.SubStringByCharRight("", 3, " ") + StringExtensions.SubStringByCharLeft(strNum, (iWord_Width - 11 - 10), " ") +""+ StringExtensions.SubStringByCharLeft(item.price.ToString("0.00"), 8, " ") + StringExtensions.SubStringByCharLeft(item.amt.ToString("0.00"), 10, " ");
                    }
                    ticketList.Add(ticket10);
                }
                //颜色尺码条码
                if (CommBusiness.GetColorSizeFlag() == "1")
                {
                    // The color/size line is added only when GetColorSizeFlag returns "1"; blank
                    // names print as nothing after their labels.
                    PrnTicketInfo ticket11 = new PrnTicketInfo();
                    string colorname = "";//颜色名称
                    string sizename = "";//尺码名称
                    if (!string.IsNullOrWhiteSpace(item.colorname))
                    {
                        colorname = item.colorname;
                    }
                    if (!string.IsNullOrWhiteSpace(item.sizename))
                    {
                        sizename = item.sizename;
                    }
                    ticket11.sPrnLineStr = "颜色：" + colorname + "  尺码：" + sizename;
                    ticketList.Add(ticket11);
                }
                iCount++;

            }

            //打印总单数，总金额,备注
            PrnTicketInfo ticket16 = new PrnTicketInfo();
            // A closing dash line, the same width as the one under the header.
            ticket16.sPrnLineStr = StringExtensions.SubStringByCharRight(string.Empty, iWord_Width, "-");
            ticketList.Add(ticket16);

            PrnTicketInfo ticket17 = new PrnTicketInfo();
            // The total sums sellamt or amt by the same isSellPrice choice as the rows, so it
            // matches the printed row amounts. The quantity total always shows two decimals, while
            // row quantities may show three.
            decimal sumamt = isSellPrice ? list.Sum((t_shop_apply_detail_Model a) => a.sellamt) : list.Sum((t_shop_apply_detail_Model a) => a.amt);
            ticket17.sPrnLineStr = "要货数量：" + list.Sum((t_shop_apply_detail_Model a) => a.qty).ToString("0.00") + "  要货金额：" + sumamt.ToString("0.00");

            ticketList.Add(ticket17);

            PrnTicketInfo ticket2Printtime = new PrnTicketInfo();
            // The print time is the local clock when the lines are built, not the bill's creation
            // time.
            ticket2Printtime.sPrnLineStr = "打印日期：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ticketList.Add(ticket2Printtime);
                  
            // Lines come back in print order: titles, header fields, column header, rows, totals
            // and print time.
            return ticketList;
        }
    }
}
