/*
 * Member operations for the point-of-sale client, most of them as calls to the member server and a
 * few as queries on the local database. Each server call follows one pattern: it builds a
 * dictionary of form fields, posts it through ClientSynBusiness to a path under
 * Constants.SERVER_URL, parses the reply into a JObject and checks it with isSuccess. On success
 * it reads the "data" field, and on failure it reads the "retmsg" text. Results are wrapped in
 * BusunessResult, and exceptions become its message instead of propagating. CheckMemberSaleLimit
 * hands day-based limits to CheckSaleLimitByDay, and GARLETORMemberPay starts MemberUnPay on a
 * background thread when the outcome of a payment is unknown.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class MemberBusiness : IMemberBusiness
    {
        /// <summary>
        /// Refunds count-card usage for a member in one request. The whole returnData list travels
        /// as a single JSON string in the "data" field. On success the reply's member replaces the
        /// caller's model, a fund-flow row is written if a payment way was given, and CardNumList
        /// is refreshed from "otherdata". The returned BusunessResult carries whichever model
        /// object ends up current.
        /// </summary>
        public BusunessResult MemberRefundCardNumByCombo(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno, string typeid)
        {
            bool result = false;
            string message = "";
            // A null member fails at once with "invalid member info" and sends no request.
            if (model == null)
                return new BusunessResult(false, "会员信息无效", model); ;
            try
            {
                string data = "";
                // A null returnData is sent as an empty string rather than as JSON null.
                if (returnData != null)
                {
                    data = JsonConvert.SerializeObject(returnData);
                }

                Dictionary<string, string> dataList = new Dictionary<string, string>();
                dataList.Add("data", data);

                dataList.Add("vipid", model.vipid);
                dataList.Add("vipno", model.vipno);
                // A null payway or user does not fail the call; their id and name fields are sent
                // as empty strings.
                dataList.Add("payid", payway == null ? "" : payway.payid);
                dataList.Add("payname", payway == null ? "" : payway.name);
                dataList.Add("payamt", payamt.ToString());
                dataList.Add("saleid", user == null ? "" : user.userid);
                dataList.Add("salename", user == null ? "" : user.name);
                dataList.Add("billno", billno);
                // Every server call here that sends queryresultid takes it from
                // ClientSynBusiness.GetSynQueryResultID and pairs it with a queryresulttims count,
                // which is 5 here and 10 in GARLETORMemberPay.
                dataList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dataList.Add("queryresulttims", "5");
                dataList.Add("numid", typeid);

                // The third argument is the waiting text for this request, meaning "refunding
                // member count card, please wait".
                string resultText = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/refundcardnum_210610.do", dataList, "会员退次卡中，请耐心等待......");
                // An empty or whitespace reply skips everything below, so the caller gets result
                // false with an empty message.
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        //更新会员信息
                        result = true;
                        // If the reply has no member data, the caller's own model object is kept
                        // and the later assignments modify it.
                        if (resultJson["data"] != null && !string.IsNullOrWhiteSpace(resultJson["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(resultJson["data"].ToString());
                        }
                        // The bill number is set on the model before InsertVipMoney, because that
                        // call receives the model and not billno.
                        if (payway != null)
                        {
                            //增加会员资金流水
                            model.vipbillno = billno;
                            InsertVipMoney(model, payway, 5, payamt, 0, user, "");
                        }

                        //更新会员次卡数据
                        if (resultJson["otherdata"] != null && !string.IsNullOrWhiteSpace(resultJson["otherdata"].ToString()))
                        {
                            // "otherdata" is parsed as the full list of count-card totals and
                            // replaces CardNumList outright.
                            model.CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(resultJson["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Result is not reset here. An exception thrown after result became true, for
                // example inside InsertVipMoney, therefore returns success together with the
                // exception text.
                message = ex.Message;
            }
            return new BusunessResult(result, message, model);
        }

        /// <summary>
        /// 获取次卡组合比例
        /// </summary>
        /// <param name="list"></param>
        public ObservableCollection<t_vip_cardnum_combo_Model> GetCardNumComboRatio(ObservableCollection<t_vip_cardnum_combo_Model> list)
        {
            // For each combo, the method loads the card-number set items of its typeid and
            // overwrites each item's sellprice with the product's current price. It then computes
            // comboratio = salemoney / Σ(cardnum × sellprice). For example, items 10 × 3.00 and 5
            // × 8.00 give a total of 70.00, and a salemoney of 56 gives a ratio of 0.8. The combos
            // are changed in place, and the same collection instance is returned.
            foreach (t_vip_cardnum_combo_Model combo in list)
            {
                List<t_vip_cardnum_set_Model> setList = QueryVIPCardNumSetList<t_vip_cardnum_set_Model>(combo.typeid);
                // When no set list is returned, this combo's comboratio is left at whatever value
                // it already had.
                if (setList != null)
                {
                    foreach (t_vip_cardnum_set_Model cardnumset in setList)
                    {
                        t_bi_product_Model product = DBBusiness.ProductBusiness.QueryProduct(cardnumset.productid);
                        // A product missing from the local product data keeps the item's stored
                        // sellprice in the total.
                        if (product != null)
                        {
                            cardnumset.sellprice = product.sellprice;
                        }
                    }
                    // The total is rounded to 2 decimals before the division, and the ratio is
                    // rounded to 6 decimals afterwards.
                    decimal totalmoney = Math.Round(setList.Sum(c => c.cardnum * c.sellprice), 2);
                    // A zero total skips the division, which avoids a DivideByZeroException, and
                    // the old comboratio stays in place.
                    if (totalmoney != 0)
                    {
                        combo.comboratio = Math.Round((combo.salemoney / totalmoney), 6);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Charges a member's account on the server and, on success, saves the returned member
        /// locally through UpdateVipInfo. The raw member JObject is returned as the result data.
        /// This call uses ZMHttpRequest, which takes no waiting text. The seq value is sent under
        /// the "memo" key.
        /// </summary>
        public BusunessResult GARLETORMemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, int seq = 1)
        {
            bool result = false;
            string message = "";
            // isException marks an unknown outcome, where the server may or may not have taken the
            // payment. That case, not a plain failure, is what triggers the automatic reversal
            // further down.
            bool isException = false;
            JObject data = null;
            try
            {
                Dictionary<string, string> dataList = new Dictionary<string, string>();
                dataList.Add("vipid", vipid);
                dataList.Add("vipno", vipno);
                dataList.Add("payid", payid);
                dataList.Add("payname", payname);
                dataList.Add("payamt", payamt.ToString());
                dataList.Add("oldamt", oldamt.ToString());
                dataList.Add("billno", billno);
                dataList.Add("memo", seq.ToString());
                dataList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dataList.Add("queryresulttims", "10");

                string resultText = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/pay.do", dataList);
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        //更新会员信息
                        result = true;
                        if (resultJson["data"] != null && !string.IsNullOrWhiteSpace(resultJson["data"].ToString()))
                        {
                            string datastr = resultJson["data"].ToString();
                            // The same data string is parsed twice: once as a JObject to hand back
                            // to the caller, and once as a MemberInfoModel to update the local
                            // record.
                            data = JsonConvert.DeserializeObject(datastr, ClientSynBusiness.JsonSeriSetting) as JObject;
                            MemberInfoModel vip = JsonConvert.DeserializeObject<MemberInfoModel>(datastr);
                            UpdateVipInfo(vip);
                        }
                    }
                    else
                    {
                        // A reply that reports failure is a definite answer, so isException stays
                        // false and no reversal is started.
                        message = resultJson["retmsg"].ToString();
                    }
                }
                else
                {
                    // An empty reply counts as an unknown outcome.
                    isException = true;
                }
            }
            catch (Exception ex)
            {
                // An exception here may come after the request was sent, so unless the server has
                // already confirmed the charge it is treated like an empty reply and triggers the
                // reversal below.
                isException = !result;
                message = ex.Message;
            }
            // The reversal calls MemberUnPay with exactly the arguments of this payment on a
            // separate thread, so this method returns at once with result false. The log text
            // reads "member pay interface returned empty or an exception, cancelling member
            // payment automatically".
            if (isException)
            {
                Log4NetService.NotesToFile("会员付款接口返回空或异常，自动取消会员付款");
                Thread thread = new Thread(() =>
                {
                    MemberUnPay(vipid, vipno, payid, payname, payamt, oldamt, billno, seq);
                });
                // The thread is STA and a background thread, so it does not keep the process alive
                // at exit. Nothing waits for it or checks its outcome.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
            return new BusunessResult(result, message, data);
        }

        /// <summary>
        /// Asks the server to send a payment verification SMS to the given mobile number. It
        /// returns the reply's "data" string as the result data. Success requires both a successful
        /// reply and a non-empty "data". A successful reply without data returns false with an
        /// empty message.
        /// </summary>
        public BusunessResult GetVipPaySMSCode(string mobile)
        {
            bool result = false;
            string message = "";
            string data = "";
            Dictionary<string, string> dataList = new Dictionary<string, string>();
            dataList.Add("mobile", mobile);
            // The URL and fields are built outside the try block. Only the request and parsing are
            // guarded.
            string url = Constants.SERVER_URL + "/send/sms/getVipPaySendMsmCode.do";
            try
            {
                string resultText = ClientSynBusiness.ZMHttpRequest(url, dataList);
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        if (resultJson["data"] != null && !string.IsNullOrWhiteSpace(resultJson["data"].ToString()))
                        {
                            result = true;
                            message = "获取成功";
                            data = resultJson["data"].ToString();
                        }
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(result, message, data);
        }

        /// <summary>
        /// Decides whether a member earns points in the current store, returning -1 for no points
        /// and 1 for points. With pointflag = 1 and a franchise store, a member issued by another
        /// store gets -1. With pointflag = 1 and a self-run store, a member whose issuing store is
        /// a franchise gets -1. The secondary-card check applies whether or not pointflag is set.
        /// </summary>
        public int TELMERIAPayingMembersCheckPoint(MemberInfoModel memberModel, t_vip_type_Model typeModel)
        {
            //进行积分规则卡检查
            if (CommBusiness.systemParam.StoreInfo.pointflag == 1)    //当前门店启用本店不积分
            {
                if (CommBusiness.systemParam.StoreInfo.joinflag == 1)  //加盟店
                {
                    // The member's issuing store id is compared with the current store's id. Any
                    // difference means no points here.
                    if (!memberModel.issuesid.Equals(CommBusiness.systemParam.StoreInfo.id))
                    {
                        Log4NetService.NotesToFile("当前门店为加盟门店，非本店发行会员不积分");
                        return -1;
                    }
                }
                else     //不是加盟店
                {
                    IStoreBusiness storeBus = new StoreBusiness();
                    // The issuing store is looked up through a new StoreBusiness instance on each
                    // call.
                    sys_store_Model memberStoreModel = storeBus.QueryStoreInfoByID(memberModel.issuesid.ToString());
                    if (memberStoreModel != null)
                    {
                        if (memberStoreModel.joinflag == 1)      //会员加盟店
                        {
                            Log4NetService.NotesToFile("当前门店为自营门店，加盟店会员不积分");
                            return -1;
                        }
                    }
                    else
                    {
                        // When the issuing store is not found locally, the check is skipped and
                        // logged, so the member can still earn points.
                        Log4NetService.NotesToFile("启用加盟店会员本店不积分功能后，本地未查到会员发行门店信息，跳过此检查");
                    }
                }
            }
            // VipSecondaryCardNotPointFlag is compared as the string "1", while additionalcardflag
            // is an integer.
            if (memberModel.additionalcardflag == 1 && CommBusiness.systemParam.VipSecondaryCardNotPointFlag == "1")  //启用副卡不积分且为副卡
            {
                Log4NetService.NotesToFile("副卡不积分");
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 会员续费
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult MemberRenewals(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, string remark, string billno, int validday, decimal nowmoney, DateTime? validtime)
        {
            bool result = false;
            string message = "";
            if (model == null)
                return new BusunessResult(false, "会员信息无效", model);
            // A payment way is required here. A payway id of 0 counts as none chosen ("please
            // select payment currency").
            if (payway == null || payway.id == 0)
                return new BusunessResult(false, "请选择支付币种", model);
            try
            {
                Dictionary<string, string> dataList = new Dictionary<string, string>();
                dataList.Add("vipid", model.vipid);
                dataList.Add("vipno", model.vipno);
                dataList.Add("payid", payway.payid);
                dataList.Add("payname", payway.name);
                dataList.Add("payamt", payamt.ToString());
                dataList.Add("memo", remark);
                dataList.Add("nowmoney", nowmoney.ToString());
                dataList.Add("giveamt", "0");
                dataList.Add("saleid", user == null ? "" : user.userid);
                dataList.Add("salename", user == null ? "" : user.name);
                dataList.Add("billno", billno);
                dataList.Add("validdate", validday.ToString());
                // Only the date part of validtime is kept, and the time is always written as
                // 00:00:00. A null value is sent as an empty string.
                dataList.Add("validtime", validtime == null ? "" : validtime.Value.ToString("yyyy-MM-dd 00:00:00"));
                dataList.Add("typeid", model.typeid);

                dataList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dataList.Add("queryresulttims", "5");

                string resultText = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/renewals.do", dataList, "会员续费中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        //更新会员信息
                        result = true;
                        if (resultJson["data"] != null && !string.IsNullOrWhiteSpace(resultJson["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(resultJson["data"].ToString());
                            UpdateVipInfo(model);

                            // The guard above ensures payway is not null here, so a fund-flow row
                            // is written whenever member data came back.
                            if (payway != null)
                            {
                                //增加会员资金流水
                                model.vipbillno = billno;
                                InsertVipMoney(model, payway, 9, payamt, 0, user, "");
                            }
                        }
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(result, message, model);
        }

        /// <summary>
        /// 会员绑定
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult MemberBind(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, string remark, string billno, string parentcardid)
        {
            bool result = false;
            string message = "";
            if (model == null)
                return new BusunessResult(false, "会员信息无效", model);
            if (payway == null || payway.id == 0)
                return new BusunessResult(false, "请选择支付币种", model);
            try
            {
                Dictionary<string, string> dataList = new Dictionary<string, string>();
                // The entire model goes under "data", unlike the other calls, which send only
                // vipid and vipno.
                dataList.Add("data", JsonConvert.SerializeObject(model));
                dataList.Add("payid", payway == null ? "" : payway.payid);
                dataList.Add("payname", payway == null ? "" : payway.name);
                dataList.Add("payamt", payamt.ToString());
                dataList.Add("saleid", user == null ? "" : user.userid);
                dataList.Add("salename", user == null ? "" : user.name);
                dataList.Add("billno", billno);

                dataList.Add("jscardid", "");
                dataList.Add("parentcardid", parentcardid);

                dataList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dataList.Add("queryresulttims", "5");

                string resultText = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/bind.do", dataList, "会员绑定中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        //更新会员信息
                        result = true;
                        if (resultJson["data"] != null && !string.IsNullOrWhiteSpace(resultJson["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(resultJson["data"].ToString());
                            UpdateVipInfo(model);

                            if (payway != null)
                            {
                                //增加会员资金流水
                                model.vipbillno = billno;
                                InsertVipMoney(model, payway, 10, payamt, 0, user, "");
                            }
                        }
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(result, message, model);
        }

        /// <summary>
        /// Reads the paid-card validity settings of one member type from the local table. The query
        /// is limited to the current spid and the shared-member condition from GetShareVIPSql.
        /// </summary>
        public List<T> QueryVIPPaidCardValidSetList<T>(string typeid)
        {
            // A null typeid is matched as an empty string. Single quotes in typeid are doubled so
            // the value stays inside its string literal.
            string strSql = string.Format("select * from t_vip_paidcard_validset where spid = {0} and {1} and typeid = '{2}' ", CommBusiness.systemParam.spid.ToString(), GetShareVIPSql(""), (typeid ?? "").Replace("'", "''"));
            return DbHelper.ExecuteList<T>(strSql);
        }

        /// <summary>
        /// 获取会员副卡列表
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <returns></returns>
        public BusunessResult GetMemberSecondaryCardList(string vipid, int pagesize, int page)
        {
            bool result = false;
            string message = "";
            List<MemberInfoModel> list = new List<MemberInfoModel>();
            try
            {
                Dictionary<string, string> dataList = new Dictionary<string, string>();
                dataList.Add("vipid", vipid);
                dataList.Add("rows", pagesize.ToString());
                dataList.Add("offset", page.ToString());

                string resultText = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/getVipSecondaryCardList.do", dataList, "副卡查询中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        result = true;
                        if (resultJson["data"] != null && !string.IsNullOrWhiteSpace(resultJson["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<MemberInfoModel>>(resultJson["data"].ToString());
                        }
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(result, message, list);
        }

        /// <summary>
        /// Loads one recharge-scope row by id. Because scopeid is an int, it is formatted straight
        /// into the SQL. What a missing row returns depends on DbHelper.ExecuteObject.
        /// </summary>
        public t_vip_recharge_scope_Model GetVipRechargeScopeInfo(int scopeid)
        {
            string strSql = string.Format("select * from t_vip_recharge_scope where id = {0} ", scopeid);
            return DbHelper.ExecuteObject<t_vip_recharge_scope_Model>(strSql);
        }

        /// <summary>
        /// Unbinds secondary cards from the parent card in one request. Each card becomes a {vipid,
        /// vipno} pair in a JSON array under "viplist". An empty list sends "[]". A null list
        /// throws inside the try block and comes back as the exception message. Only success or
        /// failure is returned.
        /// </summary>
        public BusunessResult MemberUnBind(string parentvipno, List<MemberInfoModel> unbindList)
        {
            bool result = false;
            string message = "";
            try
            {
                List<Dictionary<string, string>> unlist = new List<Dictionary<string, string>>();
                foreach (MemberInfoModel vip in unbindList)
                {
                    Dictionary<string, string> dataList = new Dictionary<string, string>();
                    dataList.Add("vipid", vip.vipid);
                    dataList.Add("vipno", vip.vipno);

                    unlist.Add(dataList);
                }

                Dictionary<string, string> postData = new Dictionary<string, string>();
                postData.Add("vipno", parentvipno);
                postData.Add("viplist", JsonConvert.SerializeObject(unlist));
                postData.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postData.Add("queryresulttims", "5");

                string resultText = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/unbind.do", postData, "会员副卡解绑中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        result = true;
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(result, message);
        }

        /// <summary>
        /// Returns true when today matches the member's solar birthday, or their lunar birthday, by
        /// month and day. The solar date is tried first. The zero DateTime and any value not later
        /// than the cutoff in validTime are treated as unset.
        /// </summary>
        public bool IsMemberBirthDay2(MemberInfoModel member)
        {
            if (member == null)
                return false;
            DateTime now = DateTime.Now;
            DateTime validTime = new DateTime(1900, 1, 1);
            if (member.birthday != null && member.birthday != new DateTime(0) && member.birthday > validTime)
            {
                DateTime birthday = member.birthday.Value;
                if (now.Month == birthday.Month && now.Day == birthday.Day)
                {
                    return true;
                }
            }
            if (member.birthdaylan != null && member.birthdaylan != new DateTime(0) && member.birthdaylan > validTime)
            {
                DateTime birthdaylan = member.birthdaylan.Value;
                // Today is converted to Chinese lunisolar year, month and day. In a leap year
                // GetMonth counts 1 to 13, and the leap month takes the number just after the
                // month it repeats.
                ChineseLunisolarCalendar cn = new ChineseLunisolarCalendar();
                int year = cn.GetYear(now);
                int month = cn.GetMonth(now);
                int day = cn.GetDayOfMonth(now);
                int leapmonth = cn.GetLeapMonth(year);
                // GetLeapMonth gives the leap month's number in that count. Subtracting 1 from it
                // and from every later month maps the leap month onto the month it repeats. For
                // example, with a leap month numbered 7, month 7 becomes 6 and month 8 becomes 7.
                if (leapmonth > 0 && month >= leapmonth)  //闰月及之后 月份-1
                {
                    month = month - 1;
                }
                // The stored lunar birthday's Month and Day are read as lunar month and day and
                // compared directly.
                if (month == birthdaylan.Month && day == birthdaylan.Day)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 按天检查储卡消费限制
        /// </summary>
        /// <param name="member"></param>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        public BusunessResult CheckSaleLimitByDay(MemberInfoModel member, decimal payAmt)
        {
            bool result = false;
            string message = "";
            try
            {
                Dictionary<string, string> dataList = new Dictionary<string, string>();
                dataList.Add("vipid", member.vipid);
                dataList.Add("salelimitset", member.salelimitset.ToString());
                dataList.Add("salelimittype", member.salelimittype.ToString());
                dataList.Add("amt", payAmt.ToString());

                dataList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dataList.Add("queryresulttims", "5");

                string resultText = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/saleLimitCheck.do", dataList, "检查会员储卡消费限制中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        result = true;
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(result, message);
        }

        /// <summary>
        /// 检查会员储卡规则限制
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        public BusunessResult CheckMemberSaleLimit(MemberInfoModel member, decimal billAmt, decimal payAmt)
        {
            string message = "";
            if (member.salelimitflag != 1)
            {
                return new BusunessResult(true, "");
            }
            if (member.salelimittype == 0)
            {
                return new BusunessResult(true, "");
            }
            switch (member.salelimittypeflag)
            {
                case 1:
                    // GetVIPSaleLimitAmount gives a result read here in three ways: 0 means no
                    // limit, -99999 means the bill does not reach the required minimum spend, and
                    // any other value is the highest amount that may be paid.
                    decimal limitAmount = GetVIPSaleLimitAmount(member, billAmt);
                    if (limitAmount == 0)
                    {
                        return new BusunessResult(true, "");
                    }
                    else if (limitAmount == -99999)
                    {
                        message = "已限制需最低消费[" + member.salelimitamt.ToString() + "]才能使用储值卡付款！";
                        return new BusunessResult(false, message);
                    }
                    else if (payAmt > limitAmount)
                    {

                        message = "储卡限制最高消费金额[" + limitAmount.ToString("#0.00") + "]元\r\n" + "超出金额将不使用会员结算";
                        return new BusunessResult(false, message);
                    }
                    // Passing the type-1 checks falls through to the final success return.
                    break;
                case 2: //按天限制
                    return CheckSaleLimitByDay(member, payAmt);
            }
            return new BusunessResult(true, "");
        }

        /// <summary>
        /// Asks the server how much would be returned to the member for payamt, and logs the raw
        /// reply. The result data is the parsed "data" object. It stays null when the data is
        /// missing, empty or "{}", and the result is still true in that case.
        /// </summary>
        public BusunessResult MemberReturnMoney(string vipid, decimal payamt)
        {
            bool result = false;
            string message = "";
            JObject resultJson2 = null;
            try
            {
                Dictionary<string, string> dataList = new Dictionary<string, string>();
                dataList.Add("vipid", vipid);
                dataList.Add("payamt", payamt.ToString());

                string resultText = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/getVipReturnMoney.do", dataList, "获取会员返还金额中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    Log4NetService.NotesToFile("获取会员返还金额信息：" + resultText);
                    JObject resultJson1 = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson1))
                    {
                        result = true;
                        if (resultJson1["data"] != null && !string.IsNullOrWhiteSpace(resultJson1["data"].ToString()))
                        {
                            string resultText1 = resultJson1["data"].ToString();
                            // "{}" is excluded so that an empty JSON object leaves the result data
                            // null instead of becoming an empty JObject.
                            if (resultText1 != "{}" && !string.IsNullOrWhiteSpace(resultText1))
                            {
                                resultJson2 = JsonConvert.DeserializeObject(resultText1, ClientSynBusiness.JsonSeriSetting) as JObject;
                            }
                        }
                    }
                    else
                    {
                        message = resultJson1["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(result, message, resultJson2);
        }

        /// <summary>
        /// Fetches the member's deposited-item details as a list. This call passes no waiting text.
        /// Missing data gives an empty list.
        /// </summary>
        public BusunessResult GetMemberLeaveItemDetailList(string vipid)
        {
            bool result = false;
            string message = "";
            List<t_vip_leave_item_Model> vipleavelist = new List<t_vip_leave_item_Model>();
            try
            {
                Dictionary<string, string> dataList = new Dictionary<string, string>();
                dataList.Add("vipid", vipid);

                string resultText = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/queryVipDepositDetail.do", dataList);
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        result = true;
                        if (resultJson["data"] != null && !string.IsNullOrWhiteSpace(resultJson["data"].ToString()))
                        {
                            vipleavelist = JsonConvert.DeserializeObject<List<t_vip_leave_item_Model>>(resultJson["data"].ToString());
                        }
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(result, message, vipleavelist);
        }
        /// <summary>
        /// 根据会员手机号码查询会员列表
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public List<T> QueryVIPByMobile<T>(string code)
        {
            if (code.Length == 4)
            {
                // substr counts from 1, so starting at length − 3 takes the last four characters.
                // For an 11-digit mobile number the substring starts at position 8. Several
                // members may share those four digits, so more than one row can come back.
                string strSql1 = string.Format(@"select a.* From t_vip_info a where a.spid ={0} and {1} and substr(a.mobile, length(a.mobile) - 3) = '{2}' and a.status = 1 ", CommBusiness.systemParam.spid.ToString(), GetShareVIPSql("a"), code.Replace("'", "''"));
                if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
                {
                    strSql1 = strSql1 + string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
                }
                return DbHelper.ExecuteList<T>(strSql1);
            }
            else if (code.Length == 11)
            {
                string strSql2 = string.Format(@"select a.* From t_vip_info a where a.spid ={0} and {1} and a.mobile = '{2}' and a.status = 1 ", CommBusiness.systemParam.spid.ToString(), GetShareVIPSql("a"), code.Replace("'", "''"));
                if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
                {
                    strSql2 = strSql2 + string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
                }
                return DbHelper.ExecuteList<T>(strSql2);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the extra member columns with coltype 2 and a status above 0, within the current
        /// spid and shared-member scope, ordered by isort.
        /// </summary>
        public List<t_vip_info_more_set_Model> QueryVipMoreSystemColumnSet()
        {
            string strSql = string.Format("select * from t_vip_info_more_set where spid = {0} and {1} and status > 0 and coltype = 2 order by isort ", CommBusiness.systemParam.spid.ToString(), GetShareVIPSql(""));
            return DbHelper.ExecuteList<t_vip_info_more_set_Model>(strSql);
        }
    }
}
