/*
 * Declares the IDs and the callback signature shared by the driver and its controls: Command,
 * Conditional and Event values are cast to integer IDs, and Property values tag each
 * EventHandlerProperty call.
 */
using System;

namespace ipod
{
	/// <summary>
	/// Summary description for Enums.
	/// </summary>
	public enum Command
    {
        PLAY = 0,
        STOP,
        PAUSE,
        SKIP_FWD,
        SKIP_REV,
        SCAN_FWD,
        SCAN_REV,
        SEND_COMMAND,
        RESET 
    }

    public enum Conditional
    {
        ONLINE = 0,
        CURRENT_STATUS
    }

    public enum Event
    {
        DOCKED = 0,
        UNDOCKED,
        PLAYING,
        STOPPED,
        PAUSED
    }   

    /// <summary>
    /// val is a bool for has_video, online and busy and a string for the other properties, as
    /// Driver.OnDataFromDriver raises them.
    /// </summary>
    public delegate void EventHandlerProperty(Property prop, object val);

    public enum Property
    {
        iport_name = 0,
        has_video,
        online,
        shufflemode,
        repeatmode,
        playing_song_album_name,
        playing_song_title_name,
        playing_song_artist_name,
        play_status,
        Time, //define as 'Time' due to graphic runtime keywork 'Time' conflict.
        Progress,
        ListItems,
        Page,
        busy,
        show_menutext
    }
}
