namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 团购类型
    /// </summary>
    public enum EnumTuanGoType
    {
        /// <summary>
        /// 抖音
        /// </summary>
        DouYin = 0,
        /// <summary>
        /// 美团
        /// </summary>
        Meituan = 1,
        /// <summary>
        /// 快手
        /// </summary>
        KuaiShou = 2
    }
}
