/*
 * Amount-handling modes stored as integers. Values 0 to 9 are contiguous, and SetByAmt uses -1,
 * outside that range.
 */
namespace ComBusinessLayer.BaseBusiness
{
    public enum EnumAmountHandle
    {
        NoHandle = 0,
        RoundToJiao = 1,
        RoundToYun = 2,
        MoFen = 3,
        MoJiao = 4,
        RoundToFiveJiao = 5,
        JinJiao = 6,
        JinYuan = 7,
        MoToFiveJiao = 8,
        MoToFiveYuan = 9,
        SetByAmt = -1
    }
}
