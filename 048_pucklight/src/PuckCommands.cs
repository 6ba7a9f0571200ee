/*
 * Defines the puck's command, event, conditional and property codes, plus indexes for the four
 * virtual button colors, each with an explicit number that stays fixed if members are reordered.
 */
namespace puck_light
{
    /// <summary>
    /// Press, release and click each come in CNT and BTN forms, and each SET_ALL_ color command
    /// mirrors a single-target SET_ command.
    /// </summary>
    public enum PuckCommands
    {
        PRESS_CNT = 0,
        RELEASE_CNT = 1,
        CLICK_CNT = 2,
        PRESS_BTN = 3,
        RELEASE_BTN = 4,
        CLICK_BTN = 5,
        TURN_LED_ON = 6,
        TURN_LED_OFF = 7,
        SET_ON_COLOR = 8,
        SET_OFF_COLOR = 9,
        SET_CUR_COLOR = 10,
        SET_ALL_ON_COLOR = 11,
        SET_ALL_OFF_COLOR = 12,
        SET_ALL_CUR_COLOR = 13
    }

    /// <summary>
    /// LEVEL_CHANGED is the only event that is not a press, release or click count.
    /// </summary>
    public enum PuckEvents
    {
        RELEASED = 0,
        PRESSED = 1,
        SINGLE_CLICK = 2,
        DOUBLE_CLICK = 3,
        TRIPLE_CLICK = 4,
        LEVEL_CHANGED = 5
    }

    public enum PuckConditionals
    {
        ON = 0,
        OFF = 1,
        COLOR_EQUAL = 2,
        COLOR_NOT_EQUAL = 3
    }

    public enum PuckProperties
    {
        NUM_BUTTONS = 0,
        BACKLIGHT_COLOR = 1,
        MIN_BACKLIGHT_LVL = 2,
        MAX_BACKLIGHT_LVL = 3,
        CONTACT_STATUS = 4,
        BUTTON_STATUS = 5,
        SELECTED_BUTTON = 6,
        SELECTED_VIRTUAL_BUTTON = 7,
        START_ON_CHANGED = 8,
        START_TIME_CHANGED = 9,
        DIMMING_MODE = 10,
        HOLD_RAMP_RATE_UP = 11,
        HOLD_RAMP_RATE_DOWN = 12,
        MIN_ON_CHANGED = 13,
        MAX_ON_CHANGED = 14,
        MINUTES_ON = 15,
        MINUTES_ON_TODAY = 16,
        MINUTES_OFF = 17,
        CURRENT_POWER = 18,
        ENERGY_USED = 19,
        ENERGY_USED_TODAY = 20,
        FAULT_DETECTED = 21,
        VIRTUAL_COLOR = 22,
        /// <summary>
        /// These four follow VirtualButtonColors order, so subtracting 23 gives its index:
        /// BOTTOM_ON_COLOR is 25, and 25 minus 23 is 2, which is BOTTOM_ON.
        /// </summary>
        TOP_ON_COLOR = 23,
        TOP_OFF_COLOR = 24,
        BOTTOM_ON_COLOR = 25,
        BOTTOM_OFF_COLOR = 26,
        Error = 27,
        firmware_version = 28,
        aux_firmware_version = 29,
        mac_address = 30
    }

    public enum VirtualButtonColors
    {
        TOP_ON = 0,
        TOP_OFF = 1,
        BOTTOM_ON = 2,
        BOTTOM_OFF = 3
    }
}
