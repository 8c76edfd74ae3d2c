using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// HTTP 请求帮助类：各接口的 GET/POST，返回应答正文（UTF-8）。
    /// 服务器返回错误状态时返回其错误正文；连不上、超时等没有应答时记日志并返回""。
    /// timeout 单位为秒。
    /// </summary>
    public class HttpUtils
    {
        /// <summary>
        /// 值>0时，访问 HTTPS 启用 TLS1.2（参数 HttpUseSecurityProtocol）
        /// </summary>
        public static int UseSecurityProtocolFlag { get; set; }

        private const string JsonContentType = "application/json;charset=utf-8";
        private const string FormContentType = "application/x-www-form-urlencoded;charset=utf-8";

        /// <summary>
        /// 发送请求并读取应答
        /// </summary>
        private static string Send(string url, string method, string contentType, string body, IDictionary<string, string> headers, int timeout)
        {
            try
            {
                if (UseSecurityProtocolFlag > 0)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                if (timeout > 0)
                {
                    request.Timeout = timeout * 1000;
                    request.ReadWriteTimeout = timeout * 1000;
                }
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> kv in headers)
                    {
                        request.Headers[kv.Key] = kv.Value;
                    }
                }
                if (method != "GET")
                {
                    byte[] data = Encoding.UTF8.GetBytes(body ?? "");
                    request.ContentType = contentType;
                    request.ContentLength = data.Length;
                    using (Stream reqStream = request.GetRequestStream())
                    {
                        reqStream.Write(data, 0, data.Length);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return ReadBody(response);
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse errResponse = ex.Response as HttpWebResponse;
                if (errResponse != null)
                {
                    using (errResponse)
                    {
                        Log4NetService.NotesToFile("HttpUtils请求" + url + "返回错误：" + (int)errResponse.StatusCode + " " + errResponse.StatusDescription);
                        return ReadBody(errResponse);
                    }
                }
                Log4NetService.NotesToFile("HttpUtils请求" + url + "发生异常：" + ex.Message);
                return "";
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("HttpUtils请求" + url + "发生异常：" + ex.Message);
                return "";
            }
        }

        private static string ReadBody(HttpWebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 表单编码 key1=value1&amp;key2=value2
        /// </summary>
        private static string BuildForm(IEnumerable<KeyValuePair<string, string>> form)
        {
            if (form == null)
            {
                return "";
            }
            return string.Join("&", form.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value ?? "")));
        }

        /// <summary>
        /// 表单提交（keys/values 一一对应），isGet 为 true 时以 GET 查询串发送
        /// </summary>
        public static string request(string url, string[] keys, string[] values, int timeout, bool isGet)
        {
            List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < keys.Length; i++)
            {
                form.Add(new KeyValuePair<string, string>(keys[i], values[i]));
            }
            if (isGet)
            {
                return Send(url + (url.Contains("?") ? "&" : "?") + BuildForm(form), "GET", null, null, null, timeout);
            }
            return Send(url, "POST", FormContentType, BuildForm(form), null, timeout);
        }

        /// <summary>
        /// 表单提交
        /// </summary>
        public static string httpPost(string url, Dictionary<string, string> dic, int timeout)
        {
            return Send(url, "POST", FormContentType, BuildForm(dic), null, timeout);
        }

        /// <summary>
        /// 带请求头的 JSON 提交（data 序列化为 JSON 对象）
        /// </summary>
        public static string httpPost(string url, IDictionary<string, string> header, IDictionary<string, string> data, int timeout)
        {
            return Send(url, "POST", JsonContentType, JsonConvert.SerializeObject(data), header, timeout);
        }

        /// <summary>
        /// 提交文本内容，contentType 为空时按 JSON；token 不为空时放在请求头 token 中
        /// </summary>
        public static string httpPost(string url, string content, string contentType, string token, int timeout)
        {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(token))
            {
                headers.Add("token", token);
            }
            return Send(url, "POST", string.IsNullOrEmpty(contentType) ? JsonContentType : contentType, content, headers, timeout);
        }

        /// <summary>
        /// 提交 JSON 原文
        /// </summary>
        public static string HttpPostRaw(string url, string body)
        {
            return Send(url, "POST", JsonContentType, body, null, 30);
        }

        public static string postByJson(string url, string json, int timeout)
        {
            return Send(url, "POST", JsonContentType, json, null, timeout);
        }

        /// <summary>
        /// 乐天支付：JSON 提交，wait 为等待秒数
        /// </summary>
        public static string LeTianHttpPost(string url, string data, int wait)
        {
            return Send(url, "POST", JsonContentType, data, null, wait);
        }

        /// <summary>
        /// 正元支付：bPostJson 为"1"时提交 JSON 报文，否则以表单提交参数
        /// </summary>
        public static string ZhengYuanHttpPostRaw(string url, string message, Dictionary<string, string> para, string bPostJson)
        {
            if (bPostJson == "1")
            {
                return Send(url, "POST", JsonContentType, message, null, 30);
            }
            return Send(url, "POST", FormContentType, BuildForm(para), null, 30);
        }

        public static string ZhengYuanhttpGet(string url)
        {
            return Send(url, "GET", null, null, null, 30);
        }

        public static string DingDinghttpGet(string url)
        {
            return Send(url, "GET", null, null, null, 30);
        }

        public static string ZhiKonghttpGet(string url)
        {
            return Send(url, "GET", null, null, null, 30);
        }

        /// <summary>
        /// 智控电子价签：JSON 提交，token 不为空时放在请求头 token 中
        /// </summary>
        public static string ZhiKonghttpPost(string url, string json, string token)
        {
            return httpPost(url, json, JsonContentType, token, 30);
        }

        public static string BaoZiHttpPost(string url, string json)
        {
            return Send(url, "POST", JsonContentType, json, null, 30);
        }

        /// <summary>
        /// 易捷通电子价签：请求头带 account 与 sign
        /// </summary>
        public static string httpPostYiJieTong(string url, string content, string contentType, string account, string sign)
        {
            Dictionary<string, string> headers = new Dictionary<string, string>
            {
                { "account", account },
                { "sign", sign }
            };
            return Send(url, "POST", contentType, content, headers, 30);
        }

        /// <summary>
        /// 带请求头的表单请求；method 为 GET 时参数放在查询串
        /// </summary>
        public static string ymhttpPost(string url, Dictionary<string, string> dic, IDictionary<string, string> headers, string method, int timeout)
        {
            if (method == "GET")
            {
                string query = BuildForm(dic);
                return Send(query == "" ? url : url + (url.Contains("?") ? "&" : "?") + query, "GET", null, null, headers, timeout);
            }
            return Send(url, method, FormContentType, BuildForm(dic), headers, timeout);
        }
    }
}
