// Stand-in for the blind event indexes: EventsControl indexes m_driver.Events by these, so each value is
// that event's position in the Driver constructor's Events list.
namespace blind
{
    enum BlindControl
    {
        evOpened = 0,
        evFullyOpened,
        evFullyClosed,
        evStops,
        evMoving,
        evLevelChanged,
        evLevelTargetChanged,
        evStartOpening,
        evStartClosing
    }
}
