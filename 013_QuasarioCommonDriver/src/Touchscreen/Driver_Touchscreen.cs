using System.Diagnostics;

using Quasario.Client;

namespace Quasario.Common.Driver.Touchscreen
{
	/// <summary>
	/// Command IDs for Touchscreen Drivers.
	/// </summary>
    internal enum Command
    {
        // Commands
        SET_BACKLIGHT = 0,
        /// <summary>
        /// IDs are stored or sent by number, so keep existing values fixed when adding commands.
        /// </summary>
        SET_BACKLIGHT_PRESET = 1,
        SET_CLICK_ON = 2,
        SET_CLICK_OFF = 3,
        SHOW_POPUP = 4,
        HIDE_POPUP = 5,
        SHOW_STATUS = 6,
        CLEAR_STATUS = 7,
    };

	/// <summary>
	/// Conditional IDs for Touchscreen Drivers.
	/// </summary>
    internal enum Conditional
    {
        // Conditionals
        ON = 0,
        /// <summary>
        /// Values in the 0 range are local screen state; the remote group starts at 100 so each
        /// block can grow without overlap.
        /// </summary>
        OFF = 1,
        BACKLIGHT_LEVEL = 2,
        BACKLIGHT_PRESET_LEVEL = 3,

        // Remote
        REMOTE_NAME = 100,
        /// <summary>
        /// Remote conditions come in on/off pairs at consecutive IDs, apart from REMOTE_NAME.
        /// </summary>
        IN_SESSION = 101,
        NOT_IN_SESSION = 102,
        DnD_ON = 103,
        DnD_OFF = 104,
        CAMERA_ON = 105,
        CAMERA_OFF = 106,
        ANSWER_W_VIDEO_ON = 107,
        ANSWER_W_VIDEO_OFF = 108,
        AUTO_ANSWER_ON = 109,
        AUTO_ANSWER_OFF = 110,
        MONITOR_MODE_ON = 111,
        MONITOR_MODE_OFF = 112
    };

	/// <summary>
	/// Event IDs for Touchscreen Drivers.
	/// </summary>
    public enum Event
    {
        /// <summary>
        /// Numbering starts at 1, so zero is not a valid event.
        /// </summary>
        SHORTCUT_PRESSED = 1,

        SHORTCUT_RELEASED = 2,

        /// <summary>
        /// Event that notifies if the Backlight level has changed.
        /// </summary>
        BACKLIGHTLEVEL = 3,

        /// <summary>
        /// Event that notifies if the Backlight Preset level has changed.
        /// </summary>
        BACKLIGHTPRESETLEVEL = 4,

        /// <summary>
        /// Event that notifies if the screen click has been enabled.
        /// </summary>
        CLICK_ENABLED = 5,

        /// <summary>
        /// Event that notifies if the screen click has been disabled.
        /// </summary>
        CLICK_DISABLED = 6,

        /// <summary>
        /// Event that notifies if a popup message has been displayed.
        /// </summary>
        POPUP_MESSAGE = 7,

        STATUS_MESSAGE = 8,

        /// <summary>
        /// Fixed events for four physical buttons, pressed then released, at consecutive IDs.
        /// </summary>
        BUTTON1_PRESSED = 9,
        BUTTON1_RELEASED = 10,
        BUTTON2_PRESSED = 11,
        BUTTON2_RELEASED = 12,
        BUTTON3_PRESSED = 13,
        BUTTON3_RELEASED = 14,
        BUTTON4_PRESSED = 15,
        BUTTON4_RELEASED = 16,

        /// <summary>
        /// Generic button events are spaced 100 apart from the per-button range, below
        /// WAKEUP_DETECTED at 300.
        /// </summary>
        BUTTON_PRESSED = 100,

        BUTTON_RELEASED = 200,

        WAKEUP_DETECTED = 300,

        /// <summary>
        /// Bright and dark are separate events rather than one level event, so a listener sees only
        /// the threshold crossing.
        /// </summary>
        AMBIENT_LIGHT_BRIGHT = 301,

        AMBIENT_LIGHT_DARK = 302,

        // Remote
        SESSION_START = 400,

        SESSION_END = 401,

        INCOMING_CALL = 402,

        DND_CHANGED = 403,

        AUTO_ANSWER_CHANGED = 404,

        MONITOR_MODE_CHANGED = 405,

        VOLUME_CHANGED = 406,

        CAMERA_CHANGED = 407,

        ANSWER_WITH_VID_CHANGED = 408,
    };
}
