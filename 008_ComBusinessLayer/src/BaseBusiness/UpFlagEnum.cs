namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 单据上传标记（t_sale_master.upflag）
    /// </summary>
    public enum UpFlagEnum
    {
        /// <summary>
        /// 未上传
        /// </summary>
        NotUp = 0,
        /// <summary>
        /// 已上传
        /// </summary>
        Up = 1
    }
}
