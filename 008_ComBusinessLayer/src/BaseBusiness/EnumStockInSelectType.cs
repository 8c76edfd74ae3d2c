namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 选择商品单据类型
    /// </summary>
    public enum EnumStockInSelectType
    {
        /// <summary>
        /// 采购入库
        /// </summary>
        StockIn = 0,
        /// <summary>
        /// 采购订单
        /// </summary>
        Order = 1,
    }
}
