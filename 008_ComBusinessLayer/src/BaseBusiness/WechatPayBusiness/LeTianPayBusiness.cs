/*
 * Builds JSON requests for a payment service and posts them through HttpUtils.LeTianHttpPost to a
 * URL read from CommBusiness.sysCustomMadeParam. Each request and reply is logged, and the reply
 * code is turned into a BusunessResult or PaymentResult. The first group of methods posts flat
 * JSON keyed by TradeCode to the configured URL and treats RetCode "0000" as success. The YKT
 * group posts a signed envelope to a path per method and reads resp_code from a nested reply. Two
 * static fields carry state between calls: ClientTradeId, written by Pay and ConsumeApply and read
 * by ReverseLst, and LeTianToken, written by YKTApiAuth and sent by the other YKT methods, so
 * YKTApiAuth has to succeed first. Of the signing and AES helpers, only Sign is called inside this
 * class.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using Models.DBModels;
using Models.DtoModels;
using SeviceLayer.InterfaceService;
using SeviceLayer;
using System.Data;

namespace ComBusinessLayer.BaseBusiness.WechatPayBusiness
{
    /// <summary>
    /// 乐天支付业务类
    /// </summary>
    public static class LeTianPayBusiness
    {
        /// <summary>
        /// 用户认证
        /// UserAuth 接口讲用户的卡二维码或卡号或指纹或身份证登记到系统内存里，为后续的消费及功能提供入口
        /// </summary>
        /// <param name="qrcode">二维码字符串，或明码卡号，该值来源于手机 APP 或微信公众号所生成的可用于支付的二维码字符， 该字符串 SDK 内部进行加密。</param>
        /// <returns>认证结果</returns>
        public static BusunessResult LeTianUserAuth(string qrcode)
        {
            // The wait time comes from configuration as text and is clamped to the range 10 to
            // 200, so 500 becomes 200 and 3 becomes 10. int.Parse runs before the try block, so a
            // blank or non-numeric setting throws FormatException to the caller instead of
            // producing a failed result.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            // Starts as a failure, and only a RetCode of "0000" replaces it with success, so every
            // other path returns false.
            BusunessResult busunessResult = new BusunessResult(false, "用户认证失败！");
            string sQrUrl = CommBusiness.sysCustomMadeParam.LeTianPayURL;
            string sDataInfo = "";
            // The configured channel text decides which request field carries qrcode in the switch
            // below.
            string sChannelFormat = CommBusiness.sysCustomMadeParam.LeTianPayChannel;
            try
            {
                JObject Datajo = new JObject();
                Datajo["TradeCode"] = "UserAuth";
                // UserAuth always sends all seven identifier keys, with at most one of them
                // holding qrcode and the rest set to empty strings.
                switch (sChannelFormat)
                {
                    // Scan-code channel: qrcode goes into PayQRCode.
                    case "扫码付":
                        Datajo["UserId"] = "";
                        Datajo["UserNo"] = "";
                        Datajo["Tel"] = "";
                        Datajo["PayQRCode"] = qrcode;
                        Datajo["CardSN"] = "";
                        Datajo["CardNo"] = "";
                        Datajo["CertCode"] = "";
                        break;
                    case "刷卡":
                        Datajo["PayQRCode"] = "";
                        Datajo["UserId"] = "";
                        Datajo["UserNo"] = "";
                        Datajo["Tel"] = "";
                        Datajo["CardSN"] = "";
                        Datajo["CardNo"] = "";
                        Datajo["CertCode"] = "";
                        break;
                    // Fingerprint channel: qrcode goes into UserId.
                    case "指纹":
                        Datajo["PayQRCode"] = "";
                        Datajo["UserId"] = qrcode;
                        Datajo["UserNo"] = "";
                        Datajo["Tel"] = "";
                        Datajo["CardSN"] = "";
                        Datajo["CardNo"] = "";
                        Datajo["CertCode"] = "";
                        break;
                    // Any other channel text, including an empty setting, is sent like the
                    // scan-code case, with qrcode in PayQRCode.
                    default:
                        Datajo["PayQRCode"] = qrcode;
                        Datajo["UserId"] = "";
                        Datajo["UserNo"] = "";
                        Datajo["Tel"] = "";
                        Datajo["CardSN"] = "";
                        Datajo["CardNo"] = "";
                        Datajo["CertCode"] = "";
                        break;
                }

                // JObject.ToString() produces indented JSON, and this exact text is both logged
                // and posted.
                sDataInfo = Datajo.ToString();
                Log4NetService.NotesToFile("用户认证提交：" + sDataInfo);
                // Posts to the base LeTianPayURL itself; the operation is chosen by TradeCode in
                // the body, not by the path.
                string result = HttpUtils.LeTianHttpPost(sQrUrl, sDataInfo, iWaitTime);
                Log4NetService.NotesToFile("用户认证返回：" + result);
                JObject rejo = new JObject();

                // A reply that is valid JSON but not an object makes this cast throw, which lands
                // in the catch and yields the generic failure message.
                rejo = (JObject)JsonConvert.DeserializeObject(result);

                // A null parse result or a reply without RetCode is reported as a failed call
                // rather than as a rejection by the service.
                if (rejo != null && rejo["RetCode"] != null)
                {
                    if (rejo["RetCode"].ToString() == "0000")
                    {
                        busunessResult = new BusunessResult(true, "用户认证完成！");
                        // CardSN is optional in the reply; when present it is returned as a JToken
                        // in Data, otherwise Data is not assigned here.
                        if (rejo["CardSN"] != null)
                        {
                            busunessResult.Data = rejo["CardSN"];
                        }
                    }
                    else
                    {
                        // The service's own RetMsg becomes the message; if the reply lacks RetMsg,
                        // the indexer returns null, ToString throws, and the catch replaces this
                        // with the generic failure.
                        busunessResult = new BusunessResult(false, rejo["RetMsg"].ToString());
                    }
                }
                else
                {
                    busunessResult = new BusunessResult(false, "调用用户认证接口失败！");
                }
            }
            catch
            {
                // Any exception inside the try is swallowed and reported with the same text as the
                // initial default.
                busunessResult = new BusunessResult(false, "用户认证失败！");
            }

            return busunessResult;
        }

        /// <summary>
        /// 消费支付
        /// </summary>
        /// <param name="LeTianDetailList">消费信息</param>
        /// <param name="billno">外部流水号</param>
        /// <param name="amount">消费金额</param>
        /// <param name="qrcode">二维码字符串，或明码卡号，该值来源于手机 APP 或微信公众号所生成的可用于支付的二维码字符， 该字符串 SDK 内部进行加密。</param>
        /// <returns></returns>
        public static PaymentResult Pay(List<LeTianSaleDetailDto> LeTianDetailList, string billno, string amount, string qrcode)
        {
            // Same text-to-int parse and 10 to 200 clamp as LeTianUserAuth, also outside the try.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            string sChannelFormat = CommBusiness.sysCustomMadeParam.LeTianPayChannel;
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            PaymentResult paymentResult = new PaymentResult();

            string sQrUrl = CommBusiness.sysCustomMadeParam.LeTianPayURL;
            // Request sequence number: billno plus the current time as nine digits HHmmssfff, so
            // billno "B001" at 14:03:07.250 gives "B001140307250". It is built before the try, so
            // ClientSNCheck can be set even when the request fails.
            string CurTradeId = billno + DateTime.Now.ToString("HHmmssfff");
            try
            {
                paymentResult.Success = false;
                paymentResult.Message = "支付失败";
                string sDataInfo = "";

                JObject Datajo = new JObject();
                Datajo["TradeCode"] = "Consume";
                // Unlike LeTianUserAuth, the card channel here puts qrcode into CardSN; scan-code
                // and the default put it into PayQRCode, and fingerprint into UserId.
                switch (sChannelFormat)
                {
                    case "扫码付":
                        Datajo["PayQRCode"] = qrcode;
                        Datajo["UserId"] = "";
                        Datajo["UserNo"] = "";
                        Datajo["Tel"] = "";
                        Datajo["CardSN"] = "";
                        Datajo["CardNo"] = "";
                        Datajo["CertCode"] = "";
                        break;
                    case "刷卡":
                        Datajo["PayQRCode"] = "";
                        Datajo["UserId"] = "";
                        Datajo["UserNo"] = "";
                        Datajo["Tel"] = "";
                        Datajo["CardSN"] = qrcode;
                        Datajo["CardNo"] = "";
                        Datajo["CertCode"] = "";
                        break;
                    case "指纹":
                        Datajo["PayQRCode"] = "";
                        Datajo["UserId"] = qrcode;
                        Datajo["UserNo"] = "";
                        Datajo["Tel"] = "";
                        Datajo["CardSN"] = "";
                        Datajo["CardNo"] = "";
                        Datajo["CertCode"] = "";
                        break;
                    default:
                        Datajo["PayQRCode"] = qrcode;
                        Datajo["UserId"] = "";
                        Datajo["UserNo"] = "";
                        Datajo["Tel"] = "";
                        Datajo["CardSN"] = "";
                        Datajo["CardNo"] = "";
                        Datajo["CertCode"] = "";
                        break;
                }

                // Amt is sent as a JSON integer, so amount must be whole-number text: "1250"
                // works, while "12.50" or an empty string throws FormatException, which the catch
                // turns into "支付异常！" before anything is posted.
                Datajo["Amt"] = int.Parse(amount);
                // TradeDT comes from a separate DateTime.Now call than CurTradeId, so the two time
                // stamps can differ slightly.
                Datajo["TradeDT"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Datajo["ReqSeqNo"] = CurTradeId;
                // The sequence number is copied into the shared static ClientTradeId before
                // posting, so ReverseLst can fall back to it; the copy stays even if the post then
                // fails, and the next Pay or ConsumeApply overwrites it.
                ClientTradeId = CurTradeId;
                Datajo["Dgst"] = "消费";

                sDataInfo = Datajo.ToString();
                Log4NetService.NotesToFile("用户消费提交：" + sDataInfo);
                string result = HttpUtils.LeTianHttpPost(sQrUrl, sDataInfo, iWaitTime);
                Log4NetService.NotesToFile("用户消费返回：" + result);

                JObject rejo = new JObject();

                rejo = (JObject)JsonConvert.DeserializeObject(result);

                // Success requires a parsed object whose RetCode is exactly "0000"; any other code
                // passes RetMsg through as the message.
                if (rejo != null && rejo["RetCode"] != null)
                {
                    if (rejo["RetCode"].ToString() == "0000")
                    {
                        paymentResult.Success = true;
                        paymentResult.Message = "支付成功";
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = rejo["RetMsg"].ToString();
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用支付接口失败";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "支付异常！";
            }
            // ClientSNCheck carries the generated sequence number on success and on failure alike,
            // so the caller always gets back the ReqSeqNo this call built.
            paymentResult.ClientSNCheck = CurTradeId;
            return paymentResult;
        }

        /// <summary>
        /// 消费预登记
        /// </summary>
        /// <param name="LeTianDetailList">消费信息</param>
        /// <param name="billno">外部流水号</param>
        /// <param name="amount">消费金额</param>
        /// <returns></returns>
        public static PaymentResult ConsumeApply(List<LeTianSaleDetailDto> LeTianDetailList, string billno, string amount)
        {
            // Consumption pre-registration: same wait clamp, URL and reply handling as Pay, but no
            // payer identifier is sent.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            string sChannelFormat = CommBusiness.sysCustomMadeParam.LeTianPayChannel;
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            PaymentResult paymentResult = new PaymentResult();


            string sQrUrl = CommBusiness.sysCustomMadeParam.LeTianPayURL;
            // Built the same way as in Pay, and likewise copied into ClientTradeId below.
            string CurTradeId = billno + DateTime.Now.ToString("HHmmssfff");
            try
            {
                paymentResult.Success = false;
                paymentResult.Message = "支付失败";
                string sDataInfo = "";

                JObject Datajo = new JObject();
                Datajo["TradeCode"] = "ConsumeApply";

                // Same whole-number rule for amount as in Pay; non-numeric text ends in the catch
                // before posting.
                Datajo["Amt"] = int.Parse(amount);
                Datajo["TradeDT"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Datajo["ReqSeqNo"] = CurTradeId;
                ClientTradeId = CurTradeId;
                // NotifyUrl is always sent as an empty string.
                Datajo["NotifyUrl"] = "";
                Datajo["Dgst"] = "消费预登记";
                // Line items are attached only when the configured bUpLoadSaleDetail text is
                // exactly "1"; any other value, including "true", leaves out Items.
                if (CommBusiness.sysCustomMadeParam.bUpLoadSaleDetail == "1")
                {
                    JArray ja = new JArray();
                    // The DTO list is round-tripped through a JSON string, so its serialized
                    // property names become the item keys. A null list serializes to "null", which
                    // JArray.Parse rejects, sending control to the catch.
                    ja = JArray.Parse(JsonConvert.SerializeObject(LeTianDetailList));
                    Datajo["Items"] = ja;
                }
                sDataInfo = Datajo.ToString();
                Log4NetService.NotesToFile("消费预登记提交：" + sDataInfo);
                string result = HttpUtils.LeTianHttpPost(sQrUrl, sDataInfo, iWaitTime);
                Log4NetService.NotesToFile("消费预登记返回：" + result);

                JObject rejo = new JObject();

                rejo = (JObject)JsonConvert.DeserializeObject(result);

                if (rejo != null && rejo["RetCode"] != null)
                {
                    if (rejo["RetCode"].ToString() == "0000")
                    {
                        paymentResult.Success = true;
                        paymentResult.Message = "消费预登记成功";
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = rejo["RetMsg"].ToString();
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用消费预登记接口失败";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "支付异常！";
            }
            // The returned sequence number matches the ReqSeqNo that was posted.
            paymentResult.ClientSNCheck = CurTradeId;
            return paymentResult;
        }

        /// <summary>
        /// 交易状态查询
        /// </summary>
        /// <param name="sTradeId"></param>
        /// <returns></returns>
        public static PaymentResult PayQuery(string sTradeId)
        {
            // Status query for a single trade, with the same wait clamp and URL as the other
            // flat-JSON methods.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            string sChannelFormat = CommBusiness.sysCustomMadeParam.LeTianPayChannel;
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            PaymentResult paymentResult = new PaymentResult();

            string sQrUrl = CommBusiness.sysCustomMadeParam.LeTianPayURL;
            try
            {
                paymentResult.Success = false;
                paymentResult.Message = "查询失败";
                string sDataInfo = "";

                JObject Datajo = new JObject();
                Datajo["TradeCode"] = "ConsumeQuery";
                // sTradeId is sent unchanged as TradeId and echoed back in ClientSNCheck whatever
                // the outcome.
                Datajo["TradeId"] = sTradeId;

                sDataInfo = Datajo.ToString();
                Log4NetService.NotesToFile("用户查询提交：" + sDataInfo);
                string result = HttpUtils.LeTianHttpPost(sQrUrl, sDataInfo, iWaitTime);
                Log4NetService.NotesToFile("用户查询返回：" + result);

                JObject rejo = new JObject();

                rejo = (JObject)JsonConvert.DeserializeObject(result);

                if (rejo != null && rejo["RetCode"] != null)
                {
                    if (rejo["RetCode"].ToString() == "0000")
                    {
                        // A "0000" RetCode only means the query itself worked; the result counts
                        // as success only when TradeSts is the text "1", and any other or missing
                        // TradeSts gives false with RetMsg as the message.
                        if (rejo["TradeSts"] != null && rejo["TradeSts"].ToString() == "1")
                        {
                            paymentResult.Success = true;
                            paymentResult.Message = "查询成功";
                        }
                        else
                        {
                            paymentResult.Success = false;
                            paymentResult.Message = rejo["RetMsg"].ToString();
                        }
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = rejo["RetMsg"].ToString();
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用查询接口失败";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "查询异常！";
            }
            paymentResult.ClientSNCheck = sTradeId;
            return paymentResult;
        }

        /// <summary>
        /// 取消设备操作
        /// </summary>
        /// <returns></returns>
        public static PaymentResult OperCancel()
        {
            // Cancels the current device operation; the request carries nothing that depends on
            // the channel.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            string sChannelFormat = CommBusiness.sysCustomMadeParam.LeTianPayChannel;
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            PaymentResult paymentResult = new PaymentResult();

            string sQrUrl = CommBusiness.sysCustomMadeParam.LeTianPayURL;
            try
            {
                paymentResult.Success = false;
                paymentResult.Message = "取消设备操作失败";
                string sDataInfo = "";

                JObject Datajo = new JObject();
                // The body holds only TradeCode, so the call depends on no caller input.
                Datajo["TradeCode"] = "OperCancel";

                sDataInfo = Datajo.ToString();
                Log4NetService.NotesToFile("取消设备操作提交：" + sDataInfo);
                string result = HttpUtils.LeTianHttpPost(sQrUrl, sDataInfo, iWaitTime);
                Log4NetService.NotesToFile("取消设备操作返回：" + result);

                JObject rejo = new JObject();

                rejo = (JObject)JsonConvert.DeserializeObject(result);

                if (rejo != null && rejo["RetCode"] != null)
                {
                    if (rejo["RetCode"].ToString() == "0000")
                    {
                        paymentResult.Success = true;
                        paymentResult.Message = "取消设备操作成功";
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = rejo["RetMsg"].ToString();
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用取消设备操作接口失败";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "取消设备操作异常！";
            }
            // ClientSNCheck is not set here, because no trade id is involved.
            return paymentResult;
        }


        /// <summary>
        /// 1.5.6	交易撤销
        /// </summary>
        /// <param name="LeTianDetailList">消费信息</param>
        /// <param name="billno">外部流水号</param>
        /// <param name="amount">消费金额</param>
        /// <returns></returns>
        public static PaymentResult ReverseLst(List<LeTianSaleDetailDto> LeTianDetailList, string billno, string amount)
        {
            // Trade reversal: the request carries only TradeCode and TradeId, with the same wait
            // clamp, URL and reply rules as Pay.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            string sChannelFormat = CommBusiness.sysCustomMadeParam.LeTianPayChannel;
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            PaymentResult paymentResult = new PaymentResult();

            string sQrUrl = CommBusiness.sysCustomMadeParam.LeTianPayURL;
            try
            {
                paymentResult.Success = false;
                paymentResult.Message = "交易撤销失败";
                string sDataInfo = "";

                JObject Datajo = new JObject();
                Datajo["TradeCode"] = "ReverseLst";
                // A null, empty or whitespace billno falls back to the static ClientTradeId, which
                // is the ReqSeqNo of the most recent Pay or ConsumeApply in this process.
                Datajo["TradeId"] = string.IsNullOrWhiteSpace(billno) ? ClientTradeId : billno;//撤销传入的交易流水

                sDataInfo = Datajo.ToString();
                Log4NetService.NotesToFile("交易撤销提交：" + sDataInfo);
                string result = HttpUtils.LeTianHttpPost(sQrUrl, sDataInfo, iWaitTime);
                Log4NetService.NotesToFile("交易撤销返回：" + result);

                JObject rejo = new JObject();

                rejo = (JObject)JsonConvert.DeserializeObject(result);

                if (rejo != null && rejo["RetCode"] != null)
                {
                    if (rejo["RetCode"].ToString() == "0000")
                    {
                        paymentResult.Success = true;
                        paymentResult.Message = "交易撤销成功";
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = rejo["RetMsg"].ToString();
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用交易撤销接口失败";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "交易撤销异常！";
            }
            // As with OperCancel, ClientSNCheck is not filled in.
            return paymentResult;
        }


        #region 加密

        /// <summary>
        /// Last sequence number shared by Pay, ConsumeApply and ReverseLst. Because it is static,
        /// it holds a single value for all callers, so the fallback in ReverseLst refers to
        /// whichever of those methods ran last.
        /// </summary>
        public static string ClientTradeId = "";

        /// <summary>
        /// 签名数据
        /// </summary>
        /// <param name="contentByte"></param>
        /// <param name="priKey"></param>
        /// <returns></returns>
        public static string Sign(byte[] contentByte, string priKey)
        {
            // Signs contentByte with a private key in .NET XML key format and returns the
            // signature as Base64; FromXmlString throws on any other key format, and that
            // exception reaches the caller because nothing here catches it.
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(priKey);
                // SignData hashes the bytes with SHA-256 and signs them with PKCS#1 v1.5 padding,
                // so the verifier must hash exactly the same bytes.
                byte[] AData = rsa.SignData(contentByte, "SHA256");
                return Convert.ToBase64String(AData);
            }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <param name="contentByte"></param>
        /// <param name="sign"></param>
        /// <param name="apiPublKey"></param>
        /// <returns></returns>
        public static bool VerifySign(byte[] contentByte, string sign, string apiPublKey)
        {
            // Checks a Base64 SHA-256 RSA signature against an XML public key. Any failure, such
            // as malformed Base64 or an unreadable key, is logged and returned as false, the same
            // result as a signature that does not match.
            try
            {
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(apiPublKey);
                return rsa.VerifyData(contentByte, "SHA256", Convert.FromBase64String(sign));
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("乐天一卡通验签异常：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// AES 加密
        /// </summary>
        /// <param name="input"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string AESEncrypt(string input, string key)
        {
            // Encrypts UTF-8 text with AES in CBC mode with PKCS7 padding and returns Base64; the
            // Base64 key must decode to a key length the algorithm accepts, or the Key assignment
            // throws.
            using (RijndaelManaged aesAlg = new RijndaelManaged())
            {
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;
                aesAlg.KeySize = 128;
                aesAlg.BlockSize = 128;
                aesAlg.Key = Convert.FromBase64String(key);
                // The IV is a fixed constant shared with AESDecrypt, so text encrypted here can
                // only be read back with the same key and that same IV.
                aesAlg.IV = Convert.FromBase64String("Y3phTzA1OTRSZEt6WXdsTQ==");

                using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
                {
                    byte[] plainBytes = Encoding.UTF8.GetBytes(input);

                    // PKCS7 always adds padding: 20 UTF-8 bytes become 32 ciphertext bytes (44
                    // Base64 characters), and exactly 16 bytes also become 32, because a full
                    // padding block is appended.
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
                }
            }
        }

        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="input"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string AESDecrypt(string input, string key)
        {
            // Reverses AESEncrypt with the same mode, padding, block size and IV.
            using (RijndaelManaged aesAlg = new RijndaelManaged())
            {
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;
                aesAlg.KeySize = 128;
                aesAlg.BlockSize = 128;
                aesAlg.Key = Convert.FromBase64String(key);
                aesAlg.IV = Convert.FromBase64String("Y3phTzA1OTRSZEt6WXdsTQ==");

                using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                {
                    // The input must be valid Base64 of a whole number of 16-byte blocks;
                    // otherwise decoding or the transform throws.
                    byte[] plainBytes = Convert.FromBase64String(input);

                    // A wrong key or corrupted input normally shows up as a padding
                    // CryptographicException from TransformFinalBlock, which nothing here catches.
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
                }
            }
        }
        #endregion

        #region 乐天一卡通
        /// <summary>
        /// 乐天一卡通接口认证令牌
        /// </summary>
        public static string LeTianToken = "";
        /// <summary>
        /// YKT API认证
        /// </summary>
        /// <returns></returns>
        public static BusunessResult YKTApiAuth()
        {
            // Gets the access token that the other YKT calls send, using the same wait-time parse
            // and clamp as above.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            BusunessResult busunessResult = new BusunessResult(false, "YKTAPI认证失败！");

            // YKT calls post to the configured base URL followed by /TP_API/WebApiServer/, the
            // method name and ?PacketVer=1, so the path selects the operation.
            string sQrUrl = string.Format("{0}/TP_API/WebApiServer/{1}?PacketVer=1", CommBusiness.sysCustomMadeParam.LeTianPayURL, "YKTApiAuth");
            string sDataInfo = "";

            try
            {
                JObject Datajo = new JObject();

                Datajo = new JObject();
                // Inner payload: the three configured identities, a fixed api_ver "2.0.0", and
                // api_addr set to the configured base URL.
                Datajo["api_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileAPIID;
                Datajo["ent_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileENTID;
                Datajo["caller_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileCALLID;
                Datajo["api_ver"] = "2.0.0";
                Datajo["api_addr"] = CommBusiness.sysCustomMadeParam.LeTianPayURL;
                sDataInfo = Datajo.ToString();


                string sPriKey = CommBusiness.sysCustomMadeParam.LeTianMobileRSAKey;

                // Outer envelope: data holds the inner JSON as a string, not as a nested object,
                // and sign is computed over the UTF-8 bytes of that same string, so the string
                // must not be rebuilt between signing and sending.
                Datajo = new JObject();
                Datajo["data"] = sDataInfo;
                // The configured LeTianMobileRSAKey passes through
                // RSAHelper.RSAPrivateKeyJava2DotNet, whose output Sign then loads with
                // FromXmlString.
                Datajo["sign"] = Sign(System.Text.Encoding.UTF8.GetBytes(sDataInfo), RSAHelper.RSAPrivateKeyJava2DotNet(sPriKey));
                sDataInfo = Datajo.ToString();
                Log4NetService.NotesToFile("YKTAPI认证提交：" + sDataInfo);
                string result = HttpUtils.LeTianHttpPost(sQrUrl, sDataInfo, iWaitTime);
                Log4NetService.NotesToFile("YKTAPI认证返回：" + result);
                JObject rejo = new JObject();
                JObject datajo = new JObject();
                JObject bizjo = new JObject();
                // The reply is unpacked in layers: the outer object's data field is itself JSON
                // text, and inside that, resp_biz_cont is JSON text again, so each layer is parsed
                // separately.
                rejo = (JObject)JsonConvert.DeserializeObject(result);
                if (rejo != null && rejo["data"] != null)
                {
                    // If data holds text that is not a JSON object, this cast throws and the catch
                    // reports the failure.
                    datajo = (JObject)JsonConvert.DeserializeObject(rejo["data"].ToString());

                    // If data parses to null or lacks resp_code, no branch runs and the initial
                    // failure result is returned.
                    if (datajo != null && datajo["resp_code"] != null)
                    {
                        if (datajo["resp_code"].ToString() == "0000")
                        {
                            // On "0000", success is reported only when resp_biz_cont is present; a
                            // "0000" reply without it keeps the initial failure.
                            if (datajo["resp_biz_cont"] != null)
                            {
                                bizjo = (JObject)JsonConvert.DeserializeObject(datajo["resp_biz_cont"].ToString());
                                if (bizjo != null && bizjo["access_token"] != null)
                                {
                                    // The token is stored in the static LeTianToken and stays
                                    // there for YKTUserAuth, YKTConsume and YKTConsumeReverse
                                    // until another YKTApiAuth replaces it.
                                    LeTianToken = bizjo["access_token"].ToString();
                                    Log4NetService.NotesToFile("YKTAPI认证返回token成功");
                                }
                                // Success is reported even when access_token is absent, in which
                                // case LeTianToken keeps its previous value.
                                busunessResult = new BusunessResult(true, "接口认证完成！");
                            }
                        }
                        else
                        {
                            // resp_msg is read with ?. so a missing message gives a null Message
                            // instead of an exception.
                            busunessResult = new BusunessResult(false, datajo["resp_msg"]?.ToString());
                        }
                    }
                }
                else
                {
                    busunessResult = new BusunessResult(false, "调用YKTAPI接口失败！");
                }

            }
            catch (Exception ex)
            {
                // The exception text goes only to the log; the returned message is fixed.
                busunessResult = new BusunessResult(false, "YKTAPI接口认证失败！");
                Log4NetService.NotesToFile("YKTApiAuth调用异常：" + ex.Message);
            }

            return busunessResult;
        }


        /// <summary>
        /// 乐天用户认证
        /// </summary>
        /// <param name="stel"></param>
        /// <returns></returns>
        public static BusunessResult YKTUserAuth(string stel)
        {
            // Authenticates a user by the stel value, sending the LeTianToken obtained by
            // YKTApiAuth.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            BusunessResult busunessResult = new BusunessResult(false, "用户认证失败！");
            string sQrUrl = string.Format("{0}/TP_API/WebApiServer/{1}?PacketVer=1", CommBusiness.sysCustomMadeParam.LeTianPayURL, "YKTUserAuth");

            string sDataInfo = "";

            try
            {
                JObject Datajo = new JObject();

                Datajo = new JObject();
                Datajo["api_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileAPIID;
                Datajo["ent_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileENTID;
                Datajo["caller_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileCALLID;
                Datajo["api_ver"] = "2.0.0";
                Datajo["api_addr"] = CommBusiness.sysCustomMadeParam.LeTianPayURL;
                // Whatever LeTianToken holds at this moment is sent, so YKTApiAuth must have
                // succeeded earlier for the token to be current.
                Datajo["access_token"] = LeTianToken;
                Datajo["tel"] = stel;
                // dev_id comes from configuration and is also sent by YKTConsume and
                // YKTConsumeReverse.
                Datajo["dev_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileDEVID;

                sDataInfo = Datajo.ToString();
                string sPriKey = CommBusiness.sysCustomMadeParam.LeTianMobileRSAKey;

                Datajo = new JObject();
                Datajo["data"] = sDataInfo;
                Datajo["sign"] = Sign(System.Text.Encoding.UTF8.GetBytes(sDataInfo), RSAHelper.RSAPrivateKeyJava2DotNet(sPriKey));
                sDataInfo = Datajo.ToString();
                Log4NetService.NotesToFile("YKTUserAuth认证提交：" + sDataInfo);

                string result = HttpUtils.LeTianHttpPost(sQrUrl, sDataInfo, iWaitTime);
                Log4NetService.NotesToFile("YKTUserAuth认证返回：" + result);
                JObject rejo = new JObject();
                JObject datajo = new JObject();
                JObject bizjo = new JObject();
                rejo = (JObject)JsonConvert.DeserializeObject(result);
                if (rejo != null && rejo["data"] != null)
                {
                    datajo = (JObject)JsonConvert.DeserializeObject(rejo["data"].ToString());
                    if (datajo != null && datajo["resp_code"] != null)
                    {
                        if (datajo["resp_code"].ToString() == "0000")
                        {
                            if (datajo["resp_biz_cont"] != null)
                            {
                                // Success here depends only on resp_code "0000" plus the presence
                                // of resp_biz_cont.
                                bizjo = (JObject)JsonConvert.DeserializeObject(datajo["resp_biz_cont"].ToString());
                                busunessResult = new BusunessResult(true, "用户认证完成！");
                            }
                        }
                        else
                        {
                            busunessResult = new BusunessResult(false, datajo["resp_msg"]?.ToString());
                        }
                    }
                }
                else
                {
                    busunessResult = new BusunessResult(false, "调用用户认证接口失败！");
                }

            }
            catch (Exception ex)
            {
                busunessResult = new BusunessResult(false, "调用用户认证接口失败！");
                // As in YKTApiAuth, the exception text is logged and the returned message is
                // fixed.
                Log4NetService.NotesToFile("调用用户认证接口失败：" + ex.Message);
            }

            return busunessResult;
        }

        /// <summary>
        /// 乐天消费支付
        /// </summary>
        /// <param name="LeTianDetailList"></param>
        /// <param name="billno"></param>
        /// <param name="amount"></param>
        /// <param name="qrcode"></param>
        /// <returns></returns>
        public static PaymentResult YKTConsume(List<LeTianMobileSaleDetailDto> LeTianDetailList, string billno, string amount, string qrcode)
        {
            // Signed-envelope payment, with the same wait clamp, URL pattern and layered reply
            // unpacking as YKTApiAuth.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            // Starts as a failure; only resp_code "0000" flips it to success.
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "支付失败";
            string sQrUrl = string.Format("{0}/TP_API/WebApiServer/{1}?PacketVer=1", CommBusiness.sysCustomMadeParam.LeTianPayURL, "YKTConsume");

            string sJSONStr = "";

            // order_no is billno plus HHmmssfff, built as in Pay. It is returned in ClientSNCheck
            // and is the value to pass as billno to YKTConsumeReverse, which sends billno
            // unchanged as order_no.
            string CurTradeId = billno + DateTime.Now.ToString("HHmmssfff");

            try
            {
                JObject Datajo = new JObject();


                Datajo = new JObject();

                Datajo["api_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileAPIID;
                Datajo["ent_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileENTID;
                Datajo["caller_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileCALLID;
                Datajo["api_ver"] = "2.0.0";
                Datajo["api_addr"] = CommBusiness.sysCustomMadeParam.LeTianPayURL;
                Datajo["access_token"] = LeTianToken;
                // The qrcode parameter is sent under the key tel.
                Datajo["tel"] = qrcode;
                Datajo["order_no"] = CurTradeId;
                // trade_amt is the caller's text, unparsed, so unlike Pay no numeric check happens
                // before posting.
                Datajo["trade_amt"] = amount;
                Datajo["trade_d_t"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Datajo["dev_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileDEVID;

                JArray ja = new JArray();
                // Line items are always sent as foods here, regardless of bUpLoadSaleDetail; a
                // null list makes JArray.Parse throw into the catch.
                ja = JArray.Parse(JsonConvert.SerializeObject(LeTianDetailList));
                Datajo["foods"] = ja;

                sJSONStr = Datajo.ToString();

                string sPriKey = CommBusiness.sysCustomMadeParam.LeTianMobileRSAKey;

                Datajo = new JObject();
                Datajo["data"] = sJSONStr;
                // Signed exactly as in YKTApiAuth, over the UTF-8 bytes of the inner JSON string.
                Datajo["sign"] = Sign(System.Text.Encoding.UTF8.GetBytes(sJSONStr), RSAHelper.RSAPrivateKeyJava2DotNet(sPriKey));
                sJSONStr = Datajo.ToString();
                Log4NetService.NotesToFile("交易扣款提交：" + sJSONStr);

                string result = HttpUtils.LeTianHttpPost(sQrUrl, sJSONStr, iWaitTime);
                Log4NetService.NotesToFile("交易扣款返回：" + result);

                JObject rejo = new JObject();
                JObject datajo = new JObject();
                JObject bizjo = new JObject();
                rejo = (JObject)JsonConvert.DeserializeObject(result);
                if (rejo != null && rejo["data"] != null)
                {
                    datajo = (JObject)JsonConvert.DeserializeObject(rejo["data"].ToString());
                    if (datajo != null && datajo["resp_code"] != null)
                    {
                        if (datajo["resp_code"].ToString() == "0000")
                        {
                            if (datajo["resp_biz_cont"] != null)
                            {
                                bizjo = (JObject)JsonConvert.DeserializeObject(datajo["resp_biz_cont"].ToString());

                            }
                            // Here "0000" alone means success; resp_biz_cont is parsed only when
                            // present and does not change the result.
                            paymentResult.Success = true;
                            paymentResult.Message = "支付成功";
                        }
                        else
                        {
                            paymentResult.Success = false;
                            // A missing resp_msg gives a null Message instead of an exception.
                            paymentResult.Message = datajo["resp_msg"]?.ToString();
                        }
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用支付接口失败";
                }
            }
            catch (Exception ex)
            {
                paymentResult.Success = false;
                // Unlike the flat-JSON methods, the exception message is appended to the returned
                // Message.
                paymentResult.Message = "调用支付接口异常：" + ex.Message;
            }
            // order_no is returned whether or not the payment went through.
            paymentResult.ClientSNCheck = CurTradeId;
            return paymentResult;
        }

        /// <summary>
        /// YKT冲正接口
        /// 只能消费支付完成15分钟内进行冲正操作
        /// </summary>
        /// <param name="LeTianDetailList"></param>
        /// <param name="billno"></param>
        /// <param name="amount"></param>
        /// <param name="qrcode"></param>
        /// <returns></returns>
        public static PaymentResult YKTConsumeReverse(List<LeTianMobileSaleDetailDto> LeTianDetailList, string billno, string amount, string qrcode)
        {
            // Reverses a YKTConsume order through the signed envelope, with the same wait clamp
            // and reply unpacking.
            int iWaitTime = int.Parse(CommBusiness.sysCustomMadeParam.LeTianWaitTime);
            if (iWaitTime > 200)
            {
                iWaitTime = 200;
            }
            if (iWaitTime < 10)
            {
                iWaitTime = 10;
            }
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "支付失败";
            string sQrUrl = string.Format("{0}/TP_API/WebApiServer/{1}?PacketVer=1", CommBusiness.sysCustomMadeParam.LeTianPayURL, "YKTConsumeReverse");

            string sJSONStr = "";

            // billno is used as order_no with no time suffix, so to reverse an order sent by
            // YKTConsume, pass the ClientSNCheck it returned.
            string CurTradeId = billno;
            try
            {
                JObject Datajo = new JObject();


                Datajo = new JObject();

                Datajo["api_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileAPIID;
                Datajo["ent_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileENTID;
                Datajo["caller_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileCALLID;
                Datajo["api_ver"] = "2.0.0";
                Datajo["api_addr"] = CommBusiness.sysCustomMadeParam.LeTianPayURL;
                Datajo["access_token"] = LeTianToken;
                Datajo["order_no"] = CurTradeId;
                // rev_amt is sent as the caller's text, unparsed.
                Datajo["rev_amt"] = amount;
                // order_d is today's local date at the time of the reversal, not a stored date of
                // the original order.
                Datajo["order_d"] = DateTime.Now.ToString("yyyy-MM-dd");
                Datajo["dev_id"] = CommBusiness.sysCustomMadeParam.LeTianMobileDEVID;
                // rev_cause is a fixed text on every reversal.
                Datajo["rev_cause"] = "交易冲正";

                sJSONStr = Datajo.ToString();

                string sPriKey = CommBusiness.sysCustomMadeParam.LeTianMobileRSAKey;

                Datajo = new JObject();
                Datajo["data"] = sJSONStr;
                Datajo["sign"] = Sign(System.Text.Encoding.UTF8.GetBytes(sJSONStr), RSAHelper.RSAPrivateKeyJava2DotNet(sPriKey));
                sJSONStr = Datajo.ToString();
                Log4NetService.NotesToFile("交易冲正提交：" + sJSONStr);

                string result = HttpUtils.LeTianHttpPost(sQrUrl, sJSONStr, iWaitTime);
                Log4NetService.NotesToFile("交易冲正返回：" + result);

                JObject rejo = new JObject();
                JObject datajo = new JObject();
                JObject bizjo = new JObject();
                rejo = (JObject)JsonConvert.DeserializeObject(result);
                if (rejo != null && rejo["data"] != null)
                {
                    datajo = (JObject)JsonConvert.DeserializeObject(rejo["data"].ToString());
                    if (datajo != null && datajo["resp_code"] != null)
                    {
                        if (datajo["resp_code"].ToString() == "0000")
                        {
                            if (datajo["resp_biz_cont"] != null)
                            {
                                bizjo = (JObject)JsonConvert.DeserializeObject(datajo["resp_biz_cont"].ToString());

                            }
                            // As in YKTConsume, "0000" alone means success.
                            paymentResult.Success = true;
                            paymentResult.Message = "交易冲正成功";
                        }
                        else
                        {
                            paymentResult.Success = false;
                            paymentResult.Message = datajo["resp_msg"]?.ToString();
                        }
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用交易冲正失败";
                }
            }
            catch (Exception ex)
            {
                paymentResult.Success = false;
                paymentResult.Message = "调用交易冲正异常：" + ex.Message;
            }
            // ClientSNCheck echoes the order_no that was sent.
            paymentResult.ClientSNCheck = CurTradeId;
            return paymentResult;
        }

        #endregion
    }
}
