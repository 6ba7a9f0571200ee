/*
 * Assigns numeric codes to the conditional checks, counting up from zero in declaration order.
 */
using System.Windows.Forms;

namespace tv
{
    // conditionals in .c4z
    enum Conditional
    {
        IS_ON = 0,
        IS_OFF,
        LAST_CHANNEL,
        CURRENT_VOLUME_LEVEL,
        CURRENT_INPUT,
        CURRENT_BASS_LEVEL,
        CURRENT_TREBLE_LEVEL,
        CURRENT_BALANCE,
        IS_LOUDNESS,
		/// <summary>
		/// Implicit numbering makes IS_MUTE 9 and IS_MUTE_OFF 10.
		/// </summary>
		IS_MUTE,
		IS_MUTE_OFF
    }
}
