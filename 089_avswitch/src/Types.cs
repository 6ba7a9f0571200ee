/*
 * Declares the shared signatures and numeric codes of the audio/video switch: four delegate types
 * for input-change, display-update, output-status-change and max-bound-index notifications, and
 * integer-backed enums for commands, conditions, events, a proxy connection and variables. Every
 * enum member has an explicit value, so each name keeps a fixed number whatever the order of
 * declaration.
 */
namespace avswitch
{
    public delegate void InputChangeEventHandler(object sender, InputChangeEventArgs e);
    public delegate void EventHandlerDisplayUpdate();
    public delegate void OutputStatusChangedEventHandler(object sender, OutputStatusChangedEventArgs e);
    public delegate void EventHandlerMaxBoundIndexUpdate();
    /// <summary>
    /// Volume, bass, treble and balance each take a block of seven in the same order: set, start
    /// up, stop up, pulse up, start down, stop down, pulse down. For example, START_BASS_UP (8) is
    /// SET_BASS_LEVEL (7) plus one, just as START_VOL_UP (1) is SET_VOLUME_LEVEL (0) plus one.
    /// </summary>
    internal enum Command
    {
        SET_VOLUME_LEVEL = 0,
        START_VOL_UP = 1,
        STOP_VOL_UP = 2,
        PULSE_VOL_UP = 3,
        START_VOL_DOWN = 4,
        STOP_VOL_DOWN = 5,
        PULSE_VOL_DOWN = 6,

        SET_BASS_LEVEL = 7,
        START_BASS_UP = 8,
        STOP_BASS_UP = 9,
        PULSE_BASS_UP = 10,
        START_BASS_DOWN = 11,
        STOP_BASS_DOWN = 12,
        PULSE_BASS_DOWN = 13,

        SET_TREBLE_LEVEL = 14,
        START_TREBLE_UP = 15,
        STOP_TREBLE_UP = 16,
        PULSE_TREBLE_UP = 17,
        START_TREBLE_DOWN = 18,
        STOP_TREBLE_DOWN = 19,
        PULSE_TREBLE_DOWN = 20,

        SET_BALANCE = 21,
        START_BALANCE_UP = 22,
        STOP_BALANCE_UP = 23,
        PULSE_BALANCE_UP = 24,
        START_BALANCE_DOWN = 25,
        STOP_BALANCE_DOWN = 26,
        PULSE_BALANCE_DOWN = 27,

        LOUDNESS_ON = 28,
        LOUDNESS_OFF = 29,
        LOUDNESS_TOGGLE = 30,

        MUTE_ON = 31,
        MUTE_OFF = 32,
        MUTE_TOGGLE = 33,

        SET_INPUT = 34,
        DISCONNECT_OUTPUT = 35,

        SET_INPUTGAIN_LEVEL = 36,
        SET_MAXVOLUME = 37,

        MONOSUM_ON = 38,
        MONOSUM_OFF = 39,
        MONOSUM_TOGGLE = 40,

        SET_AUDIOMODE_BYPASS = 41,
        SET_AUDIOMODE_TONECONTROL = 42,
        SET_AUDIOMODE_EQ = 43,
        SET_EQPRESET = 44,

        /// <summary>
        /// CONNECT_OUTPUT takes the next free value after SET_EQPRESET rather than sitting beside
        /// DISCONNECT_OUTPUT, which leaves every earlier number unchanged.
        /// </summary>
        CONNECT_OUTPUT=45,
    }
    internal enum Conditional
    {
        /// <summary>
        /// Zero is also the value of a default-initialized Conditional, so an unset condition reads
        /// as unknown.
        /// </summary>
        CONDITION_UNKNOWN = 0,

        CURRENT_INPUT_EQUAL = 1,
        CURRENT_INPUT_NOT_EQUAL = 2,
         
        /// <summary>
        /// Each numeric quantity gets six comparisons in the order greater, less, greater-or-equal,
        /// less-or-equal, equal, not equal, so volume spans 3 to 8 and bass 9 to 14.
        /// </summary>
        CURRENT_VOLUME_GT = 3,
        CURRENT_VOLUME_LT = 4,
        CURRENT_VOLUME_GTE = 5,
        CURRENT_VOLUME_LTE = 6,
        CURRENT_VOLUME_EQ = 7,
        CURRENT_VOLUME_NEQ = 8,
         
        CURRENT_BASS_GT = 9,
        CURRENT_BASS_LT = 10,
        CURRENT_BASS_GTE = 11,
        CURRENT_BASS_LTE = 12,
        CURRENT_BASS_EQ = 13,
        CURRENT_BASS_NEQ = 14,
         
        CURRENT_TREBLE_GT = 15,
        CURRENT_TREBLE_LT = 16,
        CURRENT_TREBLE_GTE = 17,
        CURRENT_TREBLE_LTE = 18,
        CURRENT_TREBLE_EQ = 19,
        CURRENT_TREBLE_NEQ = 20,
         
        CURRENT_BALANCE_GT = 21,
        CURRENT_BALANCE_LT = 22,
        CURRENT_BALANCE_GTE = 23,
        CURRENT_BALANCE_LTE = 24,
        CURRENT_BALANCE_EQ = 25,
        CURRENT_BALANCE_NEQ = 26,

        LOUDNESS_IS_ON = 27,
        LOUDNESS_IS_OFF = 28,

        MUTE_IS_ON = 29,
        MUTE_IS_OFF = 30,

        IS_SENSING_VIDEO = 31,
        NOT_SENSING_VIDEO = 32,

        IS_SENSING_AUDIO = 33,
        NOT_SENSING_AUDIO = 34,

        CURRENT_MAXVOL_GT = 35,
        CURRENT_MAXVOL_LT = 36,
        CURRENT_MAXVOL_GTE = 37,
        CURRENT_MAXVOL_LTE = 38,
        CURRENT_MAXVOL_EQ = 39,
        CURRENT_MAXVOL_NEQ = 40,

        MONOSUM_IS_ON = 41,
        MONOSUM_IS_OFF = 42,

        ADUIO_MODE_BYPASS = 43,
        ADUIO_MODE_TONE_CONTROL = 44,
        ADUIO_MODE_EQ = 45,
        AUDIO_EQ_PRESET = 46,

        CURRENT_INPUTGAIN_GT = 47,
        CURRENT_INPUTGAIN_LT = 48,
        CURRENT_INPUTGAIN_GTE = 49,
        CURRENT_INPUTGAIN_LTE = 50,
        CURRENT_INPUTGAIN_EQ = 51,
        CURRENT_INPUTGAIN_NEQ = 52,
    }

    internal enum Event
    {
        /// <summary>
        /// Event codes step by 100, leaving the numbers between two named events unused.
        /// </summary>
        AUDIO_PARAMETER_CHANGED = 100,
        START_VIDEO_SENSE = 200,
        STOP_VIDEO_SENSE = 300,
        START_AUDIO_SENSE = 400,
        STOP_AUDIO_SENSE = 500,

        VOLUME_LEVEL_CHANGED = 600,
        BASS_LEVEL_CHANGED = 700,
        TREBLE_LEVEL_CHANGED = 800,
        BALANCE_LEVEL_CHANGED = 900,
        /// <summary>
        /// The values 1000 through 1999 hold no named events; only the two bounds of that range are
        /// members.
        /// </summary>
        START_RESERVED_RANGE_FOR_VARIABLES = 1000,
        END_RESERVED_RANGE_FOR_VARIABLES = 1999,

        LOUDNESS_CHANGED = 2000,
        MUTE_CHANGED = 2100,
        INPUT_OUTPUT_CHANGED = 2200,
    }
    internal enum ProxyConnection
    {
        AVSWITCH = 5001,
    }
    internal enum Variable
    {
        /// <summary>
        /// The bases are 100 apart, so 99 values follow each base before the next one begins.
        /// </summary>
        AUDIO_OUTPUT_SELECTION_BASE = 100,
        VIDEO_OUTPUT_SELECTION_BASE = 200,
        OUTPUT_VOLUME_BASE = 300,
        OUTPUT_BASS_BASE = 400,
        OUTPUT_TREBLE_BASE = 500,
        OUTPUT_BALANCE_BASE = 600,
        OUTPUT_LOUDNESS_BASE = 700,
    }
}
