using Quasario.Common;
using System.Windows.Forms;

namespace puck_keypad
{
    /// <summary>
    /// Per-button settings and live LED state; a struct, so it is copied on assignment and edits to
    /// a copy do not reach the stored button.
    /// </summary>
    public struct ButtonInfo
    {
        public string name;
        public string onColor;
        public string offColor;
        public string CurColor;
        /// <summary>
        /// Holds ON or OFF from ButtonState despite the name suggesting a bool.
        /// </summary>
        public ButtonState currentlyOn;
        public bool FollowBoundColor;
        public bool IsControlBound;
        public ButtonBehavior behavior;
    }

    /// <summary>
    /// Member order sets the underlying integers 0 to 3; reordering changes any stored or
    /// transmitted value.
    /// </summary>
    public enum ButtonBehavior
    {
        LOAD_ON,
        LOAD_OFF,
        TOGGLE,
        GENERIC
    }

    /// <summary>
    /// Property keys for auxiliary contacts, paralleling ButtonProperties for buttons.
    /// </summary>
    public enum ContactProperties
    {
        CONTACT_NUMBER,
        AUX_BEHAVIOR,
        AUX_LEDS
    }

    public enum LEDBehavior
    {
        CNT_OPEN,   //LED will turn off when the switch is open and on when it is closed. If it is bound to a load, that load will follow this LED.
        CNT_CLOSED, //LED will turn on when the switch is open and off when it is closed. If it is bound to a load, that load will opposite follow this LED.
        LOAD_ON,    //LED will turn on when the load is on and off when the load is off.  Switches will use the same logic the main switch does
        LOAD_OFF    //LED will turn on when the load is off and off when the load is on.
    }

    /// <summary>
    /// Contact settings pair a press behaviour with how its LED tracks the contact or load.
    /// </summary>
    public struct ContactInfo
    {
        public ButtonBehavior behavior;
        public LEDBehavior led;
    }

    /// <summary>
    /// Keys for per-button properties; their integer values follow declaration order, so append
    /// rather than insert.
    /// </summary>
    public enum ButtonProperties
    {
        BUTTON_NUMBER,
        NAME,
        LED_MANAGED,
        LED_ON_COLOR,
        LED_OFF_COLOR,
        LED_CUR_COLOR,
        CURRENT_STATE,
        FOLLOW_BOUND_COLOR,
        CONTROL_BOUND,
        BEHAVIOR
    }

    public enum ButtonState
    {
        OFF,
        ON
    }
}
