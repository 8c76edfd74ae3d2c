using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Text;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 聚合支付网关的 JSON 调用：地址取参数表（sid 0，code = 平台名 + "PayURL"，优支付、建行终端等也按此取地址），
    /// 请求 {"method":…,"merchant_id":…,"terminal_sn":…,…}，应答 {"code":"0","msg":"","data":{…}}。
    /// data 中 status：0 支付中，2 成功，8 失败（同 EnumLeShuaQStatus）。
    /// </summary>
    internal static class PayGatewayHelper
    {
        public static string GetGatewayURL(string platform, string defaultURL = "")
        {
            string url = DBBusiness.ParamBusiness.GetParameter(0, platform + "PayURL", "").value;
            return string.IsNullOrWhiteSpace(url) ? defaultURL : url;
        }

        public static PaymentResult Post(string platform, string method, JObject body, int timeoutSeconds = 30)
        {
            PaymentResult result = new PaymentResult { Success = false, Message = "" };
            string url = GetGatewayURL(platform);
            if (string.IsNullOrWhiteSpace(url))
            {
                result.Message = "未设置" + platform + "支付地址";
                result.IsConnectServerFail = true;
                return result;
            }
            body["method"] = method;
            body["merchant_id"] = CommBusiness.systemParam != null && CommBusiness.systemParam.StoreInfo != null ? CommBusiness.systemParam.StoreInfo.vendorcode : "";
            body["terminal_sn"] = CommBusiness.GetMachTerminalSNLeshua();
            body["sign"] = EncryptionUtilsSign(body);
            return PostJson(url.TrimEnd('/') + "/" + method, body.ToString(Formatting.None), null, timeoutSeconds, result, platform + " " + method, jo =>
            {
                JObject d = jo["data"] as JObject ?? new JObject();
                result.Success = jo["code"] != null && jo["code"].ToString() == "0";
                result.Message = jo["msg"] == null ? "" : jo["msg"].ToString();
                result.ResultDetails = d.ToString(Formatting.None);
                result.PaymentNo = (string)d["sn"];
                result.OrderNo = (string)d["client_sn"];
                result.ClientSN = (string)d["client_sn"];
                result.Amount = (string)d["amount"];
                result.QrCode = (string)d["qr_code"];
                result.PayWay = (string)d["payway"];
                result.Status = (string)d["status"];
                int status;
                if (int.TryParse(result.Status, out status))
                {
                    result.LeShuaOrderStatus = status;
                }
                return result;
            });
        }

        /// <summary>
        /// POST JSON（authorization 不为空时放在请求头 Authorization），应答交给 read；网络异常、出错记在 result 上并写日志
        /// </summary>
        public static PaymentResult PostJson(string url, string json, string authorization, int timeoutSeconds, PaymentResult result, string logName, Func<JObject, PaymentResult> read)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(json);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                if (!string.IsNullOrEmpty(authorization))
                {
                    request.Headers.Add("Authorization", authorization);
                }
                request.Timeout = timeoutSeconds * 1000;
                request.ContentLength = data.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return read(JObject.Parse(reader.ReadToEnd()));
                }
            }
            catch (WebException ex)
            {
                result.IsWebException = true;
                result.IsConnectServerFail = ex.Status == WebExceptionStatus.ConnectFailure || ex.Status == WebExceptionStatus.NameResolutionFailure;
                result.Message = ex.Message;
            }
            catch (Exception ex)
            {
                result.IsException = true;
                result.Message = ex.Message;
            }
            Log4NetService.NotesToFile(logName + " 失败：" + result.Message);
            return result;
        }

        /// <summary>
        /// 签名：按键名排序的 k=v& 串加 key=终端密钥，MD5 大写（同 BYPayBusiness.GetSign）
        /// </summary>
        private static string EncryptionUtilsSign(JObject body)
        {
            StringBuilder sb = new StringBuilder();
            foreach (JProperty p in body.Properties().Where(c => c.Name != "sign").OrderBy(c => c.Name, StringComparer.Ordinal))
            {
                sb.Append(p.Name).Append('=').Append(p.Value.ToString()).Append('&');
            }
            sb.Append("key=").Append(CommBusiness.GetMachTerminalKeyLeshua());
            return SeviceLayer.InterfaceService.EncryptionUtils.Md5(sb.ToString()).ToUpper();
        }

        /// <summary>
        /// 商户订单号：终端号 + 时间 + 随机数
        /// </summary>
        public static string NewClientSN()
        {
            return CommBusiness.GetMachNo() + DateTime.Now.ToString("yyyyMMddHHmmssfff") + CommBusiness.GetRandomCode(3);
        }
    }
}
