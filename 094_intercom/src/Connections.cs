/*
 * Public integer enumerations for the intercom namespace, covering device and call states, events,
 * conditions, commands, properties and architecture types. Every member has an explicit number, so
 * existing values stay fixed if members are reordered or added.
 */
namespace intercom
{
	/// <summary>
	/// NOTREADY is 0, so a Device_State field that is never assigned reads as NOTREADY.
	/// </summary>
	public enum Device_State
	{
		NOTREADY = 0,
		IDLE = 1,
		BUSY = 2,
		MAX_CALLS = 3
	}

	/// <summary>
	/// NONE is 0, which makes it the default value of any Call_State that is never assigned.
	/// </summary>
	public enum Call_State
	{
		NONE = 0,
		READY = 1,
		INCOMING = 2,
		OUTGOING = 3,
		ACTIVE = 4,
		PAUSED = 5
	}

	/// <summary>
	/// Numbering starts at 1 and there is no 0 member, so default(IntercomEvent) is not a named
	/// event.
	/// </summary>
	public enum IntercomEvent
	{
		EVENT_INCOMING_CALL = 1,
		EVENT_OUTGOING_CALL = 2,
		EVENT_CALL_STARTED = 3,
		EVENT_CALL_ENDED = 4,
		EVENT_CALL_PAUSED = 5,
		EVENT_CALL_RESUMED = 6,
		EVENT_CALL_ACCEPTED = 7,
		EVENT_CALL_REJECTED = 8,
		// status changes
		EVENT_MUTE_AUDIO = 9,
		EVENT_USE_CAMERA = 10,

		EVENT_DND_CHANGED = 11,
		EVENT_AUTO_ANSWER_CHANGED = 12,
		EVENT_MONITOR_MODE_CHANGED = 13,
		EVENT_SEND_VIDEO_CHANGED = 14,
		EVENT_PLAY_DOOR_CHIME_CHANGED = 15,
		EVENT_RINGER_VOLUME_CHANGED = 16,
		EVENT_SPEAKER_VOLUME_CHANGED = 17,
		EVENT_MICROPHONE_GAIN_CHANGED = 18,
		
		/// <summary>
		/// The button events come in pressed and released pairs: 19 and 21 for the first button, 20
		/// and 22 for the second.
		/// </summary>
		EVENT_CUSTOM_BUTTON1_PRESSED = 19,
		EVENT_CUSTOM_BUTTON2_PRESSED = 20,
		// Event triggered when the custom button has been relesed
		EVENT_CUSTOM_BUTTON1_RELEASED = 21,
		EVENT_CUSTOM_BUTTON2_RELEASED = 22
	}

	/// <summary>
	/// Like IntercomEvent, this starts at 1, so the default value 0 matches no condition.
	/// </summary>
	public enum Conditional
	{
		IS_CALLER_MATCHED = 1,
		IS_DND = 2,
		IS_AUTO_ANSWER = 3,
		IS_SEND_VIDEO = 4,
		IS_MONITOR_MODE = 5,
		IS_IN_A_CALL = 6,
	}

	/// <summary>
	/// Commands run without gaps from 0 to 41, so a default IntercomCommand equals
	/// GET_DEVICE_STATE.
	/// </summary>
	public enum IntercomCommand
	{
		GET_DEVICE_STATE = 0,
		GET_SESSION = 1,
		GET_CURRENT_STATE = 2,
		GET_SIP_USERNAME = 3,

		SET_EXCLUDE_FROM_NAVIGATOR = 4,
		SET_PLAY_DOORCHIME = 5,

		SET_DND = 6,
		SET_AUTO_ANSWER = 7,
		SET_SEND_VIDEO = 8,
		SET_MONITOR_MODE = 9,

		SET_ECHO_CALIBRATION = 10,
		SET_DISABLE_ECHOCANCELLATION = 11,
		SET_RINGER_VOLUME = 12,
		SET_SPEAKER_VOLUME = 13,
		SET_MICROPHONE_GAIN = 14,

		SET_USE_ALT_CAMERA = 15,
		SET_ALT_CAMERA_NAME = 16,
		SET_ALT_CAMERA_DEVID = 17,
		SET_ALT_CAMERA_PROXYID = 18,
		SET_USE_CUSTOM_BUTTON = 19,
		SET_CUSTOM_BUTTON_LABEL = 20,
		SET_CAMERA_ENABLED = 21,

		START_CALL = 22,
		END_CALL = 23,
		CLEAR_SESSIONS = 24,
		ACCEPT_CALL = 25,
		REJECT_CALL = 26,
		PAUSE_CALL = 27,
		RESUME_CALL = 28,
		PLAY_DOOR_CHIME = 29,

		START_EXTERNAL_CALL = 30,

		START_FORK_CALL = 31,

		GROUP_CALL = 32,

		MOBILE_CALL = 33,

		START_CUSTOM_CALL = 34,

		CUSTOM_BUTTON_PRESSED = 35,
		CUSTOM_BUTTON_RELEASED = 36,

		GET_AGENT_EXIST = 37,

		// Should we use intercom camera
		USE_CAMERA = 38,

		// Set to high definition stream
        SET_HIGH_DEFINITION = 39,
        SET_DIAL_PAD_UI = 40,
        SEND_DTMF = 41
    }

	/// <summary>
	/// Values run without gaps from 0 to 26.
	/// </summary>
	public enum IntercomProperty
	{
		excludeFromNav = 0,
		playDoorChime = 1,
		dndSetting = 2,
		autoAnswer = 3,
		sendVideo = 4,
		monitorMode = 5,
		echoCalibration = 6,
		disableEchoCancellation = 7,
		ringerVol = 8,
		speakerVol = 9,
		microphoneGain = 10,
		useAltCamera = 11,
		altCameraName = 12,
		altCameraDevId = 13,
		altCameraProxyId = 14,
		useCustomButton = 15,
		customButtonLabel = 16,
		useCustomButton1 = 17,
		customButton1Label = 18,
		useCustomButton2 = 19,
		customButton2Label = 20,
		cameraEnabled = 21,
		highDefinition = 22,
		dialPadUI = 23,
		hardwareVersion = 24,
		restartUA = 25,
		sendDtmf = 26
	}
    /// <summary>
    /// UNK is the last member at 5, while the default value 0 is VDB, not UNK.
    /// </summary>
    public enum Arch_Type
    {
		VDB = 0,
		T4 = 1,
		T3 = 2,
		USP = 3,
		DS2 = 4,
		UNK = 5
    }
}
