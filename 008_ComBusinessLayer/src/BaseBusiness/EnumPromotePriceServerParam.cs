/*
 * Single key; DigitalDownPromotePrice is 0 here, but 29 in EnumServerParam.
 */
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 参数设置
    /// </summary>
    public enum EnumPromotePriceServerParam
    {
        #region 常用设置
        DigitalDownPromotePrice = 0,
        #endregion
    }
}
