/*
 * Declares the numeric codes for panel commands, a trouble condition, trouble start and clear
 * events and setup or trouble-type requests, plus a parameterless delegate named for refreshing
 * zone display.
 */
namespace securitypanel
{
	internal enum Command
	{
		GET_CURRENT_STATE = 0,
		GET_ALL_PARTITION_INFO = 1,
		GET_ALL_ZONE_INFO = 2,
		SET_PANEL_TIME_DATE = 3,
		SET_PARTITION_ENABLED = 4,
		SET_ZONE_INFO = 5,
		SET_ZONE_CONTROL = 6,
		ADDITIONAL_PANEL_INFO = 7,
		READ_PANEL_INFO = 8
	};

	internal enum Conditional
	{
		IN_TROUBLE = 0
	};

	internal enum Event
	{
		TROUBLE_START = 1,
		TROUBLE_CLEAR = 2
	};

	internal enum Request
	{
		GET_SETUP = 0,
		GET_TROUBLE_TYPE = 1
	};

	public delegate void UpdatePanelZoneInfoDisplayHandler();
}
