/*
 * Defines how a button behaves, its on/off state and property selectors, and the ButtonInfo record
 * holding one button's name, colors, state and flags.
 */
namespace puck_light
{
    public enum ButtonBehavior
    {
        LOAD_ON = 0,
        LOAD_OFF = 1,
        TOGGLE = 2,
        GENERIC = 3,
        LATCH_TOGGLE = 4,
        LATCH_GENERIC = 5
    }

    /// <summary>
    /// Every value except BUTTON_NUMBER matches one ButtonInfo field, for example LED_MANAGED
    /// selects locallyManaged.
    /// </summary>
    public enum ButtonProperties
    {
        BUTTON_NUMBER = 0,
        NAME = 1,
        LED_MANAGED = 2,
        LED_ON_COLOR = 3,
        LED_OFF_COLOR = 4,
        LED_CUR_COLOR = 5,
        CURRENT_STATE = 6,
        FOLLOW_BOUND_COLOR = 7,
        CONTROL_BOUND = 8,
        BEHAVIOR = 9
    }

    public enum ButtonState
    {
        OFF = 0,
        ON = 1
    }

    public struct ButtonInfo
    {
        public string name;
        public string onColor;
        public string offColor;
        public string CurColor;
        public ButtonState currentlyOn;
        public bool locallyManaged;
        public bool FollowBoundColor;
        public bool IsControlBound;
        /// <summary>
        /// Only the TOGGLE and GENERIC behaviors have latching variants.
        /// </summary>
        public ButtonBehavior behavior;
    }
}
