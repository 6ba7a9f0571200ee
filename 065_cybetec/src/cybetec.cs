/*
 * Declares one parameterless delegate type that returns nothing.
 */
namespace cybetec
{
    /// <summary>
    /// Handlers get no arguments, so they must read any changed state themselves.
    /// </summary>
    public delegate void ManagedListChanged();
}
