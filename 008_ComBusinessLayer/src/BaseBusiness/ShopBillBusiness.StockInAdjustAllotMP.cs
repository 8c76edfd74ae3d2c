/*
 * Wraps server calls for stock-in, inventory adjustment, allot and mp bills as methods of the
 * partial ShopBillBusiness class, going by the endpoints they call. Each method builds a
 * string-to-string parameter dictionary and posts it with ClientSynBusiness.ZMHttpRequestLoading
 * to a path under Constants.SERVER_URL. It then parses the reply into a JObject and lets
 * ClientSynBusiness.isSuccess judge it. On success a non-blank data member is deserialized into
 * the method's model type; on failure retmsg is copied from the reply, and some methods also pull
 * a warning or error list out of data. Exceptions are caught and turned into retmsg, and none of
 * these methods touches a shared field, so they can be called in any order.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.DtoModels.APIResult;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class ShopBillBusiness : IShopBillBusiness
    {
        /// <summary>
        /// 获取门店进货标签单列表.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult LabelGetStockInBillList(DateTime startDate, DateTime endDate, string billno)
        {
            // Becomes true only inside the isSuccess branch, so a blank reply or an exception
            // before that point yields a failed result.
            bool success = false;
            // Stays empty when the helper returns a null, empty or whitespace string, so a failed
            // result with an empty message means no reply text came back.
            string retmsg = "";

            // Starts as an empty list rather than null, so callers get an empty list whenever the
            // call fails or the reply has no data.
            List<t_cg_stockin_master_Model> stockinList = new List<t_cg_stockin_master_Model>();

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                // Only the date part of startDate is kept and the time is pinned to the start of
                // the day; with the end pinned to 23:59:59, passing the same day for both bounds
                // covers that whole day.
                parameters_dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                parameters_dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // billno is passed exactly as given, null or empty included; no local check is
                // made.
                parameters_dic.Add("billno", billno);

                // Same findList.do path that GetStockInList uses, but only the date range and
                // billno are sent and the helper is called with just the URL and parameters.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/findList.do", parameters_dic);
                // A blank reply skips parsing entirely and leaves success false with an empty
                // retmsg.
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    // The cast assumes the reply's top level is a JSON object; an array or a bare
                    // value throws InvalidCastException, which the catch below turns into retmsg.
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    // isSuccess alone decides which branch runs; its rule lives in
                    // ClientSynBusiness.
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        // A missing or blank data member still counts as success and leaves the
                        // empty list in place.
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // data is turned back into text and deserialized with default
                            // settings, not with ClientSynBusiness.JsonSeriSetting.
                            stockinList = JsonConvert.DeserializeObject<List<t_cg_stockin_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        // The server's own message is passed on; if the reply has no retmsg
                        // member, ToString on null throws and the catch supplies the exception
                        // message instead.
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures from the request, the parse and the deserialization alike; if
                // the throw comes after success was set, the result is successful yet carries this
                // message and the empty list.
                retmsg = e.Message;
            }

            // The list goes back as the result's data whether or not the call succeeded.
            return new BusunessResult(success, retmsg, stockinList);
        }
        /// <summary>
        /// 获取门店进货单列表.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult GetStockInList(DateTime startDate, DateTime endDate, string createid, int status, string billno, int bsid,string supid = "")
        {
            // Follows the same request, parse and result pattern as LabelGetStockInList, with more
            // filters.
            bool success = false;
            string retmsg = "";

            // Empty list is the fallback data for every failure path.
            List<t_cg_stockin_master_Model> stockinList = new List<t_cg_stockin_master_Model>();

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                parameters_dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A createid of "0" is sent as an empty string; every other value, null included,
                // is sent unchanged.
                parameters_dic.Add("createid", createid == "0" ? "" : createid);
                // A status of -1 is stored as a null value rather than an empty string; any other
                // int is sent as its decimal text, for example 2 becomes "2".
                parameters_dic.Add("status", status == -1 ? null : status.ToString());
                parameters_dic.Add("billno", billno);
                // A bsid of 0 is sent as an empty string; otherwise its text, for example 15
                // becomes "15".
                parameters_dic.Add("bsid", bsid == 0 ? "" : bsid.ToString());
                // supid defaults to "" and "0" is also mapped to "", so omitting it and passing
                // "0" send the same empty value.
                parameters_dic.Add("supid", supid == "0" ? "" : supid);
                // The extra arguments "" and 60 are handed to the helper; what they control is
                // defined there.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/findList.do", parameters_dic, "", 60);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        // Set before data is read, so a later deserialization exception still
                        // leaves success true.
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // Replaces the empty list only when data holds non-blank content.
                            stockinList = JsonConvert.DeserializeObject<List<t_cg_stockin_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception text overwrites any retmsg already taken from the reply.
                retmsg = e.Message;
            }

            return new BusunessResult(success, retmsg, stockinList);
        }
        /// <summary>
        /// 保存门店进货单.
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <returns></returns>
        public BusunessResult SaveStockIn(t_cg_stockin_master_Model master, List<t_cg_stockin_detail_Model> detailList, List<serialNoModel> serialNoModels)
        {
            // Same request, parse and result pattern as the list methods, but returns a single
            // master.
            bool success = false;
            string retmsg = "";

            // A fresh empty master, not null, is returned when the save fails or the reply has no
            // data.
            t_cg_stockin_master_Model resultMaster = new t_cg_stockin_master_Model();

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();

                // The whole master is serialized with default settings and sent as one parameter.
                parameters_dic.Add("master", JsonConvert.SerializeObject(master));
                // All detail rows travel as one JSON array under the detail key.
                parameters_dic.Add("detail", JsonConvert.SerializeObject(detailList));
                // queryresultid is obtained from ClientSynBusiness.GetSynQueryResultID and sent
                // together with a fixed queryresulttims of "10".
                parameters_dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                parameters_dic.Add("queryresulttims", "10");

                // When serialNoModels is null the snitems key is left out entirely; an empty list
                // is still sent, as "[]".
                if (serialNoModels != null)
                {
                    parameters_dic.Add("snitems", JsonConvert.SerializeObject(serialNoModels));
                }
                // imglist is read from the master and sent as an empty string when null, otherwise
                // as its JSON text.
                parameters_dic.Add("imglist", master.imglist == null ? "" : JsonConvert.SerializeObject(master.imglist));
                // Posts to add.do with just the URL and parameters.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/add.do", parameters_dic);

                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // The master returned by the server replaces the empty placeholder.
                            resultMaster = JsonConvert.DeserializeObject<t_cg_stockin_master_Model>(jobj["data"].ToString());


                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception leaves resultMaster as the empty placeholder unless
                // deserialization had already finished.
                retmsg = e.Message;
            }
            // Callers receive the saved master as data even on failure, where it is the empty
            // placeholder.
            return new BusunessResult(success, retmsg, resultMaster);
        }
        /// <summary>
        /// 审核门店进货单.
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult AuditStockIn(string billid)
        {
            // Returns only success and retmsg; nothing from the reply's data is read.
            bool success = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                // billid is sent as given; null or empty is not checked locally.
                parameters_dic.Add("billid", billid);

                // Posts to the adjust.do path under purchase/stockin.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/adjust.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        // Any data member in a successful reply is ignored.
                        success = true;
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retmsg = e.Message;
            }

            // Uses the two-argument BusunessResult, so no data object is attached.
            return new BusunessResult(success, retmsg);
        }

        /// <summary>
        /// 删除门店进货单.
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult DeleteStockIn(string billid)
        {
            // Same shape as AuditStockIn, differing only in the path it posts to.
            bool success = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("billid", billid);

                // Posts the bill id to del.do under purchase/stockin.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/purchase/stockin/del.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retmsg = e.Message;
            }

            // No data is attached; callers can read only success and retmsg.
            return new BusunessResult(success, retmsg);
        }

        /// <summary>
        /// 获取门店盘点单列表.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult GetKCAdjustList(DateTime startDate, DateTime endDate, string createid, int status)
        {
            // Same list pattern as GetStockInList, for t_kc_modify_master_Model rows.
            bool success = false;
            string retmsg = "";

            // Empty list is the fallback data for every failure path.
            List<t_kc_modify_master_Model> modifyList = new List<t_kc_modify_master_Model>();

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                parameters_dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A createid of "0" becomes an empty string, as in GetStockInList.
                parameters_dic.Add("createid", createid == "0" ? "" : createid);
                // -1 is sent as a null value; other ints as their text.
                parameters_dic.Add("status", status == -1 ? null : status.ToString());
                // searallflag is always sent as the fixed text "1"; the caller cannot change it.
                parameters_dic.Add("searallflag", "1");

                // Posts to getList.do under inventory/adjustment.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/inventory/adjustment/getList.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // Replaces the empty list only when data is non-blank.
                            modifyList = JsonConvert.DeserializeObject<List<t_kc_modify_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message becomes retmsg while the list stays empty.
                retmsg = e.Message;
            }

            return new BusunessResult(success, retmsg, modifyList);
        }
        /// <summary>
        /// 保存门店盘点单.
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <returns></returns>
        public BusunessResult SaveKCAdjust(t_kc_modify_master_Model master, List<t_kc_modify_detail_Model> detailList, List<serialNoModel> serialNoModels, int goon = 0)
        {
            bool success = false;
            string retmsg = "";
            // Empty master placeholder, returned when there is no saved master.
            t_kc_modify_master_Model resultMaster = new t_kc_modify_master_Model();
            // Stays null unless a failed reply carries a non-blank warnlist.
            List<Models.ReportCTModels.NegativeStockModel> warnList = null;
            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();

                // The master and detail rows are each serialized whole with default settings.
                parameters_dic.Add("master", JsonConvert.SerializeObject(master));
                parameters_dic.Add("detail", JsonConvert.SerializeObject(detailList));
                // Same queryresultid and queryresulttims pair that SaveStockIn sends.
                parameters_dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                parameters_dic.Add("queryresulttims", "10");
                // A fixed version string is sent on every call; the same text is sent by
                // AuditKCAdjust.
                parameters_dic.Add("version", "20210924");
                // goon is sent as its integer text, "0" when the caller omits it.
                parameters_dic.Add("goon", goon.ToString());
                // snitems is left out when serialNoModels is null, as in SaveStockIn.
                if (serialNoModels != null)
                {
                    parameters_dic.Add("snitems", JsonConvert.SerializeObject(serialNoModels));
                }
                // Same fixed searallflag as GetKCAdjustList.
                parameters_dic.Add("searallflag", "1");

                // Posts to add.do under inventory/adjustment.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/inventory/adjustment/add.do", parameters_dic);

                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // The server's saved master replaces the placeholder; warnList stays
                            // null on this path.
                            resultMaster = JsonConvert.DeserializeObject<t_kc_modify_master_Model>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        // retmsg is set before data is examined, so a later exception in this
                        // branch overwrites it with the exception message.
                        retmsg = jobj["retmsg"].ToString();

                        // A failed reply may still carry data; only a non-blank one is inspected.
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // The cast expects data to be a JSON object; an array here throws and
                            // ends up in the catch.
                            var dataJobj = (JObject)jobj["data"];
                            // Only the warnlist member is read; other members of data are ignored.
                            if (dataJobj["warnlist"] != null &&
                        string.IsNullOrWhiteSpace(dataJobj["warnlist"].ToString()) == false)
                            {
                                // Parsed into NegativeStockModel rows and returned alongside the
                                // failure.
                                warnList = JsonConvert.DeserializeObject<List<Models.ReportCTModels.NegativeStockModel>>(dataJobj["warnlist"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches request, cast and deserialization failures alike.
                retmsg = e.Message;
            }
            // Four-argument result: on success warnList is null; on failure resultMaster is the
            // empty placeholder and warnList may hold rows.
            return new BusunessResult(success, retmsg, resultMaster, warnList);
        }
        /// <summary>
        /// 审核门店盘点单.
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult AuditKCAdjust(string billid, int goon = 0)
        {
            // Returns the warning list as its data instead of a master.
            bool success = false;
            string retmsg = "";

            // Null unless a failed reply carries a non-blank warnlist.
            List<Models.ReportCTModels.NegativeStockModel> warnList = null;
            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("billid", billid);
                // Same fixed version string that SaveKCAdjust sends.
                parameters_dic.Add("version", "20210924");
                // goon is sent as text, "0" by default.
                parameters_dic.Add("goon", goon.ToString());

                // Posts to sign.do under inventory/adjustment.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/inventory/adjustment/sign.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        // Any data member in a successful reply is ignored, so warnList stays
                        // null.
                        success = true;
                    }
                    else
                    {
                        // Set first, so a failing cast below replaces it with the exception
                        // message.
                        retmsg = jobj["retmsg"].ToString();
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // The cast expects an object; any other JSON shape throws and is
                            // caught.
                            var dataJobj = (JObject)jobj["data"];
                            if (dataJobj["warnlist"] != null &&
                        string.IsNullOrWhiteSpace(dataJobj["warnlist"].ToString()) == false)
                            {
                                // Same warnlist parsing as SaveKCAdjust.
                                warnList = JsonConvert.DeserializeObject<List<Models.ReportCTModels.NegativeStockModel>>(dataJobj["warnlist"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message replaces any retmsg already read.
                retmsg = e.Message;
            }

            // The third argument is the warning list, null on success.
            return new BusunessResult(success, retmsg, warnList);
        }

        /// <summary>
        /// 删除门店盘点单.
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult DeleteKCAdjust(string billid)
        {
            // Same shape as DeleteStockIn, posting to the adjustment path instead.
            bool success = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("billid", billid);

                // Posts the bill id to del.do under inventory/adjustment.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/inventory/adjustment/del.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retmsg = e.Message;
            }

            // Only success and retmsg are returned.
            return new BusunessResult(success, retmsg);
        }
        /// <summary>
        /// 保存门店配货单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <param name="serialNoModels"></param>
        /// <returns></returns>
        public BusunessResult SaveShopAllot(t_shop_allot_master_Model master, List<t_shop_allot_detail_Model> detailList, List<serialNoModel> serialNoModels, int goon = 0)
        {
            // Follows SaveKCAdjust, but reads errlist instead of warnlist and sends no
            // searallflag.
            bool success = false;
            string retmsg = "";
            // Empty placeholder returned when no saved master comes back.
            t_shop_allot_master_Model resultMaster = new t_shop_allot_master_Model();
            // Null unless a failed reply carries a non-blank errlist.
            List<Models.ReportCTModels.NegativeStockModel> errList = null;
            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();

                parameters_dic.Add("master", JsonConvert.SerializeObject(master));
                // Detail rows go under the orders key here, not detail as in the stock-in and
                // adjustment saves.
                parameters_dic.Add("orders", JsonConvert.SerializeObject(detailList));
                parameters_dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                parameters_dic.Add("queryresulttims", "10");
                // A fixed version string different from the adjustment methods' one;
                // AuditShopAllot sends the same text as this method.
                parameters_dic.Add("version", "20210319");
                // goon is sent as its integer text, "0" by default.
                parameters_dic.Add("goon", goon.ToString());
                // snitems is left out when serialNoModels is null.
                if (serialNoModels != null)
                {
                    parameters_dic.Add("snitems", JsonConvert.SerializeObject(serialNoModels));
                }

                // Posts to add.do under chain/allocation.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/chain/allocation/add.do", parameters_dic);

                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // The server's saved master replaces the placeholder.
                            resultMaster = JsonConvert.DeserializeObject<t_shop_allot_master_Model>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        // Set before data is examined, so a later exception in this branch
                        // overwrites it.
                        retmsg = jobj["retmsg"].ToString();

                        if (jobj["data"] != null &&
                       string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // The cast expects data to be a JSON object; another shape throws into
                            // the catch.
                            var dataJobj = (JObject)jobj["data"];


                            // Only the errlist member of data is read here.
                            if (dataJobj["errlist"] != null &&
                        string.IsNullOrWhiteSpace(dataJobj["errlist"].ToString()) == false)
                            {
                                // Parsed into the same NegativeStockModel type used for the
                                // adjustment warnings.
                                errList = JsonConvert.DeserializeObject<List<Models.ReportCTModels.NegativeStockModel>>(dataJobj["errlist"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                retmsg = e.Message;
            }
            // Four-argument result: errList is null on success and resultMaster is the placeholder
            // on failure.
            return new BusunessResult(success, retmsg, resultMaster, errList);
        }
        /// <summary>
        /// 审核门店配货单.
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult AuditShopAllot(string billid, int goon = 0)
        {
            bool success = false;
            string retmsg = "";
            // Null unless a failed reply carries a non-blank errlist.
            List<Models.ReportCTModels.NegativeStockModel> errList = null;
            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("billid", billid);
                // Same fixed version string as SaveShopAllot.
                parameters_dic.Add("version", "20210319");
                parameters_dic.Add("goon", goon.ToString());
                // Unlike the other calls, a waiting message is passed as the third argument to the
                // helper.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/chain/allocation/toExamine.do", parameters_dic, "审核中，请稍后......");
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        // Any data in a successful reply is ignored, so errList stays null.
                        success = true;
                    }
                    else
                    {
                        // Set first; a failing cast below replaces it with the exception message.
                        retmsg = jobj["retmsg"].ToString();
                        if (jobj["data"] != null &&
                    string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // The cast expects an object; other JSON shapes throw and are caught.
                            var dataJobj = (JObject)jobj["data"];


                            if (dataJobj["errlist"] != null &&
                        string.IsNullOrWhiteSpace(dataJobj["errlist"].ToString()) == false)
                            {
                                // Same errlist parsing as SaveShopAllot.
                                errList = JsonConvert.DeserializeObject<List<Models.ReportCTModels.NegativeStockModel>>(dataJobj["errlist"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                retmsg = e.Message;
            }

            // The third argument is the error list, null on success.
            return new BusunessResult(success, retmsg, errList);
        }

        /// <summary>
        /// 删除门店配货单.
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult DeleteShopAllot(string billid)
        {
            // Same shape as the other delete methods, posting to the allocation path.
            bool success = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("billid", billid);

                // Posts the bill id to del.do under chain/allocation.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/chain/allocation/del.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retmsg = e.Message;
            }

            // Only success and retmsg are returned.
            return new BusunessResult(success, retmsg);
        }
        /// <summary>
        /// 获取门店配货单列表.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult GetAllotList(string billno, DateTime startDate, DateTime endDate, int insid, int outsid, int status, int signstatus)
        {
            bool success = false;
            string retmsg = "";

            // Empty list is the fallback data for every failure path.
            List<t_shop_allot_master_Model> allotList = new List<t_shop_allot_master_Model>();

            try
            {
                // Both default to empty, so at most one of them is filled by the switch below.
                string instatus = "", outstatus = "";
                // Zero or negative status leaves both filters empty.
                if (status > 0)
                {
                    // Codes 1 to 3 fill instatus and codes 4 to 6 fill outstatus; for example
                    // status 5 sends instatus "" and outstatus "2".
                    switch (status)
                    {
                        // Codes 1, 2 and 3 map to "0", "2" and "1" in that order, not to 1, 2 and
                        // 3.
                        case 1:
                            instatus = "0";
                            break;
                        case 2:
                            instatus = "2";
                            break;
                        case 3:
                            instatus = "1";
                            break;
                        // Codes 4, 5 and 6 repeat the same "0", "2", "1" order for outstatus.
                        case 4:
                            outstatus = "0";
                            break;
                        case 5:
                            outstatus = "2";
                            break;
                        case 6:
                            outstatus = "1";
                            break;
                        // Any status above 6 sets neither filter, the same as 0.
                        default:
                            break;
                    }
                }
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("billno", billno);
                parameters_dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                parameters_dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // An insid of 0 is sent as an empty string; otherwise its text.
                parameters_dic.Add("insid", insid == 0 ? "" : insid.ToString());
                parameters_dic.Add("instatus", instatus);
                // An outsid of 0 is likewise sent as an empty string.
                parameters_dic.Add("outsid", outsid == 0 ? "" : outsid.ToString());
                parameters_dic.Add("outstatus", outstatus);
                // The status key carries signstatus, not the status argument; any negative value
                // is sent as an empty string.
                parameters_dic.Add("status", signstatus >= 0 ? signstatus.ToString() : "");

                // Posts to findList.do under chain/allocation.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/chain/allocation/findList.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // Replaces the empty list only when data is non-blank.
                            allotList = JsonConvert.DeserializeObject<List<t_shop_allot_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message becomes retmsg while the list stays empty.
                retmsg = e.Message;
            }

            return new BusunessResult(success, retmsg, allotList);
        }
        /// <summary>
        /// 获取门店配货单明细
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult GetAllotDetailByApply(string billno, DateTime startDate, DateTime endDate, int applysid, int status)
        {
            bool success = false;
            string retmsg = "";

            // The rows are t_shop_apply_master_Model, not allot masters, even though the path is
            // under chain/allocation.
            List<t_shop_apply_master_Model> orderList = new List<t_shop_apply_master_Model>();
            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                parameters_dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // An applysid of 0 is sent as an empty string.
                parameters_dic.Add("applysid", applysid == 0 ? "" : applysid.ToString());
                // status is sent under dhflag as plain text, with no -1 mapping, so -1 goes out as
                // "-1".
                parameters_dic.Add("dhflag", status.ToString());
                parameters_dic.Add("billno", billno);


                // Posts to getOrderBill.do under chain/allocation.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/chain/allocation/getOrderBill.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // Replaces the empty list only when data is non-blank.
                            orderList = JsonConvert.DeserializeObject<List<t_shop_apply_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message becomes retmsg while the list stays empty.
                retmsg = e.Message;
            }

            return new BusunessResult(success, retmsg, orderList);
        }
        /// <summary>
        /// 获取移库申请单列表.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public BusunessResult GetMPList(DateTime startDate, DateTime endDate, string createid, int status)
        {
            bool success = false;
            string retmsg = "";

            // Empty list is the fallback data for every failure path.
            List<t_mp_master_Model> modifyList = new List<t_mp_master_Model>();

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                parameters_dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A createid of "0" becomes an empty string.
                parameters_dic.Add("createid", createid == "0" ? "" : createid);
                // Status goes under singflag; -1 is sent as a null value, other ints as text.
                parameters_dic.Add("singflag", status == -1 ? null : status.ToString());

                // Posts to findList.do under mp.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/mp/findList.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // Replaces the empty list only when data is non-blank.
                            modifyList = JsonConvert.DeserializeObject<List<t_mp_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retmsg = e.Message;
            }

            return new BusunessResult(success, retmsg, modifyList);
        }
        /// <summary>
        /// Overload that adds bsid; otherwise the same request as the four-argument GetMPList.
        /// </summary>
        public BusunessResult GetMPList(DateTime startDate, DateTime endDate, string createid, int status, int bsid)
        {
            bool success = false;
            string retmsg = "";

            List<t_mp_master_Model> modifyList = new List<t_mp_master_Model>();

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                parameters_dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                parameters_dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                parameters_dic.Add("createid", createid == "0" ? "" : createid);
                parameters_dic.Add("singflag", status == -1 ? null : status.ToString());
                // bsid is always sent as its text, so 0 goes out as "0", unlike GetStockInList,
                // which sends an empty string for 0.
                parameters_dic.Add("bsid", bsid.ToString());

                // Same findList.do path as the other overload.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/mp/findList.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // Replaces the empty list only when data is non-blank.
                            modifyList = JsonConvert.DeserializeObject<List<t_mp_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                retmsg = e.Message;
            }

            return new BusunessResult(success, retmsg, modifyList);
        }
        /// <summary>
        /// 保存移仓申请单.
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public BusunessResult SaveMP(t_mp_master_Model master, List<t_mp_detail_Model> detailList)
        {
            // Same save pattern, without serial numbers and without any warning list.
            bool success = false;
            string retmsg = "";
            // Empty placeholder returned when no saved master comes back.
            t_mp_master_Model resultMaster = new t_mp_master_Model();
            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();

                parameters_dic.Add("master", JsonConvert.SerializeObject(master));
                // Detail rows are sent under the orders key, as in SaveShopAllot.
                parameters_dic.Add("orders", JsonConvert.SerializeObject(detailList));
                // Same queryresultid and queryresulttims pair the other saves send.
                parameters_dic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                parameters_dic.Add("queryresulttims", "10");

                // Posts to saveMPMasterInfo.do under mp; no snitems or version parameter is sent.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/mp/saveMPMasterInfo.do", parameters_dic);

                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null &&
                        string.IsNullOrWhiteSpace(jobj["data"].ToString()) == false)
                        {
                            // data is read as an mp_ResultData wrapper and its mastre member
                            // becomes the result, not data itself.
                            resultMaster = JsonConvert.DeserializeObject<mp_ResultData>(jobj["data"].ToString()).mastre;
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message becomes retmsg.
                retmsg = e.Message;
            }
            // Returns the saved master, or the empty placeholder on failure.
            return new BusunessResult(success, retmsg, resultMaster);
        }
        /// <summary>
        /// 审核移仓申请单.
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult AuditMP(string billid)
        {
            // Returns only success and retmsg.
            bool success = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> parameters_dic = new Dictionary<string, string>();
                // billid is sent as given, with no local check.
                parameters_dic.Add("billid", billid);

                // Posts to signMPMasterInfo.do under mp.
                string jsonStr = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/mp/signMPMasterInfo.do", parameters_dic);
                if (string.IsNullOrWhiteSpace(jsonStr) == false)
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        // Any data in a successful reply is ignored.
                        success = true;

                    }
                    else
                    {
                        // The server's message is passed on unchanged.
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message replaces any retmsg already read.
                retmsg = e.Message;
            }

            // No data is attached to the result.
            return new BusunessResult(success, retmsg);
        }
    }

}
