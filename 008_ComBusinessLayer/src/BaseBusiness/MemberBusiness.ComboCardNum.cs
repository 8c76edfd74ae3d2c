/*
 * Member-side operations for counted cards and their combo packages, most of them sent to the
 * remote server and some answered from the local database. Checking a member's required columns
 * and the phone-number format works only on local data. Buying, refunding and consuming combo
 * packages, listing them, generating card numbers and resolving a WeChat pay code each build a
 * flat string dictionary and post it through ClientSynBusiness. Each reads the JSON reply with
 * isSuccess and wraps the outcome in a BusunessResult. Some successful replies are then written
 * locally with InsertVipMoney, InsertCardNumDetail or UpdateVipInfo. Two methods build SQL over
 * t_vip_info directly: one returns a page of matching members and the other counts the same
 * matches.
 */
using Models;
using Models.DBModels;
using Models.DtoModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class MemberBusiness : IBaseBusiness.IMemberBusiness
    {
        /// <summary>
        /// Checks the member against the extra-column settings from QueryVipMoreSystemColumnSet,
        /// where notempty == 1 marks a column as required. Checks run in the order name, sex,
        /// mobile, birthday, ID card, address, and only the first missing field's message is
        /// returned. For example, if both name and mobile are required and both are blank, only the
        /// name prompt comes back.
        /// </summary>
        public BusunessResult CheckVipMoreSystemColumnSet(MemberInfoModel member)
        {
            // When CommBusiness.IsMiniVerion is "1", every member passes without reading the
            // settings at all.
            if (CommBusiness.IsMiniVerion == "1")
            {
                return new BusunessResult(true, "");
            }
            var list = QueryVipMoreSystemColumnSet();
            // With no settings rows, or none flagged as required, the member passes before any
            // field is looked at.
            if (list == null || list.Count() <= 0)
                return new BusunessResult(true, "");
            if (list.Where(c => c.notempty == 1).Count() <= 0)
                return new BusunessResult(true, "");

            // Each lookup takes the first row for a column name, so if one name appears more than
            // once only its first row decides.
            var tempobj = list.FirstOrDefault(c => c.extracolumn == "vipname");
            if (tempobj != null && tempobj.notempty == 1 && string.IsNullOrWhiteSpace(member.vipname))
            {
                return new BusunessResult(false, "请填写会员姓名");
            }
            tempobj = list.FirstOrDefault(c => c.extracolumn == "sex");
            if (tempobj != null && tempobj.notempty == 1 && string.IsNullOrWhiteSpace(member.sex))
            {
                return new BusunessResult(false, "请选择会员性别");
            }
            tempobj = list.FirstOrDefault(c => c.extracolumn == "mobile");
            if (tempobj != null && tempobj.notempty == 1)
            {
                if (string.IsNullOrWhiteSpace(member.mobile))
                {
                    return new BusunessResult(false, "请填写会员手机号码");
                }
                // A required mobile must also pass IsTelephone, so a number that is filled in but
                // badly formed still fails with its own message.
                if (!IsTelephone(member.mobile))
                {
                    return new BusunessResult(false, "请填写正确的手机号码");
                }
            }
            tempobj = list.FirstOrDefault(c => c.extracolumn == "birthday");
            if (tempobj != null && tempobj.notempty == 1)
            {
                // Either birthday or birthdaylan is enough. The field counts as empty only when
                // both are null or DateTime.MinValue.
                if ((member.birthday == null || member.birthday == DateTime.MinValue)
                   && (member.birthdaylan == null || member.birthdaylan == DateTime.MinValue))
                {
                    return new BusunessResult(false, "请填写会员生日");
                }
            }
            tempobj = list.FirstOrDefault(c => c.extracolumn == "idcardno");
            if (tempobj != null && tempobj.notempty == 1 && string.IsNullOrWhiteSpace(member.idcardno))
            {
                return new BusunessResult(false, "请填写会员身份证");
            }
            tempobj = list.FirstOrDefault(c => c.extracolumn == "address");
            if (tempobj != null && tempobj.notempty == 1 && string.IsNullOrWhiteSpace(member.address))
            {
                return new BusunessResult(false, "请填写会员地址");
            }
            // Reached when every required column is filled; columns without a settings row, or
            // with notempty other than 1, are never checked.
            return new BusunessResult(true, "");
        }

        //判断是否是手机号码
        public bool IsTelephone(string telephone)
        {
            // Anything shorter than 11 characters is rejected before the regex runs.
            if (telephone.Length < 11)
            {
                return false;
            }
            // The pattern anchors both ends: a 1, then a digit from 3 to 9, then nine more digits,
            // so exactly 11 digits. "13912345678" matches; "12912345678" fails on the second
            // digit, and a 12-digit string fails on the end anchor.
            Regex regex = new Regex("^1[3-9]\\d{9}$");
            if (regex.IsMatch(telephone))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Buys a combo package for a member through /vip/byCardnumCombo. On success it swaps in
        /// the member returned by the server and, when a payment method was given, records the
        /// payment locally. The BusunessResult carries the updated model. A blank server reply
        /// leaves result false with an empty message.
        /// </summary>
        public BusunessResult MemberAddNumByCombo(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, string typeid,
            decimal payamt, decimal amt, string billno, List<t_vip_cardnum_set_Model> list, string remark, int qty, int giveqty, string typename)
        {
            bool result = false;
            string retmsg = "";
            // A null member is rejected before any request is built, and the null is passed back
            // as the result's data.
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("vipid", model.vipid);
                tmpDic.Add("vipno", model.vipno);
                // A null payway or user is sent as empty payid/payname or saleid/salename rather
                // than stopping the purchase.
                tmpDic.Add("payid", payway == null ? "" : payway.payid);
                tmpDic.Add("payname", payway == null ? "" : payway.name);
                tmpDic.Add("amt", amt.ToString());
                tmpDic.Add("payamt", payamt.ToString());
                tmpDic.Add("numid", typeid);
                tmpDic.Add("billno", billno);
                tmpDic.Add("saleid", user == null ? "" : user.userid);
                tmpDic.Add("salename", user == null ? "" : user.name);
                // The package detail rows go to the server as one JSON string, because the
                // dictionary holds only string values.
                tmpDic.Add("detailList", Newtonsoft.Json.JsonConvert.SerializeObject(list));
                tmpDic.Add("remark", remark);
                tmpDic.Add("typename", typename);
                tmpDic.Add("qty", qty.ToString());
                tmpDic.Add("giveqty", giveqty.ToString());
                // The discount sent is list amount minus paid amount. For example, amt 100 and
                // payamt 80 send 20.
                tmpDic.Add("favourableamt", (amt - payamt).ToString());

                tmpDic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                tmpDic.Add("queryresulttims", "5");

                // Blocks behind a loading prompt until the server answers. The queryresultid from
                // GetSynQueryResultID and the fixed "5" travel with the request.
                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/byCardnumCombo", tmpDic, "会员次卡套餐购买中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    // The cast to JObject assumes the reply is a JSON object. Any parse or cast
                    // failure, or a missing retmsg on failure, is caught below and its message
                    // becomes retmsg.
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        if (restjson["data"] != null && !string.IsNullOrWhiteSpace(restjson["data"].ToString()))
                        {
                            // The caller's model is replaced by the server's copy only when data
                            // is non-blank; otherwise the original model is returned unchanged,
                            // with result still true.
                            model = Newtonsoft.Json.JsonConvert.DeserializeObject<MemberInfoModel>(restjson["data"].ToString());
                            if (payway != null)
                            {
                                model.vipbillno = billno;
                                // Payment is written locally only after the server accepted the
                                // purchase and returned a member. It passes 4 here, where the
                                // refund method passes 5, together with the paid amount and the
                                // bill number set just above.
                                InsertVipMoney(model, payway, 4, payamt, 0, user);
                            }
                        }
                        if (restjson["otherdata"] != null && !string.IsNullOrWhiteSpace(restjson["otherdata"].ToString()))
                        {
                            // The card-count list from otherdata is attached to whichever model is
                            // current, whether that is the server copy or the original.
                            model.CardNumList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(restjson["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Network and parse exceptions never escape. They come back as a false result with
                // the exception text.
                retmsg = ex.Message;
            }
            return new BusunessResult(result, retmsg, model); ;
        }

        //套餐退货
        public BusunessResult MemberRefundNumByCombo220514(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, string typeid,
            decimal payamt, decimal amt, string billno, List<t_vip_cardnum_set_Model> list, string remark, int qty, int giveqty, string typename)
        {
            // Mirrors the combo purchase but posts to /vip/refundcardnum_220514, and on success
            // records the local payment with 5 instead of 4. Field names, null handling and the
            // swap to the server's member copy are the same.
            bool result = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("vipid", model.vipid);
                tmpDic.Add("vipno", model.vipno);
                tmpDic.Add("payid", payway == null ? "" : payway.payid);
                tmpDic.Add("payname", payway == null ? "" : payway.name);
                tmpDic.Add("amt", amt.ToString());
                tmpDic.Add("payamt", payamt.ToString());
                tmpDic.Add("numid", typeid);
                tmpDic.Add("billno", billno);
                tmpDic.Add("saleid", user == null ? "" : user.userid);
                tmpDic.Add("salename", user == null ? "" : user.name);
                tmpDic.Add("detailList", Newtonsoft.Json.JsonConvert.SerializeObject(list));
                tmpDic.Add("remark", remark);
                tmpDic.Add("typename", typename);
                tmpDic.Add("qty", qty.ToString());
                tmpDic.Add("giveqty", giveqty.ToString());
                // The discount here is paid minus list amount, the reverse of the purchase. With
                // amt 100 and payamt 80, the refund sends -20.
                tmpDic.Add("favourableamt", (payamt - amt).ToString());

                tmpDic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                tmpDic.Add("queryresulttims", "5");

                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/refundcardnum_220514", tmpDic, "会员次卡套餐退回中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        if (restjson["data"] != null && !string.IsNullOrWhiteSpace(restjson["data"].ToString()))
                        {
                            model = Newtonsoft.Json.JsonConvert.DeserializeObject<MemberInfoModel>(restjson["data"].ToString());
                            if (payway != null)
                            {
                                model.vipbillno = billno;
                                // As with the purchase, nothing is written locally unless the
                                // server returned a member and a payment method was given.
                                InsertVipMoney(model, payway, 5, payamt, 0, user);
                            }
                        }
                        if (restjson["otherdata"] != null && !string.IsNullOrWhiteSpace(restjson["otherdata"].ToString()))
                        {
                            model.CardNumList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(restjson["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(result, retmsg, model); ;
        }

        //获取会员次卡套餐信息
        public BusunessResult GetCardNumListByCombo(string vipid, int zero = 0)
        {
            // Returns the member's combo packages. On a failed or empty reply the data is an empty
            // list rather than null, so callers can iterate it without a null check.
            bool result = false;
            string retmsg = "";
            List<t_vip_cardnum_combo_Model> comboList = new List<t_vip_cardnum_combo_Model>();
            try
            {
                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("vipid", vipid);
                // The zero flag is passed through as its integer text, defaulting to "0".
                tmpDic.Add("zero", zero.ToString());

                tmpDic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                tmpDic.Add("queryresulttims", "5");

                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/getVipComboList", tmpDic, "获取会员次卡套餐中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        if (restjson["data"] != null && !string.IsNullOrWhiteSpace(restjson["data"].ToString()))
                        {
                            // If the server reports success but data is blank, the result is true
                            // with the empty list.
                            comboList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<t_vip_cardnum_combo_Model>>(restjson["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(result, retmsg, comboList);
        }

        //型号套餐次卡消费
        public BusunessResult MemberPayNum220514(MemberInfoModel model, string typeid, string typename, decimal qty, List<Dictionary<string, string>> payList, string billno, string remark)
        {
            // Consumes counts from a combo package through /vip/paynum_220514.do. payList carries
            // one dictionary per consumed row and is sent whole as the "data" JSON string.
            bool result = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                // Serialized before the request is built. If payList is null, JSON.NET writes
                // "null" and the server receives that text.
                string dataJson = Newtonsoft.Json.JsonConvert.SerializeObject(payList);

                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("numid", typeid);
                tmpDic.Add("typename", typename);
                tmpDic.Add("qty", qty.ToString());
                tmpDic.Add("data", dataJson);
                tmpDic.Add("vipid", model.vipid);
                tmpDic.Add("vipno", model.vipno);
                tmpDic.Add("billno", billno);
                tmpDic.Add("remark", remark);

                tmpDic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                tmpDic.Add("queryresulttims", "5");

                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/paynum_220514.do", tmpDic, "次卡套餐消费中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        // The detail rows are written locally only after the server confirms,
                        // using the same payList, bill number and a fixed 2. The model itself is
                        // not refreshed from the reply.
                        InsertCardNumDetail(model, payList, billno, 2);
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(result, retmsg, model); ;
        }

        //套餐次卡退货
        public BusunessResult MemberRefundNum220514(MemberInfoModel model, string typeid, string typename, decimal qty, sys_user_Model user, List<Dictionary<string, string>> returnData, string billno, string remark)
        {
            // Refunds consumed counts through /vip/refundnum_220514.do. No payment method is
            // involved: payid and payname are sent empty and payamt as "0". Success writes nothing
            // locally, and the caller's model is returned as given.
            bool result = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                // A null returnData is sent as an empty string rather than the JSON text "null".
                string dataJson = "";
                if (returnData != null)
                {
                    dataJson = Newtonsoft.Json.JsonConvert.SerializeObject(returnData);
                }

                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("numid", typeid);
                tmpDic.Add("typename", typename);
                tmpDic.Add("qty", qty.ToString());
                tmpDic.Add("data", dataJson);
                tmpDic.Add("vipid", model.vipid);
                tmpDic.Add("vipno", model.vipno);
                tmpDic.Add("payid", "");
                tmpDic.Add("payname", "");
                tmpDic.Add("payamt", "0");
                tmpDic.Add("saleid", user == null ? "" : user.userid);
                tmpDic.Add("salename", user == null ? "" : user.name);
                tmpDic.Add("billno", billno);
                tmpDic.Add("remark", remark);

                tmpDic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                tmpDic.Add("queryresulttims", "5");

                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/refundnum_220514.do", tmpDic, "会员次卡套餐退货中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(result, retmsg, model); ;
        }

        /// <summary>
        /// 取某个会员类型的下所有会员
        /// </summary>
        /// <typeparam name="T">VipInfoModel</typeparam>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public List<T> QueryVIPByCode<T>(string typeid,string code,int page,int pagesize)
        {
            // Single quotes in the search text are doubled so the text stays inside the quoted
            // LIKE literals; for example, O'Neil becomes O''Neil. A null code becomes empty, which
            // makes each LIKE '%%' match any non-null value.
            var safeCode = (code ?? "").Replace("'", "''");
            // Active members of the current spid with an active card are matched on card id,
            // mobile, member number or name. The join keeps members whose type is missing or
            // inactive, with an empty typename. GetShareVIPSql adds a further condition on alias
            // a.
            var sql = string.Format("select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.salelimitamt,b.salelimitmult,b.salelimittypeflag,b.salelimitflag " +
                " From t_vip_info a left join t_vip_type b on a.typeid = b.typeid and b.status = 1" +
                " where a.status = 1 and a.spid ={0} and {1} and (a.rfcardid like '%{2}%' or a.mobile like '%{2}%' or a.vipno like '%{2}%' or a.vipname like '%{2}%') and a.cardstatus = 1 ",
                CommBusiness.systemParam.spid.ToString(), GetShareVIPSql("a"), safeCode
                );
            // A blank typeid or "-1" leaves the type unfiltered.
            if (!string.IsNullOrWhiteSpace(typeid) && typeid != "-1")
                sql += string.Format(" and a.typeid = '{0}'", typeid.Replace("'", "''"));
            // When the store's storevipflag is 1, only members issued by this store's sid are
            // returned.
            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
                sql += string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
            // Paging is 1-based. Page 3 with pagesize 20 gives limit 20 offset 40. A pagesize of 0
            // or less returns every match with no limit.
            if (pagesize > 0)
                sql += " limit " + pagesize.ToString() + " offset " + ((page - 1) * pagesize).ToString();
            // T must map the selected columns, including the joined typename and sale-limit
            // fields.
            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 取某个会员类型的下所有会员总数
        /// </summary>
        /// <returns></returns>
        public int QueryVIPByCodeCount(string typeid,string code)
        {
            // Repeats the WHERE clause of QueryVIPByCode without paging, so both must change
            // together for page totals to match the rows shown.
            var safeCode = (code ?? "").Replace("'", "''");
            var sql = string.Format("select count(1) From t_vip_info a left join t_vip_type b on a.typeid = b.typeid and b.status = 1 where a.status = 1 and a.spid ={0} and {1} and (a.rfcardid like '%{2}%' or a.mobile like '%{2}%' or a.vipno like '%{2}%' or a.vipname like '%{2}%') and a.cardstatus = 1", CommBusiness.systemParam.spid.ToString(), GetShareVIPSql("a"), safeCode);
            if (!string.IsNullOrWhiteSpace(typeid) && typeid != "-1")
                sql += string.Format(" and a.typeid = '{0}'", typeid.Replace("'", "''"));
            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
                sql += string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
            int count = 0;
            object obj = DbHelper.ExecuteScalar(sql);
            // A null scalar counts as 0; otherwise the value is converted to an int.
            if (obj != null)
                count = Convert.ToInt32(obj);
            return count;
        }

        /// <summary>
        /// 通过时间、会员、等查询次卡套餐销售记录
        /// </summary>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="vipno">会员</param>
        /// <returns></returns>
        public BusunessResult GetCardNumByComboList(DateTime starttime, DateTime endtime, string billno, string saleid, string cashid, string vipno, int pagesize, int currentpage)
        {
            // Pages through combo sales records on the server and returns both the total and the
            // current page's rows.
            bool result = false;
            string retmsg = "";
            int total = 0;
            List<MemberCardNumQueryByComboModel> list = new List<MemberCardNumQueryByComboModel>();
            try
            {
                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("vipno", vipno);
                tmpDic.Add("cashid", cashid);
                tmpDic.Add("saleid", saleid);
                // Only the dates are kept and the times are fixed, so a search covers whole days:
                // the start day from 00:00:00 and the end day through 23:59:59, whatever times
                // were passed in.
                tmpDic.Add("starttime", starttime.ToString("yyyy-MM-dd 00:00:00"));
                tmpDic.Add("endtime", endtime.ToString("yyyy-MM-dd 23:59:59"));
                tmpDic.Add("billno", billno);
                tmpDic.Add("page", currentpage.ToString());
                tmpDic.Add("pagesize", pagesize.ToString());
                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/getVipCardNumByComboList.do", tmpDic, "查询中，请稍后......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        if (restjson["data"] != null && !string.IsNullOrWhiteSpace(restjson["data"].ToString()))
                        {
                            // The data field is itself parsed as an object holding list and total.
                            // Either may be missing, which leaves the empty list or a total of 0.
                            var datajson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(restjson["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            if (datajson["list"] != null && !string.IsNullOrWhiteSpace(datajson["list"].ToString()))
                            {
                                list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MemberCardNumQueryByComboModel>>(datajson["list"].ToString());
                            }
                            if (datajson["total"] != null && !string.IsNullOrWhiteSpace(datajson["total"].ToString()))
                            {
                                // Unlike the other calls, a non-success reply here sets no
                                // message, so the caller sees false with an empty retmsg.
                                total = Convert.ToInt32(datajson["total"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are also written to the log file in full, not only returned as text.
                retmsg = ex.Message;
                Log4NetService.NotesToFile("请求接口GetCardNumByComboList异常:" + ex.ToString());
            }
            return new BusunessResult(result, retmsg, total, list);
        }

        /// <summary>
        /// Asks the server to rebuild printable data for an existing combo record. The model's
        /// vipid, billno, opertype and detail list identify what to reprint, and the result's data
        /// is null unless the server returns a record.
        /// </summary>
        public BusunessResult GetCardNumByComboRePrintList(MemberCardNumQueryByComboModel model)
        {
            bool result = false;
            string retmsg = "";
            MemberCardNumQueryByComboModel rePrintModel = null;
            try
            {
                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("vipid", model.vipid);
                tmpDic.Add("billno", model.billno);
                tmpDic.Add("opertype", model.opertype.ToString());
                // The detail list is sent as a JSON string; a null list serializes as "null".
                tmpDic.Add("detaillist", Newtonsoft.Json.JsonConvert.SerializeObject(model.detaillist));
                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/vipCardNumPrint", tmpDic, "生成重打数据中，请稍后......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        if (restjson["data"] != null && !string.IsNullOrWhiteSpace(restjson["data"].ToString()))
                        {
                            // The reply uses the same JSON settings as the envelope, unlike most
                            // other calls in this class that deserialize data with default
                            // settings.
                            rePrintModel = Newtonsoft.Json.JsonConvert.DeserializeObject<MemberCardNumQueryByComboModel>(restjson["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                        }
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
                Log4NetService.NotesToFile("请求接口GetCardNumByComboRePrintList异常:" + ex.ToString());
            }
            return new BusunessResult(result, retmsg, rePrintModel);
        }

        //获取会员卡号
        public BusunessResult GenerateVipCode(string typeid)
        {
            // Asks the server for a new card number for the member type. Success with blank data
            // still returns true with an empty string.
            bool result = false;
            string retmsg = "";
            string vipcode = "";
            try
            {
                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("typeid", typeid);
                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/GenerateVipCode.do", tmpDic, "生成会员卡号中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        if (restjson["data"] != null && !string.IsNullOrWhiteSpace(restjson["data"].ToString()))
                        {
                            // The data token's text is used as the card number as-is, with no
                            // format check.
                            vipcode = restjson["data"].ToString();
                        }
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(result, retmsg, vipcode);
        }

        //获取微信付款码对应的会员信息
        public BusunessResult GetMemberByWechatPayCode(string paycode)
        {
            // Resolves a WeChat payment code to a member through /vip/authcodetoopenid.do and
            // hands the returned member to UpdateVipInfo.
            bool result = false;
            string retmsg = "";
            MemberInfoModel memberInfo = null;
            try
            {
                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("code", paycode);
                // Uses ZMHttpRequest rather than the loading variant, so no waiting prompt is
                // shown and no queryresultid is sent.
                string message = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/authcodetoopenid.do", tmpDic);
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        if (restjson["data"] != null && !string.IsNullOrWhiteSpace(restjson["data"].ToString()))
                        {
                            memberInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<MemberInfoModel>(restjson["data"].ToString());
                            // UpdateVipInfo runs only when a member was returned, and inside the
                            // try block, so a failure there also becomes a false result with the
                            // exception text.
                            UpdateVipInfo(memberInfo);
                        }
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(result, retmsg, memberInfo);
        }

        /// <summary>
        /// Consumes counts from several packages in one bill through /vip/paynum_230206.do. Unlike
        /// MemberPayNum220514 it sends no numid, typename or qty, because each row in payList
        /// carries its own details.
        /// </summary>
        public BusunessResult MemberPayNum230206(MemberInfoModel model, List<Dictionary<string, string>> payList, string billno, string remark)
        {
            bool result = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                // payList goes to the server as one JSON string and is reused unchanged for the
                // local record on success.
                string dataJson = Newtonsoft.Json.JsonConvert.SerializeObject(payList);
                var tmpDic = new Dictionary<string, string>();
                tmpDic.Add("data", dataJson);
                tmpDic.Add("vipid", model.vipid);
                tmpDic.Add("vipno", model.vipno);
                tmpDic.Add("billno", billno);
                tmpDic.Add("remark", remark);

                tmpDic.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                tmpDic.Add("queryresulttims", "5");

                string message = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/paynum_230206.do", tmpDic, "次卡套餐消费中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(message))
                {
                    var restjson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(restjson))
                    {
                        result = true;
                        // Local detail rows are written only after the server confirms, with the
                        // same fixed 2 as MemberPayNum220514. The caller's model is returned
                        // without a server refresh.
                        InsertCardNumDetail(model, payList, billno, 2);
                    }
                    else
                    {
                        retmsg = restjson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(result, retmsg, model); ;
        }
    }
}
