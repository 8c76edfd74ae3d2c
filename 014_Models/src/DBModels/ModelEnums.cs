namespace Models.DBModels
{
    /// <summary>
    /// 预定单配送方式（其余值为送货）
    /// </summary>
    public enum ExpressType
    {
        Factory = 2,
        External = 3
    }

    /// <summary>
    /// 预定单状态
    /// </summary>
    public enum OrderStatus
    {
        New = 0,
        InService = 1,
        Complete = 2
    }

    /// <summary>
    /// 单据状态
    /// </summary>
    public enum DocmentStatus
    {
        YZP = 1
    }

    /// <summary>
    /// 库存调整单据类型
    /// </summary>
    public enum ModifyBillType
    {
        KYD = 1,
        KPD = 2,
        KTD = 3,
        JCDJ = 4
    }

    /// <summary>
    /// 库存调整出库类型
    /// </summary>
    public enum ModifyOutType
    {
        outquit = 1
    }
}

namespace Models.DBModels
{
    /// <summary>
    /// 促销单类型（与促销计算类里的单据类型一致）
    /// </summary>
    public enum PromBillType
    {
        X2X = 5,
        Full2Product = 6,
        Full2Money = 7
    }

    /// <summary>
    /// 上传标志
    /// </summary>
    public enum UpFlagEnum
    {
        NotUp = 0
    }

    /// <summary>
    /// 参数编码（ToString() 即参数 code）
    /// </summary>
    public enum SystemParamEnum
    {
        StockInPrnCurrNums
    }

    /// <summary>
    /// 商城订单状态
    /// </summary>
    public enum MallOrderStatus
    {
        WaitPay = 1,
        WaitSure = 2,
        PaySure = 3,
        ReturnOk = 8
    }

    /// <summary>
    /// 商城订单骑手状态
    /// </summary>
    public enum MallOrderRiderStatus
    {
        RiderCancel = 1,
        Considine = 2
    }

    /// <summary>
    /// 商城订单配送方式
    /// </summary>
    public enum MallOrderDeliveryType
    {
        SenderPS = 2,
        DadaPS = 4
    }

    /// <summary>
    /// 单据价格类型
    /// </summary>
    public enum PriceType
    {
        Retail = 1,
        MemberPrice = 2,
        PromotionalPrice = 3
    }
}
