/*
 * Acts as the designer-side proxy for an intercom driver. It keeps a local mirror of the device's
 * capabilities, settings, call state and session details, and turns setter calls and UI actions
 * into XML commands for the driver. Replies and notifications come back through OnDataFromDriver,
 * which dispatches on their content to handle_get_state, handle_group_changed or
 * handle_call_state. Those handlers write the mirror through the same public properties. Property
 * setters either forward the new value to the driver or, while GettingFromDevice is set, only
 * refresh the display. Capability flags limit what each setting may store, so they must be applied
 * before the setting values.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace intercom
{
	public partial class Driver : ProxyBase, IDriverProperties
	{

		#region Driver Commands

		/// <summary>
		/// Raw command names passed to DriverCommand. The device, session, group, external-device
		/// and custom-button queries below use these strings rather than IntercomCommand members.
		/// </summary>
		private const string GET_DEVICE_LIST_CMD = "GET_DEVICE_LIST";
		private const string GET_SESSION_LIST_CMD = "GET_SESSION_LIST";
		private const string GET_SESSION_CMD = "GET_SESSION";

		/// <summary>
		/// Used both as the key the UI data handler is registered under and as the element name
		/// OnDriverData_SipUserName looks for in the payload.
		/// </summary>
		private const string SIP_USERNAME_CHANGED_NTF = "SIP_USERNAME";

		// groups
		private const string CREATE_GROUP_CMD = "CREATE_GROUP";
		/// <summary>
		/// Some group commands name the group by its name (create, add device, remove device).
		/// Others use its numeric groupId (rename, delete). See the methods in the Driver Devices
		/// region.
		/// </summary>
		private const string RENAME_GROUP_CMD = "RENAME_GROUP";
		private const string GET_GROUPS_LIST_CMD = "GET_GROUP_LIST";
		private const string DELETE_GROUP_CMD = "DELETE_GROUP";
		private const string ADD_DEVICE_TO_GROUP_CMD = "ADD_DEVICE_TO_GROUP";
		private const string DELETE_DEVICE_FROM_GROUP_CMD = "DELETE_DEVICE_FROM_GROUP";

		// exdevices
		private const string GET_EXDEVICE_LIST_CMD = "GET_EXDEVICE_LIST";

		// custom buttons
		private const string GET_CUSTBUTTONS_CMD = "GET_CUSTOM_BUTTONS";
		private const string CUSTOM_BUTTON_PRESSED_CMD = "CUSTOM_BUTTON_PRESSED";
		private const string CUSTOM_BUTTON_RELEASED_CMD = "CUSTOM_BUTTON_RELEASED";

		// tags
		private const string DEVICE_ID_XTAG = "deviceId";

		#endregion

		/// <summary>
		/// Convert.ToInt32 on an enum yields its underlying numeric value, so the result depends on
		/// how Media_Mode assigns its members.
		/// </summary>
		public static int media_mode_to_int(Media_Mode mode)
		{
			return Convert.ToInt32(mode);
		}

		/// <summary>
		/// Decimal text of media_mode_to_int. For example, a member whose underlying value is 3
		/// becomes "3".
		/// </summary>
		public static string media_mode_to_string(Media_Mode mode)
		{
			return media_mode_to_int(mode).ToString();
		}

		/// <summary>
		/// Seeds defaults before any device data arrives: door chime, video sending and camera
		/// start enabled, and the SIP user, caller and callee get placeholder names. The fields are
		/// written directly rather than through the properties, so nothing is sent to the driver
		/// here.
		/// </summary>
		public Driver()
			: base("20130605", "Intercom", "intercom")
		{
			this._playDoorChime = true;
			this._sendVideo = true;
			this._cameraEnabled = true;

			// Starting at 1 keeps IsHardwareRev2 false. HasEchoCancellation therefore does not
			// treat the device as revision 2 until a hardwareVersion value arrives.
			hardware_version_ = 1;

			_altCameraName = "";
			_customButton1Label = "";
			_customButton2Label = "";
			_sipUserName = "DEF_USERNAME";
			use_camera_ = true;
			_callerName = "caller";
			_calleeName = "callee";

			// Driver events.xml
			this.Events.Add(new DriverEvent((int)Event.INCOMING_CALL, "Incoming call", "When NAME is receiving a new incoming call"));
			// Each DriverEvent pairs an Event enum member, cast to int as its id, with the label
			// and description shown for it. The events are added in the order listed.
			this.Events.Add(new DriverEvent((int)Event.OUTGOING_CALL, "Outgoing call", "When NAME is making a new outgoing call"));
			this.Events.Add(new DriverEvent((int)Event.CALL_STARTED, "Call started", "When a call has started on NAME"));
			this.Events.Add(new DriverEvent((int)Event.CALL_ENDED, "Call ended", "When a call has ended on NAME"));
			this.Events.Add(new DriverEvent((int)Event.CALL_PAUSED, "Call paused", "When a call has been paused on NAME"));
			this.Events.Add(new DriverEvent((int)Event.CALL_RESUMED, "Call resumed", "When a call has resumed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.CALL_ACCEPTED, "Call accepted", "When a call has accepted on NAME"));
			this.Events.Add(new DriverEvent((int)Event.DND_CHANGED, "DND changed", "When the DND setting has changed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.AUTO_ANSWER_CHANGED, "Auto Answer changed", "When the Auto Answer setting has changed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.SEND_VIDEO_CHANGED, "Send Video changed", "When the Send video setting has changed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.MONITOR_MODE_CHANGED, "Monitor Mode changed", "When the Monitor Mode setting has changed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.RINGER_VOLUME_CHANGED, "Ringer Volume changed", "When the Ringer Volume has changed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.SPEAKER_VOLUME_CHANGED, "Speaker Volume changed", "When the Speaker Volume has changed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.MICROPHONE_GAIN_CHANGED, "Microphone Gain changed", "When the Microphone Gain has changed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.CUSTOM_BUTTON1_PRESSED, "Custom Button 1 Pressed", "When Custom Button 1 is pressed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.CUSTOM_BUTTON1_RELEASED, "Custom Button 1 Released", "When Custom Button 1 is released on NAME"));
			this.Events.Add(new DriverEvent((int)Event.CUSTOM_BUTTON2_PRESSED, "Custom Button 2 Pressed", "When Custom Button 2 is pressed on NAME"));
			this.Events.Add(new DriverEvent((int)Event.CUSTOM_BUTTON2_RELEASED, "Custom Button 2 Released", "When Custom Button 2 is released on NAME"));


			// Set up handlers to be called when the Driver node has a <data_from_ui> ... </data_from_ui>
			// xml tag (when you send the source's DataToDriver.. etc)
			RegisterDeviceDataHandler(SIP_USERNAME_CHANGED_NTF, new DataFromUIHandler(OnDriverData_SipUserName));
			// Each registration maps the name produced by IntercomProperty.ToString() (the
			// member's own name) to the handler that parses that payload.
			RegisterDeviceDataHandler(IntercomProperty.excludeFromNav.ToString(), new DataFromUIHandler(OnDriverData_ExcludeFromNavigator));
			RegisterDeviceDataHandler(IntercomProperty.playDoorChime.ToString(), new DataFromUIHandler(OnDriverData_PlayDoorChime));
			RegisterDeviceDataHandler(IntercomProperty.dndSetting.ToString(), new DataFromUIHandler(OnDriverData_DoNotDisturb));
			RegisterDeviceDataHandler(IntercomProperty.autoAnswer.ToString(), new DataFromUIHandler(OnDriverData_AutoAnswer));
			RegisterDeviceDataHandler(IntercomProperty.sendVideo.ToString(), new DataFromUIHandler(OnDriverData_SendVideo));
			RegisterDeviceDataHandler(IntercomProperty.monitorMode.ToString(), new DataFromUIHandler(OnDriverData_MonitorMode));
			RegisterDeviceDataHandler(IntercomProperty.ringerVol.ToString(), new DataFromUIHandler(OnDriverData_RingerVolume));
			RegisterDeviceDataHandler(IntercomProperty.speakerVol.ToString(), new DataFromUIHandler(OnDriverData_SpeakerVolume));
			RegisterDeviceDataHandler(IntercomProperty.microphoneGain.ToString(), new DataFromUIHandler(OnDriverData_MicrophoneGain));
			RegisterDeviceDataHandler(IntercomProperty.useAltCamera.ToString(), new DataFromUIHandler(OnDriverData_UseAltCamera));
			RegisterDeviceDataHandler(IntercomProperty.altCameraName.ToString(), new DataFromUIHandler(OnDriverData_AltCameraName));
			RegisterDeviceDataHandler(IntercomProperty.altCameraDevId.ToString(), new DataFromUIHandler(OnDriverData_AltCameraDevId));
			RegisterDeviceDataHandler(IntercomProperty.altCameraProxyId.ToString(), new DataFromUIHandler(OnDriverData_AltCameraProxyId));
			RegisterDeviceDataHandler(IntercomProperty.echoCalibration.ToString(), new DataFromUIHandler(OnDriverData_EchoCalibration));
			RegisterDeviceDataHandler(IntercomProperty.disableEchoCancellation.ToString(), new DataFromUIHandler(OnDriverData_DisableEchoCancellation));
			RegisterDeviceDataHandler(IntercomProperty.highDefinition.ToString(), new DataFromUIHandler(OnDriverData_HighDefinition));
			RegisterDeviceDataHandler(IntercomProperty.dialPadUI.ToString(), new DataFromUIHandler(OnDriverData_DialPadUI));
			RegisterDeviceDataHandler(IntercomProperty.hardwareVersion.ToString(), new DataFromUIHandler(OnDriverData_HardwareVersion));

			// setup class collections
			devices_ = new IntercomCollection();

			// setup defualt call state
			call_state_ = Call_State.NONE;

		}
        #region DriverCollections
		/// <summary>
		/// Cached device collection. Reading it sends nothing to the driver, unlike DriverDevices.
		/// </summary>
		public IntercomCollection Devices
		{
			get
			{
				return devices_;
			}
		}

		/// <summary>
		/// Refreshes devices_ from a GET_DEVICE_LIST reply before returning it. An empty reply
		/// leaves the previous contents in place, and the same collection instance is returned
		/// either way.
		/// </summary>
		public IntercomCollection DriverDevices
		{
			get
			{
				string response = get_device_list();
				if (!string.IsNullOrEmpty(response))
				{
					devices_.from_xml(response);
				}

				return devices_;
			}
		}

		/// <summary>
		/// Last list built by DriverExDevices. The constructor leaves exdevices_ unset, so this is
		/// null until DriverExDevices or DriverNumEndpoints has been read once.
		/// </summary>
		public ArrayList ExDevices
		{
			get
			{
				return exdevices_;
			}
		}

		/// <summary>
		/// Each read queries the driver again and replaces the cached list with a new ArrayList.
		/// </summary>
		public ArrayList DriverExDevices
		{
			get
			{
				exdevices_ = build_exdevice_list();
				return exdevices_;
			}
		}

		/// <summary>
		/// Null until DriverMobileUsers or DriverNumEndpoints has been read, for the same reason as
		/// ExDevices.
		/// </summary>
		public ArrayList MobileUsers
		{
			get
			{
				return mobileusers_;
			}
		}

		/// <summary>
		/// Each read queries the driver again and replaces the cached list.
		/// </summary>
		public ArrayList DriverMobileUsers
		{
			get
			{
				mobileusers_ = build_mobileuser_list();
				return mobileusers_;
			}
		}

		/// <summary>
		/// Null until DriverGroups has been read once.
		/// </summary>
		public ArrayList Groups
		{
			get
			{
				return groups_;
			}
		}

		/// <summary>
		/// Each read queries the driver again and replaces the cached list with a freshly built
		/// one.
		/// </summary>
		public ArrayList DriverGroups
		{
			get
			{
				groups_ = build_group_list();
				return groups_;
			}
		}

		/// <summary>
		/// Count from the most recent DriverNumEndpoints read. It is 0 until then.
		/// </summary>
		public int NumEndpoints
		{
			get
			{
				return numendpoints_;
			}
		}

		/// <summary>
		/// Refreshes all three endpoint sources and sums their sizes. For example, 4 devices, 2
		/// external devices and 1 mobile user give 7. One read costs three driver requests, because
		/// the external-device and mobile-user lists each fetch GET_EXDEVICE_LIST separately.
		/// Groups are not counted.
		/// </summary>
		public int DriverNumEndpoints
		{
			get
			{
				numendpoints_ = 0;
				numendpoints_ += this.DriverDevices.Count;
				numendpoints_ += this.DriverExDevices.Count;
				numendpoints_ += this.DriverMobileUsers.Count;

				return numendpoints_;
			}
		}
        #endregion

        #region Driver Data from UI Handlers

        /// <summary>
        /// Expects an XML payload rather than bare text. The user name comes from a userName
        /// element. The display refreshes whenever the SIP_USERNAME element is present, even if
        /// userName is missing. Malformed XML makes LoadXml throw out of the handler.
        /// </summary>
        private void OnDriverData_SipUserName(string xml, XmlAttributeCollection Attributes)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.LoadXml(xml);

            var parentNode = xdoc.SelectSingleNode("//" + SIP_USERNAME_CHANGED_NTF);
            if (parentNode != null)
            {
                var node = parentNode.SelectSingleNode("//userName");
                if (node != null)
                {
                    SipUserName = node.InnerXml;
                }

                DoUpdateDisplay();
            }
        }

		/// <summary>
		/// The boolean handlers below take the payload as bare text. bool.Parse accepts True or
		/// False in any letter case and throws FormatException on anything else, so a bad value
		/// never reaches the setter.
		/// </summary>
		private void OnDriverData_ExcludeFromNavigator(string xml, XmlAttributeCollection Attributes)
		{
            ExcludeFromNavigator = bool.Parse(xml);
            DoUpdateDisplay();
		}

		private void OnDriverData_PlayDoorChime(string xml, XmlAttributeCollection Attributes)
		{
			// Goes through the PlayDoorChime setter, so the capability check there can replace the
			// parsed value.
			PlayDoorChime = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_DoNotDisturb(string xml, XmlAttributeCollection Attributes)
		{
			DoNotDisturb = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_AutoAnswer(string xml, XmlAttributeCollection Attributes)
		{
			AutoAnswer = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_SendVideo(string xml, XmlAttributeCollection Attributes)
		{
			SendVideo = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_MonitorMode(string xml, XmlAttributeCollection Attributes)
		{
			MonitorMode = bool.Parse(xml);
			DoUpdateDisplay();
		}

		// values above 100 are out of range and reset to 0
		private void OnDriverData_RingerVolume(string xml, XmlAttributeCollection Attributes)
		{
			uint volume = uint.Parse(xml);
			// For example, "100" stays 100 while "101" becomes 0. A negative or non-numeric
			// payload makes uint.Parse throw before this line.
			RingerVolume = volume <= 100 ? volume : 0;
			DoUpdateDisplay();
		}

		private void OnDriverData_SpeakerVolume(string xml, XmlAttributeCollection Attributes)
		{
			uint volume = uint.Parse(xml);
			// Same 0 to 100 rule as the ringer volume, applied before the SpeakerVolume capability
			// gate.
			SpeakerVolume = volume <= 100 ? volume : 0;
			DoUpdateDisplay();
		}

		private void OnDriverData_MicrophoneGain(string xml, XmlAttributeCollection Attributes)
		{
			uint gain = uint.Parse(xml);
			// Same 0 to 100 rule, then gated by UseMicrophoneGain in the setter.
			MicrophoneGain = gain <= 100 ? gain : 0;
			DoUpdateDisplay();
		}

		private void OnDriverData_UseAltCamera(string xml, XmlAttributeCollection Attributes)
		{
			UseAltCamera = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_AltCameraName(string xml, XmlAttributeCollection Attributes)
		{
			// Taken verbatim, with no parsing or trimming.
			AltCameraName = xml;
			DoUpdateDisplay();
		}

		private void OnDriverData_AltCameraDevId(string xml, XmlAttributeCollection Attributes)
		{
			// uint.Parse throws on a negative or non-numeric id, so the previous id stays in
			// place.
			AltCameraDevId = uint.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_AltCameraProxyId(string xml, XmlAttributeCollection Attributes)
		{
			AltCameraProxyId = uint.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_EchoCalibration(string xml, XmlAttributeCollection Attributes)
		{
			EchoCalibration = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_DisableEchoCancellation(string xml, XmlAttributeCollection Attributes)
		{
			DisableEchoCancellation = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_HighDefinition(string xml, XmlAttributeCollection Attributes)
		{
			HighDefinitionEnabled = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_DialPadUI(string xml, XmlAttributeCollection Attributes)
		{
			DialPadUIEnabled = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_HardwareVersion(string xml, XmlAttributeCollection Attributes)
		{
			// Only stored locally, because the HardwareVersion setter never sends a command. It
			// still changes what HasEchoCancellation reports.
			HardwareVersion = int.Parse(xml);
			DoUpdateDisplay();
		}
        #endregion

        #region Driver Data to/from Driver

        // XML data sent from the DRIVER to the UI
        // Data from driver is always in XML format
        public override void OnDataFromDriver(string xml)
		{
			// Set for the whole dispatch and cleared at the end.
			data_from_driver_ = true;

			XmlDocument xdoc = new XmlDocument();

			try
			{
				// Malformed XML lands in the empty catch below, so that notification is dropped
				// with no state change.
				xdoc.LoadXml(xml);

				// did is it a get_props?
				XmlNode node = xdoc.SelectSingleNode("//device_props");
				if (node != null)
				{
					handle_get_state(node);
				}
				else
				{
					node = xdoc.SelectSingleNode("//device_state");
					if (node != null)
					{
						handle_get_state(node);
					}
					else
					{
						node = xdoc.SelectSingleNode("//GroupChanged");
						if (node != null)
						{
							// A GroupChanged notification without an id element reaches
							// handle_group_changed as null and is reported as group 0.
							XmlNode gid = node.SelectSingleNode("//id");
							handle_group_changed(gid);
						}
						else
						{
							// Anything else is treated as a call-state notification.
							// handle_call_state ignores a document that holds none of its call
							// elements.
							node = xdoc.DocumentElement;
							if (node != null)
								handle_call_state(node);
						}
					}
				}
			}
			catch (XmlException)
			{
			}

			data_from_driver_ = false;
		}

		/// <summary>
		/// Sends through the base single-argument DataToDriverEx. It reports success only when the
		/// reply is non-empty and its root element is not fail. For example, a reply of
		/// &lt;fail/&gt; gives false, &lt;ok/&gt; gives true, and an empty reply gives false. The
		/// one-argument calls elsewhere in this class reach the base method directly and get the
		/// raw reply string.
		/// </summary>
		bool DataToDriverEx(string data, out string response)
		{
			response = base.DataToDriverEx(data);
			return !string.IsNullOrEmpty(response) && DriverBase.CreateDocument(response).SelectSingleNode("fail") == null;
		}

		#endregion

		#region Driver Properties

		/// <summary>
		/// Setters in this region follow one pattern: store the value, then either send the
		/// matching SET command with the value as text (True or False for booleans) or only refresh
		/// the display. Nothing is sent while GettingFromDevice is set.
		/// </summary>
		public bool ExcludeFromNavigator
		{
			get { return _excludeFromNav; }
			set
			{
				_excludeFromNav = value;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_EXCLUDE_FROM_NAVIGATOR.ToString(), IntercomProperty.excludeFromNav.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool PlayDoorChime
		{
			get { return _playDoorChime; }
			set
			{
				// Without the door-chime capability, the stored value ignores the argument. It
				// becomes true only when DriverArchType is 4 or 0, and false otherwise.
				_playDoorChime = HasPlayDoorChime ? value : (DriverArchType == 4 || DriverArchType == 0);
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_PLAY_DOORCHIME.ToString(), IntercomProperty.playDoorChime.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool DoNotDisturb
		{
			get { return _doNotDisturb; }
			set
			{
				// A device without the DND capability always stores false.
				_doNotDisturb = HasDoNotDisturb ? value : false;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_DND.ToString(), IntercomProperty.dndSetting.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool AutoAnswer
		{
			get { return _autoAnswer; }
			set
			{
				// Without the auto-answer capability, the stored value follows IsDoorStation
				// instead of the argument.
				_autoAnswer = HasAutoAnswer ? value : IsDoorStation;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_AUTO_ANSWER.ToString(), IntercomProperty.autoAnswer.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool SendVideo
		{
			get { return _sendVideo; }
			set
			{
				// Gated on the HasCamera capability, not on CameraEnabled.
				_sendVideo = HasCamera ? value : false;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_SEND_VIDEO.ToString(), IntercomProperty.sendVideo.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool MonitorMode
		{
			get { return _monitorMode; }
			set
			{
				_monitorMode = HasMonitorMode ? value : false;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_MONITOR_MODE.ToString(), IntercomProperty.monitorMode.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool EchoCalibration
		{
			get { return _echoCalibration; }
			set
			{
				// Needs both the calibration capability and CanUseEchoCalibration, which in turn
				// requires echo cancellation to be present and not disabled. For example, with
				// DisableEchoCancellation true, setting this to true still stores false.
				_echoCalibration = HasEchoCalibration && CanUseEchoCalibration ? value : false;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_ECHO_CALIBRATION.ToString(), IntercomProperty.echoCalibration.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool DisableEchoCancellation
		{
			get { return _disableEchoCancellation; }
			set
			{
				// HasEchoCancellation depends on model, hardware version and driver file rather
				// than on a flag reported by the device.
				_disableEchoCancellation = HasEchoCancellation ? value : false;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_DISABLE_ECHOCANCELLATION.ToString(), IntercomProperty.disableEchoCancellation.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}



		/// <summary>
		/// Not gated by any capability. The command uses the literal parameter name IS_ENABLED
		/// rather than an IntercomProperty name.
		/// </summary>
		public bool CameraEnabled
		{
			get { return _cameraEnabled; }
			set
			{
				_cameraEnabled = value;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_CAMERA_ENABLED.ToString(), "IS_ENABLED", value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// When UseSpeakerVolume is false, the stored volume is 0 whatever the argument. The 0 to
		/// 100 check exists only in the UI handler, so a direct set or a value from
		/// handle_get_state can store a larger number.
		/// </summary>
		public uint SpeakerVolume
		{
			get { return _speakerVolume; }
			set
			{
				_speakerVolume = UseSpeakerVolume ? value : 0;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_SPEAKER_VOLUME.ToString(), IntercomProperty.speakerVol.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// Same gating as SpeakerVolume, with UseRingerVolume as the switch.
		/// </summary>
		public uint RingerVolume
		{
			get { return _ringerVolume; }
			set
			{
				_ringerVolume = UseRingerVolume ? value : 0;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_RINGER_VOLUME.ToString(), IntercomProperty.ringerVol.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// Same gating as SpeakerVolume, with UseMicrophoneGain as the switch.
		/// </summary>
		public uint MicrophoneGain
		{
			get { return _microphoneGain; }
			set
			{
				_microphoneGain = UseMicrophoneGain ? value : 0;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_MICROPHONE_GAIN.ToString(), IntercomProperty.microphoneGain.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool HighDefinitionEnabled
		{
			get { return high_definition_enabled_; }
			set
			{
				// Stores false whenever the device lacks the high-definition capability.
				high_definition_enabled_ = HasHighDefinition ? value : false;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_HIGH_DEFINITION.ToString(), IntercomProperty.highDefinition.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public bool DialPadUIEnabled
		{
			get { return dial_pad_ui_enabled_; }
			set
			{
				dial_pad_ui_enabled_ = HasDialPadUI ? value : false;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_DIAL_PAD_UI.ToString(), IntercomProperty.dialPadUI.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// Unlike the settings above, never sent to the driver. A change only refreshes the display
		/// while GettingFromDevice is set.
		/// </summary>
		public int HardwareVersion
		{
			get { return hardware_version_; }
			set
			{
				hardware_version_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// For example, a device with echo cancellation and DisableEchoCancellation false gives
		/// true, and setting DisableEchoCancellation to true turns it false.
		/// </summary>
		public bool CanUseEchoCalibration
		{
			get
			{
				bool result = HasEchoCancellation && !DisableEchoCancellation;
				return result;
			}
		}

		/// <summary>
		/// Starts from true and excludes four cases in order: revision-2 hardware that is not one
		/// of the tabletop models, the T4 touch panel models, door stations, and the universal
		/// driver file. A tabletop model on revision 2 still reports echo cancellation unless it is
		/// also a door station or uses the universal driver.
		/// </summary>
		public bool HasEchoCancellation
		{
			get
			{
				if (!IsT3Tabletop && IsHardwareRev2)
				{
					return false;
				}

				// T4
				if (IsT4TouchPanel)
				{
					return false;
				}

				// DS
				if (IsDoorStation)
				{
					return false;
				}

				// USP
				if (IsUSPDriver)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Exact, case-sensitive comparison of the whole configuration path with one file name, so
		/// a path with a directory prefix does not match.
		/// </summary>
		public bool IsUSPDriver
		{
			get
			{
				return Protocol.ConfigDataFilePath.Equals("intercom_universal.c4z");
			}
		}

		/// <summary>
		/// Substring checks on the model string, so any model text containing either code matches.
		/// </summary>
		public bool IsT3Tabletop
		{
			get
			{
				return Protocol.Model.Contains("C4-TT7") || Protocol.Model.Contains("C4-TT10");
			}
		}

		/// <summary>
		/// True only for version 2. The constructor's default of 1, and any other value, give
		/// false.
		/// </summary>
		public bool IsHardwareRev2
		{
			get
			{
				return hardware_version_ == 2;
			}
		}

		public bool IsT4TouchPanel
		{
			get
			{
				return Protocol.Model.Contains("C4-T4");
			}
		}

		/// <summary>
		/// The capability flags below are reported by the device through handle_get_state. Their
		/// setters never send anything and only refresh the display while GettingFromDevice is set.
		/// </summary>
		public bool HasCamera
		{
			get { return has_camera_; }
			set
			{
				has_camera_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasDisplay
		{
			get { return has_display_; }
			set
			{
				has_display_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasButtons
		{
			get { return has_buttons_; }
			set
			{
				has_buttons_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool UseSpeakerVolume
		{
			get { return use_speaker_volume_; }
			set
			{
				use_speaker_volume_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool UseRingerVolume
		{
			get { return use_ringer_volume_; }
			set
			{
				use_ringer_volume_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool UseMicrophoneGain
		{
			get { return use_microphone_gain_; }
			set
			{
				use_microphone_gain_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasHighDefinition
		{
			get { return has_high_definition_; }
			set
			{
				has_high_definition_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasDialPadUI
		{
			get { return has_dial_pad_; }
			set
			{
				has_dial_pad_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool IsDoorStation
		{
			get { return is_door_station_; }
			set
			{
				is_door_station_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasEarlyMedia
		{
			get { return has_early_media_; }
			set
			{
				has_early_media_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasPlayDoorChime
		{
			get { return has_play_door_chime_; }
			set
			{
				has_play_door_chime_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasDoNotDisturb
		{
			get { return has_do_not_disturb_; }
			set
			{
				has_do_not_disturb_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasAutoAnswer
		{
			get { return has_auto_answer_; }
			set
			{
				has_auto_answer_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasMonitorMode
		{
			get { return has_monitor_mode_; }
			set
			{
				has_monitor_mode_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		public bool HasEchoCalibration
		{
			get { return has_echo_calibration_; }
			set
			{
				has_echo_calibration_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// Consulted by the PlayDoorChime fallback when the door-chime capability is missing.
		/// </summary>
		public uint DriverArchType
		{
			get { return driver_arch_type_; }
			set
			{
				driver_arch_type_ = value;
				if (GettingFromDevice)
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// The four alternate-camera settings are stored as given, with no capability gate.
		/// </summary>
		public bool UseAltCamera
		{
			get { return _useAltCamera; }
			set
			{
				_useAltCamera = value;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_USE_ALT_CAMERA.ToString(), IntercomProperty.useAltCamera.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public string AltCameraName
		{
			get { return _altCameraName; }
			set
			{
				_altCameraName = value;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_ALT_CAMERA_NAME.ToString(), IntercomProperty.altCameraName.ToString(), value);
				else
					DoUpdateDisplay();
			}
		}

		public uint AltCameraDevId
		{
			get { return _altCameraDevId; }
			set
			{
				_altCameraDevId = value;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_ALT_CAMERA_DEVID.ToString(), IntercomProperty.altCameraDevId.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		public uint AltCameraProxyId
		{
			get { return _altCameraProxyId; }
			set
			{
				_altCameraProxyId = value;
				if (!GettingFromDevice)
					SendCommandToDriver(IntercomCommand.SET_ALT_CAMERA_PROXYID.ToString(), IntercomProperty.altCameraProxyId.ToString(), value.ToString());
				else
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// The custom-button setters go through set_custom_button_enabled or
		/// set_custom_button_label with the button number, rather than through SendCommandToDriver.
		/// </summary>
		public bool UseCustomButton1
		{
			get { return _useCustomButton1; }
			set
			{
				_useCustomButton1 = value;

				if (!GettingFromDevice)
					set_custom_button_enabled(1, _useCustomButton1);
				else
					DoUpdateDisplay();
			}
		}

		public string CustomButton1Label
		{
			get { return _customButton1Label; }
			set
			{
				_customButton1Label = value;

				if (!GettingFromDevice)
					set_custom_button_label(1, _customButton1Label);
				else
					DoUpdateDisplay();
			}
		}

		public bool UseCustomButton2
		{
			get { return _useCustomButton2; }
			set
			{
				_useCustomButton2 = value;

				if (!GettingFromDevice)
					set_custom_button_enabled(2, _useCustomButton2);
				else
					DoUpdateDisplay();
			}
		}

		public string CustomButton2Label
		{
			get { return _customButton2Label; }
			set
			{
				_customButton2Label = value;

				if (!GettingFromDevice)
					set_custom_button_label(2, _customButton2Label);
				else
					DoUpdateDisplay();
			}
		}

		/// <summary>
		/// Plain storage with no command and no display refresh. The SIP user name handlers refresh
		/// the display themselves after assigning it.
		/// </summary>
		public string SipUserName
		{
            get { return _sipUserName; }
            set { _sipUserName = value; }
		}

		/// <summary>
		/// Raises OnDeviceStateChanged only on an actual change, so repeated identical states
		/// produce one notification. No display refresh happens here.
		/// </summary>
		public Device_State DeviceState
		{
			get { return device_state_; }
			set
			{
				if (device_state_ != value)
				{
					device_state_ = value;
					if (null != OnDeviceStateChanged)
					{
						OnDeviceStateChanged(device_state_);
					}
				}
			}
		}

		/// <summary>
		/// The field is always updated. The USE_CAMERA command, carrying useCamera as 1 or 0, goes
		/// out only while In_Call is true.
		/// </summary>
		public bool UseCamera
		{
			get { return use_camera_; }
			set
			{
				use_camera_ = value;

				// could be a problem - do we really want to send to the server if the call already in progress?
				if (In_Call)
				{
					DriverCommand command = new DriverCommand(IntercomCommand.USE_CAMERA.ToString());
					command.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
					command.AddStaticParameter("useCamera", use_camera_ ? "1" : "0");
					DataToDriver(command.ToCommandXml());
				}
			}
		}

		/// <summary>
		/// Each read asks the driver again with GET_AGENT_EXIST; nothing is cached.
		/// </summary>
		public bool AgentExists
		{
			get
			{
				DriverCommand cmd = new DriverCommand(0, IntercomCommand.GET_AGENT_EXIST.ToString(), "");
				string response = DataToDriverEx(cmd.Data);
				return agent_exists(response);
			}
		}

		/// <summary>
		/// Returns true only when the reply has an AGENT_LICENSED element with a state child whose
		/// text parses as true. A null, empty or malformed reply, or non-boolean state text, is
		/// caught and yields false.
		/// </summary>
		private bool agent_exists(string xml)
		{
			bool bSuccess = false;

			XmlDocument xdoc = new XmlDocument();

			try
			{
				xdoc.LoadXml(xml);
				XmlNode node = xdoc.SelectSingleNode("//AGENT_LICENSED");
				if (node != null)
				{
					XmlNode n = node.SelectSingleNode("//state");
					if (n != null)
						bSuccess = bool.Parse(n.InnerXml);
				}
			}
			catch (Exception)
			{
				bSuccess = false;
			}

			return bSuccess;
		}
		/// <summary>
		/// Derived from the stored _sendVideo field alone. It gives "0" when video sending is on
		/// and "2" when it is off.
		/// </summary>
		public string video_type
		{
			get
			{
				return _sendVideo ? "0" : "2";
			}
		}
		#endregion

		#region Driver Commands

		/// <summary>
		/// Parses a GET_SIP_USERNAME reply the same way OnDriverData_SipUserName parses the UI
		/// payload. The display refreshes whenever the reply element is found.
		/// </summary>
		private void handle_get_username(string xml)
		{
			XmlDocument xdoc = new XmlDocument();
			xdoc.LoadXml(xml);
            XmlNode node = xdoc.SelectSingleNode("//" + IntercomCommand.GET_SIP_USERNAME.ToString());
			if (node != null)
			{
				XmlNode n = node.SelectSingleNode("//userName");
				if (n != null)
				{
					SipUserName = n.InnerXml;
				}

				DoUpdateDisplay();
			}
		}

		/// <summary>
		/// Queries only when forced or while _initialized is false. It parses only a reply that
		/// DataToDriverEx accepts, so a fail reply leaves SipUserName unchanged.
		/// </summary>
		public void GetSipUserName(bool force)
		{
			if (force || !_initialized)
			{
				DriverCommand cmd = new DriverCommand(0, IntercomCommand.GET_SIP_USERNAME.ToString(), "");
				string response;
				if (DataToDriverEx(cmd.Data, out response))
					handle_get_username(response);
			}
		}

		/// <summary>
		/// Applies capabilities first and setting values after, and that order matters. Several
		/// value setters consult capability flags, so reading a value before its flag would gate it
		/// against the old flag. Each tag is optional, and absent tags keep their old value. A tag
		/// with unparsable text throws and stops the rest of the update.
		/// </summary>
		private void handle_get_state(XmlNode node)
		{
			if (node != null)
			{
				XmlNode n = node.SelectSingleNode("//hasCamera");
				if (n != null)
				{
					HasCamera = bool.Parse(n.InnerXml);
				}

				n = node.SelectSingleNode("//hasDisplay");
				if (n != null)
					HasDisplay = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasButtons");
				if (n != null)
					HasButtons = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//useMicrophone");
				if (n != null)
					UseMicrophoneGain = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//useSpeaker");
				if (n != null)
					UseSpeakerVolume = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//useRinger");
				if (n != null)
					UseRingerVolume = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasHighDefinition");
				if (n != null)
					HasHighDefinition = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasDialPadUI");
				if (n != null)
					HasDialPadUI = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//isDoorStation");
				if (n != null)
					IsDoorStation = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasEarlyMedia");
				if (n != null)
					HasEarlyMedia = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasPlayDoorChime");
				if (n != null)
					HasPlayDoorChime = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasDoNotDisturb");
				if (n != null)
					HasDoNotDisturb = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasAutoAnswer");
				if (n != null)
					HasAutoAnswer = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasMonitorMode");
				if (n != null)
					HasMonitorMode = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hasEchoCalibration");
				if (n != null)
					HasEchoCalibration = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//driverArchType");
				if (n != null)
					DriverArchType = uint.Parse(n.InnerXml);

				n = node.SelectSingleNode("//hardwareVersion");
				// Read with the capabilities because HasEchoCancellation, and through it the echo
				// settings below, depends on the hardware version.
				if (n != null)
					HardwareVersion = int.Parse(n.InnerXml);

				// now get property values

				n = node.SelectSingleNode("//excludeFromNav");
				if (n != null)
					ExcludeFromNavigator = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//playDoorChime");
				if (n != null)
					PlayDoorChime = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//dndSetting");
				if (n != null)
					DoNotDisturb = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//autoAnswer");
				if (n != null)
					AutoAnswer = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//sendVideo");
				if (n != null)
					SendVideo = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//currentState");
				// Cast straight from the number, so any value is accepted, even one with no named
				// Device_State member. The setter raises OnDeviceStateChanged if the value
				// differs.
				if (n != null)
					DeviceState = (Device_State)uint.Parse(n.InnerXml);

				n = node.SelectSingleNode("//monitorMode");
				if (n != null)
					MonitorMode = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//echoCalibration");
				if (n != null)
					EchoCalibration = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//disableEchoCancellation");
				if (n != null)
					DisableEchoCancellation = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//ringerVol");
				if (n != null)
					RingerVolume = uint.Parse(n.InnerXml);

				n = node.SelectSingleNode("//speakerVol");
				if (n != null)
					SpeakerVolume = uint.Parse(n.InnerXml);

				n = node.SelectSingleNode("//microphoneGain");
				if (n != null)
					MicrophoneGain = uint.Parse(n.InnerXml);

				n = node.SelectSingleNode("//useAltCamera");
				if (n != null)
					UseAltCamera = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//altCameraName");
				if (n != null)
					AltCameraName = n.InnerXml;

				n = node.SelectSingleNode("//altCameraDevId");
				if (n != null)
					AltCameraDevId = uint.Parse(n.InnerXml);

				n = node.SelectSingleNode("//altCameraProxyId");
				if (n != null)
					AltCameraProxyId = uint.Parse(n.InnerXml);

				n = node.SelectSingleNode("//highDefinition");
				if (n != null)
					HighDefinitionEnabled = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//dialPadUI");
				if (n != null)
					DialPadUIEnabled = bool.Parse(n.InnerXml);

				n = node.SelectSingleNode("//custom_buttons");
				if (n != null)
				{
					// Each child describes one button. Children without buttonId are skipped, and
					// the defaults apply when a child omits useCustomButton or customButtonLabel.
					XmlNodeList xnl = n.ChildNodes;
					foreach (XmlNode cnode in xnl)
					{
						// These lookups have no leading //, so each button's fields come from its
						// own element.
						XmlNode tnode = cnode.SelectSingleNode("buttonId");
						if (tnode != null)
						{
							int id = int.Parse(tnode.InnerText);
							string label = "button";
							bool enabled = false;

							tnode = cnode.SelectSingleNode("useCustomButton");
							if (tnode != null)
								enabled = bool.Parse(tnode.InnerText);

							tnode = cnode.SelectSingleNode("customButtonLabel");
							if (tnode != null)
								label = tnode.InnerText;

							// Only ids 1 and 2 have storage. For example, a child with buttonId 2
							// and useCustomButton true but no label sets UseCustomButton2 to true
							// and CustomButton2Label to "button". A child with buttonId 3 is
							// ignored.
							switch (id)
							{
								case 1:
									{
										UseCustomButton1 = enabled;
										CustomButton1Label = label;
									}
									break;
								case 2:
									{
										UseCustomButton2 = enabled;
										CustomButton2Label = label;
									}
									break;
							}
						}
					}
				}

				n = node.SelectSingleNode("//cameraEnabled");
				if (n != null)
					CameraEnabled = bool.Parse(n.InnerXml);

				// if we're not in a call and the device state is ready - make sure
				// call state is set to READY
				switch (DeviceState)
				{
					case Device_State.NOTREADY: // NOTREADY
						{
							// NOTREADY clears the call state to NONE even during a call, and
							// raises no OnCallStateChanged event.
							call_state_ = Call_State.NONE;
						}
						break;
					case Device_State.IDLE: // IDLE
						{
							// Only states ordered below OUTGOING, which In_Call treats as no call,
							// are raised to READY, so an ongoing call survives an IDLE report.
							if (call_state_ < Call_State.OUTGOING)
							{
								call_state_ = Call_State.READY;
							}
						}
						break;
					default:
						break;

				}

				// One refresh after all fields, in addition to any the individual setters made.
				DoUpdateDisplay();
			}
		}

		/// <summary>
		/// Press and release commands for this device's own buttons carry DeviceId. The reply
		/// string returned by DataToDriverEx is discarded.
		/// </summary>
		public void custom_button_pressed(int button_id)
		{
			DriverCommand cmd = new DriverCommand(0, IntercomCommand.CUSTOM_BUTTON_PRESSED.ToString(), "");
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("buttonId", button_id);

			DataToDriverEx(cmd.Data);
		}

		public void custom_button_released(int button_id)
		{
			DriverCommand cmd = new DriverCommand(0, IntercomCommand.CUSTOM_BUTTON_RELEASED.ToString(), "");
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("buttonId", button_id);

			DataToDriverEx(cmd.Data);
		}

		/// <summary>
		/// Same command as custom_button_pressed, but for another device named by device_id.
		/// </summary>
		public void remote_custom_button_pressed(int device_id, int button_id)
		{

			DriverCommand cmd = new DriverCommand(0, IntercomCommand.CUSTOM_BUTTON_PRESSED.ToString(), "");
			cmd.AddStaticParameter(DEVICE_ID_XTAG, device_id);
			cmd.AddStaticParameter("buttonId", button_id);

			DataToDriverEx(cmd.Data);
		}

		public void remote_custom_button_released(int device_id, int button_id)
		{
			DriverCommand cmd = new DriverCommand(0, IntercomCommand.CUSTOM_BUTTON_RELEASED.ToString(), "");
			cmd.AddStaticParameter(DEVICE_ID_XTAG, device_id);
			cmd.AddStaticParameter("buttonId", button_id);

			DataToDriverEx(cmd.Data);
		}

		/// <summary>
		/// Sends typed parameters: buttonId as INT, and the flag as STRING holding True or False
		/// from bool.ToString.
		/// </summary>
		public void set_custom_button_enabled(int button_id, bool enabled)
		{
			DriverCommand cmd = new DriverCommand(0, IntercomCommand.SET_USE_CUSTOM_BUTTON.ToString(), "");
			cmd.AddStaticParameter("buttonId", "INT", button_id.ToString());
			cmd.AddStaticParameter(IntercomProperty.useCustomButton.ToString(), "STRING", enabled.ToString());

			DataToDriverEx(cmd.Data);
		}

		/// <summary>
		/// Sends the label text as given, including an empty label.
		/// </summary>
		public void set_custom_button_label(int button_id, string label)
		{
			DriverCommand cmd = new DriverCommand(0, IntercomCommand.SET_CUSTOM_BUTTON_LABEL.ToString(), "");
			cmd.AddStaticParameter("buttonId", "INT", button_id.ToString());
			cmd.AddStaticParameter(IntercomProperty.customButtonLabel.ToString(), "STRING", label);

			DataToDriverEx(cmd.Data);
		}

		#endregion

		#region Notify Events

		public delegate void DeviceStateChanged(Device_State state);
		public event DeviceStateChanged OnDeviceStateChanged;

        /// <summary>
        /// Raised by handle_call_state with the new state and the notification's sessionId, or -1
        /// when none is present.
        /// </summary>
        public delegate void CallStateChanged(Call_State state, int session_id);
		public event CallStateChanged OnCallStateChanged;

		public event GetDeviceTypes OnGetDeviceTypes;
		public event GetProperties OnGetProperties;

		/// <summary>
		/// Checks for subscribers first, so a state change with no listeners does nothing here.
		/// </summary>
		private void fire_call_state_changed(Call_State state, int session_id)
		{
			if (null != OnCallStateChanged)
			{
				OnCallStateChanged(state, session_id);
			}
		}

		/// <summary>
		/// Tests the call elements in a fixed order and acts on the first one found, so a document
		/// holding both CALL_ENDED and another element is handled as an end. CALL_ACCEPTED and
		/// CALL_RESUMED both yield ACTIVE. CALL_ENDED returns to READY rather than NONE. If none
		/// matches, call_state_ stays as it was and no event fires.
		/// </summary>
		private void handle_call_state(XmlNode node)
		{
			int session_id = -1;

			// end call
			XmlNode xn = node.SelectSingleNode("//CALL_ENDED");
			if (xn != null)
			{
				call_state_ = Call_State.READY;
				session_id = get_session_id(xn);
				fire_call_state_changed(call_state_, session_id);
				return;
			}

			// outgoing call
			xn = node.SelectSingleNode("//OUTGOING_CALL");
			if (xn != null)
			{
				call_state_ = Call_State.OUTGOING;
				session_id = get_session_id(xn);
				fire_call_state_changed(call_state_, session_id);
				return;
			}

			// incoming call
			xn = node.SelectSingleNode("//INCOMING_CALL");
			if (xn != null)
			{
				call_state_ = Call_State.INCOMING;
				session_id = get_session_id(xn);
				fire_call_state_changed(call_state_, session_id);
				return;
			}

			// call accepted
			xn = node.SelectSingleNode("//CALL_ACCEPTED");
			if (xn != null)
			{
				call_state_ = Call_State.ACTIVE;
				session_id = get_session_id(xn);
				fire_call_state_changed(call_state_, session_id);
				return;
			}

			// call paused
			xn = node.SelectSingleNode("//CALL_PAUSED");
			if (xn != null)
			{
				call_state_ = Call_State.PAUSED;
				session_id = get_session_id(xn);
				fire_call_state_changed(call_state_, session_id);
				return;
			}

			// call resumed
			xn = node.SelectSingleNode("//CALL_RESUMED");
			if (xn != null)
			{
				call_state_ = Call_State.ACTIVE;
				session_id = get_session_id(xn);
				fire_call_state_changed(call_state_, session_id);
				return;
			}
		}

		private void handle_group_changed(XmlNode node)
		{
			// A null node gives group id 0. Non-numeric text makes int.Parse throw, and
			// OnDataFromDriver catches only XmlException.
			int group_id = node != null ? int.Parse(node.InnerText) : 0;

			if (null != OnGroupChanged)
				OnGroupChanged(group_id);
		}

		/// <summary>
		/// Sends GET_DEVICE_STATE and feeds the reply through OnDataFromDriver, so a device_state
		/// reply takes the same path as an unsolicited notification. The request runs only when
		/// forced or while _initialized is false.
		/// </summary>
		public void GetDeviceState(bool force)
		{
			if (force || !_initialized)
			{
				DriverCommand cmd = new DriverCommand(0, IntercomCommand.GET_DEVICE_STATE.ToString(), "");
				string response = DataToDriverEx(cmd.Data);
				OnDataFromDriver(response);
			}
		}

		/// <summary>
		/// Notifies the change to the group.
		/// </summary>
		public delegate void GroupChanged(int group_id);
		public event GroupChanged OnGroupChanged;

		#endregion

		#region Driver Devices
		// XML: <devices>
		//        <endpoints>
		//          <endpoint>
		//            <name>..
		//            <clientDevId>

		public string get_device_list()
		{
			// Returns the raw reply, possibly empty. DriverDevices parses it into devices_.
			DriverCommand cmd = new DriverCommand(0, GET_DEVICE_LIST_CMD, "");
			return DataToDriverEx(cmd.Data);
		}


		// XML: <get_custom_buttons>
		//		   <deviceId>2</deviceId>
		//		 </get_custom_buttons>
		public string get_custom_buttons(int device_id)
		{
			// The device id goes as a typed INT parameter, and the reply string is returned
			// unparsed.
			DriverCommand cmd = new DriverCommand(0, GET_CUSTBUTTONS_CMD, "");
			cmd.AddStaticParameter(DEVICE_ID_XTAG, "INT", device_id.ToString());

			return DataToDriverEx(cmd.Data);
		}

		/// <summary>
		/// This method and the group methods below return true only when the reply is non-empty and
		/// its root is not fail. The reply text itself is dropped.
		/// </summary>
		public bool add_device_to_group(string group_name, int device_id)
		{
			DriverCommand cmd = new DriverCommand(0, ADD_DEVICE_TO_GROUP_CMD, "");
			cmd.AddStaticParameter("name", "STRING", group_name);
			cmd.AddStaticParameter(DEVICE_ID_XTAG, "INT", device_id.ToString());

			string response;
			bool bSuccess = this.DataToDriverEx(cmd.Data, out response);

			return bSuccess;
		}

		public bool delete_device_from_group(string group_name, int device_id)
		{
			DriverCommand cmd = new DriverCommand(0, DELETE_DEVICE_FROM_GROUP_CMD, "");
			cmd.AddStaticParameter("name", "STRING", group_name);
			cmd.AddStaticParameter(DEVICE_ID_XTAG, "INT", device_id.ToString());
			string response;
			return DataToDriverEx(cmd.Data, out response);
		}

		public bool create_group(string group_name)
		{
			DriverCommand cmd = new DriverCommand(0, CREATE_GROUP_CMD, "");
			cmd.AddStaticParameter("name", "STRING", group_name);
			string response;
			return DataToDriverEx(cmd.Data, out response);
		}

		public bool rename_group(int group_id, string new_group_name)
		{
			DriverCommand cmd = new DriverCommand(0, RENAME_GROUP_CMD, "");
			// Rename and delete identify the group by groupId, whereas add, remove and create use
			// its name.
			cmd.AddStaticParameter("groupId", "INT", group_id.ToString());
			cmd.AddStaticParameter("name", "STRING", new_group_name);
			string response;
			return DataToDriverEx(cmd.Data, out response);
		}

		public bool delete_group(int group_id)
		{
			DriverCommand cmd = new DriverCommand(0, DELETE_GROUP_CMD, "");
			cmd.AddStaticParameter("groupId", "INT", group_id.ToString());
			string response;
			return DataToDriverEx(cmd.Data, out response);
		}

		#endregion

		#region Call Status
		//
		// the current call state for the Driver
		//
		public uint SessionId
		{
            get { return _sessionId; }
            set { _sessionId = value; }
		}

		public uint VideoMode
		{
            get { return _videoMode; }
            set { _videoMode = value; }
		}

		public uint AudioMode
		{
            get { return _audioMode; }
            set { _audioMode = value; }
        }

		public uint CallType
		{
            get { return _callType; }
            set { _callType = value; }
		}

		public uint CallerId
		{
            get { return _callerId; }
            set { _callerId = value; }
		}

		public string CallerName
		{
            get { return _callerName; }
            set { _callerName = value; }
		}

		public uint CalleeId
		{
            get { return _calleeId; }
            set { _calleeId = value; }
		}

		public string CalleeName
		{
            get { return _calleeName; }
            set { _calleeName = value; }
		}

		/// <summary>
		/// Setting it directly changes what In_Call reports but raises no OnCallStateChanged event.
		/// </summary>
		public Call_State CallState
		{
			get { return call_state_; }
			set { call_state_ = value; }
		}

		// input string: <CALL_STATES>....
		private int get_session_id(XmlNode call_state_node)
		{
			// Reads sessionId from the notification. A missing element gives -1, and non-numeric
			// text makes int.Parse throw.
			int session_id;
			XmlNode node = call_state_node.SelectSingleNode("//sessionId");
			if (node != null && node.InnerText != null)
			{
				session_id = int.Parse(node.InnerText);
			}
			else
				session_id = -1;

			return session_id;
		}

		#endregion

		#region Call Session

		// XML: <device_session>
		//        <sessionId>2</sessionId>
		//        <videoMode>1</videoMode>
		//        <audioMode>2</audioMode>
		//        <callType>2</callType>
		//        <callerDevId>2</callerDevId>
		//        <callerName>aa</callerName>
		//        <calleeDevId>3</calleeDevId>
		//        <calleeName>bb</calleeName>
		//      </device_session>
		private void handle_get_session(string xml)
		{
			XmlDocument xdoc = new XmlDocument();
			// GetSessionStatus passes only a non-empty reply that is not "fail"; LoadXml throws on a
			// malformed one.
			xdoc.LoadXml(xml);
			// Only the fields present are overwritten, so an element missing from the reply keeps
			// the value from the previous session. A negative or non-numeric id makes uint.Parse
			// throw.
			XmlNode node = xdoc.SelectSingleNode("//device_session");
			if (node != null)
			{
				XmlNode a = node.SelectSingleNode("//sessionId");
				if (a != null)
					SessionId = uint.Parse(a.InnerXml);

				a = node.SelectSingleNode("//videoMode");
				if (a != null)
					VideoMode = uint.Parse(a.InnerXml);

				a = node.SelectSingleNode("//audioMode");
				if (a != null)
					AudioMode = uint.Parse(a.InnerXml);

				a = node.SelectSingleNode("//callerDevId");
				if (a != null)
					CallerId = uint.Parse(a.InnerXml);

				a = node.SelectSingleNode("//callerName");
				if (a != null)
					CallerName = a.InnerXml;

				a = node.SelectSingleNode("//calleeDevId");
				if (a != null)
					CalleeId = uint.Parse(a.InnerXml);

				a = node.SelectSingleNode("//calleeName");
				if (a != null)
					CalleeName = a.InnerXml;
			}
		}

		/// <summary>
		/// Asks for the current session only when forced or while _initialized is false. It parses
		/// only a reply that DataToDriverEx accepts.
		/// </summary>
		public void GetSessionStatus(bool force)
		{

			if (force || !_initialized)
			{
				DriverCommand cmd = new DriverCommand(0, IntercomCommand.GET_SESSION.ToString(), "");
				string response;
				if (DataToDriverEx(cmd.Data, out response))
					handle_get_session(response);
			}
		}

		// to get a series of calls
		public string get_session_list()
		{
			// Unlike GetSessionStatus, this and get_session return the raw reply without parsing
			// it or updating the session fields.
			DriverCommand cmd = new DriverCommand(0, GET_SESSION_LIST_CMD, "");
			return DataToDriverEx(cmd.Data);
		}

		// to get a specific call
		public string get_session()
		{
			DriverCommand cmd = new DriverCommand(0, GET_SESSION_CMD, "");
			return DataToDriverEx(cmd.Data);
		}

		#endregion

		#region External Devices
		/// <summary>
		/// Fetched once per build call, so building both the external-device and mobile-user lists
		/// costs two requests.
		/// </summary>
		private string get_exdevice_list()
		{
			DriverCommand cmd = new DriverCommand(0, GET_EXDEVICE_LIST_CMD, "");
			return DataToDriverEx(cmd.Data);
		}

		// returns a list of external devices not registered as users or other IP device (SIP device table)
		public ArrayList build_exdevice_list()
		{
			// Partitions the exdevice_list children: this method keeps entries that are not mobile
			// users, and build_mobileuser_list keeps the mobile ones, each from its own reply. An
			// empty reply yields an empty list, and malformed XML makes LoadXml throw to the
			// caller.
			ArrayList list = new ArrayList();
			string response = get_exdevice_list();

			if (!string.IsNullOrEmpty(response))
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.LoadXml(response);

				XmlNode node = xdoc.SelectSingleNode("//exdevice_list");
				if (node != null)
				{
					foreach (XmlNode child in node)
					{
						// already indicates the format of the device
						ExternalDevice xdevice = new ExternalDevice(child);

						if (!(xdevice).IsMobileUser)
						{
							list.Add(xdevice);
						}
					}
				}
			}

			return list;
		}

		// returns a list of external devices that are registered as mobile users
		public ArrayList build_mobileuser_list()
		{
			// Mirror of build_exdevice_list with the IsMobileUser test inverted.
			ArrayList list = new ArrayList();
			string response = get_exdevice_list();

			if (!string.IsNullOrEmpty(response))
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.LoadXml(response);

				XmlNode node = xdoc.SelectSingleNode("//exdevice_list");
				if (node != null)
				{
					foreach (XmlNode child in node)
					{
						// already indicates the format of the device
						ExternalDevice xdevice = new ExternalDevice(child);

						if ((xdevice).IsMobileUser)
						{
							list.Add(xdevice);
						}
					}
				}
			}

			return list;
		}

		#endregion

		#region Groups
		// XML: <groups>
		//        <group>
		//          <groupId>
		//          <name>
		//          <devices>
		//            <device>
		//              <deviceId>
		//              <name>
		//              <clientDevId>
		//              <desc>XXX</desc>
		//              <type>
		//              <exDevice>
		//              <mobile>
		private string get_group_list()
		{
			DriverCommand cmd = new DriverCommand(0, GET_GROUPS_LIST_CMD, "");
			return DataToDriverEx(cmd.Data);
		}

		// returns the list of groups registered with the system
		public ArrayList build_group_list()
		{
			// Each child of groups becomes one IntercomGroup built from its name, groupId and
			// devices children. groupId goes through Convert.ToInt32, so text "5" gives group 5.
			// An empty reply gives an empty list.
			ArrayList list = new ArrayList();

			string response = get_group_list();
			if (!string.IsNullOrEmpty(response))
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.LoadXml(response);

				XmlNode node = xdoc.SelectSingleNode("//groups");
				if (node != null)
				{
					foreach (XmlNode child in node)
					{
						// Relative paths, so each group's fields come from its own element.
						XmlNode xn_name = child.SelectSingleNode("name");
						XmlNode xn_id = child.SelectSingleNode("groupId");
						XmlNode xn_devices = child.SelectSingleNode("devices");

						IntercomGroup igroup = new IntercomGroup(xn_name.InnerText, Convert.ToInt32(xn_id.InnerText), xn_devices);
						list.Add(igroup);
					}
				}
			}

			return list;
		}

		#endregion

		#region Driver Device Commands
		/// <summary>
		/// This and the call-control commands below go out through DataToDriver with ToCommandXml
		/// and read no reply.
		/// </summary>
		public void play_doorchime()
		{
			DriverCommand cmd = new DriverCommand(IntercomCommand.PLAY_DOOR_CHIME.ToString());
			DataToDriver(cmd.ToCommandXml());
		}

		public void start_call(int remote_id, string video, string audio, int ring)
		{
			// video, audio and ring are passed through as given. DeviceId names this device and
			// remote_id the target.
			DriverCommand cmd = new DriverCommand(IntercomCommand.START_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("video", video);
			cmd.AddStaticParameter("audio", audio);
			cmd.AddStaticParameter("ring", ring);
			cmd.AddStaticParameter("remoteDeviceId", remote_id);
			DataToDriver(cmd.ToCommandXml());
		}

		public void start_broadcast_call(int group_id, string video, string audio)
		{
		}

		public void start_forking_call(int group_id, string video, string audio)
		{
			DriverCommand cmd = new DriverCommand(IntercomCommand.START_FORK_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("audio", audio);
			cmd.AddStaticParameter("video", video);
			cmd.AddStaticParameter("groupId", group_id);
			DataToDriver(cmd.ToCommandXml());
		}

		public void start_group_call(int group_id, string video, string audio)
		{
			// The group id travels in the remoteDeviceId parameter, not in a groupId parameter as
			// in start_forking_call.
			DriverCommand cmd = new DriverCommand(IntercomCommand.GROUP_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("audio", audio);
			cmd.AddStaticParameter("video", video);
			cmd.AddStaticParameter("remoteDeviceId", group_id);
			DataToDriver(cmd.ToCommandXml());
		}

		public void start_custom_call(IntercomCollection devices, string video, string audio)
		{
			// The device list is embedded as an XML-typed parameter using the collection's to_xml2
			// form.
			DriverCommand cmd = new DriverCommand(IntercomCommand.START_CUSTOM_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("audio", audio);
			cmd.AddStaticParameter("video", video);
			cmd.AddStaticParameter("devices_xml", "XML", devices.to_xml2());
			DataToDriver(cmd.ToCommandXml());
		}

		public void accept_call(int session_id, int remote_id, string audio, string video)
		{
			// Accept, reject, end, pause and resume all identify the call by session_id plus the
			// remote device id. call_state_ is not changed by any of them; handle_call_state
			// updates it when the matching notification arrives.
			DriverCommand cmd = new DriverCommand(IntercomCommand.ACCEPT_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("sessionId", session_id);
			cmd.AddStaticParameter("remoteDeviceId", remote_id);
			cmd.AddStaticParameter("audio", audio);
			cmd.AddStaticParameter("video", video);
			DataToDriver(cmd.ToCommandXml());
		}

		public void reject_call(int session_id, int remote_id)
		{
			DriverCommand cmd = new DriverCommand(IntercomCommand.REJECT_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("sessionId", session_id);
			cmd.AddStaticParameter("remoteDeviceId", remote_id);
			DataToDriver(cmd.ToCommandXml());
		}

		public void end_call(int session_id, int remote_id)
		{
			DriverCommand cmd = new DriverCommand(IntercomCommand.END_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("sessionId", session_id);
			cmd.AddStaticParameter("remoteDeviceId", remote_id);
			DataToDriver(cmd.ToCommandXml());
		}

		/// <summary>
		/// Pauses the transmission of the video to the far endpoint.
		/// </summary>
		/// <param name="session_id"></param>
		/// <param name="remote_id"></param>
		public void pause_call(int session_id, int remote_id)
		{
			DriverCommand cmd = new DriverCommand(IntercomCommand.PAUSE_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("sessionId", session_id);
			cmd.AddStaticParameter("remoteDeviceId", remote_id);
			DataToDriver(cmd.ToCommandXml());
		}

		/// <summary>
		/// Resumes the transmission of the video to the far endpoint.
		/// </summary>
		/// <param name="session_id"></param>
		/// <param name="remote_id"></param>
		public void resume_call(int session_id, int remote_id)
		{
			// Clears Call_Paused locally right after sending, without waiting for a CALL_RESUMED
			// notification.
			DriverCommand cmd = new DriverCommand(IntercomCommand.RESUME_CALL.ToString());
			cmd.AddStaticParameter(DEVICE_ID_XTAG, DeviceId);
			cmd.AddStaticParameter("sessionId", session_id);
			cmd.AddStaticParameter("remoteDeviceId", remote_id);
			DataToDriver(cmd.ToCommandXml());

			// clear the paused flag
			_call_paused = false;
		}
		#endregion

		#region Driver Events

		/// <summary>
		/// Each read builds a new control instance, so a caller that reads it twice gets two
		/// separate controls.
		/// </summary>
		public override System.Windows.Forms.Control ControlControl
		{
			get { return new ControlControl(this); }
		}

		public override System.Windows.Forms.Control EventsControl
		{
			get { return new EventsControl(this); }
		}

		public override System.Windows.Forms.Control CommandsControl
		{
			get { return new CommandsControl(this); }
		}

		public override System.Windows.Forms.Control ConditionalsControl
		{
			get { return new ConditionalsControl(this, CodeItemType.ConditionalBranch); }
		}

		/// <summary>
		/// Reuses ConditionalsControl with CodeItemType.Loop instead of ConditionalBranch.
		/// </summary>
		public override System.Windows.Forms.Control LoopsControl
		{
			get { return new ConditionalsControl(this, CodeItemType.Loop); }
		}


		public override System.Windows.Forms.Control PropertiesControl
		{
			get { return new PropertiesControl(this); }
		}


		/// <summary>
		/// Both interface members delegate to the matching event and return null when nothing is
		/// subscribed.
		/// </summary>
		string IDriverProperties.GetProperties()
		{
			return OnGetProperties != null ? OnGetProperties() : null;
		}

		string[] IDriverProperties.GetDeviceTypes()
		{
			return OnGetDeviceTypes != null ? OnGetDeviceTypes() : null;
		}

		/// <summary>
		/// Pushes a properties document straight to the driver. For each recognised tag present, it
		/// sends the matching SET command with the tag's text, unparsed and unchecked, and does not
		/// touch the local fields. A null or empty string does nothing, and malformed XML makes
		/// LoadXml throw. Commands go out in the fixed order below rather than document order, and
		/// their replies are ignored.
		/// </summary>
		public void SetProperties(string properties)
		{
			if (properties != null && properties.Length > 0)
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.LoadXml(properties);

				XmlNode node = xdoc.SelectSingleNode("//" + IntercomProperty.excludeFromNav.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_EXCLUDE_FROM_NAVIGATOR.ToString());
					cmd.AddStaticParameter(IntercomProperty.excludeFromNav.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.highDefinition.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_HIGH_DEFINITION.ToString());
					cmd.AddStaticParameter(IntercomProperty.highDefinition.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.dialPadUI.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_DIAL_PAD_UI.ToString());
					cmd.AddStaticParameter(IntercomProperty.dialPadUI.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.playDoorChime.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_PLAY_DOORCHIME.ToString());
					cmd.AddStaticParameter(IntercomProperty.playDoorChime.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.dndSetting.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_DND.ToString());
					cmd.AddStaticParameter(IntercomProperty.dndSetting.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.autoAnswer.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_AUTO_ANSWER.ToString());
					cmd.AddStaticParameter(IntercomProperty.autoAnswer.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.sendVideo.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_SEND_VIDEO.ToString());
					cmd.AddStaticParameter(IntercomProperty.sendVideo.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.monitorMode.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_MONITOR_MODE.ToString());
					cmd.AddStaticParameter(IntercomProperty.monitorMode.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.echoCalibration.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_ECHO_CALIBRATION.ToString());
					cmd.AddStaticParameter(IntercomProperty.echoCalibration.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.disableEchoCancellation.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_DISABLE_ECHOCANCELLATION.ToString());
					cmd.AddStaticParameter(IntercomProperty.disableEchoCancellation.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.ringerVol.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					// Unlike the property setters, no capability gate or 0 to 100 range applies
					// here. For example, a ringerVol of 250 is sent as 250.
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_RINGER_VOLUME.ToString());
					cmd.AddStaticParameter(IntercomProperty.ringerVol.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.speakerVol.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_SPEAKER_VOLUME.ToString());
					cmd.AddStaticParameter(IntercomProperty.speakerVol.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.microphoneGain.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_MICROPHONE_GAIN.ToString());
					cmd.AddStaticParameter(IntercomProperty.microphoneGain.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.useAltCamera.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_USE_ALT_CAMERA.ToString());
					cmd.AddStaticParameter(IntercomProperty.useAltCamera.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.altCameraName.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_ALT_CAMERA_NAME.ToString());
					cmd.AddStaticParameter(IntercomProperty.altCameraName.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.altCameraDevId.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_ALT_CAMERA_DEVID.ToString());
					cmd.AddStaticParameter(IntercomProperty.altCameraDevId.ToString(), val);
					DataToDriverEx(cmd.Data);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.altCameraProxyId.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					DriverCommand cmd = new DriverCommand(IntercomCommand.SET_ALT_CAMERA_PROXYID.ToString());
					cmd.AddStaticParameter(IntercomProperty.altCameraProxyId.ToString(), val);
					DataToDriverEx(cmd.Data);
				}

				// Set custom button properties
				node = xdoc.SelectSingleNode("//" + IntercomProperty.useCustomButton1.ToString());
				if (node != null)
				{
					// Case-insensitive compare, so "TRUE" enables the button, and any other text,
					// including "1" or an empty tag, disables it.
					bool val = node.InnerText.ToLower().Equals("true");
					set_custom_button_enabled(1, val);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.customButton1Label.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					set_custom_button_label(1, val);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.useCustomButton2.ToString());
				if (node != null)
				{
					bool val = node.InnerText.ToLower().Equals("true");
					set_custom_button_enabled(2, val);
				}
				node = xdoc.SelectSingleNode("//" + IntercomProperty.customButton2Label.ToString());
				if (node != null)
				{
					string val = node.InnerText;
					set_custom_button_label(2, val);
				}
			}
		}


		#endregion

		#region Static
		/// <summary>
		/// OUTGOING and any state ordered after it count as a call. The IDLE handling in
		/// handle_get_state uses the same boundary.
		/// </summary>
		public bool In_Call
		{
			get
			{
				// call isn't in progress - unless call state indicates an actual call state
				return (call_state_ >= Call_State.OUTGOING);
			}
		}

		public bool Call_Paused
		{
			get
			{
				return _call_paused;
			}
			set
			{
				_call_paused = value;
			}
		}

		/// <summary>
		/// Exposes the base DeviceID under this class's naming. The call-control and own-button
		/// commands send it as the deviceId parameter.
		/// </summary>
		public int DeviceId
		{
			get { return DeviceID; }
		}

		// returned from the driver function 
		public static object FAILED { get; internal set; }
        #endregion

        #region Driver fields
        // is the driver collection of all devices
        private IntercomCollection devices_;

        // device not registered as users or other IP device
        private ArrayList exdevices_;

        // device registered as mobile-ip users
        private ArrayList mobileusers_;

        // List of groups registered with the system
        private ArrayList groups_;

        // number of endpoints registered
        private int numendpoints_;
        /// <summary>
        /// True only while OnDataFromDriver is dispatching a message.
        /// </summary>
        private bool data_from_driver_;
        /// <summary>
        /// Setting values mirrored from the device or set by the user, read and written through the
        /// properties above.
        /// </summary>
        private bool _excludeFromNav;
        private bool _playDoorChime;
        private bool _doNotDisturb;
        private bool _autoAnswer;
        private bool _sendVideo;
        private bool _monitorMode;
        private bool _echoCalibration;
        private bool _disableEchoCancellation;
        private bool _cameraEnabled;
        private uint _speakerVolume;
        private uint _ringerVolume;
        private uint _microphoneGain;

        private bool high_definition_enabled_;
        private bool dial_pad_ui_enabled_;
        private int hardware_version_;

        /// <summary>
        /// Capability flags reported by the device in handle_get_state. They gate the setting
        /// fields above.
        /// </summary>
        private bool has_camera_;
        private bool has_display_;
        private bool has_buttons_;
        private bool use_speaker_volume_;
        private bool use_ringer_volume_;
        private bool use_microphone_gain_;
        private bool has_high_definition_;

        private bool has_dial_pad_;
        private bool is_door_station_;
        private bool has_early_media_;
        private bool has_play_door_chime_;
        private bool has_do_not_disturb_;
        private bool has_auto_answer_;
        private bool has_monitor_mode_;
        private bool has_echo_calibration_;
        private uint driver_arch_type_;

        private bool _useAltCamera;
        private string _altCameraName;
        private uint _altCameraDevId;
        private uint _altCameraProxyId;

        private bool _useCustomButton1;
        private string _customButton1Label;
        private bool _useCustomButton2;
        private string _customButton2Label;
        private string _sipUserName;

        /// <summary>
        ///  The device state for the driver.
        /// </summary>
        private Device_State device_state_;
        /// <summary>
        /// Stored by UseCamera. It starts true from the constructor.
        /// </summary>
        private bool use_camera_;

        // for call session 
        private uint _sessionId;
        private uint _videoMode;
        private uint _audioMode;
        private uint _callType;
        private uint _callerId;
        private string _callerName;
        private uint _calleeId;
        private string _calleeName;

        /// <summary>
        /// Local call state written by handle_call_state, handle_get_state and CallState. In_Call
        /// compares it against OUTGOING.
        /// </summary>
        private Call_State call_state_;
        /// <summary>
        /// Checked by GetSipUserName, GetDeviceState and GetSessionStatus. While it is false, they
        /// query the driver even without force.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Cleared by resume_call and otherwise changed through Call_Paused.
        /// </summary>
        private bool _call_paused;
        #endregion
    }
}
