/*
 * Declares the shared vocabulary for remote commissioning: a property enumeration with a callback
 * that reports a property and its value, two numeric code tables for button end events and for
 * commands, and a callback that carries button data as a string. No logic runs here; the types
 * only bind names to fixed integer values.
 */
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Windows.Forms;
using Quasario;

namespace remote_commissioning
{
    /// <summary>
    /// The value is typed object, so one delegate can carry values of differing types for different
    /// Property members.
    /// </summary>
    public delegate void EventHandlerProperty(Property prop, object val);

    /// <summary>
    /// Values run contiguously from 0 to 6; casting an int outside that range still compiles and
    /// yields an unnamed value.
    /// </summary>
    public enum Property
    {
        backlight_level = 0,
        battery_level = 1,
        firmware_version = 2,
        mac_address = 3,
        keybacklight_level = 4,
        wake_on_motion = 5,
        sleeping = 6
    }

    /// <summary>
    /// The 49 members run contiguously from 50 to 98. Display and Command.BEEP share the number 50,
    /// so a raw integer only has meaning once it is known which table it belongs to.
    /// </summary>
    internal enum EndEvent
    {
        Display = 50,
        Power = 51,
        Radio = 52,
        Music = 53,
        TV = 54,
        Videos = 55,
        Pictures = 56,
        Lights = 57,
        House = 58,
        MyInfo = 59,
        Quasario = 60,
        PIP = 61,
        Menu = 62,
        Mute = 63,
        VolDown = 64,
        VolUp = 65,
        PageUp = 66,
        PageDown = 67,
        Guide = 68,
        ArrowUp = 69,
        ArrowDown = 70,
        ArrowLeft = 71,
        ArrowRight = 72,
        Select = 73,
        Recall = 74,
        Info = 75,
        Back = 76,
        Cancel = 77,
        PVR = 78,
        SkipBack = 79,
        SkipForward = 80,
        BackRWD = 81,
        Pause = 82,
        NextFWD = 83,
        Stop = 84,
        Record = 85,
        Play = 86,
        One = 87,
        ABC = 88,
        DEF = 89,
        GHI = 90,
        JKL = 91,
        MNO = 92,
        PQRS = 93,
        TUV = 94,
        WXYZ = 95,
        Asterik = 96,
        Zero = 97,
        Pound = 98
    }

    /// <summary>
    /// Values 1 to 50 are contiguous, then resume at 64.
    /// </summary>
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
        MUTE = 14,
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
        /// Numbers 51 to 63 have no name here, so casting 55 gives an unnamed Command, while 64
        /// gives STOP_VOL_DOWN.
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
        IDENTIFY_ME = 76,
        DISCONNECT_ME = 77,
    }

    /// <summary>
    /// Button data arrives as a plain string rather than as an EndEvent or Command value.
    /// </summary>
    public delegate void EventHandlerButton(string data);
}
