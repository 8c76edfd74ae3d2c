/*
 * Reads a payer credential from a local reader through native calls into
 * ZYTKCardholderVerifyByThird.dll, then settles a payment against an HTTP service whose base URL,
 * app id, dealer number and device number come from CommBusiness.sysCustomMadeParam. GetToken
 * stores the access token in the shared field CommBusiness.ZhengYuanToken, and every later request
 * reads that field into its URL when it is called. Each request method builds a parameter map,
 * signs an ordinally sorted copy through AsciiDictionary and GetSign, appends the sign, posts
 * through HttpUtils.ZhengYuanHttpPostRaw and maps the reply's code and data nodes onto a
 * PaymentResult. Pay chains the others: a card or QR lookup, then either a single third-party QR
 * transaction or a preorder settled by OrderHandle, with optional polling through PayQryBill. A
 * reply code of 40004 in any request calls GetToken, so that call fails and the next one uses the
 * new token.
 */
using GalaSoft.MvvmLight.Ioc;
using Models;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using SeviceLayer.InterfaceService;

namespace ComBusinessLayer.BaseBusiness.WechatPayBusiness
{
    /// <summary>
    /// Holds no fields of its own; the token, its expiry text and the configuration all live in
    /// static members of CommBusiness. Every caller in the process therefore shares one token, and
    /// a refresh triggered by one payment changes the token used by all later requests.
    /// </summary>
    public static class ZhengYuanPayBusiness
    {
        /// <summary>
        /// These native entry points return a short status. ZhengYuanReadInfo treats 0 as success,
        /// while the public wrappers below return the status unchanged. They use the ANSI charset
        /// and the stdcall convention.
        /// </summary>
        [DllImport("ZYTKCardholderVerifyByThird.dll", EntryPoint = "ztyktr_init", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern short ztyktr_init();

        [DllImport("ZYTKCardholderVerifyByThird.dll", EntryPoint = "ztyktr_close", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern short ztyktr_close();

        [DllImport("ZYTKCardholderVerifyByThird.dll", EntryPoint = "ztyktr_beep", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern short ztyktr_beep(int time);

        /// <summary>
        /// Writes the card number into the out parameter. ZhengYuanReadInfo only uses that number
        /// when the returned status is 0.
        /// </summary>
        [DllImport("ZYTKCardholderVerifyByThird.dll", EntryPoint = "ztyktr_getcardid", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern short ztyktr_getcardid(out uint cardno);

        /// <summary>
        /// Fills the caller-supplied StringBuilder with the scanned text, so the builder's capacity
        /// sets the size of the buffer handed to the native side. The entry point is taken from the
        /// method name.
        /// </summary>
        [DllImport("ZYTKCardholderVerifyByThird.dll")]
        private static extern short zytktr_QR_Read([MarshalAs(UnmanagedType.LPStr)]StringBuilder QRInfo);


        /// <summary>
        /// 读取二维码或卡号
        /// </summary>
        /// <returns></returns>
        public static BusunessResult ZhengYuanReadInfo()
        {
            // Polls the reader once and checks the QR scanner before the card, so when both are
            // present only the QR text is returned. ArrayData is a three-slot object array: slot 0
            // holds the kind (2 for QR text, 1 for a card number) and slot 1 holds the value as a
            // string. These kinds are the same 1 and 2 values that Pay takes as tmppaycodetype.
            // Success false with no message means nothing was read or a native call threw.
            BusunessResult result = new BusunessResult();
            try
            {
                result.ArrayData = new object[3];
                uint uiCardId = 0;
                // Capacity 100 is the buffer the native QR read writes into.
                StringBuilder strData = new StringBuilder(100);
                short tempCode = zytktr_QR_Read(strData);
                Log4NetService.NotesToFile("读二维码: " + tempCode.ToString() + " ，字符串：" + strData.ToString());
                // Status 0 means a code was read. The beep confirms the scan before the method
                // returns, and the card reader is not consulted at all.
                if (tempCode == (short)0)
                {
                    ztyktr_beep(50);    //声音提示 
                    result.Success = true;
                    ((object[])result.ArrayData)[0] = 2;
                    ((object[])result.ArrayData)[1] = strData.ToString();
                    return result;
                }

                // This is only reached when no QR was read. On status 0 the card number is
                // formatted in decimal by uint.ToString; for example 305419896 becomes
                // "305419896".
                short st = ztyktr_getcardid(out uiCardId);
                Log4NetService.NotesToFile("读卡结果: " + st.ToString() +" ，卡号：" + uiCardId.ToString());
                if (st == (short)0)
                {
                    ztyktr_beep(50);    //声音提示
                    result.Success = true;
                    ((object[])result.ArrayData)[0] = 1;
                    ((object[])result.ArrayData)[1] = uiCardId.ToString();
                    return result;
                }
                // Neither reader returned 0. ArrayData stays allocated, but both slots are left
                // null.
                result.Success = false;
            }
            catch
            {
                // Any exception is turned into a plain failure with no message. This includes a
                // DllNotFoundException or an EntryPointNotFoundException raised by the P/Invoke
                // calls.
                result.Success = false;
            }
            return result;

        }


        #region 程序初始化  结束
        /// <summary>
        /// Passes the duration straight to the native beep and returns its status unchanged.
        /// ZhengYuanReadInfo calls the native beep with 50 after each successful read.
        /// </summary>
        public static short ZhengYuanBeep(int itimelen)
        {
            short st = ztyktr_beep(itimelen);
            return st;
        }

        /// <summary>
        /// Returns the native init status unchanged; the caller decides how to treat a non-zero
        /// value.
        /// </summary>
        public static short ZhengYuanInit()
        {
            short st = ztyktr_init();
            return st;
        }

        /// <summary>
        /// Closes the native reader and returns its status unchanged.
        /// </summary>
        public static short ZhengYuanUnInit()
        {
            short st = ztyktr_close();
            return st;
        }
        #endregion

        /// <summary>
        /// 获取token
        /// </summary>
        /// <returns></returns>
        public static BusunessResult GetToken()
        {
            // The result starts as a failure and only becomes a success when the reply carries
            // access_token. On success the token and the expires_in text are written to
            // CommBusiness, where each request URL below picks them up. Nothing in this class
            // reads ZhengYuanExpires, so new tokens are only fetched here or through the 40004
            // branches of the other methods.
            BusunessResult result = new BusunessResult(false, "获取Token失败！");

            // The real request carries the app secret in the query string, while the message built
            // below for the log replaces it with asterisks.
            string url = string.Format("{0}/api/token?appid={1}&appsecret={2}",
                CommBusiness.sysCustomMadeParam.ZhengYuanPayURL,
                CommBusiness.sysCustomMadeParam.ZhengYuanAppID,
                CommBusiness.sysCustomMadeParam.ZhengYuanAppSecret);

            string sMsg = "";
            // The logged copy keeps the app id in clear but masks the secret both in the URL and
            // on its own line.
            sMsg += "请求URL：" + string.Format("{0}/api/token?appid={1}&appsecret=******",
                CommBusiness.sysCustomMadeParam.ZhengYuanPayURL,
                CommBusiness.sysCustomMadeParam.ZhengYuanAppID) + "\r\n";
            sMsg += "AppSecret：******\r\n";
            sMsg += "AppID：" + CommBusiness.sysCustomMadeParam.ZhengYuanAppID + "\r\n";

            Log4NetService.NotesToFile(sMsg);

            string strhtml = "";
            strhtml = HttpUtils.ZhengYuanhttpGet(url);
            Log4NetService.NotesToFile("获取token返回：" + strhtml);

            JObject obj = new JObject();
            // The cast expects the reply to be a JSON object, and the null check guards the key
            // lookups that follow.
            obj = (JObject)JsonConvert.DeserializeObject(strhtml);
            if (obj != null)
            {
                if (obj["access_token"] != null)
                {
                    result.Success = true;
                    // Writing the shared static field means every request built after this line
                    // uses the new token, including requests from other payments.
                    CommBusiness.ZhengYuanToken = obj["access_token"].ToString();
                    Log4NetService.NotesToFile("获取到的实际token：" + CommBusiness.ZhengYuanToken);
                    CommBusiness.ZhengYuanExpires = obj["expires_in"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 生成的key值在反复请求中发生变化，增加此方法保证key值
        /// </summary>
        /// <param name="sArray"></param>
        /// <returns></returns>
        public static Dictionary<string, string> AsciiDictionary(Dictionary<string, string> sArray)
        {
            // Returns a new dictionary with the same pairs, inserted in ordinal key order; the
            // input map is not changed. Ordinal order compares UTF-16 code units, so uppercase
            // sorts before lowercase. For example "dealTime" precedes "dealerNum" because 'T' (84)
            // is below 'e' (101), and "eWalletNum" precedes "epId". GetSign walks its input in
            // enumeration order, which is why every caller passes its map through here first.
            Dictionary<string, string> newDic = new Dictionary<string, string>();
            string[] arrKeys = sArray.Keys.ToArray();//为Key创建一个数组
            // CompareOrdinal keeps the order independent of the current culture. A culture-aware
            // sort could place mixed-case keys differently and change the signed text.
            Array.Sort(arrKeys, string.CompareOrdinal);//重载方法，按数组方法排序
            foreach (string key in arrKeys)
            {
                var value = sArray[key];
                newDic.Add(key, value);
            }
            return newDic;
        }

        /// <summary>
        /// Builds the text to sign as key=value pairs joined by '&amp;', skipping values that are
        /// null, empty or whitespace. It then appends GetKey's suffix and returns the MD5 hex
        /// digest. For PayQryBill's map {queryType: "1", transRecId: "R1"}, the signed text is
        /// "queryType=1&amp;transRecId=R1&amp;key=" followed by the configured app id. Callers add
        /// the sign entry only after this returns, so the sign is never part of its own input.
        /// </summary>
        private static string GetSign(Dictionary<string, string> dic)
        {
            string sign = "";

            // The projection yields the pairs unchanged and in enumeration order, so the order
            // AsciiDictionary produced is the order in the signed text.
            var arrDic = dic.Select(objDic => objDic);

            //生成原文  
            StringBuilder stringA = new StringBuilder();
            //参数名ASCII码从小到大
            foreach (KeyValuePair<string, string> objDic in arrDic)
            {
                //参数值为空则不参与签名
                if (!string.IsNullOrWhiteSpace(objDic.Value))
                {
                    stringA.Append(objDic.Key + "=" + objDic.Value + "&");
                }
            }
            string strA = stringA.ToString();
            // Drops the trailing '&' left by the loop before appending the key suffix. Every
            // caller in this class includes at least one fixed non-empty value, such as epId,
            // queryType, recDate, dealTime or payType, so the builder is never empty here. With no
            // usable pair, Substring would get a length of -1 and throw.
            strA = strA.Substring(0, strA.Length - 1) + GetKey();

            //转换大小写
            if (CommBusiness.sysCustomMadeParam?.bPostJson == "1")
            {
                // Only the letter case of the digest depends on bPostJson: "1" gives lowercase hex
                // and any other value gives uppercase. The same flag is passed to the HTTP helper
                // with each request.
                sign = EncryptionUtils.Md5(strA).ToLower();
            }
            else
            {
                sign = EncryptionUtils.Md5(strA).ToUpper();
            }
            return sign;
        }

        /// <summary>
        /// Supplies the "&amp;key=" suffix of the signed text, built from the configured
        /// ZhengYuanAppID.
        /// </summary>
        private static string GetKey()
        {
            //供生成签名使用
            return "&key=" + CommBusiness.sysCustomMadeParam.ZhengYuanAppID;
        }

        /// <summary>
        /// 获取帐号信息
        /// </summary>
        /// <param name="sCardNo"></param>
        /// <returns></returns>
        public static PaymentResult GetAccount(string sCardNo)
        {
            // Checks the account behind a card number. It succeeds only when the service answers
            // code 0 with a data object whose accStatusNum is "1"; any other status gets the
            // refusal message. A missing status, empty data or a missing data node each get their
            // own failure text, and unparseable replies end in the catch. Pay calls this for
            // tmppaycodetype 1 and only looks at Success and Message.
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "获取帐号信息失败";

            string strMessage = "";

            //构建参数
            Dictionary<string, string> sPara = new Dictionary<string, string>();
            sPara.Add("epId", "1");//商户编号
            sPara.Add("queryType", "5");//查询类别，用卡片二维码作为查询凭据时，该字段必填
            sPara.Add("uniqueId", sCardNo);//查询账号，账号充值类型为个人卡号、专项卡号、慈善卡号时必填
            sPara.Add("photoQueryType", "0");//头像查询类别


            // The signature is computed over the sorted copy, and sign is then appended to the
            // original map, so the JSON keeps insertion order with sign last. GetSign skips empty
            // values, but the JSON still carries them: an empty uniqueId is posted as "" and left
            // out of the signed text.
            string signValue = GetSign(AsciiDictionary(sPara));
            sPara.Add("sign", signValue);

            //转换为json字符
            strMessage = JsonConvert.SerializeObject(sPara);

            string strResult = "";
            //请求URL
            string url = "";
            url = string.Format("{0}/api/common/infoqueryservice/getaccount?access_token={1}",
               CommBusiness.sysCustomMadeParam.ZhengYuanPayURL, CommBusiness.ZhengYuanToken);
            Log4NetService.NotesToFile("获取帐号信息提交的URL：" + url + "\r\n");
            Log4NetService.NotesToFile("获取帐号信息提交的json数据：" + strMessage + "\r\n");

            // The serialized JSON and the map are passed together with bPostJson, so the body
            // format is chosen inside HttpUtils.
            strResult = HttpUtils.ZhengYuanHttpPostRaw(url, strMessage, sPara, CommBusiness.sysCustomMadeParam?.bPostJson);

            string strData = "";

            Log4NetService.NotesToFile("获取帐号信息接口返回：" + strResult + "\r\n");

            #region 处理返回信息
            try
            {
                JObject jmessage = new JObject();
                jmessage = (JObject)JsonConvert.DeserializeObject(strResult);
                //返回码
                if (jmessage != null && jmessage["code"] != null)
                {
                    // The code is compared as text after ToString, so a numeric 0 and a string "0"
                    // in the reply both count as success.
                    if (jmessage["code"].ToString() == "0")
                    {
                        //data
                        if (jmessage["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(jmessage["data"].ToString()))
                            {
                                JObject jdata = new JObject();
                                // data is re-parsed from its text form. If data is not a JSON
                                // object the cast throws, and the catch reports the exception
                                // message.
                                jdata = (JObject)JsonConvert.DeserializeObject(jmessage["data"].ToString());

                                //账户状态
                                if (jdata["accStatusNum"] != null)
                                {
                                    strData = jdata["accStatusNum"].ToString();//1、账户正常 2、冻结账户 3、已注销
                                    Log4NetService.NotesToFile("获取帐号信息状态值：" + strData + "\r\n");

                                    if (strData == "1")
                                    {
                                        //通过态
                                        paymentResult.Success = true;
                                        paymentResult.Message = "获取帐号信息成功";
                                    }
                                    else
                                    {
                                        paymentResult.Success = false;
                                        paymentResult.Message = "卡户状态异常，不允许交易！";
                                    }
                                }
                                else
                                {
                                    paymentResult.Success = false;
                                    paymentResult.Message = "获取帐号信息失败\r\n" +
                                                            "帐号状态为空\r\n";
                                }

                            }
                            else
                            {
                                paymentResult.Success = false;
                                paymentResult.Message = "获取帐号信息失败\r\n" +
                                                        "内容为空\r\n";
                            }
                        }
                        else
                        {
                            paymentResult.Success = false;
                            paymentResult.Message = "获取帐号信息失败\r\n" +
                                                    "data节点为空\r\n";
                        }
                    }
                    else if (jmessage["code"].ToString() == "40004")
                    {
                        // On code 40004 the token is refreshed, but this call still returns a
                        // failure. A repeated request then reads the new
                        // CommBusiness.ZhengYuanToken into its URL. An exception thrown by
                        // GetToken here is also caught by the surrounding catch.
                        paymentResult.Success = false;
                        paymentResult.Message = "网络繁忙，请等1秒后再操作";

                        //异常 重新获取token
                        GetToken();
                    }
                    else
                    {
                        // If the reply has no msg node, ToString throws and the catch replaces
                        // this text with the exception message. The same holds in every request
                        // method below.
                        paymentResult.Success = false;
                        paymentResult.Message = "获取帐号信息失败\r\n" +
                                                 jmessage["msg"].ToString() + "\r\n";
                    }

                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "获取帐号信息失败！";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "获取帐号信息异常！";
            }
            #endregion

            return paymentResult;
        }

        /// <summary>
        /// 二维码解析
        /// </summary>
        /// <param name="sQrCode"></param>
        /// <returns></returns>
        public static PaymentResult DecodeQrCode(string sQrCode)
        {
            // Asks the service to resolve a scanned QR code into an account. On success QrCode
            // holds the returned accNum, ZhengYuanQrCode keeps the original scan and TradeType
            // holds the reply's type. For type "6" the service's transRecId is also kept when
            // present. Pay relies on this split: it replaces its qrcode argument with QrCode, and
            // for type 6 it sends ZhengYuanQrCode to the third-party transaction instead.
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = " 解析一卡通二维码失败";

            string strMessage = "";

            //构建参数
            Dictionary<string, string> sPara = new Dictionary<string, string>();
            sPara.Add("epId", "1");//商户编号
            sPara.Add("qrCode", sQrCode);//二维码，由卡片提供，由付款码生成器动态提供，包括错误校验时间戳信息
            // dealerNum comes from configuration and enters the signature like the other fields.
            // An empty configured value is left out of the signed text but still posted.
            sPara.Add("dealerNum", CommBusiness.sysCustomMadeParam.ZhengYuanDealerNum);//商户号

            string signValue = GetSign(AsciiDictionary(sPara));
            sPara.Add("sign", signValue);

            //转换为json字符
            strMessage = JsonConvert.SerializeObject(sPara);

            string strResult = "";
            //请求URL
            string url = "";
            url = string.Format("{0}/api/common/infoqueryservice/parseqrcode?access_token={1}",
               CommBusiness.sysCustomMadeParam.ZhengYuanPayURL, CommBusiness.ZhengYuanToken);
            Log4NetService.NotesToFile("解析一卡通二维码提交的URL：" + url + "\r\n");
            Log4NetService.NotesToFile("解析一卡通二维码提交的json数据：" + strMessage + "\r\n");

            strResult = HttpUtils.ZhengYuanHttpPostRaw(url, strMessage, sPara, CommBusiness.sysCustomMadeParam?.bPostJson);


            string strAcctId = "";
            
            Log4NetService.NotesToFile("解析一卡通二维码接口返回：" + strResult + "\r\n");

            #region 处理返回信息
            try
            {
                JObject jmessage = new JObject();
                jmessage = (JObject)JsonConvert.DeserializeObject(strResult);
                //返回码
                if (jmessage != null && jmessage["code"] != null)
                {
                    if (jmessage["code"].ToString() == "0")
                    {
                        //data
                        if (jmessage["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(jmessage["data"].ToString()))
                            {
                                JObject jdata = new JObject();
                                jdata = (JObject)JsonConvert.DeserializeObject(jmessage["data"].ToString());

                                //卡号
                                if (jdata["accNum"] != null)
                                {
                                    // accNum is the only field whose absence produces a specific
                                    // failure. The other fields read below are copied as found.
                                    strAcctId = jdata["accNum"].ToString();
                                    Log4NetService.NotesToFile("一卡通二维码解析的账号：" + strAcctId + "\r\n");

                                    //通过态
                                    paymentResult.QrCode = strAcctId;
                                    paymentResult.ZhengYuanQrCode = sQrCode;
                                    //条码类型（1-账户卡号；6-第三方场景二维码；99-未知类型）
                                    paymentResult.TradeType = jdata["type"].ToString();

                                    if (paymentResult.TradeType == "6")
                                    {
                                        if (jdata["transRecId"] != null)
                                        {
                                            paymentResult.transRecId = jdata["transRecId"].ToString();
                                        }
                                    }

                                    paymentResult.Success = true;
                                    paymentResult.Message = "一卡通二维码解析成功";

                                }
                                else
                                {
                                    paymentResult.Success = false;
                                    paymentResult.Message = "解析一卡通二维码失败\r\n" +
                                                            "卡账号为空\r\n";
                                }

                            }
                            else
                            {
                                paymentResult.Success = false;
                                paymentResult.Message = "解析一卡通二维码失败\r\n" +
                                                        "内容为空\r\n";
                            }
                        }
                        else
                        {
                            paymentResult.Success = false;
                            paymentResult.Message = "解析一卡通二维码失败\r\n" +
                                                    "data节点为空\r\n";
                        }
                    }
                    else if (jmessage["code"].ToString() == "40004")
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = "网络繁忙，请等1秒后再操作";

                        //异常 重新获取token
                        GetToken();
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = "解析一卡通二维码失败\r\n" +
                                                 jmessage["msg"].ToString() + "\r\n";
                    }

                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "解析一卡通二维码失败！";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "解析一卡通二维码异常！";
            }
            #endregion

            return paymentResult;
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="amount"></param>
        /// <param name="qrcode"></param>
        /// <param name="tmppaycodetype"></param>
        /// <returns></returns>
        public static PaymentResult Pay(string billno, string amount, string qrcode, int tmppaycodetype)
        {
            // Runs a whole payment for one bill. tmppaycodetype 2 resolves the scan with
            // DecodeQrCode, 1 checks the card account with GetAccount, and any other value skips
            // the lookup. A type-6 QR is paid in one third-party call and returns from there.
            // Every other path continues to the preorder, whose recId is then settled through
            // OrderHandle. amount is passed on as given into tradeMoney or monTrans.
            string ACK;                   //   支付单号：单号 + 时间

            // The local serial is the bill number plus the current time of day. For example, bill
            // "B100" at 14:05:09 gives "B100140509". It is sent as otherTransRecId or proofNum and
            // returned in ClientSNCheck. Only hours, minutes and seconds are used, so two calls
            // for the same bill within one second produce the same serial.
            ACK = billno + System.DateTime.Now.ToString("HHmmss");


            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "支付失败";

            #region 使用支付二维码的方式获取账户信息
            if (tmppaycodetype == 2)
            {
                // On success qrcode is replaced by the resolved account number, which the preorder
                // below sends as uniqueId.
                PaymentResult newQrCode = DecodeQrCode(qrcode);//第三方二维码解析
                if (newQrCode != null)
                {
                    if (newQrCode.Success)
                    {
                        qrcode = newQrCode.QrCode;//第三方场景二维码转换后的账号
                        if (newQrCode.TradeType == "6")//第三方场景二维码支付
                        {
                            string thirdMessage = "";

                            //构建参数
                            Dictionary<string, string> thirdPara = new Dictionary<string, string>();
                            // The third-party call sends the original scanned code, not the
                            // resolved account number.
                            thirdPara.Add("qrCode", newQrCode.ZhengYuanQrCode);
                            thirdPara.Add("otherTransRecId", ACK);
                            thirdPara.Add("tradeMoney", amount);
                            thirdPara.Add("dealerNum", CommBusiness.sysCustomMadeParam.ZhengYuanDealerNum);//商户编号
                            thirdPara.Add("deviceNum", CommBusiness.sysCustomMadeParam.ZhengYuanDeviceNum);//设备编号
                            thirdPara.Add("dealTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//交易时间

                            string thirdSign = GetSign(AsciiDictionary(thirdPara));
                            // GetSign already applies the configured case. The extra ToLower makes
                            // this signature lowercase even when bPostJson is not "1", unlike the
                            // other requests.
                            thirdPara.Add("sign", thirdSign.ToLower());

                            //转换为json字符
                            thirdMessage = JsonConvert.SerializeObject(thirdPara);

                            string thirdResult = "";
                            //请求URL
                            string thirdUrl = "";
                            thirdUrl = string.Format("{0}/api/common/thirdappservice/qrcodetransaction?access_token={1}",
                               CommBusiness.sysCustomMadeParam.ZhengYuanPayURL, CommBusiness.ZhengYuanToken);
                            Log4NetService.NotesToFile("第三方交易提交的URL：" + thirdUrl + "\r\n");
                            Log4NetService.NotesToFile("第三方交易提交的json数据：" + thirdMessage + "\r\n");

                            thirdResult = HttpUtils.ZhengYuanHttpPostRaw(thirdUrl, thirdMessage, thirdPara, CommBusiness.sysCustomMadeParam?.bPostJson);

                            Log4NetService.NotesToFile("第三方交易接口返回：" + thirdResult + "\r\n");

                            #region 处理返回信息
                            try
                            {
                                JObject jmessage = new JObject();
                                jmessage = (JObject)JsonConvert.DeserializeObject(thirdResult);
                                //返回码
                                if (jmessage != null && jmessage["code"] != null)
                                {
                                    if (jmessage["code"].ToString() == "0")
                                    {
                                        //data
                                        if (jmessage["data"] != null)
                                        {
                                            if (!string.IsNullOrWhiteSpace(jmessage["data"].ToString()))
                                            {
                                                paymentResult.Success = true;
                                                paymentResult.Message = "第三方二维码交易成功";

                                                JObject jdata = new JObject();
                                                jdata = (JObject)JsonConvert.DeserializeObject(jmessage["data"].ToString());

                                                //交易唯一流水号（时间戳加六位序列号）
                                                if (jdata["transRecId"] != null)
                                                {
                                                    paymentResult.transRecId = jdata["transRecId"].ToString();
                                                    // OrderNo and transRecId both take the service's
                                                    // serial, while ClientSNCheck keeps the local ACK,
                                                    // so the result carries both the remote and the
                                                    // local identifiers.
                                                    paymentResult.OrderNo = jdata["transRecId"].ToString();  // 自动查询
                                                    paymentResult.ClientSNCheck = ACK;  // 内部流水
                                                    Log4NetService.NotesToFile("一卡通订单流水号：" + paymentResult.transRecId + "\r\n");
                                                }

                                                //交易来源
                                                if (jdata["transSource"] != null)
                                                {
                                                    paymentResult.transSource = jdata["transSource"].ToString();
                                                    Log4NetService.NotesToFile("一卡通交易来源：" + paymentResult.transSource + "\r\n");
                                                }

                                            }
                                            else
                                            {
                                                paymentResult.Success = false;
                                                paymentResult.Message = "第三方交易无返回结果！";
                                            }
                                        }
                                        else
                                        {
                                            paymentResult.Success = false;
                                            paymentResult.Message = "第三方交易无返回结果！";
                                        }
                                    }
                                    else if (jmessage["code"].ToString() == "40004")
                                    {
                                        // In this branch a 40004 ends the third-party path with a
                                        // failure. The refreshed token only helps a later Pay
                                        // call.
                                        paymentResult.Success = false;
                                        paymentResult.Message = "网络繁忙，请等1秒后再操作";

                                        //异常 重新获取token
                                        GetToken();
                                    }
                                    else
                                    {
                                        paymentResult.Success = false;
                                        paymentResult.Message = "第三方交易失败\r\n" +
                                                                 jmessage["msg"].ToString() + "\r\n";
                                    }
                                }
                                else
                                {
                                    paymentResult.Success = false;
                                    paymentResult.Message = "第三方交易无返回结果！";
                                }
                            }
                            catch
                            {
                                paymentResult.Success = false;
                                paymentResult.Message = "第三方交易异常！";
                            }
                            #endregion

                            // Returns here whatever the outcome, so type-6 payments never reach
                            // the preorder, OrderHandle or the automatic query below.
                            return paymentResult;
                        }
                    }
                    else
                    {
                        paymentResult.Success = false;
                        // The failure text from DecodeQrCode is passed on unchanged.
                        paymentResult.Message = newQrCode.Message;
                        return paymentResult;
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "一卡通二维码解析失败";
                    return paymentResult;
                }
            }
            else if (tmppaycodetype == 1)
            {
                // For card payments qrcode stays the card number, and only the account status is
                // checked here.
                PaymentResult newQrCode = GetAccount(qrcode);//账户查询接口
                if (newQrCode != null)
                {
                    if (newQrCode.Success)
                    {
                        // The preorder section below sets Success on every path, so this value
                        // only lets control continue and is always overwritten.
                        paymentResult.Success = true;
                        paymentResult.Message = "获取帐号信息成功";
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = newQrCode.Message;
                        return paymentResult;
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "获取账户信息失败";
                    return paymentResult;
                }
            }

            #endregion

            #region 预下单
            string strMessage = "";

            //构建参数
            Dictionary<string, string> sPara = new Dictionary<string, string>();
            sPara.Add("optType", "5");//交易操作类型
            sPara.Add("epId", "1");//商户编号
            sPara.Add("uniqueId", qrcode);//查询账号（户号，卡号，二维码等）

            // Card payments use queryType "4". Resolved QR accounts and unknown tmppaycodetype
            // values use "1".
            if (tmppaycodetype == 1)
            {
                sPara.Add("queryType", "4");//查询类别
            }
            else
            {
                sPara.Add("queryType", "1");//查询类别
            }
            sPara.Add("eWalletNum", "1");//电子钱包号
            sPara.Add("monTrans", amount); // 交易金额 

            sPara.Add("dealerNum", CommBusiness.sysCustomMadeParam.ZhengYuanDealerNum);//商户编号
            sPara.Add("deviceNum", CommBusiness.sysCustomMadeParam.ZhengYuanDeviceNum);//设备编号
            // dealTime is read from the clock again here, so it can differ from the ACK time and
            // from the dealTime later sent to OrderHandle.
            sPara.Add("dealTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//交易时间


            // The map is signed before sign is added, as in the other requests. Keys such as
            // eWalletNum and monTrans sort by ordinal order into the signed text.
            string signValue = GetSign(AsciiDictionary(sPara));
            sPara.Add("sign", signValue);

            //转换为json字符
            strMessage = JsonConvert.SerializeObject(sPara);

            string strResult = "";
            //请求URL
            string url = "";
            url = string.Format("{0}/api/common/payservice/preorder?access_token={1}",
               CommBusiness.sysCustomMadeParam.ZhengYuanPayURL, CommBusiness.ZhengYuanToken);
            Log4NetService.NotesToFile("预下单提交的URL：" + url + "\r\n");
            Log4NetService.NotesToFile("预下单提交的json数据：" + strMessage + "\r\n");

            strResult = HttpUtils.ZhengYuanHttpPostRaw(url, strMessage, sPara, CommBusiness.sysCustomMadeParam?.bPostJson);

            string strrecId = "";

            Log4NetService.NotesToFile("预下单接口返回：" + strResult + "\r\n");

            #region 处理返回信息
            try
            {
                JObject jmessage = new JObject();
                jmessage = (JObject)JsonConvert.DeserializeObject(strResult);
                //返回码
                if (jmessage != null && jmessage["code"] != null)
                {
                    if (jmessage["code"].ToString() == "0")
                    {
                        //data
                        if (jmessage["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(jmessage["data"].ToString()))
                            {
                                JObject jdata = new JObject();
                                jdata = (JObject)JsonConvert.DeserializeObject(jmessage["data"].ToString());
                                
                                //recId
                                if (jdata["recId"] != null)
                                {
                                    // If recId is absent, strrecId stays empty, and the empty
                                    // value is still stored and passed to OrderHandle.
                                    strrecId = jdata["recId"].ToString();
                                    Log4NetService.NotesToFile("预下单接口返回recId：" + strrecId + "\r\n");

                                }
                                paymentResult.OrderNo = strrecId;
                                paymentResult.transRecId = strrecId;

                                // Settles the preorder. The preorder id becomes transRecId, ACK is
                                // sent as proofNum, and dealTime and recDate are taken from the
                                // clock at this moment. Only OrderHandle's Success is used; its
                                // message and serials are not copied into this result.
                                PaymentResult paydatapara = OrderHandle(strrecId, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ACK, System.DateTime.Now.ToString("yyyy-MM-dd"));

                                if (paydatapara != null)
                                {
                                    if (paydatapara.Success)
                                    {
                                        paymentResult.Success = true;
                                        paymentResult.Message = "支付成功";
                                    }
                                    else
                                    {
                                        paymentResult.Success = false;
                                        paymentResult.Message = "支付失败";
                                    }
                                }
                                else
                                {
                                    paymentResult.Success = false;
                                    paymentResult.Message = "订单处理失败";
                                }
                            }
                            else
                            {
                                paymentResult.Success = false;
                                paymentResult.Message = "预下单失败\r\n" +
                                                        "内容为空\r\n";
                            }
                        }
                        else
                        {
                            paymentResult.Success = false;
                            paymentResult.Message = "预下单失败\r\n" +
                                                    "data节点为空\r\n";
                        }
                    }
                    else if (jmessage["code"].ToString() == "40004")
                    {
                        // A 40004 on the preorder skips OrderHandle. If bAutoPayQry is "1", the
                        // polling below still runs with an empty order id.
                        paymentResult.Success = false;
                        paymentResult.Message = "网络繁忙，请等1秒后再操作";

                        //异常 重新获取token
                        GetToken();
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = "预下单失败\r\n" +
                                                 jmessage["msg"].ToString() + "\r\n";
                    }

                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用预下单接口失败！";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "预下单异常！";
            }
            // These fields are set after the try, so ClientSNCheck and transRecId hold ACK and the
            // preorder id on every path, including exceptions. This overwrites any serial stored
            // by the earlier branches.
            paymentResult.ClientSNCheck = ACK;
            paymentResult.transRecId = strrecId;

            #endregion

            // When bAutoPayQry is "1", a failed payment is polled through PayQryBill with the
            // preorder id. There are up to 10 attempts with a 2-second sleep after each miss, so
            // the calling thread can block for about 20 seconds plus the request time. After ten
            // misses the message from the preorder path remains.
            if (CommBusiness.sysCustomMadeParam?.bAutoPayQry == "1" && paymentResult.Success == false)
            {
                int iCount = 10;    //自动查询
                // iCount-- > 0 compares before decrementing, so the body runs with iCount at 10, 9
                // and down to 1: exactly ten times.
                while (iCount-- > 0)
                {
                    Log4NetService.NotesToFile("执行正元一卡通自动查询支付结果中...");

                    PaymentResult result1 = PayQryBill(strrecId);

                    // PayQryBill succeeds whenever the order query returns non-empty data. The
                    // trade status inside data is not examined, so any record found turns this
                    // payment into a success.
                    if (result1.Success == false)
                    { 
                        Thread.Sleep(2000);
                    }
                    else
                    {
                        if (result1.Success == true)
                        {
                            paymentResult.Success = true;
                            paymentResult.Message = "订单交易成功！";
                            break;
                        }
                        else
                        { 
                            paymentResult.Success = false;
                            paymentResult.Message = "订单交易失败！";
                        }
                    }
                
                }

            }

            #endregion

            return paymentResult;
        }

        /// <summary>
        /// 支付流水账单查询
        /// </summary>
        /// <param name="billno">支付流水单号</param>
        /// <returns></returns>
        public static PaymentResult PayQryBill(string billno)
        {
            // Queries one order by the service-side id that Pay takes from the preorder's recId.
            // Success means code 0 with a non-empty data node. The record itself is not parsed, so
            // the result carries only Success and a message.
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "支付失败";

            string strMessage = "";

            //构建参数
            Dictionary<string, string> sPara = new Dictionary<string, string>();
            sPara.Add("queryType", "1");//查询方式：1-通过订单编号查询
            sPara.Add("transRecId", billno); //订单编号


            // With the two keys sorted ordinally, the signed text is "queryType=1&transRecId="
            // plus billno, followed by the key suffix. An empty billno is left out of the
            // signature.
            string signValue = GetSign(AsciiDictionary(sPara));
            sPara.Add("sign", signValue);

            //转换为json字符
            strMessage = JsonConvert.SerializeObject(sPara);

            string strResult = "";
            //请求URL
            string url = "";
            url = string.Format("{0}/api/common/payservice/orderquery?access_token={1}",
                CommBusiness.sysCustomMadeParam.ZhengYuanPayURL, CommBusiness.ZhengYuanToken);
            Log4NetService.NotesToFile("订单查询提交的URL：" + url + "\r\n");
            Log4NetService.NotesToFile("订单查询提交的json数据：" + strMessage + "\r\n");

            strResult = HttpUtils.ZhengYuanHttpPostRaw(url, strMessage, sPara, CommBusiness.sysCustomMadeParam?.bPostJson);

            Log4NetService.NotesToFile("订单查询接口返回：" + strResult + "\r\n");

            #region 处理支付返回信息
            try
            {
                JObject jmessage = new JObject();
                jmessage = (JObject)JsonConvert.DeserializeObject(strResult);
                //返回码
                if (jmessage != null && jmessage["code"] != null)
                {
                    if (jmessage["code"].ToString() == "0")
                    {
                        //data：流水记录信息，见"流水记录信息"
                        if (jmessage["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(jmessage["data"].ToString()))
                            {
                                paymentResult.Success = true;
                                paymentResult.Message = "订单查询成功";
                            }
                            else
                            {
                                paymentResult.Success = false;
                                paymentResult.Message = "订单查询失败\r\n" +
                                                        "内容为空\r\n";
                            }
                        }
                        else
                        {
                            paymentResult.Success = false;
                            paymentResult.Message = "订单查询失败\r\n" +
                                                    "data节点为空\r\n";
                        }
                    }
                    else if (jmessage["code"].ToString() == "40004")
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = "网络繁忙，请等1秒后再操作";

                        //异常 重新获取token
                        GetToken();
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = "订单查询失败\r\n" +
                                                 jmessage["msg"].ToString() + "\r\n";
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用订单查询接口失败！";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "订单查询异常！";
            }
            #endregion

            return paymentResult;
        }

        /// <summary>
        /// 冲正申请
        /// </summary>
        /// <param name="orderno"></param>
        /// <param name="correcttradeno"></param>
        /// <param name="recdate"></param>
        /// <returns></returns>
        public static PaymentResult Refund(string orderno, string correcttradeno, string recdate)
        {
            // Sends a correction for a trade identified by its order number and the correcting
            // serial. Success only requires code 0 with non-empty data; the data content is not
            // read.
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "冲正失败";

            string strMessage = "";

            // The recdate argument is replaced by today's date before signing, so the request
            // carries the current day whatever the caller passes.
            recdate = System.DateTime.Now.ToString("yyyy-MM-dd");

            //构建参数
            Dictionary<string, string> sPara = new Dictionary<string, string>();
            sPara.Add("correctTradeSerial", correcttradeno);//唯一订单流水
            sPara.Add("tradeOrderNo", orderno); //订单号
            sPara.Add("recDate", recdate);//消费时间


            string signValue = GetSign(AsciiDictionary(sPara));
            sPara.Add("sign", signValue);

            //转换为json字符
            strMessage = JsonConvert.SerializeObject(sPara);

            string strResult = "";
            //请求URL
            string url = "";
            url = string.Format("{0}/api/common/payservice/correct?access_token={1}",
               CommBusiness.sysCustomMadeParam.ZhengYuanPayURL, CommBusiness.ZhengYuanToken);
            Log4NetService.NotesToFile("订单交易冲正提交的URL：" + url + "\r\n");
            Log4NetService.NotesToFile("订单交易冲正提交的json数据：" + strMessage + "\r\n");

            strResult = HttpUtils.ZhengYuanHttpPostRaw(url, strMessage, sPara, CommBusiness.sysCustomMadeParam?.bPostJson);

            Log4NetService.NotesToFile("订单交易冲正接口返回：" + strResult + "\r\n");

            #region 处理返回信息
            try
            {
                JObject jmessage = new JObject();
                jmessage = (JObject)JsonConvert.DeserializeObject(strResult);
                //返回码
                if (jmessage != null && jmessage["code"] != null)
                {
                    if (jmessage["code"].ToString() == "0")
                    {
                        if (jmessage["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(jmessage["data"].ToString()))
                            {
                                paymentResult.Success = true;
                                paymentResult.Message = "订单交易冲正成功";
                            }
                            else
                            {
                                paymentResult.Success = false;
                                paymentResult.Message = "订单交易冲正失败\r\n" +
                                                        "内容为空\r\n";
                            }
                        }
                        else
                        {
                            paymentResult.Success = false;
                            paymentResult.Message = "订单交易冲正失败\r\n" +
                                                    "data节点为空\r\n";
                        }
                    }
                    else if (jmessage["code"].ToString() == "40004")
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = "网络繁忙，请等1秒后再操作";

                        //异常 重新获取token
                        GetToken();
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = "订单交易冲正失败\r\n" +
                                                 jmessage["msg"].ToString() + "\r\n";
                    }
                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用订单交易冲正接口失败！";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "订单交易冲正异常！";
            }
            #endregion

            return paymentResult;
        }

        /// <summary>
        /// 订单处理 交易入库
        /// </summary>
        /// <param name="transRecId"></param>
        /// <param name="dealTime"></param>
        /// <param name="proofNum"></param>
        /// <param name="recDate"></param>
        /// <returns></returns>
        public static PaymentResult OrderHandle(string transRecId, string dealTime, string proofNum, string recDate)
        {
            // Completes a preordered trade. transRecId is the preorder's recId, proofNum is the
            // caller's own serial (Pay passes ACK), and payType is fixed at "2". Success needs
            // code 0 with non-empty data. When the reply has a transRecId it is copied into
            // OrderNo, ClientSNCheck and transRecId; when it is absent, all three become empty and
            // Success stays true.
            PaymentResult paymentResult = new PaymentResult();
            paymentResult.Success = false;
            paymentResult.Message = "支付失败";

            string strMessage = "";

            //构建参数
            Dictionary<string, string> sPara = new Dictionary<string, string>();
            sPara.Add("transRecId", transRecId);
            sPara.Add("dealTime", dealTime);
            sPara.Add("proofNum", proofNum);
            sPara.Add("recDate", recDate);
            sPara.Add("payType", "2");//付款方式，2为后台支付


            // All five fields, including the fixed payType, go into the signature in ordinal
            // order: dealTime, payType, proofNum, recDate, transRecId.
            string signValue = GetSign(AsciiDictionary(sPara));
            sPara.Add("sign", signValue);

            //转换为json字符
            strMessage = JsonConvert.SerializeObject(sPara);

            string strResult = "";
            //请求URL
            string url = "";
            string strrecId = "";
            url = string.Format("{0}/api/common/payservice/orderhandle?access_token={1}",
               CommBusiness.sysCustomMadeParam.ZhengYuanPayURL, CommBusiness.ZhengYuanToken);
            Log4NetService.NotesToFile("订单处理提交的URL：" + url + "\r\n");
            Log4NetService.NotesToFile("订单处理提交的json数据：" + strMessage + "\r\n");

            strResult = HttpUtils.ZhengYuanHttpPostRaw(url, strMessage, sPara, CommBusiness.sysCustomMadeParam?.bPostJson);

            Log4NetService.NotesToFile("订单处理接口返回：" + strResult + "\r\n");

            #region 处理返回信息
            try
            {
                JObject jmessage = new JObject();
                jmessage = (JObject)JsonConvert.DeserializeObject(strResult);
                //返回码
                if (jmessage != null && jmessage["code"] != null)
                {
                    if (jmessage["code"].ToString() == "0")
                    {
                        //data
                        if (jmessage["data"] != null)
                        {
                            if (!string.IsNullOrWhiteSpace(jmessage["data"].ToString()))
                            {
                                JObject jdata = new JObject();
                                jdata = (JObject)JsonConvert.DeserializeObject(jmessage["data"].ToString());

                                //订单编号
                                if (jdata["transRecId"] != null)
                                {
                                    strrecId = jdata["transRecId"].ToString();
                                    Log4NetService.NotesToFile("订单处理接口返回recId：" + strrecId + "\r\n");
                                }
                                // These fields are assigned whether or not transRecId was present,
                                // so an empty string here means the service returned data without
                                // a serial.
                                paymentResult.OrderNo = strrecId;
                                paymentResult.ClientSNCheck = strrecId;
                                paymentResult.transRecId = strrecId;

                                //通过态
                                paymentResult.Success = true;
                                paymentResult.Message = "订单处理成功";
                            }
                            else
                            {
                                paymentResult.Success = false;
                                paymentResult.Message = "订单处理失败\r\n" +
                                                        "内容为空\r\n";
                            }
                        }
                        else
                        {
                            paymentResult.Success = false;
                            paymentResult.Message = "订单处理失败\r\n" +
                                                    "data节点为空\r\n";
                        }
                    }
                    else if (jmessage["code"].ToString() == "40004")
                    {
                        // A 40004 here makes Pay report "支付失败", because Pay keeps only Success and
                        // not this message.
                        paymentResult.Success = false;
                        paymentResult.Message = "网络繁忙，请等1秒后再操作";

                        //异常 重新获取token
                        GetToken();
                    }
                    else
                    {
                        paymentResult.Success = false;
                        paymentResult.Message = "订单处理失败\r\n" +
                                                 jmessage["msg"].ToString() + "\r\n";
                    }

                }
                else
                {
                    paymentResult.Success = false;
                    paymentResult.Message = "调用订单处理接口失败！";
                }
            }
            catch
            {
                paymentResult.Success = false;
                paymentResult.Message = "订单处理异常！";
            }
            #endregion

            return paymentResult;
        }

 
    }
}
