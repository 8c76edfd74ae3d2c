/*
 * Three behaviours valued 0 to 2; Scroll, at 0, is the default.
 */
namespace IxroLix.CommControls
{
	public enum MarqueeBehavior
	{
		Scroll,
		Slide,
		Alternate
	}
}
