/*
 * Carries the outcome of the pay, query, refund and cancel operations in PaymentBusiness. Most
 * members are plain public fields.
 */
using System;

namespace ComBusinessLayer.BaseBusiness
{
    public class PaymentResult
    {
        /// <summary>
        /// The unsupported-operation branches set only Success and Message, so every other field
        /// keeps its default.
        /// </summary>
        public bool Success;
        public String PaymentNo;
        public string OrderNo;

        public string Message;

        public object ResultDetails;

        public String Status;

        public string OrderStatus;

        /// <summary>
        /// Numeric status that defaults to 0, kept separate from the string Status and OrderStatus.
        /// </summary>
        public int LeShuaOrderStatus;
        public String QrCode;

        public String PayWay;


        public String ClientSN;

        public string ResultCode;
        public String Amount;
        /// <summary>
        /// 直冲用到的流水号
        /// </summary>
        public String transRecId = "";

        /// <summary>
        /// 人脸付款正元接口用到的支付二维码
        /// </summary>
        public String ZhengYuanQrCode = "";

        /// <summary>
        /// 人脸付款正元接口用到的支付方式 1支付宝 2微信
        /// </summary>
        public String transSource = "";

        public String RefundOrderNo;

        /// <summary>
        /// ErrorCode and ClientSNCheck start as empty strings, while string fields without
        /// initializers start null.
        /// </summary>
        public string ErrorCode = "";
        public string ClientSNCheck = "";
        /// <summary>
        /// These flags default to false until a provider sets them.
        /// </summary>
        public bool IsException;
        public bool IsWebException;

        public bool IsConnectServerFail;

        //交易类型 0 离线交易 1 线上交易
        public string TradeType = "1";

        /// <summary>
        /// The member and discount values are auto-properties, unlike the surrounding fields. The
        /// decimals default to 0.
        /// </summary>
        public decimal discountAmount { get; set; }

        public string memberId { get; set; }

        public string memberCardNo { get; set; }

        public string memberName { get; set; }

        public decimal memberBalance { get; set; }

        public string merchant_id { get; set; }

        public string terminalsn { get; set; }

        public string terminalkey { get; set; }

        public string MerchantRefundId;


        public string wx_transaction_id;

        public string wx_merchant_id;

        public string wx_sub_merchant_id;

        public string wx_openid;




    }
}
