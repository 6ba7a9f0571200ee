/*
 * Declares the delegate signatures for the driver's change notifications, along with numeric enums
 * for variables, commands, events, conditionals, properties, move modes and power-control methods.
 * The explicit values fix each member's number, so code that casts between these enums and
 * integers depends on them.
 */
using System;
using System.Collections;

namespace tunerXM
{
	// Delegate types that let the driver's listeners catch its events.

	public delegate void EventHandlerSignalStrengthChanged(int nNewLevel);
	public delegate void EventHandlerAvailableStationsChanged(ArrayList newStations);
	public delegate void EventHandlerCurrentStationChanged(string newStation);
	public delegate void EventHandlerCurrentSongInfoChanged(SongInfo si);
	public delegate void EventHandlerSDARSidChanged(string NewID);
	public delegate void EventHandlerPowerChanged();

	/// <summary>
	/// These ids run one after another, from 1000 through 1008.
	/// </summary>
	enum Variable
	{
		POWER_STATE			= 1000,
		LAST_CHANNEL		= 1001,
		XM_SDARS_ID			= 1002,
		SIGNAL_STRENGTH		= 1003,
		CURRENT_CHANNEL_INFO= 1004,
		CHANNEL_DETAILS		= 1005,
		AVAILABLE_CHANNELS	= 1006,
		AVAILABLE_CATEGORIES= 1007,
		CATEGORY__NAME		= 1008
	}

	enum ProxyConnection
	{
		TUNERXM			= 5001
	}

	/// <summary>
	/// These values run from 0 to 11 with no gaps.
	/// </summary>
	enum Command
	{
		ON						= 0,
		OFF						= 1,
		XM_SELECT_CHANNEL		= 2,
		PULSE_CH_UP				= 3,
		PULSE_CH_DOWN			= 4,
		START_CH_UP				= 5,
		STOP_CH_UP				= 6,
		START_CH_DOWN			= 7,
		STOP_CH_DOWN			= 8,
		ENABLE_TRAPS			= 9,
		DISABLE_TRAPS			= 10,
		GET_PROPERTIES			= 11
	}

	/// <summary>
	/// Here ON is 1 and OFF is 2, while in Command they are 0 and 1, so casting one enum to the
	/// other does not map ON to ON.
	/// </summary>
	enum Event
	{
		ON				= 1,
		OFF				= 2
	}

	enum Conditional 
	{
		IS_ON							= 0,
		IS_OFF							= 1,
		LAST_CHANNEL					= 2
	} 

	enum Property
	{
		CurrentChannel					= 0,
		CurrentPreset					= 1,
		Online							= 2
	}

	enum MoveModes
	{
		MODE_START						= 0,
		MODE_STOP						= 1,
		MODE_PULSE						= 2
	}

	/// <summary>
	/// Possible power control methods.
	/// </summary>
	public enum PowerControlMethods
	{
		/// <summary>
		/// Unknown is zero, so an unset or default PowerControlMethods value reads as unknown.
		/// </summary>
		POW_CON_UNKNOWN     = 0,
		POW_CON_ALWAYS_ON   = 1,
		POW_CON_DISCRETE_CODES = 2,
		POW_CON_MACRO       = 3,
		POW_CON_VIDEO_SENSING = 4,
		POW_CON_CONTACT_SENSING = 5,
		POW_CON_DIRECT_CONTROL = 6
	}
}
