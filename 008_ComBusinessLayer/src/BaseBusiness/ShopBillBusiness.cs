/*
 * Client-side wrappers for store documents: transfer requests, allotments, stock counts, stock
 * adjustments and stock-check plans. Nearly every public method builds a string dictionary of form
 * fields, posts it through ClientSynBusiness.ZMHttpRequestLoading to an endpoint under
 * Constants.SERVER_URL, parses the reply as a JObject and packs the outcome into a BusunessResult.
 * The check-plan query instead passes SQL text to ClientSynBusiness.Query. Success is set only
 * when ClientSynBusiness.isSuccess accepts the reply; otherwise the reply's retmsg, or the message
 * of any caught exception, becomes the result text. The methods keep no instance state and only
 * read shop and store ids and print settings from CommBusiness.
 */
using Models;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Models.ReportCTModels;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class ShopBillBusiness : ComBusinessLayer.IBaseBusiness.IShopBillBusiness
    {
        /// <summary>
        /// 调货申请单查询
        /// </summary>
        public BusunessResult GetApplyList(DateTime startDate, DateTime endDate, int sendsid)
        {
            // Defaults describe a failed call with no message and an empty list, which is what is
            // returned when the server reply is blank.
            bool Success = false;
            string RetMsg = "";
            List<t_shop_apply_master_Model> tList = new List<t_shop_apply_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Only the calendar day of each bound is used, so the query covers whole days from
                // the first second of startDate to the last second of endDate, whatever times the
                // caller passed.
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("sendsid", sendsid.ToString());
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/db/getApplyList.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    // The untyped deserialize is cast to JObject, so a reply whose top level is
                    // not a JSON object throws here and ends up in RetMsg.
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        // Success is set before the data is read, so an empty or missing data
                        // field still counts as success and leaves the empty list in place.
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            tList = JsonConvert.DeserializeObject<List<t_shop_apply_master_Model>>(postResult["data"].ToString());
                        }
                    }
                    else
                    {
                        // On a rejected reply the server text is passed back unchanged; if retmsg
                        // is absent the resulting exception's message is returned instead.
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including network or deserialization errors, is turned into a
                // message rather than thrown to the caller.
                RetMsg= ex.Message;
            }
            return new BusunessResult(Success,RetMsg,tList);
        }
      
        /// <summary>
        /// 生成调货申请单
        /// </summary>
        public BusunessResult SaveApply(t_shop_apply_master_Model master, List<t_shop_apply_detail_Model> detailList)
        {
            // Same reply handling as GetApplyList, but the payload is the saved master returned by
            // the server.
            bool Success = false;
            string RetMsg = "";
            // The bill total is recomputed from the detail amounts and written into the caller's
            // master object before sending; with no detail rows it becomes 0. This runs outside
            // the try block, so a null detailList throws straight to the caller.
            master.billamt = detailList.Sum(c => c.amt);
            // Starts as an empty model, so a successful save whose reply carries no data still
            // returns a non-null master.
            t_shop_apply_master_Model newData = new t_shop_apply_master_Model();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Master and details travel as two JSON strings in separate form fields rather
                // than as one body.
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));
                // The save sends a sync query-result id from ClientSynBusiness together with the
                // fixed value "10" for the companion field; the same pair is sent by the other
                // save methods here.
                dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dic.Add("queryresulttims", "10");
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/db/saveApply.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            newData = JsonConvert.DeserializeObject<t_shop_apply_master_Model>(postResult["data"].ToString());
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg, newData);
        }
        /// <summary>
        /// 审核调货申请单
        /// </summary>
        public BusunessResult AuditApply(int id)
        {
            // Approval returns no payload; only the success flag and message matter to the caller.
            bool Success = false;
            string RetMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The request bill is identified by its integer id here, whereas DeleteApply
                // identifies it by a billid string.
                dic.Add("id", id.ToString());
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/db/auditApply.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg);
        }
        //计算打印一行最多字符数
        private int GetItemLen(int iPageWidth, int iFontSizeNo = 12, bool bPreviewFlag = false)
        {
            // Starting value 6 is always overwritten by one of the branches below.
            int iItemLen = 6;
            // Preview and driver printing use the same rule: width times 8 divided by the font
            // size, computed in integer arithmetic before conversion. Example: width 50 with font
            // 12 gives 400 / 12 = 33 characters.
            if (bPreviewFlag)
            {
                iItemLen = Convert.ToInt32(iPageWidth * 8 / iFontSizeNo);
            }
            else
            {
                // The width-based formula applies only to driver printing that is not over USB;
                // otherwise the page width itself is taken as a character count.
                if (CommBusiness.sysPrnParam.PrnPortType == "驱动打印"
                    && CommBusiness.sysPrnParam.PrnDrvByUSB != "1")
                {
                    iItemLen = Convert.ToInt32(iPageWidth * 8 / iFontSizeNo);
                }
                else if (iFontSizeNo <= 15)
                {
                    // Fonts up to 15 keep one character per width unit, e.g. width 48 gives 48.
                    iItemLen = Convert.ToInt32(iPageWidth);
                }
                else
                {
                    // Larger fonts halve the count with integer division, so width 49 gives 24.
                    iItemLen = Convert.ToInt32(iPageWidth / 2);
                }
            }
            return iItemLen;
        }

        /// <summary>
        /// 调拨单查询
        /// </summary>
        public BusunessResult GetAllotList(DateTime startDate, DateTime endDate, int sendsid, bool receiveFlag)
        {
            // Allot list query; same day-bound dates and reply handling as GetApplyList, plus a
            // status filter.
            bool Success = false;
            string RetMsg = "";
            List<t_shop_allot_master_Model> tList = new List<t_shop_allot_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("sendsid", sendsid.ToString());
                // The receive flag maps to the status field: true sends "0", false sends "1".
                dic.Add("status", receiveFlag ? "0" : "1");
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/db/getAllotList.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            tList = JsonConvert.DeserializeObject<List<t_shop_allot_master_Model>>(postResult["data"].ToString());
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg, tList);
        }

        /// <summary>
        /// 生成门店出库单
        /// </summary>
        public BusunessResult ReceiveAllot(t_shop_allot_master_Model master, List<t_shop_allot_detail_Model> detailList)
        {
            // Posts the allotment master and detail lines to the receive endpoint; only success
            // and the message are returned, with no saved record.
            bool Success = false;
            string RetMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/db/receive.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg);
        }
        /// <summary>
        /// 按最大最小库存生成调货申请单
        /// </summary>
        public BusunessResult GenApplyByMaxMinStock(string sid, string typeid, string supid, string datatype)
        {
            // Asks the server to propose request lines from the max/min stock settings and
            // converts each returned row into a request detail model.
            bool Success = false;
            string RetMsg = "";
            List<t_shop_apply_detail_Model> tList = new List<t_shop_apply_detail_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The shop id comes from CommBusiness, while the store id is the sid argument;
                // opertype "1" selects this generation mode on the shared genApply endpoint, which
                // GetSaleRepleProduct calls with "2".
                dic.Add("spid", CommBusiness.GetSPID().ToString());
                dic.Add("sid", sid);
                dic.Add("opertype", "1");
                dic.Add("typeid", typeid);
                dic.Add("supid", supid);
                dic.Add("datatype", datatype);
                // All criteria are serialized into one JSON string and sent as the single form
                // field "data", unlike the flat fields used by the bill queries.
                Dictionary<string ,string> data = new Dictionary<string, string>();
                data.Add("data", JsonConvert.SerializeObject(dic));
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/db/genApply.do", data);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            // The data field is cast to JArray, so a reply whose data is an object
                            // or scalar throws and is reported through RetMsg.
                            JArray jarray = (JArray)postResult["data"];
                            foreach (JToken jt in jarray)
                            {
                                // Each row keeps the current store and shop ids from CommBusiness
                                // rather than the sid argument. Missing text fields become empty
                                // strings, and a missing or blank sellprice or appqty becomes 0; a
                                // non-numeric value makes Convert.ToDecimal throw, which stops the
                                // loop and returns the lines built so far.
                                tList.Add(new t_shop_apply_detail_Model
                                {
                                    sid = CommBusiness.GetSID(),
                                    spid = CommBusiness.GetSPID(),
                                    productid = jt["productid"] == null ? "" : jt["productid"].ToString(),
                                    productcode = jt["barcode"] == null ? "" : jt["barcode"].ToString(),
                                    productname = jt["name"] == null ? "" : jt["name"].ToString(),
                                    productsize = jt["size"] == null ? "" : jt["size"].ToString(),
                                    productunit = jt["unit"] == null ? "" : jt["unit"].ToString(),
                                    price = jt["sellprice"] == null || string.IsNullOrWhiteSpace(jt["sellprice"].ToString()) ? 0 : Convert.ToDecimal(jt["sellprice"].ToString()),
                                    qty = jt["appqty"] == null || string.IsNullOrWhiteSpace(jt["appqty"].ToString()) ? 0 : Convert.ToDecimal(jt["appqty"].ToString()),
                                });

                            }
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg, tList);
        }
        /// <summary>
        /// 根据销售预估补货
        /// </summary>
        public BusunessResult GetSaleRepleProduct(string sid, DateTime beginTime, DateTime endTime,string stockInDays, string calcType,int top)
        {
            // Replenishment by sales estimate: the server computes candidate products for the
            // period and this method keeps the best sellers.
            bool Success = false;
            string RetMsg = "";
            List<RepleBySaleModel> tList = new List<RepleBySaleModel>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("spid", CommBusiness.GetSPID().ToString());
                dic.Add("sid", sid);
                dic.Add("opertype", "2");
                // Sales period bounds are widened to whole days, as in the bill queries.
                dic.Add("dts", beginTime.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("dte", endTime.ToString("yyyy-MM-dd 23:59:59"));
                // Stock-in days and the calculation type are passed through as given, under the
                // server's field names cgdays and datatype2.
                dic.Add("cgdays", stockInDays);
                dic.Add("datatype2", calcType);
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("data", JsonConvert.SerializeObject(dic));
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/db/genApply.do", data);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            // Unlike most deserializations here, this one applies
                            // ClientSynBusiness.JsonSeriSetting to the typed list as well.
                            tList = JsonConvert.DeserializeObject<List<RepleBySaleModel>>(postResult["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            // Only the top-N slice is returned, and a non-positive top or an empty reply yields an
            // empty list even when Success is true.
            var rtnList = new List<RepleBySaleModel>();
            if (top > 0 && tList.Count() > 0) {
                // Sorted by sales quantity descending, then truncated: with top 5 and 3 rows all 3
                // come back; with top 2 and saleqty values 10, 30, 20 the rows with 30 and 20 are
                // kept.
                rtnList = tList.OrderByDescending(c => c.saleqty).Take(top).ToList();
            }
            return new BusunessResult(Success, RetMsg, rtnList);
        }
        /// <summary>
        /// 门店盘点单查询
        /// </summary>
        public BusunessResult GetKCPreCheckList(DateTime startDate, DateTime endDate, string createid, int status)
        {
            // Stock count list query over whole days, with optional creator and status filters.
            bool Success = false;
            string RetMsg = "";
            List<t_kc_precheck_master_Model> tList = new List<t_kc_precheck_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // Creator "0" means no creator filter and is sent as an empty string.
                dic.Add("createid", createid == "0" ? "" : createid);
                // Status -1 means any status; the field is then added with a null value rather
                // than left out.
                dic.Add("status", status == -1 ? null : status.ToString());
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/Preinventory/getPreInventoryList.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            tList = JsonConvert.DeserializeObject<List<t_kc_precheck_master_Model>>(postResult["data"].ToString());
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg, tList);
        }
        /// <summary>
        /// 门店盘点单保存
        /// </summary>
        public BusunessResult SaveKCPreCheck(t_kc_precheck_master_Model master, List<t_kc_precheck_detail_Model> detailList,List<serialNoModel> serialNoModels)
        {
            // Saves a stock count with its lines and optional serial numbers, returning the saved
            // master from the reply, or an empty model when the reply has no data.
            bool Success = false;
            string RetMsg = "";
            t_kc_precheck_master_Model newData = new t_kc_precheck_master_Model();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));
                dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dic.Add("queryresulttims", "10");
                // Serial numbers are sent only when a list is given; an empty list is still sent,
                // as "[]".
                if (serialNoModels != null) {
                    dic.Add("snitems", JsonConvert.SerializeObject(serialNoModels));
                }
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/Preinventory/savePreInventory.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            newData = JsonConvert.DeserializeObject<t_kc_precheck_master_Model>(postResult["data"].ToString());
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg, newData);
        }
        /// <summary>
        /// 审核门店盘点单
        /// </summary>
        public BusunessResult AuditKCPreCheck(string billid)
        {
            // Approves a stock count by its bill id string; no payload is read from the reply.
            bool Success = false;
            string RetMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/Preinventory/auditPreInventory.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg);
        }
        /// <summary>
        /// 删除门店盘点单
        /// </summary>
        public BusunessResult DeleteKCPreCheck(string billid)
        {
            // Deletes a stock count by bill id; success and message only.
            bool Success = false;
            string RetMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/Preinventory/delPreInventory.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg);
        }

        /// <summary>
        /// 门店库存调整单查询
        /// </summary>
        public BusunessResult GetKCModifyList(DateTime startDate, DateTime endDate, string createid, int status)
        {
            // Stock adjustment list; same whole-day dates, creator "0" and status -1 handling as
            // GetKCPreCheckList.
            bool Success = false;
            string RetMsg = "";
            List<t_kc_modify_master_Model> tList = new List<t_kc_modify_master_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("createid", createid == "0" ? "" : createid);
                dic.Add("status", status == -1 ? null : status.ToString());
                // searallflag is sent as "1" both here and when saving an adjustment.
                dic.Add("searallflag", "1");
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/frm/getStockAdjustList.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            tList = JsonConvert.DeserializeObject<List<t_kc_modify_master_Model>>(postResult["data"].ToString());
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg, tList);
        }
        /// <summary>
        /// 门店库存调整单保存
        /// </summary>
        public BusunessResult SaveKCModify(
            t_kc_modify_master_Model master, 
            List<t_kc_modify_detail_Model> detailList, 
            List<serialNoModel> serialNoModels,
            int goon = 0)
        {
            // Saving an adjustment can come back rejected with negative-stock warnings; those are
            // returned separately from the saved master.
            bool Success = false;
            string RetMsg = "";
            t_kc_modify_master_Model newData = new t_kc_modify_master_Model();
            // Stays null unless a rejected reply carries a non-empty warnlist, so callers must
            // allow null.
            List<NegativeStockModel> warnList = null;
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));
                dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dic.Add("queryresulttims", "10");
                // The fixed version value and the goon argument are sent on every save; the same
                // pair is sent by AuditKCModify.
                dic.Add("version", "20210924");
                // goon is passed through unchanged as its integer text, 0 by default.
                dic.Add("goon", goon.ToString());
                if (serialNoModels != null)
                {
                    dic.Add("snitems", JsonConvert.SerializeObject(serialNoModels));
                }
                dic.Add("searallflag", "1");
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/frm/saveStockAdjust.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            newData = JsonConvert.DeserializeObject<t_kc_modify_master_Model>(postResult["data"].ToString());
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                        // Warnings are read only on a rejected reply: data is cast to JObject and
                        // its warnlist becomes NegativeStockModel entries alongside the retmsg.
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            JObject data = (JObject)postResult["data"];
                            if (data["warnlist"] != null && !string.IsNullOrWhiteSpace(data["warnlist"].ToString()))
                            {
                                warnList = JsonConvert.DeserializeObject<List<NegativeStockModel>>(data["warnlist"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            // The result carries the master in the third position and the warnings in the fourth.
            return new BusunessResult(Success, RetMsg, newData, warnList);
        }
        /// <summary>
        /// 审核门店库存调整单
        /// </summary>
        public BusunessResult AuditKCModify(string billid,int goon=0)
        {
            // Approval of an adjustment, with the same version, goon and warning handling as
            // SaveKCModify.
            bool Success = false;
            string RetMsg = "";
            List<NegativeStockModel> warnList = null;
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                dic.Add("version", "20210924");
                dic.Add("goon", goon.ToString());
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/frm/signStockAdjust.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                        // On rejection a JObject data field may hold warnlist; if data is not an
                        // object the cast throws and the exception message replaces retmsg.
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            JObject data = (JObject)postResult["data"];
                            if (data["warnlist"] != null && !string.IsNullOrWhiteSpace(data["warnlist"].ToString()))
                            {
                                warnList = JsonConvert.DeserializeObject<List<NegativeStockModel>>(data["warnlist"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            // Here the warnings are the third argument, since approval has no saved record to
            // return.
            return new BusunessResult(Success, RetMsg, warnList);
        }
        /// <summary>
        /// 删除门店库存调整单
        /// </summary>
        public BusunessResult DeleteKCModify(string billid)
        {
            // Deletes an adjustment by bill id; success and message only.
            bool Success = false;
            string RetMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/frm/delStockAdjust.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg);
        }
        /// <summary>
        /// 查询未执行盘点计划列表
        /// </summary>
        public BusunessResult GetKCCheckPlanList()
        {
            // Unlike the other methods, this one sends SQL text through ClientSynBusiness.Query
            // instead of calling a named endpoint.
            bool Success = false;
            string RetMsg = "";
            List<t_kc_check_plan_Model> tList = new List<t_kc_check_plan_Model>();
            try
            {
                // Selects plans for the current shop and store (store id matched against bsid)
                // whose status is 0, the plans not yet carried out.
                string httpResult = ClientSynBusiness.Query(string.Format("select * From t_kc_check_plan with(nolock) where spid = {0} and bsid = {1} and status = 0 ", CommBusiness.GetSPID(), CommBusiness.GetSID()), 0, 0);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                        if (postResult["data"] != null && !string.IsNullOrWhiteSpace(postResult["data"].ToString()))
                        {
                            tList = JsonConvert.DeserializeObject<List<t_kc_check_plan_Model>>(postResult["data"].ToString());
                        }
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg, tList);
        }

        /// <summary>
        /// 删除调货申请单
        /// </summary>
        public BusunessResult DeleteApply(string billid)
        {
            // Deletes a transfer request by bill id string through the frm endpoint; success and
            // message only.
            bool Success = false;
            string RetMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);
                string httpResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/frm/delApply.do", dic);
                if (!string.IsNullOrWhiteSpace(httpResult))
                {
                    JObject postResult = (JObject)JsonConvert.DeserializeObject(httpResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(postResult))
                    {
                        Success = true;
                    }
                    else
                    {
                        RetMsg = postResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                RetMsg = ex.Message;
            }
            return new BusunessResult(Success, RetMsg);
        }
    }
}
