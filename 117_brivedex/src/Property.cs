/*
 * Property keys numbered implicitly from 0, so backlight_level is 0, button_behavior 8 and
 * display_volume_bar_enabled 16; inserting a member shifts every later value.
 */
namespace brivedex
{
    public enum Property
    {
        backlight_level,
        awake_timeout,
        battery_level,
        firmware_version,
        mac_address,
        keybacklight_level,
        wake_on_motion,
        sleeping,
        button_behavior,
        recharage_station_enable,
        textlevelred,
        textlevelgreen,
        textlevelblue,
        checkInInterval_timeout,
        lightSensor_enabled,
        quickSelectRooms,
        display_volume_bar_enabled
    }
}
