/*
 * Defines two small-change kinds, fixed at 0 and 1.
 */
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 零钱类型
    /// </summary>
    public enum SmallChangeType
    {
        SmallChangeSave = 0,
        SmallChangePay = 1,
    };
}
