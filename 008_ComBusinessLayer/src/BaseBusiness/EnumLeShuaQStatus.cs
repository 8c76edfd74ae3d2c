namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// The values come from the payment platform's status codes and have gaps (1, 3–5, 7, 9). Do
    /// not renumber them.
    /// </summary>
    public enum EnumLeShuaQStatus
    {
        /// <summary>
        /// 支付中
        /// </summary>
        Paying = 0,
        /// <summary>
        /// 支付成功
        /// </summary>
        PayOK = 2,
        /// <summary>
        /// 订单关闭
        /// </summary>
        OrderClose = 6,
        /// <summary>
        /// 支付失败
        /// </summary>
        PayFail = 8,
        /// <summary>
        /// 退款中
        /// </summary>
        Refunding = 10,
        /// <summary>
        /// 退款成功 
        /// </summary>
        RefundOK = 11,
        /// <summary>
        /// 退款失败
        /// </summary>
        RefundFail = 12
    }
}
