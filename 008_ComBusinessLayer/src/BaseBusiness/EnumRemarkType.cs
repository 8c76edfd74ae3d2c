/*
 * Remark kinds. The only member, DetailRemark, has the value 1, not 0.
 */
namespace ComBusinessLayer.BaseBusiness
{
    public enum EnumRemarkType
    {
        /// <summary>
        /// 明细备注1-9
        /// </summary>
        DetailRemark = 1,

    }
}
