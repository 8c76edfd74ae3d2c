/*
 * Wraps a set of member calls to a remote server for phone lookup, balance top-up, points change,
 * and paged top-up and points history. Each method posts a string dictionary to an endpoint under
 * Constants.SERVER_URL through ClientSynBusiness.ZMHttpRequestLoading and parses the JSON reply as
 * a JObject. It checks the reply with ClientSynBusiness.isSuccess and reads "data" on success or
 * "retmsg" on failure. The three member methods also copy the member returned by the server into
 * local storage through MemberBusiness.UpdateVipInfo. No state is shared between calls, and
 * exceptions raised while requesting or parsing are caught and returned as the BusunessResult
 * message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using Models.ReportCTModels;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    public class QDDMemberBusinesss : IQDDMemberBusinesss
    {
        /// <summary>
        /// 同步会员手机号是否存在
        /// </summary>
        public BusunessResult GetMemberInfo(string phone)
        {
            // success becomes true only when the reply passes isSuccess and carries a non-blank
            // "data". An empty reply and a successful reply without data therefore both come back
            // as false with an empty retmsg.
            bool success = false;
            string retmsg = "";
            MemberInfoModel member = null;

            try
            {
                var param = new Dictionary<string, string>();
                param.Add("phone", phone);

                // The phone is the only parameter sent; the third argument is the wait text passed
                // along with the request.
                string response = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/qst/searchVip", param, "查找企叮咚会员中，请等待......");
                if (!string.IsNullOrWhiteSpace(response))
                {
                    // The cast requires the reply to be a JSON object; any other JSON shape throws
                    // InvalidCastException, which the catch below turns into retmsg.
                    var result = (JObject)JsonConvert.DeserializeObject(response, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        if (result["data"] != null && !string.IsNullOrWhiteSpace(result["data"].ToString()))
                        {
                            // success is set before deserializing and saving. If either step
                            // throws, the result is success true with the exception message in
                            // retmsg.
                            success = true;
                            member = JsonConvert.DeserializeObject<MemberInfoModel>(result["data"].ToString());

                            // Writing the found member locally keeps the local record in line with
                            // the server's copy of the same member.
                            IBaseBusiness.IMemberBusiness memberBusiness = new ComBusinessLayer.BaseBusiness.MemberBusiness();
                            memberBusiness.UpdateVipInfo(member);
                        }
                    }
                    else
                    {
                        // If the failed reply has no "retmsg" field, ToString on the null token
                        // throws, and the catch returns that exception's message instead.
                        retmsg = result["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                retmsg = ex.Message;
            }
            // member is null unless a lookup succeeded with data.
            return new BusunessResult(success, retmsg, member);
        }

        /// <summary>
        /// 同步会员储值
        /// </summary>
        public BusunessResult MemberAddMoney(string vipid, string vipno, sys_user_Model user, decimal payamt, string remark, string billno)
        {
            // Unlike GetMemberInfo, success here depends only on isSuccess, so a successful reply
            // without "data" returns true with a null member.
            bool success = false;
            string retmsg = "";
            MemberInfoModel member = null;

            try
            {
                var param = new Dictionary<string, string>();
                param.Add("vipid", vipid);
                param.Add("vipno", vipno);
                param.Add("billno", billno);
                param.Add("memo", remark);
                // A null user sends empty seller id and name rather than failing.
                param.Add("saleid", user == null ? "" : user.userid);
                param.Add("salename", user == null ? "" : user.name);
                param.Add("payamt", payamt.ToString());

                string response = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/qst/chanMoney", param, "企叮咚会员余额更新中，请等待......");
                if (!string.IsNullOrWhiteSpace(response))
                {
                    var result = (JObject)JsonConvert.DeserializeObject(response, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        success = true;
                        if (result["data"] != null && !string.IsNullOrWhiteSpace(result["data"].ToString()))
                        {
                            // The server's returned member carries the state after the top-up and
                            // replaces nothing passed in; it is both saved locally and returned.
                            member = JsonConvert.DeserializeObject<MemberInfoModel>(result["data"].ToString());

                            IBaseBusiness.IMemberBusiness memberBusiness = new ComBusinessLayer.BaseBusiness.MemberBusiness();
                            memberBusiness.UpdateVipInfo(member);
                        }
                    }
                    else
                    {
                        retmsg = result["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, member);
        }

        /// <summary>
        /// 同步会员积分
        /// </summary>
        public BusunessResult MemberAddPoint(MemberInfoModel model, sys_user_Model user, decimal point, string remark, string billno)
        {
            bool success = false;
            string retmsg = "";
            // A null model is rejected before any request is sent, with success false and the
            // message set.
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }

            try
            {
                var param = new Dictionary<string, string>();
                param.Add("vipid", model.vipid);
                param.Add("vipno", model.vipno);
                param.Add("billno", billno);
                param.Add("memo", remark);
                param.Add("saleid", user == null ? "" : user.userid);
                param.Add("salename", user == null ? "" : user.name);
                // The points amount is sent as its decimal string, alongside the same bill, memo
                // and seller fields as the money update.
                param.Add("point", point.ToString());

                string response = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/qst/chanPoint", param, "企叮咚会员积分更新中，请等待......");
                if (!string.IsNullOrWhiteSpace(response))
                {
                    var result = (JObject)JsonConvert.DeserializeObject(response, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(result))
                    {
                        success = true;
                        if (result["data"] != null && !string.IsNullOrWhiteSpace(result["data"].ToString()))
                        {
                            // The caller's model is replaced by the server's version only when
                            // "data" is present. Otherwise the original object is returned
                            // unchanged, so the result does not show whether it was refreshed.
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(result["data"].ToString());

                            IBaseBusiness.IMemberBusiness memberBusiness = new ComBusinessLayer.BaseBusiness.MemberBusiness();
                            memberBusiness.UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        retmsg = result["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, model);
        }

        /// <summary>
        /// 查询会员储值明细列表
        /// </summary>
        public BusunessResult GetVipMoneyList(DateTime starttime, DateTime endtime, string mobile, string billno, int page, int pagesize)
        {
            // The totals default to 0 and the list to null. Any field missing from "data" keeps
            // its default while success can still be true.
            bool success = false;
            string retmsg = "";
            int total = 0;
            int pages = 0;
            decimal quotamoney = 0;
            ObservableCollection<QDDVipMoneyDetailDto> result = null;

            try
            {
                var param = new Dictionary<string, string>();
                // The formats cover whole days: equal start and end dates query that day from
                // midnight to 23:59:59, whatever times the DateTime values carry.
                param.Add("starttime", starttime.ToString("yyyy-MM-dd 00:00:00"));
                param.Add("endtime", endtime.ToString("yyyy-MM-dd 23:59:59"));
                param.Add("billno", billno);
                param.Add("mobile", mobile);
                param.Add("page", page.ToString());
                param.Add("pagesize", pagesize.ToString());

                string response = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/qst/getVipMoneyList", param, "查询储值明细中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(response))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(response, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        success = true;
                        if (resultObj["data"] != null && !string.IsNullOrWhiteSpace(resultObj["data"].ToString()))
                        {
                            // "list", "total", "pages" and "sumdata" are each read independently
                            // under "data", so one absent field does not block the others.
                            if (resultObj["data"]["list"] != null && !string.IsNullOrWhiteSpace(resultObj["data"]["list"].ToString()))
                            {
                                result = JsonConvert.DeserializeObject<ObservableCollection<QDDVipMoneyDetailDto>>(resultObj["data"]["list"].ToString());
                            }
                            if (resultObj["data"]["total"] != null && !string.IsNullOrWhiteSpace(resultObj["data"]["total"].ToString()))
                            {
                                // A non-numeric total makes Convert throw. The catch then sets
                                // retmsg while success stays true.
                                total = Convert.ToInt32(resultObj["data"]["total"]);
                            }
                            if (resultObj["data"]["pages"] != null && !string.IsNullOrWhiteSpace(resultObj["data"]["pages"].ToString()))
                            {
                                pages = Convert.ToInt32(resultObj["data"]["pages"]);
                            }
                            if (resultObj["data"]["sumdata"] != null && !string.IsNullOrWhiteSpace(resultObj["data"]["sumdata"].ToString()))
                            {
                                // "sumdata" is parsed again from its string form into its own
                                // JObject, and its "addmoney" becomes the top-up total reported
                                // with the page.
                                JObject quotaData = (JObject)JsonConvert.DeserializeObject(resultObj["data"]["sumdata"].ToString(), ClientSynBusiness.JsonSeriSetting);
                                if (quotaData["addmoney"] != null && !string.IsNullOrWhiteSpace(quotaData["addmoney"].ToString()))
                                {
                                    quotamoney = Convert.ToDecimal(quotaData["addmoney"]);
                                }
                            }
                        }
                    }
                    else
                    {
                        retmsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                retmsg = ex.Message;
            }

            // The returned result carries the page total, page count, top-up sum and detail list
            // together.
            return new BusunessResult(success, retmsg, total, pages, quotamoney, result);
        }

        /// <summary>
        /// 查询会员积分明细列表
        /// </summary>
        public BusunessResult GetVipPointList(DateTime starttime, DateTime endtime, string mobile, string billno, int page, int pagesize)
        {
            // Follows the same flow as GetVipMoneyList; only the endpoint, the row type and the
            // summed field differ.
            bool success = false;
            string retmsg = "";
            int total = 0;
            int pages = 0;
            decimal quotamoney = 0;
            ObservableCollection<QDDVipPointDetailDto> result = null;

            try
            {
                var param = new Dictionary<string, string>();
                param.Add("starttime", starttime.ToString("yyyy-MM-dd 00:00:00"));
                param.Add("endtime", endtime.ToString("yyyy-MM-dd 23:59:59"));
                param.Add("billno", billno);
                param.Add("mobile", mobile);
                param.Add("page", page.ToString());
                param.Add("pagesize", pagesize.ToString());

                string response = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/qst/getVipPointList", param, "查询积分明细中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(response))
                {
                    var resultObj = (JObject)JsonConvert.DeserializeObject(response, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultObj))
                    {
                        success = true;
                        if (resultObj["data"] != null && !string.IsNullOrWhiteSpace(resultObj["data"].ToString()))
                        {
                            if (resultObj["data"]["list"] != null && !string.IsNullOrWhiteSpace(resultObj["data"]["list"].ToString()))
                            {
                                result = JsonConvert.DeserializeObject<ObservableCollection<QDDVipPointDetailDto>>(resultObj["data"]["list"].ToString());
                            }
                            if (resultObj["data"]["total"] != null && !string.IsNullOrWhiteSpace(resultObj["data"]["total"].ToString()))
                            {
                                total = Convert.ToInt32(resultObj["data"]["total"]);
                            }
                            if (resultObj["data"]["pages"] != null && !string.IsNullOrWhiteSpace(resultObj["data"]["pages"].ToString()))
                            {
                                pages = Convert.ToInt32(resultObj["data"]["pages"]);
                            }
                            if (resultObj["data"]["sumdata"] != null && !string.IsNullOrWhiteSpace(resultObj["data"]["sumdata"].ToString()))
                            {
                                JObject quotaData = (JObject)JsonConvert.DeserializeObject(resultObj["data"]["sumdata"].ToString(), ClientSynBusiness.JsonSeriSetting);
                                if (quotaData["addpoint"] != null && !string.IsNullOrWhiteSpace(quotaData["addpoint"].ToString()))
                                {
                                    // The points sum from "addpoint" travels in the same decimal
                                    // slot that the money list uses for its top-up total.
                                    quotamoney = Convert.ToDecimal(quotaData["addpoint"]);
                                }
                            }
                        }
                    }
                    else
                    {
                        retmsg = resultObj["retmsg"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(success, retmsg, total, pages, quotamoney, result);
        }
    }
}
