/*
 * Declares ElecEnum, an empty class with no members.
 */
namespace Models.DBModels
{
    public class ElecEnum
    {
    }
}
