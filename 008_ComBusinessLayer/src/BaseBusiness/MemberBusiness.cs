/*
 * Member operations for the sales client, mostly carried out against the server with some local
 * follow-up. Each server method fills a string dictionary, posts it to an endpoint under
 * Constants.SERVER_URL, parses the JSON reply into a JObject and checks it with
 * ClientSynBusiness.isSuccess. It then returns a BusunessResult with the success flag, the
 * server's retmsg or an exception message, and any payload decoded from "data" or "otherdata".
 * Some successful calls also write locally: a refreshed member row, card-count detail, leave
 * quantities or a stored-value line in t_vip_money_detail_pc. The Query methods read t_vip_info
 * from the local database, limited by spid, the GetShareVIPSql condition and, when storevipflag is
 * 1, the current sid. GetMemberPoint computes the points for one sale line from member-type,
 * product and category settings.
 */
using ComBusinessLayer.IBaseBusiness;
using ElecGetWeight;
using Models;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Timers;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class MemberBusiness : IMemberBusiness
    {
        /// <summary>
        /// Sends the whole member model to /vip/modify.do and, if the server returns an updated
        /// record, stores that record locally. An empty or whitespace reply gives a failed result
        /// whose message is still empty.
        /// </summary>
        public BusunessResult MemberEdit(MemberInfoModel model)
        {
            bool success = false;
            string retmsg = "";
            if (model == null)
            {
                // A null model is rejected before any request, and the result carries that null
                // model back.
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                // NullValueHandling.Include writes unset properties as explicit JSON nulls instead
                // of leaving them out of the posted "data" field.
                settings.NullValueHandling = NullValueHandling.Include;
                string data = JsonConvert.SerializeObject(model, Formatting.Indented, settings);
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("data", data);
                // Every write request in this class sends a queryresultid from ClientSynBusiness
                // together with queryresulttims "5".
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/modify.do", postList);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        // success is set before the reply is decoded and stored. If deserializing
                        // or UpdateVipInfo throws afterwards, the catch fills retmsg but the
                        // result still reports success.
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // The caller's model is swapped for the server's copy, so the returned
                            // result carries the server's values.
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        // When the reply has no retmsg key, this line throws, and the catch below
                        // returns that exception's message instead.
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parse and local-write failures all end up here. Only the message text
                // reaches the caller.
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, model);
        }

        /// <summary>
        /// Posts a card-count consumption to /vip/paynum.do. payList is the serialized "data", sent
        /// with the member ids, bill number, remark and image URLs. On success the member is
        /// refreshed, CardNumList is reloaded and a local card-count detail is written.
        /// </summary>
        public BusunessResult MemberPayNum(MemberInfoModel model, List<Dictionary<string, string>> payList, string billno, string remark, string imageUrls)
        {
            bool success = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                string data = JsonConvert.SerializeObject(payList);
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("data", data);
                postList.Add("vipid", model.vipid);
                postList.Add("vipno", model.vipno);
                postList.Add("billno", billno);
                postList.Add("remark", remark);
                postList.Add("imagesurl", imageUrls);
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/paynum.do", postList, "次卡消费中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // If the reply has no "data", the caller's model stays in use, and the
                            // card list below is attached to that model.
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                        }
                        if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            // "otherdata" holds the member's card-count totals, which replace
                            // CardNumList on whichever model is current.
                            model.CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString());
                        }
                        // This runs on every successful reply, even when neither "data" nor
                        // "otherdata" came back. It records the submitted payList lines with type
                        // 2 under billno.
                        InsertCardNumDetail(model, payList, billno, 2);
                    }
                    else
                    {
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, model);
        }

        /// <summary>
        /// Loads one active member by vipid from local t_vip_info, along with its active type's
        /// name and sale-limit columns, mapped to T by DbHelper.ExecuteObject.
        /// </summary>
        public T QueryVIP<T>(string vipid)
        {
            // The vipid is put inline: null becomes empty, and each single quote is doubled so it
            // stays inside the SQL literal. The left join keeps members whose type is missing or
            // inactive. For them typename is '' through ifnull, and the other b columns are null.
            string sql = string.Format(@"select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.salelimitamt,b.salelimitmult,b.salelimittypeflag,b.salelimitflag From t_vip_info a left join t_vip_type b 
on a.spid = b.spid and a.typeid = b.typeid and b.status = 1 where a.spid ={0} and a.vipid = '{1}' and a.status = 1 and {2}", CommBusiness.systemParam.spid.ToString(), (vipid ?? "").Replace("'", "''"), GetShareVIPSql("a"));
            // When storevipflag is 1, only rows whose issuesid equals the current sid match, so a
            // member issued under another sid is not found.
            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
            {
                sql += string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
            }
            return DbHelper.ExecuteObject<T>(sql);
        }

        /// <summary>
        /// Same lookup as QueryVIP, but it matches the mobile column against viptel, with the same
        /// quoting and store restriction.
        /// </summary>
        public T QueryVIPTel<T>(string viptel)
        {
            string sql = string.Format(@"select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.salelimitamt,b.salelimitmult,b.salelimittypeflag,b.salelimitflag From t_vip_info a left join t_vip_type b 
on a.spid = b.spid and a.typeid = b.typeid and b.status = 1 where a.spid ={0} and a.mobile = '{1}' and a.status = 1 and {2}", CommBusiness.systemParam.spid.ToString(), (viptel ?? "").Replace("'", "''"), GetShareVIPSql("a"));
            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
            {
                sql += string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
            }
            return DbHelper.ExecuteObject<T>(sql);
        }

        /// <summary>
        /// Asks /vip/queryVipDeposit.do for a member's stored items. It uses the plain
        /// ZMHttpRequest and sends no queryresultid fields, unlike the write calls.
        /// </summary>
        public BusunessResult GetMemberLeaveItemList(string vipid) 
        {
            bool success = false;
            string retmsg = "";
            // The payload starts as an empty list, so callers get an empty list rather than null
            // when the request fails or returns no data.
            List<t_vip_leave_item_Model> list = new List<t_vip_leave_item_Model>();
            try
            {
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("vipid", vipid);
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/queryVipDeposit.do", postList);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_vip_leave_item_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, list);
        }
        //2014-9-11 添加商品活动积分
        public decimal GetMemberPoint(MemberInfoModel memberModel, t_vip_type_Model typeModel, t_bi_product_Model productModel, decimal amount, decimal qty)
        {
            // A missing member type or product makes the line earn nothing. The reason is written
            // to the log, as for every zero return below.
            if (typeModel == null || productModel == null)
            {
                Log4NetService.NotesToFile("积分异常，本地库找不到商品或会员分类");
                return 0m;
            }
            bool isSpliceFlag = false;
            // These member-type values are the fallback rule. A complete product rule replaces
            // them, or else a complete product-category rule does.
            int pointtype = typeModel.pointtype;
            int pointbase = typeModel.pointbase;
            decimal point = typeModel.point;
            if (productModel.pointflag != 1)
            {
                Log4NetService.NotesToFile("商品:["+productModel.name+"] 积分异常，商品档案不积分");
                return 0m;
            }
            if (typeModel.pointflag != 1)
            {
                Log4NetService.NotesToFile("商品:[" + productModel.name + "] 积分异常，会员分类不积分");
                return 0m;
            }
            // A negative result from TELMERIAPayingMembersCheckPoint makes the line earn nothing,
            // and nothing extra is logged here.
            if (TELMERIAPayingMembersCheckPoint(memberModel, typeModel) < 0)
            {
                return 0m;
            }
            // The product's own rule wins only when type, base and point are all set and non-zero.
            // One zero or null field sends the decision on to the product category.
            if (productModel.pointtype != null && productModel.pointtype != 0 && productModel.pointbase != null && productModel.pointbase != 0 && productModel.point != null && productModel.point != 0)
            {
                isSpliceFlag = true;
                pointtype = productModel.pointtype.Value;
                pointbase = productModel.pointbase.Value;
                point = productModel.point.Value;
            }
            if (!isSpliceFlag)
            {
                // The category is looked up only when the product has no complete rule. If no
                // category row is found, the member-type values stay in force.
                t_bi_type_Model queryTypeModel = DBBusiness.ProductBusiness.QueryTypesMemberPoint(productModel.typeid);
                if (queryTypeModel != null)
                {
                    // A category that disallows points stops earning here, even though the product
                    // and the member type both allow it.
                    if (queryTypeModel.pointflag != 1)
                    {
                        Log4NetService.NotesToFile("商品:[" + productModel.name + "] 积分异常，商品分类设置不允许积分");
                        return 0m;
                    }
                    // Unlike the product rule, the category needs only type and base. A null point
                    // becomes 0, which is logged but still used, so the line earns 0.
                    if (queryTypeModel.pointtype != null && queryTypeModel.pointtype != 0 && queryTypeModel.pointbase != null && queryTypeModel.pointbase != 0)
                    {
                        isSpliceFlag = true;
                        pointtype = queryTypeModel.pointtype.Value;
                        pointbase = queryTypeModel.pointbase.Value;
                        point = queryTypeModel.point.GetValueOrDefault();
                        if (point == 0m)
                        {
                            Log4NetService.NotesToFile("商品:[" + productModel.name + "] 积分异常，商品分类"+queryTypeModel.name+"设置积0分");
                        }
                    }
                }
            }
            decimal p = amount;
            // pointtype 2 counts points by quantity; any other value counts by amount.
            if (pointtype == 2)
            {
                p = qty;
            }
            decimal pointAmt = 0m;
            // A base of zero or less gives 0 points. Decimal division keeps fractions: amount 155,
            // base 10, point 2 gives 155 / 10 * 2 = 31.
            if (pointbase > 0)
            {
                pointAmt = p / pointbase * point;
            }
            // The birthday ratio multiplies the points whenever it is zero or more, so a ratio of
            // 0 removes them all. With ratio 2, 31 becomes 62.
            if (IsMemberBirthDay2(memberModel) && typeModel.birthpointratio >= 0m)
            {
                pointAmt = pointAmt * typeModel.birthpointratio;
                Log4NetService.NotesToFile(string.Format("商品:[{0}] 已享受 会员生日{1}倍积分", productModel.name, typeModel.birthpointratio));
            }
            // The member-day ratio is applied after the birthday ratio, so both can stack: 31 * 2
            // * 1.5 = 93.
            if (IsMemberDay() && typeModel.vipdaypointratio >= 0m)
            {
                pointAmt = pointAmt * typeModel.vipdaypointratio;
                Log4NetService.NotesToFile(string.Format("商品:[{0}] 已享受 会员日{1}倍积分", productModel.name, typeModel.vipdaypointratio));
            }
            // Math.Round on a decimal with two places uses banker's rounding, so 0.125 becomes
            // 0.12.
            return Math.Round(pointAmt,2);
        }

        /// <summary>
        /// Writes one member row into the local store by wrapping it in a single-item list for
        /// CompareSynBusiness.UpdateVip. A null model is ignored.
        /// </summary>
        public void UpdateVipInfo(t_vip_info_Model model)
        {
            if (model == null)
            {
                return;
            }
            List<t_vip_info_Model> list = new List<t_vip_info_Model>();
            list.Add(model);
            ICompareSynBusiness compareSynBusiness = new CompareSynBusiness();
            compareSynBusiness.UpdateVip(list);
        }

        /// <summary>
        /// Fetches one page of point-gift settings from /sale/queryVipPointSet.do, filtered by code
        /// sent as "cond". It returns the total count and the page's list.
        /// </summary>
        public BusunessResult GetMemberGiftList(int page, int pagesize, string code)
        {
            bool success = false;
            string retmsg = "";
            int total = 0;
            List<t_vip_gift_set_Model> list = new List<t_vip_gift_set_Model>();
            try
            {
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("is_page", "1");
                postList.Add("page", page.ToString());
                postList.Add("pagesize", pagesize.ToString());
                postList.Add("cond", code);
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/sale/queryVipPointSet.do", postList, "获取礼品列表中，请稍后......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_vip_gift_set_Model>>(jo["data"].ToString());
                        }
                        if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            // "otherdata" is read as the total row count. A non-integer value
                            // throws, and the result then reports success with an empty list and
                            // the exception message.
                            total = Convert.ToInt32(jo["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg,total,list);
        }

        /// <summary>
        /// Posts items a member leaves in store to /vip/leavesave.do under billno. On success it
        /// updates the local sale detail's leave quantities and returns the server's item list.
        /// </summary>
        public BusunessResult MemberLeaveAdd(MemberInfoModel model, List<Dictionary<string, string>> list, string billno)
        {
            bool success = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            List<t_vip_leave_item_Model> leaveList = new List<t_vip_leave_item_Model>();
            try
            {
                string data = JsonConvert.SerializeObject(list);
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("billno", billno);
                postList.Add("data", data);
                postList.Add("vipid", model.vipid);
                postList.Add("vipno", model.vipno);
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/leavesave.do", postList, "会员存货中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            leaveList = JsonConvert.DeserializeObject<List<t_vip_leave_item_Model>>(jo["data"].ToString());
                        }
                        // The local update uses the submitted list, not the server's reply, and
                        // runs whenever the server reports success.
                        DBBusiness.DetailBusiness.UpdateDetailLeaveQty(list);
                    }
                    else
                    {
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg,leaveList);
        }

        /// <summary>
        /// Posts a pickup of stored items to /vip/leaveget.do and returns the server's remaining
        /// item list. It writes nothing locally.
        /// </summary>
        public BusunessResult MemberLeaveDec(MemberInfoModel model, List<Dictionary<string, string>> list, bool leaveDecByDetailFlag)
        {
            bool success = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            List<t_vip_leave_item_Model> leaveList = new List<t_vip_leave_item_Model>();
            try
            {
                string data = JsonConvert.SerializeObject(list);
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("data", data);
                postList.Add("vipid", model.vipid);
                postList.Add("vipno", model.vipno);
                // leavetype is "1" when the pickup is made detail line by detail line, otherwise
                // "0".
                postList.Add("leavetype", leaveDecByDetailFlag ? "1" : "0");
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/leaveget.do", postList, "会员取货中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            leaveList = JsonConvert.DeserializeObject<List<t_vip_leave_item_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg,leaveList);
        }

        /// <summary>
        /// Posts a points-for-gifts exchange to /vip/point2product.do, with an optional extra
        /// payment. On success, a non-zero payment is recorded as a local stored-value line. The
        /// result has no payload.
        /// </summary>
        public BusunessResult MemberPoint2Product(MemberInfoModel model, List<t_vip_gift_set_Model> list, t_payway_info_Model payway, decimal payamt, string billno)
        {
            bool success = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                string data = JsonConvert.SerializeObject(list);
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("data", data);
                postList.Add("vipid", model.vipid);
                postList.Add("vipno", model.vipno);
                // With no payway, empty payid and payname are sent, and no money line is written
                // later.
                postList.Add("payid", payway == null ? "" : payway.payid);
                postList.Add("payname", payway == null ? "" : payway.name);
                postList.Add("payamt", payamt.ToString());
                postList.Add("billno", billno);
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/point2product.do", postList, "积分兑换中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        //流水
                        if (payway != null && payamt != 0)
                        {
                            // vipbillno is set on the caller's model, so the change stays visible
                            // to the caller after the method returns.
                            model.vipbillno = billno;
                            // Money lines from gift exchanges are written with type 8.
                            InsertVipMoney(model,payway,8,payamt);
                        }
                    }
                    else
                    {
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg);
        }

        //插入会员储值流水（旧版只需要传整款）
        public void InsertVipMoney(MemberInfoModel member, t_payway_info_Model payway, int type, decimal rramt, decimal giveamt = 0, sys_user_Model salesMan = null, string billid = "")
        {
            // Nothing is written when the paid and given amounts cancel out, for example rramt 50
            // with giveamt -50. A zero payment with no gift is skipped in the same way.
            if (rramt + giveamt == 0)
            {
                return;
            }
            t_vip_money_detail_pc_Model v_model = new t_vip_money_detail_pc_Model();
            v_model.spid = CommBusiness.GetSPID();
            v_model.sid = CommBusiness.GetSID();
            // A null member is allowed; it leaves the member columns null. payway, however, is
            // read without a check, so callers must pass one.
            v_model.vipid = (member == null ? null : member.vipid);
            v_model.vipno = (member == null ? null : member.vipno);
            v_model.vipname = (member == null ? null : member.vipname);
            v_model.rramt = rramt;
            v_model.itype = type;
            v_model.payid = payway.payid;
            v_model.payname = payway.name;
            v_model.createtime = CommBusiness.GetNow();
            // The operator is always the currently logged-in user from systemParam, not the
            // salesMan argument, which fills only saleid and salename.
            v_model.operid = CommBusiness.systemParam.SysUserModel.userid;
            v_model.opername = CommBusiness.systemParam.SysUserModel.name;
            v_model.giveamt = giveamt;
            v_model.saleid = salesMan == null ? "" : salesMan.userid;
            v_model.salename = salesMan == null ? "" : salesMan.name;

            v_model.billid = billid;
            v_model.status = 1;
            // Types 3 and 5 are stored as negative amounts. With type 5 and rramt 100 the line
            // holds -100, while giveamt keeps its sign.
            if (type == 3 || type == 5)
            {
                v_model.rramt = v_model.rramt * -1;
            }
            InsertVipMoneyDetailPC(v_model);
        }

        #region  新版储值流水表

        /// <summary>
        /// Inserts one row into t_vip_money_detail_pc through bound SQLite parameters, so text
        /// values are not put into the SQL itself.
        /// </summary>
        private void InsertVipMoneyDetailPC(t_vip_money_detail_pc_Model model)
        {
            string sql = "insert into t_vip_money_detail_pc (spid,sid,vipid,vipno,vipname,rramt,itype,payid,payname,operid,opername,createtime,giveamt,saleid,salename,billid,status ) values (@spid,@sid,@vipid,@vipno,@vipname,@rramt,@itype,@payid,@payname,@operid,@opername,@createtime,@giveamt,@saleid,@salename,@billid,@status  )";
            System.Data.SQLite.SQLiteParameter[] parameters = new System.Data.SQLite.SQLiteParameter[] {
                new System.Data.SQLite.SQLiteParameter("@id",model.id),
                new System.Data.SQLite.SQLiteParameter("@spid",model.spid),
                new System.Data.SQLite.SQLiteParameter("@sid",model.sid),
                new System.Data.SQLite.SQLiteParameter("@vipid",model.vipid),
                new System.Data.SQLite.SQLiteParameter("@vipno",model.vipno),
                new System.Data.SQLite.SQLiteParameter("@vipname",model.vipname),
                new System.Data.SQLite.SQLiteParameter("@rramt",model.rramt),
                new System.Data.SQLite.SQLiteParameter("@itype",model.itype),
                new System.Data.SQLite.SQLiteParameter("@payid",model.payid),
                new System.Data.SQLite.SQLiteParameter("@payname",model.payname),
                new System.Data.SQLite.SQLiteParameter("@operid",model.operid),
                new System.Data.SQLite.SQLiteParameter("@opername",model.opername),
                new System.Data.SQLite.SQLiteParameter("@createtime",model.createtime),
                new System.Data.SQLite.SQLiteParameter("@giveamt",model.giveamt),
                new System.Data.SQLite.SQLiteParameter("@saleid",model.saleid),
                new System.Data.SQLite.SQLiteParameter("@salename",model.salename),
                new System.Data.SQLite.SQLiteParameter("@billid",model.billid),
                new System.Data.SQLite.SQLiteParameter("@status",model.status),
            };
            DbHelper.ExecuteSql(sql, parameters);
        }

        #endregion  新版储值流水表

        /// <summary>
        /// Posts a card-count refund to /vip/refundcardnum.do, with the refund payment and the
        /// salesperson. On success it refreshes the member, writes a type 5 money line and reloads
        /// CardNumList from "otherdata".
        /// </summary>
        public BusunessResult MemberRefundCardNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno)
        {
            bool success = false;
            string retmsg = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                // A null returnData is sent as an empty "data" field rather than as serialized
                // JSON.
                string data = "";
                if (returnData != null)
                {
                    data = JsonConvert.SerializeObject(returnData);
                }
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("data", data);
                postList.Add("vipid", model.vipid);
                postList.Add("vipno", model.vipno);
                postList.Add("payid", payway == null ? "" : payway.payid);
                postList.Add("payname", payway == null ? "" : payway.name);
                postList.Add("payamt", payamt.ToString());
                postList.Add("saleid", user == null ? "" : user.userid);
                postList.Add("salename", user == null ? "" : user.name);
                postList.Add("billno", billno);
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/refundcardnum.do", postList, "会员退次卡中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                        }
                        //流水
                        if (payway != null)
                        {
                            model.vipbillno = billno;
                            // Unlike the gift exchange, there is no payamt check here;
                            // InsertVipMoney itself skips a zero amount. The refund user is also
                            // recorded as the salesperson.
                            InsertVipMoney(model, payway, 5, payamt, 0,user);
                        }
                        if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            model.CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, model);
        }

        #region 根据会员编号查询
        /// <summary>
        /// Looks up one active member by member number. The query has no type join and no table
        /// alias, so the share condition is built with an empty alias and issuesid is left
        /// unqualified.
        /// </summary>
        public T QueryVIPByVIPNo<T>(string vipno)
        {
            // The vipno quoting matches QueryVIP: null becomes empty, and single quotes are
            // doubled.
            string sql = string.Format(@"select * From t_vip_info where status = 1 and spid ={0} and vipno = '{1}' and {2}", CommBusiness.systemParam.spid.ToString(), (vipno ?? "").Replace("'", "''"), GetShareVIPSql(""));
            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
            {
                sql += string.Format(" and issuesid = {0}", CommBusiness.systemParam.sid);
            }
            return DbHelper.ExecuteObject<T>(sql);
        }

        #endregion

        /// <summary>
        /// Posts a charge-to-account for a member to /vip/overmoney.do, using raw ids instead of a
        /// member model, so there is no null-model check. It sends the new and previous amounts,
        /// bill ids, salesperson and remark.
        /// </summary>
        public BusunessResult MemberOverMoney(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt,
            string billno, string billid, sys_user_Model saleMan, string remark)
        {
            bool success = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("vipid", vipid);
                postList.Add("vipno", vipno);
                postList.Add("payid", payid);
                postList.Add("payname", payname);
                postList.Add("payamt", payamt.ToString());
                postList.Add("oldamt", oldamt.ToString());
                postList.Add("billno", billno);
                postList.Add("billid", billid);
                // A missing salesperson sends empty salesid and salesname. These keys are spelled
                // differently from the saleid and salename sent by MemberRefundCardNum.
                postList.Add("salesid", saleMan != null ? saleMan.userid : "");
                postList.Add("salesname", saleMan != null ? saleMan.name : "");
                postList.Add("remark", remark);
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/overmoney.do", postList, "会员挂账中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        // Success carries no payload and no local write. The caller gets only the
                        // flag and the message.
                        success = true;

                    }
                    else
                    {
                        retmsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(success, retmsg);
        }
    }
}
