/*
 * Numbers commands in two blocks, with no member valued 51 to 63. The first block, 1 to 49, lines
 * up number for number with BeginEvent and is followed by BEEP at 50. The second block, 64 to 80,
 * holds the rest. Volume is split into start, stop and pulse commands.
 */
using Quasario;
using Quasario.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;


namespace brivedex
{
    internal enum Command
    {
        DISPLAY = 1,
        ROOM_OFF = 2,
        RADIO = 3,
        MUSIC = 4,
        TV = 5,
        VIDEOS = 6,
        PROGRAM_A = 7,
        PROGRAM_B = 8,
        PROGRAM_C = 9,
        PROGRAM_D = 10,
        QUASARIO = 11,
        PIP = 12,
        MENU = 13,
        MUTE_TOGGLE = 14,
        /// <summary>
        /// START_VOL_DOWN 15 and START_VOL_UP 16 share their values with BeginEvent VolDown and
        /// VolUp.
        /// </summary>
        START_VOL_DOWN = 15,
        START_VOL_UP = 16,
        PAGE_UP = 17,
        PAGE_DOWN = 18,
        GUIDE = 19,
        UP = 20,
        DOWN = 21,
        LEFT = 22,
        RIGHT = 23,
        ENTER = 24,
        RECALL = 25,
        INFO = 26,
        BACK = 27,
        CANCEL = 28,
        PVR = 29,
        SKIP_REV = 30,
        SKIP_FWD = 31,
        SCAN_REV = 32,
        PAUSE = 33,
        SCAN_FWD = 34,
        STOP = 35,
        RECORD = 36,
        PLAY = 37,
        NUMBER_1 = 38,
        NUMBER_2 = 39,
        NUMBER_3 = 40,
        NUMBER_4 = 41,
        NUMBER_5 = 42,
        NUMBER_6 = 43,
        NUMBER_7 = 44,
        NUMBER_8 = 45,
        NUMBER_9 = 46,
        ASTERIK = 47,
        NUMBER_0 = 48,
        POUND = 49,
        BEEP = 50,
        /// <summary>
        /// STOP_VOL_DOWN 64 and STOP_VOL_UP 65 share their values with EndEvent VolDown and VolUp,
        /// so the start and stop pairs line up numerically with the begin and end volume events.
        /// </summary>
        STOP_VOL_DOWN = 64,
        STOP_VOL_UP = 65,
        SELECT_LAST_WATCH = 66,
        SELECT_LAST_LISTEN = 67,
        TV_OFF = 68,
        ORDER = 69,
        CLOSED_CAPTIONED = 70,
        EXIT = 71,
        FUNCTION = 72,
        POWER = 73,
        CHANNEL_UP = 74,
        CHANNEL_DOWN = 75,
        CUSTOM_1 = 76,
        CUSTOM_2 = 77,
        CUSTOM_3 = 78,
        PULSE_VOL_UP = 79,
        PULSE_VOL_DOWN = 80,

    }
}
