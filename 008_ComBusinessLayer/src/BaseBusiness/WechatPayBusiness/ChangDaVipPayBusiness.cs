/*
 * Sends cashier notices for the ChangDa member pay gateway. PayNotice decrypts a scanned payment
 * code into a code and an expiry timestamp, then posts the order to the gateway. Refund, CancelPay
 * and GetPayStatus post follow-up requests keyed by the same order id. Every request goes through
 * ChangDaHttpRequestLoading, which serializes a string dictionary to JSON, AES-encrypts it with
 * the class's shared key and vector, and posts it to the GetYunGuanGJYZPayURI base plus an
 * endpoint path. Replies are JSON whose numeric code 200 means success, and their msg is copied
 * into the result; LastDynamicCode is static state shared by all PayNotice calls.
 */
using Models.DBModels;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Text;

namespace ComBusinessLayer.BaseBusiness.WechatPayBusiness
{
    /// <summary>
    /// 长大会员支付交互服务
    /// </summary>
    public class ChangDaVipPayBusiness
    {
        /// <summary>
        /// 长大支付秘钥
        /// </summary>
        private static readonly string EncryptionKey = "YOUR_AES_KEY_16B";
        /// <summary>
        /// 长大支付向量
        /// </summary>
        private static readonly string EncryptionVector = "YOUR_AES_IV_16BY";
        /// <summary>
        /// 测试地址
        /// </summary>
        private static readonly string TestChangDaPayURI = "http://203.0.113.10:4004";
        /// <summary>
        /// 正式地址
        /// </summary>
        private static readonly string FormalChangDaPayURI = "https://vip-gateway.example/gateway";


        /// <summary>
        /// 获取地址
        /// </summary>
        /// <returns></returns>
        private static string GetYunGuanGJYZPayURI()
        {
            // Passes the formal address as the fallback, so a configured gateway value, when the
            // helper has one, takes precedence over it.
            return PayGatewayHelper.GetGatewayURL("CDVIP", FormalChangDaPayURI);//参数 CDVIPPayURL 有值时取参数
        }

        /// <summary>
        /// AES加密
        /// </summary> 
        /// <param name="sSrc"></param> 
        /// <param name="dataSecret"></param> 
        /// <param name="dataSecretIv"></param> 
        /// <returns></returns> 
        public static string Encrypt(string sSrc, string dataSecret, string dataSecretIv)
        {
            try
            {
                // Key problems return a short message text instead of ciphertext; null is returned
                // only when an exception is caught and logged.
                if (string.IsNullOrEmpty(dataSecret)) return "Key为空null";
                // Checks character count, not byte count; 16 ASCII characters give 16 UTF-8 bytes,
                // an AES-128 key.
                if (dataSecret.Length != 16) return "Key长度不是16位";
                byte[] keyBytes = Encoding.UTF8.GetBytes(dataSecret);
                // The vector is not length-checked; a vector that is not 16 bytes makes the IV
                // assignment throw, and the catch turns that into null.
                byte[] vector = Encoding.UTF8.GetBytes(dataSecretIv);
                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = keyBytes;
                    aesAlg.IV = vector;
                    aesAlg.Mode = CipherMode.CBC;
                    aesAlg.Padding = PaddingMode.PKCS7;
                    // CBC with PKCS7 pads to whole 16-byte blocks: a 20-byte UTF-8 input becomes
                    // 32 bytes of ciphertext, and so does a 16-byte input, giving 44 Base64
                    // characters.
                    var encryptBytes = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV).TransformFinalBlock(Encoding.UTF8.GetBytes(sSrc), 0, Encoding.UTF8.GetByteCount(sSrc));
                    return Convert.ToBase64String(encryptBytes);
                }

            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="sSrc"></param>
        /// <param name="dataSecret"></param>
        /// <param name="dataSecretIv"></param>
        /// <returns></returns>
        public static string Decrypt(string sSrc, string dataSecret, string dataSecretIv)
        {
            try
            {
                // Same key checks and message returns as Encrypt; the two round-trip only when
                // given the same key and vector.
                if (string.IsNullOrEmpty(dataSecret)) return "Key为空null";
                if (dataSecret.Length != 16) return "Key长度不是16位";
                byte[] keyBytes = Encoding.UTF8.GetBytes(dataSecret);
                byte[] vector = Encoding.UTF8.GetBytes(dataSecretIv);
                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = keyBytes;
                    aesAlg.IV = vector;
                    aesAlg.Mode = CipherMode.CBC;
                    aesAlg.Padding = PaddingMode.PKCS7;
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                    // Input must be Base64; malformed text, a wrong key or bad padding throws, and
                    // the catch logs it and returns null.
                    var bytes = Convert.FromBase64String(sSrc);
                    byte[] dataBytes = decryptor.TransformFinalBlock(bytes, 0, bytes.Length);
                    return Encoding.UTF8.GetString(dataBytes);
                }
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile(e.ToString());
                return null;
            }

        }

        /// <summary>
        /// 保存扫码支付页面代码
        /// </summary>
        static string LastDynamicCode = "";
        /// <summary>
        /// 支付接口
        /// </summary>
        /// <param name="dynamic_id">前台提交过来的支付码字符串</param>
        /// <param name="price"></param>
        /// <param name="orderId">单据号</param>
        /// <param name="shopName">订单描述</param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public static PaymentResult PayNotice(string dynamic_id, decimal price, string orderId, string shopName, ObservableCollection<t_sale_detail_Model> detailList, int amount)
        {
            string content = "[]";
            string code = string.Empty;

            // With an empty dynamic_id no decoding happens and code stays empty, yet the notice is
            // still posted below with that empty code.
            if (!string.IsNullOrWhiteSpace(dynamic_id))
            {
                // Rejects only an exact repeat of the most recent scanned code; because
                // LastDynamicCode is static the check spans all calls, but two codes scanned
                // alternately are not caught.
                if (!string.IsNullOrWhiteSpace(LastDynamicCode) && LastDynamicCode.Equals(dynamic_id))
                {
                    return new PaymentResult() { Success = false, Message = "不能重复扫描二维码" };
                }
                // Recorded before decoding, so a code that then fails to decode or has expired is
                // still rejected if it is scanned again straight away.
                LastDynamicCode = dynamic_id;
                //解析二维码
                var decode = Decrypt(dynamic_id, EncryptionKey, EncryptionVector);
                if (string.IsNullOrWhiteSpace(decode))
                {
                    return new PaymentResult() { Success = false, Message = "支付信息异常" };
                }

                var appCode = JsonConvert.DeserializeObject<ChangDaPayModel>(decode);
                if (appCode != null)
                {
                    code = appCode.code;
                    if (string.IsNullOrWhiteSpace(code))
                    {
                        return new PaymentResult() { Success = false, Message = "支付信息异常" };
                    }
                    // Milliseconds since the Unix epoch in UTC; the payload timestamp works as an
                    // expiry instant, e.g. now = 1,700,000,000,500 against timestamp
                    // 1,700,000,000,000 is rejected as expired.
                    var total = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds;
                    if (total > appCode.timestamp)
                    {
                        return new PaymentResult() { Success = false, Message = "二维码过期,请重试" };
                    }
                    if (string.IsNullOrWhiteSpace(code))
                    {
                        return new PaymentResult() { Success = false, Message = "支付码异常" };
                    }
                }
                else
                {
                    return new PaymentResult() { Success = false, Message = "获取支付信息异常" };
                }
            }

            // A null or empty detail list leaves content as the JSON empty array "[]".
            if (detailList != null && detailList.Count > 0)
            {
                content = JsonConvert.SerializeObject(detailList);
            }

            // All four identifier fields carry the order id, the same key that Refund, CancelPay
            // and GetPayStatus send.
            var result = new PaymentResult();
            result.OrderNo = orderId;
            result.PaymentNo = orderId;
            result.ClientSNCheck = orderId;
            result.ClientSN = orderId;

            try
            {
                var dicParam = new Dictionary<string, string>();
                dicParam.Add("code", code);
                //乘以100，金额单位是分
                dicParam.Add("price", (price * 100).ToString("0"));
                dicParam.Add("orderId", orderId);
                dicParam.Add("shopName", shopName);
                dicParam.Add("content", content ?? "");
                dicParam.Add("amount", amount.ToString());
                // Blocks on the HTTP post; an empty or whitespace reply leaves Success false and
                // Message unset.
                string resultstr = ChangDaHttpRequestLoading(GetYunGuanGJYZPayURI() + "/ability/cashierNotice/payNotice", dicParam);

                if (!string.IsNullOrWhiteSpace(resultstr))
                {
                    dynamic resp = JsonConvert.DeserializeObject(resultstr);
                    if (resp["code"] != null)
                    {
                        if (int.TryParse((resp["code"]).ToString(), out int code_key))
                        {
                            // Any code other than 200 is a failure; a code that is not an integer
                            // leaves Success and ResultCode untouched.
                            result.Success = code_key == 200;
                            //特殊状态码
                            if (code_key == 10001 || code_key == 10002 || code_key == 10005)
                            {
                                // These three codes also set LeShuaOrderStatus 8, the value
                                // GetPayStatus assigns for gateway statuses 3 and 4.
                                result.LeShuaOrderStatus = 8;
                            }
                            result.ResultCode = code_key.ToString();
                        }
                    }
                    if (resp["msg"] != null)
                    {
                        result.Message = resp["msg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including malformed JSON in the reply, become a failed result
                // carrying the full exception text.
                result.Success = false;
                result.Message = ex.ToString();
            }
            return result;
        }


        /// <summary>
        /// Requests a refund of price, sent in fen, for orderId; the reply is read the same way as
        /// in PayNotice, but without the special status codes.
        /// </summary>
        public static PaymentResult Refund(string orderId, decimal price)
        {
            var result = new PaymentResult();
            result.OrderNo = orderId;
            // RefundOrderNo is set instead of PaymentNo, and every identifier is the original
            // order id.
            result.RefundOrderNo = orderId;
            result.ClientSNCheck = orderId;
            result.ClientSN = orderId;
            try
            {
                var dicParam = new Dictionary<string, string>();
                dicParam.Add("orderId", orderId);
                //乘以100，金额单位是分
                dicParam.Add("price", (price * 100).ToString("0"));

                var resultstr = ChangDaHttpRequestLoading(GetYunGuanGJYZPayURI() + "/ability/cashierNotice/refund", dicParam);

                if (!string.IsNullOrWhiteSpace(resultstr))
                {
                    dynamic resp = JsonConvert.DeserializeObject(resultstr);
                    if (resp["code"] != null)
                    {
                        if (int.TryParse((resp["code"]).ToString(), out int code_key))
                        {
                            result.Success = code_key == 200;
                            result.ResultCode = code_key.ToString();
                        }
                    }
                    if (resp["msg"] != null)
                    {
                        result.Message = resp["msg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = ex.ToString();
            }
            return result;
        }
        /// <summary>
        /// 终止任务
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static BusunessResult CancelPay(string orderId)
        {
            // Starts as a failure with an empty message, so an empty reply is reported as not
            // cancelled.
            var result = new BusunessResult(false, string.Empty);
            try
            {
                var dicParam = new Dictionary<string, string>();
                dicParam.Add("orderId", orderId);

                var resultstr = ChangDaHttpRequestLoading(GetYunGuanGJYZPayURI() + "/ability/cashierNotice/cancelPay", dicParam);

                if (!string.IsNullOrWhiteSpace(resultstr))
                {
                    dynamic resp = JsonConvert.DeserializeObject(resultstr);
                    if (resp["code"] != null)
                    {
                        if (int.TryParse((resp["code"]).ToString(), out int code_key))
                        {
                            result.Success = code_key == 200;
                            // The raw gateway code is kept in iRetValue, e.g. 200 on success.
                            result.iRetValue = code_key;
                        }
                    }
                    if (resp["msg"] != null)
                    {
                        result.Message = resp["msg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = ex.ToString();
            }
            return result;
        }


        /// <summary>
        /// 获取支付状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static PaymentResult GetPayStatus(string orderId)
        {
            // Unlike the other calls, no identifier fields are filled from orderId; the result
            // holds only success, code, message, status and details.
            var result = new PaymentResult();
            try
            {
                var dicParam = new Dictionary<string, string>();
                dicParam.Add("orderId", orderId);

                var resultstr = ChangDaHttpRequestLoading(GetYunGuanGJYZPayURI() + "/ability/cashierNotice/status", dicParam);

                if (!string.IsNullOrWhiteSpace(resultstr))
                {
                    dynamic resp = JsonConvert.DeserializeObject(resultstr);
                    if (resp["code"] != null)
                    {
                        if (int.TryParse((resp["code"]).ToString(), out int code_key))
                        {
                            result.Success = code_key == 200;
                            result.ResultCode = code_key.ToString();
                        }
                    }
                    // A missing msg sets Message to null rather than leaving it unchanged.
                    result.Message = resp["msg"]?.ToString();

                    if (resp["data"] != null)
                    {
                        ChangDaResponseDetails details = JsonConvert.DeserializeObject<ChangDaResponseDetails>(resp["data"].ToString());
                        if (details != null)
                        {
                            //0待支付 1支付成功 2支付中 3支付失败
                            switch (details.status)
                            {
                                // Maps gateway status to LeShuaOrderStatus: 1 gives 2, 0 and 2
                                // give 0, 3 and 4 give 8, and any other value leaves the default.
                                case 1:
                                    result.LeShuaOrderStatus = 2;
                                    break;
                                case 0:
                                case 2:
                                    result.LeShuaOrderStatus = 0;
                                    break;
                                case 3:
                                case 4:
                                    result.LeShuaOrderStatus = 8;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Details are attached even when deserialization yields null.
                        result.ResultDetails = details;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is reported with Success true and LeShuaOrderStatus 8, the status
                // also used for gateway statuses 3 and 4, plus the exception text.
                result.Success = true;
                result.LeShuaOrderStatus = 8;
                result.Message = ex.ToString();
            }
            return result;
        }


        /// <summary>
        /// isEncrypt defaults to true; with false the JSON is posted as plain text. The empty
        /// strings and 30 go straight to HttpUtils.httpPost.
        /// </summary>
        public static string ChangDaHttpRequestLoading(string url, Dictionary<string, string> dicParam, bool isEncrypt = true)
        {
            // Example: {"orderId":"A1"} becomes Base64 AES ciphertext before posting, so the
            // gateway must decrypt with the same key and vector.
            var content = JsonConvert.SerializeObject(dicParam);
            if (isEncrypt)
            {
                content = Encrypt(content, EncryptionKey, EncryptionVector);
            }
            return HttpUtils.httpPost(url, content, "", "", 30);
        }

    }

    /// <summary>
    /// 长大请求model
    /// </summary>
    public class ChangDaPayModel
    {
        /// <summary>
        /// 支付码内容
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public long timestamp { get; set; }
    }
    /// <summary>
    /// 长大响应数据
    /// </summary>
    public class ChangDaResponseDetails
    {
        /// <summary>
        /// 0待支付 1支付成功 2支付中 3支付失败
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 订单总价
        /// </summary>
        public long actualPrice { get; set; }
        /// <summary>
        /// 折扣价格
        /// </summary>
        public long discountPrice { get; set; }
        /// <summary>
        /// 折扣规则名称
        /// </summary>
        public string discountRule { get; set; }
    }
}
