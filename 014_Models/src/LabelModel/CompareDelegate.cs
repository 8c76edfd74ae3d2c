/*
 * Declares a generic predicate type that compares x with y and returns a bool.
 */
namespace Models.LabelModel
{
    public delegate bool CompareDelegate<T>(T x, T y);
}
