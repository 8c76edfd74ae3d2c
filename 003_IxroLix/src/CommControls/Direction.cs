/*
 * Two directions: Left is 0, and therefore the default, and Right is 1.
 */
namespace IxroLix.CommControls
{
	public enum Direction
	{
		Left,
		Right
	}
}
