/*
 * Defines named audio commands: set-level commands for input gain, volume, bass, treble, balance,
 * crossover and EQ preset, start, stop and pulse steps for volume, bass, treble and balance, and
 * on, off and toggle switches for loudness, mute and mono summing, plus a maximum-volume setter.
 */
namespace quasario_trident1
{

    internal enum Command
    {
        /// <summary>
        /// Members take no explicit values, so each one's integer is its position counting from 0;
        /// inserting or reordering members shifts every later value.
        /// </summary>
        SET_INPUTGAIN_LEVEL,
        SET_VOLUME_LEVEL,
        START_VOL_UP,
        STOP_VOL_UP,
        PULSE_VOL_UP,
        START_VOL_DOWN,
        STOP_VOL_DOWN,
        PULSE_VOL_DOWN,
        SET_BASS_LEVEL,
        START_BASS_UP,
        STOP_BASS_UP,
        PULSE_BASS_UP,
        START_BASS_DOWN,
        STOP_BASS_DOWN,
        PULSE_BASS_DOWN,
        SET_TREBLE_LEVEL,
        START_TREBLE_UP,
        STOP_TREBLE_UP,
        PULSE_TREBLE_UP,
        START_TREBLE_DOWN,
        STOP_TREBLE_DOWN,
        PULSE_TREBLE_DOWN,
        SET_BALANCE,
        START_BALANCE_LEFT,
        STOP_BALANCE_LEFT,
        PULSE_BALANCE_LEFT,
        START_BALANCE_RIGHT,
        STOP_BALANCE_RIGHT,
        PULSE_BALANCE_RIGHT,
        LOUDNESS_ON,
        LOUDNESS_OFF,
        LOUDNESS_TOGGLE,
        MUTE_ON,
        MUTE_OFF,
        MUTE_TOGGLE,
        SET_MAX_VOLUME,
        MONOSUM_ON,
        MONOSUM_OFF,
        MONOSUM_TOGGLE,
        SET_CROSSOVERFREQ,
        SET_EQPRESET,  
    }
}
