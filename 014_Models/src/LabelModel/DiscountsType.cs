/*
 * Three discount pricing modes, numbered 0 to 2, with no aliases.
 */
namespace Models.LabelModel
{
    public enum DiscountsType
    {
        按会员价计算 = 0,

        按特价计算 = 1,

        按促销价计算 = 2
    }
}
