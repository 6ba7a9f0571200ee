using System;

namespace blind
{
	/// <summary>
	/// Proxy binding ID used to connect to the blind.
	/// </summary>
	enum ProxyConnection
    {
		BLIND = 5001
    }

	/**********************************
	 * Commands we receive from ourselves or other drivers
	 */
	enum Command
	{
		/// <summary>
		/// Order defines the numeric command values, so new entries belong at the end.
		/// </summary>
		SET_LEVEL_TARGET,
		SET_LEVEL_TARGET_PRESET_ID,
		STOP,
		TOGGLE,
		SET_TYPE,
		SET_MOVEMENT,
	}

	/**********************************
	 * The IDs of fixed presets (ie. can only rename IF_LEVEL_PRESET States)
	 */
	enum FixedPresetIDs
	{
		OPEN = 1,
		CLOSED,
		SECONDARY_CLOSED
	}

	enum Variable
	{
		//Then we have state we keep track of..
		IsOpen = 1000,				   //Bool/string
		IsFullyClosed = 1001,		   //Bool/string
		IsStopped = 1002,			   //Bool/string
        IsFullyOpen = 1003,			   //Bool/string
        Level = 1004,                  //(int)
        Level_Target = 1005,           //(int)
		Type = 1006,
		Movement = 1007,
		IsClosedSecondary = 1008	   //Bool/string
	}

	enum Conditional
    {
		/// <summary>
		/// Zero-based and order-dependent; inserting an entry renumbers every one after it.
		/// </summary>
		IF_OPEN = 0,
		IF_FULLY_CLOSED,
		IF_STOPPED,
		IF_FULLY_OPEN,
		IF_MOVING,
		IF_LEVEL,
		IF_LEVEL_PRESET,
		IF_LEVEL_TARGET,
		IF_LEVEL_TARGET_PRESET,
		IF_OPENING,
		IF_CLOSING,
		IF_TYPE,
		IF_MOVEMENT
	}

	//Event IDs
	enum Event
	{
		/// <summary>
		/// Event IDs start at 1, so their numbering differs from Conditional's.
		/// </summary>
		OPEN = 1,
        FULLY_CLOSED,
        STOPPED,
        FULLY_OPEN,
        MOVING,
		LEVEL_CHANGED,
		LEVEL_TARGET_CHANGED,
		OPENING,
		CLOSING,
		CLOSED_SECONDARY
	}

	public delegate void PresetsChanged();
	public delegate void PropertyButtonsChangedEvent(int levelNum);
	public delegate void EventHandlerPositionChanged();
}
