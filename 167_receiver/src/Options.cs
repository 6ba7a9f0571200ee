/*
 * Declares the integer identifiers the receiver driver uses for events, properties, variables,
 * commands, conditionals and connections, plus delegate types for change notifications; every enum
 * member has an explicit value, so reordering members leaves their numbers unchanged.
 */
namespace receiver {
	// STAR_EVENTS.
	// events that this driver supports.
	internal enum Event : int {
		ON = 1,
		OFF = 2,
		SURROUND_MODE_CHANGED = 500,
		VOLUME_LEVEL_CHANGED = 600,
		MUTE_CHANGED = 1100,
		INPUT_CHANGE_TO = 1500,
		/// <summary>
		/// At 100 this value does not collide with any other Event member.
		/// </summary>
		INPUT_CHANGE_TO_SPACING = 100,
	}
	// STAR_EVENTS.

	public delegate void EventHandlerInputOutputChanged(int input, int output);
	public delegate void EventHandlerPowerChanged();
	public delegate void EventHandlerSurroundOutputChanged(int surround, int output);
	public delegate void EventHandlerVolumeOutputChanged(int volume, int output);

	// STAR_PROPERTIES.
	internal enum Property : int {
		Power = 0,
	}
	// STAR_PROPERTIES.

	// STAR_VARIABLES.
	internal enum Variable : int {
		/// <summary>
		/// The values run contiguously from 1000 to 1007.
		/// </summary>
		POWER_STATE = 1000,
		CURRENT_OUTPUT_X_INPUT = 1001,
		CURRENT_X_SURROUND_MODE = 1002,
		OUTPUT_X_VOLUME_LEVEL = 1003,
		OUTPUT_X_BASS_LEVEL = 1004,
		OUTPUT_X_TREBLE_LEVEL = 1005,
		OUTPUT_X_BALANCE_LEVEL = 1006,
		OUTPUT_X_LOUDNESS = 1007,
	}
	// STAR_VARIABLES.

	// COMMANDS.
	internal enum Command : int {
		SET_VOLUME_LEVEL = 0,
		START_VOL_UP = 1,
		STOP_VOL_UP = 2,
		PULSE_VOL_UP = 3,
		START_VOL_DOWN = 4,
		STOP_VOL_DOWN = 5,
		PULSE_VOL_DOWN = 6,
		SET_BASS_LEVEL = 7,
		SET_TREBLE_LEVEL = 8,
		SET_BALANCE = 9,
		ON = 10,
		OFF = 11,
		SET_INPUT = 12,
		INPUT_TOGGLE = 13,
		SET_SURROUND_MODE = 14,
		PULSE_SUR_UP = 15,
		START_BASS_UP = 16,
		STOP_BASS_UP = 17,
		START_BASS_DOWN = 18,
		STOP_BASS_DOWN = 19,
		PULSE_BASS_UP = 20,
		PULSE_BASS_DOWN = 21,
		START_TREBLE_UP = 22,
		STOP_TREBLE_UP = 23,
		START_TREBLE_DOWN = 24,
		STOP_TREBLE_DOWN = 25,
		PULSE_TREBLE_UP = 26,
		PULSE_TREBLE_DOWN = 27,
		START_BALANCE_UP = 28,
		STOP_BALANCE_UP = 29,
		START_BALANCE_DOWN = 30,
		PULSE_BALANCE_UP = 31,
		STOP_BALANCE_DOWN = 32,
		PULSE_BALANCE_DOWN = 33,
		MUTE_ON = 34,
		MUTE_OFF = 35,
		MUTE_TOGGLE = 36,
		LOUDNESS_ON = 37,
		LOUDNESS_OFF = 38,
		LOUDNESS_TOGGLE = 39,
		/// <summary>
		/// The digit members are consecutive, so digit d has value 40 + d; for example, NUMBER_7 is
		/// 47.
		/// </summary>
		NUMBER_0 = 40,
		NUMBER_1 = 41,
		NUMBER_2 = 42,
		NUMBER_3 = 43,
		NUMBER_4 = 44,
		NUMBER_5 = 45,
		NUMBER_6 = 46,
		NUMBER_7 = 47,
		NUMBER_8 = 48,
		NUMBER_9 = 49,
		DASH = 50,
		STAR = 51,
		POUND = 52,
	}
	// COMMANDS.

	// CONDITIONALS.
	internal enum Conditional : int {
		/// <summary>
		/// The values run contiguously from 0 to 9 with no gaps.
		/// </summary>
		IS_ON = 0,
		IS_OFF = 1,
		CURRENT_INPUT = 2,
		CURRENT_OUTPUT_VOLUME_LEVEL = 3,
		CURRENT_SURROUND_MODE = 4,
		CURRENT_BASS_LEVEL = 5,
		CURRENT_TREBLE_LEVEL = 6,
		CURRENT_BALANCE = 7,
		IS_LOUDNESS = 8,
		IS_MUTE = 9,
	}
	// CONDITIONALS.

	// CONNECTIONS.
	internal enum RoomConnection : int {
		/// <summary>
		/// The room connection ids run from 7000 to 7002.
		/// </summary>
		VIDEO_SELECTION = 7000,
		AUDIO_SELECTION = 7001,
		AUDIO_VOLUME = 7002,
	}
	internal enum ProxyConnection : int {
		RECEIVER = 5001,
	}
	// CONNECTIONS.
}
