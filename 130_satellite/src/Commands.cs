// Missing part code, written from its caller (CommandsControl): the names the commands page
// gives the driver's commands, each the index of that command in Driver.Commands (Command's
// value; DVR is the PVR command, the one the driver adds).
namespace satellite
{
    enum Commands
    {
        POWER_ON = Command.ON,
        POWER_OFF = Command.OFF,
        DVR_PLAY = Command.PLAY,
        DVR_STOP = Command.STOP,
        DVR_PAUSE = Command.PAUSE,
        DVR_SKIP = Command.SKIP_FWD,
        DVR_SKIP_REV = Command.SKIP_REV,
        DVR_SCAN = Command.SCAN_FWD,
        DVR_SCAN_REV = Command.SCAN_REV,
        MENU = Command.MENU,
        NAV_UP = Command.UP,
        NAV_DOWN = Command.DOWN,
        NAV_LEFT = Command.LEFT,
        NAV_RIGHT = Command.RIGHT,
        SELECT = Command.ENTER,
        CHANNEL_DIRECT = Command.SET_CHANNEL,
        CHANNEL_START_UP = Command.START_CH_UP,
        CHANNEL_STOP_UP = Command.STOP_CH_UP,
        CHANNEL_START_DOWN = Command.START_CH_DOWN,
        CHANNEL_STOP_DOWN = Command.STOP_CH_DOWN,
        CHANNEL_PULSE_UP = Command.PULSE_CH_UP,
        CHANNEL_PULSE_DOWN = Command.PULSE_CH_DOWN,
        DVR_RECORD = Command.RECORD,
        PAGE_UP = Command.PAGE_UP,
        PAGE_DOWN = Command.PAGE_DOWN,
        TV_VIDEO = Command.TV_VIDEO,
        INFO = Command.INFO,
        CANCEL = Command.CANCEL,
        RECALL = Command.RECALL,
        DVR = Command.PVR,
        GUIDE = Command.GUIDE,
        KEYPAD_0 = Command.NUMBER_0,
        KEYPAD_1 = Command.NUMBER_1,
        KEYPAD_2 = Command.NUMBER_2,
        KEYPAD_3 = Command.NUMBER_3,
        KEYPAD_4 = Command.NUMBER_4,
        KEYPAD_5 = Command.NUMBER_5,
        KEYPAD_6 = Command.NUMBER_6,
        KEYPAD_7 = Command.NUMBER_7,
        KEYPAD_8 = Command.NUMBER_8,
        KEYPAD_9 = Command.NUMBER_9,
        KEYPAD_DASH = Command.HYPHEN,
        KEYPAD_STAR = Command.STAR,
        KEYPAD_POUND = Command.POUND
    }
}
