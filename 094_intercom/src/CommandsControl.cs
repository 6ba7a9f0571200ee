/*
 * Builds the command picker for an intercom driver: each command-info object is stored in
 * m_AllCommandsInfo under the same strings the designer writes into the controls' Tag properties.
 * The constructor that takes a Driver must be used, so driver_, device_id_ and device_ are set
 * before Load fires. Load fills the four target lists from the driver, creates the command
 * objects, makes DND the current command, and then applies the driver's capability flags. If the
 * driver reports no agent or fewer than two endpoints, every control is removed and a warning
 * label is shown instead.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace intercom
{
	public partial class CommandsControl : BaseCommandsControl
	{
		/// <summary>
		/// Only builds the designer controls; driver_, device_id_ and device_ stay unset until the
		/// Driver overload, which chains here, assigns them.
		/// </summary>
		public CommandsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs at the end of Load, after every command object exists. Settings the driver cannot
		/// use are disabled: ringer, speaker and microphone follow the driver's Use flags, while
		/// auto answer and doorchime are turned off when the driver is a door station.
		/// </summary>
		private void OverideInitialize()
		{
			// With shortcuts and the context menu off, text cannot be pasted past the KeyPress
			// filter below.
			tb_dtmfTones.ShortcutsEnabled = false;
			driver_.GetDeviceState(true);
			rb_set_ringer_volume.Enabled = updown_ringer_volume.Enabled = driver_.UseRingerVolume;
			rb_set_speaker_volume.Enabled = updown_speaker_volume.Enabled = driver_.UseSpeakerVolume;
			rb_set_microphone_gain.Enabled = updown_microphone_gain.Enabled = driver_.UseMicrophoneGain;
			rb_set_auto_answer.Enabled =  panel_auto_answer.Enabled = !driver_.IsDoorStation;
			rb_set_play_doorchime.Enabled = panel_set_play_doorchime.Enabled = !driver_.IsDoorStation;	}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removes the handler Load subscribes; if Load took the warning branch nothing was
				// added, and removing an unsubscribed delegate has no effect in C#.
				driver_.UpdateDisplay -= new UpdateDisplayHandler( UpdateCommandsControlDisplay );
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// device_ may come back null here; build_device_list fills it in from the driver's device
		/// list during Load.
		/// </summary>
		public CommandsControl(Driver driver)
			: this()
		{
			driver_ = driver;
			device_id_ = driver_.DeviceID;
			device_ = driver_.Devices.get_intercom(device_id_);
		}

		private void CommandsControl_Load(object sender, EventArgs e)
		{
			// Stays false for the whole setup and becomes true only after every command object is
			// wired and the capability flags are applied.
			this.m_InitializationComplete = false;
			if (driver_.AgentExists && driver_.DriverNumEndpoints > 1)
			{
				// The lists must be filled before the count checks below, and build_device_list
				// must run before the group-call command reads device_.
				build_group_list();
				build_device_list();
				build_exdevice_list();
				build_mobileuser_list();

				// Each list follows the same rule: when it has items, its radio button and list
				// are enabled and the first entry is preselected; when empty, both are disabled.
				// For example, with no external devices, External Call cannot be chosen.
				if (cb_deviceNames.Items.Count > 0)
				{
					rb_regCallRB.Enabled = true;
					cb_deviceNames.Enabled = true;
					cb_deviceNames.SelectedIndex = 0;
				}
				else
				{
					rb_regCallRB.Enabled = false;
					cb_deviceNames.Enabled = false;
				}

				if (cb_exdeviceNames.Items.Count > 0)
				{
					rb_extCallRB.Enabled = true;
					cb_exdeviceNames.Enabled = true;
					cb_exdeviceNames.SelectedIndex = 0;
				}
				else
				{
					rb_extCallRB.Enabled = false;
					cb_exdeviceNames.Enabled = false;
				}

				if (cb_mobileNames.Items.Count > 0)
				{
					rb_mobCallRB.Enabled = true;
					cb_mobileNames.Enabled = true;
					cb_mobileNames.SelectedIndex = 0;
				}
				else
				{
					rb_mobCallRB.Enabled = false;
					cb_mobileNames.Enabled = false;
				}

				if (cb_groupNames.Items.Count > 0)
				{
					rb_groupRB.Enabled = true;
					cb_groupNames.Enabled = true;
					cb_groupNames.SelectedIndex = 0;
				}
				else
				{
					rb_groupRB.Enabled = false;
					cb_groupNames.Enabled = false;
				}


				driver_.UpdateDisplay += new UpdateDisplayHandler(UpdateCommandsControlDisplay);

                // Each on/off command is stored under three keys, its command name and the Tags of
                // its ON and OFF buttons, so for example SET_DND, DND_ON and DND_OFF all resolve
                // to set_dnd_.
                set_dnd_ = new BaseCommandInfoBool(CreateProxyCommand(IntercomCommand.SET_DND), IntercomProperty.dndSetting.ToString(), "Set the Do Not Disturb on NAME to INTEGER", rb_set_dnd, rb_dnd_on, rb_dnd_off, "On", "Off");
                m_AllCommandsInfo[IntercomCommand.SET_DND.ToString()] = set_dnd_;
                m_AllCommandsInfo["DND_ON"] = set_dnd_;
                m_AllCommandsInfo["DND_OFF"] = set_dnd_;
                set_auto_answer_ = new BaseCommandInfoBool(CreateProxyCommand(IntercomCommand.SET_AUTO_ANSWER), IntercomProperty.autoAnswer.ToString(), "Set Auto Answer on NAME to INTEGER", rb_set_auto_answer, rb_auto_answer_on, rb_auto_answer_off, "On", "Off");
                m_AllCommandsInfo[IntercomCommand.SET_AUTO_ANSWER.ToString()] = set_auto_answer_;
                m_AllCommandsInfo["AUTO_ANSWER_ON"] = set_auto_answer_;
                m_AllCommandsInfo["AUTO_ANSWER_OFF"] = set_auto_answer_;
                set_send_video_ = new BaseCommandInfoBool(CreateProxyCommand(IntercomCommand.SET_SEND_VIDEO), IntercomProperty.sendVideo.ToString(), "Set Send Video on NAME to INTEGER", rb_set_send_video, rb_send_video_on, rb_send_video_off, "On", "Off");
                m_AllCommandsInfo[IntercomCommand.SET_SEND_VIDEO.ToString()] = set_send_video_;
                m_AllCommandsInfo["SEND_VIDEO_ON"] = set_send_video_;
                m_AllCommandsInfo["SEND_VIDEO_OFF"] = set_send_video_;
                set_monitor_mode_ = new BaseCommandInfoBool(CreateProxyCommand(IntercomCommand.SET_MONITOR_MODE), IntercomProperty.monitorMode.ToString(), "Set Monitor Mode on NAME to INTEGER", rb_set_monitor_mode, rb_monitor_mode_on, rb_monitor_mode_off, "On", "Off");
                m_AllCommandsInfo[IntercomCommand.SET_MONITOR_MODE.ToString()] = set_monitor_mode_;
                m_AllCommandsInfo["MONITOR_MODE_ON"] = set_monitor_mode_;
                m_AllCommandsInfo["MONITOR_MODE_OFF"] = set_monitor_mode_;
                set_play_doorchime_ = new BaseCommandInfoBool(CreateProxyCommand(IntercomCommand.SET_PLAY_DOORCHIME), IntercomProperty.playDoorChime.ToString(), "Set Play Doorchime on NAME to INTEGER", rb_set_play_doorchime, rb_play_doorchime_on, rb_play_doorchime_off, "On", "Off");
                m_AllCommandsInfo[IntercomCommand.SET_PLAY_DOORCHIME.ToString()] = set_play_doorchime_;
                m_AllCommandsInfo["PLAY_DOORCHIME_ON"] = set_play_doorchime_;
                m_AllCommandsInfo["PLAY_DOORCHIME_OFF"] = set_play_doorchime_;
                set_exclude_from_navigator_ = new BaseCommandInfoBool(CreateProxyCommand(IntercomCommand.SET_EXCLUDE_FROM_NAVIGATOR), IntercomProperty.excludeFromNav.ToString(), "Set Exclude From Navigator on NAME to INTEGER", rb_set_exclude_from_navigator, rb_exclude_from_navigator_on, rb_exclude_from_navigator_off, "Yes", "No");
                m_AllCommandsInfo[IntercomCommand.SET_EXCLUDE_FROM_NAVIGATOR.ToString()] = set_exclude_from_navigator_;
                m_AllCommandsInfo["EXCLUDE_FROM_NAVIGATOR_ON"] = set_exclude_from_navigator_;
                m_AllCommandsInfo["EXCLUDE_FROM_NAVIGATOR_OFF"] = set_exclude_from_navigator_;
                // Numeric settings use two keys: the command name, which is the radio button's
                // Tag, and the Tag of the up-down control.
                set_ringer_volume_ = new IntercomNumericUpDown(CreateProxyCommand(IntercomCommand.SET_RINGER_VOLUME), IntercomProperty.ringerVol.ToString(), "Set Ringer Volume on NAME to INTEGER", rb_set_ringer_volume, updown_ringer_volume);
                m_AllCommandsInfo["SET_RINGER_VOLUME"] = set_ringer_volume_;
                m_AllCommandsInfo["RINGER_VOLUME"] = set_ringer_volume_;
                set_speaker_volume_ = new IntercomNumericUpDown(CreateProxyCommand(IntercomCommand.SET_SPEAKER_VOLUME), IntercomProperty.speakerVol.ToString(), "Set Speaker Volume on NAME to INTEGER", rb_set_speaker_volume, updown_speaker_volume);
                m_AllCommandsInfo["SET_SPEAKER_VOLUME"] = set_speaker_volume_;
                m_AllCommandsInfo["SPEAKER_VOLUME"] = set_speaker_volume_;
                set_microphone_gain_ = new IntercomNumericUpDown(CreateProxyCommand(IntercomCommand.SET_MICROPHONE_GAIN), IntercomProperty.microphoneGain.ToString(), "Set Microphone Gain on NAME to INTEGER", rb_set_microphone_gain, updown_microphone_gain);
                m_AllCommandsInfo["SET_MICROPHONE_GAIN"] = set_microphone_gain_;
                m_AllCommandsInfo["MICROPHONE_GAIN"] = set_microphone_gain_;
                // Call commands use a single key, because the radio button and the list for each
                // call type carry the same Tag.
                m_RegularCallCommandInfo = new CommandRegularCallCommand(CreateProxyCommand(IntercomCommand.START_CALL), "", "", rb_regCallRB, cb_deviceNames, device_id_);
                m_AllCommandsInfo[IntercomCommand.START_CALL.ToString()] = m_RegularCallCommandInfo;
                m_ExternalCallCommandInfo = new CommandExternalCallCommand(CreateProxyCommand(IntercomCommand.START_EXTERNAL_CALL), "", "", rb_extCallRB, cb_exdeviceNames, device_id_);
                m_AllCommandsInfo[IntercomCommand.START_EXTERNAL_CALL.ToString()] = m_ExternalCallCommandInfo;
                // Sends through the START_CALL proxy but is stored under MOBILE_CALL, the Tag of
                // the mobile radio button and list.
                m_MobileCallCommandInfo = new CommandMobileCallCommand(CreateProxyCommand(IntercomCommand.START_CALL), "", "", rb_mobCallRB, cb_mobileNames, device_id_);
                m_AllCommandsInfo[IntercomCommand.MOBILE_CALL.ToString()] = m_MobileCallCommandInfo;
                // If no device was found for device_id_, the architecture falls back to
                // Driver.arch.IP.
                m_BroadCastCallCommandInfo = new CommandBroadcastCallCommand(CreateProxyCommand(IntercomCommand.GROUP_CALL), "", "", rb_groupRB, cb_groupNames, device_id_, device_ != null ? device_.DriverArchType : Driver.arch.IP);
                m_AllCommandsInfo[IntercomCommand.GROUP_CALL.ToString()] = m_BroadCastCallCommandInfo;
                // Gets the group list and the driver itself rather than a device id.
                m_EndCallCommandInfo = new CommandEndCallCommand(CreateProxyCommand(IntercomCommand.CLEAR_SESSIONS), "", "", rb_endCallRB, cb_groupNames, driver_);
                m_AllCommandsInfo[IntercomCommand.CLEAR_SESSIONS.ToString()] = m_EndCallCommandInfo;
                send_dtmf_ = new CommandSendDtmfCommand(CreateProxyCommand(IntercomCommand.SEND_DTMF), "", rb_sendDtmf, device_id_);
                m_AllCommandsInfo[IntercomCommand.SEND_DTMF.ToString()] = send_dtmf_;
                  
				// DND is the command selected when the control first appears.
				CurCommand = set_dnd_;

				UpdateCommandsControlDisplay();
				UpdateCommandsControlItem();

				OverideInitialize();

				this.m_InitializationComplete = true;
			}
			else
			{
				// Drops every designer control before the warning label is added, so it is the
				// only thing shown.
				Controls.Clear();
				DisplayWarning();
			}
		}

		private void DisplayWarning()
		{
			this.lbl_warning = new System.Windows.Forms.Label();
			this.lbl_warning.CausesValidation = false;
			this.lbl_warning.Enabled = true;
			this.lbl_warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbl_warning.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbl_warning.Location = new System.Drawing.Point(3, 7);
			this.lbl_warning.Name = "lbl_warning";
			this.lbl_warning.Size = new System.Drawing.Size(209, 90);
			this.lbl_warning.TabIndex = 1;
			this.lbl_warning.Text = "The Communication Agent does not exist or the number of Intercom devices is less than two. Intercom functionality is unavailable.";
			this.lbl_warning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbl_warning.UseMnemonic = false;
			this.lbl_warning.Visible = true;

			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lbl_warning);

			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(346, 1020);

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Can be raised from any thread through driver_.UpdateDisplay; off the UI thread it posts
		/// itself to the UI thread with BeginInvoke and returns without waiting. On the UI thread
		/// it does nothing more.
		/// </summary>
		private void UpdateCommandsControlDisplay()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new UpdateDisplayHandler(UpdateCommandsControlDisplay));
				return;
			}
		}

		protected override void RenewDisplay( object sender, EventArgs e )
		{
            base.RenewDisplay(sender, e);
		}

		/// <summary>
		/// Lists every driver device except the one this control belongs to. That device is
		/// skipped, but it fills device_ if the constructor's lookup returned null.
		/// </summary>
		public void build_device_list()
		{
			cb_deviceNames.Items.Clear();
			foreach(IntercomDevice device in driver_.DriverDevices)
			{
				if (device_id_ != device.ID)
					cb_deviceNames.Items.Add(device);
				else 
				{
					if (device_ == null)
						device_ = device;
				}
			}
		}


		/// <summary>
		/// External devices are listed in driver order with no filtering.
		/// </summary>
		private void build_exdevice_list()
		{
			cb_exdeviceNames.Items.Clear();
			foreach(ExternalDevice device in driver_.DriverExDevices)
			{
				cb_exdeviceNames.Items.Add(device);
			}
		}

		/// <summary>
		/// Mobile users are listed as ExternalDevice items in driver order, unfiltered.
		/// </summary>
		private void build_mobileuser_list()
		{
			cb_mobileNames.Items.Clear();
			foreach(ExternalDevice device in driver_.DriverMobileUsers)
			{
				cb_mobileNames.Items.Add(device);
			}
		}
		private void build_group_list()
		{
			cb_groupNames.Items.Clear();
			foreach(IntercomGroup group in driver_.DriverGroups)
			{
				cb_groupNames.Items.Add(group);
			}
		}

		private void tb_dtmfTones_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The regex matches any single character other than 0-9, * and #. A matching key is
			// swallowed unless it is backspace (code 8). For example, 'A' is blocked, '5' and '#'
			// pass, and backspace still deletes.
			if (regex.IsMatch(e.KeyChar.ToString()) && e.KeyChar != 8)
			{
				e.Handled = true;
			}		
		}

		private void tb_dtmfTones_Leave(object sender, EventArgs e)
		{
		}

		private void tb_dtmfTones_TextChanged(object sender, EventArgs e)
		{
			// Copies the whole text into the DTMF command each time it changes, so Tones always
			// matches the box.
			send_dtmf_.Tones = tb_dtmfTones.Text;
			RenewDisplay(sender, e);
		}

		/// <summary>
		/// Numeric command whose value is the current up-down Value, read on each access rather
		/// than stored. A Value of 7 yields "7" for both the parameter and its display.
		/// </summary>
		class IntercomNumericUpDown : BaseCommandInfo
		{
			NumericUpDown numeric_updown_;
			public IntercomNumericUpDown(ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, NumericUpDown InMyUpDown)
				: base(InCommand, InParamName, InDescription, InMyRadioButton)
			{
				numeric_updown_ = InMyUpDown;
			}
			public override string ParamValue
			{
				get { return numeric_updown_.Value.ToString(); }
			}
			public override string ParamValueDisplay
			{
				get { return numeric_updown_.Value.ToString(); }
			}
		}

        /// <summary>
        /// The proxy carries both the enum's integer value and its name, so one IntercomCommand
        /// value gives both forms.
        /// </summary>
        private ProxyCommand CreateProxyCommand(IntercomCommand in_command)
        {
            return new ProxyCommand((int)in_command, in_command.ToString());
        }

        /// <summary>
        /// GetCurrentMethod inside this static initializer gives a member of CommandsControl, so
        /// the logger is named for this class.
        /// </summary>
        internal static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
