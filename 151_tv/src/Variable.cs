/*
 * Numbers the device state variables from 1000 upward in declaration order.
 */
using System.Windows.Forms;

namespace tv
{
	// variables in .c4z
    enum Variable
    {
		CURRENT_VOLUME_LEVEL = 1000,
		CURRENT_INPUT,
        POWER_STATE,
        LAST_CHANNEL,
        CURRENT_BASS_LEVEL,
        CURRENT_TREBLE_LEVEL,
        CURRENT_BALANCE_LEVEL,
        CURRENT_LOUDNESS,
	    /// <summary>
	    /// Resolves to 1008.
	    /// </summary>
	    CURRENT_MUTE
	}
}
