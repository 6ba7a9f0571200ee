/*
 * Declares Int32-backed codes for commands, events and properties, plus delegate signatures for
 * property-value callbacks and for returning properties as a string.
 */
using System;

namespace quasario_10button_keypad
{
    public enum Command : Int32
    {
        SET_BACKLIGHT = 0,
        NOTIFY = 1,
    }
    public enum Event : Int32
    {
        /// <summary>
        /// Codes start at 1, so a default Event value of 0 matches no named member.
        /// </summary>
        BUB_PRESSED = 1,
        BUB_RELEASED = 2,
    }
    public delegate void EventHandlerProperty(Property prop, object val);
    internal delegate String GetPropertiesEventHandler();
    public enum Property : Int32
    {
        encoder_direction = 0,
        ticks_onoff = 1,
        backlight_level = 2,
        sleep_level = 3,
        sleep_timeout = 4,
        firmware_version = 5,
        mac_address = 6,

    }

}
