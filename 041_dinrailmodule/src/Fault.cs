/*
 * Fault status, with a third state for unavailable readings.
 */
namespace din_rail_module
{
    public enum Fault
    {
        NO_FAULT,
        FAULT,
        NOT_AVAILABLE,
    }
}
