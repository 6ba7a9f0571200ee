/*
 * Numbers 58 button names without gaps, from ROOM_OFF 0 to CUSTOM_3 57. Many names also appear in
 * Command but with different values: ROOM_OFF is 0 here and 2 there. An integer cast between the
 * two enums therefore does not keep the button, while the shared names do match.
 */
using Quasario;
using Quasario.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;


namespace brivedex
{
    /// <summary>
    /// Represents button names
    /// </summary>
    internal enum ButtonNames
    {
        ROOM_OFF = 0,
        PROGRAM_A = 1,
        PROGRAM_B = 2,
        PROGRAM_C = 3,
        PROGRAM_D = 4,
        QUASARIO = 5,
        PIP = 6,
        MENU = 7,
        MUTE_TOGGLE = 8,
        VOLUME_UP = 9,
        VOLUME_DOWN = 10,
        DISPLAY = 11,
        PAGE_UP = 12,
        PAGE_DOWN = 13,
        GUIDE = 14,
        UP = 15,
        DOWN = 16,
        LEFT = 17,
        RIGHT = 18,
        ENTER = 19,
        RECALL = 20,
        INFO = 21,
        BACK = 22,
        CANCEL = 23,
        PVR = 24,
        SKIP_REV = 25,
        SKIP_FWD = 26,
        SCAN_REV = 27,
        PAUSE = 28,
        SCAN_FWD = 29,
        STOP = 30,
        RECORD = 31,
        PLAY = 32,
        /// <summary>
        /// NUMBER_0 comes before NUMBER_1 here, whereas Command places NUMBER_0 at 48, after
        /// NUMBER_9 and ASTERIK.
        /// </summary>
        NUMBER_0 = 33,
        NUMBER_1 = 34,
        NUMBER_2 = 35,
        NUMBER_3 = 36,
        NUMBER_4 = 37,
        NUMBER_5 = 38,
        NUMBER_6 = 39,
        NUMBER_7 = 40,
        NUMBER_8 = 41,
        NUMBER_9 = 42,
        STAR = 43,
        POUND = 44,
        /// <summary>
        /// From here to CUSTOM_3, each value is 21 less than the same name in Command, e.g. POWER
        /// is 52 here and 73 there.
        /// </summary>
        SELECT_LAST_WATCH = 45,
        SELECT_LAST_LISTEN = 46,
        TV_OFF = 47,
        ORDER = 48,
        CLOSED_CAPTIONED = 49,
        EXIT = 50,
        FUNCTION = 51,
        POWER = 52,
        CHANNEL_UP = 53,
        CHANNEL_DOWN = 54,
        CUSTOM_1 = 55,
        CUSTOM_2 = 56,
        CUSTOM_3 = 57
    }
}
