// The IDs of the keypad's shortcut button events in the driver's event list, as DW_Enums' Event
// numbers them.
namespace quasario_10button_keypad
{
    internal static class UI
    {
        public const int BUTTON_BOTTOM_PRESS = (int)Event.BUB_PRESSED;
        public const int BUTTON_BOTTOM_RELEASE = (int)Event.BUB_RELEASED;
    }
}
