/*
 * Display modes numbered 0 to 4, backed by uint, not int.
 */
namespace ComBusinessLayer.BaseBusiness
{
    public enum DisplayInfoType : uint
    {
        Dark = 0,
        Price = 1,
        Total = 2,
        Payment = 3,
        Change = 4
    }
}
