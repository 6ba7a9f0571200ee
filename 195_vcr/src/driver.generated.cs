/*
 * Declares the driver's numbered identifiers for connections, conditionals, commands, variables
 * and events, each with an explicit value.
 */
using Quasario.Common.Driver;

namespace vcr
{
	internal enum ProxyConnection
	{
		VCR = 5001
	};

	internal enum RoomConnection
	{
		AUDIO_SELECTION = 7000,
		VIDEO_SELECTION = 7001
	};

	internal enum Conditional
	{
		IS_ON = 0,
		IS_OFF = 1,
		CURRENT_INPUT = 2,
		LAST_CHANNEL = 3
	};

	internal enum Command
	{
		ON = 0,
		OFF = 1,
		PLAY = 2,
		STOP = 3,
		PAUSE = 4,
		SKIP_FWD = 5,
		SKIP_REV = 6,
		SCAN_FWD = 7,
		SCAN_REV = 8,
		EJECT = 9,
		SET_CHANNEL = 10,
		START_CH_UP = 11,
		STOP_CH_UP = 12,
		START_CH_DOWN = 13,
		STOP_CH_DOWN = 14,
		PULSE_CH_UP = 15,
		PULSE_CH_DOWN = 16,
		CANCEL = 17,
		RECORD = 18,
		MENU = 19,
		UP = 20,
		DOWN = 21,
		LEFT = 22,
		RIGHT = 23,
		ENTER = 24,
		SET_INPUT = 25,
		RECALL = 26,
		INPUT_TOGGLE = 27,
		TV_VIDEO = 28,
		NUMBER_0 = 29,
		NUMBER_1 = 30,
		NUMBER_2 = 31,
		NUMBER_3 = 32,
		NUMBER_4 = 33,
		NUMBER_5 = 34,
		NUMBER_6 = 35,
		NUMBER_7 = 36,
		NUMBER_8 = 37,
		NUMBER_9 = 38,
		GO_TO_TRACK = 39,
		HYPHEN = 40,
		STAR = 41,
		POUND = 42
	}

	/// <summary>
	/// Values sit at 1000 and up, apart from the small Command and Conditional numbers, though two
	/// names repeat Conditional's.
	/// </summary>
	internal enum Variable
	{
		POWER_STATE = 1000,
		LAST_CHANNEL = 1001,
		CURRENT_INPUT = 1002
	}

	/// <summary>
	/// Starts at 1, unlike Command; EventsControl casts these to int to index the driver's Events,
	/// so changing a value redirects a button.
	/// </summary>
	internal enum Event
	{
		ON = 1,
		OFF = 2,
		PLAY = 3,
		STOP = 4,
		PAUSE = 5,
		RECORD = 6,
		CHANNEL_CHANGED = 7,
		INPUT_CHANGED = 8,
	};
}
