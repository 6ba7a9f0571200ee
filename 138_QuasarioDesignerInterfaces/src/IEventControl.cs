/*
 * Describes a control that reports an event item by its integer id and its description through
 * EventItemChanged.
 */
namespace Quasario.Designer.Interfaces
{
    public delegate void EventItemChangedEventHandler(int eventID, string description);

    public interface IEventControl
    {
        event EventItemChangedEventHandler EventItemChanged;
    }
}
