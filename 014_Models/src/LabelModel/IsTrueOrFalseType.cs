/*
 * A yes/no choice in which 否 is 0, so an unassigned value reads 否.
 */
namespace Models.LabelModel
{
    public enum IsTrueOrFalseType
    {
        否 = 0,

        是 = 1
    }
}
