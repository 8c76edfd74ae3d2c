namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 价签版本
    /// </summary>
    public enum LabelVersion
    {
        /// <summary>
        /// 零售版本
        /// </summary>
        RetailMonopoly = 0,
        /// <summary>
        /// 生鲜蔬果版本
        /// </summary>
        FreshVegetable = 1,
        /// <summary>
        /// 母婴服饰版本
        /// </summary>
        MaternalAndInfantClothing = 2,
    }
}
