/*
 * Member operations that either call the back-end server over HTTP or read the local SQLite
 * tables. The server calls share one pattern. Each builds a string dictionary of form values and
 * sends it through ClientSynBusiness, where ZMHttpRequestLoading shows a waiting text and
 * ZMHttpRequest does not. It parses the reply as a JObject, lets ClientSynBusiness.isSuccess
 * decide the outcome, and takes retmsg as the message on failure. Those methods catch every
 * exception and return it as a BusunessResult with flag false and the exception text, so callers
 * check the flag instead of catching. The local queries build SQL with string.Format, passing text
 * values through EscapeSqlText and splicing in the GetShareVIPSql condition. VipDaySendCoupons is
 * the only method that moves work to a background task, which then calls MemberVipDaySendCoupons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using System.Windows;
using System.Collections.ObjectModel;
using SeviceLayer;
using System.Data.SQLite;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class MemberBusiness : IMemberBusiness
    {
        /// <summary>
        /// Sends the refund of the member card-count items in returnData to
        /// /vip/refundnum_230206.do and returns the member model as the result data. The request
        /// carries no payment: payid, payname, saleid and salename are empty and payamt is "0". An
        /// empty or whitespace reply leaves flag false and msg empty, so the caller gets a failure
        /// with no message.
        /// </summary>
        public BusunessResult MemberRefundNum230206(MemberInfoModel model, List<Dictionary<string, string>> returnData, string billno, string remark)
        {
            bool flag = false;
            string msg = "";

            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }

            try
            {
                string returnDataStr = "";
                // A null returnData is sent as an empty string rather than as the JSON text null.
                if (returnData != null)
                {
                    returnDataStr = JsonConvert.SerializeObject(returnData);
                }
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("data", returnDataStr);
                param.Add("vipid", model.vipid);
                param.Add("vipno", model.vipno);
                param.Add("payid", "");
                param.Add("payname", "");
                param.Add("payamt", "0");
                param.Add("saleid", "");
                param.Add("salename", "");
                param.Add("billno", billno);
                param.Add("remark", remark);
                // The refund, card-list and batch-point calls send a fresh id from
                // GetSynQueryResultID with the fixed value "5"; the label calls in this file do
                // not send these two fields.
                param.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                param.Add("queryresulttims", "5");

                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/refundnum_230206.do", param, "会员次卡套餐退货中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultInfo))
                    {
                        flag = true;
                    }
                    else
                    {
                        // If the reply has no retmsg, the indexer yields null and ToString throws;
                        // the catch below then puts the exception text into msg.
                        msg = resultInfo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(flag, msg, model);
        }

        /// <summary>
        /// Reads the member's price for one product and spec from t_vip_price within the current
        /// spid and the GetShareVIPSql scope, returning 0 when ExecuteScalar gives null. A blank
        /// specid is written as '' and compared with ifnull(specid,''). For example, specid " " and
        /// specid null both select the row whose specid is NULL or empty.
        /// </summary>
        private decimal GetLastVipPrice(MemberInfoModel member, t_sale_detail_Model detail)
        {
            decimal vipPrice = 0;
            string sqlvipprice = string.Format(
                        @"select price from t_vip_price where spid = {0} and {1} and vipid = '{2}' and productid = '{3}' and ifnull(specid,'') = '{4}'",
                        CommBusiness.GetSPID(), GetShareVIPSql(), EscapeSqlText(member.vipid), EscapeSqlText(detail.productid), string.IsNullOrWhiteSpace(detail.specid) ? "" : EscapeSqlText(detail.specid));
            object priceObj = DbHelper.ExecuteScalar(sqlvipprice);
            if (priceObj != null)
            {
                vipPrice = Convert.ToDecimal(priceObj);
            }
            return vipPrice;
        }
        /// <summary>
        /// Doubles every single quote so the value fits inside a '...' SQL literal, e.g. a'b
        /// becomes a''b. Null stays null, which string.Format writes as an empty string, so a null
        /// id is compared against ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        ///  获取会员次卡列表
        /// </summary>
        /// <param name="vipid">会员卡无</param>
        /// <param name="returnflag"> false 正常的次卡信息(有效次数大于0) true退货查询用，返回的次卡信息包括所有的退货卡</param>
        /// <returns></returns>
        public BusunessResult GetBatchCardNumList(string vipid, bool returnflag = false)
        {
            // Fetches the member's card-count items from /vip/getBatchCardList. The result data is
            // an ObservableCollection that is empty rather than null when the call fails or the
            // reply carries no data.
            bool flag = false;
            string msg = "";
            ObservableCollection<t_vip_cardnum_total_Model> list = new ObservableCollection<t_vip_cardnum_total_Model>();
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("vipid", vipid);
                param.Add("zero", returnflag ? "1" : "0");
                param.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                param.Add("queryresulttims", "5");

                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/getBatchCardList", param, "获取会员次卡项目中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultInfo))
                    {
                        flag = true;
                        // flag is already true here, so a success reply with missing or blank data
                        // gives true with an empty list.
                        if (resultInfo["data"] != null && !string.IsNullOrWhiteSpace(resultInfo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<ObservableCollection<t_vip_cardnum_total_Model>>(resultInfo["data"].ToString());
                        }
                    }
                    else
                    {
                        msg = resultInfo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(flag, msg, list);
        }
        /// <summary>
        /// 退货校验会员次卡
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult MemberRefundCardNumCheck(MemberInfoModel model, List<Dictionary<string, string>> returnData)
        {
            // Asks /vip/checkCardTime.do whether the card-count refund in returnData is allowed.
            // It sends the same data, vipid and vipno fields as MemberRefundNum230206, but no bill
            // number, remark or payment fields. Unlike that method it returns no data object, only
            // flag and msg.
            bool flag = false;
            string msg = "";

            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }

            try
            {
                string returnDataStr = "";
                if (returnData != null)
                {
                    returnDataStr = JsonConvert.SerializeObject(returnData);
                }
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("data", returnDataStr);
                param.Add("vipid", model.vipid);
                param.Add("vipno", model.vipno);
                param.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                param.Add("queryresulttims", "5");

                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/checkCardTime.do", param, "会员退次卡检查中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultInfo))
                    {
                        flag = true;
                    }
                    else
                    {
                        msg = resultInfo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(flag, msg);
        }
        /// <summary>
        /// 更新预存消费上传标志
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="status"></param>
        public void UpdateVipMoneyStatus(string billid, int status)
        {
            // Only billid is bound as a parameter; status and the spid and sid from CommBusiness
            // are formatted into the SQL as numbers, limiting the update to the current spid and
            // sid. The bool from ExecuteSql is discarded, so the caller is not told whether any
            // row changed.
            SQLiteParameter[] parms = { new SQLiteParameter("@billid", billid) };
            DbHelper.ExecuteSql(string.Format(@"update t_vip_money_detail_pc set status = {0} where spid = {1} and sid = {2} and billid = @billid",
                    status, CommBusiness.GetSPID(), CommBusiness.GetSID()), parms);
        }
        /// <summary>
        /// 批量积分冲减
        /// </summary>
        /// <param name="vipList">冲减名单列表</param>
        /// <param name="point">积分</param>
        /// <param name="remark">备注</param>
        /// <param name="billno">单号</param>
        /// <param name="type"> 1=其它流失积分 去掉1 </param>
        public BusunessResult MemberBatchPoint(List<MemberInfoModel> vipList, decimal point, string remark, string billno, int type)
        {
            // Applies one point adjustment to all members in vipList through /vip/batchpoint.do.
            // The whole list is serialized as JSON under data, and the same point, memo, billno
            // and type apply to each member. A null or empty list fails before any request is
            // sent.
            bool flag = false;
            string msg = "";
            if (vipList == null || vipList.Count <= 0)
            {
                return new BusunessResult(false, "会员信息无效");
            }
            try
            {
                string vipStr = JsonConvert.SerializeObject(vipList);

                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("data", vipStr);
                param.Add("memo", remark);
                param.Add("billno", billno);
                // decimal.ToString() formats with the current culture, so the decimal separator in
                // point follows the machine's settings.
                param.Add("point", point.ToString());
                param.Add("type", type.ToString());
                param.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                param.Add("queryresulttims", "5");

                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/batchpoint.do", param, "批量积分冲减中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultInfo))
                    {
                        flag = true;
                    }
                    else
                    {
                        msg = resultInfo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(flag, msg);
        }
        #region 会员日 2021-03-11
        /// <summary>
        /// 会员消费金额超过会员等级设置的限额 送券
        /// </summary>
        /// <param name="memberInfo"></param>
        /// <param name="vipTypeInfo"></param>
        /// <param name="saleAmt"></param>
        /// <returns></returns>
        public BusunessResult MemberVipDaySendCoupons(MemberInfoModel memberInfo, t_vip_type_Model vipTypeInfo, decimal saleAmt)
        {
            // Posts one member's sale amount and the member type's vipday settings to
            // /vip/vipday/sendCoupons.do through ZMHttpRequest, so no waiting text is shown. A
            // null memberInfo or vipTypeInfo throws inside the try and comes back as flag false
            // with the exception text.
            bool flag = false;
            string msg = "";
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("typeid", memberInfo.typeid);
                param.Add("vipid", memberInfo.vipid);
                param.Add("vipdayprecouflag", vipTypeInfo.vipdayprecouflag.ToString());
                param.Add("vipdaysaleamt", vipTypeInfo.vipdaysaleamt.ToString());
                param.Add("amt", saleAmt.ToString());

                string result = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/vip/vipday/sendCoupons.do", param);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultInfo))
                    {
                        flag = true;
                    }
                    else
                    {
                        msg = resultInfo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(flag, msg);
        }
        /// <summary>
        /// 会员消费金额超过会员等级设置的限额 送券
        /// </summary>
        /// <param name="master"></param>
        public void VipDaySendCoupons(t_sale_master_Model master)
        {
            // No work is done for a missing bill, a zero or negative amount, a sale without a
            // member, or a day on which IsMemberDay is false.
            if (master == null || master.amt <= 0 || string.IsNullOrWhiteSpace(master.vipid))
            {
                return;
            }
            if (!IsMemberDay())
            {
                return;
            }
            // The rest runs on a task that is not awaited, so the caller returns at once and the
            // BusunessResult from MemberVipDaySendCoupons is dropped; lookup problems are only
            // written to the log.
            Task.Factory.StartNew(() =>
            {
                var memberInfo = QueryVIP<MemberInfoModel>(master.vipid);
                // Member and type come from local queries, and an id of 0 counts as not found.
                if (memberInfo == null || memberInfo.id == 0)
                {
                    Log4NetService.NotesToFile("单据:[" + master.billno + "] 会员日消费送券异常，master.vipid=" + master.vipid + " 前台找不到此会员信息");
                    return;
                }
                var vipTypeInfo = QueryMemberType<t_vip_type_Model>(memberInfo.typeid);
                if (vipTypeInfo == null || vipTypeInfo.id == 0)
                {
                    Log4NetService.NotesToFile("单据:[" + master.billno + "] 会员日消费送券异常，member.typeid=" + memberInfo.typeid + " 前台找不到此会员类别");
                    return;
                }
                // Coupons are requested only when the type sets a positive threshold and the bill
                // amount is strictly above it. With vipdaysaleamt 100, amt 100 sends nothing and
                // amt 100.5 sends. A threshold of 0 never sends.
                if (vipTypeInfo.vipdaysaleamt > 0 && master.amt > vipTypeInfo.vipdaysaleamt)
                {
                    MemberVipDaySendCoupons(memberInfo, vipTypeInfo, master.amt);
                }
            });
        }
        #endregion
        #region 会员标签 2021-07-31
        /// <summary>
        /// Reads the active (status &gt; 0) labels of type 1 from the local t_vip_label_set for the
        /// current spid and GetShareVIPSql scope, ordered by code. The spid here comes from
        /// CommBusiness.systemParam rather than GetSPID.
        /// </summary>
        public List<t_vip_label_set_Model> QueryVipLabelSet()
        {
            return DbHelper.ExecuteList<t_vip_label_set_Model>
                (string.Format(@"select * from t_vip_label_set where spid = {0} and {1} and status > 0 and type = 1 order by code ",
                CommBusiness.systemParam.spid.ToString(), GetShareVIPSql()));
        }
        /// <summary>
        /// 获取会员标签列表
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetMemberLabelSetList(MemberInfoModel memberInfo)
        {
            // Reads the labels set on one member from /vip/getVipLabelList.do and, like
            // GetBatchCardNumList, returns an empty list rather than null when nothing comes back.
            // A null memberInfo throws inside the try and is reported as a failure.
            bool flag = false;
            string msg = "";
            List<t_vip_label_set_Model> list = new List<t_vip_label_set_Model>();
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("vipid", memberInfo.vipid);
                param.Add("vipno", memberInfo.vipno);

                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/getVipLabelList.do", param, "获取会员标签中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultInfo))
                    {
                        flag = true;
                        if (resultInfo["data"] != null && !string.IsNullOrWhiteSpace(resultInfo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_vip_label_set_Model>>(resultInfo["data"].ToString());
                        }
                    }
                    else
                    {
                        msg = resultInfo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(flag, msg, list);
        }
        public BusunessResult SetMemberLabelSetList(MemberInfoModel memberInfo, List<t_vip_label_set_Model> list)
        {
            bool flag = false;
            string msg = "";
            try
            {
                // Only code and name of each label are posted, as a JSON array under rules. For
                // example, two labels give [{"code":"A","name":"x"},{"code":"B","name":"y"}] and
                // an empty list sends []. A null list throws in the foreach and ends as flag
                // false.
                List<Dictionary<string, string>> postdatalist = new List<Dictionary<string, string>>();
                foreach (var labelset in list)
                {
                    Dictionary<string, string> postitem = new Dictionary<string, string>();
                    postitem.Add("code", labelset.code);
                    postitem.Add("name", labelset.name);
                    postdatalist.Add(postitem);
                }
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("vipid", memberInfo.vipid);
                param.Add("vipno", memberInfo.vipno);
                param.Add("rules", JsonConvert.SerializeObject(postdatalist));

                string result = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/vip/setVipLabel.do", param, "设置会员标签中，请耐心等待......");
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject resultInfo = (JObject)JsonConvert.DeserializeObject(result, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resultInfo))
                    {
                        flag = true;
                    }
                    else
                    {
                        msg = resultInfo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            // The input list is returned as data whether or not the server accepted it.
            return new BusunessResult(flag, msg, list);
        }
        /// <summary>
        /// Reads the active row of t_vip_type_producttype for one member type and product type in
        /// the current spid and GetShareVIPSql scope; both ids are escaped before being quoted.
        /// </summary>
        public t_vip_type_producttype_Model QueryVipTypeProductTypeDiscountDto(string typeid, string producttypeid)
        {
            return DbHelper.ExecuteObject<t_vip_type_producttype_Model>(string.Format(
                @"select * From t_vip_type_producttype where spid ={0} and {1} and viptypeid = '{2}' and producttypeid = '{3}' and status > 0 ",
                    CommBusiness.systemParam.spid, GetShareVIPSql(), EscapeSqlText(typeid), EscapeSqlText(producttypeid)));
        }
        #endregion
    }
}
