/*
 * Sends sorting requests to the server and keeps a local SQLite copy of sorting bills in step. The
 * server calls list apply bills, sorting bills, sorting users, difference records and
 * distribution-area orders, and they save, delete, update and sign sorting bills. Each server call
 * builds a string dictionary of form fields, sends it to a path under Constants.SERVER_URL through
 * ClientSynBusiness.ZMHttpRequestLoading and parses the reply as a JObject, parsing the "data"
 * field a second time before reading "list", "total", "master" or "detaillist". Exceptions are
 * caught and either turned into the error text of a BusunessResult or logged, so callers check the
 * returned flag or list instead of catching. Save, delete and sign change the local tables only
 * after the server reports success, and the local writes use SQLite "replace into" through
 * DbHelper.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 分拣模块BLL
    /// </summary>
    public class SortingBusiness : ISortingBusiness
    {
        #region 申请单

        /// <summary>
        /// 查询申请单
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetApplyList(string billno, DateTime startDate, DateTime endDate,
            int applysid, int status, int page, int pagesize)
        {
            // The flag and message start as failure with no text, so an empty or whitespace reply
            // returns result false with an empty errorMsg, total 0 and an empty list.
            bool result = false;
            string errorMsg = "";
            int total = 0;
            List<t_shop_apply_master_Model> modelList = new List<t_shop_apply_master_Model>();
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                // Both bounds are sent with their full time of day. GetSortingList instead pins
                // them to the start and end of the day.
                dicHeader.Add("startdate", startDate.ToString("yyyy-MM-dd HH:mm:ss"));
                dicHeader.Add("enddate", endDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // An applysid of 0 means no filter and is sent as an empty string, not as "0".
                dicHeader.Add("applysid", applysid == 0 ? "" : applysid.ToString());
                // The status argument travels as "dhflag", and 0 means no filter, so status 0
                // sends "".
                dicHeader.Add("dhflag", status == 0 ? "" : status.ToString());
                dicHeader.Add("billno", billno);
                dicHeader.Add("page", page.ToString());
                dicHeader.Add("pagesize", pagesize.ToString());
                // The helper returns the reply body as text, and only a non-blank reply is parsed.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/findApplyList.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    // The cast to JObject throws if the reply is a JSON array or a bare value, and
                    // the catch below turns that into errorMsg.
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    // result is set before "data" is checked, so a successful reply with no data
                    // still returns true with an empty list and total 0.
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        result = true;
                        // Taking the text of "data" and parsing it again reads the inner object
                        // whether the server nests it as an object or as a string holding JSON,
                        // because JToken.ToString returns the raw text for a string value.
                        if (resultObj["data"] != null && !string.IsNullOrWhiteSpace(resultObj["data"].ToString()))
                        {
                            var dataList = (JObject)JsonConvert.DeserializeObject(resultObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);

                            if (dataList["list"] != null && !string.IsNullOrWhiteSpace(dataList["list"].ToString()))
                            {
                                // The list is parsed with default Json.NET settings, not
                                // ClientSynBusiness.JsonSeriSetting, so any settings there do not
                                // affect the model fields.
                                modelList = JsonConvert.DeserializeObject<List<t_shop_apply_master_Model>>(dataList["list"].ToString());
                            }
                            if (dataList["total"] != null && !string.IsNullOrWhiteSpace(dataList["total"].ToString()))
                            {
                                // Convert.ToInt32 accepts a numeric token or a numeric string such
                                // as "12". A non-numeric total throws into the catch after result
                                // was already set true, so the caller then gets true together with
                                // an error message.
                                total = Convert.ToInt32(dataList["total"]);
                            }
                        }
                    }
                    else
                    {
                        // If the failed reply has no "retmsg", the indexer yields null and
                        // ToString throws. The catch then reports the exception text instead of a
                        // server message.
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including network or JSON errors from the helper, becomes the
                // returned message. result keeps whatever value it had reached.
                errorMsg = ex.Message;
            }

            // The four-argument result carries the page total and the list, which stays an empty
            // list rather than null when nothing was returned.
            return new BusunessResult(result, errorMsg, total, modelList);
        }

        /// <summary>
        /// 保存分拣单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BusunessResult SaveSorting(t_sorting_bill_master_Model master)
        {
            // Saving sends the whole master and then replaces the local copy with what the server
            // sends back, not with the object passed in.
            bool result = false;
            string errorMsg = "";
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                // The master is serialized whole into one form field, and billtype is also sent on
                // its own. A null master throws on the next line and comes back as an error
                // message.
                dicHeader.Add("master", JsonConvert.SerializeObject(master));
                dicHeader.Add("billtype", master.billtype.ToString());
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/saveSorting.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        // After success, the server's echoed master and detail list become the
                        // local copy of the bill.
                        result = true;
                        if (resultObj["data"] != null && !string.IsNullOrWhiteSpace(resultObj["data"].ToString()))
                        {
                            var dataList = (JObject)JsonConvert.DeserializeObject(resultObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);

                            // Each part stays null when its field is missing or blank, and the
                            // writes below depend on which parts arrived.
                            t_sorting_bill_master_Model modelMaster = null;
                            if (dataList["master"] != null && !string.IsNullOrWhiteSpace(dataList["master"].ToString()))
                            {
                                modelMaster = JsonConvert.DeserializeObject<t_sorting_bill_master_Model>(dataList["master"].ToString());
                            }
                            List<t_sorting_bill_detail_Model> modelDetailList = null;
                            if (dataList["detaillist"] != null && !string.IsNullOrWhiteSpace(dataList["detaillist"].ToString()))
                            {
                                modelDetailList = JsonConvert.DeserializeObject<List<t_sorting_bill_detail_Model>>(dataList["detaillist"].ToString());
                            }
                            // Details are written only together with a master, so a reply carrying
                            // details but no master leaves the local tables untouched.
                            if (modelMaster != null)
                            {
                                // The local write's boolean is ignored, so a failed SQLite write
                                // still returns success for the server save.
                                ReplaceMaster(modelMaster);
                                if (modelDetailList != null)
                                {
                                    // The existing local details for the bill are deleted before
                                    // the new list is upserted. A "detaillist" of "[]" therefore
                                    // clears them, while a missing "detaillist" keeps them.
                                    ReplaceDetailListWithDelete(modelMaster, modelDetailList);
                                }
                            }
                        }
                    }
                    else
                    {
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }

            // The save result carries only the flag and message, with no total or list.
            return new BusunessResult(result, errorMsg);
        }
        #endregion

        #region 分拣

        /// <summary>
        /// 获取分拣用户
        /// </summary>
        /// <returns></returns>
        public List<sys_user_Model> GetSortUserList()
        {
            // The user list is returned directly, so failures cannot be told apart from an empty
            // list. Errors are only logged.
            var list = new List<sys_user_Model>();
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                // An empty "cond" is sent, so no filter is applied.
                dicHeader.Add("cond", "");
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/user/getSortingUserList.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        // Unlike the paged queries, "data" is not checked first, so a success
                        // reply without it throws. The exception is logged and the empty list is
                        // returned.
                        var data1 = (JObject)JsonConvert.DeserializeObject(resultObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                        if (data1["list"] != null && !string.IsNullOrWhiteSpace(data1["list"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<sys_user_Model>>(data1["list"].ToString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The log line carries only the exception message, and nothing is reported to the
                // caller.
                SeviceLayer.Log4NetService.NotesToFile("sorting GetSortUserList exception:" + ex.Message + " ");
            }
            return list;
        }

        #endregion

        #region 分拣单

        /// <summary>
        /// 获取分拣单列表
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="status"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public BusunessResult GetSortingList(string billno, DateTime startDate, DateTime endDate, int status,
            string userid, int page, int pagesize, int billtype)
        {
            // Same result flow as GetApplyList: failure with no message on a blank reply, and true
            // with an empty list when "data" is missing.
            bool result = false;
            string errorMsg = "";
            int total = 0;
            var modelList = new List<t_sorting_bill_master_Model>();
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                // The custom format copies "00:00:00" as literal text, so any time of day on
                // startDate is dropped. The end bound below is fixed at 23:59:59, which makes both
                // days inclusive. With the same day passed twice, the range covers all of that
                // day.
                dicHeader.Add("startdate", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dicHeader.Add("enddate", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // Here -1 means no status filter, so 0 is sent as a real status, unlike
                // GetApplyList where 0 is the "no filter" value.
                dicHeader.Add("status", status == -1 ? "" : status.ToString());
                // The userid argument is sent as "createid", so it filters on the bill's creator.
                dicHeader.Add("createid", userid);
                dicHeader.Add("billno", billno);
                dicHeader.Add("page", page.ToString());
                dicHeader.Add("pagesize", pagesize.ToString());
                // billtype follows the same -1 rule as status: -1 sends an empty string.
                dicHeader.Add("billtype", billtype == -1 ? "" : billtype.ToString());
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/findSortingList.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        result = true;
                        if (resultObj["data"] != null && !string.IsNullOrWhiteSpace(resultObj["data"].ToString()))
                        {
                            var dataList = (JObject)JsonConvert.DeserializeObject(resultObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);

                            if (dataList["list"] != null && !string.IsNullOrWhiteSpace(dataList["list"].ToString()))
                            {
                                modelList = JsonConvert.DeserializeObject<List<t_sorting_bill_master_Model>>(dataList["list"].ToString());
                            }
                            if (dataList["total"] != null && !string.IsNullOrWhiteSpace(dataList["total"].ToString()))
                            {
                                total = Convert.ToInt32(dataList["total"]);
                            }
                        }
                    }
                    else
                    {
                        // Failure text comes from "retmsg". When it is missing, the catch reports
                        // the null-reference message instead.
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions turn into the returned message. Parse errors after the success check
                // leave result true.
                errorMsg = ex.Message;
            }

            return new BusunessResult(result, errorMsg, total, modelList);
        }

        /// <summary>
        /// 删除分拣单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BusunessResult DeleteSorting(t_sorting_bill_master_Model master)
        {
            // The bill is deleted on the server first, and local rows are removed only after the
            // server confirms.
            bool result = false;
            string errorMsg = "";
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                // The payload has the same shape as SaveSorting's: the serialized master plus its
                // billtype.
                dicHeader.Add("master", JsonConvert.SerializeObject(master));
                dicHeader.Add("billtype", master.billtype.ToString());
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/deleteSorting.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        result = true;
                        // The local delete's boolean is ignored, so a failed local delete still
                        // reports success and leaves stale local rows.
                        LocalDeleteSort(master.billid);
                    }
                    else
                    {
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A null master throws when its billtype is read, and that surfaces here as the
                // error message.
                errorMsg = ex.Message;
            }

            return new BusunessResult(result, errorMsg);
        }

        /// <summary>
        /// 获取分拣单详情
        /// </summary>
        /// <returns></returns>
        public List<t_sorting_bill_detail_Model> GetSortingDetailList(string billid, int billtype, string sortUserID = "")
        {
            // Failures leave this list empty, so callers cannot tell an empty bill from a failed
            // request.
            var list = new List<t_sorting_bill_detail_Model>();
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("billid", billid);
                dicHeader.Add("billtype", billtype.ToString());
                // When no sort user is given, an empty "userid" is sent.
                dicHeader.Add("userid", sortUserID);
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/getInfo.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        // "data" is parsed without a null check. A success reply lacking it
                        // throws, the exception is logged, and the empty list is returned.
                        var dataList = (JObject)JsonConvert.DeserializeObject(resultObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);

                        if (dataList["detaillist"] != null && !string.IsNullOrWhiteSpace(dataList["detaillist"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_sorting_bill_detail_Model>>(dataList["detaillist"].ToString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only the log records the failure.
                SeviceLayer.Log4NetService.NotesToFile("sorting GetSortingDetailList exception:" + ex.Message + " ");
            }
            return list;
        }

        /// <summary>
        /// 删除分拣单商品
        /// </summary>
        /// <returns></returns>
        public BusunessResult DeleteSortingProduct(t_sorting_bill_master_Model master, string productid)
        {
            // Only the flag and the server message come back. Local detail rows for the product
            // stay as they are.
            bool result = false;
            string errorMsg = "";
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("master", JsonConvert.SerializeObject(master));
                dicHeader.Add("billtype", master.billtype.ToString());
                // The product id is the only field that sets this payload apart from
                // DeleteSorting's.
                dicHeader.Add("productid", productid);
                // The same deletion endpoint as DeleteSorting is used, with the product added to
                // the payload. Unlike that method, no local rows are removed.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/deleteSorting.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        result = true;
                    }
                    else
                    {
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                errorMsg = ex.Message;
            }
            return new BusunessResult(result, errorMsg);
        }

        /// <summary>
        /// 更新分拣单明细
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public BusunessResult UpdateSortingDetail(t_sorting_bill_master_Model master,
            List<t_sorting_bill_detail_Model> detailList)
        {
            // Only the server is updated here. The local detail rows keep their previous
            // quantities and flags.
            bool result = false;
            string errorMsg = "";
            try
            {
                // Each detail is reduced to five fields, and the bill id is taken from the master,
                // not from the item. The map uses object keys so that numeric values stay numbers
                // in the JSON.
                List<Dictionary<object, object>> detailMapList = new List<Dictionary<object, object>>();
                // A null detailList throws and is reported as the error message. An empty list
                // sends "[]".
                foreach (var item in detailList)
                {
                    Dictionary<object, object> dic = new Dictionary<object, object>();
                    dic.Add("mbillid", master.billid);
                    dic.Add("refbillid", item.refbillid);
                    dic.Add("productid", item.productid);
                    dic.Add("sortingqty", item.sortingqty);
                    dic.Add("sortingflag", item.sortingflag);
                    detailMapList.Add(dic);
                }
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("billid", master.billid);
                dicHeader.Add("billtype", master.billtype.ToString());
                // The detail maps are sent as a JSON array string inside a single form field, next
                // to the bill id and type sent as plain fields.
                dicHeader.Add("detaillist", JsonConvert.SerializeObject(detailMapList));
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/updateSortingDetail.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        // Success is taken from the server reply alone, with no local write.
                        result = true;
                    }
                    else
                    {
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                errorMsg = ex.Message;
            }
            return new BusunessResult(result, errorMsg);
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BusunessResult SignSorting(t_sorting_bill_master_Model master)
        {
            // Signing is confirmed by the server before the local master's status is changed.
            bool result = false;
            string errorMsg = "";
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("billid", master.billid);
                dicHeader.Add("billtype", master.billtype.ToString());
                // This call passes the helper a progress message and an extra numeric argument,
                // which no other call in this class does.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/signSorting.do", dicHeader, "审核分拣商品中，请稍等......", 70);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        result = true;
                        // After the server signs the bill, the local master is set to status 1.
                        // The local update's boolean is ignored.
                        LocalSignSort(master.billid);
                    }
                    else
                    {
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // A null master or a parse error becomes the returned message.
                errorMsg = ex.Message;
            }

            return new BusunessResult(result, errorMsg);
        }

        /// <summary>
        /// 查询分拣商品差异
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetSortDetailDiffList(string billno, DateTime startDate, DateTime endDate,
            int page, int pagesize, int billtype)
        {
            // Same paged result shape as the other list queries, with difference models as the
            // list type.
            bool result = false;
            string errorMsg = "";
            int total = 0;
            var modelList = new List<t_sorting_bill_detail_diff_Model>();
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                // The day widening matches GetSortingList: the start is pinned to 00:00:00 and the
                // end to 23:59:59.
                dicHeader.Add("startdate", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dicHeader.Add("enddate", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // The bill number is sent as the generic "cond" field, not as "billno".
                dicHeader.Add("cond", billno);
                dicHeader.Add("page", page.ToString());
                dicHeader.Add("pagesize", pagesize.ToString());
                // A billtype of -1 means all types and is sent as "".
                dicHeader.Add("billtype", billtype == -1 ? "" : billtype.ToString());
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-sorting/bill/findallotdiff.do", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        result = true;
                        if (resultObj["data"] != null && !string.IsNullOrWhiteSpace(resultObj["data"].ToString()))
                        {
                            var dataList = (JObject)JsonConvert.DeserializeObject(resultObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);

                            if (dataList["list"] != null && !string.IsNullOrWhiteSpace(dataList["list"].ToString()))
                            {
                                modelList = JsonConvert.DeserializeObject<List<t_sorting_bill_detail_diff_Model>>(dataList["list"].ToString());
                            }
                            if (dataList["total"] != null && !string.IsNullOrWhiteSpace(dataList["total"].ToString()))
                            {
                                total = Convert.ToInt32(dataList["total"]);
                            }
                        }
                    }
                    else
                    {
                        // The server's "retmsg" becomes the message.
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions turn into the returned message, in the same way as the other paged
                // queries.
                errorMsg = ex.Message;
            }

            return new BusunessResult(result, errorMsg, total, modelList);
        }

        #endregion

        #region 是否有单据删除权限

        /// <summary>
        /// 是否有单据删除权限
        /// </summary>
        /// <returns></returns>
        public bool hasSortingNewPermit()
        {
            // A missing or blank permission string denies the permission.
            // CommBusiness.systemParam.SysUserModel must already be set, because this method
            // catches nothing.
            if ((string.IsNullOrWhiteSpace(CommBusiness.systemParam.SysUserModel.sortingprvi)))
            {
                return false;
            }
            else
            {
                // The permission is granted only when StringExtensions.SubStringByCharLeft, called
                // with 1 and a space, returns exactly "1".
                if (StringExtensions.SubStringByCharLeft(CommBusiness.systemParam.SysUserModel.sortingprvi, 
                    1, " ") != "1")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 是否是分拣用户工具
        /// </summary>
        /// <returns></returns>
        public bool IsSortingUser()
        {
            // The sorting-user check reads the same permission string as hasSortingNewPermit, and
            // a blank string means the user is not a sorting user.
            if (string.IsNullOrWhiteSpace(CommBusiness.systemParam.SysUserModel.sortingprvi))
            {
                return false;
            }
            // The length check keeps the Substring call below from throwing on a one-character
            // string.
            if (CommBusiness.systemParam.SysUserModel.sortingprvi.Length < 2)
            {
                return false;
            }
            // Only the second character, at index 1, matters. "01" returns true, "10" returns
            // false and "1" fails the length check above.
            if (CommBusiness.systemParam.SysUserModel.sortingprvi.Substring(1, 1) != "1")
            {
                return false;
            }

            return true;
        }

        #endregion

        #region 本地新增、修改
        /// <summary>
        /// 保存，新增或修改
        /// </summary>
        /// <param name="masterList"></param>
        /// <returns></returns>
        public int LocalSaveMaster(List<t_sorting_bill_master_Model> masterList)
        {
            // The return codes are 1 for success or nothing to save, and -1 when the batch upsert
            // reports failure. Null and empty lists both count as success.
            if (masterList == null || masterList.Count <= 0) return 1;//没东西需要保存

            //--新增,如果在本地没有则插入，如果有则更新
            if (!this.ReplaceMasterList(masterList))
            {
                return -1;
            }

            return 1;
        }


        /// <summary>
        /// 查询分拣明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public t_sorting_bill_detail_Model QuerySortDetailInfo(long id)
        {
            // The long id is formatted straight into the SQL text. LocalSaveDetail treats a null
            // result as "no local row".
            var db = DbHelper.ExecuteObject<t_sorting_bill_detail_Model>(string.Format("select * from t_sorting_bill_detail where id={0}", id));

            return db;
        }

        /// <summary>
        /// UPSERT到本地DB分拣单主表
        /// </summary>
        /// <returns></returns>
        public bool ReplaceMaster(t_sorting_bill_master_Model master)
        {
            // A single master is wrapped in a one-item list so that it goes through the same batch
            // upsert.
            List<t_sorting_bill_master_Model> masterList = new List<t_sorting_bill_master_Model>();
            masterList.Add(master);
            return ReplaceMasterList(masterList);
        }

        /// <summary>
        /// UPSERT到本地DB分拣单主表集合
        /// </summary>
        /// <returns></returns>
        public bool ReplaceMasterList(List<t_sorting_bill_master_Model> masterList)
        {
            // One parameter array is built per master, and all of them are handed to
            // DbHelper.ExecuteSql together with the single statement. A null list throws here
            // uncaught.
            List<SQLiteParameter[]> parametersList = new List<SQLiteParameter[]>();
            // SQLite "replace into" deletes any row that clashes on a unique or primary key and
            // then inserts the new one. Any table column not listed here therefore takes its
            // default on a replaced row.
            string strSql = "replace into t_sorting_bill_master (id,spid,sid,billid,billno,refnum," +
                "createid,createname,createtime,updateid," +
                "updatename,updatetime,schedule,status,remark,upflag," +
                "billtype,groupstyle) " +
                " values ( @id,@spid,@sid,@billid,@billno,@refnum," +
                "@createid,@createname,@createtime,@updateid," +
                "@updatename,@updatetime,@schedule,@status,@remark,@upflag," +
                "@billtype,@groupstyle)";
            foreach (var model in masterList)
            {
                SQLiteParameter[] prams = new SQLiteParameter[]{
                    new SQLiteParameter("@id",model.id),
                    new SQLiteParameter("@spid",model.spid),
                    new SQLiteParameter("@sid",model.sid),
                    new SQLiteParameter("@billid",model.billid),
                    new SQLiteParameter("@billno",model.billno),
                    new SQLiteParameter("@refnum",model.refnum),
                    new SQLiteParameter("@createid",model.createid),
                    new SQLiteParameter("@createname",model.createname),
                    new SQLiteParameter("@createtime",model.createtime),
                    new SQLiteParameter("@updateid",model.updateid),
                    new SQLiteParameter("@updatename",model.updatename),
                    new SQLiteParameter("@updatetime",model.updatetime),

                    new SQLiteParameter("@schedule",model.schedule),
                    new SQLiteParameter("@status",model.status),
                    new SQLiteParameter("@remark",model.remark),
                    new SQLiteParameter("@upflag",model.upflag),
                    new SQLiteParameter("@billtype",model.billtype),
                    new SQLiteParameter("@groupstyle",model.groupstyle)};
                parametersList.Add(prams);
            }
            // The boolean from DbHelper.ExecuteSql is returned as the result of the whole batch.
            bool falg = DbHelper.ExecuteSql(strSql, parametersList);

            return falg;
        }

        /// <summary>
        /// 保存明细
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int LocalSaveDetail(List<t_sorting_bill_detail_Model> list)
        {
            // Only details with no local row are collected for insertion. Details that already
            // exist locally are never written back. Instead the incoming objects are adjusted to
            // match the local state.
            List<t_sorting_bill_detail_Model> filterlist = new List<t_sorting_bill_detail_Model>();
            foreach (var detail in list)
            {
                // One local query is made per detail. A null list throws, because this method
                // catches nothing.
                var sortingDetail = this.QuerySortDetailInfo(detail.id);
                if (sortingDetail != null)//说明现有存在
                {
                    // A local row flagged as sorted keeps its own quantity. If the incoming
                    // quantity differs, the incoming item is overwritten and marked. For example,
                    // an incoming sortingqty of 5 against a local row with flag 1 and quantity 3
                    // becomes 3, with sortingqtyText "3.00" and both marker flags set to 1.
                    if (sortingDetail.sortingflag == 1)
                    {
                        if (detail.sortingqty != sortingDetail.sortingqty)
                        {
                            // The "0.00" format always gives two decimal places, so a local
                            // quantity of 2.5 shows as "2.50".
                            detail.sortingqtyText = sortingDetail.sortingqty.ToString("0.00");
                            detail.sortingqty = sortingDetail.sortingqty;
                            detail.sortingflag = sortingDetail.sortingflag;
                            detail.sortingOperateFlag = 1;
                            detail.initSortingQtyFlag = 1;
                        }
                    }
                    // Every existing row copies its upflag from the local row, whether or not it
                    // is flagged as sorted.
                    detail.upflag = sortingDetail.upflag;
                }
                else
                {
                    // Only details not yet stored are queued for the upsert.
                    filterlist.Add(detail);
                }
            }
            // With nothing new to insert, the method returns 1 without touching the database.
            if (filterlist.Count() > 0)
            {
                //--新增,如果在本地没有则插入，如果有则更新
                if (!this.ReplaceDetailList(filterlist))
                {
                    return -1;
                }
            }
            return 1;
        }

        /// <summary>
        /// UPSERT到本地DB分拣单明细集合
        /// </summary>
        /// <returns></returns>
        public bool ReplaceDetailList(List<t_sorting_bill_detail_Model> detailList)
        {
            // Each detail gets one parameter array, and DbHelper.ExecuteSql runs the statement
            // with all the arrays in one call.
            List<SQLiteParameter[]> parametersList = new List<SQLiteParameter[]>();
            // The "replace into" semantics are the same as for the master table: a row clashing on
            // a key is removed and reinserted with these values.
            string strSql = "replace into t_sorting_bill_detail (id,spid,sid,mbillid,productid,applysid,qty,sortingqty," +
                "userid,refbillid,refbillno,isort,sortingflag,updatetime,upflag,price,bsid,custid,rate)" +
                " values ( @id,@spid,@sid,@mbillid,@productid,@applysid,@qty,@sortingqty,@userid,@refbillid,@refbillno," +
                "@isort,@sortingflag,@updatetime,@upflag,@price,@bsid,@custid,@rate)";
            foreach (var model in detailList)
            {
                SQLiteParameter[] prams = new SQLiteParameter[]{
                    new SQLiteParameter("@id",model.id),
                    new SQLiteParameter("@spid",model.spid),
                    new SQLiteParameter("@sid",model.sid),
                    new SQLiteParameter("@mbillid",model.mbillid),
                    new SQLiteParameter("@productid",model.productid),
                    new SQLiteParameter("@applysid",model.applysid),
                    new SQLiteParameter("@qty",model.qty),
                    new SQLiteParameter("@sortingqty",model.sortingqty),
                    new SQLiteParameter("@userid",model.userid),
                    new SQLiteParameter("@refbillid",model.refbillid),
                    new SQLiteParameter("@refbillno",model.refbillno),

                    new SQLiteParameter("@updatetime",model.updatetime),
                    new SQLiteParameter("@isort",model.isort),
                    new SQLiteParameter("@sortingflag",model.sortingflag),
                    new SQLiteParameter("@updatetime",model.updatetime),
                    new SQLiteParameter("@upflag",model.upflag),
                    new SQLiteParameter("@price",model.price),
                    new SQLiteParameter("@bsid",model.bsid),
                    new SQLiteParameter("@custid",model.custid),
                    new SQLiteParameter("@rate",model.rate)};
                parametersList.Add(prams);
            }
            // The result of the whole batch is the single boolean from DbHelper.ExecuteSql.
            bool falg = DbHelper.ExecuteSql(strSql, parametersList);
            return falg;
        }

        /// <summary>
        /// UPSERT到本地DB明细
        /// </summary>
        /// <returns></returns>
        public bool ReplaceDetail(t_sorting_bill_detail_Model model)
        {
            // The single-detail upsert uses the same statement as ReplaceDetailList.
            List<SQLiteParameter[]> parametersList = new List<SQLiteParameter[]>();
            string strSql = "replace into t_sorting_bill_detail (id,spid,sid,mbillid,productid,applysid,qty,sortingqty," +
                "userid,refbillid,refbillno,isort,sortingflag,updatetime,upflag,price,bsid,custid,rate)" +
                " values ( @id,@spid,@sid,@mbillid,@productid,@applysid,@qty,@sortingqty,@userid,@refbillid,@refbillno," +
                "@isort,@sortingflag,@updatetime,@upflag,@price,@bsid,@custid,@rate)";

            SQLiteParameter[] prams = new SQLiteParameter[]{
                    new SQLiteParameter("@id",model.id),
                    new SQLiteParameter("@spid",model.spid),
                    new SQLiteParameter("@sid",model.sid),
                    new SQLiteParameter("@mbillid",model.mbillid),
                    new SQLiteParameter("@productid",model.productid),
                    new SQLiteParameter("@applysid",model.applysid),
                    new SQLiteParameter("@qty",model.qty),
                    new SQLiteParameter("@sortingqty",model.sortingqty),
                    new SQLiteParameter("@userid",model.userid),
                    new SQLiteParameter("@refbillid",model.refbillid),
                    new SQLiteParameter("@refbillno",model.refbillno),

                    new SQLiteParameter("@updatetime",model.updatetime),
                    new SQLiteParameter("@isort",model.isort),
                    new SQLiteParameter("@sortingflag",model.sortingflag),
                    new SQLiteParameter("@updatetime",model.updatetime),
                    new SQLiteParameter("@upflag",model.upflag),
                    new SQLiteParameter("@price",model.price),
                    new SQLiteParameter("@bsid",model.bsid),
                    new SQLiteParameter("@custid",model.custid),
                    new SQLiteParameter("@rate",model.rate)};
            parametersList.Add(prams);

            // This uses the DbHelper.ExecuteSql overload that takes one parameter array, the same
            // one the local delete and sign calls use.
            bool flag = DbHelper.ExecuteSql(strSql, prams);

            return flag;
        }
        #endregion

        #region 本地删除
        /// <summary>
        /// 本地删除
        /// </summary>
        /// <param name="billid"></param>
        public bool LocalDeleteSort(string billid)
        {
            // Two statements in one string delete the bill's details and then its master. Both are
            // scoped by CommBusiness.SPID and SID, which are formatted into the text, and they
            // share the single @billid parameter.
            string strSql = string.Format("delete from t_sorting_bill_detail where spid = {0} and sid = {1} and mbillid=@billid; ",
            CommBusiness.SPID, CommBusiness.SID) +
            string.Format("delete from t_sorting_bill_master where spid = {0} and sid = {1} and billid=@billid;",
            CommBusiness.SPID, CommBusiness.SID);
            // Both deletes run in one ExecuteSql call, and its boolean is returned. DeleteSorting
            // ignores that value.
            return SeviceLayer.DbService.DbHelper.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@billid", billid) });
        }

        /// <summary>
        /// 本地审核
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public bool LocalSignSort(string billid)
        {
            // Status 1 is the value written after a successful server sign. Only rows of the
            // current SPID and SID are affected.
            string strSql = string.Format("update t_sorting_bill_master set status = 1 where spid = {0} and " +
            "sid = {1} and billid=@billid;",
            CommBusiness.SPID, CommBusiness.SID);
            return SeviceLayer.DbService.DbHelper.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@billid", billid) });
        }
        #endregion

        #region 更新

        /// <summary>
        /// UPSERT到本地DB分拣单明集合
        /// </summary>
        /// <returns></returns>
        public bool ReplaceDetailListWithDelete(t_sorting_bill_master_Model master,
            List<t_sorting_bill_detail_Model> detailList)
        {
            // The bill's local details are cleared first, so that details the server no longer
            // lists do not remain after the upsert.
            string strSql = "delete from t_sorting_bill_detail where spid = " + CommBusiness.SPID +
                " and sid = " + CommBusiness.SID + " and mbillid=@billid;";
            // The delete's boolean is discarded, so the returned value reflects only the upsert
            // that follows, and the two run as separate calls.
            SeviceLayer.DbService.DbHelper.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@billid", master.billid) });

            // An empty list leaves the bill with no local details once the delete has run.
            return ReplaceDetailList(detailList);
        }

        /// <summary>
        /// 上传分拣单，过网关
        /// </summary>
        public void AutoUploadSorting()
        {
        }

        #endregion

        #region 配送区域订单
        /// <summary>
        /// 查询配送区域订单
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetPFOrderList(string billno, DateTime startDate, DateTime endDate,
            string custID, int status, int page, int pagesize)
        {
            // The distribution-area order query keeps the same paged result shape as GetApplyList.
            bool result = false;
            string errorMsg = "";
            int total = 0;
            // The order list stays empty unless the reply carries a non-blank "list".
            List<t_pf_order_master_Model> modelList = new List<t_pf_order_master_Model>();
            try
            {
                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("startdate", startDate.ToString("yyyy-MM-dd HH:mm:ss"));
                dicHeader.Add("enddate", endDate.ToString("yyyy-MM-dd HH:mm:ss"));
                dicHeader.Add("custid", custID);
                // StoreInfo must be set. If it is null, the exception is caught and returned as
                // the message.
                dicHeader.Add("bsid", CommBusiness.systemParam.StoreInfo.id.ToString());//配送区域ID
                // As in GetApplyList, a status of 0 sends an empty "dhflag", which means no
                // filter.
                dicHeader.Add("dhflag", status == 0 ? "" : status.ToString());
                dicHeader.Add("billno", billno);
                dicHeader.Add("page", page.ToString());
                dicHeader.Add("pagesize", pagesize.ToString());
                // This path sits under a different prefix and has no ".do" suffix, unlike the
                // sorting calls.
                string strResult = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/api-pf-sorting/bill/findPfList", dicHeader);
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(strResult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        result = true;
                        if (resultObj["data"] != null && !string.IsNullOrWhiteSpace(resultObj["data"].ToString()))
                        {
                            var dataList = (JObject)JsonConvert.DeserializeObject(resultObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);

                            if (dataList["list"] != null && !string.IsNullOrWhiteSpace(dataList["list"].ToString()))
                            {
                                modelList = JsonConvert.DeserializeObject<List<t_pf_order_master_Model>>(dataList["list"].ToString());
                            }
                            if (dataList["total"] != null && !string.IsNullOrWhiteSpace(dataList["total"].ToString()))
                            {
                                total = Convert.ToInt32(dataList["total"]);
                            }
                        }
                    }
                    else
                    {
                        // The server's "retmsg" becomes the message when the request is rejected.
                        errorMsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including a missing StoreInfo, becomes the returned message.
                errorMsg = ex.Message;
            }
            return new BusunessResult(result, errorMsg, total, modelList);
        }
        #endregion


    }
}
