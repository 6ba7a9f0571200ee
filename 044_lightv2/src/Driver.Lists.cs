// The light proxy's commands, conditionals and events, which its pages look up by the names of the
// Command and Conditional enums and by the numbers of the Gen3Events enum, with the placeholders
// the pages fill in.
using Quasario.Common.Driver;

namespace light_v2
{
    public partial class Driver
    {
        private void AddCommandsConditionalsAndEvents()
        {
            // Keyed by name, as the commands page looks them up.
            Commands.Add(new DriverCommand(Command.ON.ToString(), "Turn on NAME"));
            Commands.Add(new DriverCommand(Command.OFF.ToString(), "Turn off NAME"));
            Commands.Add(new DriverCommand(Command.TOGGLE.ToString(), "Toggle NAME"));
            Commands.Add(new DriverCommand(Command.SET_ALL_LED.ToString(), "Set all button LEDs on NAME to COLOR"));
            Commands.Add(new DriverCommand(Command.SET_BUTTON_ON_COLOR.ToString(), "Set the on color of BTN_NAME on NAME to COLOR"));
            Commands.Add(new DriverCommand(Command.SET_BUTTON_OFF_COLOR.ToString(), "Set the off color of BTN_NAME on NAME to COLOR"));
            Commands.Add(new DriverCommand(Command.SET_BUTTON_CURRENT_COLOR.ToString(), "Set the current color of BTN_NAME on NAME to COLOR"));
            Commands.Add(new DriverCommand(Command.PUSH_BUTTON.ToString(), "Press BTN_NAME on NAME"));
            Commands.Add(new DriverCommand(Command.RELEASE_BUTTON.ToString(), "Release BTN_NAME on NAME"));
            Commands.Add(new DriverCommand(Command.CLICK_BUTTON.ToString(), "Click BTN_NAME on NAME"));
            Commands.Add(new DriverCommand(Command.DOUBLE_CLICK_BUTTON.ToString(), "Double click BTN_NAME on NAME"));
            Commands.Add(new DriverCommand(Command.TRIPLE_CLICK_BUTTON.ToString(), "Triple click BTN_NAME on NAME"));
            Commands.Add(new DriverCommand(Command.SET_BRIGHTNESS_TARGET.ToString(), "WHAT NAME brightness to VALUE TIME_STRING"));
            Commands.Add(new DriverCommand(Command.SET_COLOR_TARGET.ToString(), "WHAT NAME color to COLOR TIME_STRING"));
            Commands.Add(new DriverCommand(Command.SET_BRIGHTNESS_STOP.ToString(), "Stop the brightness change of NAME"));
            Commands.Add(new DriverCommand(Command.SET_COLOR_STOP.ToString(), "Stop the color change of NAME"));
            Commands.Add(new DriverCommand(Command.SET_BRIGHTNESS_ON_MODE.ToString(), "Set the brightness on mode of NAME to VALUE"));
            Commands.Add(new DriverCommand(Command.SET_COLOR_ON_MODE.ToString(), "Set the color on mode of NAME to VALUE"));

            Conditionals.Add(new DriverConditional(Conditional.LOAD_ON.ToString(), "NAME is on"));
            Conditionals.Add(new DriverConditional(Conditional.LOAD_OFF.ToString(), "NAME is off"));
            Conditionals.Add(new DriverConditional(Conditional.IS_BRIGHTNESS_CURRENT.ToString(), "NAME brightness LOGIC VALUE TYPE"));
            Conditionals.Add(new DriverConditional(Conditional.IS_BRIGHTNESS_TARGET.ToString(), "NAME brightness target LOGIC VALUE TYPE"));
            Conditionals.Add(new DriverConditional(Conditional.BUTTON_PRESSED.ToString(), "BTN_NAME on NAME is pressed"));
            Conditionals.Add(new DriverConditional(Conditional.BUTTON_RELEASED.ToString(), "BTN_NAME on NAME is released"));
            Conditionals.Add(new DriverConditional(Conditional.BUTTON_COLOR.ToString(), "BTN_NAME on NAME is COLOR"));
            Conditionals.Add(new DriverConditional(Conditional.BUTTON_NOT_COLOR.ToString(), "BTN_NAME on NAME is not COLOR"));
            Conditionals.Add(new DriverConditional(Conditional.IS_COLOR_CURRENT.ToString(), "NAME color is COLOR"));
            Conditionals.Add(new DriverConditional(Conditional.IS_COLOR_TARGET.ToString(), "NAME color target is COLOR"));
            Conditionals.Add(new DriverConditional(Conditional.IS_BRIGHTNESS_ON_MODE.ToString(), "NAME brightness on mode is MODE"));
            Conditionals.Add(new DriverConditional(Conditional.IS_COLOR_ON_MODE.ToString(), "NAME color on mode is MODE"));

            // Keyed by number: the keypad events of a button (the events page adds five per
            // button to them) and the load's own events.
            Events.Add(new DriverEvent((int)Gen3Events.PUSH, "Pressed", "When BTN_NAME on NAME is pressed"));
            Events.Add(new DriverEvent((int)Gen3Events.RELEASE, "Released", "When BTN_NAME on NAME is released"));
            Events.Add(new DriverEvent((int)Gen3Events.SINGLE_CLICK, "Single Tap", "When BTN_NAME on NAME is tapped once"));
            Events.Add(new DriverEvent((int)Gen3Events.DOUBLE_CLICK, "Double Tap", "When BTN_NAME on NAME is tapped twice"));
            Events.Add(new DriverEvent((int)Gen3Events.TRIPLE_CLICK, "Triple Tap", "When BTN_NAME on NAME is tapped three times"));
            Events.Add(new DriverEvent((int)Gen3Events.LEVEL_CHANGE, "Level Changed", "When NAME level changes"));
            Events.Add(new DriverEvent((int)Gen3Events.BRIGHTNESS_CHANGING, "Brightness Changing", "When NAME brightness starts to change"));
            Events.Add(new DriverEvent((int)Gen3Events.BRIGHTNESS_CHANGED, "Brightness Changed", "When NAME brightness has changed"));
            Events.Add(new DriverEvent((int)Gen3Events.LIGHT_ON, "On", "When NAME turns on"));
            Events.Add(new DriverEvent((int)Gen3Events.LIGHT_OFF, "Off", "When NAME turns off"));
            Events.Add(new DriverEvent((int)Gen3Events.COLOR_CHANGING, "Color Changing", "When NAME color starts to change"));
            Events.Add(new DriverEvent((int)Gen3Events.COLOR_CHANGED, "Color Changed", "When NAME color has changed"));
        }
    }
}
