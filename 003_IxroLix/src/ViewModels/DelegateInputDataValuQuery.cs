/*
 * Declares a delegate type that takes a string and returns an int.
 */
namespace IxroLix.ViewModels
{
	public delegate int DelegateInputDataValuQuery(string data);
}
