/*
 * Defines three sets of fixed integer codes: base numbers for per-output settings, kinds of
 * condition, and kinds of event. Every member has an explicit value, so reordering members leaves
 * each number unchanged.
 */
namespace quasario_trident1 {
  /// <summary>
  /// Values are multiples of 100. From 300 up, each is 100 above the one before, and no member has
  /// 200.
  /// </summary>
  enum Variable {
    AUDIO_OUTPUT_SELECTION_BASE = 100,
    OUTPUT_VOLUME_BASE = 300,
    OUTPUT_BASS_BASE = 400,
    OUTPUT_TREBLE_BASE = 500,
    OUTPUT_BALANCE_BASE = 600,
    OUTPUT_LOUDNESS_BASE = 700,
    OUTPUT_MAXVOL_BASE = 800,
    OUTPUT_MONOSUM_BASE = 900,
    OUTPUT_CROSSOVER_BASE = 1000,
    OUTPUT_EQUALIZER_BASE = 1100
  }

  /// <summary>
  /// Numbered 0 to 52 with no gaps. Zero is CONDITION_UNKNOWN, which is also what
  /// default(Conditional) holds.
  /// </summary>
  enum Conditional {
    CONDITION_UNKNOWN = 0,
    CURRENT_INPUT_EQUAL = 1,
    CURRENT_INPUT_NOT_EQUAL = 2,
    /// <summary>
    /// Each numeric setting takes six consecutive codes in the order GT, LT, GTE, LTE, EQ, NEQ; for
    /// example, volume uses 9 to 14.
    /// </summary>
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
    /// <summary>
    /// Two-state checks take two consecutive codes, with the positive case first.
    /// </summary>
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
    EQPRESET_NOT_EQUAL = 52
  }

  /// <summary>
  /// No member has value 0, so default(Event) matches none of these names.
  /// </summary>
  enum Event {
    /// <summary>
    /// The audio-sense start and stop codes sit below the change events, which step by 100 from 600
    /// to 1600.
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
    EQUALIZER_CHANGED = 1600
  }
}
