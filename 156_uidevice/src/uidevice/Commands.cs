/*
 * Declares three enums naming the commands, conditions and numbered events used with the UI
 * device.
 */
namespace uidevice
{
    /// <summary>
    /// Members take implicit values counting up from 0 in declaration order, so inserting or
    /// reordering one shifts every later value.
    /// </summary>
    internal enum Command
    {
        SET_BRIGHTNESS, 
        SET_ADAPTIVE_BRIGHTNESS,
        SET_SUSPEND_TIMEOUT,
        SET_BACKLIGHT_TIMEOUT, 
        SET_VIRTUAL_BUTTON_COUNT,
        SET_VIRTUAL_BUTTON_NAME,
        NAVSTATE_SET,
        SHOW_POPUP,
        HIDE_POPUP,
        SET_STATUS,
        CLEAR_STATUS,
        NAV_BOOKMARK_FIRED,
        SET_SCREENSAVER_MODE,
        SET_SCREENSAVER_START_TIME,
        SCREENSAVER_ENTER,
        SCREENSAVER_EXIT
    }

    internal enum Conditional
    {
        ADAPTIVE_BRIGHTNESS_IS_ENABLED,
        ADAPTIVE_BRIGHTNESS_IS_DISABLED, 
        BRIGHTNESS,
        SENSOR_SENSING,
        SENSOR_NOT_SENSING
    }

    // think of these as being "sent" from the control TO the AppServer
    internal enum Event
    {
        BRIGHTNESS_CHANGED = 1,
        /// <summary>
        /// Bases sit 1000 apart, so an offset added to one stays below the next base only while it
        /// is under 1000.
        /// </summary>
        PHYSICAL_BUTTON_PRESSED_BASE = 1000,
        PHYSICAL_BUTTON_RELEASED_BASE = 2000,
        VIRTUAL_BUTTON_PRESSED_BASE = 3000,
        VIRTUAL_BUTTON_RELEASED_BASE = 4000,
        SENSOR_START_BASE = 5000,
        SENSOR_END_BASE = 6000
    }
}
