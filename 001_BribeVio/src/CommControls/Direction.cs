/*
 * Declares two directions; Left is zero and so the default value.
 */
namespace BribeVio.CommControls
{
    public enum Direction
    {
        Left,
        Right
    }
}
