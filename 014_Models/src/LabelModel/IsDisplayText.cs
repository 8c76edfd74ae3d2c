/*
 * A yes/no choice in which 是 is 0, the opposite of IsTrueOrFalseType.
 */
namespace Models.LabelModel
{
    public enum IsDisplayText
    {
        是 = 0,

        否 = 1
    }
}
