/*
 * Numeric event codes plus the delegate types used to report power, input, channel and level
 * changes.
 */
using System.Windows.Forms;

namespace tv
{
    // events in .c4z
    public enum Event
    {
        ON = 1,
        /// <summary>
        /// Implicitly 2, one after ON.
        /// </summary>
        OFF,
		CHANNEL_CHANGED = 7,
		INPUT_CHANGED = 8,
		VOLUME_LEVEL_CHANGED = 5,
		BASS_LEVEL_CHANGED = 9,
		TREBLE_LEVEL_CHANGED = 10,
		BALANCE_LEVEL_CHANGED = 11,
		LOUDNESS_CHANGED = 12,
		MUTE_CHANGED = 13,
		AUDIO_PARAMETER_CHANGED = 100
	}

	public delegate void EventHandlerPowerChanged();

	public delegate void EventHandlerInputChanged(int input);
	
	public delegate void EventHandlerChannelChanged(string channelStr);

	/// <summary>
	/// The Event argument tells which level val belongs to.
	/// </summary>
	public delegate void EventHandlerVolume(Event e, int val);
}
