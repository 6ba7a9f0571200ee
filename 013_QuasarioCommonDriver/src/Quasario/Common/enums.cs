using System;
using System.Xml;
using Quasario.Common;

namespace Quasario.Common
{
	/// <summary>
	/// Explicit numbers keep each member's value fixed when members are added or reordered.
	/// </summary>
	public enum ConnectionType 
	{
		Control 			= 1,
		Proxy 				= 2,
		Audio_Video 		= 3,
		Network				= 4,
		Video				= 5,
		Audio				= 6,
		Room				= 7,
		Device_Network		= 8,
		Power_Manage		= 9,

		// Names the driver parts use for these types (each equals the member it stands for).
		Unknown				= 0,
		PROXY				= Proxy,
		SECURITY			= Proxy,
		AUDIO				= Audio,
		AUDIO_OUT			= Audio,
		AudioRf				= Audio,
		Webcaster			= Audio,
		audio_digital_coax	= Audio,
		kSound				= Audio,
		eConnectionType_RF_Audio = Audio,
		VIDEO				= Video,
		SYNC				= Video,
		S					= Video,
		S_Video				= Video,
		eConnectionType_RF_Video = Video,
		AUDIO_VIDEO			= Audio_Video,
		AudioVideo			= Audio_Video,
		AV					= Audio_Video,
		COMBO				= Audio_Video,
		Toad				= Audio_Video,
		eci_HDMI_Pair		= Audio_Video,
		INPUT				= Control,
		INPUT_OUTPUT		= Control,
		Serial				= Control,
		Bidirectional		= Network,
		RoomControl			= Room,
		// Either RF kind: only compared with, never the type of a connection.
		eConnectionType_RF_Any = 10,
	}

	public enum Facing
	{
		Front 				= 0,
		Back				= 1,
		Top					= 2,
		Bottom				= 3,
		Left				= 4,
		Right				= 5,
	}

	public enum Logic 
	{ 
		Equal				= 0,
		NotEqual			= 1,
		LessThan			= 2,
		LessThanOrEqual		= 3,
		GreaterThan			= 4,
		GreaterThanOrEqual	= 5,

		// Names the driver parts use for these comparisons.
		EQ					= Equal,
		EQUAL				= Equal,
		NEQ					= NotEqual,
		NOT_EQUAL			= NotEqual,
		LT					= LessThan,
		LESS_THAN			= LessThan,
		LE					= LessThanOrEqual,
		LESS_EQUAL_THAN		= LessThanOrEqual,
		GT					= GreaterThan,
		GREATER_THAN		= GreaterThan,
		GE					= GreaterThanOrEqual,
		GREATER_EQUAL_THAN	= GreaterThanOrEqual,
	}; 
}

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Values are grouped in numbered blocks with gaps between families, for example 10–21 for
	/// digits and 30–50 for inputs, so a family can grow without renumbering others. New codes must
	/// stay below MAX.
	/// </summary>
	public enum CommandCodeId
	{
		UNKNOWN = 0,

		PLAY = 1,
		STOP = 2,
		PAUSE = 3,
		SKIP_FWD = 4,
		SKIP_REV = 5,
		FAST_FWD = 6,
		FAST_REV = 7,
		RECORD = 8,

		NUMBER_0 = 10,
		NUMBER_1 = 11,
		NUMBER_2 = 12,
		NUMBER_3 = 13,
		NUMBER_4 = 14,
		NUMBER_5 = 15,
		NUMBER_6 = 16,
		NUMBER_7 = 17,
		NUMBER_8 = 18,
		NUMBER_9 = 19,
		NUMBER_10_PLUS = 20,
		NUMBER_100_PLUS = 21,
			
		HYPHEN = 22,
		STAR =	23,
		POUND = 24,
		PERIOD = 25,

		INPUT_TOGGLE = 30,
		CD = 31,
		DVD = 32,
		VIDEO_1 = 33,
		VIDEO_2 = 34,
		VIDEO_3 = 35,
		VIDEO_4 = 36,
		VIDEO_5 = 37,
		TAPE_1 = 38,
		TAPE_2 = 39,
		TUNER = 40,
		PHONO = 41,
		SAT_1 = 42,
		SAT_2	= 43,
		VCR_1	= 44,
		VCR_2 = 45,
		AUX = 46,
		LINE_INPUT_17 = 47,
		LINE_INPUT_18 = 48,
		LINE_INPUT_19 = 49,
		LINE_INPUT_20 = 50,

		RF_INPUT_TOGGLE = 60,
		RF_INPUT_1 = 61,
		RF_INPUT_2 = 62,
		RF_INPUT_3 = 63,
		RF_INPUT_4 = 64,
		RF_INPUT_5 = 65,
		RF_INPUT_6 = 66,
		RF_INPUT_7 = 67,
		RF_INPUT_8 = 68,
		RF_INPUT_9 = 69,
		RF_INPUT_10 = 70,
	
		POWER_ON = 101,
		POWER_OFF = 102,
		POWER_TOGGLE = 103,

		CHANNEL_UP = 104,
		CHANNEL_DOWN = 105,

		VOLUME_UP = 106,
		VOLUME_DOWN = 107,

		MENU = 108,
		BACK = 109,
		RETURN = 110,
		ENTER = 111,
		TV_VIDEO = 112,

		UP = 113,
		DOWN = 114,
		LEFT = 115,
		RIGHT = 116,

		EJECT_CLOSE = 117,

		PAGE_UP = 118,
		PAGE_DOWN = 119,

		INFO = 120,

		CANCEL = 121,

		RECALL = 122,
		DVR = 123,
		GUIDE = 124,
			
		DISPLAY = 125,
		DISC = 126,
		TRACK = 127,

		/// <summary>
		/// 129 is not assigned.
		/// </summary>
		PULSE_SUR_UP		= 128,
		
		SELECT_PRESET_X = 130,
		TUNE_UP = 131,
		TUNE_DOWN = 132,
		SEARCH_UP = 133,
		SEARCH_DOWN = 134,

		PRESET_UP = 135,
		PRESET_DOWN = 136,

		MUTE_ON = 137,
		MUTE_OFF = 138,
		MUTE_TOGGLE = 139,

		GO_TO_AM = 140,
		GO_TO_FM = 141,
		TOGGLE_AM_FM = 142,

		BASS_UP = 143,
		BASS_DOWN = 144,
		TREBLE_UP = 145,
		TREBLE_DOWN = 146,
		BALANCE_UP = 147,
		BALANCE_DOWN = 148,
		LOUDNESS_ON = 149,
		LOUDNESS_OFF = 150,
		LOUDNESS_TOGGLE = 151,

		PULSE_ASPECT_RATIO = 152,  // toggles the aspect ratio in HD projectors
		PIP				   = 153, // Picture in Picture

		// Names the driver parts (the generic A/V driver's wizard pages) use for these codes;
		// each equals the code it stands for.
		Play = PLAY, CCID_PLAY = PLAY,
		Stop = STOP, CCID_STOP = STOP,
		Pause = PAUSE, CCID_PAUSE = PAUSE,
		CCID_RECORD = RECORD,
		SkipForward = SKIP_FWD, CCID_SKIP_FWD = SKIP_FWD,
		SkipReverse = SKIP_REV, CCID_SKIP_BACK = SKIP_REV,
		ScanForward = FAST_FWD, SCAN_FWD = FAST_FWD, CCID_SCAN_FWD = FAST_FWD,
		ScanReverse = FAST_REV, SCAN_REV = FAST_REV, CCID_SCAN_BACK = FAST_REV,
		Number0 = NUMBER_0, IR_0 = NUMBER_0, CCID_NUMBER_0 = NUMBER_0,
		Number1 = NUMBER_1, IR_1 = NUMBER_1, CCID_NUMBER_1 = NUMBER_1,
		Number2 = NUMBER_2, IR_2 = NUMBER_2, CCID_NUMBER_2 = NUMBER_2,
		Number3 = NUMBER_3, IR_3 = NUMBER_3, CCID_NUMBER_3 = NUMBER_3,
		Number4 = NUMBER_4, IR_4 = NUMBER_4, CCID_NUMBER_4 = NUMBER_4,
		Number5 = NUMBER_5, IR_5 = NUMBER_5, CCID_NUMBER_5 = NUMBER_5,
		Number6 = NUMBER_6, IR_6 = NUMBER_6, CCID_NUMBER_6 = NUMBER_6,
		Number7 = NUMBER_7, IR_7 = NUMBER_7, CCID_NUMBER_7 = NUMBER_7,
		Number8 = NUMBER_8, IR_8 = NUMBER_8, CCID_NUMBER_8 = NUMBER_8,
		Number9 = NUMBER_9, IR_9 = NUMBER_9, CCID_NUMBER_9 = NUMBER_9,
		Dash = HYPHEN, DASH = HYPHEN, NUM_DASH = HYPHEN, CCID_DASH = HYPHEN,
		Asterisk = STAR, ASTERISK = STAR, NUM_ASTERISK = STAR, CCID_ASTERISK = STAR,
		Pound = POUND, NUM_HASH = POUND, CCID_POUND = POUND,
		ToggleInput = INPUT_TOGGLE, TOGGLE_INPUT = INPUT_TOGGLE,
		ChannelUp = CHANNEL_UP, NUM_CHANNEL_UP = CHANNEL_UP, CCID_CHANNEL_UP = CHANNEL_UP,
		ChannelDown = CHANNEL_DOWN, NUM_CHANNEL_DOWN = CHANNEL_DOWN, CCID_CHANNEL_DOWN = CHANNEL_DOWN,
		VOLUME_UP_ON = VOLUME_UP,
		VOLUME_DOWN_ON = VOLUME_DOWN,
		Menu = MENU, IR_MENU = MENU, CCID_MENU = MENU,
		Enter = ENTER, IR_ENTER = ENTER, CCID_ENTER_ITEM = ENTER,
		TvVideo = TV_VIDEO, TVVideo = TV_VIDEO, CCID_TV_VIDEO = TV_VIDEO,
		Up = UP, UpArrow = UP, IR_UP = UP, CCID_ARROW_UP = UP,
		Down = DOWN, DownArrow = DOWN, IR_DOWN = DOWN, CCID_ARROW_DOWN = DOWN,
		Left = LEFT, LeftArrow = LEFT, IR_LEFT = LEFT, CCID_ARROW_LEFT = LEFT,
		Right = RIGHT, RightArrow = RIGHT, IR_RIGHT = RIGHT, CCID_ARROW_RIGHT = RIGHT,
		IR_EJECT = EJECT_CLOSE,
		CCID_PAGE_UP = PAGE_UP,
		CCID_PAGE_DOWN = PAGE_DOWN,
		Info = INFO, IR_INFO = INFO, CCID_INFO = INFO,
		Cancel = CANCEL, IR_CANCEL = CANCEL, CCID_CANCEL = CANCEL,
		Recall = RECALL, IR_RECALL = RECALL, CCID_RECALL = RECALL,
		CCID_DVR = DVR,
		CCID_GUIDE = GUIDE,
		XmSurroundModeTOAD = PULSE_SUR_UP,
		MuteOn = MUTE_ON,
		MuteOff = MUTE_OFF,
		MuteToggle = MUTE_TOGGLE, MUTE_ON_OFF = MUTE_TOGGLE,
		BASS_UP_ON = BASS_UP,
		BASS_DOWN_ON = BASS_DOWN,
		TREBLE_UP_ON = TREBLE_UP,
		TREBLE_DOWN_ON = TREBLE_DOWN,
		BALANCE_UP_ON = BALANCE_UP,
		BALANCE_DOWN_ON = BALANCE_DOWN,
		LOUDNESS_ON_OFF = LOUDNESS_TOGGLE,
		TOGGLE_AR = PULSE_ASPECT_RATIO, CCID_ASPECT_RATIO_PULSE = PULSE_ASPECT_RATIO,
		TOGGLE_PIP = PIP,

		MAX = 1000,
	};

    public enum InputSelectionMethods { Macro, ToggleCode};
	public enum ControlMethod 
	{
		Unknown				= 0,
		IR					= 1,
		Serial				= 2,

		// Names the driver parts use for IR control (IR emitted by the controller).
		Ir					= IR,
		Local_IR			= IR,
		InfraredExpander	= IR,
		Builtin				= IR,
	};
}

namespace Quasario.Common.Driver
{
    public enum EndianType {NONE, BIG, LITTLE};
    public enum DataType {NONE, DECIMAL, HEX, BCD};
}

namespace Quasario.Common.Driver
{
	/// <summary>
	/// The value is fixed explicitly and lies outside the ranges used by the other enums here.
	/// </summary>
	public enum LevelConditional 
	{
		// Conditional IF_VALUE  (level value is in range) 
		IF_VALUE			= 9901,
	}

	/// <summary>
	/// The value is fixed explicitly, well away from CommandCodeId's range up to MAX.
	/// </summary>
	public enum LevelEvent 
	{
		// Event VALUE_CHANGED (event when level value has changed to any value). 
		VALUE_CHANGED		= 9000,
	}
}

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Linear mapping between raw device values and world units. Both raw and world ranges must be
	/// non-empty, since each slope divides by one of them. For example, raw 0..255 to world 0..100
	/// gives m = 100/255 and b = 0, so raw 51 scales to 20 and NormalizeValue(20) returns 51.
	/// </summary>
	public interface ILevelScale
	{
		/// <summary>
		/// Scales the value from RawValue to WorldValue
		/// Math looks something like
		///    double m = (WorldMax-WorldMin)/(RawMax - RawMin);
		///    double b = WorldMax - m*RawMax;
		///    return m*RawValue+b;
		/// </summary>
		double ScaleValue(double RawValue);

		/// <summary>
		/// Opposite of scalevalue.
		///    double m = (RawMax-RawMin)/(WorldMax - WorldMin);
		///    double b = RawMax - m*WorldMax;
		///    return m*WorldValue+b;
		/// </summary>
		double NormalizeValue(double WorldValue);

		/// <summary>
		/// Just like ScaleValue, except it has no offsets.
		/// Math looks something like
		///    double m = (WorldMax-WorldMin)/(RawMax - RawMin);
		///    return m*RawValue;
		/// </summary>
		double ScaleIntervalValue(double RawValue);

		/// <summary>
		/// Just like NormalizeValue, except it has no offsets.
		///    double m = (RawMax-RawMin)/(WorldMax - WorldMin);
		///    return m*WorldValue;
		/// </summary>
		double NormalizeIntervalValue(double WorldValue);

		/// <summary>
		/// Units Abbreviation ('r'/'rpm', 'w'/'Watts', 'amps'/'A', 'c'/'Celsius, 'f'/'Fahrenheit', 'v'/'Volts', '%'/'%')
		///			currently, only used for driver property states
		/// </summary>
		string UnitsAbbreviation { get; }

		/// <summary>
		/// Units Name (RPM, Watts, Amps, Celsius, Fahrenheit, Volts)
		///			currently, only used for driver property states
		/// </summary>
		string UnitsName { get; }
	}
}

namespace Quasario.Common.Driver
{
	/// <summary>
	/// BI_DIRECTION covers a connection that carries data both ways.
	/// </summary>
	public enum DataDirection {INPUT, OUTPUT, BI_DIRECTION};

	/// <summary>
	/// The driver parts' pages name the three behaviours in many ways; each name after the first
	/// three stands for the behaviour its buttons have (by its name or, for names of a look, by
	/// how the page uses the buttons).
	/// </summary>
	public enum C4Style
	{
		BUTTON, RADIO, CHECK_BUTTON,

		Button = BUTTON, PushButton = BUTTON, Push = BUTTON, PUSH = BUTTON,
		Momentary = BUTTON, MOMENTARY = BUTTON, Normal = BUTTON, Standard = BUTTON,
		ImagesOnly = BUTTON, background = BUTTON, Invisible = BUTTON, FlipHorizontal = BUTTON,
		Oval = BUTTON, Round = BUTTON, Rectangle = BUTTON, W16 = BUTTON, Style2 = BUTTON,
		ButtonAndLED = BUTTON,

		Radio = RADIO, RADIO_BUTTON_LARGE = RADIO, EdgeRadioButton = RADIO, Bitmap = RADIO,
		Circle = RADIO, Default = RADIO, Image = RADIO, image = RADIO, CUSTOM_BUTTON = RADIO,
		OnOffToggleHybrid = RADIO,

		Check = CHECK_BUTTON, CheckBox = CHECK_BUTTON, Checkbox = CHECK_BUTTON,
		ToggleCheckbox = CHECK_BUTTON, ToggleButton = CHECK_BUTTON,
	};

	/// <summary>
	/// The names after the first five are the ones the driver parts' pages use.
	/// </summary>
	public enum C4ButtonState
	{
		NORMAL, HOVER, DEPRESS, CHECKED, DISABLED,

		Normal = NORMAL, normal = NORMAL, State0 = NORMAL, Off = NORMAL, UnPressed = NORMAL,
		AllStates = NORMAL, CUSTOM_BUTTON_RELEASED = NORMAL,
		Down = DEPRESS,
		Pressed = CHECKED,
		Disabled = DISABLED,
	};
	/// <summary>
	/// Callback signatures shared by the drivers. DataFromUIHandler receives the XML as a string
	/// plus its attributes, while DataFromUIXMLHandler receives the parsed node.
	/// </summary>
	public delegate void EventStatus(StatusType e);
	public delegate void CapabilitiesChangedHandler();
	public delegate void DataFromUIHandler(string xml, XmlAttributeCollection Attributes);
	public delegate void DataFromUIXMLHandler(XmlNode xml);
	public delegate void AVConnectionsChangedHandler();
}
