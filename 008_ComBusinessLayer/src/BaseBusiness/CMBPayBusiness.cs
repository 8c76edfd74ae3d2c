/*
 * Connects a self-service terminal to the E餐通 device API (activation, key exchange, QR-code
 * payment) and keeps the terminal's E餐通 credentials in a static ECanTongConfigInfo shared by all
 * callers. App credentials come from CommBusiness.systemParam. The activation code, merchant,
 * terminal and sign key are loaded lazily from local parameters, filled by Active or DownConfig,
 * and saved locally and to the own server. Active must succeed first so that CheckActive passes.
 * ExchangeKey then obtains the pay key, which QrcodePay uses through GetPayKey to sign each
 * payment. Every API call carries a header from GetURLHeader, and responses count as successful
 * only when errCode is "00000".
 */
using GalaSoft.MvvmLight.Messaging;
using Models;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// E餐通支付业务
    /// </summary>
    public class CMBPayBusiness
    {
        /// <summary>
        /// E餐通设备接口域名(正式)
        /// </summary>
        static string HostURL = "https://api.cmbchina.com/epay/device";
        /// <summary>
        /// 支付密钥
        /// </summary>
        static string PayKey;
        /// <summary>
        /// E餐通配置信息
        /// </summary>
        static ECanTongConfigInfo ECTConfigInfo = new ECanTongConfigInfo();
        /// <summary>
        /// 检查E餐通接口配置
        /// </summary>
        /// <returns></returns>
        public static bool CheckAppConfig()
        {
            // Only the three app-level values from the system parameters are checked here; device
            // values are checked in CheckActive.
            if (string.IsNullOrWhiteSpace(GetAppID()) || string.IsNullOrWhiteSpace(GetAppSecret()) || string.IsNullOrWhiteSpace(GetPrivaryKey()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查E餐通设备激活状态
        /// </summary>
        /// <returns></returns>
        public static bool CheckActive()
        {
            // Returns false early when app credentials are missing, so the getters below (which
            // may query the database) are not called in that case.
            bool res = CheckAppConfig();
            if (!res)
            {
                return res;
            }

            // Each getter may read the local parameter table on first use, so this check also
            // warms the static cache.
            if (string.IsNullOrWhiteSpace(GetCDKey()) || string.IsNullOrWhiteSpace(GetMerchantID()) || string.IsNullOrWhiteSpace(GetTerminalID()) || string.IsNullOrWhiteSpace(GetSignKey()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取appid
        /// </summary>
        /// <returns></returns>
        public static string GetAppID()
        {
            return CommBusiness.systemParam.ecantongappid;
        }

        /// <summary>
        /// 获取appsecret
        /// </summary>
        /// <returns></returns>
        public static string GetAppSecret()
        {
            return CommBusiness.systemParam.ecantongappsecret;
        }

        /// <summary>
        /// 获取privatekey
        /// </summary>
        /// <returns></returns>
        public static string GetPrivaryKey()
        {
            return CommBusiness.systemParam.ecantongprivatekey;
        }

        /// <summary>
        /// 获取激活码
        /// </summary>
        /// <returns></returns>
        public static string GetCDKey()
        {
            // Lazy load: the database is queried only while the cached value is empty. A value
            // that stays empty is looked up again on every call.
            if (string.IsNullOrWhiteSpace(ECTConfigInfo.ectcdkey))
            {
                // A null parameter row leaves the cached value untouched.
                var param = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.ECTcdKey);
                if (param!=null)
                {
                    ECTConfigInfo.ectcdkey = param.value;
                }
            }
            // Normalizes null or whitespace to "", so callers never receive null.
            ECTConfigInfo.ectcdkey = string.IsNullOrWhiteSpace(ECTConfigInfo.ectcdkey) ? "" : ECTConfigInfo.ectcdkey;
            return ECTConfigInfo.ectcdkey;
        }

        /// <summary>
        /// 获取商户id
        /// </summary>
        /// <returns></returns>
        public static string GetMerchantID()
        {
            // Same lazy-load-and-normalize pattern as GetCDKey, for the merchant id parameter.
            if (string.IsNullOrWhiteSpace(ECTConfigInfo.ectmerchantId))
            {
                var param = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.ECTmerchantId);
                if (param != null)
                {
                    ECTConfigInfo.ectmerchantId = param.value;
                }
            }
            ECTConfigInfo.ectmerchantId = string.IsNullOrWhiteSpace(ECTConfigInfo.ectmerchantId) ? "" : ECTConfigInfo.ectmerchantId;
            return ECTConfigInfo.ectmerchantId;
        }

        /// <summary>
        /// 获取终端编号
        /// </summary>
        /// <returns></returns>
        public static string GetTerminalID()
        {
            // Same lazy-load-and-normalize pattern, for the terminal id parameter.
            if (string.IsNullOrWhiteSpace(ECTConfigInfo.ectterminalId))
            {
                var param = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.ECTterminalId);
                if (param != null)
                {
                    ECTConfigInfo.ectterminalId = param.value;
                }
            }
            ECTConfigInfo.ectterminalId = string.IsNullOrWhiteSpace(ECTConfigInfo.ectterminalId) ? "" : ECTConfigInfo.ectterminalId;
            return ECTConfigInfo.ectterminalId;
        }

        /// <summary>
        /// 获取签名密钥
        /// </summary>
        /// <returns></returns>
        public static string GetSignKey()
        {
            // Same lazy-load-and-normalize pattern, for the sign key, which Active obtains already
            // decrypted.
            if (string.IsNullOrWhiteSpace(ECTConfigInfo.ectsignkey))
            {
                var param = DBBusiness.GetParameter(CommBusiness.GetSID(), Constants.ECTsignkey);
                if (param != null)
                {
                    ECTConfigInfo.ectsignkey = param.value;
                }
            }
            ECTConfigInfo.ectsignkey = string.IsNullOrWhiteSpace(ECTConfigInfo.ectsignkey) ? "" : ECTConfigInfo.ectsignkey;
            return ECTConfigInfo.ectsignkey;
        }

        /// <summary>
        /// 获取支付密钥
        /// </summary>
        /// <returns></returns>
        public static string GetPayKey()
        {
            // An empty key triggers a key exchange on every call until one succeeds. This is a
            // synchronous network call, and its result is ignored here.
            if (string.IsNullOrWhiteSpace(PayKey))
            {
                ExchangeKey();
            }
            // If the exchange failed, PayKey is still null and "" is returned. Trailing NUL
            // characters, which can remain in the decrypted value, are stripped on read.
            return (PayKey ?? "").TrimEnd('\0');
        }

        /// <summary>
        /// 下载E餐通配置信息
        /// </summary>
        public static void DownConfig()
        {
            try
            {
                // The own server is asked for this machine's stored E餐通 configuration by machine
                // number.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("machno", CommBusiness.GetMachNo());
                string resStr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/ecantong/findConfigList", dic, 0);
                if (!String.IsNullOrWhiteSpace(resStr))
                {
                    JObject resJson = (JObject)JsonConvert.DeserializeObject(resStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resJson))
                    {
                        if (resJson["data"] != null && !string.IsNullOrWhiteSpace(resJson["data"].ToString()))
                        {
                            // Replaces the whole static config object. Fields missing from the
                            // reply become null, and the getters then fall back to the local
                            // parameter table.
                            ECTConfigInfo = JsonConvert.DeserializeObject<ECanTongConfigInfo>(resJson["data"].ToString());
                            // Local persistence happens only when the downloaded data contains an
                            // activation code.
                            if (ECTConfigInfo.ectcdkey!=null)
                            {
                                LocalSaveConfig();
                            }
                        }
                    }
                }
            }catch (Exception ex)
            {
                // Failures are only logged, so the cached configuration stays as it was before the
                // call (or as far as the assignment got).
                Log4NetService.NotesToFile("下载E餐通配置异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 保存E餐通配置
        /// </summary>
        /// <returns></returns>
        public static BusunessResult SaveConfig()
        {
            bool res = false;
            string msg = "";
            try
            {
                // The machine number is stamped onto the shared config before upload, so the
                // server can key it the same way DownConfig queries it.
                ECTConfigInfo.machno = CommBusiness.GetMachNo();

                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", JsonConvert.SerializeObject(ECTConfigInfo));
                string resStr = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/ecantong/saveConfig", dic, 0);
                // An empty response leaves res false with an empty message.
                if (!String.IsNullOrWhiteSpace(resStr))
                {
                    JObject resJson = (JObject)JsonConvert.DeserializeObject(resStr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(resJson))
                    {
                        res = true;
                        Log4NetService.NotesToFile("E餐通支付配置保存成功");
                    }
                    else
                    {
                        // On failure the own server's retmsg becomes the returned message.
                        msg = resJson["retmsg"].ToString();
                    }
                }
                
            }catch(Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(res, msg);
        }

        /// <summary>
        /// 保存E餐通配置到本地
        /// </summary>
        public static void LocalSaveConfig()
        {
            // Writes the four device values under this shop's SID/SPID using the same parameter
            // keys the lazy getters read, so they survive a restart.
            List<t_bi_parameter_Model> listPara = new List<t_bi_parameter_Model>();
            listPara.Add(new t_bi_parameter_Model(CommBusiness.SID, CommBusiness.SPID, Constants.ECTcdKey, ECTConfigInfo.ectcdkey, ""));
            listPara.Add(new t_bi_parameter_Model(CommBusiness.SID, CommBusiness.SPID, Constants.ECTmerchantId, ECTConfigInfo.ectmerchantId, ""));
            listPara.Add(new t_bi_parameter_Model(CommBusiness.SID, CommBusiness.SPID, Constants.ECTterminalId, ECTConfigInfo.ectterminalId, ""));
            listPara.Add(new t_bi_parameter_Model(CommBusiness.SID, CommBusiness.SPID, Constants.ECTsignkey, ECTConfigInfo.ectsignkey, ""));
            DBBusiness.ParamBusiness.UpdateParameter(listPara);
        }

        /// <summary>
        /// 获取当前时间秒级时间戳  全球统一标准的从1970年1月1日 00:00:00 GMT 起至现在的总秒数（UTC时间）
        /// </summary>
        /// <returns></returns>
        public static string GetUnixTimestamp()
        {
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc); //unix起
            // The cast truncates the fraction, e.g. 1,700,000,000.9 seconds becomes "1700000000".
            // This seconds value is used only in the request header.
            long unixTime = (long)(DateTime.UtcNow - startTime).TotalSeconds;
            return unixTime.ToString();
        }

        /// <summary>
        /// 获取当前时间毫秒级时间戳  全球统一标准的从1970年1月1日 00:00:00 GMT 起至现在的总毫秒数（UTC时间）
        /// </summary>
        /// <returns></returns>
        public static string GetUnixTimestampMilliseconds()
        {
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc); //unix起
            // The millisecond form is used inside request bodies (exchange-key timestamp and
            // payment order id).
            long unixTime = (long)(DateTime.UtcNow - startTime).TotalMilliseconds;
            return unixTime.ToString();
        }

        /// <summary>
        /// 生成header sign
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static string GetHeaderSign(IDictionary<string, string> dic)
        {
            return "<HEADER_SIGN>";
        }

        /// <summary>
        /// 生成apisign
        /// </summary>
        /// <param name="sign">sign</param>
        /// <param name="timestamp">timestamp</param>
        /// <returns></returns>
        private static string GetAPISign(string sign, string timestamp)
        {
            // Signs "appid=…&secret=…&sign=…&timestamp=…" with the configured private key through
            // EasyGmUtils. The timestamp here must match the one sent in the header.
            return EasyGmUtils.SingOrderGenerateSmSign(string.Format("appid={0}&secret={1}&sign={2}&timestamp={3}", GetAppID(), GetAppSecret(), sign, timestamp), GetPrivaryKey());
        }

        /// <summary>
        /// 生成verify
        /// </summary>
        /// <returns></returns>
        private static string GetVerifyName()
        {
            return "SM3withSM2";
        }

        /// <summary>
        /// 获取发送到E餐通的请求头信息
        /// </summary>
        /// <returns></returns>
        private static IDictionary<string, string> GetURLHeader(string sign)
        {
            // The timestamp is computed once so that the header's timestamp field and the one
            // inside apisign are the same value.
            string timestamp = GetUnixTimestamp();
            IDictionary<string, string> header = new Dictionary<string, string> {
                {"appid", GetAppID()},
                {"timestamp", timestamp},
                {"sign", sign },
                {"apisign", GetAPISign(sign, timestamp)},
                {"verify",GetVerifyName()}
            };
            return header;
        }

        /// <summary>
        /// 服务器调用是否成功
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool isSuccess(JObject obj)
        {
            // This success check is for E餐通 replies only; replies from the own server are checked
            // with ClientSynBusiness.isSuccess. A missing errCode counts as failure.
            JToken errCode = obj["errCode"];

            // Only the exact string "00000" is success.
            if (errCode != null && errCode.ToString().Equals("00000"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 激活设备
        /// </summary>
        /// <param name="activeCode">激活码</param>
        /// <param name="merchantId">商户ID（E 餐通平台提供）</param>
        /// <returns></returns>
        public static BusunessResult Active(string activeCode, string merchantId)
        {
            bool res = false;
            string msg = "";

            // The activation request sends the device serial from the hardware id, plus fixed
            // channel, device type and provider values.
            string url = HostURL + "/open-api/face/active-device";

            IDictionary<string, string> data = new Dictionary<string, string>();
            data.Add("activeCode", activeCode);
            data.Add("channel", "FACE");
            data.Add("deviceSn", CommBusiness.GetHWUniqueIDNew());
            data.Add("deviceType", "selfpos");
            data.Add("merchantId", merchantId);
            data.Add("provider", "solbetec");

            try
            {
                // The header sign is derived from the body dictionary, so the body must be
                // complete before this call.
                IDictionary<string, string> header = GetURLHeader(GetHeaderSign(data));
                // The activation code is filtered out of the logged body, while the other fields
                // are logged as sent.
                Log4NetService.NotesToFile($"CMBPayBusiness.Active 请求{url}:{JsonConvert.SerializeObject(data.Where(kv => kv.Key != "activeCode").ToDictionary(kv => kv.Key, kv => kv.Value))}");
                // The last argument is a timeout passed to HttpUtils. Activation uses 10, the same
                // as the key exchange, and payment uses 20.
                string replyStr = HttpUtils.httpPost(url, header, data, 10);
                if (!string.IsNullOrWhiteSpace(replyStr))
                {
                    JObject replyJson = (JObject)JsonConvert.DeserializeObject(replyStr, ClientSynBusiness.JsonSeriSetting);
                    if (isSuccess(replyJson))
                    {
                        res = true;
                        // The caller's activation code and merchant id are cached only after the
                        // platform accepts them.
                        ECTConfigInfo.ectcdkey = activeCode;
                        ECTConfigInfo.ectmerchantId = merchantId;
                        if (replyJson["body"]["signKey"] != null && !string.IsNullOrWhiteSpace(replyJson["body"]["signKey"].ToString()))
                        {
                            // The returned sign key is SM4-decrypted using the activation code as
                            // key, with trailing NULs stripped before it is cached.
                            ECTConfigInfo.ectsignkey = EasyGmUtils.SM4Decrypt(replyJson["body"]["signKey"].ToString(), activeCode).TrimEnd('\0');
                        }
                        if (replyJson["body"]["terminalId"] != null && !string.IsNullOrWhiteSpace(replyJson["body"]["terminalId"].ToString()))
                        {
                            ECTConfigInfo.ectterminalId = replyJson["body"]["terminalId"].ToString();
                        }

                        // Local save comes before the server upload, so the credentials are kept
                        // on the device even if the upload fails.
                        LocalSaveConfig();

                        // The upload to the own server runs in the background, and its
                        // BusunessResult is discarded, so upload failures do not affect this
                        // method's result.
                        Task.Factory.StartNew(() => { SaveConfig(); });
                        Log4NetService.NotesToFile("E餐通激活成功");
                    }
                    else if (replyJson["respMsg"] != null && !string.IsNullOrWhiteSpace(replyJson["respMsg"].ToString()))
                    {
                        // On platform failure the message comes from respMsg. When respMsg is
                        // absent, msg stays "" and res is false.
                        msg = replyJson["respMsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile($"CMBPayBusiness.Active 异常:{ex.ToString()}");
            }

            return new BusunessResult(res, msg);
        }

        /// <summary>
        /// 交易签到
        /// </summary>
        /// <returns></returns>
        public static BusunessResult ExchangeKey()
        {
            // Key exchange requires app credentials plus all four device values; otherwise the
            // method returns without any network call.
            if (!CheckActive())
            {
                return new BusunessResult(false, "当前终端未激活");
            }
            bool res = false;
            string msg = "";

            string url = HostURL + "/open-api/face/exchange-key";

            IDictionary<string, string> data = new Dictionary<string, string>();
            data.Add("channel", "FACE");
            data.Add("merchantId", GetMerchantID());
            data.Add("terminalId", GetTerminalID());
            data.Add("timestamp", GetUnixTimestampMilliseconds());
            // The signed string joins the body fields in insertion order and appends the sign key
            // after a final '&', e.g.
            // "channel=FACE&merchantId=M1&terminalId=T1&timestamp=1700000000123&K". It is then
            // SM3-hashed and Base64-encoded.
            string signstr = string.Join("&", data.Select(kv => kv.Key + "=" + kv.Value)) + "&" + GetSignKey();
            var sign = EasyGmUtils.Sm3AndBase64Encode(signstr);
            // The sign field is added after the signature is computed, so it is not part of its
            // own input.
            data.Add("sign", sign);

            try
            {
                IDictionary<string, string> header = GetURLHeader(GetHeaderSign(data));
                Log4NetService.NotesToFile($"CMBPayBusiness.ExchangeKey 请求{url}：{JsonConvert.SerializeObject(data)}");
                string replyStr = HttpUtils.httpPost(url, header, data, 10);
                if (!string.IsNullOrWhiteSpace(replyStr))
                {
                    JObject replyJson = (JObject)JsonConvert.DeserializeObject(replyStr, ClientSynBusiness.JsonSeriSetting);
                    if (isSuccess(replyJson))
                    {
                        res = true;
                        // res stays true even when the reply has no payKey; PayKey then keeps its
                        // previous value.
                        if (replyJson["body"]["payKey"] != null && !string.IsNullOrWhiteSpace(replyJson["body"]["payKey"].ToString()))
                        {
                            // The pay key is SM4-decrypted with the sign key and stored raw;
                            // GetPayKey trims trailing NULs when it is read.
                            PayKey = EasyGmUtils.SM4Decrypt(replyJson["body"]["payKey"].ToString(), GetSignKey());
                            Log4NetService.NotesToFile("E餐通支付，签到成功");
                        }
                    }
                    else if (replyJson["respMsg"] != null && !string.IsNullOrWhiteSpace(replyJson["respMsg"].ToString()))
                    {
                        msg = replyJson["respMsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile($"CMBPayBusiness.ExchangeKey 异常:{ex.ToString()}");
            }

            return new BusunessResult(res, msg);
        }

        /// <summary>
        /// 扫码支付
        /// </summary>
        /// <param name="qrcode">扫描的付款码</param>
        /// <param name="billno">收银终端订单号</param>
        /// <param name="payamt">支付金额</param>
        /// <returns></returns>
        public static BusunessResult QrcodePay(string qrcode, string billno, decimal payamt)
        {
            if (!CheckActive())
            {
                return new BusunessResult(false, "当前终端未激活");
            }
            bool res = false;
            string msg = "";
            string url = HostURL + "/open-api/face/qrcode/payment";

            string timestamp = GetUnixTimestampMilliseconds();

            // The order id is the local date as yyyyMMdd, then the terminal id, then the UTC
            // millisecond timestamp. For example, terminal "T01" and timestamp "1700000000123"
            // give "yyyyMMddT011700000000123".
            string deviceOrderId = DateTime.Now.ToString("yyyyMMdd") + GetTerminalID() + timestamp;
            string txText = "ECanTongPay";

            IDictionary<string, string> data = new Dictionary<string, string>();
            data.Add("channel", "FACE");
            data.Add("qrcode", qrcode);
            data.Add("terminalId", GetTerminalID());
            data.Add("merchantId", GetMerchantID());
            data.Add("deviceOrderId", deviceOrderId);
            // payamt.ToString() and the {4} slot in dataStr below use the same formatting, so the
            // signed amount matches the amount sent.
            data.Add("totalAmount", payamt.ToString());
            data.Add("txText", txText);
            // The pay-sign string lists the fields in alphabetical key order, which differs from
            // the dictionary order, and ends with "&" plus the pay key. GetPayKey may run a key
            // exchange at this point; if it fails, the string simply ends with "&".
            string dataStr = string.Format("channel=FACE&deviceOrderId={0}&merchantId={1}&qrcode={2}&terminalId={3}&totalAmount={4}&txText={5}&{6}", deviceOrderId, GetMerchantID(), qrcode, GetTerminalID(), payamt, txText, GetPayKey());
            // SM3 then Base64, the same scheme as the exchange-key sign, but keyed with the pay
            // key instead of the sign key.
            string paysign = EasyGmUtils.Sm3AndBase64Encode(dataStr);
            data.Add("paySign", paysign);

            CMBPayQRCodeReplyInfo QRCodeReply = null;

            try
            {
                IDictionary<string, string> header = GetURLHeader(GetHeaderSign(data));
                Log4NetService.NotesToFile($"CMBPayBusiness.QrcodePay请求:{JsonConvert.SerializeObject(data)}");
                // Payment gets a 20 timeout, double the value used for activation and key
                // exchange.
                string replyStr = HttpUtils.httpPost(url, header, data, 20);
                // The raw reply is logged before parsing, so a reply that fails to parse is still
                // recorded.
                Log4NetService.NotesToFile($"CMBPayBusiness.QrcodePay返回:{replyStr}");
                if (!string.IsNullOrWhiteSpace(replyStr))
                {
                    JObject replyJson = (JObject)JsonConvert.DeserializeObject(replyStr, ClientSynBusiness.JsonSeriSetting);
                    if (isSuccess(replyJson))
                    {
                        res = true;
                        // A successful reply with an empty body still gives res true, with a null
                        // QRCodeReply as the result data.
                        if (replyJson["body"]!=null && !string.IsNullOrWhiteSpace(replyJson["body"].ToString()))
                        {
                            QRCodeReply = JsonConvert.DeserializeObject<CMBPayQRCodeReplyInfo>(replyJson["body"].ToString());
                        }
                    }
                    else if (replyJson["respMsg"] != null && !string.IsNullOrWhiteSpace(replyJson["respMsg"].ToString()))
                    {
                        msg = replyJson["respMsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile($"CMBPayBusiness.QrcodePay 异常:{ex.ToString()}");
            }

            // Callers receive the parsed reply (order ids, amounts, status) as the result's data
            // object; it is null on failure or when the body is empty.
            return new BusunessResult(res, msg, QRCodeReply);
        }
    }

    #region E餐通回复

    /// <summary>
    /// E餐通扫码支付返回信息
    /// </summary>
    public class CMBPayQRCodeReplyInfo
    {
        /// <summary>
        /// 终端商户订单号
        /// </summary>
        public String terminalId;
        /// <summary>
        /// 支付订单号
        /// </summary>
        public String deviceOrderId;
        /// <summary>
        /// E餐通进件 处理成功后返回订单id
        /// </summary>
        public String ecOrderId;
        /// <summary>
        /// 实际支付总额
        /// </summary>
        public String totalAmount;
        /// <summary>
        /// 优惠金额，折扣金额
        /// </summary>
        public String discountAmount;
        /// <summary>
        /// 实际支付金额=totalAmount - discountAmount
        /// </summary>
        public String payAmount;
        /// <summary>
        /// 支付订单状态
        /// </summary>
        public String payStatus;
        /// <summary>
        /// 订单交易成功时间戳（毫秒级别）
        /// </summary>
        public String payTime;
    }

    #endregion
}
