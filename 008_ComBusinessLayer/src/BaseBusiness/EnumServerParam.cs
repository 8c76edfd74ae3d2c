/*
 * Keys for server-side settings, numbered 0 to 55 without gaps in declaration order, so each
 * name's integer equals its position. A cast or stored value carries the integer, not the name, so
 * inserting or renumbering a member changes which setting an existing number maps to.
 */
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 参数设置
    /// </summary>
    public enum EnumServerParam
    {
        #region 常用设置
        AmountHandleType = 0,
        AmountHandle = 1,
        TurnWorkMoney = 2,
        RetLessHundred = 3,
        PayAllMoney = 4,
        CardPayAllMoney = 5,
        MemberDisByDiscount = 6,
        SystemAutoAccumCount = 7,
        MustInputSalerName = 8,
        VipPrivateProtect = 9,
        ForbitMinForm = 10,
        EnableRapidArchiving = 11,
        HandOverReLogin = 12,
        OpenDutyFunc = 13,
        VipNotInputNo = 14,
        UseHotSaleProduct = 15,
        DigitalScaleBarSelType = 16,
        DigitalScaleBarCodeId = 17,
        DigitalScalePricePrecision = 18,
        DigitalScaleAmountPrecision = 19,
        DigitalScaleNumsPrecision = 20,
        DigitalScaleWeightPrecision = 21,
        WXMemberCodeAutoPay = 22,
        PresentItemInDuct = 23,
        ColorSizeScreen = 24,
        PackagedGoodsFlag = 25,
        QuantityHandOver = 26,
        RegisterBillRemark = 27,
        OnlinePayNotRemoveZero = 28,
        /// <summary>
        /// Shares its name with EnumPromotePriceServerParam.DigitalDownPromotePrice, but that
        /// member is 0, so casting between the two enums by value does not keep the name.
        /// </summary>
        DigitalDownPromotePrice = 29,
        IntegralPoint = 30,
        VipPassword = 31,
        ProductExceedingInPrice = 32,
        BillnoRule = 33,
        NotPopUpMemberPay = 34,
        OptimizeAddGoodsSpeed = 35,
        barcodeFuzzyQuery = 36,
        ScanRepeatBarcodeTips = 37,
        ElecBarCodeNotCalcMPrice = 38,
        SellProductPriceZeroUsed = 39,
        FavUseCountByMinAmt = 40,
        NotShowTotal = 41,
        ScanFirstByBarcode = 42,
        SingleSelectFullProm = 43,
        AskPrintRecepitFlag = 44,
        QueryMemberByWechatPayCode = 45,
        GetPromotionPriceByBill = 46,
        DisallowCheckoutExitWithPend = 47,
        WechatTicketFlag = 48,
        OpenDutyInputSales = 49,
        TurnWorkMoneyPrnPayList = 50,
        VipMobileSearchWithVipNo = 51,
        MemberPayByWechatBarCode = 52,
        SystemScanVoiceTipPrice = 53,
        VipPointCashFullSet = 54,
        /// <summary>
        /// Last and highest key, 55. It has no trailing comma, so a member added after it needs one
        /// here.
        /// </summary>
        AutoPromotionFlag = 55
        #endregion
    }
}
