namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 库存变动单据类型
    /// </summary>
    public enum EnumKCBillType
    {
        /// <summary>
        /// 修改
        /// </summary>
        Modify = 0,
        /// <summary>
        /// 调整
        /// </summary>
        Adjust = 1
    }
}
