/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace minolin
{
    public delegate void UpdateDisplayHandler();
}
