/*
 * Sends member-card payments, payment reversals and member lookups to the server's jk-card
 * endpoints as key/value dictionaries. Each JSON reply is parsed and the outcome is wrapped in a
 * BusunessResult holding a success flag, an error text and, for lookups, member data. Pay and
 * reversal post to the same pay.do endpoint; a reversal differs by sending a negative amount. When
 * a payment call gets no reply or throws, OneCardMemberPay starts OneCardMemberUnPay on a
 * background thread with the same member, payment and bill values, so a charge with an unknown
 * outcome gets reversed. Both lookups share getVipInfo.do and differ only in searchtype.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 聚客一卡通-会员管理的实现
    /// </summary>
    public class JKCardMemberBusiness : IJKCardMemberBusiness
    {

        /// <summary>
        /// 聚客一卡通会员扣款
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="payid"></param>
        /// <param name="payname"></param>
        /// <param name="payamt"></param>
        /// <param name="billno"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public BusunessResult OneCardMemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, string billno, string remark = "")
        {
            // bressult stays false unless the server reports success; exinfo then carries the
            // server's retmsg or an exception message.
            bool bressult = false;
            string exinfo = "";
            // Set only when the outcome is unknown (empty reply or any exception) and triggers the
            // automatic reversal below; a parsed reply that reports failure does not set it.
            bool bHttpTimeOut = false;
            try
            {
                // TimeOfDay is a TimeSpan, so this formats hours, minutes, seconds and
                // milliseconds with no separators, e.g. 14:05:09.123 becomes "140509123".
                string dTime = DateTime.Now.TimeOfDay.ToString("hhmmssfff");
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("vipid", vipid);
                dict.Add("vipno", vipno);
                dict.Add("payid", payid);
                dict.Add("payname", payname);
                // Operator fields come from the logged-in user held in CommBusiness.systemParam,
                // which must already be loaded or this throws and falls into the reversal path.
                dict.Add("saleid", CommBusiness.systemParam.SysUserModel.userid);
                dict.Add("salename", CommBusiness.systemParam.SysUserModel.name);
                dict.Add("billno", billno);
                dict.Add("payamt", payamt.ToString());
                // Memo is the trimmed store name, "消费" and the time stamp, plus ",remark" when a
                // remark is given; e.g. store "A", the time above and remark "x" give
                // "A消费140509123,x".
                string tmpMemo = CommBusiness.systemParam.StoreInfo.name.Trim() + "消费" + dTime;
                if (!string.IsNullOrWhiteSpace(remark))
                {
                    tmpMemo = tmpMemo + "," + remark;
                }
                dict.Add("memo", tmpMemo);
                dict.Add("queryresultid", ClientSynBusiness.GetSynQueryResultID());
                dict.Add("queryresulttims", "10");//结果尝试次数
                //发送请求
                string res = ClientSynBusiness.ZMHttpRequestLoading(Constants.SERVER_URL + "/jk-card/pay.do", dict, "会员扣款中，请耐心等待......");
                // An empty or whitespace reply is treated as a timeout rather than a failure,
                // because the charge may still have gone through.
                if (!string.IsNullOrWhiteSpace(res))
                {
                    JObject jobject = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobject))
                    {
                        bressult = true;
                    }
                    else
                    {
                        // If the reply has no retmsg, the indexer yields null and ToString throws;
                        // the catch then marks the call as a timeout and a reversal is sent.
                        exinfo = jobject["retmsg"].ToString();
                    }
                }
                else
                {
                    //返回空代表请求超时
                    bHttpTimeOut = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including a reply that fails to parse as a JSON object,
                // counts as an unknown outcome.
                exinfo = ex.Message;
                //请求异常，自动取消付款
                bHttpTimeOut = true;
            }
            //接口调用异常，返回空；自动取消付费
            if (bHttpTimeOut)
            {
                Log4NetService.NotesToFile("聚客一卡通会员付款接口返回空或异常，自动取消会员付款");
                // The reversal runs on its own background thread, so this method returns at once
                // with a false result and does not wait for it; its outcome is only written to the
                // log by OneCardMemberUnPay.
                Thread thread = new Thread(() =>
                {
                    OneCardMemberUnPay(vipid, vipno, payid, payname, payamt, billno);
                });
                // The apartment state has to be set before Start, or the call throws.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
            // After a timeout exinfo may be empty, so callers see failure with no message.
            return new BusunessResult(bressult, exinfo);
        }

        /// <summary>
        /// 聚客一卡通会员取消付款
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="payid"></param>
        /// <param name="payname"></param>
        /// <param name="payamt"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public BusunessResult OneCardMemberUnPay(string vipid, string vipno, string payid, string payname, decimal payamt, string billno)
        {
            // Builds the same request as a payment, minus the queryresult fields, and sends it
            // with ZMHttpRequest and Constants.UpdateDataTimeOut instead of the loading variant.
            bool bressult = false;
            string exinfo = "";
            try
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("vipid", vipid);
                dict.Add("vipno", vipno);
                dict.Add("payid", payid);
                dict.Add("payname", payname);
                dict.Add("saleid", CommBusiness.systemParam.SysUserModel.userid);
                dict.Add("salename", CommBusiness.systemParam.SysUserModel.name);
                // Forces the amount negative whatever sign the caller passes: 25.50 and -25.50
                // both become -25.50.
                dict.Add("payamt", (Math.Abs(payamt) * (-1)).ToString());
                dict.Add("billno", billno);
                // Memo is the store name and "退款" with no time stamp.
                string tmpMemo = CommBusiness.systemParam.StoreInfo.name.Trim() + "退款";
                dict.Add("memo", tmpMemo);
                //发送请求
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/jk-card/pay.do", dict, Constants.UpdateDataTimeOut);
                // An empty reply leaves the result false with an empty message, and nothing
                // retries.
                if (!string.IsNullOrWhiteSpace(res))
                {
                    JObject jobject = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobject))
                    {
                        bressult = true;
                    }
                    else
                    {
                        exinfo = jobject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                exinfo = ex.Message;
            }
            // Every outcome is logged with bill and member number, since the result is discarded
            // when this runs from the payment's reversal thread.
            if (bressult)
            {
                Log4NetService.NotesToFile(billno + "聚客一卡通会员[" + vipno + "]取消付款 成功 ");
            }
            else
            {
                Log4NetService.NotesToFile(billno + "聚客一卡通会员[" + vipno + "]取消付款 失败 " + exinfo);
            }

            return new BusunessResult(bressult, exinfo);

        }


        /// <summary>
        /// 获取聚客一卡通会员记录 （手机号码/会员号/账号）
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetOneCardMemberList(string code)
        {
            // searchtype "2" asks getVipInfo.do for all members matching the code.
            bool bressult = false;
            string exinfo = "";
            List<MemberInfoModel> lsResult = new List<MemberInfoModel>();
            try
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("cond", code);
                dict.Add("searchtype", "2");//查询会员列表
                //发送请求
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/jk-card/getVipInfo.do", dict);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    JObject jobject = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobject))
                    {
                        // Success is set before the data is read, so a success reply with no data
                        // returns true with an empty list.
                        bressult = true;
                        if (jobject["data"] != null && !string.IsNullOrWhiteSpace(jobject["data"].ToString()))
                        {
                            lsResult = JsonConvert.DeserializeObject<List<MemberInfoModel>>(jobject["data"].ToString());
                        }
                    }
                    else
                    {
                        exinfo = jobject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                exinfo = ex.Message;
            }
            // The list is returned as the payload even on failure, where it is empty.
            return new BusunessResult(bressult, exinfo, lsResult);
        }



        /// <summary>
        /// 查找一卡通会员详细信息
        /// </summary>
        /// <param name="vipid"></param>
        /// <returns></returns>
        public BusunessResult GetOneCardMemberInfo(string vipid)
        {
            // searchtype "1" asks getVipInfo.do for the detail of one member, still returned as a
            // JSON list.
            bool bressult = false;
            string exinfo = "";
            MemberInfoModel memberinfo = null;
            try
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("cond", vipid);
                dict.Add("searchtype", "1");//查询会员详细
                //发送请求
                string res = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/jk-card/getVipInfo.do", dict);
                if (!string.IsNullOrWhiteSpace(res))
                {
                    JObject jobject = (JObject)JsonConvert.DeserializeObject(res, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jobject))
                    {
                        if (jobject["data"] != null && !string.IsNullOrWhiteSpace(jobject["data"].ToString()))
                        {
                            List<MemberInfoModel> tmpList = JsonConvert.DeserializeObject<List<MemberInfoModel>>(jobject["data"].ToString());
                            // Success requires exactly one match: zero or two members give false
                            // with an empty message and a null member.
                            if (tmpList != null && tmpList.Count() == 1)
                            {
                                bressult = true;
                                memberinfo = tmpList[0];
                            }
                        }
                    }
                    else
                    {
                        exinfo = jobject["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                exinfo = ex.Message;
            }
            return new BusunessResult(bressult, exinfo, memberinfo);
        }






    }
}
