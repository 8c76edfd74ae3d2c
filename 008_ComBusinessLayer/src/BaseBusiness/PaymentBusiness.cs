/*
 * Routes point-of-sale payment operations to whichever provider CommBusiness.PaymentPlat names at
 * the moment of the call. CheckPayWay first sorts a scanned code into a payway code. ConvertPayWay
 * then rewrites that code into a provider's own format where the provider needs it. The pay,
 * query, refund, cancel and order-number methods each switch on the platform and hand off to a
 * static provider class. Two provider flags from CommBusiness can take precedence over that switch
 * for matching codes. When a platform lacks an operation, the method returns a PaymentResult with
 * Success false and a message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.WechatPayBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.DtoModels;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Holds no state of its own. Every decision reads the shared CommBusiness settings at call
    /// time, so changing PaymentPlat between two calls changes where the second call goes.
    /// </summary>
    public class PaymentBusiness : IPaymentBusiness
    {

        //通过付款码判断支付方式
        public string CheckPayWay(string PayNum)
        {

            // Stays empty when no rule matches, for example a one-character code or a code
            // starting "99".
            string result = "";


            // The two flag checks run before the prefix switch. PayNum must not be null, because
            // its Length is read before any other test.
            if (CommBusiness.GetYunMingFlag() == "1")
            {
                // With this flag "1", any code longer than 50 characters is classed as
                // Constants.yunming whatever its first two digits are. If both flags are on, this
                // test wins for long codes.
                if(PayNum.Length > 50 || PayNum == Constants.yunming)
                {
                        return Constants.yunming;
                }
            }
            if (CommBusiness.GetChangDaFlag() == "1")
            {
                // Reached only when the first flag is off or the code is 50 characters or shorter.
                // So a 60-character code becomes Constants.cdvip only when the first flag is not
                // "1".
                if (PayNum.Length > 50 || PayNum == Constants.cdvip)
                {
                    return Constants.cdvip;
                }
            }

            // A code of 0 or 1 characters skips the switch and returns "".
            if (PayNum.Length >= 2)
            {

                //银联62
                //微信 13 14 15 10 11 12 
                //支付宝18 25 26 27 28 29 30
                string PayWay = PayNum.Substring(0, 2);
                // Example: "134..." gives prefix "13" and result "03". "28..." gives "04". "62..."
                // gives Constants.PAY_UNIONPAY. Any other prefix leaves result empty.
                switch (PayWay)
                {
                    case "10":
                    case "11":
                    case "12":
                    case "13":
                    case "14":
                    case "15":
                        result = "03";
                        break;
                    case "18":
                    case "25":
                    case "26":
                    case "27":
                    case "28":
                    case "29":
                    case "30":
                        result = "04";
                        break;
                    case "62"://银联
                        {
                            result = Constants.PAY_UNIONPAY;
                            break;
                        }
                }
                

            }
            return result;
        }



        public EnumPaymentPlatForm GetEnumPaymentPlatForm()
        {
            return CommBusiness.PaymentPlat;
        }

        /// <summary>
        /// 根据不同的支付平台,关支付方式代码做三位转换
        /// </summary>
        /// <param name="payway"></param>
        /// <returns></returns>
        public string ConvertPayWay(string payway)
        {
            string result = "";

            // The codes compared here are the values CheckPayWay produces, plus the provider
            // constants.
            switch (CommBusiness.PaymentPlat)
            {
                // For these two platforms, a code that matches none of the branches leaves result
                // empty. For example, "04" becomes "ZFBZF", but an unknown "05" becomes "".
                case EnumPaymentPlatForm.LeShua://乐刷
                case EnumPaymentPlatForm.BYPay:
                {
                    if (payway == "04")
                    {
                        result = "ZFBZF";
                    }
                    else if (payway == "03")
                    {
                        result = "WXZF";
                    }
                    else if (payway == Constants.PAY_UNIONPAY)
                    {
                        result = "UPSMZF";

                    }
                    //金润
                    else if (payway == Constants.PAY_DCPAY)
                    {
                        result = "DCPAY";
                    }
                    //云鸣
                    else if (payway == Constants.yunming)
                    {
                        result = Constants.yunming;
                    }
                    //长达
                    else if (payway == Constants.cdvip)
                    {
                        result = Constants.cdvip;
                    }
                    break;
                }
                    
                // Only three codes map here. For example, "04" becomes "1" and "03" becomes "3".
                // Any other code, including Constants.yunming and Constants.cdvip, returns "".
                case EnumPaymentPlatForm.ShouQianBa:
                {
                    if (payway == "04")
                    {
                        result = "1";
                    }
                    else if (payway == "03")
                    {
                        result = "3";
                    }
                    else if (payway == Constants.PAY_UNIONPAY)
                    {
                        result = "17";

                    }

                    break;

                }
                    
                    
                //其他平台
                default:
                {
                    // Platforms not listed above get the code back unchanged.
                    result = payway; 
                    break;
                }
                    
                    

            }

            return result;
        }

       

        //新增微信刷脸付款接口
        public PaymentResult WXDerectPay(string client_sn, string total_amount, string dynamic_id, string subject)
        {
            Log4NetService.NotesToFile("开始通过刷脸付款码 微信付款");
            PaymentResult PayResult = new PaymentResult();

            // Goes straight to WXPayBusiness whatever PaymentPlat is. subject is not forwarded,
            // and the second CodePay argument is passed empty.
            PayResult = WXPayBusiness.CodePay(client_sn, "", total_amount, dynamic_id);


            return PayResult;
        }
        public PaymentResult VHKPay(int CheckType, string client_sn, string total_amount, string dynamic_id, string subject,string payway)
        {

            PaymentResult PayResult = new PaymentResult();


            // The result depends only on client_sn, total_amount, dynamic_id and the configured
            // CloudPayDevNo, not on PaymentPlat.
            PayResult = CloudQuickPayBusiness.WHKCloudPay(CommBusiness.systemParam.CloudPayDevNo, client_sn, total_amount, dynamic_id, "", 1);


            return PayResult;
        }
        public PaymentResult VHKQuery(int CheckType, string sn, string client_sn)
        {


            PaymentResult PayResult = new PaymentResult();


            // Looks the payment up by client_sn and the configured device number only.
            PayResult = CloudQuickPayBusiness.WHKCloudPayQuery(CommBusiness.systemParam.CloudPayDevNo, client_sn);


            return PayResult;
        }
        public PaymentResult VHKCancel(int CheckType, string sn, string client_sn)
        {

            PaymentResult PayResult = new PaymentResult();


            // Unlike the pay and query calls, cancellation is keyed by sn and client_sn, without
            // the device number.
            PayResult = CloudQuickPayBusiness.WHKCloudPayCancel(sn, client_sn);


            return PayResult;

        }

        public PaymentResult Query(string sn, string client_sn)
        {
            // YMPay and CDVIPPay are not listed here, so they get the Constants.PayFlatError
            // result. YMQuery and CDVIPQueryPayStatus call those providers directly.
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    // LeShua, BYPay and LTFPay query by client_sn alone. ShouQianBa and MLYPay
                    // also take sn.
                    return LeshuaBusiness.PayQuery(client_sn);
                case EnumPaymentPlatForm.ShouQianBa:
                    return ShowQianBaBusiness.Query(sn, client_sn);
                case EnumPaymentPlatForm.MLYPay:
                    return MLYPayBusiness.Query(sn,client_sn);
                case EnumPaymentPlatForm.BYPay:

                    return BYPayBusiness.PayQuery(client_sn);
                case EnumPaymentPlatForm.ICBCJJXF:

                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                //联拓富
                case EnumPaymentPlatForm.LTFPay:
                    return LTFPayBusiness.PayQuery(client_sn);
                default:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = Constants.PayFlatError
                    };
            }

        }


        public PaymentResult YMQuery(string client_sn)
        {
            // Calls the provider regardless of PaymentPlat.
            return YMPayBusiness.PayQuery(client_sn);
        }

        /// <summary>
        /// 撤销云鸣交易
        /// </summary>
        /// <param name="client_sn"></param>
        /// <returns></returns>
        public PaymentResult YMReturnOrder(string client_sn)
        {
            return YMPayBusiness.YMReturnOrder(client_sn);
        }

        /// <summary>
        /// 长达轮询
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public PaymentResult CDVIPQueryPayStatus(string orderId)
        {
            return ChangDaVipPayBusiness.GetPayStatus(orderId);
        }

        /// <summary>
        /// 长达退款
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        public PaymentResult CDVIPRefund(string orderId, decimal price)
        {
            return ChangDaVipPayBusiness.Refund(orderId, price);
        }

        /// <summary>
        /// 长达取消订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public BusunessResult CDVIPCancelPay(string orderId)
        {
            return ChangDaVipPayBusiness.CancelPay(orderId);
        }

        /// <summary>
        /// 预下单
        /// </summary>
        /// <param name="client_sn"></param>
        /// <param name="total_amount"></param>
        /// <returns></returns>
        public PaymentResult Precreate(string client_sn, string total_amount, string subject, string payway)
        {

            // The incoming code is rewritten first, so callers pass CheckPayWay-style codes. For
            // example, "03" reaches LeShua as "WXZF" and ShouQianBa as "3".
            payway = ConvertPayWay(payway);


            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:

                    return LeshuaBusiness.PayQrcode(client_sn, total_amount, payway);
                case EnumPaymentPlatForm.ShouQianBa:

                    return ShowQianBaBusiness.Precreate(client_sn, total_amount, subject, payway);
                case EnumPaymentPlatForm.MLYPay:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                case EnumPaymentPlatForm.BYPay:

                    return BYPayBusiness.PayQrcode(client_sn, total_amount, payway);
                case EnumPaymentPlatForm.ICBCJJXF:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };

                //联拓富
                case EnumPaymentPlatForm.LTFPay:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                default:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = Constants.PayFlatError
                    };
            }

        }
        //无需轮询的预下单
        public PaymentResult PrecreateByCode(string client_sn, string total_amount, string subject, string PayCode)
        {
            // Delegates to Precreate, which treats PayCode as the payway code and converts it
            // there.
            return Precreate(client_sn, total_amount, subject, PayCode);
        }

        public PaymentResult PayBarcode(string client_sn, int _total_amount, 
            string dynamic_id, string subject, string payway,
            ObservableCollection<t_sale_detail_Model> detailList = null,decimal originalamount = 0)
        {
            // The platform providers receive the integer amount as a string, for example 1250
            // becomes "1250". The two flag branches below use originalamount instead.
            string total_amount = _total_amount.ToString();

            // These branches run before the platform switch. A matching payway with its flag set
            // to "1" therefore never reaches the PaymentPlat dispatch.
            if (payway == Constants.yunming && CommBusiness.GetYunMingFlag() == "1")
            {
                
                return ComBusinessLayer.BaseBusiness.WechatPayBusiness.YMPayBusiness.Pay(dynamic_id, originalamount.ToString(),
                    detailList);
            }

            if (payway == Constants.cdvip && CommBusiness.GetChangDaFlag() == "1")
            {
                // detailList must be non-null on this path, since its qty values are summed.
                // decimal.ToInt32 truncates toward zero, so quantities 1.5 and 2 give 3.
                return ComBusinessLayer.BaseBusiness.WechatPayBusiness.ChangDaVipPayBusiness.PayNotice(dynamic_id, originalamount,
                    client_sn, CommBusiness.systemParam.StoreInfo.name, detailList,
                    decimal.ToInt32(detailList.Sum(d => d.qty)));
            }

            // Unlike Precreate, payway is passed to the providers without ConvertPayWay.
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:

                   return LeshuaBusiness.PayBarcode(client_sn, total_amount, dynamic_id,payway,detailList);

                case EnumPaymentPlatForm.ShouQianBa:

                    return ShowQianBaBusiness.Pay(client_sn, total_amount, dynamic_id, subject, payway);
                case EnumPaymentPlatForm.MLYPay:
                    return MLYPayBusiness.Pay(client_sn, total_amount, dynamic_id, detailList);
                case EnumPaymentPlatForm.BYPay:

                    return BYPayBusiness.PayBarcode(client_sn, total_amount, dynamic_id, payway,detailList);
                case EnumPaymentPlatForm.ICBCJJXF:
                    return ICBCJJXFBusiness.Pay(client_sn, total_amount, dynamic_id);
               //联拓富 
                case EnumPaymentPlatForm.LTFPay:
                    return LTFPayBusiness.Pay(client_sn, total_amount, dynamic_id,detailList);
                default:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = Constants.PayFlatError
                    };
            }

        }


        public PaymentResult Refund(string sn, string client_sn, string refund_amount, string paycode,
            string original_total_fee, string terminalsn = "",string terminalkey = "")
        {
            // terminalsn and terminalkey are forwarded only to LeShua and BYPay.
            // original_total_fee goes only to MLYPay and BYPay.
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                   return LeshuaBusiness.Refund(client_sn, sn, refund_amount,terminalsn,terminalkey);
                case EnumPaymentPlatForm.ShouQianBa:
                {
                    // The refund number for this platform is a 14-digit local timestamp in
                    // yyyyMMddHHmmss form. client_sn is not used here.
                    string Return_Order_Number = DateTime.Now.ToString("yyyyMMddHHmmss");

                   return ShowQianBaBusiness.Refund(sn, Return_Order_Number, refund_amount);

                }
                case EnumPaymentPlatForm.MLYPay:
                {
                    
                    // Any paycode other than "03" is sent as 1. For example, "04" and
                    // Constants.PAY_UNIONPAY both become 1.
                    var payway = paycode=="03" ? 3 : 1;//1支付宝 3微信
                    return MLYPayBusiness.Refund(sn, refund_amount,payway,original_total_fee);
                    
                }
                case EnumPaymentPlatForm.BYPay:

                    return BYPayBusiness.Refund(client_sn, sn, refund_amount, original_total_fee, terminalsn, terminalkey);
                case EnumPaymentPlatForm.ICBCJJXF:
                    return ICBCJJXFBusiness.Refund(sn, refund_amount);
                //联拓富退款
                case EnumPaymentPlatForm.LTFPay:
                    return LTFPayBusiness.Refund(client_sn, sn, refund_amount);
                //云鸣退款
                case EnumPaymentPlatForm.YMPay:
                    // The YMPay and CDVIPPay cases report failure here. YMReturnOrder and
                    // CDVIPRefund call those providers directly.
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "暂不支持退款"
                    };
                //长达退款
                case EnumPaymentPlatForm.CDVIPPay:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "暂不支持退款"
                    };
                default:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = Constants.PayFlatError
                    };
            }
        }

        public PaymentResult RefundQuery(string paymentno, string orderno, PaymentResult queryResult)
        {
            // Only LeShua and BYPay perform a refund query, and queryResult is passed to them.
            // Every other platform gets a failed result.
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    return LeshuaBusiness.RefundQuery(paymentno, orderno, queryResult);
                case EnumPaymentPlatForm.ShouQianBa:

                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                case EnumPaymentPlatForm.MLYPay:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                case EnumPaymentPlatForm.BYPay:

                    return BYPayBusiness.RefundQuery(paymentno, orderno, queryResult);
                case EnumPaymentPlatForm.ICBCJJXF:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };

                //联拓富
                case EnumPaymentPlatForm.LTFPay:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                default:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = Constants.PayFlatError
                    };
            }
        }

        //取消接口
        public PaymentResult Cancel(string sn, string client_sn)
        {
            // Only LeShua and BYPay close orders, both by client_sn.
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:


                    return LeshuaBusiness.CloseOrder(client_sn);
                case EnumPaymentPlatForm.ShouQianBa:

                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                case EnumPaymentPlatForm.MLYPay:
                    // MLYPay reports failure with an empty message, unlike the other unsupported
                    // cases.
                    return new PaymentResult
                    {
                        Success = false,
                        Message = ""
                    };
                case EnumPaymentPlatForm.BYPay:
                    return BYPayBusiness.CloseOrder(client_sn);
                case EnumPaymentPlatForm.ICBCJJXF:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                //联拓富
                case EnumPaymentPlatForm.LTFPay:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = "平台未开放此接口"
                    };
                default:
                    return new PaymentResult
                    {
                        Success = false,
                        Message = Constants.PayFlatError
                    };
            }
        }


        /// <summary>
        /// 取得订单号
        /// </summary>
        /// <returns></returns>
        public String GetClientSNNew()
        {
            // The order number comes from the active provider. An unlisted platform yields "".
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:


                    return LeshuaBusiness.GetClientSNNew();
                case EnumPaymentPlatForm.ShouQianBa:

                    return ShowQianBaBusiness.GetClientSNNew();
                case EnumPaymentPlatForm.MLYPay:
                    return MLYPayBusiness.GetClientSNNew();
                case EnumPaymentPlatForm.BYPay:
                    return BYPayBusiness.GetClientSNNew();
                case EnumPaymentPlatForm.ICBCJJXF:
                    return ICBCJJXFBusiness.GetClientSNNew();
                //联拓富
                case EnumPaymentPlatForm.LTFPay:
                    return  LTFPayBusiness.GetClientSNNew();
                default:
                    return "";
            }
        }


        /// <summary>
        /// 取得支付方式
        /// </summary>
        /// <returns></returns>
        public string GetReturnPayWay(string payway)
        {

            // This maps "1" to Alipay and "3" to WeChat, as the MLYPay refund mapping above and
            // ConvertPayWay for ShouQianBa do.
            switch (payway)
            {
                case "1":
                    return Constants.PAY_ALIPAY;
                case "3":
                    return Constants.PAY_WECHAT;
                default:
                    return payway;
            }

        }

        public PaymentResult CCBRefund(string client_sn, string amount)
        {
            // A new CCBWebSocketBusiness is created on each call, and PaymentPlat is not
            // consulted.
            ICCBWebSocketBusiness ccbBuss = new CCBWebSocketBusiness();

            return ccbBuss.ReturnOrder(new CCBReturnOrderParm
                    {
                        amount = Convert.ToDecimal(amount).ToString("0.00"),//两位小数，终端按分计
                        merord = client_sn,
                        trantp = "94",
                    platid = CommBusiness.MachNo
                });
        }

        public int YunQuery(string client_sn)
        {
            // Platforms other than LeShua get the constant 1 without any remote call.
            if (CommBusiness.PaymentPlat == EnumPaymentPlatForm.LeShua)
            {
                return LeshuaBusiness.YunQuery(client_sn);
            }
            else
            {
                return 1;
            }
        }

        //检查是否需要再缓存中将查询的会员写入查表，用于区分乐刷平台和其他的平台
        public bool CheckGetMemberPaymentPlat()
        {
            //链接乐刷的的方法
            if (CommBusiness.PaymentPlat == EnumPaymentPlatForm.LeShua)
            {
                return true;
            }

            //指定的乐刷入网的机构返回也使用此方法
            var inviteList = new List<int> {16669,17071};
            // For BYPay, the result is true only when CommBusiness.GetInviteCode() returns one of
            // the two listed values. Every other platform returns false.
            if (CommBusiness.PaymentPlat == EnumPaymentPlatForm.BYPay)
            {
                if (inviteList.Contains(CommBusiness.GetInviteCode()))
                {
                    return true;
                }
            }
            
            return false;
        }
    }
}
