/*
 * Computes how far a member's points can pay for a sale, and wraps the server calls for member
 * point deduction, downgrade, sign-in and top-up rule lookup. GetMemberPointAmt first writes a
 * point rate onto every sale detail. GetUsePointByMoney and the list overload of
 * GetMemberPointLimitAmt then read those rates, so it has to run before them on the same list.
 * CommBusiness.systemParam.VipPointCashFullSet switches both calculations between proportional
 * deduction and deduction in whole blocks of usepoints. The HTTP methods all post form fields,
 * parse the JSON reply and return a BusunessResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using ElecGetWeight;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 会员相关业务
    /// </summary>
    public partial class MemberBusiness : IMemberBusiness
    {
        /// <summary>
        /// 获取会员积分抵现金额
        /// </summary>
        /// <param name="member">会员</param>
        /// <param name="memberType">会员类型</param>
        /// <param name="detailList">要算的明细列表</param>
        /// <returns></returns>
        public BusunessResult GetMemberPointAmt(MemberInfoModel member,t_vip_type_Model memberType,List<t_sale_detail_Model> detailList)
        {
            // reducePoint and reduceAmt add up across all lines and come back as a two-element
            // array of points and money; both stay 0 when no line qualifies.
            String strErr = "";
            Decimal reducePoint = 0;
            Decimal reduceAmt = 0;

            Decimal usePointRatio = 0;
            Decimal usePoint = 0;
            Decimal usePointToMoney = 0;
            usePoint = memberType.usepoints;
            usePointToMoney = memberType.usepointtomoney;
            // A zero usepointtomoney leaves the member-type ratio at 0, so lines without a
            // product-type rate drop out at the ratio > 0 filter below.
            if (usePointToMoney != 0)
            {
                // The ratio is points per unit of money; 100 points for 1.00 gives 100, rounded to
                // 6 decimals.
                usePointRatio = Math.Round(usePoint / usePointToMoney, 6);
            }
            foreach (var item in detailList) {
                // Per-line copies, so a product-type rate applied to one line does not carry over
                // to the next.
                Decimal tempUsePointRatio = usePointRatio, tempUsePoint = usePoint,tempUsePointToMoney = usePointToMoney;
                String strUsePointType = "";
                // Reset first, so gifted, zero-amount and no-point lines keep ratio 0 and are
                // filtered out below.
                item.usepointratio = 0;
                if (item.presentflag != 2 && item.rramt != 0)//未赠送且金额不为0
                {
                    // A null product type means the member-type rate from above is used unchanged.
                    var prodType = DBBusiness.ProductBusiness.QueryTypesMemberPointAmt(item.typeid);
                    if (prodType != null) {
                        if (prodType.usepointflag == 0)
                        {
                            //无积分商品不计算积分
                            continue;
                        }
                        // The product-type rate replaces the member-type rate only when both parts
                        // are positive; otherwise usepointtypeid stays empty.
                        if (prodType.usepoints > 0 && prodType.usepointtomoney > 0) {
                            tempUsePointRatio = Math.Round(prodType.usepoints / prodType.usepointtomoney, 6);
                            tempUsePoint = prodType.usepoints;
                            tempUsePointToMoney = prodType.usepointtomoney;
                            strUsePointType = prodType.typeid;
                        }
                    }
                    
                    item.usepointratio = tempUsePointRatio;
                    item.usepoints = tempUsePoint;
                    item.usepointtomoney = tempUsePointToMoney;
                    // usepointtypeid is the grouping key in block mode, so all lines on the
                    // member-type rate share the empty key.
                    item.usepointtypeid = strUsePointType; 
                }
            }
            var detailCount = detailList.Where(c => c.usepointratio > 0).Count();
            if (detailCount <= 0)
                return new BusunessResult(false, "当前订单无参与积分抵现的商品", new object[] { reducePoint, reduceAmt });
            // Lines are taken lowest ratio first, where the fewest points buy one unit of money.
            List<t_sale_detail_Model> detailList1 = detailList.FindAll(c => c.usepointratio > 0).OrderBy(c => c.usepointratio).ToList();
            // Working balance of the member's points, reduced as each line or group is paid.
            Decimal memberPointNum = member.nowpoint;

            // "1" selects block mode, where points are mostly redeemed only in whole multiples of
            // usepoints for usepointtomoney.
            if (CommBusiness.systemParam.VipPointCashFullSet == "1")
            {
                // Lines in one group got identical rate fields above, so Max just picks that
                // shared value while Sum merges the amounts.
                var detailList2 = detailList1.GroupBy(c => c.usepointtypeid).Select(c => {
                    return new t_sale_detail_Model() {
                        usepointtypeid = c.Key,
                        rramt = c.Sum(t=>t.rramt),
                        usepointratio = c.Max(t=>t.usepointratio),
                        usepoints = c.Max(t=>t.usepoints),
                        usepointtomoney = c.Max(t=>t.usepointtomoney)
                    };
                }).OrderBy(c => c.usepointratio).ToList();
                foreach (var item in detailList2)
                {
                    // A group worth less than one block is deducted proportionally instead, as in
                    // the non-block branch.
                    if (item.rramt < item.usepointtomoney) {
                        Decimal usePointByDetail;
                        usePointByDetail = 0;
                        // Points needed to cover the whole group; an amount of 0.50 at ratio 100
                        // needs 50 points.
                        Decimal RRAmtTemp = Math.Round(item.rramt * item.usepointratio, 2);
                        //详情里的积分足够，则使用的积分等于会员所有积分
                        if (memberPointNum <= RRAmtTemp)
                        {
                            // Remaining points are turned into money and the loop stops; 30 points
                            // at ratio 100 give 0.30.
                            usePointByDetail = Math.Round(memberPointNum / item.usepointratio, 2);
                            reduceAmt += usePointByDetail;
                            reducePoint += memberPointNum;
                            break;
                        }
                        //商品积分不够
                        usePointByDetail = item.rramt;
                        // The points cover the whole group, so its full amount is deducted and the
                        // loop goes on with what is left.
                        reduceAmt += usePointByDetail;
                        reducePoint += RRAmtTemp;
                        memberPointNum -= RRAmtTemp;
                        continue;
                    }
                    else if (memberPointNum >= item.usepoints)
                    {
                        // The cast truncates to whole blocks; 250 points with usepoints 100 give 2
                        // blocks, which at usepointtomoney 1 are worth 2.00.
                        int MutNum = (Int32)(memberPointNum / item.usepoints);
                        Decimal MutMoney = Math.Round(MutNum * item.usepointtomoney, 2);
                        // When even all blocks do not reach the group amount, every affordable
                        // block is used.
                        if(item.rramt>MutMoney){
                            //金额大于积分转现金
                            Decimal MutPoint = MutNum * item.usepoints;
                            reduceAmt += MutMoney;
                            reducePoint += MutPoint;
                            memberPointNum -= MutPoint;
                            continue;
                        } else {
                            // Otherwise the smallest block count that reaches the amount is taken.
                            // For an amount of 1.50 at 1.00 per block, i = 2 gives 2.00 and 200
                            // points, so the deduction can exceed the group amount. i = MutNum
                            // always qualifies here, so the loop always ends in a deduction.
                            for (int i = 1; i <= MutNum; i++)
                            {
                                MutMoney = Math.Round(i * item.usepointtomoney, 2);
                                //循环实现最大积分抵现比例下的会员积分最大抵现
                                if (MutMoney >= item.rramt)
                                {
                                    Decimal MutPoint = i * item.usepoints;
                                    reduceAmt += MutMoney;
                                    reducePoint += MutPoint;
                                    memberPointNum -= MutPoint;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Proportional mode works line by line in ratio order, without grouping.
                foreach (t_sale_detail_Model item in detailList1)
                {
                    Decimal usePointByDetail;
                    usePointByDetail = 0;
                    Decimal RRAmtTemp = Math.Round(item.rramt * item.usepointratio, 2);
                    //详情里的积分足够，则使用的积分等于会员所有积分
                    if (memberPointNum <= RRAmtTemp)
                    {
                        // Same as block mode: leftover points become money at this line's ratio,
                        // and deduction stops.
                        usePointByDetail = Math.Round(memberPointNum / item.usepointratio, 2);
                        reduceAmt += usePointByDetail;
                        reducePoint += memberPointNum;
                        break;
                    }

                    //商品积分不够，直接抵扣最大积分
                    usePointByDetail = item.rramt;
                    reduceAmt += usePointByDetail;
                    reducePoint += RRAmtTemp;
                    memberPointNum -= RRAmtTemp;
                }
            }
            // strErr is always empty on this path.
            return new BusunessResult(true, strErr, new object[] { reducePoint, reduceAmt });
        }

        /// <summary>
        /// 计算使用的积分金额(根据几个商品的商品金额计算积分金额)
        /// </summary>
        /// <param name="member">会员</param>
        /// <param name="money">金额</param>
        /// <param name="detailList">详情列表</param>
        /// <returns></returns>
        public BusunessResult GetUsePointByMoney(MemberInfoModel member, Decimal money, List<t_sale_detail_Model> detailList)
        {
            // RRamt is only added to in block mode and stays 0 in proportional mode.
            Decimal reducePoint = 0;
            Decimal RRamt = 0;
            // Relies on the usepointratio values written by GetMemberPointAmt.
            var detailList1 = detailList.Where(c => c.usepointratio > 0).Count();
            if (detailList1 <= 0)
                return new BusunessResult(false, "当前订单无参与积分抵现的商品", new object[] { 0,money });
            List<t_sale_detail_Model> detailList2 = detailList.FindAll(c => c.usepointratio > 0).OrderBy(c => c.usepointratio).ToList();

            if (CommBusiness.systemParam.VipPointCashFullSet == "1")
            {
                // Same grouping and lowest-ratio-first order as in GetMemberPointAmt.
                var detailList3 = detailList2.GroupBy(c => c.usepointtypeid).Select(c => {
                    return new t_sale_detail_Model()
                    {
                        usepointtypeid = c.Key,
                        rramt = c.Sum(t => t.rramt),
                        usepointratio = c.Max(t => t.usepointratio),
                        usepoints = c.Max(t => t.usepoints),
                        usepointtomoney = c.Max(t => t.usepointtomoney)
                    };
                }).OrderBy(c => c.usepointratio).ToList();
                foreach (var item in detailList3)
                {
                    if (item.rramt <= 0)
                        continue;
                    // Less money than one block is converted proportionally; 0.50 at ratio 100
                    // needs 50 points.
                    if (money < item.usepointtomoney)
                    {
                        if (money <= item.rramt)
                        {
                            reducePoint += Math.Round(money * item.usepointratio, 2);
                            RRamt += money;
                            break;
                        }
                        // money covers this whole group, so the group's points are added and the
                        // rest carries on to the next group.
                        reducePoint += Math.Round(item.rramt * item.usepointratio, 2);
                        RRamt += item.rramt;
                        money -= item.rramt;
                    }
                    else
                    {
                        if (money <= item.rramt)
                        {
                            // Only whole blocks count. With money 2.50, blocks of 1.00 and 100
                            // points give 200 points and RRamt 2.00. money is not reduced before
                            // the break, so the returned money still includes this group's share.
                            int pointMut = (int)(money / item.usepointtomoney);
                            reducePoint += pointMut * item.usepoints;
                            RRamt += pointMut * item.usepointtomoney;
                            break;
                        }
                        // The group amount is converted in whole blocks, but money is reduced by
                        // the full group amount.
                        int pointMut2 = (int)(item.rramt / item.usepointtomoney);
                        reducePoint += pointMut2 * item.usepoints;
                        RRamt += pointMut2 * item.usepointtomoney;
                        money -= item.rramt;
                    }
                }
            }
            else
            {
                
                // The ratio check below skips any unrated line; the filter above already removed
                // them.
                foreach (t_sale_detail_Model item in detailList2)
                {
                    if (item.usepointratio <= 0)
                        continue;
                    if (money <= item.rramt)
                    {
                        // The loop stops with money unchanged, so the returned money is what was
                        // left before this line.
                        reducePoint += Math.Round(money * item.usepointratio, 2);
                        break;
                    }
                    reducePoint += Math.Round(item.rramt * item.usepointratio, 2);
                    money -= item.rramt;
                }
            }
            // Returns points, remaining money and, in block mode only, the money value of the
            // blocks used.
            return new BusunessResult(true, "", new object[] { reducePoint, money, RRamt });
        }

        /// <summary>
        /// 会员积分抵现
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <param name="point">积分</param>
        /// <param name="billno">单号</param>
        /// <returns></returns>
        public BusunessResult MemberReducePoint(String vipid, String point, String billno)
        {
            Boolean blnOK = false;
            String strErr = "";
            try
            {
                // Form fields sent to the server; the keys are the names the endpoint reads.
                Dictionary<String, String> parms = new Dictionary<string, string>();
                parms.Add("vipid", vipid);
                parms.Add("voucherPoint", point);
                parms.Add("billno", billno);
                // The query result id and the count of 5 are passed for the server's result
                // polling.
                parms.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                parms.Add("queryresulttims", "5"); //轮询的次数
                // This request variant also takes a waiting message.
                var strBackJson = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/vipReducePoint.do", parms, "会员积分抵现中，请耐心等待......");
                // An empty reply leaves the result false with an empty error text.
                if (!String.IsNullOrWhiteSpace(strBackJson))
                {
                    // A reply with no retmsg makes the indexer return null, and the exception
                    // handler below then supplies the message.
                    JObject returnJson = (JObject)JsonConvert.DeserializeObject(strBackJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(returnJson)) { blnOK = true; }
                    else { strErr = returnJson["retmsg"].ToString(); }
                }
            }
            catch (Exception e) {
                // Every failure, including a network error or bad JSON, becomes a false result
                // carrying the exception message.
                strErr = e.Message;
            }
            return new BusunessResult(blnOK, strErr);
        }

        /// <summary>
        /// 会员自动降级
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <param name="typeid">类型</param>
        /// <param name="payamt">交易额</param>
        /// <returns></returns>
        public BusunessResult MemberAutoDowngrade(String vipid, String typeid, decimal payamt)
        {
            Boolean blnOK = false;
            String strErr = "";
            try
            {
                Dictionary<String, String> parms = new Dictionary<string, string>();
                parms.Add("vipid", vipid);
                parms.Add("typeid", typeid);
                // decimal.ToString() formats with the current culture.
                parms.Add("payamt", payamt.ToString());
                // Unlike MemberReducePoint, this uses the plain request call with no waiting
                // message.
                var strBackJson = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/vipAutoDowngrade.do", parms);
                if (!String.IsNullOrWhiteSpace(strBackJson))
                {
                    JObject returnJson = (JObject)JsonConvert.DeserializeObject(strBackJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(returnJson)) { blnOK = true; }
                    else { strErr = returnJson["retmsg"].ToString(); }
                }
            }
            catch (Exception e)
            {
                strErr = e.Message;
            }
            return new BusunessResult(blnOK, strErr);
        }

        /// <summary>
        /// 查询会员更多属性设置
        /// </summary>
        /// <returns></returns>
        public List<t_vip_info_more_set_Model> QueryVipMoreSet()
        {
            // Filters rows by the current spid and the shared-member clause from GetShareVIPSql,
            // keeps status > 0 and coltype = 1, and orders them by isort. The values are formatted
            // straight into the SQL text.
            return DbHelper.ExecuteList<t_vip_info_more_set_Model>(
                String.Format("select * from t_vip_info_more_set where spid = {0} and {1} and status > 0 and coltype = 1 order by isort ",
                CommBusiness.systemParam.spid.ToString(),GetShareVIPSql(""))
                );
        }

        /// <summary>
        /// 获取会员积分抵现金额的上限
        /// </summary>
        /// <param name="typeModel">会员类型</param>
        /// <param name="billAmt">小票总金额</param>
        /// <returns></returns>
        public decimal GetMemberPointLimitAmt(t_vip_type_Model typeModel, decimal billAmt)
        {
            // -1 means the member type has no complete limit setting; all three settings must be
            // set for a limit.
            Decimal limitAmt = -1;
            if (typeModel.usepointlimittype != 0 && typeModel.usepointlimitamt > 0 && typeModel.usepointlimitset > 0)
            {
                if (typeModel.usepointlimittype == 1)
                {
                    // Type 1 gives a fixed amount per full step. A bill of 250 with step 100 and
                    // 10 per step gives (int)2.5 = 2, so 20.00.
                    limitAmt = Math.Round((Int32)(billAmt / typeModel.usepointlimitamt) * typeModel.usepointlimitset, 2);
                }
                else
                {
                    // Any other nonzero type is a percentage; 250 at 10 gives 25.00.
                    limitAmt = Math.Round(billAmt * typeModel.usepointlimitset / 100, 2);
                }
            }
            return limitAmt;
        }


        /// <summary>
        /// 获取会员积分抵现金额的上限
        /// </summary>
        /// <param name="typeModel">会员类型</param>
        /// <param name="list">商品列表</param>
        /// <returns></returns>
        public Decimal GetMemberPointLimitAmt(t_vip_type_Model typeModel, List<t_sale_detail_Model> list)
        {
            // This overload returns 0 rather than -1 when no line has a point rate.
            if (!list.Any(c => c.usepointratio != 0))
                return 0;
            // Grouped by product typeid, not usepointtypeid, so each product type gets one limit
            // over its summed amount.
            var detailList1 = list.Where(c => c.usepointratio != 0).ToList().GroupBy(c => c.typeid).Select(c => {
                return new t_sale_detail_Model()
                {
                    typeid = c.Key,
                    rramt = c.Sum(t => t.rramt),
                    usepointratio = c.Max(t => t.usepointratio)
                };
            }).OrderBy(c => c.usepointratio).ToList();

            ProductDBBusiness productdb = new ProductDBBusiness();
            Decimal typemoney = 0;
            Decimal limitAmt = 0;
            foreach (var item in detailList1)
            {
                //小票商品一类算一次积分上限
                var tyepmodel = productdb.QueryTypesMemberPointAmt(item.typeid);
                // A product type with its own complete limit setting is handled here; the rest add
                // their amount to typemoney for the member-type limit.
                if (tyepmodel != null && tyepmodel.usepointlimittype != 0 && tyepmodel.usepointlimitamt > 0 && tyepmodel.usepointlimitset > 0)
                {
                    // A configured product type whose total is below its step amount adds nothing
                    // and is not pooled into typemoney either.
                    if (item.rramt >= tyepmodel.usepointlimitamt)
                    {
                        if (tyepmodel.usepointlimittype == 1)
                        {
                            // Same step rule as the bill overload; 320 with step 100 and 5 per
                            // step gives 15.00.
                            limitAmt += Math.Round((Int32)(item.rramt / tyepmodel.usepointlimitamt) * tyepmodel.usepointlimitset, 2);
                        }
                        else
                        {
                            limitAmt += Math.Round(item.rramt * tyepmodel.usepointlimitset / 100, 2);
                        }
                    }
                }
                else {
                    typemoney += item.rramt;
                }
            }
            //会员类型积分上限
            if (typeModel.usepointlimittype != 0 && typeModel.usepointlimitamt > 0 && typeModel.usepointlimitset > 0 && typemoney > 0 && typemoney >= typeModel.usepointlimitamt)
            {
                if (typeModel.usepointlimittype == 1)
                {
                    limitAmt += Math.Round((Int32)(typemoney / typeModel.usepointlimitamt) * typeModel.usepointlimitset, 2);
                }
                else
                {
                    // A percentage limit on the pool; 80 at 10 gives 8.00.
                    limitAmt += Math.Round(typemoney * typeModel.usepointlimitset / 100, 2);
                }
            }
            return limitAmt;
        }

        /// <summary>
        /// 会员签到记录查询
        /// </summary>
        /// <param name="vipid">会员id</param>
        /// <param name="starttime">开始日期</param>
        /// <param name="endtime">结束日期</param>
        /// <returns></returns>
        public BusunessResult GetMemberSignInFlow(String vipid, String starttime, String endtime)
        {
            Boolean blnOK = false;
            String strErr = "";
            // The data can stay null even when the call succeeds, if the reply has no data.
            List<MemberSignInResultModel> dataList = null;
            try
            {
                Dictionary<String, String> parms = new Dictionary<string, string>();
                parms.Add("vipid",vipid);
                parms.Add("starttime", starttime);
                parms.Add("endtime", endtime);
                var strBackJson = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/signInflow.do", parms);
                if (!String.IsNullOrWhiteSpace(strBackJson))
                {
                    JObject returnJson = (JObject)JsonConvert.DeserializeObject(strBackJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(returnJson))
                    {
                        blnOK = true;
                        if (returnJson["data"] != null && !String.IsNullOrWhiteSpace(returnJson["data"].ToString()))
                        {
                            // Returns the records' data as a list of MemberSignInResultModel.
                            dataList = JsonConvert.DeserializeObject<List<MemberSignInResultModel>>(returnJson["data"].ToString());
                        }
                    }
                    else { strErr = returnJson["retmsg"].ToString(); }
                }
            }
            catch (Exception e)
            {
                strErr = e.Message;
            }
            return new BusunessResult(blnOK, strErr, dataList);
        }

        /// <summary>
        /// 会员签到
        /// </summary>
        /// <param name="member">会员</param>
        /// <param name="signDate">签到时间</param>
        /// <param name="signinpoint">签到赠送的积分</param>
        /// <returns></returns>
        public BusunessResult MemberSignIn(MemberInfoModel member, DateTime signDate, String signinpoint)
        {
            Boolean blnOK = false;
            String strErr = "";
            try
            {
                Dictionary<String, String> parms = new Dictionary<string, string>();
                parms.Add("vipid", member.vipid);
                parms.Add("vipno", member.vipno);
                parms.Add("vipname", member.vipname);
                // The time is sent as a 24-hour text with seconds.
                parms.Add("signintime", signDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // The sign-in type is always sent as "2".
                parms.Add("signintype", "2");
                parms.Add("signinpoint", signinpoint);
                // The waiting message passed to the request is empty.
                var strBackJson = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/signIn.do", parms,"");
                if (!String.IsNullOrWhiteSpace(strBackJson))
                {
                    JObject returnJson = (JObject)JsonConvert.DeserializeObject(strBackJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(returnJson)) { blnOK = true; }
                    else { strErr = returnJson["retmsg"].ToString(); }
                }
            }
            catch (Exception e)
            {
                strErr = e.Message;
            }
            return new BusunessResult(blnOK, strErr);
        }

        /// <summary>
        /// 会员充值查询
        /// </summary>
        /// <param name="typeid">会员类型</param>
        /// <param name="amt">充值金额</param>
        /// <param name="vipid">会员ID</param>
        /// <returns></returns>
        public BusunessResult QueryAddOneCard(String typeid, Decimal amt, String vipid)
        {
            // The result array always holds giveamt, rechargpoint, rechargelaterecordid and
            // rechargeflag in that order, with 0, 0, "" and 0 as defaults.
            Boolean blnOK = false; String strErr = "";
            Decimal giveamt = 0;
            Decimal rechargpoint = 0;
            String rechargelaterecordid = "";
            int rechargeflag = 0;
            // A blank typeid returns at once, without a server call.
            if (string.IsNullOrWhiteSpace(typeid)) {
                return new BusunessResult(false, "会员类别id无效", new object[] { giveamt, rechargpoint, rechargelaterecordid, rechargeflag });
            }
            try
            {
                Dictionary<String, String> parms = new Dictionary<string, string>();
                parms.Add("typeid", typeid);
                parms.Add("amt", amt.ToString());
                parms.Add("vipid", vipid);
                // Store account, key and store code come from the system settings and go with
                // every call to this endpoint.
                parms.Add("account", CommBusiness.systemParam.ccsaccount);
                parms.Add("ccskey", CommBusiness.systemParam.ccskey);
                parms.Add("storecode", CommBusiness.systemParam.ccscode);
                var strBackJson = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/onecard/api/queryVipRule.do", parms);
                if (!String.IsNullOrWhiteSpace(strBackJson))
                {
                    JObject returnJson = (JObject)JsonConvert.DeserializeObject(strBackJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(returnJson))
                    {
                        // blnOK is already true here, so a conversion failure in the fields below
                        // returns true with the exception message set. Fields parsed before the
                        // failure keep their values.
                        blnOK = true;
                        if (returnJson["data"] != null && !String.IsNullOrWhiteSpace(returnJson["data"].ToString()))
                        {
                            // data is read as text and parsed again into its own object, so that
                            // the named fields can be read from it.
                            JObject temp = (JObject)JsonConvert.DeserializeObject(returnJson["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            if (temp["giveamt"] != null && !String.IsNullOrWhiteSpace(temp["giveamt"].ToString())){
                                // Each field is optional; a missing or blank field keeps its
                                // default. Convert.ToDecimal uses the current culture.
                                giveamt = Convert.ToDecimal(temp["giveamt"].ToString());
                            }
                            if (temp["rechargpoint"] != null && !String.IsNullOrWhiteSpace(temp["rechargpoint"].ToString()))
                            {
                                rechargpoint = Convert.ToDecimal(temp["rechargpoint"].ToString());
                            }
                            if (temp["id"] != null && !String.IsNullOrWhiteSpace(temp["id"].ToString()))
                            {
                                rechargelaterecordid = temp["id"].ToString();
                            }
                            if (temp["rechargeflag"] != null && !String.IsNullOrWhiteSpace(temp["rechargeflag"].ToString()))
                            {
                                // A rechargeflag that is not a whole number throws, and the
                                // handler below catches it.
                                rechargeflag = Convert.ToInt32(temp["rechargeflag"].ToString());
                            }
                        }
                    }
                    else { strErr = returnJson["retmsg"].ToString(); }
                }
            }
            catch (Exception e)
            {
                strErr = e.Message;
            }
            return new BusunessResult(blnOK, strErr, new object[] { giveamt, rechargpoint, rechargelaterecordid, rechargeflag });
        }

        /// <summary>
        /// 会员自动降级(一码付)
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <param name="typeid">类型</param>
        /// <param name="payamt">交易额</param>
        /// <returns></returns>
        public BusunessResult MemberAutoDowngradeOneCard(String vipid, String typeid, decimal payamt)
        {
            Boolean blnOK = false;
            String strErr = "";
            try
            {
                Dictionary<String, String> parms = new Dictionary<string, string>();
                parms.Add("vipid", vipid);
                parms.Add("typeid", typeid);
                // Same fields as MemberAutoDowngrade, plus the store credentials needed by this
                // endpoint.
                parms.Add("payamt", payamt.ToString());
                parms.Add("account", CommBusiness.systemParam.ccsaccount);
                parms.Add("ccskey", CommBusiness.systemParam.ccskey);
                parms.Add("storecode", CommBusiness.systemParam.ccscode);
                // Same reply handling as MemberAutoDowngrade: an empty reply gives false with no
                // message.
                var strBackJson = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/onecard/api/vipAutoDowngrade.do", parms);
                if (!String.IsNullOrWhiteSpace(strBackJson))
                {
                    JObject returnJson = (JObject)JsonConvert.DeserializeObject(strBackJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(returnJson)) { blnOK = true; }
                    else { strErr = returnJson["retmsg"].ToString(); }
                }
            }
            catch (Exception e)
            {
                strErr = e.Message;
            }
            return new BusunessResult(blnOK, strErr);
        }



    }
}
