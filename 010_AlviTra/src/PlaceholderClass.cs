/*
 * Empty public class that holds no members and does nothing.
 */
namespace AlviTra
{
    public class PlaceholderClass
    {
    }
}
