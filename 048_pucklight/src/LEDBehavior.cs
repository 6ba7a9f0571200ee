/*
 * Lists LED behaviors tied to contact open or closed, load on or off, or unmanaged.
 */
namespace puck_light
{
    public enum LEDBehavior
    {
        CNT_OPEN = 0,
        CNT_CLOSED = 1,
        LOAD_ON = 2,
        LOAD_OFF = 3,
        UNMANAGED = 4
    }
}
