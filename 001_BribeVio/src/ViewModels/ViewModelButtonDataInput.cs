
/*
 * Declares two delegate types taking a string and returning an int; sharing a signature does not
 * make them interchangeable.
 */
namespace BribeVio.ViewModels
{
    public delegate int DelegateInputDataValuQuery(string data);
    public delegate int DelegateInputDataValueCheck(string data);
}
