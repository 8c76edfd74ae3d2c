using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class MemberBusiness : IMemberBusiness
    {
        #region 选项
        public List<ComboxItemModel> GetMemberSex()
        {
            return new List<ComboxItemModel> { new ComboxItemModel("男", "男"), new ComboxItemModel("女", "女") };
        }

        /// <summary>
        /// validflag：0 永久有效，1 按有效期
        /// </summary>
        public List<ComboxItemModel> GetMemberValidType()
        {
            return new List<ComboxItemModel> { new ComboxItemModel("永久有效", "0"), new ComboxItemModel("限期有效", "1") };
        }

        /// <summary>
        /// birthdaytype：0 公历（birthday），1 农历（birthdaylan）
        /// </summary>
        public List<ComboxItemModel> GetMemberBirtyType()
        {
            return new List<ComboxItemModel> { new ComboxItemModel("公历", "0"), new ComboxItemModel("农历", "1") };
        }

        public T QueryVipType<T>(string typeid)
        {
            return DbHelper.ExecuteObject<T>("select * from t_vip_type where spid = @spid and typeid = @typeid and status = 1 limit 1", new { spid = CommBusiness.GetSPID(), typeid });
        }

        public List<T> QueryVIPCardNumComboList<T>()
        {
            return DbHelper.ExecuteList<T>("select * from t_vip_cardnum_combo where spid = @spid and status = 1 order by typecode, id", new { spid = CommBusiness.GetSPID() });
        }
        #endregion

        #region 生日
        /// <summary>
        /// 生日当月：公历生日比公历月份，农历生日比今天的农历月份（闰月及之后月份减 1，同 IsMemberBirthDay2）
        /// </summary>
        public bool IsMemberBirthDay(MemberInfoModel member)
        {
            if (member == null)
            {
                return false;
            }
            DateTime now = DateTime.Now;
            DateTime validTime = new DateTime(1900, 1, 1);
            if (member.birthday != null && member.birthday > validTime && member.birthday.Value.Month == now.Month)
            {
                return true;
            }
            if (member.birthdaylan != null && member.birthdaylan > validTime)
            {
                ChineseLunisolarCalendar cn = new ChineseLunisolarCalendar();
                int month = cn.GetMonth(now);
                int leapmonth = cn.GetLeapMonth(cn.GetYear(now));
                if (leapmonth > 0 && month >= leapmonth)
                {
                    month = month - 1;
                }
                return member.birthdaylan.Value.Month == month;
            }
            return false;
        }

        /// <summary>
        /// 本地会员中公历生日（月-日）落在 starttime～endtime 之间的（可跨年）；code 按卡号/手机/姓名模糊，type 为会员类型（空或 0 为全部）
        /// </summary>
        public List<MemberInfoModel> QueryMemberByBirth(DateTime starttime, DateTime endtime, string code, string type)
        {
            string from = starttime.ToString("MM-dd"), to = endtime.ToString("MM-dd");
            string sql = @"select a.*,ifnull(b.name,'') as typename From t_vip_info a left join t_vip_type b on a.spid = b.spid and a.typeid = b.typeid and b.status = 1
 where a.spid = @spid and a.status = 1 and a.birthday is not null and date(a.birthday) > '1900-01-01' and "
                + (string.Compare(from, to, StringComparison.Ordinal) <= 0 ? "strftime('%m-%d', a.birthday) between @from and @to" : "(strftime('%m-%d', a.birthday) >= @from or strftime('%m-%d', a.birthday) <= @to)")
                + " and (@code = '' or a.vipno like @like or a.mobile like @like or a.vipname like @like) and (@type = '' or @type = '0' or a.typeid = @type)";
            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
            {
                sql += " and a.issuesid = @sid";
            }
            return DbHelper.ExecuteList<MemberInfoModel>(sql + " order by strftime('%m-%d', a.birthday), a.vipno",
                new { spid = CommBusiness.GetSPID(), sid = CommBusiness.GetSID(), from, to, code = code ?? "", like = "%" + (code ?? "") + "%", type = type ?? "" });
        }
        #endregion

        #region 卡状态：cardstatus 0 未发行，1 正常，2 挂失，3 停用（注销、退卡）
        private static string CardStatusWarning(MemberInfoModel model)
        {
            switch (model.cardstatus)
            {
                case 1:
                    return "";
                case 0:
                    return Constants.MemberHasNotIssued;
                case 2:
                    return Constants.MemberHasLosted;
                case 3:
                    return Constants.MemberHasVoided;
                default:
                    return Constants.MemberStatusInvalid;
            }
        }

        /// <summary>
        /// 会员资料类操作：云端成功后以云端的会员更新本地镜像，otherdata 为次卡余量。Data 为会员
        /// </summary>
        private BusunessResult MemberOper(string path, MemberInfoModel model, Dictionary<string, string> postList, string text)
        {
            bool success = false;
            string retmsg = "";
            try
            {
                postList.Add("vipid", model.vipid);
                postList.Add("vipno", model.vipno);
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + path, postList, text);
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new BusunessResult(false, "网络连接失败", model);
                }
                JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                if (ClientSynBusiness.isSuccess(jo))
                {
                    success = true;
                    if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                    {
                        model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                        UpdateVipInfo(model);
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
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, model);
        }

        public BusunessResult MemberLost(MemberInfoModel model)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (CardStatusWarning(model) != "")
            {
                return new BusunessResult(false, CardStatusWarning(model), model);
            }
            BusunessResult result = MemberOper("/vip/lost.do", model, new Dictionary<string, string>(), "会员挂失中，请耐心等待......");
            if (result.Success)
            {
                result.Message = Constants.MemberLostSuccessfully;
            }
            return result;
        }

        public BusunessResult MemberUnLost(MemberInfoModel model)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (model.cardstatus != 2)
            {
                return new BusunessResult(false, Constants.MemberStatusInvalid, model);
            }
            return MemberOper("/vip/unlost.do", model, new Dictionary<string, string>(), "会员解挂中，请耐心等待......");
        }

        /// <summary>
        /// 补卡（换卡）：只对挂失的会员，换成新卡号后恢复正常
        /// </summary>
        public BusunessResult MemberReissue(MemberInfoModel model, string newvipno, string rfcardid)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (string.IsNullOrWhiteSpace(newvipno))
            {
                return new BusunessResult(false, Constants.InputNewCardNoFirst, model);
            }
            if (model.cardstatus != 2)
            {
                return new BusunessResult(false, Constants.MemberSuppleNeedLostFirst, model);
            }
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("newvipno", newvipno.Trim());
            postList.Add("rfcardid", rfcardid ?? "");
            return MemberOper("/vip/reissue.do", model, postList, "会员补卡中，请耐心等待......");
        }

        public BusunessResult MemberInvalid(MemberInfoModel model)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (model.cardstatus == 3)
            {
                return new BusunessResult(false, Constants.MemberHasVoided, model);
            }
            return MemberOper("/vip/invalid.do", model, new Dictionary<string, string>(), "会员注销中，请耐心等待......");
        }

        public BusunessResult MemberChangePwd(MemberInfoModel model, string pwd, string newpwd)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (string.IsNullOrWhiteSpace(newpwd))
            {
                return new BusunessResult(false, Constants.InputNewPassword, model);
            }
            if (newpwd == (pwd ?? ""))
            {
                return new BusunessResult(false, Constants.NewPasswordEqualOldPass, model);
            }
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("pwd", pwd ?? "");
            postList.Add("newpwd", newpwd);
            return MemberOper("/vip/changepwd.do", model, postList, "修改会员密码中，请耐心等待......");
        }

        /// <summary>
        /// 检查会员是否存在（卡号、手机号或卡面号）：先问云端，联不上时查本地镜像。newMember 为真时（发新卡查重）不论卡状态，
        /// 否则只认正常的卡。Success 表示存在，Data 为该会员
        /// </summary>
        public BusunessResult PubMemberExists(string code, bool newMember = false)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return new BusunessResult(false, Constants.MemberCardEmptyWarning);
            }
            MemberInfoModel member = null;
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("code", code.Trim());
            postList.Add("newmember", newMember ? "1" : "0");
            string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/checkexists.do", postList);
            JObject jo = string.IsNullOrWhiteSpace(result) ? null : (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
            if (jo != null && ClientSynBusiness.isSuccess(jo))
            {
                if (jo["data"] != null && jo["data"].Type == JTokenType.Object)
                {
                    member = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                }
            }
            else
            {
                member = QueryVIPByCodeAccurately(code.Trim()).FirstOrDefault(c => newMember || c.cardstatus == 1);
            }
            if (member == null)
            {
                return new BusunessResult(false, Constants.MemberEmptyWarning);
            }
            return new BusunessResult(true, newMember ? Constants.MemberHasIssued : "", member);
        }
        #endregion

        #region 积分
        /// <summary>
        /// 积分调整：point 为正加分、为负减分，减后不能小于 0
        /// </summary>
        public BusunessResult MemberPoint(MemberInfoModel model, decimal point, string remark)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (point == 0)
            {
                return new BusunessResult(false, Constants.CheckPointInputWarning, model);
            }
            if (model.nowpoint + point < 0)
            {
                return new BusunessResult(false, Constants.NowPointLessThanUsePoint, model);
            }
            if (CardStatusWarning(model) != "")
            {
                return new BusunessResult(false, CardStatusWarning(model), model);
            }
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("point", point.ToString());
            postList.Add("memo", remark ?? "");
            return MemberOper("/vip/point.do", model, postList, "会员积分调整中，请耐心等待......");
        }

        /// <summary>
        /// 按会员类型的积分转储值规则（每 potoamtusepoint 分换 potoamtgetmoney 元，只换整份）算可换金额。
        /// Data 为金额，Data2 为实际用掉的积分
        /// </summary>
        public BusunessResult QueryPoint2Amt(string typeid, decimal point)
        {
            t_vip_type_Model type = QueryVipType<t_vip_type_Model>(typeid);
            if (type == null)
            {
                return new BusunessResult(false, Constants.MemberTypeInvalidWarning);
            }
            if (type.potoamtfalg != 1)
            {
                return new BusunessResult(false, "会员类型[" + type.name + "]未启用积分转储值");
            }
            if (point <= 0)
            {
                return new BusunessResult(false, Constants.CheckPointInputWarning);
            }
            decimal times = type.potoamtusepoint > 0 ? Math.Floor(point / type.potoamtusepoint) : 0;
            decimal amt = Math.Round(times * type.potoamtgetmoney, 2);
            if (amt <= 0)
            {
                return new BusunessResult(false, Constants.MemberPointConvertZero, 0m, 0m);
            }
            return new BusunessResult(true, "", amt, times * type.potoamtusepoint);
        }

        public BusunessResult Point2Amt(MemberInfoModel model, decimal point, decimal amt, string remark)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (point <= 0)
            {
                return new BusunessResult(false, Constants.CheckPointInputWarning, model);
            }
            if (point > model.nowpoint)
            {
                return new BusunessResult(false, Constants.NowPointLessThanUsePoint, model);
            }
            if (amt <= 0)
            {
                return new BusunessResult(false, Constants.MemberPointConvertZero, model);
            }
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("point", point.ToString());
            postList.Add("amt", amt.ToString());
            postList.Add("memo", remark ?? "");
            return MemberOper("/vip/point2amt.do", model, postList, "积分转储值中，请耐心等待......");
        }

        /// <summary>
        /// 礼品（积分换物）列表，code 按礼品编码或名称过滤
        /// </summary>
        public BusunessResult queryPoint2product(string code)
        {
            BusunessResult result = GetMemberGiftList(1, 0, code);
            return new BusunessResult(result.Success, result.Message, result.Data);
        }

        /// <summary>
        /// 兑换前核对：有选礼品、数量大于 0、所需积分（decpoint × qty 之和）不超过会员积分。Data 为所需积分
        /// </summary>
        public BusunessResult verifyPoint2product(MemberInfoModel model, List<t_vip_gift_set_Model> list)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (list == null || list.Count == 0)
            {
                return new BusunessResult(false, Constants.SelectMemberGiftFirst);
            }
            if (list.Any(c => c.qty <= 0))
            {
                return new BusunessResult(false, Constants.CheckExchangedNumWarning);
            }
            decimal point = list.Sum(c => c.decpoint * c.qty);
            if (point > model.nowpoint)
            {
                return new BusunessResult(false, Constants.NowPointLessThanUsePoint, point);
            }
            return new BusunessResult(true, "", point);
        }
        #endregion

        #region 充值
        /// <summary>
        /// 会员充值活动：按会员类型与金额取赠送金额、积分。ArrayData 为 { giveamt, rechargpoint, 活动 id, rechargeflag }
        /// </summary>
        public BusunessResult QueryAdd(string typeid, decimal amt, string vipid, string selectPresent = "")
        {
            decimal giveamt = 0, rechargpoint = 0;
            string id = "";
            int rechargeflag = 0;
            if (string.IsNullOrWhiteSpace(typeid))
            {
                return new BusunessResult(false, "会员类别id无效", new object[] { giveamt, rechargpoint, id, rechargeflag });
            }
            bool success = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("typeid", typeid);
                postList.Add("amt", amt.ToString());
                postList.Add("vipid", vipid);
                postList.Add("selectpresent", selectPresent ?? "");
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/queryVipRule.do", postList);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && jo["data"].Type == JTokenType.Object)
                        {
                            JToken data = jo["data"];
                            giveamt = data.Value<decimal?>("giveamt") ?? 0;
                            rechargpoint = data.Value<decimal?>("rechargpoint") ?? 0;
                            id = data["id"] == null ? "" : data["id"].ToString();
                            rechargeflag = data.Value<int?>("rechargeflag") ?? 0;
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
            return new BusunessResult(success, retmsg, new object[] { giveamt, rechargpoint, id, rechargeflag });
        }

        public BusunessResult MemberAddMoney(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, decimal point = 0, string scopeid = "", List<string> fnoList = null, string authcode = "", string selectPresent = "")
        {
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("fnolist", fnoList == null ? "" : string.Join(",", fnoList));
            postList.Add("authcode", authcode ?? "");
            postList.Add("selectpresent", selectPresent ?? "");
            return AddMoney("/vip/addmoney.do", EnumOnLineExceptionType.MemberAddMoney, postList, model, payway, user, payamt, giveamt, remark, billno, point, scopeid);
        }

        public BusunessResult OneCardMemberAddMoney(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, decimal point = 0, string scopeid = "")
        {
            return AddMoney("/onecard/api/addmoney.do", EnumOnLineExceptionType.OneCardMemberAddMoney, OneCardParams(), model, payway, user, payamt, giveamt, remark, billno, point, scopeid);
        }

        public BusunessResult MemberAddMoneyReDo(string url, Dictionary<string, string> dicParam)
        {
            return AddMoneyReDo(EnumOnLineExceptionType.MemberAddMoney, url, dicParam);
        }

        public BusunessResult OneCardMemberAddMoneyReDo(string url, Dictionary<string, string> dicParam)
        {
            return AddMoneyReDo(EnumOnLineExceptionType.OneCardMemberAddMoney, url, dicParam);
        }

        private static Dictionary<string, string> OneCardParams()
        {
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("account", CommBusiness.systemParam.ccsaccount);
            postList.Add("ccskey", CommBusiness.systemParam.ccskey);
            postList.Add("storecode", CommBusiness.systemParam.ccscode);
            return postList;
        }

        /// <summary>
        /// 充值：云端成功后更新本地镜像并记储值流水（类型 1）。没有回音时结果不明，请求记入 t_online_exception
        /// （queryid 为 queryresultid），由 ...ReDo 以同一参数重发，云端按 queryresultid 只入账一次
        /// </summary>
        private BusunessResult AddMoney(string path, EnumOnLineExceptionType type, Dictionary<string, string> postList, MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, decimal point, string scopeid)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (payway == null || payway.id == 0)
            {
                return new BusunessResult(false, "请选择支付币种", model);
            }
            if (payamt + giveamt == 0)
            {
                return new BusunessResult(false, Constants.InputAddMoneyFirst, model);
            }
            if (CardStatusWarning(model) != "")
            {
                return new BusunessResult(false, CardStatusWarning(model), model);
            }
            if (model.nowmoney + payamt + giveamt < 0)
            {
                return new BusunessResult(false, Constants.MemberRechargeLessZeroWarning, model);
            }
            postList.Add("vipid", model.vipid);
            postList.Add("vipno", model.vipno);
            postList.Add("payid", payway.payid);
            postList.Add("payname", payway.name);
            postList.Add("payamt", payamt.ToString());
            postList.Add("giveamt", giveamt.ToString());
            postList.Add("point", point.ToString());
            postList.Add("scopeid", scopeid ?? "");
            postList.Add("memo", remark ?? "");
            postList.Add("billno", billno);
            postList.Add("saleid", user == null ? "" : user.userid);
            postList.Add("salename", user == null ? "" : user.name);
            postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
            postList.Add("queryresulttims", "5");
            string url = Constants.SERVER_URL + path;
            string result = ClientSynBusiness.ZMHttpRequestLoading(url, postList, "会员充值中，请耐心等待......");
            if (string.IsNullOrWhiteSpace(result))
            {
                new OnLineExceptionBusiness().AddException(type.ToString(), url, JsonConvert.SerializeObject(postList), postList["queryresultid"]);
                return new BusunessResult(false, "充值结果未知，已记录，请稍后重试", model);
            }
            return AddMoneyResult(result, model, postList);
        }

        private BusunessResult AddMoneyReDo(EnumOnLineExceptionType type, string url, Dictionary<string, string> dicParam)
        {
            if (string.IsNullOrWhiteSpace(url) || dicParam == null || !dicParam.ContainsKey("queryresultid"))
            {
                return new BusunessResult(false, "重试参数无效");
            }
            string result = ClientSynBusiness.ZMHttpRequestLoading(url, dicParam, "会员充值重试中，请耐心等待......");
            if (string.IsNullOrWhiteSpace(result))
            {
                return new BusunessResult(false, "网络连接失败");
            }
            // 云端已有答复（成功或拒绝），这笔充值的结果就确定了，异常记录不再留
            new OnLineExceptionBusiness().DeleteException(type.ToString(), dicParam["queryresultid"]);
            return AddMoneyResult(result, null, dicParam);
        }

        private BusunessResult AddMoneyResult(string result, MemberInfoModel model, Dictionary<string, string> postList)
        {
            bool success = false;
            string retmsg = "";
            try
            {
                JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                if (ClientSynBusiness.isSuccess(jo))
                {
                    success = true;
                    if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                    {
                        model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                        UpdateVipInfo(model);
                    }
                    if (model != null)
                    {
                        model.vipbillno = postList["billno"];
                        t_payway_info_Model payway = new t_payway_info_Model { payid = postList["payid"], name = postList["payname"] };
                        sys_user_Model user = string.IsNullOrEmpty(postList["saleid"]) ? null : new sys_user_Model { userid = postList["saleid"], name = postList["salename"] };
                        InsertVipMoney(model, payway, 1, Convert.ToDecimal(postList["payamt"]), Convert.ToDecimal(postList["giveamt"]), user);
                    }
                }
                else
                {
                    retmsg = jo["retmsg"].ToString();
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, model);
        }
        #endregion

        #region 退款（退卡）
        /// <summary>
        /// 可退金额：余额中扣除尚未用掉的充值赠送。Data 为金额
        /// </summary>
        public BusunessResult GetMemberRefundAmount(MemberInfoModel model)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", 0m);
            }
            bool success = false;
            string retmsg = "";
            decimal amt = 0;
            try
            {
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("vipid", model.vipid);
                postList.Add("vipno", model.vipno);
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/getRefundAmount.do", postList);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        amt = jo["data"] == null || jo["data"].Type == JTokenType.Null ? 0 : Convert.ToDecimal(jo["data"].ToString());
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
            return new BusunessResult(success, retmsg, amt);
        }

        /// <summary>
        /// 会员退款（退卡）：退 payamt（不超过余额），会员卡随之停用；有未用完的次卡须先退次卡。记储值流水类型 3
        /// </summary>
        public BusunessResult MemberRefund(MemberInfoModel model, t_payway_info_Model payway, decimal payamt)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (payway == null || payway.id == 0)
            {
                return new BusunessResult(false, "请选择支付币种", model);
            }
            if (model.cardstatus == 0)
            {
                return new BusunessResult(false, Constants.MembetNotIssueNotRefund, model);
            }
            if (CardStatusWarning(model) != "")
            {
                return new BusunessResult(false, CardStatusWarning(model), model);
            }
            if (payamt < 0 || payamt > model.nowmoney)
            {
                return new BusunessResult(false, Constants.MemberRefundAmtBiggerThanNowMoney, model);
            }
            if (model.CardNumList != null && model.CardNumList.Any(c => c.surplus > 0))
            {
                return new BusunessResult(false, Constants.MemberCardNumRefundFirst, model);
            }
            string billno = GetMemberBillNo();
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("payid", payway.payid);
            postList.Add("payname", payway.name);
            postList.Add("payamt", payamt.ToString());
            postList.Add("billno", billno);
            BusunessResult result = MemberOper("/vip/refund.do", model, postList, "会员退款中，请耐心等待......");
            if (result.Success)
            {
                MemberInfoModel refunded = (MemberInfoModel)result.Data;
                refunded.vipbillno = billno;
                InsertVipMoney(refunded, payway, 3, payamt);
            }
            return result;
        }
        #endregion

        #region 次卡
        /// <summary>
        /// 次卡充次：list 为所买项目（productid、productname、cardnum、validflag、validday），amt 为项目价值，payamt 为实收。
        /// 记储值流水类型 4 与次卡明细（充次）
        /// </summary>
        public BusunessResult MemberAddNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, string typeid, decimal payamt, decimal amt, string billno, List<t_vip_cardnum_set_Model> list, string remark)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (list == null || list.Count == 0 || list.Any(c => c.cardnum <= 0))
            {
                return new BusunessResult(false, Constants.MemberCardNumTotalSelectFirst, model);
            }
            if (CardStatusWarning(model) != "")
            {
                return new BusunessResult(false, CardStatusWarning(model), model);
            }
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("payid", payway == null ? "" : payway.payid);
            postList.Add("payname", payway == null ? "" : payway.name);
            postList.Add("amt", amt.ToString());
            postList.Add("payamt", payamt.ToString());
            postList.Add("numid", typeid ?? "");
            postList.Add("billno", billno);
            postList.Add("saleid", user == null ? "" : user.userid);
            postList.Add("salename", user == null ? "" : user.name);
            postList.Add("detailList", JsonConvert.SerializeObject(list));
            postList.Add("remark", remark ?? "");
            postList.Add("favourableamt", (amt - payamt).ToString());
            BusunessResult result = MemberOper("/vip/addcardnum.do", model, postList, "会员次卡充次中，请耐心等待......");
            if (result.Success)
            {
                MemberInfoModel added = (MemberInfoModel)result.Data;
                if (payway != null)
                {
                    added.vipbillno = billno;
                    InsertVipMoney(added, payway, 4, payamt, 0, user);
                }
                InsertCardNumDetail(added, list.Select(c => new Dictionary<string, string> { { "productid", c.productid }, { "productname", c.productname }, { "num", c.cardnum.ToString() } }).ToList(), billno, 1);
            }
            return result;
        }

        /// <summary>
        /// 退次卡：returnData 每项含 productid 与 num（退的次数），先核对后经 MemberRefundCardNum 退回
        /// </summary>
        public BusunessResult MemberRefundNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            decimal num;
            if (returnData == null || returnData.Count == 0
                || returnData.Any(c => !c.ContainsKey("productid") || !c.ContainsKey("num") || !decimal.TryParse(c["num"], out num) || num <= 0))
            {
                return new BusunessResult(false, Constants.MemberCardNumTotalSelectFirst, model);
            }
            return MemberRefundCardNum(model, payway, user, returnData, payamt, billno);
        }

        /// <summary>
        /// 次卡延期：delayList 每项含 productid 与新的 validdate（yyyy-MM-dd）
        /// </summary>
        public BusunessResult MemberCardNumDelay(MemberInfoModel model, List<Dictionary<string, string>> delayList, string remark)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            DateTime date;
            if (delayList == null || delayList.Count == 0
                || delayList.Any(c => !c.ContainsKey("productid") || !c.ContainsKey("validdate") || !DateTime.TryParse(c["validdate"], out date) || date < DateTime.Today))
            {
                return new BusunessResult(false, Constants.MemberCardNumTotalSelectFirst, model);
            }
            Dictionary<string, string> postList = new Dictionary<string, string>();
            postList.Add("data", JsonConvert.SerializeObject(delayList));
            postList.Add("remark", remark ?? "");
            return MemberOper("/vip/cardnumdelay.do", model, postList, "会员次卡延期中，请耐心等待......");
        }
        #endregion

        #region 一卡通
        /// <summary>
        /// 一卡通付款：同 GARLETORMemberPay，另带 givemoney、qty 与一卡通账号；没有回音时在后台自动撤销
        /// </summary>
        public BusunessResult OneCardMemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, decimal givemoney, decimal qty, int seq = 1, string remark = "")
        {
            bool result = false;
            string message = "";
            bool isException = false;
            JObject data = null;
            try
            {
                Dictionary<string, string> dataList = OneCardParams();
                dataList.Add("vipid", vipid);
                dataList.Add("vipno", vipno);
                dataList.Add("payid", payid);
                dataList.Add("payname", payname);
                dataList.Add("payamt", payamt.ToString());
                dataList.Add("oldamt", oldamt.ToString());
                dataList.Add("givemoney", givemoney.ToString());
                dataList.Add("qty", qty.ToString());
                dataList.Add("billno", billno);
                dataList.Add("memo", seq.ToString());
                dataList.Add("remark", remark ?? "");
                dataList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dataList.Add("queryresulttims", "10");
                string resultText = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/onecard/api/pay.do", dataList);
                if (!string.IsNullOrWhiteSpace(resultText))
                {
                    JObject resultJson = JsonConvert.DeserializeObject(resultText, ClientSynBusiness.JsonSeriSetting) as JObject;
                    if (ClientSynBusiness.isSuccess(resultJson))
                    {
                        result = true;
                        if (resultJson["data"] != null && !string.IsNullOrWhiteSpace(resultJson["data"].ToString()))
                        {
                            string datastr = resultJson["data"].ToString();
                            data = JsonConvert.DeserializeObject(datastr, ClientSynBusiness.JsonSeriSetting) as JObject;
                            UpdateVipInfo(JsonConvert.DeserializeObject<MemberInfoModel>(datastr));
                        }
                    }
                    else
                    {
                        message = resultJson["retmsg"].ToString();
                    }
                }
                else
                {
                    isException = true;
                }
            }
            catch (Exception ex)
            {
                isException = true;
                message = ex.Message;
            }
            if (isException)
            {
                Log4NetService.NotesToFile("一卡通付款接口返回空或异常，自动取消一卡通付款");
                Thread thread = new Thread(() =>
                {
                    OneCardMemberUnPay(vipid, vipno, payid, payname, payamt, oldamt, billno, seq);
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
            return new BusunessResult(result, message, data);
        }

        /// <summary>
        /// 一卡通会员（储值卡）列表：按手机号、卡号或姓名。Data 为 List&lt;MemberInfoModel&gt;
        /// </summary>
        public BusunessResult GetOneCardMemberList(string code)
        {
            bool success = false;
            string retmsg = "";
            List<MemberInfoModel> list = new List<MemberInfoModel>();
            try
            {
                Dictionary<string, string> postList = OneCardParams();
                postList.Add("cond", code ?? "");
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/onecard/api/getVipList.do", postList);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<MemberInfoModel>>(jo["data"].ToString());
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
        #endregion
    }
}
