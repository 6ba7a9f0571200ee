namespace tuner
{
	// Enumerations

	/// <summary>
	/// Enumeration of all command constants.
	/// </summary>
	enum Command
	{
		/// <summary>
		/// Values count from zero in declaration order, so inserting or moving a command renumbers
		/// every command after it.
		/// </summary>
		ON,
		OFF,
		PRESET_UP,
		PRESET_DOWN,
		SKIP_FWD,
		SKIP_REV,
		SCAN_FWD,
		SCAN_REV,
		SET_INPUT,
		INPUT_TOGGLE,
		SET_CHANNEL,
		START_CH_UP,
		STOP_CH_UP,
		PULSE_CH_UP,
		START_CH_DOWN,
		STOP_CH_DOWN,
		PULSE_CH_DOWN,
		SET_PRESET,
		NUMBER_0,
		NUMBER_1,
		NUMBER_2,
		NUMBER_3,
		NUMBER_4,
		NUMBER_5,
		NUMBER_6,
		NUMBER_7,
		NUMBER_8,
		NUMBER_9,
		NUMBER_10_PLUS,
		NUMBER_100_PLUS,
		DASH,
		STAR,
		POUND,
	}

	/// <summary>
	/// Enumeration of all event constants.
	/// </summary>
		enum Event
	{
		/// <summary>
		/// OFF takes 2, and the pinned 7 and 8 leave 3 to 6 unused.
		/// </summary>
		ON = 1,
		OFF,
		CHANNEL_CHANGED = 7,
		INPUT_CHANGED = 8,
	}

	/// <summary>
	/// Enumeration of all property constants.
	/// </summary>
	enum Property
	{
		CurrentChannel,
		CurrentPreset,
		Online,
		Increment,
	}

	/// <summary>
	/// Enumeration of all conditional constants.
	/// </summary>
	enum Conditional
	{
		IS_ON,
		IS_OFF,
		LAST_CHANNEL,
		CURRENT_INPUT,
	}

	/// <summary>
	/// Enumeration of all variable constants.
	/// </summary>
	enum Variable
	{
		/// <summary>
		/// Numbering starts at 1000, which gives LAST_CHANNEL 1001 and CURRENT_INPUT 1002.
		/// </summary>
		POWER_STATE = 1000,
		LAST_CHANNEL,
		CURRENT_INPUT,
	}

	/// <summary>
	/// Enumation of all proxy connections.
	/// </summary>
	enum ProxyConnection
	{
		TUNER = 5001,
	}

	/// <summary>
	/// Enumeration of band types
	/// </summary>
	public enum BandTypes
	{
		BAND_UNKNOWN = 0,
		BAND_AM,
		BAND_FM,
		BAND_XM,
		/// <summary>
		/// This is an alias that shares value 1 with BAND_AM, not a separate band.
		/// </summary>
		BAND_DEFAULT = BAND_AM,
	}

	enum MoveModes
	{
		MODE_START,
		MODE_STOP,
		MODE_PULSE,
	}

	// Delegates
	public delegate void EventHandlerChannelChanged();
	public delegate void EventHandlerIncrementChanged();
	public delegate void EventHandlerInputChanged();
	public delegate void EventHandlerPowerChanged();
}
