namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// None (0) is the default for an unrecognised scan. The other values name the kind of code
    /// that was read.
    /// </summary>
    public enum EnumBarcode
    {
        /// <summary>
        ///未知 
        /// </summary>
        None = 0,
        /// <summary>
        ///商品条码 
        /// </summary>
        BarCode = 1,
        /// <summary>
        ///商品编码
        /// </summary>
        ProductCode = 2,
        /// <summary>
        ///付款码 
        /// </summary>
        PayCode = 3,
        /// <summary>
        ///微信会员码 
        /// </summary>
        WXMemberCode = 4,
        /// <summary>
        /// 超AI付款码
        /// </summary>
        ChaoAIPayCode = 5
    }
}
