/*
 * Shared vocabulary for the keypad proxy: delegate signatures for change notifications, plus enums
 * naming commands, conditions, button events and behaviors. The enums hold no logic, and their
 * values follow declaration order unless set explicitly.
 */
using System.Diagnostics;
using Quasario;

namespace keypad_proxy
{
    public delegate void TrackModeChangedEvent();

    public delegate void PropertyButtonsChangedEvent(int btnNum);

    public enum Command
    {
        KEYPAD_ALL_BUTTON_COLOR,
        KEYPAD_BUTTON_ON_COLOR,
        KEYPAD_BUTTON_CURR_COLOR,
        KEYPAD_BUTTON_OFF_COLOR,
        PUSH_BUTTON,
        RELEASE_BUTTON,
        CLICK_BUTTON,
        DOUBLE_CLICK_BUTTON,
        TRIPLE_CLICK_BUTTON,
    }

    enum Conditional
    {
        BUTTON_PRESSED,
        BUTTON_RELEASED,
        BUTTON_COLOR,
        BUTTON_NOT_COLOR,
        BUTTON_USING_ON_COLOR,
        BUTTON_USING_OFF_COLOR,
    }

    public enum ButtonEvents
    {
        RELEASE,
        PUSH,
        SINGLE_CLICK,
        DOUBLE_CLICK,
        TRIPLE_CLICK,
    }

    /// <summary>
    /// Members follow ButtonEvents' order, so both run RELEASE=0 through TRIPLE=4, and a cast maps
    /// each entry to its same-position counterpart.
    /// </summary>
    public enum ButtonAction
    {
        RELEASE,
        PUSH,
        CLICK,
        DOUBLE,
        TRIPLE,
    }

    enum LEDBehaviors
    {
        FOLLOW_BOUND_DEV,
        FOLLOW_LOAD,
        PUSH_RELEASE,
        /// <summary>
        /// FOLLOW_LOAD_1 shares the value 1 with FOLLOW_LOAD, so the two compare equal;
        /// FOLLOW_LOAD_2 jumps to 11.
        /// </summary>
        FOLLOW_LOAD_1 = 1,
        FOLLOW_LOAD_2 = 11,
    }

    enum BtnBehaviors
    {
        LOAD_ON,
        LOAD_OFF,
        LOAD_TOGGLE,
        GENERIC,
        /// <summary>
        /// Starts the second-load group at 16, giving LOAD2_ON=16, LOAD2_OFF=17 and
        /// LOAD2_TOGGLE=18, apart from the first-load values 0 to 2.
        /// </summary>
        LOAD2_ON = 16,
        LOAD2_OFF,
        LOAD2_TOGGLE
    }

    public enum UpDownBehavior
    {
        REGULAR,
        TRACK_PREV,
        CONTROL_LOAD1,
        TRACK_PREV_AUTOBIND,
        CONTROL_LOAD2,
    }

    public enum EngravingLanguage 
    {
        Unknown = 0,
        English = 1,
        Chinese = 2
    }
}
