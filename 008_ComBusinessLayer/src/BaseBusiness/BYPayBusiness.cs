/*
 * Builds signed requests to a payment gateway for QR-code and barcode payments, payment status
 * queries, refunds, refund queries and order closing, and turns the gateway's XML replies into
 * PaymentResult objects. Each public operation fills a parameter dictionary, adds optional
 * extra_data from stored parameters, signs it with GetSign, posts the key-sorted copy through
 * HttpUtils.httpPost or HttpRequestLoading, then reads resp_code and result_code to decide
 * success. The merchant ID, key and shop ID are fetched lazily and kept in static fields, so after
 * the first non-blank lookup every caller shares them. PayBarcode stores its generated order
 * number for GetClientSNNew, and a barcode payment or query that reports status 2 is checked with
 * CheckReturnSign against the reply's own signature. Every non-empty result message gets the
 * merchant ID appended before it is returned.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Xml;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 优支付接口业务
    /// </summary> 
    public class BYPayBusiness
    {
        //请求地址（参数 BYPayPayURL 有值时取参数）
        private static string byPayURI = "http://pay.gateway.example/pay-gateway";
        /// <summary>
        /// Every read goes through PayGatewayHelper.GetGatewayURL with the key "BYPay" and the
        /// stored field as fallback, so the setter only changes that fallback. Each operation reads
        /// this property twice, once for the log line and once for the post, so the helper is
        /// consulted twice per call.
        /// </summary>
        public static string BYPayURI
        {
            // The field is passed as the default that the helper returns when it has no configured
            // gateway address.
            get { return PayGatewayHelper.GetGatewayURL("BYPay", byPayURI); }
            set { byPayURI = value; }
        }
        //回调地址
        public static string notify_url = "http://pay.gateway.example/notify.do";

        /// <summary>
        /// These hold the same pay_way codes that GetPayWay and the goods upload branches in
        /// PayBarcode compare as string literals.
        /// </summary>
        public static string WeiChat = "WXZF";
        public static string Alipay = "ZFBZF";

        /// <summary>
        /// Lazy caches shared by every caller in the process: GetMerchantID, GetKey and GetShopID
        /// fill the first, second and fourth on first non-blank lookup, and PayBarcode overwrites
        /// ClientSNNew on each call.
        /// </summary>
        private static string TerminalSN = null;
        private static string TerminalKey = null;
        private static string ClientSNNew = null;
        private static string ShopID = null;

        /// <summary>
        /// 获取终端sn
        /// </summary>
        /// <param name="terminalsn"></param>
        private static string GetMerchantID(string terminalsn = "")
        {
            // An explicit terminal SN, as Refund and RefundQuery may pass, is returned directly
            // and never written into the cache, so it affects only that one request.
            if (!string.IsNullOrWhiteSpace(terminalsn))
            {
                return terminalsn;
            }
            // The machine-level value is tried first, then the store info. If both are blank the
            // field stays blank, so the lookup is repeated on the next call instead of being
            // cached as empty.
            if (string.IsNullOrWhiteSpace(TerminalSN))
            {
                TerminalSN = CommBusiness.GetMachTerminalSNLeshua();
                if (string.IsNullOrWhiteSpace(TerminalSN))
                {
                    TerminalSN = CommBusiness.systemParam.StoreInfo.terminalsn;
                }

            }
            // GetMerchantID supplies both the merchant_id request field and the suffix that
            // ErrorMsgWithTerminalSN appends to messages.
            return TerminalSN;
        }

        /// <summary>
        /// 获取终端key
        /// </summary>
        /// <param name="terminalkey"></param>
        private static string GetKey(string terminalkey = "")
        {
            // Same override rule as GetMerchantID: a caller-supplied key is used only for this
            // signature and not cached.
            if (!string.IsNullOrWhiteSpace(terminalkey))
            {
                return terminalkey;
            }
            // Lookup order matches the terminal SN: machine value, then store info, retried on
            // later calls while still blank.
            if (string.IsNullOrWhiteSpace(TerminalKey))
            {
                TerminalKey = CommBusiness.GetMachTerminalKeyLeshua();
                if (string.IsNullOrWhiteSpace(TerminalKey))
                {
                    TerminalKey = CommBusiness.systemParam.StoreInfo.terminalkey;
                }
            }
            return TerminalKey;
        }

        /// <summary>
        /// 是否t0 t1模式 1为是，0为否
        /// </summary>
        /// <returns></returns>
        private static string GetT0Mode()
        {
            // The store's accept value is sent as text in the t0 field of both payment requests.
            return CommBusiness.systemParam.StoreInfo.accept.ToString();
        }

        /// <summary>
        /// 超时时间
        /// </summary>
        /// <returns></returns>
        private static int GetTimeOut()
        {
            // The initial 30 is not kept on a parse failure: int.TryParse writes 0 to timeout when
            // the text is not a number, which is why the check below restores 30.
            int timeout = 30;
            int.TryParse(CommBusiness.systemParam.WechatPayTimeOutBYPay, out timeout);
            // Examples: "45" gives 45, "abc" parses to 0 and becomes 30, "-5" becomes 30. The
            // value goes to PayQuery, Refund, RefundQuery, CloseOrder and the non-self-service
            // barcode post.
            if (timeout <= 0)
            {
                timeout = 30;
            }
            return timeout;
        }

        /// <summary>
        /// 获取门店号
        /// </summary>
        /// <returns></returns>
        private static string GetShopID()
        {

            // Store info is consulted first; only when it is blank does the database get queried.
            if (string.IsNullOrWhiteSpace(ShopID))
            {
                ShopID = CommBusiness.systemParam.StoreInfo.shopid;
                if (string.IsNullOrWhiteSpace(ShopID))
                {
                    Log4NetService.NotesToFile("优支付获取StoreInfo.shopid为空，准备从db库存获取shopid");
                    // If no store row is found ShopID stays blank, so the database query is
                    // repeated on every later call until a value appears.
                    var store = DBBusiness.StoreBusiness.QueryStoreInfoByID(CommBusiness.GetSID().ToString());
                    if (store != null)
                    {
                        ShopID = store.shopid;
                        // Writing the database value back into systemParam lets other readers of
                        // StoreInfo see the same shop ID.
                        CommBusiness.systemParam.StoreInfo.shopid = store.shopid;
                        Log4NetService.NotesToFile("优支付db库存获取shopid");
                    }

                }
            }

            return ShopID;
        }


        #region  公用

        /// <summary>
        /// 拼接字典参数
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static Dictionary<string, string> SortDic(Dictionary<string, string> dic)
        {
            // Orders entries by key and rebuilds a dictionary from that sequence; the posted form
            // takes its field order from this result, which matches the order used when signing.
            return dic.OrderBy(p => p.Key).ToDictionary(o => o.Key, o => o.Value);
        }

        /// <summary>
        /// 拼接用于请求的字典参数
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static string GetSourceParm(Dictionary<string, string> dic)
        {
            // No sorting happens here: the pairs are joined in the dictionary's own order, and
            // this text is used only inside log lines. Example: {a:1, b:2} gives "a=1&b=2".
            Dictionary<string, string> sortDic = dic;
            StringBuilder sb = new StringBuilder();
            foreach (var item in sortDic)
            {
                sb.Append(item.Key + "=" + item.Value + "&");
            }
            return sb.ToString().TrimEnd('&');
        }

        /// <summary>
        /// 签名 
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static string GetSign(Dictionary<string, string> dic, string terminalkey = "")
        {
            // The signature input is every pair sorted by key, each written as key=value followed
            // by "&", empty values included, so user_name contributes "user_name=&".
            Dictionary<string, string> sortDic = dic.OrderBy(objDic => objDic.Key).ToDictionary(objDic => objDic.Key, objDic => objDic.Value);
            StringBuilder sb = new StringBuilder();
            foreach (var item in sortDic)
            {
                sb.Append(item.Key + "=" + item.Value + "&");
            }
            // The string already ends with "&", so the key is appended as one more pair. Example:
            // {amount:100, service:x} with key K hashes "amount=100&service=x&key=K".
            string sbStr = sb.ToString();
            // A caller-supplied terminal key overrides the cached one, which lets Refund and
            // RefundQuery sign with the credentials they were given.
            string key = GetKey(terminalkey);
            // Callers must add "sign" only after this call, otherwise the signature would cover
            // itself and the gateway would see a different input.
            return EncryptionUtils.Md5(sbStr + "key=" + key).ToUpper();
        }

        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <param name="payway"></param>
        /// <returns></returns>
        private static string GetPayWay(string payway)
        {
            // Both the short codes and the Chinese names are accepted. Anything else passes
            // through unchanged, so a numeric code read back from a reply such as "1" stays "1"
            // and an empty string stays empty.
            switch (payway)
            {
                case "WXZF":
                case "微信": return "1";
                case "ZFBZF":
                case "支付宝": return "3";
                case "UPSMZF":
                case "银联": return "13";
                case "DCPAY":
                case "数字人民币": return "16";
                default: return payway;
            }
        }

        #endregion


        #region  二维码支付 扫码付

        /// <summary>
        /// 计算优支付二维码交易
        /// </summary>
        /// <param name="billno">交易单号</param>
        /// <param name="amount">交易金额</param>
        /// <param name="payway">WXZF 微信支付, ZFBZF 支付宝支付, UPSMZF 银联支付, DCPAY 数字人民币</param>
        /// <returns></returns> 
        public static PaymentResult PayQrcode(string billno, string amount, string payway)
        {
            // Success starts false and only the full-success branch sets it, so every failure
            // path, including exceptions, returns false.
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "";
            try
            {
                string merchant_id = GetMerchantID();//商户号
                string nonce_str = CommBusiness.GetRandomString(32);//随机字符串

                //优支付第三方订单号中的横线会变为空格
                billno = billno.Replace('-', 'Z');
                // A time-of-day suffix is appended after the dash replacement. Example: "S-01" at
                // 14:05:09 becomes "SZ01A140509". Two calls for the same bill in the same second
                // produce the same number.
                billno = billno + "A" + DateTime.Now.TimeOfDay.ToString("hhmmss");

                //定义字典
                Dictionary<string, string> dic1 = new Dictionary<string, string>();
                // Dictionary.Add throws on a repeated key, so each field name may be added only
                // once; every field added here is distinct.
                dic1.Add("service", "get_tdcode");
                dic1.Add("pay_way", payway);
                dic1.Add("merchant_id", merchant_id);
                // The empty user_name is still sent and still signed.
                dic1.Add("user_name", "");
                dic1.Add("third_order_id", billno);
                dic1.Add("amount", amount);
                dic1.Add("jspay_flag", "0");
                dic1.Add("notify_url", notify_url);
                // The text "unknow" is treated as no address; in that case client_ip is left out
                // of both the request and its signature.
                string ip = CommBusiness.GetExternalIPAddress(true);
                if (!ip.Equals("unknow"))
                {
                    dic1.Add("client_ip", ip);
                }
                dic1.Add("body", "二维码销售");
                dic1.Add("nonce_str", nonce_str);
                dic1.Add("t0", GetT0Mode());
                dic1.Add("shopid", GetShopID());
                // machno is sent alongside the shop ID so the gateway receives the till number
                // with each payment.
                dic1.Add("machno", CommBusiness.GetMachNo());

                // extra_data is added before signing, so the stored parameters are covered by the
                // signature.
                string bypayparm = GetBYParm();

                if (!string.IsNullOrWhiteSpace(bypayparm))
                {
                    dic1.Add("extra_data", bypayparm);
                }

                //签名
                string sign = GetSign(dic1);

                // The signature is added after it is computed and is therefore excluded from its
                // own input.
                dic1.Add("sign", sign);

                //对字典排序
                Dictionary<string, string> sortDic = SortDic(dic1);

                Log4NetService.NotesToFile("调用LeshuaBuBYPayBusinesssiness.PayQrcode【BYPayURI=" + BYPayURI + GetSourceParm(dic1) + "】");

                // This post uses a fixed 30-second timeout rather than GetTimeOut, which the other
                // requests in the class use.
                string resString = HttpUtils.httpPost(BYPayURI, sortDic, 30);

                Log4NetService.NotesToFile("BYPayBusiness.PayQrcode返回【" + resString + "】");

                // An empty reply leaves Success false and Message empty, so ErrorMsgWithTerminalSN
                // adds nothing and the caller gets a failure with a blank message.
                if (!string.IsNullOrWhiteSpace(resString))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver the document does not fetch external DTDs or entities while
                    // loading the reply.
                    doc.XmlResolver = null;
                    doc.LoadXml(resString);
                    // Child lookups are relative to the first node, so the reply must begin with
                    // its root element. A missing child makes SelectSingleNode return null, and
                    // the resulting exception lands in the catch, whose message becomes the result
                    // message.
                    XmlNode root = doc.FirstChild;
                    // Two-level check: a non-zero resp_code reports resp_msg, and a zero resp_code
                    // with a non-zero result_code reports error_msg.
                    if (root.SelectSingleNode("resp_code").InnerText.Equals("0"))
                    {
                        if (root.SelectSingleNode("result_code").InnerText.Equals("0"))
                        {
                            //返回成功，返回数据
                            paymentResult.Success = true;
                            // On success the gateway order number, the QR code text and the echoed
                            // order number are copied, and the pay way is turned into its numeric
                            // code.
                            paymentResult.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;
                            paymentResult.QrCode = root.SelectSingleNode("td_code").InnerText;
                            paymentResult.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;
                            paymentResult.PayWay = GetPayWay(payway);
                        }
                        else
                        {
                            paymentResult.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        paymentResult.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure, including parse or missing-node errors, becomes the returned
                // message with Success still false.
                paymentResult.Message = exp.Message;
                Log4NetService.NotesToFile("BYPayBusiness.PayQrcode " + exp.ToString());
            }
            // Runs on every path, so a non-empty message always carries the merchant ID suffix.
            paymentResult.Message = ErrorMsgWithTerminalSN(paymentResult.Message);
            return paymentResult;

        }

        #endregion


        #region  付款码支付 条码支付

        /// <summary>
        /// 调用优支付 条码支付
        /// </summary>
        /// <param name="billno">单号</param>
        /// <param name="amount">金额</param>
        /// <param name="auth_code">条码</param>
        /// <returns></returns>
        public static PaymentResult PayBarcode(string billno, string amount, string auth_code, string payway, ObservableCollection<t_sale_detail_Model> detailList)
        {
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "";
            try
            {
                string merchant_id = GetMerchantID();//商户号
                // The store's vendor name becomes the request body, with a fixed fallback when it
                // is blank.
                string vendorname = CommBusiness.systemParam.StoreInfo.vendorname;
                if (string.IsNullOrWhiteSpace(vendorname))
                {
                    vendorname = "授权码销售";
                }
                string nonce_str = CommBusiness.GetRandomString(32);//随机字符串

                //优支付第三方订单号中的横线会变为空格
                billno = billno.Replace('-', 'Z');
                // Same order number scheme as PayQrcode: dashes become "Z", then "A" and the time
                // of day are appended.
                billno = billno + "A" + DateTime.Now.TimeOfDay.ToString("hhmmss");
                // Stored before the request is sent, so GetClientSNNew returns this number even if
                // the post fails or throws.
                ClientSNNew = billno;
                //定义字典
                Dictionary<string, string> dic1 = new Dictionary<string, string>();
                dic1.Add("service", "upload_authcode");
                dic1.Add("pay_way", payway);
                dic1.Add("merchant_id", merchant_id);
                dic1.Add("user_name", "");
                dic1.Add("third_order_id", billno);
                dic1.Add("amount", amount);
                dic1.Add("jspay_flag", "0");
                dic1.Add("notify_url", notify_url);
                string ip = CommBusiness.GetExternalIPAddress(true);
                if (!ip.Equals("unknow"))
                {
                    dic1.Add("client_ip", ip);
                }
                dic1.Add("body", vendorname);
                dic1.Add("auth_code", auth_code);
                dic1.Add("nonce_str", nonce_str);
                dic1.Add("t0", GetT0Mode());
                dic1.Add("shopid", GetShopID());
                dic1.Add("machno", CommBusiness.GetMachNo());

                string bypayparm = GetBYParm();

                if (!string.IsNullOrWhiteSpace(bypayparm))
                {
                    dic1.Add("extra_data", bypayparm);
                }

                //微信上传商品信息
                if (payway == "WXZF" && CommBusiness.systemParam.uploadWXGoodsFlag == "1" && detailList != null)
                {
                    string goods_detail = GetWXGoodsDetail(detailList);
                    if (!string.IsNullOrWhiteSpace(goods_detail))
                    {
                        dic1.Add("goods_detail", goods_detail);
                    }
                }

                //支付宝上传商品信息
                if (payway == "ZFBZF" && CommBusiness.systemParam.uploadZFBGoodsFlag == "1" && detailList != null)
                {
                    string extend_business_params = GetZFBGoodsDetail(detailList);
                    if (!string.IsNullOrWhiteSpace(extend_business_params))
                    {
                        dic1.Add("extend_business_params", extend_business_params);
                    }
                }

                //云闪付上传商品信息
                if (payway == "UPSMZF" && CommBusiness.systemParam.uploadYLGoodsFlag == "1" && detailList != null)
                {
                    string goodsInfo = GetYLGoodsDetail(detailList);
                    if (!string.IsNullOrWhiteSpace(goodsInfo))
                    {
                        dic1.Add("goods_detail", goodsInfo);
                    }
                }

                //签名
                Dictionary<string, string> dicPayingLog = new Dictionary<string, string>(dic1);
                string sign = GetSign(dic1);
                dic1.Add("sign", sign);

                //对字典排序
                Dictionary<string, string> sortDic = SortDic(dic1);

                Log4NetService.NotesToFile("调用BYPayBusiness.PayBarcode【BYPayURI=" + BYPayURI + GetSourceParm(dicPayingLog) + "】");

                string resString = string.Empty;
                #region  自助机

                // Self-service machines post directly with a fixed 30 seconds; other tills go
                // through HttpRequestLoading, which can show a waiting dialog and uses the
                // configured timeout.
                if (CommBusiness.IsZMSelfService)
                {
                    resString = HttpUtils.httpPost(BYPayURI, sortDic, 30);
                }
                else
                {
                    resString = HttpRequestLoading(BYPayURI, sortDic, Constants.AliPayingWarning, GetTimeOut());
                }

                #endregion
                Log4NetService.NotesToFile("BYPayBusiness.PayBarcode返回【" + resString + "】");

                // An empty reply, including the "" that HttpRequestLoading returns when its dialog
                // closes with false, goes to the else branch below.
                if (!string.IsNullOrWhiteSpace(resString))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(resString);
                    XmlNode root = doc.FirstChild;
                    if (root.SelectSingleNode("resp_code").InnerText.Equals("0"))
                    {
                        if (root.SelectSingleNode("result_code").InnerText.Equals("0"))
                        {
                            //返回成功，返回数据
                            paymentResult.Success = true;
                            paymentResult.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;
                            paymentResult.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;
                            paymentResult.PayWay = GetPayWay(payway);
                            // If the requested pay way mapped to blank, for example an empty
                            // payway argument, the reply's pay_way is used instead.
                            if (string.IsNullOrWhiteSpace(paymentResult.PayWay) && root.SelectSingleNode("pay_way") != null)
                            {
                                paymentResult.PayWay = GetPayWay(root.SelectSingleNode("pay_way").InnerText);
                            }

                            // On success a non-blank resp_msg is copied into Message, so even a
                            // successful result can return a message with the merchant ID suffix.
                            if (root.SelectSingleNode("resp_msg") != null && !string.IsNullOrWhiteSpace(root.SelectSingleNode("resp_msg").InnerText))
                            {
                                paymentResult.Message = root.SelectSingleNode("resp_msg").InnerText;
                            }

                            //add 202303 状态
                            if (root.SelectSingleNode("status") != null && !string.IsNullOrWhiteSpace(root.SelectSingleNode("status").InnerText))
                            {
                                paymentResult.LeShuaOrderStatus = Convert.ToInt32(root.SelectSingleNode("status").InnerText);
                                // Only status 2 triggers verification; other statuses are returned
                                // without a signature check. A failed check turns Success off and
                                // records the outcome in CommBusiness.WhechatPayCheckSignSuccess
                                // for code elsewhere.
                                if (paymentResult.LeShuaOrderStatus == 2)//成功，校验返回数据的签名
                                {
                                    if (!CheckReturnSign(doc))
                                    {
                                        paymentResult.Success = false;
                                        paymentResult.Message = "返回数据签名校验失败";
                                        CommBusiness.WhechatPayCheckSignSuccess = false;
                                    }
                                    else
                                    {
                                        CommBusiness.WhechatPayCheckSignSuccess = true;
                                    }
                                }

                            }
                            // ClientSN mirrors the echoed order number so callers can query with
                            // it.
                            paymentResult.ClientSN = paymentResult.PaymentNo;//add 20220818
                        }
                        else
                        {
                            // A business-level failure still returns the echoed order number, so
                            // the caller knows which order the gateway refused.
                            paymentResult.Message = root.SelectSingleNode("error_msg").InnerText;//add 20220816
                            paymentResult.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;//add 20220818
                            paymentResult.ClientSN = paymentResult.PaymentNo;//add 20220818
                        }
                    }
                    else
                    {
                        paymentResult.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    // An empty reply is flagged as a web exception, which the final block turns
                    // into a pending result.
                    paymentResult.IsWebException = true;
                    paymentResult.Message = "接口PayQrcode返回为空！";
                }
            }
            catch (System.Net.WebException webException)
            {
                // WebExceptions such as timeouts are flagged; only a message containing the
                // English text "Unable to connect to the remote server" counts as a connection
                // failure, which keeps the result a failure.
                paymentResult.IsWebException = true;
                paymentResult.Message = webException.Message;
                if (paymentResult.Message.Contains("Unable to connect to the remote server"))
                {
                    paymentResult.IsConnectServerFail = true;
                }
                Log4NetService.NotesToFile("BYPayBusiness.PayBarcode WebException " + webException.Status.ToString() + " " + webException.ToString());
            }
            catch (Exception exp)
            {
                // Other exceptions set IsException; they are not converted to pending below.
                paymentResult.IsException = true;
                paymentResult.Message = exp.Message;
                Log4NetService.NotesToFile("BYPayBusiness.PayBarcode " + exp.ToString());
            }
            // Set on every path. If an exception occurred before the order number was built, this
            // is the caller's original bill number instead.
            paymentResult.ClientSNCheck = billno;//add 20220827 记录
            paymentResult.Message = ErrorMsgWithTerminalSN(paymentResult.Message);
            // A web problem other than a refused connection means the gateway may have taken the
            // charge, so the result is reported as Success with status 0 and the generated order
            // number for a later PayQuery. Example: a timeout yields Success true and status 0; a
            // refused connection yields Success false.
            if (paymentResult.IsWebException && !paymentResult.IsConnectServerFail)
            {
                paymentResult.Success = true;
                paymentResult.LeShuaOrderStatus = 0;//未知结果，支付中
                paymentResult.PaymentNo = billno;
                paymentResult.ClientSN = billno;
            }
            return paymentResult;
        }

        #endregion



        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="third_order_id"></param>
        /// <returns></returns>
        public static PaymentResult PayQuery(string third_order_id)
        {
            // Success starts false; only a reply with both codes equal to "0" sets it.
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "";
            try
            {
                string merchant_id = GetMerchantID();//商户号
                string nonce_str = CommBusiness.GetRandomString(32);//随机字符串

                Dictionary<string, string> dic1 = new Dictionary<string, string>();
                dic1.Add("service", "query_status");
                dic1.Add("merchant_id", merchant_id);
                // The order number should be the one the payment call generated and returned as
                // PaymentNo or ClientSN, since the gateway looks the order up by it.
                dic1.Add("third_order_id", third_order_id);
                dic1.Add("nonce_str", nonce_str);
                dic1.Add("shopid", GetShopID());

                string bypayparm = GetBYParm();

                if (!string.IsNullOrWhiteSpace(bypayparm))
                {
                    dic1.Add("extra_data", bypayparm);
                }

                // The copy without the signature is only used for the log line.
                Dictionary<string, string> dicParam = new Dictionary<string, string>(dic1);
                //签名
                string sign = GetSign(dic1);

                dic1.Add("sign", sign);

                //对字典排序
                Dictionary<string, string> sortDic = SortDic(dic1);

                Log4NetService.NotesToFile("调用BYPayBusiness.PayQuery【BYPayURI=" + BYPayURI + GetSourceParm(dicParam) + "】");

                // Uses the configured timeout from GetTimeOut, defaulting to 30 seconds.
                string resString = HttpUtils.httpPost(BYPayURI, sortDic, GetTimeOut());

                Log4NetService.NotesToFile("BYPayBusiness.PayQuery返回【" + resString + "】");
                if (!string.IsNullOrWhiteSpace(resString))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(resString);
                    XmlNode root = doc.FirstChild;
                    if (root.SelectSingleNode("resp_code").InnerText.Equals("0"))
                    {
                        if (root.SelectSingleNode("result_code").InnerText.Equals("0"))
                        {
                            //返回成功
                            paymentResult.Success = true;
                            // status, leshua_order_id, third_order_id, amount and pay_way must all
                            // be present on success; a missing one throws into the catch and
                            // leaves Success true with the exception text as message.
                            paymentResult.LeShuaOrderStatus = Convert.ToInt32(root.SelectSingleNode("status").InnerText);
                            paymentResult.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;
                            paymentResult.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;
                            paymentResult.Amount = root.SelectSingleNode("amount").InnerText;
                            paymentResult.PayWay = GetPayWay(root.SelectSingleNode("pay_way").InnerText);
                            paymentResult.ClientSN = paymentResult.PaymentNo;
                            // error_msg is optional on a successful query and is copied only when
                            // present.
                            if (root.SelectSingleNode("error_msg") != null)
                            {
                                paymentResult.Message = root.SelectSingleNode("error_msg").InnerText;
                            }
                            // A status 2 reply that fails verification is downgraded to status 8
                            // while Success stays true, so callers have to read LeShuaOrderStatus
                            // rather than Success alone.
                            if (paymentResult.LeShuaOrderStatus == 2)//成功，校验返回数据的签名
                            {
                                if (!CheckReturnSign(doc))
                                {
                                    paymentResult.LeShuaOrderStatus = 8;
                                    paymentResult.Message = "返回数据签名校验失败";
                                    CommBusiness.WhechatPayCheckSignSuccess = false;
                                }
                                else
                                {
                                    CommBusiness.WhechatPayCheckSignSuccess = true;
                                }
                            }
                        }
                        else
                        {
                            //200303 失败
                            if (root.SelectSingleNode("error_code") != null)
                            {
                                paymentResult.ErrorCode = root.SelectSingleNode("error_code").InnerText;
                                paymentResult.LeShuaOrderStatus = 8;
                            }
                            paymentResult.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        // A non-zero resp_code is also reported as status 8.
                        paymentResult.LeShuaOrderStatus = 8;
                        paymentResult.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    // Unlike PayBarcode, an empty reply here does not set IsWebException, so it is
                    // a plain failure.
                    paymentResult.Message = "接口PayQuery返回为空！";
                }
            }
            catch (System.Net.WebException webException)
            {
                paymentResult.Message = webException.Message;
                // A network failure is flagged so the caller can tell it from a definite answer
                // from the gateway.
                paymentResult.IsWebException = true;
                Log4NetService.NotesToFile("BYPayBusiness.PayQuery WebException 返回" + webException.ToString());
            }
            catch (Exception exp)
            {
                paymentResult.Message = exp.Message;
                Log4NetService.NotesToFile("BYPayBusiness.PayQuery " + exp.ToString());
            }
            paymentResult.Message = ErrorMsgWithTerminalSN(paymentResult.Message);
            return paymentResult;
        }

        /// <summary>
        /// 优支付退款
        /// </summary>
        /// <param name="third_order_id"></param>
        /// <param name="leshua_order_id"></param>
        /// <param name="refund_amount"></param>
        /// <param name="original_total_amount"></param>
        public static PaymentResult Refund(string third_order_id, string leshua_order_id, string refund_amount, string original_total_amount, string terminalsn = "", string terminalkey = "")
        {
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "";

            try
            {
                // An explicit terminal SN and key let a refund run under different credentials
                // from the cached ones; the key override is applied in GetSign below.
                string merchant_id = GetMerchantID(terminalsn);//商户号
                string nonce_str = CommBusiness.GetRandomString(32);//随机字符串

                // The refund ID is the machine number, a 15-digit timestamp down to milliseconds
                // and 12 random characters, so repeated refunds of one order get different IDs.
                string merchant_refund_id = GetMerchantRefundId();
                Dictionary<string, string> dic1 = new Dictionary<string, string>();
                dic1.Add("service", "refund");
                dic1.Add("merchant_id", merchant_id);
                dic1.Add("third_order_id", third_order_id);
                dic1.Add("leshua_order_id", leshua_order_id);
                dic1.Add("refund_amount", refund_amount);
                dic1.Add("merchant_refund_id", merchant_refund_id);
                dic1.Add("original_total_amount", original_total_amount);
                dic1.Add("nonce_str", nonce_str);
                dic1.Add("shopid", GetShopID());

                string bypayparm = GetBYParm();

                if (!string.IsNullOrWhiteSpace(bypayparm))
                {
                    dic1.Add("extra_data", bypayparm);
                }

                // Copy without the signature, used only for logging.
                Dictionary<string, string> dicPayingLog = new Dictionary<string, string>(dic1);
                string sign = GetSign(dic1, terminalkey);

                dic1.Add("sign", sign);


                // The identifiers are filled before the request so they are present even on
                // failure; RefundQuery later reads MerchantRefundId from this result.
                paymentResult.OrderNo = leshua_order_id;
                paymentResult.PaymentNo = third_order_id;
                paymentResult.MerchantRefundId = merchant_refund_id;
                //对字典排序
                Dictionary<string, string> sortDic = SortDic(dic1);
                Log4NetService.NotesToFile("调用BYPayBusiness.Refund【BYPayURI=" + BYPayURI + GetSourceParm(dicPayingLog) + "】");

                // Uses the configured timeout; a WebException here is caught by the general catch
                // and is not flagged separately.
                string resString = HttpUtils.httpPost(BYPayURI, sortDic, GetTimeOut());
                Log4NetService.NotesToFile("BYPayBusiness.Refund返回【" + resString + "】");
                if (!string.IsNullOrWhiteSpace(resString))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(resString);
                    XmlNode root = doc.FirstChild;
                    if (root.SelectSingleNode("resp_code").InnerText.Equals("0"))
                    {
                        if (root.SelectSingleNode("result_code").InnerText.Equals("0"))
                        {
                            //返回成功，返回数据
                            paymentResult.Success = true;
                            // RefundOrderNo takes the third_order_id node of the reply;
                            // RefundQuery sends it as leshua_refund_id when it is not blank.
                            paymentResult.RefundOrderNo = root.SelectSingleNode("third_order_id").InnerText;
                            paymentResult.OrderNo = leshua_order_id;
                            paymentResult.PaymentNo = third_order_id;
                        }
                        else
                        {
                            paymentResult.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        paymentResult.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    paymentResult.Message = "接口Refund返回为空！";
                }
            }
            catch (Exception exp)
            {
                paymentResult.Message = exp.Message;
                Log4NetService.NotesToFile("BYPayBusiness.Refund返回 " + exp.ToString());
            }
            // The suffix uses the cached merchant ID, not the terminalsn override.
            paymentResult.Message = ErrorMsgWithTerminalSN(paymentResult.Message);

            // Only a complete override pair is copied into the result, and RefundQuery reads both
            // back so the follow-up query signs with the same credentials as the refund.
            if (!string.IsNullOrWhiteSpace(terminalsn) && !string.IsNullOrWhiteSpace(terminalkey))
            {
                paymentResult.terminalsn = terminalsn;
                paymentResult.terminalkey = terminalkey;
            }


            return paymentResult;
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="third_order_id"></param>
        /// <param name="leshua_order_id"></param>
        /// <param name="queryResult"></param>
        public static PaymentResult RefundQuery(string third_order_id, string leshua_order_id, PaymentResult queryResult)
        {
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "";

            string terminalsn = "";
            string terminalkey = "";
            // Both values must be present; with only one, the cached SN and key are used instead.
            if (!string.IsNullOrWhiteSpace(queryResult.terminalsn) && !string.IsNullOrWhiteSpace(queryResult.terminalkey))
            {
                terminalsn = queryResult.terminalsn;
                terminalkey = queryResult.terminalkey;
            }

            try
            {
                string merchant_id = GetMerchantID(terminalsn);//商户号
                string nonce_str = CommBusiness.GetRandomString(32);//随机字符串

                Dictionary<string, string> dic1 = new Dictionary<string, string>();
                dic1.Add("service", "query_refund");
                dic1.Add("merchant_id", merchant_id);
                dic1.Add("third_order_id", third_order_id);
                dic1.Add("leshua_order_id", leshua_order_id);
                // MerchantRefundId comes from the earlier Refund result; RefundOrderNo is added
                // only when non-blank so an absent gateway refund ID is not signed as an empty
                // field.
                dic1.Add("merchant_refund_id", queryResult.MerchantRefundId);
                if (!string.IsNullOrWhiteSpace(queryResult.RefundOrderNo))
                {
                    dic1.Add("leshua_refund_id", queryResult.RefundOrderNo);
                }
                dic1.Add("nonce_str", nonce_str);
                dic1.Add("shopid", GetShopID());

                string bypayparm = GetBYParm();

                if (!string.IsNullOrWhiteSpace(bypayparm))
                {
                    dic1.Add("extra_data", bypayparm);
                }

                Dictionary<string, string> dicParam = new Dictionary<string, string>(dic1);
                // Signed with the override key when one was carried over from the refund,
                // otherwise with the cached key.
                string sign = GetSign(dic1, terminalkey);
                dic1.Add("sign", sign);

                //对字典排序
                Dictionary<string, string> sortDic = SortDic(dic1);
                Log4NetService.NotesToFile("调用BYPayBusiness.RefundQuery【BYPayURI=" + BYPayURI + GetSourceParm(dicParam) + "】");
                string resString = HttpUtils.httpPost(BYPayURI, sortDic, GetTimeOut());
                Log4NetService.NotesToFile("BYPayBusiness.RefundQuery返回【" + resString + "】");
                if (!string.IsNullOrWhiteSpace(resString))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(resString);
                    XmlNode root = doc.FirstChild;
                    if (root.SelectSingleNode("resp_code").InnerText.Equals("0"))
                    {
                        if (root.SelectSingleNode("result_code").InnerText.Equals("0"))
                        {
                            //返回成功，返回数据
                            paymentResult.Success = true;
                            // status must be present and numeric; a failure here goes to the outer
                            // catch. The inner try below only guards the optional fields.
                            paymentResult.LeShuaOrderStatus = Convert.ToInt32(root.SelectSingleNode("status").InnerText);
                            try
                            {
                                // A missing leshua_order_id or third_order_id in this block is
                                // only logged, so Success stays true with those fields unset.
                                if (root.SelectSingleNode("refund_id") != null)
                                {
                                    paymentResult.RefundOrderNo = root.SelectSingleNode("refund_id").InnerText;
                                }
                                paymentResult.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;
                                paymentResult.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;
                                if (root.SelectSingleNode("amount") != null)
                                {
                                    paymentResult.Amount = root.SelectSingleNode("amount").InnerText;
                                }
                            }
                            catch (Exception exp)
                            {
                                Log4NetService.NotesToFile("退款查询成功后获取数据失败" + exp.ToString());
                            }

                        }
                        else
                        {
                            // A non-zero result_code reports error_msg with Success still false.
                            paymentResult.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        paymentResult.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    paymentResult.Message = "接口RefundQuery返回为空！";
                }
            }
            catch (Exception exp)
            {
                paymentResult.Message = exp.Message;
                Log4NetService.NotesToFile("BYPayBusiness.RefundQuery返回" + exp.ToString());
            }
            paymentResult.Message = ErrorMsgWithTerminalSN(paymentResult.Message);
            return paymentResult;
        }

        /// <summary>
        /// 乐刷订单关闭
        /// </summary>
        /// <param name="third_order_id"></param>
        public static PaymentResult CloseOrder(string third_order_id)
        {
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "";
            try
            {
                string merchant_id = GetMerchantID();//商户号
                string nonce_str = CommBusiness.GetRandomString(32);//随机字符串

                Dictionary<string, string> dic1 = new Dictionary<string, string>();
                // close_order is sent without pay_way, amount or t0; only the order number and
                // identifying fields are signed.
                dic1.Add("service", "close_order");
                dic1.Add("merchant_id", merchant_id);
                dic1.Add("third_order_id", third_order_id);
                dic1.Add("nonce_str", nonce_str);
                dic1.Add("shopid", GetShopID());

                string bypayparm = GetBYParm();

                if (!string.IsNullOrWhiteSpace(bypayparm))
                {
                    dic1.Add("extra_data", bypayparm);
                }

                // Signed before "sign" is added, as in the other operations.
                string sign = GetSign(dic1);

                dic1.Add("sign", sign);

                //对字典排序
                Dictionary<string, string> sortDic = SortDic(dic1);

                Log4NetService.NotesToFile("调用BYPayBusiness.CloseOrder【BYPayURI=" + BYPayURI + GetSourceParm(dic1) + "】");

                string resString = HttpUtils.httpPost(BYPayURI, sortDic, GetTimeOut());

                Log4NetService.NotesToFile("BYPayBusiness.CloseOrder返回【" + resString + "】");

                if (!string.IsNullOrWhiteSpace(resString))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(resString);
                    XmlNode root = doc.FirstChild;
                    if (root.SelectSingleNode("resp_code").InnerText.Equals("0"))
                    {
                        if (root.SelectSingleNode("result_code").InnerText.Equals("0"))
                        {
                            //返回成功
                            paymentResult.Success = true;
                            // On success status, leshua_order_id, third_order_id and amount are
                            // required; pay_way is optional here, unlike in PayQuery.
                            paymentResult.LeShuaOrderStatus = Convert.ToInt32(root.SelectSingleNode("status").InnerText);
                            paymentResult.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;
                            paymentResult.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;
                            paymentResult.Amount = root.SelectSingleNode("amount").InnerText;
                            if (root.SelectSingleNode("pay_way") != null)
                            {
                                paymentResult.PayWay = GetPayWay(root.SelectSingleNode("pay_way").InnerText);
                            }

                            paymentResult.ClientSN = paymentResult.PaymentNo;
                        }
                        else
                        {
                            // On failure error_code and error_msg are required, and a missing one
                            // throws into the catch; third_order_id is copied only when present.
                            paymentResult.ErrorCode = root.SelectSingleNode("error_code").InnerText;
                            paymentResult.Message = root.SelectSingleNode("error_msg").InnerText;//add 20220816 
                            if (root.SelectSingleNode("third_order_id") != null)
                            {
                                paymentResult.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;//add 20220818 
                                paymentResult.ClientSN = paymentResult.PaymentNo;//add 20220818
                            }
                        }
                    }
                    else
                    {
                        paymentResult.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    paymentResult.Message = "接口CloseOrder返回为空！";
                }
            }
            catch (System.Net.WebException webException)
            {
                // Network failures are flagged so the caller can tell an unknown outcome from a
                // refusal.
                paymentResult.Message = webException.Message;
                paymentResult.IsWebException = true;
                Log4NetService.NotesToFile("BYPayBusiness.CloseOrder WebException 返回" + webException.ToString());
            }
            catch (Exception exp)
            {
                paymentResult.Message = exp.Message;
                Log4NetService.NotesToFile("BYPayBusiness.CloseOrder返回" + exp.ToString());
            }
            paymentResult.Message = ErrorMsgWithTerminalSN(paymentResult.Message);
            return paymentResult;
        }

        /// <summary>
        /// 拼接支付失败时返回的错误信息 总商户号
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private static string ErrorMsgWithTerminalSN(string msg)
        {
            // Blank or null messages pass through unchanged. Example: "超时" becomes "超时(商户号:M1)"
            // when the cached merchant ID is M1.
            if (!string.IsNullOrWhiteSpace(msg))
            {
                msg = msg + "(商户号:" + GetMerchantID() + ")";
            }
            return msg;
        }

        /// <summary>
        /// 获取优支付的第三方订单号 
        /// </summary>
        /// <returns></returns>
        public static string GetClientSNNew()
        {
            // Returns the order number from the most recent PayBarcode call in the process, or
            // null before the first call.
            return ClientSNNew;
        }

        /// <summary>
        /// 第三方退款唯一订单号
        /// </summary>
        /// <returns></returns>
        public static string GetMerchantRefundId()
        {
            // Each call builds a new ID: machine number, yyMMddHHmmssfff and 12 random characters.
            return CommBusiness.GetMachNo() + DateTime.Now.ToString("yyMMddHHmmssfff") + CommBusiness.GetRandomString(12);
        }


        #region 商品信息上传

        /// <summary>
        /// 微信商品详情上传
        /// </summary>
        /// <param name="list">商品列表</param>
        /// <returns></returns>
        public static string GetWXGoodsDetail(ObservableCollection<t_sale_detail_Model> list)
        {
            // Lines without a product code are skipped. Price is rrprice rounded to two places and
            // multiplied by 100, so 2.5 becomes 250.
            List<Dictionary<object, object>> listGoods = new List<Dictionary<object, object>>();
            //商品明细
            foreach (t_sale_detail_Model detail in list)
            {
                if (!string.IsNullOrWhiteSpace(detail.productcode))
                {
                    Dictionary<object, object> dicGoods = new Dictionary<object, object>();
                    dicGoods.Add("goods_id", detail.productcode);
                    dicGoods.Add("goods_name", ReplaceProductName(detail.productname));
                    dicGoods.Add("quantity", detail.qty);
                    dicGoods.Add("price", (Math.Round(detail.rrprice, 2) * 100));
                    listGoods.Add(dicGoods);
                }
            }
            if (listGoods.Count > 0)
            {
                // The JSON is a top-level array of goods objects, for example
                // [{"goods_id":"P1","goods_name":"Tea","quantity":1,"price":250}].
                return JsonConvert.SerializeObject(listGoods);
            }
            else
            {
                // An empty string makes PayBarcode leave the goods field out entirely.
                return "";
            }
        }

        /// <summary>
        /// 支付宝商品详情上传
        /// </summary>
        /// <param name="list">商品列表</param>
        /// <returns></returns>
        public static string GetZFBGoodsDetail(ObservableCollection<t_sale_detail_Model> list)
        {
            // Same filtering as the WXZF version, but price stays in the original unit as text, so
            // 2.5 becomes "2.5".
            List<Dictionary<object, object>> listGoods = new List<Dictionary<object, object>>();
            //商品明细
            foreach (t_sale_detail_Model detail in list)
            {
                if (!string.IsNullOrWhiteSpace(detail.productcode))
                {
                    Dictionary<object, object> dicGoods = new Dictionary<object, object>();
                    dicGoods.Add("goods_id", detail.productcode);
                    dicGoods.Add("goods_name", ReplaceProductName(detail.productname));
                    dicGoods.Add("quantity", detail.qty);
                    dicGoods.Add("price", Math.Round(detail.rrprice, 2).ToString());
                    listGoods.Add(dicGoods);
                }
            }
            if (listGoods.Count > 0)
            {
                // The array is wrapped in an object under goods_detail, giving
                // {"goods_detail":[...]}.
                Dictionary<object, object> dicGoodsList = new Dictionary<object, object>();
                dicGoodsList.Add("goods_detail", listGoods);
                return JsonConvert.SerializeObject(dicGoodsList);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 替换商品名称字符 支付宝会提示下列字符错误
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        public static string ReplaceProductName(string productName)
        {
            // Removes the characters % + / ? # & = from the name; null or blank names are returned
            // as they are. Example: "A+B/C" becomes "ABC".
            string productName1 = productName;
            if (string.IsNullOrWhiteSpace(productName1))
            {
                return productName1;
            }
            if (productName1.IndexOf("%") >= 0)
            {
                productName1 = productName1.Replace("%", "");
            }
            if (productName1.IndexOf("+") >= 0)
            {
                productName1 = productName1.Replace("+", "");
            }
            if (productName1.IndexOf("/") >= 0)
            {
                productName1 = productName1.Replace("/", "");
            }
            if (productName1.IndexOf("?") >= 0)
            {
                productName1 = productName1.Replace("?", "");
            }
            if (productName1.IndexOf("#") >= 0)
            {
                productName1 = productName1.Replace("#", "");
            }
            if (productName1.IndexOf("&") >= 0)
            {
                productName1 = productName1.Replace("&", "");
            }
            if (productName1.IndexOf("=") >= 0)
            {
                productName1 = productName1.Replace("=", "");
            }
            return productName1;
        }

        /// <summary>
        /// 银联商品详情上传
        /// </summary>
        /// <param name="list">商品列表</param>
        /// <returns></returns>
        public static string GetYLGoodsDetail(ObservableCollection<t_sale_detail_Model> list)
        {
            // Uses the keys id and name instead of goods_id and goods_name, and price multiplied
            // by 100 as in the WXZF version.
            List<Dictionary<object, object>> listGoods = new List<Dictionary<object, object>>();
            //商品明细
            foreach (t_sale_detail_Model detail in list)
            {
                if (!string.IsNullOrWhiteSpace(detail.productcode))
                {
                    Dictionary<object, object> dicGoods = new Dictionary<object, object>();
                    dicGoods.Add("id", detail.productcode);
                    dicGoods.Add("name", ReplaceProductName(detail.productname));
                    dicGoods.Add("quantity", detail.qty);
                    dicGoods.Add("price", (Math.Round(detail.rrprice, 2) * 100));
                    listGoods.Add(dicGoods);
                }
            }
            if (listGoods.Count > 0)
            {
                // The array is wrapped under goodsInfo, giving {"goodsInfo":[...]}.
                Dictionary<object, object> dicGoodInfos = new Dictionary<object, object>();
                dicGoodInfos.Add("goodsInfo", listGoods);
                return JsonConvert.SerializeObject(dicGoodInfos);
            }
            else
            {
                return "";
            }
        }


        #endregion

        #region 网络异常增加等待界面
        /// <summary>
        /// 异步的方式发送请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dicParam"></param>
        /// <param name="loadingtext"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string HttpRequestLoading(string url, Dictionary<string, string> dicParam, string loadingtext = "", int timeout = 0)
        {
            // ret stays null until the background post completes, so null means no reply yet.
            string ret = null;
            if (string.IsNullOrWhiteSpace(loadingtext))
            {
                loadingtext = "操作中，请耐心等待......";
            }
            Exception exp = null;
            // The post runs on the BusLoadingWait background worker; an exception there is stored
            // rather than thrown on that worker.
            BusLoadingWait bl = new BusLoadingWait(loadingtext);
            bl.BWAsyn.DoWork += (s, e) =>
            {
                try
                {
                    ret = HttpUtils.httpPost(url, dicParam, timeout);
                }
                catch (Exception ee)
                {
                    exp = ee;
                }
            };
            bl.RunBWAsyn();
            // Waits up to 500 ms, so a reply within that window returns without the dialog being
            // shown.
            TimeOutService time2 = new TimeOutService(500);
            while (!time2.isTimeOutByMilliseconds())
            {
                if (ret != null) break;
            }

            // An exception captured within the wait is rethrown on the calling thread, so
            // PayBarcode's WebException handling still applies.
            if (exp != null)
            {
                throw exp;
            }
            if (ret == null)
            {
                // The modal dialog is shown only when no reply arrived in time. A false result
                // gives "", which callers treat as an empty reply; true or null returns ret, which
                // may still be null.
                bool? flag = bl.ShowDialog();
                if (flag == false)
                {
                    return "";
                }
            }
            return ret;
        }

        #region 优支付验签


        /// <summary>
        /// 校验返回报文
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public static bool CheckReturnSign(XmlDocument xmlDoc)
        {
            // sign is read from the first node while the signed fields come from DocumentElement
            // below; a missing or blank sign fails verification.
            string sign = "";
            XmlNode root = xmlDoc.FirstChild;
            if (root.SelectSingleNode("sign") != null && !string.IsNullOrWhiteSpace(root.SelectSingleNode("sign").InnerText))
            {
                sign = root.SelectSingleNode("sign").InnerText;
            }
            //没有返回签名数据
            if (string.IsNullOrWhiteSpace(sign))
            {
                Log4NetService.NotesToFile("优支付没有返回验签数据，支付失败");
                return false;
            }
            string serverKey = "";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                // Only these five nodes are signed. merchant_id is renamed to appid, and byserver
                // supplies both a signed value and the key used below.
                if (node.Name == "merchant_id" || node.Name == "byrequest" || node.Name == "byrun" || node.Name == "third_order_id" || node.Name == "byserver")
                {
                    if (node.Name == "byserver")
                    {
                        serverKey = node.InnerText;
                    }
                    if (node.Name == "merchant_id")
                    {
                        dic.Add("appid", node.InnerText);
                    }
                    else
                    {
                        // Add throws on a repeated node name, and that exception reaches the
                        // caller's catch.
                        dic.Add(node.Name, node.InnerText);
                    }
                }
            }
            // Sorting is by key, but only the values are joined. Example: appid=M, byrequest=R,
            // byrun=U, byserver=S and third_order_id=T give "M&R&U&S&T&".
            Dictionary<string, string> sortDic = dic.OrderBy(objDic => objDic.Key).ToDictionary(objDic => objDic.Key, objDic => objDic.Value);
            StringBuilder sb = new StringBuilder();
            foreach (var item in sortDic)
            {
                sb.Append(item.Value + "&");
            }
            //签名
            if (EncryptionUtils.Md5(sb.ToString() + "key=" + serverKey).ToUpper().Equals(sign))
            {
                return true;
            }
            else
            {
                Log4NetService.NotesToFile("优支付返回验签失败");
                return false;
            }
        }

        #endregion

        #region 优支付参数
        /// <summary>
        /// 获取优支付参数字符串
        /// </summary>
        /// <returns></returns>
        private static string GetBYParm()
        {
            //从db库获取数据

            List<t_bi_parameter_Model> parmList = paramBusiness.GetBYPayParmList();
            // No stored parameters means no extra_data field is sent.
            if (parmList == null || parmList.Count == 0)//没有set参数
            {
                return "";
            }
            else
            {
                // A single row with blank code and value counts as no parameters, as the inline
                // note says.
                if (parmList.Count == 1 && string.IsNullOrWhiteSpace(parmList[0].code) && string.IsNullOrWhiteSpace(parmList[0].value))
                {
                    return "";//默认种子里面的为空
                }
            }

            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach(var parm in parmList)
            {
                // Add throws on a repeated or null code; the exception reaches the calling
                // operation's catch and the request is never sent.
                dic.Add(parm.code, parm.value);
            }

            // Serialised as a JSON object of code to value, for example {"a":"1"}, and sent as
            // extra_data, which GetSign then covers.
            string bypayparm = JsonConvert.SerializeObject(dic);
            Log4NetService.NotesToFile("设置的参数" + bypayparm);

            return bypayparm;
        }

        /// <summary>
        /// Static initialisers run before any static method of the class, so this field is ready
        /// when GetBYParm first runs even though it is declared last.
        /// </summary>
        private static IParamBusiness paramBusiness = new ParamBusiness();//add 202306
        #endregion
        #endregion
    }
}
