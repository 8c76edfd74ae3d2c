using System;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 云端订货业务单据类型
    /// </summary>
    [Serializable]
    public enum EnumCloudBusinessDocumentsType : byte
    {
        /// <summary>
        /// Underlying type is byte. RequestGoods implicitly becomes 5 and TransferDocument 6, so
        /// inserting a member above them shifts both values.
        /// </summary>
        None = 0,//无

        /// <summary>
        /// 采购入库
        /// </summary>
        PurchaseWarehouse = 1,

        /// <summary>
        /// 采购退货
        /// </summary>
        PurchaseReturn = 2,

        /// <summary>
        /// 批发销售
        /// </summary>
        WholesaleSales = 3,

        /// <summary>
        /// 批发退货
        /// </summary>
        WholesaleReturn = 4,

        /// <summary>
        /// 门店配货（要货）
        /// </summary>
        RequestGoods,

        /// <summary>
        /// 门店调拨

        /// </summary>
        TransferDocument,
    }
}
