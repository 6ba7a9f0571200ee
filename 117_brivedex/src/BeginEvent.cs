/*
 * Assigns begin-event numbers 1 to 49 to 49 keys, Display through Pound, with no gaps. EndEvent
 * gives the same keys, in the same order, values 49 higher. Command uses the same numbers 1 to 49
 * in the same order, so a cast between the two enums lands on the matching entry: ArrowUp and UP
 * are both 20.
 */
using Quasario;
using Quasario.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;


namespace brivedex
{
    internal enum BeginEvent
    {
        Display = 1,
        Power = 2,
        Radio = 3,
        Music = 4,
        TV = 5,
        Videos = 6,
        Pictures = 7,
        Lights = 8,
        House = 9,
        MyInfo = 10,
        /// <summary>
        /// This member shares its name with the Quasario namespace imported above, so inside this
        /// file that name resolves to the enum member first.
        /// </summary>
        Quasario = 11,
        PIP = 12,
        Menu = 13,
        Mute = 14,
        /// <summary>
        /// VolDown 15 and VolUp 16 equal Command START_VOL_DOWN and START_VOL_UP.
        /// </summary>
        VolDown = 15,
        VolUp = 16,
        PageUp = 17,
        PageDown = 18,
        Guide = 19,
        ArrowUp = 20,
        ArrowDown = 21,
        ArrowLeft = 22,
        ArrowRight = 23,
        Select = 24,
        Recall = 25,
        Info = 26,
        Back = 27,
        Cancel = 28,
        PVR = 29,
        SkipBack = 30,
        SkipForward = 31,
        BackRWD = 32,
        Pause = 33,
        NextFWD = 34,
        Stop = 35,
        Record = 36,
        Play = 37,
        /// <summary>
        /// The keypad block runs One 38 to Pound 49, which matches Command NUMBER_1 38 through
        /// POUND 49.
        /// </summary>
        One = 38,
        ABC = 39,
        DEF = 40,
        GHI = 41,
        JKL = 42,
        MNO = 43,
        PQRS = 44,
        TUV = 45,
        WXYZ = 46,
        Asterik = 47,
        Zero = 48,
        Pound = 49
    }
}
