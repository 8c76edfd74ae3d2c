using System.ComponentModel;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 业务类型
    /// </summary>
    public enum EnumLabelBusinessType
    {
        /// <summary>
        /// 采购入库单
        /// </summary>
        [Description("采购入库单")]
        ProcurementWarehousing=0,
        /// <summary>
        /// 门店调价单
        /// </summary>
        [Description("门店调价单")]
        StorePriceAdjustment=1,
        /// <summary>
        /// 促销调价单
        /// </summary>
        [Description("促销调价单")]
        PromotionalPricing=2,
        /// <summary>
        /// 促销特价单
        /// </summary>
        [Description("促销特价单")]
        SpecialOffer=3,
        /// <summary>
        /// 促销到期商品 
        /// </summary>
        [Description("促销到期商品")]
        PromotionExpiredProduct=4,
        /// <summary>
        /// 门店调拨单
        /// </summary>
        [Description("门店调拨单")]
        StoresAllocating=5,
        /// <summary>
        /// 批发销售单
        /// </summary>
        [Description("批发销售单")]
        WholesaleSales=6,
        /// <summary>
        /// 文档导入
        /// </summary>
        [Description("文档导入")]
        ImportDocuments=7,
        /// <summary>
        /// 预盘单
        /// </summary>
        [Description("预盘单")]
        InventorySheet=8,
        /// <summary>
        /// 礼券销售单
        /// </summary>
        [Description("礼券销售单")]
        FavourableSheet=9,
        /// <summary>
        /// 蛋糕单（打印列表的列标记：该业务不显示此列）
        /// </summary>
        [Description("蛋糕单")]
        checkCake=10,
        /// <summary>
        /// 全部业务（打印列表的列标记：所有业务都显示此列）
        /// </summary>
        [Description("全部")]
        checkAll=11,
    }
}
