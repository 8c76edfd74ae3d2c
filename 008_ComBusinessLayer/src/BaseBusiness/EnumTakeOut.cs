/*
 * Takeout platform codes. The values are sparse: no member uses 3 or 4.
 */
namespace ComBusinessLayer.BaseBusiness
{
    public enum EnumTakeOut
    {
        Elm = 1,
        Meituan = 2,
        JDDJ = 5
    }
}
