// The state and event numbers the pages index the driver's States and Events with (the same
// numbers as RelayState and Event).
namespace talvonor
{
    enum State
    {
        OPEN = 1,
        CLOSED = 2
    }
    enum EventType
    {
        OPENED = 1,
        CLOSED = 2
    }
}
