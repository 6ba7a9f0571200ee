/*
 * Declares enums and delegate signatures shared across the namespace, with no logic of its own.
 */
namespace mimelor
{
    internal enum ControlConnection
    {
        /// <summary>
        /// Starting at 1 makes the sensors number 1, 2 and 3 rather than 0 to 2.
        /// </summary>
        CONTACT_SENSOR_1 = 1,
        CONTACT_SENSOR_2,
        CONTACT_SENSOR_3
    }

    public delegate void EventHandlerProperty(Property prop, object val);

    internal enum EventOffset
    {
        EVENT_ID_BATTERY_LOW,
        EVENT_ID_BATTERY_CRITICAL,
        /// <summary>
        /// The explicit 10 restarts numbering, so the next member is 11 while the first two stay 0
        /// and 1.
        /// </summary>
        EVENT_ID_BATTERY_LOW_PIR = 10,
        EVENT_ID_BATTERY_CRITICAL_PIR
    }

    public enum InputModes
    {
        unknown = -1,
        one_button_latched,
        one_button_momentary,
        two_button_latched,
        two_button_momentary,
        three_button_latched,
        /// <summary>
        /// Jumps to 7 after the modes counted 0 through 4, leaving 5 and 6 without a named mode.
        /// </summary>
        detached = 7
    }

    public enum LinkModes
    {
        Unknown = -1,
        /// <summary>
        /// Following Unknown = -1, Normal is 0, Motor 1 and SPDT 2.
        /// </summary>
        Normal,
        Motor,
        SPDT
    }

    internal enum LocalMode
    {
        LOCALMODE_QUASARIO = 15
    }

    public enum PowerOn
    {
        Restore,
        Open,
        Close
    }

    public enum Property
    {
        network_channel,
        network_gateway,
        firmware_version,
        mac_address,
        parameters,
        status,
        reflash
    }

    public delegate void StatusChangedHandler(bool Contact1, bool Contact2, bool Contact3, string Temperature0, string Temperature1);

    public enum TemperatureScale
    {
        F,
        C
    }

    public enum TrueFalse
    {
        False,
        True
    }
}
