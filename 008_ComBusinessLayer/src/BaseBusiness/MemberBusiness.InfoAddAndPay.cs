using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.DtoModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class MemberBusiness : IMemberBusiness
    {
        #region 本地会员资料
        /// <summary>
        /// 会员资料共享条件：同一总部（spid）下各门店共享会员，返回恒真条件；
        /// 只看本店会员（storevipflag 1）由调用方另加 issuesid 条件
        /// </summary>
        public string GetShareVIPSql(string prefix = "")
        {
            return "1 = 1";
        }

        public List<T> QueryVIPTypeList<T>()
        {
            return DbHelper.ExecuteList<T>("select * from t_vip_type where spid = @spid and status = 1 order by code", new { spid = CommBusiness.GetSPID() });
        }

        public T QueryMemberType<T>(string typeid)
        {
            return DbHelper.ExecuteObject<T>("select * from t_vip_type where spid = @spid and typeid = @typeid limit 1", new { spid = CommBusiness.GetSPID(), typeid });
        }

        public List<T> QueryVIPCardNumSetList<T>(string typeid)
        {
            return DbHelper.ExecuteList<T>("select * from t_vip_cardnum_set where typeid = @typeid and status = 1 order by isort, id", new { typeid });
        }

        public List<T> CheckDupMemberByMobile<T>(string mobile)
        {
            return DbHelper.ExecuteList<T>("select * from t_vip_info where spid = @spid and mobile = @mobile and status = 1", new { spid = CommBusiness.GetSPID(), mobile });
        }

        /// <summary>
        /// 会员日：参数 vipdaytype 1 按星期（1 = 星期一 … 7 = 星期日），2 按每月日期；vipdayset 为逗号分隔的日子
        /// </summary>
        public bool IsMemberDay()
        {
            if (CommBusiness.systemParam == null || string.IsNullOrWhiteSpace(CommBusiness.systemParam.vipdayset))
            {
                return false;
            }
            string[] days = CommBusiness.systemParam.vipdayset.Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).ToArray();
            DateTime today = DateTime.Today;
            if (CommBusiness.systemParam.vipdaytype == "1")
            {
                int week = (int)today.DayOfWeek;
                return days.Contains((week == 0 ? 7 : week).ToString());
            }
            if (CommBusiness.systemParam.vipdaytype == "2")
            {
                return days.Contains(today.Day.ToString());
            }
            return false;
        }

        /// <summary>
        /// 会员价：按会员类型的折扣（生日、会员日取更低的折扣）或会员价；只在低于当前价时采用。返回 { 价格, 折扣 }
        /// </summary>
        public object[] GetMemberPrice(MemberInfoModel member, t_bi_product_Model product, t_sale_detail_Model detail, decimal totalAmt)
        {
            if (member == null || string.IsNullOrWhiteSpace(member.vipid))
            {
                return GetExpectMemberPrice(product, detail);
            }
            if (product == null || detail == null)
            {
                return null;
            }
            decimal price = detail.rrprice;
            decimal discount = detail.discount;
            // 赠品、特价类商品、已享受促销的行不再按会员价
            if (detail.presentflag == 1 || product.pricetype == 5 || product.pricetype == 6 || detail.specpriceflag != 0)
            {
                return new object[] { price, discount };
            }
            t_vip_type_Model type = QueryMemberType<t_vip_type_Model>(member.typeid);
            if (type == null)
            {
                return new object[] { price, discount };
            }
            if (type.prefetype == 1)
            {
                int rate = type.discount;
                if (IsMemberBirthDay2(member) && type.birthdiscount > 0 && type.birthdiscount < rate)
                {
                    rate = type.birthdiscount;
                }
                if (IsMemberDay() && type.vipdaydiscount > 0 && type.vipdaydiscount < rate)
                {
                    rate = type.vipdaydiscount;
                }
                if (product.dscflag == 1 && rate > 0 && rate < 100)
                {
                    decimal tmpPrice = Math.Round(product.sellprice * rate / 100, 3);
                    if (tmpPrice < price)
                    {
                        price = tmpPrice;
                        discount = rate;
                    }
                }
            }
            else
            {
                decimal? mprice = type.prefetype == 3 ? product.mprice2 : type.prefetype == 4 ? product.mprice3 : product.mprice1;
                if (mprice != null && mprice.Value > 0 && mprice.Value < price)
                {
                    price = mprice.Value;
                    discount = 100;
                }
            }
            return new object[] { price, discount };
        }

        /// <summary>
        /// 交班：本班次收银员的次卡使用明细
        /// </summary>
        public List<t_vip_cardnum_detail_Model> GetJKDCardNumData(t_sale_jkd_Model info)
        {
            return DbHelper.ExecuteList<t_vip_cardnum_detail_Model>("select * from t_vip_cardnum_detail where sid = @sid and operid = @operid and createtime >= @logintime and createtime <= @logouttime order by id",
                new { sid = info.sid, operid = info.operid, logintime = info.logintime, logouttime = info.logouttime });
        }

        /// <summary>
        /// 记录次卡明细：opertype 1 充次，2 用次；payList 每项含 productid、productname、num
        /// </summary>
        public void InsertCardNumDetail(MemberInfoModel model, List<Dictionary<string, string>> payList, string billno, int opertype)
        {
            if (model == null || payList == null)
            {
                return;
            }
            List<t_vip_cardnum_detail_Model> list = new List<t_vip_cardnum_detail_Model>();
            long nextid = SaleTableHelper.NextID("t_vip_cardnum_detail");
            foreach (Dictionary<string, string> pay in payList)
            {
                string productid, productname, numText;
                decimal num = 0;
                pay.TryGetValue("productid", out productid);
                pay.TryGetValue("productname", out productname);
                if (pay.TryGetValue("num", out numText) || pay.TryGetValue("qty", out numText))
                {
                    decimal.TryParse(numText, out num);
                }
                list.Add(new t_vip_cardnum_detail_Model
                {
                    id = nextid++,
                    spid = CommBusiness.GetSPID(),
                    sid = CommBusiness.GetSID(),
                    vipid = model.vipid,
                    vipno = model.vipno,
                    vipname = model.vipname,
                    productid = productid,
                    productname = productname,
                    addnum = opertype == 1 ? num : 0,
                    decnum = opertype == 2 ? num : 0,
                    operid = CommBusiness.GetLoginUserId(),
                    opername = CommBusiness.systemParam != null && CommBusiness.systemParam.SysUserModel != null ? CommBusiness.systemParam.SysUserModel.name : "",
                    billno = billno,
                    opertype = opertype,
                    createtime = CommBusiness.GetDateTimeNow()
                });
            }
            SaleTableHelper.Replace("t_vip_cardnum_detail", list);
        }

        /// <summary>
        /// 会员业务单号：M + 终端号 + 时间
        /// </summary>
        public string GetMemberBillNo()
        {
            return "M" + CommBusiness.GetMachNo() + DateTime.Now.ToString("yyMMddHHmmssfff");
        }
        #endregion

        #region 查询会员
        /// <summary>
        /// 会员详情：先问云端，联不上时取本地镜像。Data 为 MemberInfoModel
        /// </summary>
        public BusunessResult GetMemberInfo(string vipid, int zero = 0)
        {
            if (string.IsNullOrWhiteSpace(vipid))
            {
                return new BusunessResult(false, "会员编号为空");
            }
            try
            {
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("vipid", vipid);
                postList.Add("zero", zero.ToString());
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/getvipinfo.do", postList);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (!ClientSynBusiness.isSuccess(jo))
                    {
                        return new BusunessResult(false, jo["retmsg"] == null ? "" : jo["retmsg"].ToString());
                    }
                    if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                    {
                        JToken data = jo["data"];
                        MemberInfoModel model = data.Type == JTokenType.Array
                            ? JsonConvert.DeserializeObject<List<MemberInfoModel>>(data.ToString()).FirstOrDefault()
                            : JsonConvert.DeserializeObject<MemberInfoModel>(data.ToString());
                        if (model != null)
                        {
                            UpdateVipInfo(model);
                            return new BusunessResult(true, "", model);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("查询会员详情异常：" + ex.Message);
            }
            MemberInfoModel local = QueryVIP<MemberInfoModel>(vipid);
            if (local == null)
            {
                return new BusunessResult(false, Constants.MemberInvalidWarning);
            }
            return new BusunessResult(true, "", local);
        }

        /// <summary>
        /// 会员列表：localExists 为真时先查本地镜像（指定了 localExistVipNo 时只查该会员），本地没有再问云端。
        /// Data 为 List&lt;MemberInfoModel&gt;
        /// </summary>
        public BusunessResult GetMemberList(string code, string pageno, string pagesize, bool accurately, bool localExists, string localExistVipNo, bool showLoading = false)
        {
            if (localExists)
            {
                List<MemberInfoModel> localList = null;
                if (!string.IsNullOrWhiteSpace(localExistVipNo))
                {
                    MemberInfoModel one = QueryVIPByVIPNo<MemberInfoModel>(localExistVipNo);
                    localList = one == null ? new List<MemberInfoModel>() : new List<MemberInfoModel> { one };
                }
                else
                {
                    localList = accurately ? QueryVIPByCodeAccurately(code) : QueryVIPByCode<MemberInfoModel>(code);
                }
                if (localList != null && localList.Count > 0)
                {
                    return new BusunessResult(true, "", localList);
                }
            }
            BusunessResult result = GetMemberInfoAccurately(code, accurately ? 1 : 0, localExistVipNo, showLoading);
            if (result.Success && result.Data == null)
            {
                result.Data = new List<MemberInfoModel>();
            }
            return result;
        }
        #endregion

        #region 开卡
        /// <summary>
        /// 开卡前检查：姓名、手机号格式与重复
        /// </summary>
        public BusunessResult MemberAddCheck(MemberInfoModel model)
        {
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效");
            }
            if (string.IsNullOrWhiteSpace(model.vipname))
            {
                return new BusunessResult(false, "会员姓名不能为空");
            }
            if (!string.IsNullOrWhiteSpace(model.mobile))
            {
                if (model.mobile.Length != 11 || !model.mobile.All(char.IsDigit))
                {
                    return new BusunessResult(false, "手机号格式不正确");
                }
                if (CheckDupMemberByMobile<t_vip_info_Model>(model.mobile).Any(c => c.vipid != model.vipid))
                {
                    return new BusunessResult(false, "手机号[" + model.mobile + "]已存在会员");
                }
            }
            return new BusunessResult(true, "");
        }

        /// <summary>
        /// 开卡（可带充值）：云端开卡成功后写入本地镜像。Data 为开卡后的会员
        /// </summary>
        public BusunessResult MemberAdd(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal amt, string billno, string jscardid, int validdate = 0, MemberIssueRechargeDto viprecharge = null, string remark = "")
        {
            BusunessResult check = MemberAddCheck(model);
            if (!check.Success)
            {
                return check;
            }
            bool success = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> postList = new Dictionary<string, string>();
                postList.Add("data", JsonConvert.SerializeObject(model, ClientSynBusiness.JsonSeriSetting));
                postList.Add("payid", payway == null ? "" : payway.payid);
                postList.Add("payname", payway == null ? "" : payway.name);
                postList.Add("payamt", payamt.ToString());
                postList.Add("amt", amt.ToString());
                postList.Add("billno", billno);
                postList.Add("jscardid", jscardid ?? "");
                postList.Add("validdate", validdate.ToString());
                postList.Add("recharge", viprecharge == null ? "" : JsonConvert.SerializeObject(viprecharge, ClientSynBusiness.JsonSeriSetting));
                postList.Add("saleid", user == null ? "" : user.userid);
                postList.Add("salename", user == null ? "" : user.name);
                postList.Add("remark", remark ?? "");
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "5");
                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/add.do", postList, "会员开卡中，请耐心等待......");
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
                    }
                    UpdateVipInfo(model);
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

        #region 储值付款
        /// <summary>
        /// 储值卡付款（即 GARLETORMemberPay，seq 记在 memo）
        /// </summary>
        public BusunessResult MemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal nowamt, string billno, int seq = 1, string memo = "", ObservableCollection<t_sale_detail_Model> detailList = null, string refbillno = "")
        {
            return GARLETORMemberPay(vipid, vipno, payid, payname, payamt, nowamt, billno, seq);
        }

        /// <summary>
        /// 撤销储值卡付款
        /// </summary>
        public BusunessResult MemberUnPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, int seq = 1)
        {
            return UnPay("/vip/unpay.do", vipid, vipno, payid, payname, payamt, oldamt, billno, seq);
        }

        /// <summary>
        /// 撤销一卡通付款
        /// </summary>
        public BusunessResult OneCardMemberUnPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, int seq = 1)
        {
            return UnPay("/onecard/api/unpay.do", vipid, vipno, payid, payname, payamt, oldamt, billno, seq);
        }

        private BusunessResult UnPay(string path, string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno, int seq)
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
                postList.Add("memo", seq.ToString());
                postList.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                postList.Add("queryresulttims", "10");
                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + path, postList);
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new BusunessResult(false, "网络连接失败");
                }
                JObject jo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                if (ClientSynBusiness.isSuccess(jo))
                {
                    success = true;
                    if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                    {
                        UpdateVipInfo(JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString()));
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
            return new BusunessResult(success, retmsg);
        }
        #endregion
    }
}
