/*
 * Member (VIP) operations that mix calls to the remote server with reads and writes against the
 * local member tables. The remote methods follow one pattern. They build a string dictionary, post
 * it under Constants.SERVER_URL through ClientSynBusiness, cast the reply to a JObject and test it
 * with isSuccess. On success they read "data"; on failure they read "retmsg". The outcome is
 * wrapped in a BusunessResult, and exceptions become the message. Local lookups build SQL text
 * with single quotes doubled, scoped by spid and GetShareVIPSql, and limited to the current
 * store's issued members when storevipflag is 1. Some successful server calls are then mirrored
 * locally: the image URL, batch recharge balances, and the member record refreshed by
 * GetMemberInfoAccurately.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.ReportCTModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;

#endregion

namespace ComBusinessLayer.BaseBusiness
{
    public partial class MemberBusiness : IMemberBusiness
    {
        /// <summary>
        /// 零钞结算接口
        /// vipid：会员ID
        /// amt：结算金额
        /// </summary>
        public BusunessResult VipSmallChange(string vipid, string vipono, string amt, string billno)
        {
            // The vipono argument is sent under the key "vipno". The queryresultid from
            // GetSynQueryResultID travels with queryresulttims "10"; MemberBatchAddMoney sends the
            // same pair with "5".
            var otherparam = new Dictionary<string, string> {{"vipid", vipid}, {"vipno", vipono}, {"amt", amt}, {"billno", billno}, {"queryresultid", ClientSynBusiness.GetSynQueryResultID()}, {"queryresulttims", "10"}};

            var vipSmallChangeURL = Constants.SERVER_URL + "/vip/smallchange.do";
            var rsflag = false;
            var msg = "";
            dynamic othearData = null;
            try
            {
                // The loading variant shows the given wait text while the request runs. A blank
                // reply skips all parsing, so the caller gets a failure with an empty message.
                var retMsg = ClientSynBusiness.ZMHttpRequestLoading(vipSmallChangeURL, otherparam, "零钱结算中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(retMsg))
                {
                    // The reply must be a JSON object. An array or non-JSON text makes the cast or
                    // the parse throw, which lands in the catch below.
                    var retobj = (JObject) (JsonConvert.DeserializeObject(retMsg));

                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        rsflag = true;

                        // The data token is checked for null and for blank text, then its string
                        // form is parsed again as dynamic. A success with no data therefore
                        // returns a null payload.
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"] + ""))
                        {
                            othearData = JsonConvert.DeserializeObject<dynamic>(retobj["data"] + "");
                        }
                    }
                    else
                    {
                        // Appending an empty string turns a missing retmsg into "" rather than
                        // null.
                        msg = retobj["retmsg"] + "";
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;

                // Of the methods in this file, only this one writes its exception to the log file;
                // the others only return e.Message.
                Log4NetService.NotesToFile("请求接口VipSmallChange异常:" + e.ToString());
            }

            return new BusunessResult(rsflag, msg, othearData);
        }

        /// <summary>
        /// Writes the URL into the local member row. Quotes are doubled so the values stay inside
        /// their SQL literals, and string.Format writes a null url as an empty string.
        /// </summary>
        public void UpdateMemberImageURL(string vipid, string url)
        {
            DbHelper.ExecuteSql(string.Format("update t_vip_info set imageurl= '{0}' where vipid = '{1}'", url?.Replace("'", "''"), vipid?.Replace("'", "''")));
        }

        /// <summary>
        /// 更新服务器端会员的头像图片
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <param name="vipno">会员号</param>
        /// <param name="imageurl">头像URL</param>
        /// <returns>成功与否</returns>
        public BusunessResult UpdateImageURl(string vipid, string vipno, string imageurl)
        {
            var bflag = false;
            var msg = "";
            try
            {
                var otherparam = new Dictionary<string, string> {{"vipid", vipid}, {"vipno", vipno}, {"url", imageurl}};
                // The server is updated first. The local row is changed only after isSuccess, so a
                // failed call leaves the cached URL as it was.
                var retMsg = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/updateurl.do", otherparam);
                if (!string.IsNullOrWhiteSpace(retMsg))
                {
                    // Unlike VipSmallChange, this parse uses the shared JsonSeriSetting.
                    var retobj = (JObject) (JsonConvert.DeserializeObject(retMsg, ClientSynBusiness.JsonSeriSetting));

                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        bflag = true;

                        UpdateMemberImageURL(vipid, imageurl);
                    }
                    else
                    {
                        msg = retobj["retmsg"] + "";
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
            }

            return new BusunessResult(bflag, msg);
        }

        /// <summary>
        /// 指定条件查询会员管理内容，以列表方式返回
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>会员管理内容列表</returns>
        public List<T> QueryVIPByCode<T>(string code)
        {
            // The left join keeps members whose type is missing or inactive, with typename "" and
            // null limit columns. The card id must match exactly, but mobile, vipno and name match
            // by substring. For example, code "138" finds mobile 13800001111 and also any vipno or
            // name containing 138.
            var sql = string.Format(
                                    "select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.isvipmoney as isvipmoney,b.salelimitamt,b.salelimitmult,b.salelimittypeflag,b.salelimitflag From t_vip_info a left join t_vip_type b " +
                                    "on a.spid = b.spid and a.typeid = b.typeid and b.status = 1 where a.spid ={0} and {1} " +
                                    "and (a.rfcardid = '{2}' or a.mobile like '%{2}%' or a.vipno like '%{2}%' or a.vipname like '%{2}%') and a.status = 1 ",
                                    CommBusiness.systemParam.spid,
                                    GetShareVIPSql("a"),
                                    code?.Replace("'", "''")
                                   );

            // When the store keeps its own members (storevipflag 1), only members whose issuesid
            // equals the current sid are returned.
            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
            {
                sql += string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
            }

            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 根据消费金额计算会员限购金额
        /// </summary>
        /// <param name="member">会员实体</param>
        /// <param name="billAmt">消费金额(应收金额)</param>
        /// <returns>相关的限购金额</returns>
        public decimal GetVIPSaleLimitAmount(MemberInfoModel member, decimal billAmt)
        {
            // Stays zero when salelimittype is 0 or negative, so such members get no limit amount.
            var returnAmt = default(decimal);

            //1.是否限购
            //2.启用限购
            //3.限购方式(比例限购)
            //4.限购类型:1.满足金额限购 2.每满多少金额限购多少
            if (member.salelimitflag != 1) //不限购
            {
                return decimal.Zero;
            }

            // A salelimittypeflag of 2 returns 0 before salelimittype or the bill amount are
            // looked at.
            if (member.salelimittypeflag == 2)
            {
                return 0;
            }

            if (member.salelimittype > 0) //启用限购
            {
                // Worked cases with salelimitamt 100 and salelimitset 20 on a bill of 350. Type 1
                // with mult 1 gives floor(350/100)=3, so 3*20=60. Type 1 with any other mult gives
                // a flat 20. Any other type uses salelimitset as a percent: 350*20/100=70.00.
                if (billAmt >= member.salelimitamt) //可以限购
                {
                    if (member.salelimittype == 1)
                    {
                        //每满多少金额限购多少
                        if (member.salelimitmult == 1)
                        {
                            var c = decimal.One;

                            // A zero salelimitamt keeps c at 1, which avoids dividing by zero and
                            // yields salelimitset once.
                            if (member.salelimitamt > decimal.Zero)
                            {
                                c = Math.Floor(billAmt / member.salelimitamt); //向下取整
                            }

                            returnAmt = c * member.salelimitset;
                        }
                        else
                        {
                            returnAmt = member.salelimitset;
                        }
                    }
                    else
                    {
                        //比例限购
                        returnAmt = Math.Round(billAmt * member.salelimitset / 100, 2);
                    }
                }
                else
                {
                    // The inline comment marks this as cannot sell. Callers must test for -99999
                    // before using the result as an amount.
                    returnAmt = -99999; //不能销售
                }
            }

            return returnAmt;
        }

        /// <summary>
        /// 充值规则赠送
        /// </summary>
        /// <param name="member">会员</param>
        /// <returns>1 有可用的充值赠送规则 -1 没有</returns>
        public int CheckReChageSendFunc(MemberInfoModel member)
        {
            // A null member skips the query and returns -1.
            if (member != null)
            {
                // Counts active recharge rules mapped to the current store, or to sid 0. Each rule
                // must be bound through t_mp_store rows with billflag 'VIPCS', apply to the
                // member's type or to type '0', have usetype other than 2, and have local "now"
                // between begintime and endtime.
                var bSql = string.Format(
                                         "select Count(*) from t_vip_recharge_scope a, t_mp_store b where a.spid ={0} and {1} and a.id=b.sbillid and b.billflag='VIPCS' and (b.sid = {3} or b.sid = 0)" +
                                         "  and (a.typeid = '{2}' or a.typeid = '0') and a.status = 1 and a.stopflag = 1 and ifnull(a.usetype,0) <> 2" +
                                         "  and datetime('now','localtime') between begintime and endtime ",
                                         CommBusiness.GetSPID(),
                                         GetShareVIPSql("a"),
                                         (member.typeid + "").Replace("'", "''"),
                                         CommBusiness.GetSID()
                                        );

                var SendCount = DbHelper.ExecuteScalar(bSql);

                // Any positive count returns 1; a null scalar or a zero count falls through to -1.
                if (SendCount != null && Convert.ToInt16(SendCount) > 0)
                {
                    return 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// 查询会员消费记录
        /// </summary>
        public BusunessResult QueryVipCardTrans(MemberInfoModel member, DateTime starttime, DateTime endtime, string inputcode, int transsid = 0)
        {
            var rsflag = false;
            var msg = "";
            var rsList = new List<VIPCardTransModel>();
            //获取网络数据
            var strSql = string.Format(
                                       "select ROW_NUMBER() OVER(ORDER BY a.id,b.id) seq,a.sid, a.spid, a.billdate, b.productcode,b.productname,b.unit,b.rrprice,b.qty,b.rramt,a.billno,b.colorname,b.sizename,b.sellprice,b.discount  " +
                                       "      from t_sale_master a with(nolock), t_sale_detail b with(nolock)" +
                                       "      where a.spid = b.spid and a.sid = b.sid and a.saleid = b.saleid " +
                                       "            and a.spid = {3} and ({4} = 0 or a.sid = {4}) " +
                                       "            and a.status > 0 and a.vipid = '{0}' " +
                                       "            and a.createtime >= '{1}' and a.createtime <= '{2}'",
                                       member.vipid?.Replace("'", "''"),
                                       starttime.ToString("yyyy-MM-dd 00:00:00"),
                                       endtime.ToString("yyyy-MM-dd 23:59:59"), CommBusiness.GetSPID(), transsid
                                      );

            if (!string.IsNullOrWhiteSpace(inputcode))
            {
                // The optional filter matches a substring of the bill number, product name or
                // product code. It is ANDed onto the base conditions.
                strSql += string.Format(" and (a.billno like '%{0}%' or b.productname like '%{0}%' or b.productcode like '%{0}%')", inputcode.Replace("'", "''"));
            }

            try
            {
                var retMsg = ClientSynBusiness.Query(strSql);

                if (!string.IsNullOrWhiteSpace(retMsg))
                {
                    var retobj = (JObject) JsonConvert.DeserializeObject(retMsg, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        rsflag = true;

                        // rsList starts as an empty list and is replaced only when data is
                        // present, so a success with no rows still returns an enumerable list.
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"] + ""))
                        {
                            rsList = JsonConvert.DeserializeObject<List<VIPCardTransModel>>(retobj["data"] + "");
                        }
                    }
                    else
                    {
                        msg = retobj["retmsg"] + "";
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
            }

            return new BusunessResult(rsflag, msg, rsList);
        }

        /// <summary>
        /// 查询会员消费记录(按商品汇总记录)
        /// </summary>
        public BusunessResult QueryVipCardTransSummary(MemberInfoModel member, DateTime starttime, DateTime endtime, string inputcode, int transsid = 0)
        {
            var rsflag = false;
            var msg = "";
            var rsList = new List<VIPCardTransModel>();
            //获取网络数据
            var strSql = string.Format(
                                       "select ROW_NUMBER() OVER(ORDER BY a.sid, b.productcode,b.productname,b.unit) seq, a.sid, b.productcode,b.productname,b.unit,max(b.rrprice) as rrprice,sum(b.qty) as qty,sum(b.rramt) as rramt, b.colorname, b.sizename" +
                                       "      from t_sale_master a with(nolock), t_sale_detail b with(nolock)" +
                                       "      where a.spid = b.spid and a.sid = b.sid and a.saleid = b.saleid " +
                                       "            and a.spid = {3} and ({4} = 0 or a.sid = {4}) " +
                                       "            and a.status > 0 and a.vipid = '{0}'" +
                                       "            and a.createtime >= '{1}' and a.createtime <= '{2}'",
                                       member.vipid?.Replace("'", "''"),
                                       starttime.ToString("yyyy-MM-dd 00:00:00"),
                                       endtime.ToString("yyyy-MM-dd 23:59:59"), CommBusiness.GetSPID(), transsid
                                      );

            if (!string.IsNullOrWhiteSpace(inputcode))
            {
                // The text filter must be appended before the GROUP BY below, because it belongs
                // to the WHERE clause.
                strSql += string.Format(" and (a.billno like '%{0}%' or b.productname like '%{0}%' or b.productcode like '%{0}%')", inputcode.Replace("'", "''"));
            }

            // The GROUP BY and ORDER BY lists must name the same non-aggregated columns as the
            // select. Adding a column to one without the others breaks the query.
            strSql += " group by a.sid, b.productcode,b.productname,b.unit,b.colorname, b.sizename";

            strSql += " order by a.sid, b.productcode,b.productname,b.unit,b.colorname, b.sizename";

            try
            {
                var retMsg = ClientSynBusiness.Query(strSql);

                if (!string.IsNullOrWhiteSpace(retMsg))
                {
                    var retobj = (JObject) JsonConvert.DeserializeObject(retMsg, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        rsflag = true;

                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"] + ""))
                        {
                            // The summed rows are deserialized into the same VIPCardTransModel
                            // used for detail rows; bill fields are simply left unset.
                            rsList = JsonConvert.DeserializeObject<List<VIPCardTransModel>>(retobj["data"] + "");
                        }
                    }
                    else
                    {
                        msg = retobj["retmsg"] + "";
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
            }

            return new BusunessResult(rsflag, msg, rsList);
        }

        /// <summary>
        /// 指定条件查询会员管理内容，以列表方式返回
        /// </summary>
        /// <param name="typeid">类型</param>
        /// <param name="code">编码</param>
        /// <returns>会员管理内容列表</returns>
        public List<T> QueryVIPByCode<T>(string typeid, string code)
        {
            // Differs from the single-argument overload in four ways: the type join does not
            // compare spid, the card id matches by substring, isvipmoney is not selected, and a
            // type filter is available.
            var sql = string.Format(
                                    "select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.salelimitamt,b.salelimitmult,b.salelimittypeflag,b.salelimitflag From t_vip_info a left join t_vip_type b " +
                                    "on a.typeid = b.typeid and b.status = 1 where a.status = 1 and a.spid ={0} and {1} " +
                                    "and (a.rfcardid like '%{2}%' or a.mobile like '%{2}%' or a.vipno like '%{2}%' or a.vipname like '%{2}%')",
                                    CommBusiness.systemParam.spid,
                                    GetShareVIPSql("a"),
                                    code?.Replace("'", "''")
                                   );

            // A blank typeid or "-1" leaves the type unfiltered; any other value must equal
            // a.typeid.
            if (!string.IsNullOrWhiteSpace(typeid) && typeid != "-1")
            {
                sql += string.Format(" and a.typeid = '{0}'", typeid.Replace("'", "''"));
            }

            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
            {
                sql += string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
            }

            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 会员批量充值
        /// </summary>
        /// <param name="vipList">会员列表</param>
        /// <param name="payway">币种</param>
        /// <param name="payamt">充值金额</param>
        /// <param name="giveamt">赠送金额</param>
        /// <param name="remark">备注</param>
        /// <param name="type">类型：1 金额 2 欠款 3 储值</param>
        /// <param name="user">会员充值操作员</param>
        /// <param name="point">充值会员积分</param>
        /// <param name="scopeid">充值规则ID</param>
        /// <returns>处理结果</returns>
        public BusunessResult MemberBatchAddMoney(List<MemberInfoModel> vipList, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt,
                                                  string remark, string billno, int type, decimal point = 0, string scopeid = "")
        {
            var bflag = false;
            var msg = "";
            // Both checks return before anything is sent, so no request is made for an empty list
            // or an unset pay type.
            if (vipList == null || vipList.Count <= 0)
            {
                return new BusunessResult(false, "会员信息无效");
            }

            if (payway == null || payway.id == 0)
            {
                return new BusunessResult(false, "请选择支付币种");
            }

            try
            {
                // The whole member list is serialized into the single "data" parameter, and the
                // server applies the recharge to all of them in one call.
                var vips = JsonConvert.SerializeObject(vipList); //会员

                // The sales name comes from the first member only. When that name is empty, the
                // operator's name is used, or "" when no operator is given.
                var salename = vipList[0].salename;

                var otherparam = new Dictionary<string, string>();
                otherparam.Add("data", vips);
                otherparam.Add("payid", payway.payid);
                otherparam.Add("payname", payway.name);
                otherparam.Add("payamt", payamt + "");
                otherparam.Add("giveamt", giveamt + "");
                otherparam.Add("memo", remark);
                otherparam.Add("saleid", user == null ? "" : user.userid);
                if (string.IsNullOrEmpty(salename))
                {
                    otherparam.Add("salename", user == null ? "" : user.name);
                }
                else
                {
                    otherparam.Add("salename", salename);
                }

                otherparam.Add("billno", billno);
                otherparam.Add("point", point + "");
                otherparam.Add("type", type + "");
                otherparam.Add("addtype", "1");
                otherparam.Add("scopeid", scopeid);
                otherparam.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                otherparam.Add("queryresulttims", "5");

                var retMsg = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/batchadd.do", otherparam, "批量充值中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(retMsg))
                {
                    var retobj = (JObject) JsonConvert.DeserializeObject(retMsg, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        bflag = true;

                        // Local changes happen only after the server reports success. Each member
                        // gets a money record and a balance increase.
                        if (payway != null)
                        {
                            foreach (var vipinfo in vipList)
                            {
                                // Example: with payamt 100 and type 2, a member whose own payamt
                                // is 30 is recorded and credited with 30. For any other type,
                                // every member gets 100.
                                var localpayamt = payamt;

                                if (type == 2)
                                {
                                    //还款是以实际额充值的
                                    localpayamt = vipinfo.payamt;
                                }

                                vipinfo.vipbillno = billno;
                                // The gift amount goes into the money record, but
                                // LocalBatchAddMoney adds only localpayamt to nowmoney. If a local
                                // write throws partway, bflag is already true, so the caller sees
                                // success with the exception text and later members are not
                                // updated locally.
                                InsertVipMoney(vipinfo, payway, 1, localpayamt, giveamt, user);

                                LocalBatchAddMoney(vipinfo.vipid, localpayamt);
                            }
                        }
                    }
                    else
                    {
                        msg = retobj["retmsg"] + "";
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
            }

            return new BusunessResult(bflag, msg);
        }

        /// <summary>
        /// Adds to the stored balance instead of overwriting it, so the local nowmoney moves by the
        /// same amount. A vipid that matches no row changes nothing.
        /// </summary>
        private void LocalBatchAddMoney(string vipid, decimal addMoney)
        {
            DbHelper.ExecuteSql(string.Format("update t_vip_info set nowmoney =  nowmoney + {0} where vipid = '{1}'", addMoney, vipid?.Replace("'", "''")));
        }

        /// <summary>
        /// 指定条件查询会员管理内容，返回第一条
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>会员信息</returns>
        public MemberInfoModel QueryVIPByCode(string code)
        {
            // Needs an exact match on mobile or vipno. The SQL has no ORDER BY, so when several
            // rows match, which one comes back first is up to the database.
            var sql = string.Format(
                                    "select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.salelimitamt,b.salelimitmult,b.salelimittypeflag,b.salelimitflag From t_vip_info a left join t_vip_type b " +
                                    "on a.typeid = b.typeid and b.status = 1 where a.status = 1 and a.spid ={0} and {1} " +
                                    "and (a.mobile = '{2}' or a.vipno = '{2}' )",
                                    CommBusiness.systemParam.spid,
                                    GetShareVIPSql("a"),
                                    code?.Replace("'", "''")
                                   );

            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
            {
                sql += string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
            }

            var list = DbHelper.ExecuteList<MemberInfoModel>(sql);

            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// 完全匹配卡，如果找到的是-停用的卡，则会尝试 - 状态为启用(正常)的，找到一张卡则返回这张卡的信息
        /// </summary>
        /// <param name="code">会员编号/手机号</param>
        /// <returns>会员信息</returns>
        public List<MemberInfoModel> QueryVIPByCodeAccurately(string code)
        {
            // The first pass ignores card status.
            var arrCard = QueryVIPByCodeAccuratelyFinal<MemberInfoModel>(code);

            //找到一张卡，并且是停用状态的，则要看有没有 启用状态的卡
            if (arrCard != null && arrCard.Count == 1 && arrCard[0].cardstatus != 1)
            {
                // Exactly one card was found and its cardstatus is not 1, so the search is
                // repeated for cards with status 1 only. Any such cards replace the single stopped
                // card. When several cards match at first, they are returned as they are, whatever
                // their status.
                var arrCardFinal = QueryVIPByCodeAccuratelyFinal<MemberInfoModel>(code, 1);

                if (arrCardFinal != null && arrCardFinal.Count > 0)
                {
                    return arrCardFinal;
                }

                return arrCard;
            }

            return arrCard;
        }

        /// <summary>
        /// 完全匹配卡，可按卡状态过滤
        /// </summary>
        /// <param name="code">会员编号/手机号</param>
        /// <param name="statusFlag">0 表示不区分状态 1.启用(正常) 3.停用</param>
        /// <returns>会员信息</returns>
        private List<T> QueryVIPByCodeAccuratelyFinal<T>(string code, int statusFlag = 0)
        {
            // Starts empty, so the self-service path still returns a list when no card reader is
            // configured and the search type branch does not run.
            var returnList = new List<T>();

            // Input is trimmed before quoting, so spaces around scanned or typed text do not block
            // an exact match. The trimmed code drives the length tests, and sqlCode goes into the
            // SQL.
            code = code?.Trim();

            var sqlCode = code?.Replace("'", "''");

            var sql = string.Format(
                                    "select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.isvipmoney as isvipmoney,b.salelimitamt,b.salelimitmult,b.salelimittypeflag,b.salelimitflag From t_vip_info a left join t_vip_type b " +
                                    "on a.typeid = b.typeid and b.status = 1 where a.status = 1 and a.spid ={0} and {1} ",
                                    CommBusiness.systemParam.spid,
                                    GetShareVIPSql("a")
                                   );

            if (CommBusiness.systemParam.StoreInfo.storevipflag == 1)
            {
                sql += string.Format(" and a.issuesid = {0}", CommBusiness.systemParam.sid);
            }

            // statusFlag 0 adds no status filter; any other value must equal cardstatus.
            if (statusFlag != 0)
            {
                sql += string.Format(" and a.cardstatus = {0}", statusFlag);
            }

            // An exact card id match is tried only when a card reader port is configured. Later
            // branches search only if this finds nothing, so a card match always wins.
            // ICReaderPort must not be null here.
            if (CommBusiness.sysCashBoxScreenParam.ICReaderPort.ToUpper() != "NONE")
            {
                //先精确卡号匹配
                returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.rfcardid = '{1}'", sql, sqlCode));
            }

            //再查询其他
            //如果是自助终端的
            if (CommBusiness.IsZMSelfService)
            {
                // On self-service terminals, VipSearchType picks the fields. "2" searches mobile
                // only, "3" searches vipno only, and anything else tries vipno first and then
                // mobile.
                if (returnList != null && returnList.Count() > 0)
                {
                    //已按卡号找到
                }
                else if (CommBusiness.systemParam.VipSearchType == "2")
                {
                    //仅按手机号搜索
                    returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.mobile = '{1}'", sql, sqlCode));
                }
                else if (CommBusiness.systemParam.VipSearchType == "3")
                {
                    //仅按会员号搜索
                    returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.vipno = '{1}'", sql, sqlCode));
                }
                else //默认为1 两个都可以搜
                {
                    returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.vipno = '{1}'", sql, sqlCode)); //重新按照会员编号查一次
                    if (returnList == null || returnList.Count() <= 0)
                    {
                        returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.mobile = '{1}'", sql, sqlCode));
                    }
                }
            }
            else
            {
                //超市前台的只有手机输入了11位才查询手机号
                if (CommBusiness.systemParam.VipMobileSearchWithVipNo == 1
                    && code.Length == 11
                )
                {
                    // At the front desk with VipMobileSearchWithVipNo set to 1, an 11-character
                    // input is tried against vipno or mobile in one query. code must not be null
                    // on this path, since its Length is read.
                    if (returnList == null || returnList.Count() <= 0)
                    {
                        returnList = DbHelper.ExecuteList<T>(string.Format("{0} and (a.vipno = '{1}' or a.mobile = '{1}')", sql, sqlCode));
                    }
                }

                // When nothing has been found, a fallback chain runs: vipno, then the tail of the
                // mobile, full mobile, name and help code. Each step runs only when every earlier
                // step came back empty.
                if (returnList == null || returnList.Count() <= 0)
                {
                    returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.vipno = '{1}'", sql, sqlCode)); //重新按照会员编号查一次

                    int queryCnt;

                    // A non-numeric or missing MobileEndNumberQueryCount falls back to matching
                    // the last 4 digits.
                    if (!int.TryParse(CommBusiness.systemParam.MobileEndNumberQueryCount, out queryCnt))
                    {
                        queryCnt = 4;
                    }

                    if (code.Length == queryCnt) //用收银录入的手机后面几位
                    {
                        if (returnList == null || returnList.Count <= 0)
                        {
                            // substr is 1-based. For input "1234" and mobile 13800001234 (length
                            // 11), the start is 11-3=8, which takes characters 8 to 11, "1234".
                            returnList = DbHelper.ExecuteList<T>(string.Format("{0} and substr(a.mobile, length(a.mobile) - {1}) = '{2}'", sql, code.Length - 1, sqlCode));
                        }
                    }

                    if (returnList == null || returnList.Count() <= 0)
                    {
                        returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.mobile = '{1}'", sql, sqlCode)); //再按照会员手机查一次

                        if (returnList == null || returnList.Count() <= 0)
                        {
                            returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.vipname = '{1}'", sql, sqlCode)); //再按照会员昵称查

                            if (returnList == null || returnList.Count() <= 0)
                            {
                                //再按助记查一次
                                returnList = DbHelper.ExecuteList<T>(string.Format("{0} and a.helpcode = '{1}'", sql, sqlCode));
                            }
                        }
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// 完全匹配卡
        /// </summary>
        /// <param name="code">卡号,编号支持手机号</param>
        /// <returns>会员信息</returns>
        public BusunessResult GetMemberInfoAccurately(string code, int searchType, string vipno = "", bool showLoading = false) //searchtype 0.全部 1.精准查卡
        {
            var rsflag = false;
            var msg = "";
            var rsList = new List<MemberInfoModel>();
            try
            {
                var ICReaderPort = 0; //端口 默认为 none

                if (CommBusiness.sysCashBoxScreenParam != null)
                {
                    // rfcardflag is 0 when the reader port is "NONE" and 1 otherwise. It stays 0
                    // when the screen parameters are absent.
                    ICReaderPort = CommBusiness.sysCashBoxScreenParam.ICReaderPort.ToUpper() == "NONE" ? 0 : 1;
                }

                // A 10-character code or vipno sets the flag to 1 even when no reader is
                // configured. The inline comments call this forcing a card swipe.
                if (!string.IsNullOrWhiteSpace(code) && code.Length == 10)
                {
                    //强制刷卡
                    ICReaderPort = 1;
                }

                if (!string.IsNullOrWhiteSpace(vipno) && vipno.Length == 10)
                {
                    //强制刷卡
                    ICReaderPort = 1;
                }

                var otherparam = new Dictionary<string, string> {{"searchtype", searchType + ""}, {"seachkey", code}, {"rfcardflag", ICReaderPort.ToString()}, {"vipno", vipno}};
                string retMsg;
                var url = Constants.SERVER_URL + "/vip/getvipinfo.do";
                // showLoading picks the request variant that shows a wait message; both variants
                // post the same parameters.
                if (showLoading)
                {
                    retMsg = ClientSynBusiness.ZMHttpRequestLoading(url, otherparam, "会员查询中，请稍后......");
                }
                else
                {
                    retMsg = ClientSynBusiness.ZMHttpRequest(url, otherparam);
                }

                if (!string.IsNullOrWhiteSpace(retMsg))
                {
                    var retobj = (JObject) (JsonConvert.DeserializeObject(retMsg, ClientSynBusiness.JsonSeriSetting));

                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        rsflag = true;

                        // An empty object "{}" is treated like missing data, because the payload
                        // is parsed as a member list.
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"] + "") && !(retobj["data"] + "").Equals("{}"))
                        {
                            rsList = JsonConvert.DeserializeObject<List<MemberInfoModel>>(retobj["data"] + "");

                            // Card count totals from otherdata are attached to the first member
                            // only, and an empty array "[]" is skipped.
                            if (retobj["otherdata"] != null && !string.IsNullOrWhiteSpace(retobj["otherdata"] + "") && (retobj["otherdata"] + "") != "[]")
                            {
                                if (rsList != null && rsList.Count > 0)
                                {
                                    rsList[0].CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(retobj["otherdata"] + "").ToList();
                                }
                            }

                            //会员信息校验过后，更改本地信息
                            if (rsList.Count() == 1)
                            {
                                var vip = rsList[0];
                                UpdateVipInfo(vip);
                            }
                        }

                        // On success, msg still takes the server's retmsg, so the caller can
                        // receive a message together with a true flag.
                        msg = retobj["retmsg"] + "";
                    }
                    else
                    {
                        msg = retobj["retmsg"] + "";
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
            }

            return new BusunessResult(rsflag, msg, rsList);
        }
    }
}
