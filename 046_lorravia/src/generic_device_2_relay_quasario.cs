/*
 * Declares two delegate types and three enums for device properties, power state and settling
 * time; every enum member has an explicit integer value, numbered from zero without gaps.
 */
using Microsoft.Win32.SafeHandles;

namespace lorravia
{
    /// <summary>
    /// The value arrives as object, so a handler must cast it per property.
    /// </summary>
    public delegate void EventHandlerProperty(Property prop, object val);

    public enum PowerState : int
    {
        OFF = 0,
        ON = 1,
        /// <summary>
        /// A third state beyond on and off, so power state is not boolean.
        /// </summary>
        UNLEARNED = 2,
    }

    internal delegate string GetPropertiesEventHandler();

    public enum Property : int
    {
        firmware_version = 0,
        mac_address = 1,
        led_state = 2,
        relay_1_state = 3,
        relay_2_state = 4,
        hold_ramp_rate_up_1 = 5,
        hold_ramp_rate_down_1 = 6,
        hold_ramp_rate_up_2 = 7,
        hold_ramp_rate_down_2 = 8,
        online = 9,
        bound_1_state = 10,
        bound_2_state = 11,
        device_1_state = 12,
        device_2_state = 13,
        settling_1_time = 14,
        settling_2_time = 15,
    }

    public enum SettlingTime : int
    {
        FAST = 0,
        MEDIUM = 1,
        SLOW = 2,
    }
}
