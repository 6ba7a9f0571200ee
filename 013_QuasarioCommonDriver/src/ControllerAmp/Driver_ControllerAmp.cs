using Quasario.Broker;
using Newtonsoft.Json;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Windows.Forms;

#pragma warning disable 1591

namespace Quasario.Common.Driver.ControllerAmp
{
    /// <summary>
    /// Values are explicit and ordered in groups of set, start, stop and pulse per control;
    /// renumbering changes what a stored or sent command ID means.
    /// </summary>
    internal enum Command
    {
        SET_INPUTGAIN_LEVEL = 0,
        SET_VOLUME_LEVEL = 1,
        START_VOL_UP = 2,
        STOP_VOL_UP = 3,
        PULSE_VOL_UP = 4,
        START_VOL_DOWN = 5,
        STOP_VOL_DOWN = 6,
        PULSE_VOL_DOWN = 7,

        SET_BASS_LEVEL = 8,
        START_BASS_UP = 9,
        STOP_BASS_UP = 10,
        PULSE_BASS_UP = 11,
        START_BASS_DOWN = 12,
        STOP_BASS_DOWN = 13,
        PULSE_BASS_DOWN = 14,

        SET_TREBLE_LEVEL = 15,
        START_TREBLE_UP = 16,
        STOP_TREBLE_UP = 17,
        PULSE_TREBLE_UP = 18,
        START_TREBLE_DOWN = 19,
        STOP_TREBLE_DOWN = 20,
        PULSE_TREBLE_DOWN = 21,

        SET_BALANCE = 22,
        START_BALANCE_LEFT = 23,
        STOP_BALANCE_LEFT = 24,
        PULSE_BALANCE_LEFT = 25,
        START_BALANCE_RIGHT = 26,
        STOP_BALANCE_RIGHT = 27,
        PULSE_BALANCE_RIGHT = 28,

        LOUDNESS_ON = 29,
        LOUDNESS_OFF = 30,
        LOUDNESS_TOGGLE = 31,

        MUTE_ON = 32,
        MUTE_OFF = 33,
        MUTE_TOGGLE = 34,

        SET_MAX_VOLUME = 35,
        MONOSUM_ON = 36,
        MONOSUM_OFF = 37,
        MONOSUM_TOGGLE = 38,
        SET_CROSSOVERFREQ = 39,

        SET_EQPRESET = 40,

        VIRTUALSURROUND_ON = 41,
        VIRTUALSURROUND_OFF = 42,
        VIRTUALSURROUND_TOGGLE = 43,

        VOLUMENORMALIZATION_ON = 44,
        VOLUMENORMALIZATION_OFF = 45,
        VOLUMENORMALIZATION_TOGGLE = 46,

        SET_SUBWOOFER_VOLUME_OFFSET = 47,
    };

    /// <summary>
    /// Each numeric setting has six comparisons in the fixed order GT, LT, GTE, LTE, EQ, NEQ, so
    /// the operator can be found from the offset within the group.
    /// </summary>
    internal enum Conditional
    {
        /// <summary>
        /// Zero is reserved for an unset condition.
        /// </summary>
        CONDITION_UNKNOWN = 0,

        CURRENT_INPUT_EQUAL = 1,
        CURRENT_INPUT_NOT_EQUAL = 2,
        CURRENT_INPUTGAIN_GT = 3,
        CURRENT_INPUTGAIN_LT = 4,
        CURRENT_INPUTGAIN_GTE = 5,
        CURRENT_INPUTGAIN_LTE = 6,
        CURRENT_INPUTGAIN_EQ = 7,
        CURRENT_INPUTGAIN_NEQ = 8,

        CURRENT_VOLUME_GT = 9,
        CURRENT_VOLUME_LT = 10,
        CURRENT_VOLUME_GTE = 11,
        CURRENT_VOLUME_LTE = 12,
        CURRENT_VOLUME_EQ = 13,
        CURRENT_VOLUME_NEQ = 14,

        CURRENT_BASS_GT = 15,
        CURRENT_BASS_LT = 16,
        CURRENT_BASS_GTE = 17,
        CURRENT_BASS_LTE = 18,
        CURRENT_BASS_EQ = 19,
        CURRENT_BASS_NEQ = 20,

        CURRENT_TREBLE_GT = 21,
        CURRENT_TREBLE_LT = 22,
        CURRENT_TREBLE_GTE = 23,
        CURRENT_TREBLE_LTE = 24,
        CURRENT_TREBLE_EQ = 25,
        CURRENT_TREBLE_NEQ = 26,

        CURRENT_BALANCE_GT = 27,
        CURRENT_BALANCE_LT = 28,
        CURRENT_BALANCE_GTE = 29,
        CURRENT_BALANCE_LTE = 30,
        CURRENT_BALANCE_EQ = 31,
        CURRENT_BALANCE_NEQ = 32,

        LOUDNESS_IS_ON = 33,
        LOUDNESS_IS_OFF = 34,

        MUTE_IS_ON = 35,
        MUTE_IS_OFF = 36,

        IS_SENSING_VIDEO = 37,
        NOT_SENSING_VIDEO = 38,

        IS_SENSING_AUDIO = 39,
        NOT_SENSING_AUDIO = 40,

        CURRENT_MAXVOLUME_GT = 41,
        CURRENT_MAXVOLUME_LT = 42,
        CURRENT_MAXVOLUME_GTE = 43,
        CURRENT_MAXVOLUME_LTE = 44,
        CURRENT_MAXVOLUME_EQ = 45,
        CURRENT_MAXVOLUME_NEQ = 46,

        MONOSUM_IS_ON = 47,
        MONOSUM_IS_OFF = 48,
        CROSSOVERFREQ_EQUAL = 49,
        CROSSOVERFREQ_NOT_EQUAL = 50,
        EQPRESET_EQUAL = 51,
        EQPRESET_NOT_EQUAL = 52,

        VIRTUALSURROUND_IS_ON = 53,
        VIRTUALSURROUND_IS_OFF = 54,

        VOLUMENORM_IS_ON = 55,
        VOLUMENORM_IS_OFF = 56,

        CURRENT_SUBVOLOFFSET_GT = 57,
        CURRENT_SUBVOLOFFSET_LT = 58,
        CURRENT_SUBVOLOFFSET_GTE = 59,
        CURRENT_SUBVOLOFFSET_LTE = 60,
        CURRENT_SUBVOLOFFSET_EQ = 61,
        CURRENT_SUBVOLOFFSET_NEQ = 62,
    };

    /// <summary>
    /// Events are spaced in steps of 100 from 600, which leaves room below the next event for
    /// per-output offsets, e.g. volume on output 3 could be 603.
    /// </summary>
    internal enum Event
    {
        /// <summary>
        /// These two sit apart from the hundreds spacing and must not collide with any base plus
        /// offset.
        /// </summary>
        START_AUDIO_SENSE = 225,
        STOP_AUDIO_SENSE = 250,

        VOLUME_LEVEL_CHANGED = 600,
        BASS_LEVEL_CHANGED = 700,
        TREBLE_LEVEL_CHANGED = 800,
        BALANCE_LEVEL_CHANGED = 900,
        LOUDNESS_CHANGED = 1000,
        MUTE_CHANGED = 1100,

        INPUT_OUTPUT_CHANGED = 1200,

        MAXVOL_CHANGED = 1300,
        MONOSUM_CHANGED = 1400,
        CROSSOVER_CHANGED = 1500,
        EQUALIZER_CHANGED = 1600,
        VIRTUAL_SURROUND_CHANGED = 1700,
        VOLUME_NORM_CHANGED = 1800,
        SUB_VOL_OFFSET_CHANGED = 1900,


    };


    /// <summary>
    /// Each base is spaced 100 apart; a value is the base plus an output index, so indexes must
    /// stay below 100 to avoid reaching the next base.
    /// </summary>
    internal enum Variable
    {
        AUDIO_OUTPUT_SELECTION_BASE = 100, // Chanel counting up for each output channel

        /// <summary>
        /// Example with the offset of 13 from the comment: output 0 volume would be 313.
        /// </summary>
        OUTPUT_VOLUME_BASE = 300, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_BASS_BASE = 400, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_TREBLE_BASE = 500, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_BALANCE_BASE = 600, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_LOUDNESS_BASE = 700, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_MAXVOL_BASE = 800, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_MONOSUM_BASE = 900, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_CROSSOVER_BASE = 1000, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_EQUALIZER_BASE = 1100, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_VIRTUAL_SURROUND_CHANGED = 1200, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_VOLUME_NORM_CHANGED = 1300, // Need to add 13 numbers to here to comply with original versions API.
        OUTPUT_SUB_VOL_OFFSET_CHANGED = 1400, // Need to add 13 numbers to here to comply with original versions API.
    };
}
#pragma warning restore 1591
