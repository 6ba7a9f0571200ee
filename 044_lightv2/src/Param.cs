// The parameter and reply element names the light proxy's commands and requests use
// (LightBrightness, the pages), by their enum names.
namespace light_v2
{
    /// <summary>
    /// Used only by name (ToString or string concatenation), never by number.
    /// </summary>
    public enum Param
    {
        // Command parameters.
        RATE,
        LEVEL,
        TIME,
        LIGHT_BRIGHTNESS_RATE_DEFAULT,
        LIGHT_BRIGHTNESS_TARGET_LEVEL,
        LIGHT_BRIGHTNESS_TARGET_PRESET_ID,
        // The parameters of a C4TYPE_COMMAND request (preset add, modify, remove, binding).
        C4TYPE_COMMAND,
        C4TYPE_NAME,
        ACTION,
        PRESET_ID,
        PRESET_NAME,
        PRESET_TYPE,
        PRESET_LEVEL,
        PRESET_BINDING_ID,
        PRESET_BUTTON_ACTION,
        PRESET_ACTIVE_COLOR,
        PRESET_INACTIVE_COLOR,
        // Elements of the driver's replies and notifications.
        presetId,
        rate,
        light_brightness_current,
        light_brightness_target,
        brightness_level_target,
        brightness_level_estimated,
        brightness_estimated_time_remaining,
    }
}
