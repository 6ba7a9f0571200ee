/*
 * Declares three enumerations of named integer codes: dimming modes, DinRailProperties keys and
 * load types. Every member has an explicit value, so reordering the declarations does not change
 * the number any name stands for.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;

using Quasario;

using Quasario.Client;
using Quasario.Common;


namespace panel_light
{
    public enum DimmingModes
    {
        AUTO_DETECT = 0,
        AUTO_DETECT_FW = 1,
        AUTO_DETECT_RV = 2,
        FORCE_FORWARD_PHASE = 3,
        FORCE_REVERSE_PHASE = 4,
        SWITCH = 5,
        SWITCH_FORCED_BY_FIRMWARE = 6,
        FORCE_SSL7A = 7,
        /// <summary>
        /// DIM_UNKNOWN jumps from 7 to 100, so casting any integer from 8 to 99 gives a value that
        /// no member names.
        /// </summary>
        DIM_UNKNOWN = 100,
    }

    public enum DinRailProperties
    {
        DIMMABLE = 0,
        WATTS = 1,
        DIMMING_MODE = 2,
        MODULE_DIMMING_MODE = 3,
        MODULE_OVERRIDE_LEVEL = 4,
        MINUTES_ON = 5,
        MINUTES_ON_TODAY = 6,
        MINUTES_OFF = 7,
        CURRENT_POWER = 8,
        ENERGY_USED = 9,
        ENERGY_USED_TODAY = 10,
        SET_LOAD_TYPE = 11,
        LOAD_NUMBER = 12,
        POWER_BOOST = 13,
        EXTERNAL_RELAY = 14,
        ARC_FAULT = 15,
        ERROR_MESSAGE = 16,
        AUTO_OFF_TIME = 17,
        PREVIOUS_ON_LEVEL_ENABLED = 18,
        PHASES = 19,
        STATUS = 20,
    }

    public enum LoadTypes
    {
        REGULAR_0_10V = 0,
        REGULAR_1_10V = 1,
        INVERTED_0_10V = 2,
        INVERTED_1_10V = 3,
    }
}
