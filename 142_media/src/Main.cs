/*
 * Declares the shared media-control vocabulary: condition, playback-event, command and property
 * enums, delegate signatures for property and scroll notifications, and an interface exposing
 * scroll position per axis.
 */
using System.Diagnostics;

namespace media
{
	public enum Conditional {ONLINE, CURRENT_STATUS};
	/// <summary>
	/// PLAY, STOP and PAUSE share the values of PLAYING, STOPPED and PAUSED (0, 1, 2), so they
	/// compare equal and converting a value to a name may give either.
	/// </summary>
	public enum Event {PLAYING, STOPPED, PAUSED, PLAY = PLAYING, STOP = STOPPED, PAUSE = PAUSED};
	public enum Command
	{
			PLAY, STOP, PAUSE, SKIP_FWD, SKIP_REV, SCAN_FWD, SCAN_REV, SEND_COMMAND, SET_SHUFFLE, SET_REPEAT,
			MENU, GET_MENU, MENU_SELECT, QUERY_CURRENT_SETTINGS, LIST_SELECT, LIST_BACK, GET_NEXT, SELECT_PLAY,
			START_SCAN_FWD, STOP_SCAN_FWD, START_SCAN_REV, STOP_SCAN_REV, SEARCH, RESET, UP, DOWN, LEFT, RIGHT, ENTER
	};
	public enum Property
	{
	    iport_name, shuffle_mode, repeat_mode, media_info_1, media_info_2, media_info_3, play_status, ElapsedTime, RemainingTime, CurrentSong, TotalSongs, ListItems, MenuItems, Page, busy, show_menutext
	};

	/// <summary>
	/// The value arrives boxed as object, so a handler casts it according to prop.
	/// </summary>
	public delegate void EventHandlerProperty (Property prop, object val);
	internal delegate string GetPropertiesEventHandler();
	public delegate void ScrollEventHandlerExpanded(object sender, ScrollEventArgsExpanded e);
	public enum ScrollEventOrientation {Horizontal, Vertical};
	public interface IScrollExposed
	{
	    event ScrollEventHandlerExpanded ScrollExpanded;
	    /// <summary>
	    /// Nothing here enforces a range on these percentages.
	    /// </summary>
	    double ScrollBarPercentOfMaxHorizontal { get; set; }
	    double ScrollBarPercentOfMaxVertical { get; set; }
	}
}
