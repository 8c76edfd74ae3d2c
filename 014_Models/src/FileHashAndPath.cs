/*
 * Declares a callback type that takes no parameters and returns nothing.
 */
namespace Models
{
    public delegate void AiProcessEventFunc();
}
