namespace meldero
{
	/// <summary>
	/// Numeric constants for this driver
	/// </summary>
	public enum Event
	{
		/// <summary>
		/// These numbers are fixed explicitly, so reordering the members does not change their
		/// values.
		/// </summary>
		SHORTCUT_PRESSED = 1,
		SHORTCUT_RELEASED = 2,
		BACKLIGHTLEVEL = 3,
		BACKLIGHTPRESETLEVEL = 4,
		CLICK_ENABLED = 5,
		CLICK_DISABLED = 6,
	}

	// Driver command enumeration
	enum Command
	{
		/// <summary>
		/// The values are implicit, running from 0 in declaration order, so inserting a member
		/// shifts every value after it.
		/// </summary>
		SET_BACKLIGHT = 0,
		SET_BACKLIGHT_PRESET,
		SET_CLICK_ON,
		SET_CLICK_OFF,
		SHOW_POPUP,
		HIDE_POPUP,
		SHOW_STATUS,
		CLEAR_STATUS
	};

    enum AV // audio input/output constants
    {
        /// <summary>
        /// STEREO_OUT_2 follows implicitly as 0xFA1.
        /// </summary>
        STEREO_OUT_1 = 0xFA0,
        STEREO_OUT_2,
    }

    // Conditional enumeration
    enum Conditional
	{
		/// <summary>
		/// These run 0 through 5 in declaration order.
		/// </summary>
		ON = 0,
		OFF,
		BACKLIGHT_LEVEL,
		BACKLIGHT_PRESET_LEVEL,
    VOLUME_FOLLOW_ROOM_ON,
    VOLUME_FOLLOW_ROOM_OFF,
	};
}
