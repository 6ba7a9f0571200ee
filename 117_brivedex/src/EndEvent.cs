/*
 * Gives the same 49 keys as BeginEvent, in the same order, the values 50 to 98, so each end value
 * is its begin value plus 49. For example, Display goes from 1 to 50 and Pound from 49 to 98. The
 * two ranges do not overlap, so any number from 1 to 98 tells begin from end.
 */
using Quasario;
using Quasario.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;


namespace brivedex
{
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
        Pound = 98,
    }
}
