/*
 * Declares shared types for the namespace: a Property enum of device settings and states, a
 * callback pairing a Property with an untyped value, a string-returning callback, and a
 * four-member LedColor enum.
 */
using System;
using System.Windows.Forms;

namespace light_ip_quasario
{
    /// <summary>
    /// The value arrives as object, so a handler must cast it to suit the reported Property.
    /// </summary>
    public delegate void EventHandlerProperty(Property prop, object val);

    public enum Property
    {
        top_led_on,
        top_led_off,
        bottom_led_on,
        bottom_led_off,
        top_led_link,
        bottom_led_link,
        button_attached,
        led_attached,
        hold_ramp_rate_up,
        hold_ramp_rate_down,
        online,
        firmware_version,
        mac_address,
        max_level,
        min_level,
        start_level,
        start_rate,
        show_load_profile,
        use_240v
    };
    internal delegate String GetPropertiesEventHandler();

    /// <summary>
    /// Mirrors the top and bottom LED on/off members of Property, but as a separate enum type that
    /// needs explicit conversion.
    /// </summary>
    enum LedColor 
    { 
        top_on,
        top_off,
        bottom_on,
        bottom_off
    }
}
