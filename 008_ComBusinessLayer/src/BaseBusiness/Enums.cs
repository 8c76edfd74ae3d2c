namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 促销单（t_mp_pt_master）字段取值
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// 满额类型 fulltype：1 按金额，5 按数量
        /// </summary>
        public enum FullCountType
        {
            FullMoney = 1,
            FullQty = 5
        }

        /// <summary>
        /// 活动范围 itemtype：0 商品，1 类别，2 品牌，3 整单，4 供应商
        /// </summary>
        public enum FullActiveType
        {
            Product = 0,
            ProductType = 1,
            Brand = 2,
            All = 3,
            Vendor = 4
        }

        /// <summary>
        /// repeatpresent：1 按倍数累计赠送
        /// </summary>
        public enum MixedType
        {
            NotMixed = 0,
            Mixed = 1
        }

        /// <summary>
        /// 明细 presentflag：1 赠品
        /// </summary>
        public enum PresentState
        {
            Normal = 0,
            Present = 1
        }
    }
}
