using Quasario.Common;
using System.Windows.Forms;

namespace puck_keypad
{
    /// <summary>
    /// Commands that can be sent - corresponds to the ReceivedFromProxy of the node
    /// </summary>
    public enum PuckCommands
    {
        /// <summary>
        /// Names are matched to proxy commands, so renaming or reordering a member breaks the
        /// mapping.
        /// </summary>
        PRESS_CNT,          //Parameters are CNT#, used to simulate holding a contact
        RELEASE_CNT,        //Parameters are CNT#, used to simulate releasing a contact
        CLICK_CNT,          //Parameters are CNT#, used to simulate clicking a contact
        PRESS_BTN,          //Parameters are BTN#, used to simulate holding a button
        RELEASE_BTN,        //Parameters are BTN#, used to simulate releasing a button
        CLICK_BTN,          //Parameters are BTN#, used to simulate clicking a button
        TURN_LED_ON,        //Parameters are BTN#, used to turn a button LED on
        TURN_LED_OFF,       //Parameters are BTN#, used to turn a button LED off
        /// <summary>
        /// The three SET_*_COLOR commands take a button number first and a hex colour second.
        /// </summary>
        SET_ON_COLOR,       //Parameters are BTN# and LED_Hex, this changes the ON color of the LED
        SET_OFF_COLOR,      //Parameters are BTN# and LED_Hex this changes the OFF color of the LED
        SET_CUR_COLOR,      //Parameters are BTN# and LED_Hex this changes the current color of the LED
        /// <summary>
        /// The SET_ALL variants take only the hex colour and apply it to every button LED.
        /// </summary>
        SET_ALL_ON_COLOR,   //Parameters are LED_Hex, this changes the ON color of all LEDs
        SET_ALL_OFF_COLOR,  //Parameters are LED_Hex, this changes the OFF color of all LEDs
        SET_ALL_CUR_COLOR   //Parameters are LED_Hex, this changes the current color of all LEDs
    }
}
