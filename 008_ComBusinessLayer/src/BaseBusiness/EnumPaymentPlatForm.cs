/*
 * Payment platform identifiers numbered 0 to 14 without gaps. Nothing is 0, so a
 * default-initialised value means no platform is selected.
 */
namespace ComBusinessLayer.BaseBusiness
{
    public enum EnumPaymentPlatForm
    {
        Nothing = 0,

        ShouQianBa = 1,

        LeShua = 2,
        MLYPay = 3,
        BYPay = 4,
        ICBCJJXF = 5,
        LTFPay = 6,
        YMPay = 7,
        CDVIPPay = 8,
        UnionPayREO = 9,
        JinHuimindUnionPay = 10,
        JinHuimindWeXinAndAliPay = 11,
        JinHuimindZhongHangWeXin = 12,
        WxAndAliPay = 13,
        YINSHANHTLPAY = 14,
    }
}
