namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Default (0) means no monitored action. The other values identify the operation being logged,
    /// so do not renumber them.
    /// </summary>
    public enum EnumMonitroType
    {
        Default = 0,
        /// <summary>
        /// 改价
        /// </summary>
        ProdChangePrice = 1,
        /// <summary>
        /// 删除
        /// </summary>
        ProdDelete = 2,
        /// <summary>
        /// 退货
        /// </summary>
        Refund = 3,
        /// <summary>
        /// 整单折扣
        /// </summary>
        BillDiscount = 4,
        /// <summary>
        /// 删除购物车
        /// </summary>
        BillDelete = 5,
        /// <summary>
        /// 赠送
        /// </summary>
        ProdPresent = 6,
        /// <summary>
        /// 挂单
        /// </summary>
        BillRegister = 7,
        /// <summary>
        /// 删除挂单
        /// </summary>
        DeleteRegister = 8,
        /// <summary>
        /// 信用卡支付
        /// </summary>
        ConsumeMachinePay = 9,
        /// <summary>
        /// 减少数量
        /// </summary>
        DecQty = 10,
        /// <summary>
        /// 手动抹零
        /// </summary>
        HandRemoveAmount = 11

    }
}
