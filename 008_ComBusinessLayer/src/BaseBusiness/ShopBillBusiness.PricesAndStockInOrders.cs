/*
 * Wraps the server's HTTP endpoints for purchase stock-in, promotions, wholesale prices and stock
 * checks, plus two local wholesale price helpers. Most network methods follow one pattern: fill a
 * string dictionary, post it to Constants.SERVER_URL plus a path through
 * ClientSynBusiness.ZMHttpRequest or ZMHttpRequestLoading, parse the reply into a JObject, and,
 * when ClientSynBusiness.isSuccess accepts it, deserialize its "data" token into the returned
 * BusunessResult. Failures come back as a false flag with the server's retmsg or the caught
 * exception's message, so callers never see an exception. The single-product GetPFPriceNew and
 * GetApplyPrice overloads call their list overloads and keep the first price. GetPFRefPrice and
 * GetPFRate work locally from product price fields, customer info and CommBusiness.systemParam.
 */
using System;
using System.Collections.Generic;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DtoModels.APIResult;
using System.Windows;
using Models.DtoModels;
using Models.DtoModels.Product;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 单据请求业务类
    /// </summary>
    public partial class ShopBillBusiness : IShopBillBusiness
    {
        /// <summary>
        /// 通过时间段获取采购入库单据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult GetpRrocurementStockInList(DateTime startDate, DateTime endDate, string supid, int dhflag, string billno)
        {
            // The flag starts false and the list starts empty. A blank reply or a rejected one
            // still returns a non-null empty list; a blank reply also leaves rettext empty.
            bool isSucceed = false;
            string rettext = "";
            List<t_cg_stockin_master_Model> list = new List<t_cg_stockin_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The date part of each DateTime is kept and the time is replaced by literal day
                // bounds. A start at 14:30 on some day still sends that day's 00:00:00, and the
                // end sends 23:59:59, so both end days are fully covered.
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("supid", supid);
                // Both -1 and 0 send an empty retstatus, which the existing comment marks as
                // "all"; any other value, such as 2, is sent as its digits, "2".
                if (dhflag == -1|| dhflag == 0)//全部
                {
                    dic.Add("retstatus", "");
                }
                else
                {
                    dic.Add("retstatus", dhflag.ToString());
                }
                // The bill number search text goes under the key "cond", not "billno". The same
                // search in GetStockInOrderList uses "billno".
                dic.Add("cond", billno);

                // ZMHttpRequest takes no wait-message argument. The methods further down that call
                // ZMHttpRequestLoading pass one in some calls.
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL +  "/purchase/stockin/findMastreList", dic);

                // An empty or whitespace reply skips parsing entirely, so the method returns
                // failure with an empty rettext.
                if (!string.IsNullOrWhiteSpace(result))
                {
                    // The "as JObject" cast yields null rather than throwing when the reply parses
                    // to something other than a JSON object.
                    JObject o = JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        // A success reply with a missing or blank "data" token keeps the empty
                        // list and still reports success.
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            list = (List<t_cg_stockin_master_Model>)JsonConvert.DeserializeObject<List<t_cg_stockin_master_Model>>(o["data"].ToString());
                        }
                    }
                    else
                    {
                        // A rejected reply passes the server's retmsg text to the caller. The flag
                        // stays false.
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request, the parsing or the deserialization all end here.
                // Only their message reaches the caller, which the result then carries.
                rettext = ex.Message;
            }
            // The result carries the list as its data payload, whatever the outcome.
            return new BusunessResult(isSucceed, rettext, list);
        }
        /// <summary>
        /// 获取促销价格
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="singflag"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public BusunessResult GetPromotionalPrice(DateTime startTime, DateTime endTime, int singflag, string billtype, string timeflag = "1", int bsid = 0)
        {
            bool isSucceed = false;
            string rettext = "";
            List<t_mp_pt_master_Model> list = new List<t_mp_pt_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startTime.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endTime.ToString("yyyy-MM-dd 23:59:59"));
                // A singflag of -1 stores a null value under the key rather than omitting it. Any
                // other number is sent as text.
                dic.Add("singflag", singflag == -1 ? null : singflag.ToString());
                dic.Add("billtype", billtype);
                dic.Add("timeflag", timeflag);
                // The bsid key is added only for non-zero ids, so 0 leaves the server without any
                // bsid parameter at all.
                if (bsid != 0)
                {
                    dic.Add("bsid", bsid.ToString());
                }

                // This uses the findListcp path. GetSpecialOfferPrice sends similar parameters to
                // findList instead.
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + @"/ptMaster/findListcp", dic);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject o = JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            // The promotion list is nested one level deeper: "data" holds an
                            // object whose own data member is the list of t_mp_pt_master_Model.
                            list = JsonConvert.DeserializeObject<PromotionalPricerResultData>(o["data"].ToString()).data;
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);
        }

        /// <summary>
        /// Builds the same parameters as GetPromotionalPrice, with product code filtering and
        /// optional dates, and sends them to the findList path. The reply is unwrapped in the same
        /// nested way as in GetPromotionalPrice.
        /// </summary>
        public BusunessResult GetSpecialOfferPrice(DateTime? startTime, DateTime? endTime, int singflag, string billtype, string productcode, string timeflag = "1", int bsid = 0)
        {
            bool isSucceed = false;
            string rettext = "";
            List<t_mp_pt_master_Model> list = new List<t_mp_pt_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // A null start or end date sends a null value for that key, leaving the date bound
                // open. A present date is widened to its whole day, like the other queries.
                dic.Add("start", startTime.HasValue ? startTime.Value.ToString("yyyy-MM-dd 00:00:00") : null);
                dic.Add("end", endTime.HasValue ? endTime.Value.ToString("yyyy-MM-dd 23:59:59") : null);
                dic.Add("singflag", singflag == -1 ? null : singflag.ToString());
                dic.Add("billtype", billtype);
                // The product code is added even when null, so the key is always present.
                dic.Add("productcode", productcode);
                dic.Add("timeflag", timeflag);
                if (bsid != 0)
                {
                    dic.Add("bsid", bsid.ToString());
                }

                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + @"/ptMaster/findList", dic);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject o = JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<PromotionalPricerResultData>(o["data"].ToString()).data;
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);
        }
        /// <summary>
        /// 获取促销商品中时间过期的商品
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="singflag"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public BusunessResult GetPromotionExpiredProduct(DateTime startTime, DateTime endTime, int singflag, int billtype)
        {
            bool isSucceed = false;
            string rettext = "";
            List<ExpiredPromotionProduct> list = new List<ExpiredPromotionProduct>();

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startTime.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endTime.ToString("yyyy-MM-dd 23:59:59"));
                // Same -1 to null rule as the promotion price queries. Here billtype is an int
                // converted to text, and there are no timeflag or bsid keys.
                dic.Add("singflag", singflag == -1 ? null : singflag.ToString());
                dic.Add("billtype", billtype.ToString());

                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + @"/ptMaster/getDetailsOfPromotionexpire", dic);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject o = JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            // The expired-product list is unwrapped through
                            // ExpiredPromotionProductResultData's data member, in the same nested
                            // way as the promotion queries.
                            list = JsonConvert.DeserializeObject<ExpiredPromotionProductResultData>(o["data"].ToString()).data;
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);

        }
        /// <summary>
        /// 检查单据商品的库存
        /// </summary>
        /// <param name="bsid"></param>
        /// <param name="billProductStockCheckModels"></param>
        /// <returns></returns>
        public BusunessResult CheckBillProductStock(string bsid, List<BillProductStockCheckModel> billProductStockCheckModels)
        {
            bool isSucceed = false;
            string rettext = "";
            // Unlike the list queries, this result starts as null, so callers get null Data
            // whenever no retlist came back.
            List<CheckBillProductStockResultModel> result = null;
            // Holds the HtOverStockPerSale value from the reply. It is returned as the fourth
            // BusunessResult argument and stays empty unless a retlist is present.
            string maxOverProfitRate = string.Empty;

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("bsid", bsid);
                // The whole list of check models is serialized to one JSON string and sent as a
                // single "orders" field.
                dic.Add("orders", JsonConvert.SerializeObject(billProductStockCheckModels));

                string UriResult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + @"/saleproduct/jcStock", dic);

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;

                    // Here isSuccess alone does not set the flag. Success also needs a non-blank
                    // "data" object containing a non-blank "retlist".
                    if (ClientSynBusiness.isSuccess(o))
                    {
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            JObject obj = JsonConvert.DeserializeObject<JObject>(o["data"].ToString());

                            // A success reply without retlist returns false with an empty rettext,
                            // so callers cannot tell it apart from a blank reply.
                            if (obj["retlist"] != null && !string.IsNullOrWhiteSpace(obj["retlist"].ToString()))
                            {
                                isSucceed = true;
                                result = JsonConvert.DeserializeObject<List<CheckBillProductStockResultModel>>(obj["retlist"].ToString());
                                // HtOverStockPerSale is read only in this branch. Its token text
                                // is run through deserialization to a string before being returned
                                // alongside the retlist.
                                maxOverProfitRate = JsonConvert.DeserializeObject<String>(obj["HtOverStockPerSale"].ToString());
                            }
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, result, maxOverProfitRate);
        }

        /// <summary>
        /// 通过时间段获取采购入库单据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult GetStockInOrderList(DateTime startDate, DateTime endDate, string supid, int dhflag, string billno)
        {
            bool isSucceed = false;
            string rettext = "";
            List<t_cg_stockin_master_Model> list = new List<t_cg_stockin_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("supid", supid);
                // Same status rule as GetpRrocurementStockInList: -1 and 0 send an empty
                // retstatus, other values their digits.
                dic.Add("retstatus", dhflag == -1 || dhflag == 0 ? "" : dhflag.ToString());
                // The bill number goes under "billno" here, while the procurement list and
                // platform list send it as "cond".
                dic.Add("billno", billno);

                // Uses the Loading request variant with a wait-message string and the
                // getOrderByDhflag path. The reply is handled exactly like the procurement list.
                string UriResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/getOrderByDhflag", dic, "查询中，请稍后......");

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            list = (List<t_cg_stockin_master_Model>)JsonConvert.DeserializeObject<List<t_cg_stockin_master_Model>>(o["data"].ToString());
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);
        }

        /// <summary>
        /// 通过时间段获取采购入库单据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult GetStockInOrderPlatformList(int bsid, int page, int pagesize, DateTime startDate, DateTime endDate, string supid, int dhflag, string billno)
        {
            bool isSucceed = false;
            string rettext = "";
            List<t_cg_stockinPlatformOrder_master_Model> list = new List<t_cg_stockinPlatformOrder_master_Model>();

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The platform query is paged. page and pagesize are sent as given, with no local
                // check on their range.
                dic.Add("bsid", bsid.ToString());
                dic.Add("supid", supid);
                dic.Add("page", page.ToString());
                dic.Add("pagesize", pagesize.ToString());
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // The status filter is sent under "dhflag" rather than "retstatus". -1 and 0 still
                // become an empty string.
                dic.Add("dhflag", dhflag == -1 || dhflag == 0 ? "" : dhflag.ToString());
                dic.Add("cond", billno);

                // The reply data deserializes into t_cg_stockinPlatformOrder_master_Model items
                // rather than the stock-in master type used by the other stock-in queries.
                string UriResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/pfSale/dhBillList", dic, "查询中，请稍后......");

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            list = (List<t_cg_stockinPlatformOrder_master_Model>)JsonConvert.DeserializeObject<List<t_cg_stockinPlatformOrder_master_Model>>(o["data"].ToString());
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);
        }
        /// <summary>
        /// Fetches purchase prices for the given products from one supplier and store, with one
        /// price row per returned product. The rows are built field by field from the JSON, not
        /// deserialized as whole models.
        /// </summary>
        public BusunessResult GetStockInPrice(string supid, int bsid, List<t_bi_product_Model> prodList, int billtype)
        {
            bool isSucceed = false;
            string rettext = "";
            List<t_cg_stockin_detail_Model> list = new List<t_cg_stockin_detail_Model>();
            try
            {
                // Only each product's id is kept. Every entry is an anonymous object with a single
                // productid property, so the JSON sent looks like
                // [{"productid":"A1"},{"productid":"B2"}].
                List<object> list1 = new List<object>() { };
                foreach (t_bi_product_Model productModel in prodList)
                {
                    dynamic d = new { productid = productModel.productid };
                    list1.Add(d);
                }

                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("bsid", bsid.ToString());
                dic.Add("supid", supid);
                // The id array travels as one serialized string under the single key "productid".
                dic.Add("productid", JsonConvert.SerializeObject(list1));
                dic.Add("billtype", billtype.ToString());

                // This Loading call passes no wait-message argument.
                string UriResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/purchase/stockin/getCgPrice.do", dic);

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            // "data" is cast directly to a JArray. A non-array payload throws into
                            // the catch below.
                            foreach (JObject obj in (JArray)o["data"])
                            {
                                // A missing productid becomes an empty string. A missing or blank
                                // price becomes 0, and otherwise the price text goes through
                                // Convert.ToDecimal, so a reply of "12.5" gives 12.5m.
                                list.Add(new t_cg_stockin_detail_Model()
                                {
                                    productid = obj["productid"] == null ? "" : obj["productid"].ToString(),
                                    price = obj["price"] == null || string.IsNullOrWhiteSpace(obj["price"].ToString()) ? 0 : Convert.ToDecimal(obj["price"].ToString())
                                });
                            }
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);
        }

        /// <summary>
        /// Queries allocation-difference bills by date range and filters, using sentinel values for
        /// "no filter".
        /// </summary>
        public BusunessResult GetAllotDiffList(DateTime startDate, DateTime endDate, int statusFlag, string billno, string refbillno, int insid, int outsid)
        {
            bool isSucceed = false;
            string rettext = "";
            List<t_shop_allot_diff_master_Model> list = new List<t_shop_allot_diff_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A statusFlag of -1 sends an empty status. Every other value, including 0, is
                // sent as its digits.
                dic.Add("status", statusFlag == -1 ? "" : statusFlag.ToString());
                dic.Add("billno", billno);
                dic.Add("refbillno", refbillno);
                // For the in and out store ids, 0 means no filter and is sent as an empty string,
                // while -1 would be sent as "-1".
                dic.Add("insid", insid == 0 ? "" : insid.ToString());
                dic.Add("outsid", outsid == 0 ? "" : outsid.ToString());

                string UriResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/chain/allocationdifference/findList.do", dic);

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            list = (List<t_shop_allot_diff_master_Model>)JsonConvert.DeserializeObject<List<t_shop_allot_diff_master_Model>>(o["data"].ToString());
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);
        }

        /// <summary>
        /// Sets the status of one allocation-difference bill. The result carries only the success
        /// flag and message, with no data.
        /// </summary>
        public BusunessResult ShopAllotDiffSetStatus(string billid, int status)
        {
            bool isSucceed = false;
            string rettext = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                dic.Add("status", status.ToString());

                // The reply's "data" is never read. Only isSuccess decides the outcome.
                string UriResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/chain/allocationdifference/setStatus.do", dic);

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext);
        }

        /// <summary>
        /// 获取批发的参考价为了计算折扣
        /// </summary>
        /// <returns></returns>
        public decimal GetPFRefPrice(string custid, t_bi_product_Model model)
        {
            // A null product returns 0 before any customer lookup.
            if (model == null)
            {
                return 0;
            }
            decimal price = 0;
            // QueryCustomerInfo is defined elsewhere in this partial class. A null return falls
            // back to the first wholesale price.
            t_customer_info_Model custM = QueryCustomerInfo(custid);
            if (custM == null)
            {
                price = model.pfprice1.HasValue ? model.pfprice1.Value : 0;
            }
            else
            {
                // pricetype picks which product price column is the reference: 1 to 3 are pfprice1
                // to pfprice3, 4 is sellprice, 5 is inprice, 6 to 8 are mprice1 to mprice3, and
                // any other value uses pfprice1.
                switch (custM.pricetype)
                {
                    case 1:
                        price = model.pfprice1.HasValue ? model.pfprice1.Value : 0;
                        break;
                    case 2:
                        price = model.pfprice2.HasValue ? model.pfprice2.Value : 0;
                        break;
                    case 3:
                        price = model.pfprice3.HasValue ? model.pfprice3.Value : 0;
                        break;
                    case 4:
                        // sellprice is read without a HasValue check, unlike the other price
                        // columns.
                        price = model.sellprice;
                        break;
                    case 5:
                        price = model.inprice.HasValue ? model.inprice.Value : 0;
                        break;
                    case 6:
                        price = model.mprice1.HasValue ? model.mprice1.Value : 0;
                        break;
                    case 7:
                        price = model.mprice2.HasValue ? model.mprice2.Value : 0;
                        break;
                    case 8:
                        price = model.mprice3.HasValue ? model.mprice3.Value : 0;
                        break;
                    default:
                        price = model.pfprice1.HasValue ? model.pfprice1.Value : 0;
                        break;
                };
            }
            if (model != null)
            {
                // Any zero result, whether from a null column or a stored 0, is replaced by
                // sellprice. For example, pricetype 2 with pfprice2 unset gives 0 here and then
                // returns sellprice.
                price = price == 0 ? model.sellprice : price;
            }
            return price;
        }
        /// <summary>
        /// 获取批发商品折扣
        /// </summary>
        /// <param name="custid"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        public string GetPFRate(string custid, decimal price, decimal refprice)
        {
            // 100 is the default rate returned whenever no ratio or customer discount applies.
            int discount = 100;
            // The system parameter CustormPFPriceType chooses the mode. "2" computes a markup
            // ratio from the two prices and ignores custid; any other value uses the customer's
            // stored discount and ignores both prices.
            if (CommBusiness.systemParam.CustormPFPriceType == "2")
            {
                //按商品进价加成算法 系统当前价 除以 商品进价 般是大于1的数
                if (price != 0 && refprice != 0)
                {
                    // The ratio is price over refprice times 100, rounded to two places. A price
                    // of 9 and refprice of 12 give 75, and a price of 12 and refprice of 10 give
                    // 120. Either price being 0 skips the division and returns the default.
                    return Math.Round((price / refprice) * 100, 2).ToString();
                }
                else
                {
                    return discount.ToString();
                }

            }
            else
            {
                // The customer's discount field is returned as text unchanged. An unknown customer
                // gives "100".
                t_customer_info_Model customer = QueryCustomerInfo(custid);
                if (customer != null)
                {
                    return customer.discount.ToString();
                }
                else
                {
                    return discount.ToString();
                }
            }
        }
        /// <summary>
        /// Ignores all three arguments and always returns "100".
        /// </summary>
        public string GetStockInRate(string custid, decimal price, decimal refprice)
        {
            int discount = 100;
            return discount.ToString();
        }

        /// <summary>
        /// Asks the server for current wholesale prices of several products for one customer in the
        /// current store. Each returned product model carries its price.
        /// </summary>
        public BusunessResult GetPFPriceNew(string custid, List<t_bi_product_Model> list)
        {
            bool isSucceed = false;
            string rettext = "";
            // Result starts as null, so a failed or empty reply yields null Data rather than an
            // empty list.
            List<t_bi_product_Model> result = null;

            try
            {
                // Each product becomes a one-key dictionary holding only its productid. The list
                // serializes to an array like [{"productid":"A1"}].
                List<Dictionary<string, string>> pList = new List<Dictionary<string, string>>();
                foreach (t_bi_product_Model m in list)
                {
                    Dictionary<string, string> p = new Dictionary<string, string>()
                 {
                     { "productid", m.productid},
                 };
                    pList.Add(p);
                }

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // "type" is fixed to "pf" for this call.
                dic.Add("type", "pf");
                // The store id comes from CommBusiness.GetSID() and is turned into text by
                // concatenating an empty string.
                dic.Add("bsid", CommBusiness.GetSID()+"");
                dic.Add("custid", custid);
                dic.Add("list", JsonConvert.SerializeObject(pList));

                // The Loading variant is passed a "fetching price" wait message.
                string UriResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/saleproduct/updateprice.do", dic, "获取价格中,请稍后......");

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            result = JsonConvert.DeserializeObject<List<t_bi_product_Model>>(o["data"].ToString());
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
                // Unlike its sibling methods, this one also writes the full exception text to the
                // log file, while only the message reaches the caller.
                Log4NetService.NotesToFile("ShopBillBusiness.GetPFPriceNew ex:" + ex.ToString());
            }
            return new BusunessResult(isSucceed, rettext, result);
        }

        /// <summary>
        /// Wraps one product in a list and reuses the list overload. Each call therefore makes its
        /// own server request.
        /// </summary>
        public decimal GetPFPriceNew(string custid, t_bi_product_Model model)
        {
            decimal price = 0;
            List<t_bi_product_Model> list = new List<t_bi_product_Model>();
            list.Add(model);
            BusunessResult result = GetPFPriceNew(custid, list);
            if (result.Success)
            {
                List<t_bi_product_Model> resultList = result.Data as List<t_bi_product_Model>;
                if (resultList != null && resultList.Count > 0)
                {
                    // Only the first returned model's price is used. A failure, a null list or an
                    // empty list all return 0, so 0 cannot be told apart from a real zero price.
                    price = resultList[0].price;
                }
            }
            return price;
        }
        /// <summary>
        /// Wraps one product and calls the GetApplyPrice overload that takes a product list, then
        /// returns the first item's price or 0.
        /// </summary>
        public decimal GetApplyPrice(int applysid, int sendsid, t_bi_product_Model model)
        {
            decimal price = 0;
            List<t_bi_product_Model> list = new List<t_bi_product_Model>();
            list.Add(model);
            BusunessResult result = GetApplyPrice(applysid, sendsid, list);
            if (result.Success)
            {
                // Data must be a List of t_shop_apply_detail_Model. Any other type becomes null
                // through "as", and the price stays 0.
                List<t_shop_apply_detail_Model> resultList = result.Data as List<t_shop_apply_detail_Model>;
                if (resultList != null && resultList.Count > 0)
                {
                    price = resultList[0].price;
                }
            }
            return price;
        }

        /// <summary>
        /// Fetches stock-check plans. An empty list is returned on any failure, the same as a
        /// successful reply without data.
        /// </summary>
        public BusunessResult GetKCCheckPlanListNew()
        {
            bool isSucceed = false;
            string rettext = "";
            List<t_kc_check_plan_Model> list = new List<t_kc_check_plan_Model>();
            try
            {
                // No parameters are sent; the request goes out with an empty dictionary.
                Dictionary<string, string> dic = new Dictionary<string, string>();

                string UriResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/Preinventory/getCheckPlan", dic, "获取盘点计划中，请稍后......");

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_kc_check_plan_Model>>(o["data"].ToString());
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);
        }

        public BusunessResult StopPFOrder(t_pf_order_master_Model master)
        {
            bool isSucceed = false;
            string rettext = "";
            try
            {
                // The bill id is first wrapped in its own dictionary, so the request carries one
                // "data" field holding JSON like {"billid":"X"}.
                Dictionary<string, string> data = new Dictionary<string, string>();
                // A null master throws here, and the catch turns that into a failed result with
                // the exception message.
                data.Add("billid", master.billid);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", JsonConvert.SerializeObject(data));
                string UriResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + @"/pfSale/stopOrderBill.do", dic, "终止订单中，请稍后......");

                if (!string.IsNullOrWhiteSpace(UriResult))
                {
                    JObject o = JsonConvert.DeserializeObject(UriResult, ClientSynBusiness.JsonSeriSetting) as JObject;

                    // Only the success flag matters. No data from the reply is returned.
                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext);
        }

        /// <summary>
        /// 获取执行方式
        /// </summary>
        public List<ComboxItemModel> GetMPExecuteType()
        {
            // Builds a fixed local list with no server call. The second argument of each item is
            // its value, "1" or "2".
            return new List<ComboxItemModel>() {
                new ComboxItemModel("立即执行", "1"),
                new ComboxItemModel("指定时间执行", "2")
            };
        }

        /// <summary>
        /// 根据退单状态获取挡单列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="custid"></param>
        /// <param name="code"></param>
        /// <param name="retstatus"></param>
        /// <returns></returns>
        public BusunessResult GetPFSellListByReturn(DateTime startDate, DateTime endDate, string custid, string code, int retstatus)
        {
            bool isSucceed = false;
            string rettext = "";
            List<t_pf_sell_master_Model> list = new List<t_pf_sell_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A custid of "0" means all customers and is sent as an empty string.
                dic.Add("custid", custid == "0" ? "" : custid);
                dic.Add("cond", code);
                // A retstatus of 0 sends an empty filter. Any other value, including -1, is sent
                // as its digits.
                dic.Add("retstatus", retstatus == 0 ? "" : retstatus.ToString());

                // This query uses the plain ZMHttpRequest, with no wait-message argument.
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + @"/pfSale/findSellList.do", dic);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject o = JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting) as JObject;

                    if (ClientSynBusiness.isSuccess(o))
                    {
                        isSucceed = true;
                        if (o["data"] != null && !string.IsNullOrWhiteSpace(o["data"].ToString()))
                        {
                            // The sell list is deserialized directly from "data", without the
                            // nested wrapper the promotion queries use.
                            list = JsonConvert.DeserializeObject<List<t_pf_sell_master_Model>>(o["data"].ToString());
                        }
                    }
                    else
                    {
                        rettext = o["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                rettext = ex.Message;
            }
            return new BusunessResult(isSucceed, rettext, list);
        }
    }
}
