/*
 * Talks to the YM payment gateway for a scanned member payment. Pay turns the scanned JSON into a
 * YMPayModel, signs nonce, app id and timestamp with HMAC-SHA1 through GetSign and Sign, and posts
 * device, store and amount fields to the scanCodePayment endpoint. PayQuery and YMReturnOrder
 * reuse that nonce as the order key and send signed GET requests to the result and refund
 * endpoints. Every call takes its base address from GetUrl, logs the request and reply, and treats
 * a reply code of "200" as success. The two loading helpers run a post behind a waiting dialog
 * that appears only when the reply takes longer than a short wait.
 */
using Models.DBModels;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ComBusinessLayer.BaseBusiness.WechatPayBusiness
{
    /// <summary>
    /// Static-only; AppId and secretKey are public static fields shared by every call, so changing
    /// them changes every later signature.
    /// </summary>
    public class YMPayBusiness
    {
        public static string AppId= "YOUR_APP_ID";
        public static string secretKey = "YOUR_SECRET_KEY";
        public static string TestYMPayURI = "https://test-app-site.ymxinxi.com.cn/api/front/externapp";
        public static string FormalYMPayURI = "https://app-site.ymxinxi.com.cn/api/front/externapp";

        /// <summary>
        /// Precedence: the configured gateway address, then the test address when
        /// CommBusiness.IsTestVersion is set, otherwise the formal address.
        /// </summary>
        private static string GetUrl()
        {
            //参数 YMPayURL 有值时取参数
            string url = PayGatewayHelper.GetGatewayURL("YM");
            if (!string.IsNullOrWhiteSpace(url))
            {
                return url;
            }
            if (CommBusiness.IsTestVersion)
            {
                return TestYMPayURI;
            }
            else
            {
                return FormalYMPayURI;
            }
        }

        public static PaymentResult Pay(string paystring,string tradeMoney, System.Collections.ObjectModel.ObservableCollection<t_sale_detail_Model> detailList)
        {
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";
            try
            {
                // A null detailList throws here, and the catch returns a failed result with the
                // exception message; names are joined with commas, e.g. "Tea,Bread".
                var productlist = detailList.Select(i => i.productname).ToList();
                string productString = string.Join(",", productlist);

                // paystring is the scanned JSON; its nonce and timestamp are signed exactly as
                // given and sent in the headers, so both sides hash the same text.
                YMPayModel sourcedata = JsonConvert.DeserializeObject<YMPayModel>(paystring);
                string Signature = GetSign(secretKey, sourcedata.nonce, AppId, sourcedata.timestamp);

                Dictionary<string, string> dicheader = new Dictionary<string, string>();
                dicheader.Add("AppId", AppId);
                dicheader.Add("Timestamp", sourcedata.timestamp);
                dicheader.Add("Nonce", sourcedata.nonce);
                dicheader.Add("Signature", Signature);

                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                // Body fields come from the machine and store settings in CommBusiness; deviceType
                // is a fixed label.
                dicParam.Add("deviceId", CommBusiness.MachNo);
                dicParam.Add("deviceIp", CommBusiness.RefreshExternalIPAddress());
                dicParam.Add("deviceName", CommBusiness.systemParam.StoreInfo.name);
                dicParam.Add("deviceType", "PC收银机");
                dicParam.Add("mark", productString);
                dicParam.Add("phone", sourcedata.phone);
                dicParam.Add("storeId", CommBusiness.systemParam.StoreInfo.code);
                dicParam.Add("discount", sourcedata.discount.ToString());
                // tradeMoney is sent exactly as the caller formatted it, with no unit conversion.
                dicParam.Add("tradeMoney", tradeMoney);



                // The copy feeds only the log line below.
                Dictionary<string, string> sourcedicParam = new Dictionary<string, string>(dicParam);

                var URI = GetUrl() + "/scanCodePayment";
                Log4NetService.NotesToFile("调用调用YMPayBusiness.PayBarcode【URI=" + URI + " " + GetSourceParm(sourcedicParam) + "】");

                string strResult = "";
                // Self-service mode posts directly with no loading dialog; otherwise
                // YMHttpRequestLoading may show one while waiting.
                if (CommBusiness.IsZMSelfService)
                {
                    strResult = HttpUtils.ymhttpPost(URI, dicParam, dicheader, "POST", 30);
                }
                else
                {
                    strResult = YMHttpRequestLoading(URI, dicParam, Constants.AliPayingWarning, dicheader, 30);
                }

                Log4NetService.NotesToFile("YMPayBusiness.PayBarcode返回【" + strResult + "】");
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    dynamic data = JsonConvert.DeserializeObject(strResult);
                    // Success needs the code text to equal "200", and LeShuaOrderStatus 2 marks
                    // the payment as paid. message is read unconditionally, so a reply without it
                    // throws and lands in the catch with Success still false.
                    if (data["code"]?.ToString() == "200")
                    {
                        result.Success = true;
                        result.LeShuaOrderStatus = 2;
                    }
                    result.Message = data["message"].ToString();
                    // The scanned nonce becomes the order, check and payment number, and it is the
                    // key PayQuery and YMReturnOrder take.
                    result.OrderNo = sourcedata.nonce;
                    result.ClientSNCheck = sourcedata.nonce;
                    result.PaymentNo = sourcedata.nonce;
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                Log4NetService.NotesToFile("云铭付支付异常" + ex.Message);
            }
            return result;
        }

        public static PaymentResult PayQuery(string nonce)
        {
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";

            YMPayModel sourcedata = new YMPayModel();
            // The signing timestamp is today's local date in yyyy-MM-dd form, and the headers
            // below carry no Timestamp entry, only AppId, Nonce and Signature.
            sourcedata.timestamp = DateTime.Now.ToString("yyyy-MM-dd");
            string Signature = GetSign(secretKey, nonce, AppId, sourcedata.timestamp);

            Dictionary<string, string> dicheader = new Dictionary<string, string>();
            dicheader.Add("AppId", AppId);
            dicheader.Add("Nonce", nonce);
            dicheader.Add("Signature", Signature);

            // A copy of the headers, used only for logging.
            Dictionary<string, string> sourcedicParam = new Dictionary<string, string>(dicheader);

            var URI = GetUrl() + "/scanCodeResult";
            Log4NetService.NotesToFile("调用YMPayBusiness.QueryPayStatus【YMPayURI=" + URI + GetSourceParm(sourcedicParam) + "】");

            // GET with no body, so the nonce travels only in the headers; this method has no
            // try/catch, so transport or parsing exceptions reach the caller.
            string strResult = HttpUtils.ymhttpPost(URI, null, dicheader, "GET", 30);
            Log4NetService.NotesToFile("YMPayBusiness.PayBarcode返回【" + strResult + "】");
            if (!string.IsNullOrWhiteSpace(strResult))
            {
                dynamic data = JsonConvert.DeserializeObject(strResult);
                if (data["code"]?.ToString() == "200")
                {
                    // Counts as paid only when the reply code is "200" and data.status is "1"; any
                    // other status leaves Success false.
                    if (data["data"]["status"]?.ToString() == "1")
                    {
                        result.Success = true;
                        result.LeShuaOrderStatus = 2;
                    }
                }
                result.Message = data["message"].ToString();
                result.OrderNo = nonce;
                result.ClientSNCheck = nonce;
                result.PaymentNo = nonce;
            }

            return result;
        }

        /// <summary>
        /// Same request as PayQuery but against scanCodeRefund; here a reply code of "200" alone
        /// counts as success and sets LeShuaOrderStatus 2.
        /// </summary>
        public static PaymentResult YMReturnOrder(string nonce)
        {
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";


            YMPayModel sourcedata = new YMPayModel();
            sourcedata.timestamp = DateTime.Now.ToString("yyyy-MM-dd");
            string Signature = GetSign(secretKey, nonce, AppId, sourcedata.timestamp);

            Dictionary<string, string> dicheader = new Dictionary<string, string>();
            dicheader.Add("AppId", AppId);
            dicheader.Add("Nonce", nonce);
            dicheader.Add("Signature", Signature);

            Dictionary<string, string> sourcedicParam = new Dictionary<string, string>(dicheader);

            var URI = GetUrl() + "/scanCodeRefund";
            Log4NetService.NotesToFile("调用YMPayBusiness.QueryPayStatus【YMPayURI=" + URI + GetSourceParm(sourcedicParam) + "】");

            string strResult = HttpUtils.ymhttpPost(URI, null, dicheader, "GET", 30);
            Log4NetService.NotesToFile("YMPayBusiness.PayBarcode返回【" + strResult + "】");
            if (!string.IsNullOrWhiteSpace(strResult))
            {
                dynamic data = JsonConvert.DeserializeObject(strResult);
                if (data["code"] ?.ToString() == "200")
                {
                    result.Success = true;
                    result.LeShuaOrderStatus = 2;
                }
                result.Message = data["message"].ToString();
                result.OrderNo = nonce;
                result.ClientSNCheck = nonce;
                result.PaymentNo = nonce;
            }

            return result;
        }


        /// <summary>
        /// 生成SHA1签名
        /// </summary>
        /// <param name="defaultSecret"></param>
        /// <param name="nonce"></param>
        /// <param name="appId"></param>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        private static string GetSign(string defaultSecret, string nonce, string appId, string timestamp)
        {
            // Example: nonce "n1", app id "A" and timestamp "T" give "n1-=-A-=-T:yunming", which
            // Sign then extends with "#^_^" before hashing.
            string body = nonce + "-=-" + appId + "-=-" + timestamp + ":yunming";
            Console.WriteLine("getSign body=====" + body);
            // Only the body part of Sign is used here; the parameter and path parts are passed as
            // null.
            string sign = Sign(defaultSecret, body, null, null);
            Console.WriteLine("getSign sign=====" + sign);
            return sign;
        }

        /// <summary>
        /// HmacSHA1签名
        /// </summary>
        /// <param name="secretKey">密钥</param>
        /// <param name="body">请求体，没有则传null</param>
        /// <param name="paramsDict">请求参数，组成key=value形式，没有则传null。重复key必须排序，如果请求地址不变化则不用输入该参数</param>
        /// <param name="paths">请求路径，组成key=value形式，没有就传null。重复key必须排序</param>
        /// <returns></returns>
        private static string Sign(string secretKey, string body, Dictionary<string, string[]> paramsDict, string[] paths)
        {
            // Builds the signed text in order: the body plus "#^_^", then each parameter in sorted
            // key order as key=values#, then the sorted path segments joined by commas. Example:
            // body "x" with parameters b=[2,1] and a=[3] gives "x#^_^a=3#b=1,2#".
            StringBuilder signData = new StringBuilder();
            // 请求体
            if (!string.IsNullOrWhiteSpace(body))
            {
                signData.Append(body).Append("#^_^");
            }
            // 请求参数(拼接key=value, ","多个值用逗号分隔)
            if (paramsDict != null && paramsDict.Count > 0)
            {
                // Keys, and the values under each key, are sorted so the same parameters sign
                // alike whatever order they were added in.
                foreach (KeyValuePair<string, string[]> kvp in new SortedDictionary<string, string[]>(paramsDict))
                {
                    var value = string.Join(",", kvp.Value.OrderBy(v => { return v; }).ToArray());
                    signData.Append(kvp.Key).Append("=").Append(value).Append('#');
                }
            }
            // 请求路径
            if (paths != null && paths.Length > 0)
            {
                var path = string.Join(",", paths.OrderBy(p => { return p; }).ToArray());
                signData.Append(path);
            }
            try
            {
                // HMAC-SHA1 keyed with the UTF-8 bytes of the secret; the 20-byte digest becomes
                // 28 Base64 characters.
                using (var hmacsha1 = new HMACSHA1(Encoding.UTF8.GetBytes(secretKey)))
                {
                    string data = signData.ToString();
                    Console.WriteLine("hgsign data==="+ data);
                    return Convert.ToBase64String(hmacsha1.ComputeHash(Encoding.UTF8.GetBytes(data)));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            // Reached only when hashing throws, after the exception has been written to the
            // console.
            return null;
        }

        private static string GetSourceParm(Dictionary<string, string> dic)
        {
            StringBuilder result = new StringBuilder();
            foreach (var d in dic)
            {
                result.Append(d.Key + "=" + d.Value + "&");
            }
            // Example: {a=1, b=2} gives "a=1&b=2", and an empty dictionary gives an empty string.
            // Values are not URL-encoded, and the callers here use the text only in log lines.
            return result.ToString().TrimEnd('&');
        }

        private static string GetKey(string terminalkey = "")
        {
            return "";
        }

        private static System.Collections.Generic.Dictionary<string,string> SortDic(Dictionary<string,string> dic)
        {
            // Returns a new dictionary filled in ascending key order, leaving the input unchanged.
            return dic.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);
        }

        /// <summary>
        /// 带loading效果提交
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dicParam"></param>
        /// <param name="loadingtext"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string HttpRequestLoading(string url, Dictionary<string, string> dicParam, string loadingtext = "", int timeout = 0)
        {
            // ret and exp are captured by the work handler and read by this method after it starts
            // the handler.
            string ret = null; Exception exp = null;
            if (string.IsNullOrWhiteSpace(loadingtext))
            {
                loadingtext = "操作中，请耐心等待......";
            }

            BusLoadingWait wait = new BusLoadingWait(loadingtext);
            wait.BWAsyn.DoWork += (s, e) =>
            {
                try
                {
                    ret = HttpUtils.httpPost(url, dicParam, timeout);
                }
                catch (Exception ex)
                {
                    exp = ex;
                }
            };
            // Polls for up to 500 ms so a fast reply returns without the dialog ever showing; the
            // loop spins rather than sleeping.
            wait.RunBWAsyn();
            TimeOutService timeService = new TimeOutService(500);
            while (true)
            {
                if (timeService.isTimeOutByMilliseconds()) break;

                if (ret != null) break;
            }
            // An exception captured during the polling wait is rethrown to the caller.
            if (exp != null) throw exp;

            if (ret == null)
            {
                // Shows the dialog when no reply arrived in time. A false dialog result returns an
                // empty string; otherwise the method returns whatever ret holds by then, which may
                // still be null.
                bool? resultWin = wait.ShowDialog();
                if (resultWin == false)
                {
                    return "";
                }
            }
            return ret;
        }

        /// <summary>
        /// 带loading效果提交
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dicParam"></param>
        /// <param name="loadingtext"></param>
        /// <param name="headers"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string YMHttpRequestLoading(string url, Dictionary<string, string> dicParam, string loadingtext = "",IDictionary<string,string> headers=null, int timeout = 0)
        {
            string ret = null; Exception exp = null;
            if (string.IsNullOrWhiteSpace(loadingtext))
            {
                loadingtext = "操作中，请耐心等待......";
            }

            BusLoadingWait wait = new BusLoadingWait(loadingtext);
            // Same flow as HttpRequestLoading, but posts through ymhttpPost with the given
            // headers.
            wait.BWAsyn.DoWork += (s, e) =>
            {
                try
                {
                    ret = HttpUtils.ymhttpPost(url, dicParam, headers, "POST", timeout);
                }
                catch (Exception ex)
                {
                    exp = ex;
                }
            };
            wait.RunBWAsyn();
            TimeOutService timeService = new TimeOutService(500);
            while (true)
            {
                if (timeService.isTimeOutByMilliseconds()) break;

                if (ret != null) break;
            }
            if (exp != null) throw exp;

            if (ret == null)
            {
                bool? resultWin = wait.ShowDialog();
                if (resultWin == false)
                {
                    return "";
                }
            }
            return ret;
        }

    }

    /// <summary>
    /// Deserialized from the scanned pay string. Pay reads only phone, nonce, timestamp and
    /// discount, while PayQuery and YMReturnOrder set only timestamp.
    /// </summary>
    public class YMPayModel
    {
        /// <summary>
        /// 会员余额
        /// </summary>
        public decimal balance { get; set; }
        /// <summary>
        /// 电话号码（会员）
        /// </summary>
        public string phone { get; set; }
        /// <summary>
        /// 请求随机数
        /// </summary>
        public string nonce { get; set; }
        /// <summary>
        /// 请求时间戳
        /// </summary>
        public string timestamp { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string signature { get; set; }
        /// <summary>
        ///  会员ID
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string storeId { get; set; }
        /// <summary>
        /// 交易金额（元）
        /// </summary>
        public decimal tradeMoney { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string mark { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public string device_id { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public string device_type { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string device_name { get; set; }
        /// <summary>
        ///设备IP
        /// </summary>
        public string device_ip { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discount { get; set; }
    }
}
