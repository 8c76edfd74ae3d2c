namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 
    ///          退货类型
    ///          Initial = 初始化
    ///          sale = 正常交易
    ///          retreat = 退货
    ///          changeproduct = 换货
    ///          stockin = 入库
    ///          kcmodify = 盘点
    ///          pfsell = 批发销售
    ///          shopapply = 门店调拨
    ///          genbooking=订
    ///          mp = 满赠交易
    /// </summary>
    public enum tradetype
    {
        /// <summary>
        /// Initial and sale share the value 0, so a parsed or cast 0 cannot tell them apart, and
        /// ToString on 0 may yield either name.
        /// </summary>
        Initial,
        sale = 0,
        retreat = 1,
        changeproduct = 2,
        stockin = 3,
        kcmodify = 4,
        pfsell = 5,
        shopapply = 6,
        genbooking = 7,
        /// <summary>
        /// There is no member with value 8; casting 8 gives an unnamed tradetype, so stored values
        /// must not be assumed contiguous.
        /// </summary>
        mp = 9,
    };
}
