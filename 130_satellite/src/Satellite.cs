/*
 * Declares enumerations for the satellite driver, covering connection ids, button selections,
 * numbered commands, conditionals, events and variables, plus the delegate types used for power
 * and channel notifications. Command, Event, Variable and the connection enums give explicit
 * numbers, so their values must stay unchanged. ButtonSelections and Conditional rely on implicit
 * numbering from zero.
 */
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;

// ReSharper disable InconsistentNaming

namespace satellite {
    #region Enums

    enum ProxyConnection {
        SATELLITE = 5001
    }

    enum RoomConnection {
        VIDEO_SELECTION = 7000,
        AUDIO_SELECTION = 7001,
        AUDIO_VOLUME = 7002
    }

    /// <summary>
    /// Members are numbered implicitly from 0 in declared order, so inserting or moving a member
    /// shifts the value of every member after it.
    /// </summary>
    enum ButtonSelections {

        POWER_ON,
        POWER_OFF,
        START,
        STOP,
        PULSE,
        SET,
        KEYPAD,
        RECALL,
  	    MENU,
        GUIDE,
        INFO,
        TVVIDEO,
        ENTER,
        UP,
        DOWN,
        LEFT,
        RIGHT,
        CANCEL,
        PAGE_UP,
        PAGE_DOWN,

        DVR,
        DVR_SKIP_REV,
        DVR_SCAN_REV,
        DVR_PLAY,
        DVR_PAUSE,
        DVR_STOP,
        DVR_SCAN,
        DVR_SKIP,
        DVR_RECORD,

    }

    /// <summary>
    /// Values run 0 to 44 without gaps, and no other member may reuse one of them.
    /// </summary>
    enum Command {
        ON = 0,
        OFF = 1,
        PLAY = 2,
        STOP = 3,
        PAUSE = 4,
        SKIP_FWD = 5,
        SKIP_REV = 6,
        SCAN_FWD = 7,
        SCAN_REV = 8,
        MENU = 9,
        UP = 10,
        DOWN = 11,
        LEFT = 12,
        RIGHT = 13,
        ENTER = 14,
        SET_CHANNEL = 15,
        START_CH_UP = 16,
        STOP_CH_UP = 17,
        START_CH_DOWN = 18,
        STOP_CH_DOWN = 19,
        PULSE_CH_UP = 20,
        PULSE_CH_DOWN = 21,
        RECORD = 22,
        PAGE_UP = 23,
        PAGE_DOWN = 24,
        TV_VIDEO = 25,
        INFO = 26,
        CANCEL = 27,
        RECALL = 28,
        PVR = 29,
        GUIDE = 30,
        NUMBER_0 = 31,
        NUMBER_1 = 32,
        NUMBER_2 = 33,
        NUMBER_3 = 34,
        NUMBER_4 = 35,
        NUMBER_5 = 36,
        NUMBER_6 = 37,
        NUMBER_7 = 38,
        NUMBER_8 = 39,
        NUMBER_9 = 40,
        HYPHEN = 41,
        STAR = 42,
        POUND = 43,
        DVR = 44
    }

    enum Conditional {
        IS_ON,
        IS_OFF,
        LAST_CHANNEL
    }

    /// <summary>
    /// Numbering starts at 1 here, unlike Command, so an Event value and a Command value with the
    /// same name are different numbers.
    /// </summary>
    enum Event {
        ON = 1,
        OFF = 2,
        PLAY = 3,
        STOP = 4,
        PAUSE = 5,
        RECORD = 6,
        CHANNEL_CHANGED = 7
    }

    /// <summary>
    /// Carries no arguments; IconControl's handler uses it only to trigger a repaint and reads the
    /// power state from the driver.
    /// </summary>
    public delegate void EventHandlerPowerChanged();
    public delegate void EventHandlerChannelChanged(int channel);

    enum Variable {
        PowerState = 1000,
        LastChannel = 1001
    }
    #endregion

}
