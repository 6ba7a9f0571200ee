// The constructor, state and event handlers of the controller properties page (its Load handler and display updater are in PropertiesControl.cs).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver.Controller
{
	public partial class PropertiesControl
	{
		private delegate void EnableDisableCheckBoxDelegate(int whichOneZeroIndexed);
		private delegate void EnableDisableAudioDelegate();

		private const string zigbeeconfigurationInstructions = "The ZigBee mesh of {0} is configured from the controller that runs its ZigBee server.";
		private const string enabled_serial_cross_over_port_1 = "Serial port 1 null modem";
		private const string enabled_serial_cross_over_port_2 = "Serial port 2 null modem";
		private const string enabled_serial_cross_over_port_3 = "Serial port 3 null modem";
		private const string enabled_serial_cross_over_port_4 = "Serial port 4 null modem";
		private const string disabled_serial_cross_over_string = "(bind the port first)";
		private const string enabled_input_audio_string = "Audio Inputs";
		private const string disabled_input_audio_string = "Audio Inputs (no input is connected)";
		private const string enabled_output_audio_string = "Audio Outputs";
		private const string disabled_output_audio_string = "Audio Outputs (no output is connected)";

		private System.ComponentModel.IContainer components = null;
		private readonly ControllerBase m_controller;
		/// <summary>
		/// The device ID of the controller, whose bindings decide which audio controls are live;
		/// -1 while unknown.
		/// </summary>
		private readonly int m_proxy_id = -1;
		private bool m_updatingFromDirector;
		private bool m_AllInitialized;

		private List<TrackBar> m_eqTrackBars;
		private List<TextBox> m_eqTextBoxes;
		private List<TextBox> m_eqQTextBoxes;
		private List<TextBox> m_eqFreqTextBoxes;
		private List<Panel> m_eqPanels;
		private List<Label> m_eqLabels;
		private List<Label> m_eqBandLabels;
		private List<CheckBox> m_eqBandEnableCheckboxes;
		private List<RadioButton> m_outputModeRadioButtons;
		private int m_eqMaxBands;
		private int m_eqStepsPerDb = 1;
		private bool m_eqHasQ;
		private bool m_eqHasBandFreq;
		private bool m_eqHasShelves;
		private bool m_eqHasMono;
		private bool m_eqCanDisableBands;
		private int m_eqBandFreqMin;
		private int m_eqBandFreqMax;
		private int m_eqBandQMin;
		private int m_eqBandQMax;
		private int m_eqShelfQMin;
		private int m_eqShelfQMax;
		private bool m_hasToneControl;
		private bool m_hasFullDspBypass;
		private bool m_hasTestToneGain;
		private bool m_hasMaxVolume;

		public PropertiesControl(ControllerBase controller)
		{
			m_controller = controller;
			m_proxy_id = controller.DeviceID;
			InitializeComponent();
			// The Load handler registers for display updates; a disposed page stops listening.
			Disposed += delegate { m_controller.UpdateDisplay -= new EventHandlerDisplayUpdate(UpdatePropertiesDisplay); };
		}

		/// <summary>
		/// True while the page is only showing what the controller reported, so handlers send
		/// nothing back.
		/// </summary>
		private bool Quiet
		{
			get { return m_updatingFromDirector || !m_AllInitialized; }
		}

		private void Send(string command, params object[] nameValues)
		{
			DriverCommand cmd = new DriverCommand(command);
			for (int i = 0; i + 1 < nameValues.Length; i += 2)
				cmd.AddStaticParameter((string)nameValues[i], Convert.ToString(nameValues[i + 1]));
			m_controller.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Binding ID of the output selected in OutputComboBox, -1 when none.
		/// </summary>
		private int SelectedOutputBinding
		{
			get
			{
				int index = OutputComboBox.SelectedIndex;
				if (index >= 0 && index < m_controller.AudioOutputBindings.Count)
					return m_controller.AudioOutputBindings[index];
				if (index >= 0 && index < m_controller.m_audioOutputPorts.Count)
					return m_controller.m_audioOutputPorts[index].BindingId;
				return index;
			}
		}

		#region ZigBee and status
		private void RefreshStatus()
		{
			m_zserverStatusTextBox.Text = m_controller.ZServerStatus;
			m_zapStatusTextBox.Text = m_controller.ZapStatus;
			m_controllerStatusTextBox.Text = m_controller.IsOnline ? "Online" : "Offline";
		}

		private void m_refreshStatusButton_Click(object sender, EventArgs e)
		{
			RefreshStatus();
		}

		private void linkLabelDocumentation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string url = m_controller.GetDocumentation();
			if (!string.IsNullOrEmpty(url))
				Process.Start(url);
		}
		#endregion

		#region Video
		private void m_ntscRadioButton_Click(object sender, EventArgs e)
		{
			if (!Quiet)
				m_controller.VideoMode = VideoModes.SD_NTSC;
		}

		private void m_palRadioButton_Click(object sender, EventArgs e)
		{
			if (!Quiet)
				m_controller.VideoMode = VideoModes.SD_PAL;
		}

		private void cb_WhichVideoConnection_SelectedValueChanged(object sender, EventArgs e)
		{
			ControllerBase.VideoPortInfo port = cb_WhichVideoConnection.SelectedItem as ControllerBase.VideoPortInfo;
			if (port == null || m_updatingFromDirector)
				return;
			m_controller.CurrentVideoPort = port;
			cb_VideoResolutions.Items.Clear();
			cb_VideoResolutions.Items.AddRange(port.ResolutionsList.ToArray());
			if (cb_VideoResolutions.Items.Contains(port.TargetResolution))
				cb_VideoResolutions.SelectedItem = port.TargetResolution;
			else if (cb_VideoResolutions.Items.Count > 0)
				cb_VideoResolutions.SelectedIndex = 0;
			tb_CurrentResolution.Text = port.CurrentResolution;
		}

		private void bt_SetVideoResolution_Click(object sender, EventArgs e)
		{
			ControllerBase.VideoPortInfo port = cb_WhichVideoConnection.SelectedItem as ControllerBase.VideoPortInfo;
			string resolution = cb_VideoResolutions.SelectedItem as string;
			if (port == null || resolution == null)
				return;
			port.TargetResolution = resolution;
			Send("SET_VIDEO_RESOLUTION", "PORT", port.Name, "RESOLUTION", resolution);
		}
		#endregion

		#region Serial cross-over
		private void ck_SerialCrossOver1_CheckedChanged(object sender, EventArgs e)
		{
			if (!Quiet && ck_SerialCrossOver1.Enabled)
				m_controller.Serial1CrossOverStatusIsNullModem = ck_SerialCrossOver1.Checked;
		}

		private void ck_SerialCrossOver2_CheckedChanged(object sender, EventArgs e)
		{
			if (!Quiet && ck_SerialCrossOver2.Enabled)
				m_controller.Serial2CrossOverStatusIsNullModem = ck_SerialCrossOver2.Checked;
		}

		private void ck_SerialCrossOver3_CheckedChanged(object sender, EventArgs e)
		{
			if (!Quiet && ck_SerialCrossOver3.Enabled)
				m_controller.Serial3CrossOverStatusIsNullModem = ck_SerialCrossOver3.Checked;
		}

		private void ck_SerialCrossOver4_CheckedChanged(object sender, EventArgs e)
		{
			if (!Quiet && ck_SerialCrossOver4.Enabled)
				m_controller.Serial4CrossOverStatusIsNullModem = ck_SerialCrossOver4.Checked;
		}
		#endregion

		#region HDMI, LED and audio delay
		private void checkBoxDisableHdmiAudio_Click(object sender, EventArgs e)
		{
			if (!Quiet)
				Send("SET_HDMI_AUDIO_DISABLED", "DISABLED", checkBoxDisableHdmiAudio.Checked);
		}

		private void checkBoxDisableFrontLED_Click(object sender, EventArgs e)
		{
			if (!Quiet)
				Send("SET_FRONT_LED_DISABLED", "DISABLED", checkBoxDisableFrontLED.Checked);
		}

		private void audioDelayCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			ControllerBase.AudioOutputPortSettings settings = audioDelayCombo.SelectedItem as ControllerBase.AudioOutputPortSettings;
			if (settings == null)
				return;
			bool wasUpdating = m_updatingFromDirector;
			m_updatingFromDirector = true;
			audioDelay.Value = Math.Max(audioDelay.Minimum, Math.Min(audioDelay.Maximum, settings.AudioDelay));
			m_updatingFromDirector = wasUpdating;
		}

		private void audioDelay_ValueChanged(object sender, EventArgs e)
		{
			ControllerBase.AudioOutputPortSettings settings = audioDelayCombo.SelectedItem as ControllerBase.AudioOutputPortSettings;
			if (!Quiet && settings != null)
				m_controller.SetAudioDelay(settings, (int)audioDelay.Value);
		}
		#endregion

		#region Audio inputs
		/// <summary>
		/// Shows the settings of the input chosen in InputComboBox.
		/// </summary>
		private void UpdateInputSettings()
		{
			int index = InputComboBox.SelectedIndex;
			bool hasGain = index >= 0 && (m_controller.GetAudioInputFlags(index) & AudioInputFlags.HasInputGainControl) != 0;
			InputGainTrackBar.Enabled = hasGain;
			InputGainSetButton.Enabled = hasGain;
			InputGain_DB_Label.Text = InputGainTrackBar.Value + " dB";
		}

		private void InputComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateInputSettings();
		}

		private void InputGainTrackBar_Scroll(object sender, EventArgs e)
		{
			InputGain_DB_Label.Text = InputGainTrackBar.Value + " dB";
		}

		private void InputGainSetButton_Click(object sender, EventArgs e)
		{
			if (InputComboBox.SelectedIndex >= 0)
				Send("SET_INPUT_GAIN", "INPUT", InputComboBox.SelectedIndex, "GAIN", InputGainTrackBar.Value);
		}

		private void comboBoxInputMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Quiet && InputComboBox.SelectedIndex >= 0 && comboBoxInputMode.SelectedIndex >= 0)
				Send("SET_INPUT_MODE", "INPUT", InputComboBox.SelectedIndex, "MODE", comboBoxInputMode.SelectedIndex);
		}
		#endregion

		#region Audio outputs
		/// <summary>
		/// Shows the volume of the output chosen in OutputComboBox (the first four outputs have
		/// volume levels).
		/// </summary>
		private void UpdateOutputSettings()
		{
			int index = OutputComboBox.SelectedIndex;
			int[] volumes = { m_controller.AudioVolume1, m_controller.AudioVolume2, m_controller.AudioVolume3, m_controller.AudioVolume4 };
			bool wasUpdating = m_updatingFromDirector;
			m_updatingFromDirector = true;
			if (index >= 0 && index < volumes.Length)
			{
				VolumetrackBar.Value = Math.Max(VolumetrackBar.Minimum, Math.Min(VolumetrackBar.Maximum, volumes[index]));
				Volumelabel.Text = volumes[index] + "%";
			}
			if (m_controller.m_eaDspInfo != null && index >= 0 && index < m_controller.m_eaDspInfo.eaDspOutputs.Count)
			{
				ControllerBase.EaDspInfo.EaDspOutput output = m_controller.m_eaDspInfo.eaDspOutputs[index];
				if (output.eqIndexInternal >= 0 && output.eqIndexInternal < comboBoxEqSelection.Items.Count)
					comboBoxEqSelection.SelectedIndex = output.eqIndexInternal;
				if (output.crossOverFreqIndex >= 0 && output.crossOverFreqIndex < comboBoxCrossOver.Items.Count)
					comboBoxCrossOver.SelectedIndex = output.crossOverFreqIndex;
			}
			m_updatingFromDirector = wasUpdating;
		}

		private void OutputComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateOutputSettings();
		}

		private void SendVolume()
		{
			Volumelabel.Text = VolumetrackBar.Value + "%";
			if (!Quiet && OutputComboBox.SelectedIndex >= 0)
				Send("SET_VOLUME_LEVEL", c_OutputParamString, SelectedOutputBinding, c_LevelParamString, VolumetrackBar.Value);
		}

		private const string c_OutputParamString = ControllerBase.c_OutputParamString;
		private const string c_LevelParamString = ControllerBase.c_LevelParamString;

		private void VolumetrackBar_Scroll(object sender, EventArgs e)
		{
			Volumelabel.Text = VolumetrackBar.Value + "%";
		}

		private void VolumetrackBar_MouseUp(object sender, MouseEventArgs e)
		{
			SendVolume();
		}

		private void VolumetrackBar_KeyUp(object sender, KeyEventArgs e)
		{
			SendVolume();
		}

		private void VolumetrackBar_KeyPress(object sender, KeyPressEventArgs e)
		{
			Volumelabel.Text = VolumetrackBar.Value + "%";
		}

		private void BasstrackBar_Scroll(object sender, EventArgs e)
		{
			if (!Quiet)
				Send("SET_BASS_LEVEL", c_OutputParamString, SelectedOutputBinding, c_LevelParamString, BasstrackBar.Value);
		}

		private void TrebletrackBar_Scroll(object sender, EventArgs e)
		{
			if (!Quiet)
				Send("SET_TREBLE_LEVEL", c_OutputParamString, SelectedOutputBinding, c_LevelParamString, TrebletrackBar.Value);
		}

		private void BalancetrackBar_Scroll(object sender, EventArgs e)
		{
			labelBalanceLeftVal.Text = Math.Max(0, -BalancetrackBar.Value).ToString();
			labelBalanceRightVal.Text = Math.Max(0, BalancetrackBar.Value).ToString();
			if (!Quiet)
				Send("SET_BALANCE", c_OutputParamString, SelectedOutputBinding, c_LevelParamString, BalancetrackBar.Value);
		}

		private void checkBoxMute_Click(object sender, EventArgs e)
		{
			if (!Quiet)
				Send(checkBoxMute.Checked ? "MUTE_ON" : "MUTE_OFF", c_OutputParamString, SelectedOutputBinding);
		}

		private void checkBoxOutputLoudness_Click(object sender, EventArgs e)
		{
			if (!Quiet)
				Send(checkBoxOutputLoudness.Checked ? "LOUDNESS_ON" : "LOUDNESS_OFF", c_OutputParamString, SelectedOutputBinding);
		}

		private void checkBoxMonoSum_CheckedChanged(object sender, EventArgs e)
		{
			if (!Quiet)
				Send("SET_MONO_SUM", c_OutputParamString, SelectedOutputBinding, "ENABLED", checkBoxMonoSum.Checked);
		}

		private void MaxVolSet_button_Click(object sender, EventArgs e)
		{
			Send("SET_MAX_VOLUME", c_OutputParamString, SelectedOutputBinding, c_LevelParamString, (int)MaxVolume_numericUpDown.Value);
		}

		private void buttonMaxVolSet_Click(object sender, EventArgs e)
		{
			Send("SET_MAX_VOLUME", c_OutputParamString, SelectedOutputBinding, c_LevelParamString, (int)upDownMaxVol.Value);
		}

		private void comboBoxDirectMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Quiet && comboBoxDirectMode.SelectedIndex >= 0)
				Send("SET_DIRECT_MODE", c_OutputParamString, SelectedOutputBinding, "MODE", comboBoxDirectMode.SelectedIndex);
		}

		private void comboBoxCrossOver_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Quiet && comboBoxCrossOver.SelectedIndex >= 0)
				Send("SET_CROSSOVER", c_OutputParamString, SelectedOutputBinding, "INDEX", comboBoxCrossOver.SelectedIndex);
		}
		#endregion

		#region Output mode
		/// <summary>
		/// Sends the output mode of the radio button that became checked and shows the groups
		/// that belong to it.
		/// </summary>
		private void OutputModeChanged(RadioButton button, AudioOutputModes mode)
		{
			if (!button.Checked)
				return;
			groupBoxToneControl.Enabled = mode == AudioOutputModes.toneControl;
			groupBoxEqualizer.Enabled = mode == AudioOutputModes.eq || mode == AudioOutputModes.eqMono;
			if (!Quiet)
				Send("SET_OUTPUT_MODE", c_OutputParamString, SelectedOutputBinding, ControllerBase.c_ModeParamString, (int)mode);
		}

		private void radioButtonBypass_CheckedChanged(object sender, EventArgs e)
		{
			OutputModeChanged(radioButtonBypass, AudioOutputModes.bypass);
		}

		private void radioButtonToneControl_CheckedChanged(object sender, EventArgs e)
		{
			OutputModeChanged(radioButtonToneControl, AudioOutputModes.toneControl);
		}

		private void radioButtonEqualizer_CheckedChanged(object sender, EventArgs e)
		{
			OutputModeChanged(radioButtonEqualizer, checkBoxEqMono.Checked ? AudioOutputModes.eqMono : AudioOutputModes.eq);
		}

		private void radioButtonTestTone_CheckedChanged(object sender, EventArgs e)
		{
			OutputModeChanged(radioButtonTestTone, AudioOutputModes.testTone);
		}

		private void radioButtonDspBypass_CheckedChanged(object sender, EventArgs e)
		{
			OutputModeChanged(radioButtonDspBypass, AudioOutputModes.dspBypass);
		}

		private void checkBoxEqMono_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonEqualizer.Checked)
				OutputModeChanged(radioButtonEqualizer, checkBoxEqMono.Checked ? AudioOutputModes.eqMono : AudioOutputModes.eq);
		}

		private void testToneGainOutputsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonSetTestToneGain.Enabled = testToneGainOutputsComboBox.SelectedIndex >= 0;
		}

		private void buttonSetTestToneGain_Click(object sender, EventArgs e)
		{
			string output = testToneGainOutputsComboBox.SelectedItem as string;
			if (output != null)
				Send("SET_TEST_TONE_GAIN", c_OutputParamString, output, "GAIN", (int)testToneGainUpDown.Value);
		}
		#endregion

		#region Equalizer
		/// <summary>
		/// Index of the band whose control raised the event (controls carry their band's track
		/// bar in Tag), -1 when unknown.
		/// </summary>
		private int BandOf(object sender)
		{
			Control control = sender as Control;
			if (control == null || m_eqTrackBars == null)
				return -1;
			TrackBar bar = control as TrackBar ?? control.Tag as TrackBar;
			return bar == null ? -1 : m_eqTrackBars.IndexOf(bar);
		}

		private void SendBand(int band)
		{
			if (Quiet || band < 0)
				return;
			DriverCommand cmd = new DriverCommand("SET_EQ_BAND");
			cmd.AddStaticParameter(c_OutputParamString, SelectedOutputBinding);
			cmd.AddStaticParameter("BAND", band);
			cmd.AddStaticParameter(c_LevelParamString, m_eqTrackBars[band].Value);
			if (m_eqHasQ && band < m_eqQTextBoxes.Count)
				cmd.AddStaticParameter("Q", m_eqQTextBoxes[band].Text.Trim());
			if (m_eqHasBandFreq && band < m_eqFreqTextBoxes.Count)
				cmd.AddStaticParameter("FREQ", m_eqFreqTextBoxes[band].Text.Trim());
			if (m_eqCanDisableBands && band < m_eqBandEnableCheckboxes.Count)
				cmd.AddStaticParameter("ENABLED", m_eqBandEnableCheckboxes[band].Checked.ToString());
			m_controller.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// The level text of a band in dB (steps divided by steps per dB).
		/// </summary>
		private string LevelText(int steps)
		{
			return (steps / (double)Math.Max(1, m_eqStepsPerDb)).ToString("0.#");
		}

		private void trackBar_Scroll(object sender, EventArgs e)
		{
			int band = BandOf(sender);
			if (band < 0)
				return;
			if (band < m_eqTextBoxes.Count)
				m_eqTextBoxes[band].Text = LevelText(m_eqTrackBars[band].Value);
			SendBand(band);
		}

		private void textBoxEqTextChanged(object sender, EventArgs e)
		{
			int band = BandOf(sender);
			if (band >= 0 && band < m_eqLabels.Count)
				m_eqLabels[band].Text = "";
		}

		/// <summary>
		/// Applies a level typed in dB, within plus or minus 12 dB.
		/// </summary>
		private void textBoxEqLeave(object sender, EventArgs e)
		{
			int band = BandOf(sender);
			TextBox box = sender as TextBox;
			double db;
			if (band < 0 || box == null)
				return;
			if (!double.TryParse(box.Text.Trim(), out db) || db < -12 || db > 12)
			{
				if (band < m_eqLabels.Count)
					m_eqLabels[band].Text = "-12 to 12";
				box.Text = LevelText(m_eqTrackBars[band].Value);
				return;
			}
			m_eqTrackBars[band].Value = Math.Max(m_eqTrackBars[band].Minimum, Math.Min(m_eqTrackBars[band].Maximum, (int)Math.Round(db * m_eqStepsPerDb)));
			SendBand(band);
		}

		private bool IsShelf(int band)
		{
			return m_eqHasShelves && (band == 0 || band == m_eqTrackBars.Count - 1);
		}

		private void textBoxEqQ_TextChanged(object sender, EventArgs e)
		{
			int band = BandOf(sender);
			if (band >= 0 && band < m_eqLabels.Count)
				m_eqLabels[band].Text = "";
		}

		/// <summary>
		/// Applies a Q value within the band's range (shelves have their own).
		/// </summary>
		private void textBoxEqQ_Leave(object sender, EventArgs e)
		{
			int band = BandOf(sender);
			TextBox box = sender as TextBox;
			int q;
			if (band < 0 || box == null)
				return;
			int min = IsShelf(band) ? m_eqShelfQMin : m_eqBandQMin;
			int max = IsShelf(band) ? m_eqShelfQMax : m_eqBandQMax;
			if (!int.TryParse(box.Text.Trim(), out q) || q < min || q > max)
			{
				if (band < m_eqLabels.Count)
					m_eqLabels[band].Text = min + " to " + max;
				return;
			}
			SendBand(band);
		}

		private void textBoxEqQ_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				textBoxEqQ_Leave(sender, EventArgs.Empty);
		}

		private void textBoxEqFreq_TextChanged(object sender, EventArgs e)
		{
			int band = BandOf(sender);
			if (band >= 0 && band < m_eqLabels.Count)
				m_eqLabels[band].Text = "";
		}

		/// <summary>
		/// Applies a band frequency in Hz within the controller's range.
		/// </summary>
		private void textBoxEqFreq_Leave(object sender, EventArgs e)
		{
			int band = BandOf(sender);
			TextBox box = sender as TextBox;
			int freq;
			if (band < 0 || box == null)
				return;
			if (!int.TryParse(box.Text.Trim(), out freq) || freq < m_eqBandFreqMin || freq > m_eqBandFreqMax)
			{
				if (band < m_eqLabels.Count)
				{
					m_eqLabels[band].Visible = true;
					m_eqLabels[band].Text = m_eqBandFreqMin + " to " + m_eqBandFreqMax;
				}
				return;
			}
			SendBand(band);
		}

		private void textBoxEqFreq_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				textBoxEqFreq_Leave(sender, EventArgs.Empty);
		}

		private void chkBand_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox box = sender as CheckBox;
			if (box == null || m_eqBandEnableCheckboxes == null)
				return;
			SendBand(m_eqBandEnableCheckboxes.IndexOf(box));
		}

		private void comboBoxEqSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Quiet && comboBoxEqSelection.SelectedIndex >= 0)
				Send("SET_EQ_PRESET", c_OutputParamString, SelectedOutputBinding, "INDEX", comboBoxEqSelection.SelectedIndex);
		}

		/// <summary>
		/// Typing renames the selected custom equalizer, so only text keys get through.
		/// </summary>
		private void comboBoxEqSelection_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				buttonSaveCustom_Click(sender, EventArgs.Empty);
				e.Handled = true;
			}
		}

		private void buttonSaveCustom_Click(object sender, EventArgs e)
		{
			if (comboBoxEqSelection.Text.Trim().Length > 0)
				Send("SAVE_CUSTOM_EQ", c_OutputParamString, SelectedOutputBinding, "INDEX", comboBoxEqSelection.SelectedIndex, "NAME", comboBoxEqSelection.Text.Trim());
		}

		/// <summary>
		/// Puts every band back to 0 dB and tells the controller.
		/// </summary>
		private void ResetSettingsButton_Click(object sender, EventArgs e)
		{
			if (m_eqTrackBars == null)
				return;
			for (int i = 0; i < m_eqTrackBars.Count; i++)
			{
				m_eqTrackBars[i].Value = Math.Max(m_eqTrackBars[i].Minimum, Math.Min(m_eqTrackBars[i].Maximum, 0));
				if (i < m_eqTextBoxes.Count)
					m_eqTextBoxes[i].Text = LevelText(0);
			}
			Send("RESET_EQ", c_OutputParamString, SelectedOutputBinding);
		}
		#endregion
	}
}
