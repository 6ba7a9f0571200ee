// The command, conditional and event numbers the driver registers its lists under, and the
// delegates of its events and of the control page's setting entries.
namespace blindV2
{
    enum Command
    {
        BLINDS_OPEN,
        BLINDS_CLOSE,
        BLINDS_STOP,
        BLINDS_TOGGLE,
        BLINDS_GOTO_PRESET,
        BLINDS_GOTO_LEVEL,
        LOUVERS_OPEN,
        LOUVERS_CLOSE,
        LOUVERS_STOP,
        LOUVERS_TOGGLE,
        LOUVERS_GOTO_PRESET,
        LOUVERS_GOTO_LEVEL
    }

    enum Conditional
    {
        BLINDS_OPEN,
        BLINDS_CLOSED,
        BLINDS_LEVEL,
        BLINDS_AT_PRESET,
        LOUVERS_OPEN,
        LOUVERS_CLOSED,
        LOUVERS_LEVEL,
        LOUVERS_AT_PRESET
    }

    enum Event
    {
        BLINDS_OPEN = 1,
        BLINDS_CLOSE,
        BLINDS_STOP,
        BLINDS_LEVEL_CHANGED,
        BLINDS_PRESET_CHANGED,
        LOUVERS_OPEN,
        LOUVERS_CLOSE,
        LOUVERS_STOP,
        LOUVERS_LEVEL_CHANGED,
        LOUVERS_PRESET_CHANGED
    }

    public delegate void EventHandlerConfigurationChanged();

    public delegate void EventHandlerPositionChanged();

    /// <summary>
    /// A setting of the control page's lists: the driver method it runs, with its number (a preset,
    /// or unused).
    /// </summary>
    public delegate void BlindsSettingRoutine(int param);
}
