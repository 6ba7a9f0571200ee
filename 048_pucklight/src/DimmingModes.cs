/*
 * Lists dimming modes: automatic detection, forward phase or reverse phase.
 */
namespace puck_light
{
    public enum DimmingModes
    {
        AUTO_DETECT = 0,
        FORWARD_PHASE = 1,
        REVERSE_PHASE = 2
    }
}
