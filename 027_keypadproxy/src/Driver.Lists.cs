// The keypad proxy's commands, conditionals and events, which CommandsControl and
// ConditionalsControl look up by their enum names and EventsControl by the ButtonEvents number.
// BTN_ID and COLOR in the descriptions are filled in by those pages; NAME names the keypad.
using Quasario.Common.Driver;

namespace keypad_proxy
{
  public partial class Driver
  {
    private void AddLists()
    {
      Commands.Add(new DriverCommand(Command.KEYPAD_ALL_BUTTON_COLOR.ToString(), "Set all LEDs on NAME to COLOR"));
      Commands.Add(new DriverCommand(Command.KEYPAD_BUTTON_ON_COLOR.ToString(), "Set the BTN_ID LED on NAME to COLOR when on"));
      Commands.Add(new DriverCommand(Command.KEYPAD_BUTTON_CURR_COLOR.ToString(), "Set the BTN_ID LED on NAME to COLOR"));
      Commands.Add(new DriverCommand(Command.KEYPAD_BUTTON_OFF_COLOR.ToString(), "Set the BTN_ID LED on NAME to COLOR when off"));
      Commands.Add(new DriverCommand(Command.PUSH_BUTTON.ToString(), "Press BTN_ID on NAME"));
      Commands.Add(new DriverCommand(Command.RELEASE_BUTTON.ToString(), "Release BTN_ID on NAME"));
      Commands.Add(new DriverCommand(Command.CLICK_BUTTON.ToString(), "Click BTN_ID on NAME"));
      Commands.Add(new DriverCommand(Command.DOUBLE_CLICK_BUTTON.ToString(), "Double click BTN_ID on NAME"));
      Commands.Add(new DriverCommand(Command.TRIPLE_CLICK_BUTTON.ToString(), "Triple click BTN_ID on NAME"));

      Conditionals.Add(new DriverConditional(Conditional.BUTTON_PRESSED.ToString(), "NAME BTN_ID is pressed"));
      Conditionals.Add(new DriverConditional(Conditional.BUTTON_RELEASED.ToString(), "NAME BTN_ID is released"));
      Conditionals.Add(new DriverConditional(Conditional.BUTTON_COLOR.ToString(), "NAME BTN_ID color is COLOR"));
      Conditionals.Add(new DriverConditional(Conditional.BUTTON_NOT_COLOR.ToString(), "NAME BTN_ID color is not COLOR"));
      Conditionals.Add(new DriverConditional(Conditional.BUTTON_USING_ON_COLOR.ToString(), "NAME BTN_ID is using its on color"));
      Conditionals.Add(new DriverConditional(Conditional.BUTTON_USING_OFF_COLOR.ToString(), "NAME BTN_ID is using its off color"));

      Events.Add(new DriverEvent((int)ButtonEvents.RELEASE, ButtonEvents.RELEASE.ToString(), "When BTN_ID on NAME is released"));
      Events.Add(new DriverEvent((int)ButtonEvents.PUSH, ButtonEvents.PUSH.ToString(), "When BTN_ID on NAME is pressed"));
      Events.Add(new DriverEvent((int)ButtonEvents.SINGLE_CLICK, ButtonEvents.SINGLE_CLICK.ToString(), "When BTN_ID on NAME is clicked"));
      Events.Add(new DriverEvent((int)ButtonEvents.DOUBLE_CLICK, ButtonEvents.DOUBLE_CLICK.ToString(), "When BTN_ID on NAME is double clicked"));
      Events.Add(new DriverEvent((int)ButtonEvents.TRIPLE_CLICK, ButtonEvents.TRIPLE_CLICK.ToString(), "When BTN_ID on NAME is triple clicked"));
    }
  }
}
