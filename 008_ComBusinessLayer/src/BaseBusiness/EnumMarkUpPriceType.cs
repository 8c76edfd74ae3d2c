namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 加价方式
    /// </summary>
    public enum EnumMarkUpPriceType
    {
        /// <summary>
        /// 按进价
        /// </summary>
        InPrice = 0,
        /// <summary>
        /// 按售价
        /// </summary>
        SellPrice = 1,
        /// <summary>
        /// 按批发价
        /// </summary>
        PfPrice = 2,
        /// <summary>
        /// 按会员价
        /// </summary>
        MPrice = 3
    }
}
