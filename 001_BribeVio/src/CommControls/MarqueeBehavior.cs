/*
 * Declares three marquee modes; Scroll is zero and so the default.
 */
namespace BribeVio.CommControls
{
    public enum MarqueeBehavior
    {
        Scroll,
        Slide,
        Alternate
    }
}
