/*
 * Declares the connection and audio/video ID enumerations, plus the delegate signatures for the
 * driver's feedback, receive-error, status and tuning-mode events.
 */
using System;
using System.Windows.Forms;

namespace tuner_232_cytabex
{
	/// <summary>
	/// Connection ID Definitions
	/// </summary>
	enum ProxyConnection 
	{ 
		TUNER = 5001
    };

    enum AV
    {
        AM_FM_1 = 3003,
        AM_FM_2 = 3004,
        XM = 3005,
        STEREO_OUT_1   = 4000,
        STEREO_OUT_2   = 4001,
        STEREO_OUT_3   = 4002,
    }

    ///////////////////////////////////////////////////////////////////////////////
    /// Event Interface Setup

    public delegate void EventFeedbackReceived(String sFeedback);
    public delegate void EventRecvError(String sError);
    public delegate void EventStatusChanged(String sStatus);
	/// <summary>
	/// The Boolean is the tuning-mode flag that the properties page shows in its tune-method
	/// checkbox.
	/// </summary>
	public delegate void EventTuningModeChange(Boolean bMode);
}
