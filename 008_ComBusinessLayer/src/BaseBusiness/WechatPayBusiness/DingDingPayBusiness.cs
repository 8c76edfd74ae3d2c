/*
 * Handles DingDing QR-code consumption in two steps that share state through static fields on
 * CommBusiness. UserCheck fetches the scanned URL. When the reply's code is "0" and its data is
 * not empty, UserCheck stores the user's id, name and mobile, and every other reply clears them.
 * UserBuy relies on a prior successful UserCheck: it reads those stored fields, adds the equipment
 * id, app secret and a signed timestamp, and posts the consumption to the configured host and
 * port. Both methods report outcomes as BusunessResult values rather than throwing.
 */
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;

namespace ComBusinessLayer.BaseBusiness.WechatPayBusiness
{
    /// <summary>
    /// 钉钉扫码消费
    /// </summary>
    public static class DingDingPayBusiness
    {
        /// <summary>
        /// 用户认证
        /// </summary>
        /// <param name="sUrlAndData">扫码得到的认证地址及参数</param>
        /// <returns></returns>
        public static BusunessResult UserCheck(string sUrlAndData)
        {
            BusunessResult result = new BusunessResult(false, "认证失败！");
            Log4NetService.NotesToFile("钉钉二维码扫码信息：" + sUrlAndData);
            try
            {
                string str = HttpUtils.DingDinghttpGet(sUrlAndData);
                JObject jo2 = new JObject();
                // The reply must be a JSON object; any other shape makes the cast throw and ends
                // in the catch.
                jo2 = (JObject)JsonConvert.DeserializeObject(str);
                Log4NetService.NotesToFile("用户认证返回信息：" + str);
                if (jo2 != null && jo2["code"] != null)
                {
                    if (jo2["code"].ToString() == "0")
                    {
                        if (jo2["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(jo2["data"].ToString()))
                            {
                                JObject jo = new JObject();
                                // The data node is itself serialized JSON text and is parsed a
                                // second time. A missing userId, name or mobile key throws, and
                                // the catch reports it as a failed check.
                                jo = (JObject)JsonConvert.DeserializeObject(jo2["data"].ToString());
                                CommBusiness.dingdinguserId = jo["userId"].ToString();
                                CommBusiness.dingdingname = jo["name"].ToString();
                                CommBusiness.dingdingmobile = jo["mobile"].ToString();
                                result = new BusunessResult(true, "用户认证成功！");
                            }
                            else
                            {
                                //错误 CommBusiness.dingdinguserId CommBusiness.dingdingname CommBusiness.dingdingmobile赋为空
                                CommBusiness.dingdinguserId = "";
                                CommBusiness.dingdingname = "";
                                CommBusiness.dingdingmobile = "";
                                result = new BusunessResult(false, "用户认证失败！");
                            }
                        }
                        else
                        {
                            CommBusiness.dingdinguserId = "";
                            CommBusiness.dingdingname = "";
                            CommBusiness.dingdingmobile = "";
                            result = new BusunessResult(false, "返回数据无data节点！");
                        }
                    }
                    else
                    {
                        // A non-zero code clears the stored user so that a later UserBuy is
                        // refused, and the server's msg text is preferred over the generic
                        // message.
                        CommBusiness.dingdinguserId = "";
                        CommBusiness.dingdingname = "";
                        CommBusiness.dingdingmobile = "";
                        if (jo2["msg"] != null)
                        {
                            result = new BusunessResult(false, jo2["msg"].ToString());
                        }
                        else
                        {
                            result = new BusunessResult(false, "返回数据异常！");
                        }
                    }
                }
                else
                {
                    CommBusiness.dingdinguserId = "";
                    CommBusiness.dingdingname = "";
                    CommBusiness.dingdingmobile = "";
                    result = new BusunessResult(false, "用户认证失败！");
                }
            }
            catch
            {
                // An exception leaves the stored user fields as they were before this call.
                result = new BusunessResult(false, "用户认证失败！");
            }
            return result;
        }

        /// <summary>
        /// 支付请求 
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="sSaleTotal"></param>
        /// <returns></returns>
        public static BusunessResult UserBuy(string billno, string sSaleTotal)
        { 
            BusunessResult result = new BusunessResult(false, "消费失败！");
            string sign = "";
            // The timestamp is taken once so that the signature and the timestamp field carry the
            // same value.
            string timestamp = CommBusiness.GetTimeStamp();
            try
            {
                // Without a user id from a prior successful UserCheck, no request is sent.
                if (string.IsNullOrWhiteSpace(CommBusiness.dingdinguserId))
                {
                    result = new BusunessResult(false, "用户ID为空！");
                }
                else
                {
                    JObject jo = new JObject();
                    jo["userId"] = CommBusiness.dingdinguserId;
                    jo["name"] = CommBusiness.dingdingname;
                    jo["mobile"] = CommBusiness.dingdingmobile;
                    jo["consumeNo"] = billno;
                    jo["equipmentId"] = CommBusiness.dingdingequipmentId;
                    jo["appSecret"] = CommBusiness.dingdingappSecret;
                    jo["consumeMoney"] = sSaleTotal;
                    // consumeType is sent as the number 1, while consumeMoney keeps the caller's
                    // string unchanged.
                    jo["consumeType"] = 1;
                    jo["consumeTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    jo["timestamp"] = timestamp;
                    // The signature is the lowercased MD5 result of the app secret, a '#' and the
                    // timestamp. The same sign and timestamp go both in the body and in the query
                    // string.
                    sign = EncryptionUtils.Md5(CommBusiness.dingdingappSecret + "#" + timestamp).ToLower();
                    jo["sign"] = sign;
                    string sJson = "";
                    sJson = jo.ToString();
                    // The log copy is a deep clone with appSecret removed, so the request body
                    // sent below still carries the secret.
                    JObject logJo = (JObject)jo.DeepClone();
                    logJo.Remove("appSecret");
                    Log4NetService.NotesToFile("用户消费提交的内容：" + logJo.ToString());
                       
                    // The endpoint is built from the stored DingDing IP and port over plain HTTP,
                    // and sJson is posted as the raw body.
                    string str = HttpUtils.HttpPostRaw("http://" + CommBusiness.dingdingIP + ":" + CommBusiness.dingdingPort
                        + "/consume.aspx?sign=" + sign + "&timestamp=" + timestamp, sJson);

                    Log4NetService.NotesToFile("用户消费返回信息：" + str);
                    JObject jo2 = new JObject();
                    jo2 = (JObject)JsonConvert.DeserializeObject(str);
                    if (jo2 != null && jo2["code"] != null)
                    {
                        if (jo2["code"].ToString() == "0")
                        {
                            result = new BusunessResult(true, "支付成功！");
                        }
                        else
                        {
                            // Failure text comes from the message key here, whereas UserCheck
                            // reads msg.
                            if (jo2["message"] != null)
                            {
                                result = new BusunessResult(false, jo2["message"].ToString());
                            }
                            else
                            {
                                result = new BusunessResult(false, "支付失败！");
                            }
                        }
                    }
                    else
                    {
                        result = new BusunessResult(false, "支付失败！");
                    }
                }
            }
            catch
            {
                // Network, parse and cast failures all collapse into the same generic
                // payment-failed result.
                result = new BusunessResult(false, "支付失败！");
            }
            return result;
        }
    }
}
