/*
 * Lets a user pick one of the driver's input or output events on a three-tab panel and reports
 * each pick through EventItemChanged as an ID and a raw description. The Device tab holds an
 * embedded Controller.EventsControl, whose picks are relayed through the same path as this
 * control's own. On the Input and Output tabs, each radio button stores a base Event in
 * m_CurrentInputEventBase or m_CurrentOutputEventBase. The combo's selected index is added to that
 * base to find the entry in m_driver.Events. Nothing is reported until the Load handler has filled
 * the combos and set m_AllInitialized.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver.ControllerAmp
{
	public class EventsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.IEventControl
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.TabControl EventsTab;
		private System.Windows.Forms.TabPage InputTabPage;
		private System.Windows.Forms.TabPage OutputTabPage;
		private System.Windows.Forms.ComboBox InputListCombo;
		private System.Windows.Forms.ComboBox OutputListCombo;
		private System.Windows.Forms.RadioButton radioStartsSensingAudio;
		private System.Windows.Forms.RadioButton radioStopsSensingAudio;
		/// <summary>
		/// Set only by the driver constructor; the Load handler and every fire method read the
		/// counts, names and Events table from it.
		/// </summary>
		private readonly ControllerAmpBase m_driver;
		private System.Windows.Forms.RadioButton LoudnessState_radioButton;
		private System.Windows.Forms.RadioButton VolumeLevel_radioButton;
		private System.Windows.Forms.RadioButton TrebleLevel_radioButton;
		private System.Windows.Forms.RadioButton BassLevel_radioButton;
		private System.Windows.Forms.RadioButton BalanceValue_radioButton;
		private System.Windows.Forms.RadioButton MuteState_radioButton;
		/// <summary>
		/// Start of the input event block in m_driver.Events; the selected input index is added to
		/// it, so START_AUDIO_SENSE with input 2 selected reads Events[(int)START_AUDIO_SENSE + 2].
		/// </summary>
		private Event m_CurrentInputEventBase = Event.START_AUDIO_SENSE;
		/// <summary>
		/// Start of the output event block, offset the same way by the selected output index.
		/// </summary>
		private Event m_CurrentOutputEventBase = Event.VOLUME_LEVEL_CHANGED;
		/// <summary>
		/// Stays false until the end of the Load handler, so the SelectedIndex = 0 assignments
		/// there, which raise SelectedIndexChanged, do not report a pick.
		/// </summary>
		private bool m_AllInitialized = false;
		private System.Windows.Forms.RadioButton EqualizerChanged_radioButton;
		private System.Windows.Forms.RadioButton CrossOverFreq_radioButton;
		private System.Windows.Forms.RadioButton MonoSumming_radioButton;
		private System.Windows.Forms.RadioButton MaxVol_radioButton;
		private System.Windows.Forms.TabPage tabPageController;
		private System.Windows.Forms.RadioButton subwooferVolumeOffsetChanged_radioButton;
		private System.Windows.Forms.RadioButton volumeNormalizationChanged_radioButton;
		private System.Windows.Forms.RadioButton virtualSurroundradioChange_radioButton;
		public event Quasario.Designer.Interfaces.EventItemChangedEventHandler EventItemChanged;

		public EventsControl()
		{
			InitializeComponent();
			m_driver = null;
		}

		/// <summary>
		/// Wraps the embedded page's pick in a DriverEvent so it passes the same null and
		/// initialization checks as this control's own events.
		/// </summary>
		private void baseEventPage_EventItemChanged(int eventID, string description)
		{
			DriverEvent eventItem = new DriverEvent(eventID, description);

			FireEventItemChanged(eventItem);
		}

		/// <summary>
		/// Builds the Device page, hooks its event, then shows or hides the three optional output
		/// buttons from the driver's feature flags.
		/// </summary>
		public EventsControl(ControllerAmpBase driver)
		{
			InitializeComponent();

			Controller.EventsControl baseEventPage = new Controller.EventsControl(driver,false);
			// Tab 0 is the Device tab because InitializeComponent adds tabPageController first.
			EventsTab.TabPages[0].Controls.Add(baseEventPage);
			baseEventPage.EventItemChanged += new EventItemChangedEventHandler(baseEventPage_EventItemChanged);

			m_driver = driver;

			virtualSurroundradioChange_radioButton.Visible = m_driver.HasVirtualSurround;
			volumeNormalizationChanged_radioButton.Visible = m_driver.HasVolumeNormalization;
			subwooferVolumeOffsetChanged_radioButton.Visible = m_driver.HasSubwooferVolumeOffset;

			m_driver.CheckInitialization();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Unhooking with a new delegate works because delegates with the same target and
			// method compare equal; this only happens when the first control on tab 0 is the
			// embedded page.
			if (disposing)
			{
				if (EventsTab.TabPages[0] != null && EventsTab.TabPages[0].Controls.Count > 0)
				{
					Controller.EventsControl baseEventPage = EventsTab.TabPages[0].Controls[0] as Controller.EventsControl;
					if (baseEventPage != null)
					{
						baseEventPage.EventItemChanged -= new EventItemChangedEventHandler(this.baseEventPage_EventItemChanged);
					}
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			EventsTab = new System.Windows.Forms.TabControl();
			tabPageController = new System.Windows.Forms.TabPage();
			InputTabPage = new System.Windows.Forms.TabPage();
			radioStopsSensingAudio = new System.Windows.Forms.RadioButton();
			radioStartsSensingAudio = new System.Windows.Forms.RadioButton();
			InputListCombo = new System.Windows.Forms.ComboBox();
			OutputTabPage = new System.Windows.Forms.TabPage();
			subwooferVolumeOffsetChanged_radioButton = new System.Windows.Forms.RadioButton();
			volumeNormalizationChanged_radioButton = new System.Windows.Forms.RadioButton();
			virtualSurroundradioChange_radioButton = new System.Windows.Forms.RadioButton();
			EqualizerChanged_radioButton = new System.Windows.Forms.RadioButton();
			CrossOverFreq_radioButton = new System.Windows.Forms.RadioButton();
			MonoSumming_radioButton = new System.Windows.Forms.RadioButton();
			MaxVol_radioButton = new System.Windows.Forms.RadioButton();
			MuteState_radioButton = new System.Windows.Forms.RadioButton();
			BalanceValue_radioButton = new System.Windows.Forms.RadioButton();
			BassLevel_radioButton = new System.Windows.Forms.RadioButton();
			TrebleLevel_radioButton = new System.Windows.Forms.RadioButton();
			VolumeLevel_radioButton = new System.Windows.Forms.RadioButton();
			LoudnessState_radioButton = new System.Windows.Forms.RadioButton();
			OutputListCombo = new System.Windows.Forms.ComboBox();
			EventsTab.SuspendLayout();
			InputTabPage.SuspendLayout();
			OutputTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// EventsTab
			// 
			EventsTab.Controls.Add(tabPageController);
			EventsTab.Controls.Add(InputTabPage);
			EventsTab.Controls.Add(OutputTabPage);
			EventsTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			EventsTab.Location = new System.Drawing.Point(16, 16);
			EventsTab.Name = "EventsTab";
			EventsTab.SelectedIndex = 0;
			EventsTab.Size = new System.Drawing.Size(213, 445);
			EventsTab.TabIndex = 6;
			// 
			// tabPageController
			// 
			tabPageController.Location = new System.Drawing.Point(8, 40);
			tabPageController.Name = "tabPageController";
			tabPageController.Size = new System.Drawing.Size(197, 397);
			tabPageController.TabIndex = 2;
			tabPageController.Text = "Device";
			tabPageController.UseVisualStyleBackColor = true;
			// 
			// InputTabPage
			// 
			InputTabPage.BackColor = System.Drawing.Color.Transparent;
			InputTabPage.Controls.Add(radioStopsSensingAudio);
			InputTabPage.Controls.Add(radioStartsSensingAudio);
			InputTabPage.Controls.Add(InputListCombo);
			InputTabPage.Location = new System.Drawing.Point(8, 40);
			InputTabPage.Name = "InputTabPage";
			InputTabPage.Size = new System.Drawing.Size(203, 397);
			InputTabPage.TabIndex = 0;
			InputTabPage.Text = "Input";
			// 
			// radioStopsSensingAudio
			// 
			radioStopsSensingAudio.Location = new System.Drawing.Point(8, 59);
			radioStopsSensingAudio.Name = "radioStopsSensingAudio";
			radioStopsSensingAudio.Size = new System.Drawing.Size(168, 24);
			radioStopsSensingAudio.TabIndex = 4;
			radioStopsSensingAudio.Text = "Stops Sensing Audio";
			radioStopsSensingAudio.Click += new System.EventHandler(this.StopsSensingAudio_Click);
			// 
			// radioStartsSensingAudio
			// 
			radioStartsSensingAudio.Location = new System.Drawing.Point(8, 35);
			radioStartsSensingAudio.Name = "radioStartsSensingAudio";
			radioStartsSensingAudio.Size = new System.Drawing.Size(168, 24);
			radioStartsSensingAudio.TabIndex = 3;
			radioStartsSensingAudio.Text = "Starts Sensing Audio";
			radioStartsSensingAudio.Click += new System.EventHandler(this.StartsSensingAudio_Click);
			// 
			// InputListCombo
			// 
			InputListCombo.Location = new System.Drawing.Point(8, 8);
			InputListCombo.Name = "InputListCombo";
			InputListCombo.Size = new System.Drawing.Size(192, 34);
			InputListCombo.TabIndex = 0;
			InputListCombo.SelectedIndexChanged += new System.EventHandler(this.InputIndex_Changed);
			// 
			// OutputTabPage
			// 
			OutputTabPage.BackColor = System.Drawing.Color.Transparent;
			OutputTabPage.Controls.Add(subwooferVolumeOffsetChanged_radioButton);
			OutputTabPage.Controls.Add(volumeNormalizationChanged_radioButton);
			OutputTabPage.Controls.Add(virtualSurroundradioChange_radioButton);
			OutputTabPage.Controls.Add(EqualizerChanged_radioButton);
			OutputTabPage.Controls.Add(CrossOverFreq_radioButton);
			OutputTabPage.Controls.Add(MonoSumming_radioButton);
			OutputTabPage.Controls.Add(MaxVol_radioButton);
			OutputTabPage.Controls.Add(MuteState_radioButton);
			OutputTabPage.Controls.Add(BalanceValue_radioButton);
			OutputTabPage.Controls.Add(BassLevel_radioButton);
			OutputTabPage.Controls.Add(TrebleLevel_radioButton);
			OutputTabPage.Controls.Add(VolumeLevel_radioButton);
			OutputTabPage.Controls.Add(LoudnessState_radioButton);
			OutputTabPage.Controls.Add(OutputListCombo);
			OutputTabPage.Location = new System.Drawing.Point(8, 40);
			OutputTabPage.Name = "OutputTabPage";
			OutputTabPage.Size = new System.Drawing.Size(197, 397);
			OutputTabPage.TabIndex = 1;
			OutputTabPage.Text = "Output";
			// 
			// subwooferVolumeOffsetChanged_radioButton
			// 
			subwooferVolumeOffsetChanged_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			subwooferVolumeOffsetChanged_radioButton.Location = new System.Drawing.Point(8, 280);
			subwooferVolumeOffsetChanged_radioButton.Name = "subwooferVolumeOffsetChanged_radioButton";
			subwooferVolumeOffsetChanged_radioButton.Size = new System.Drawing.Size(192, 24);
			subwooferVolumeOffsetChanged_radioButton.TabIndex = 15;
			subwooferVolumeOffsetChanged_radioButton.Text = "Sub Vol Offset Changed";
			subwooferVolumeOffsetChanged_radioButton.Click += new System.EventHandler(this.subwooferVolumeOffsetChanged_radioButton_Click);
			// 
			// volumeNormalizationChanged_radioButton
			// 
			volumeNormalizationChanged_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			volumeNormalizationChanged_radioButton.Location = new System.Drawing.Point(8, 332);
			volumeNormalizationChanged_radioButton.Name = "volumeNormalizationChanged_radioButton";
			volumeNormalizationChanged_radioButton.Size = new System.Drawing.Size(192, 24);
			volumeNormalizationChanged_radioButton.TabIndex = 14;
			volumeNormalizationChanged_radioButton.Text = "Volume Normalization Changed";
			volumeNormalizationChanged_radioButton.Click += new System.EventHandler(this.volumeNormalizationChanged_radioButton_Click);
			// 
			// virtualSurroundradioChange_radioButton
			// 
			virtualSurroundradioChange_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			virtualSurroundradioChange_radioButton.Location = new System.Drawing.Point(8, 306);
			virtualSurroundradioChange_radioButton.Name = "virtualSurroundradioChange_radioButton";
			virtualSurroundradioChange_radioButton.Size = new System.Drawing.Size(192, 24);
			virtualSurroundradioChange_radioButton.TabIndex = 13;
			virtualSurroundradioChange_radioButton.Text = "Virtual Surround Changed";
			virtualSurroundradioChange_radioButton.Click += new System.EventHandler(this.virtualSurroundradioChange_radioButton_Click);
			// 
			// EqualizerChanged_radioButton
			// 
			EqualizerChanged_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			EqualizerChanged_radioButton.Location = new System.Drawing.Point(8, 254);
			EqualizerChanged_radioButton.Name = "EqualizerChanged_radioButton";
			EqualizerChanged_radioButton.Size = new System.Drawing.Size(192, 24);
			EqualizerChanged_radioButton.TabIndex = 12;
			EqualizerChanged_radioButton.Text = "Equalizer Changed";
			EqualizerChanged_radioButton.Click += new System.EventHandler(this.EqualizerChanged_radioButton_Click);
			// 
			// CrossOverFreq_radioButton
			// 
			CrossOverFreq_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			CrossOverFreq_radioButton.Location = new System.Drawing.Point(8, 228);
			CrossOverFreq_radioButton.Name = "CrossOverFreq_radioButton";
			CrossOverFreq_radioButton.Size = new System.Drawing.Size(192, 24);
			CrossOverFreq_radioButton.TabIndex = 11;
			CrossOverFreq_radioButton.Text = "Cross Over Changed";
			CrossOverFreq_radioButton.Click += new System.EventHandler(this.CrossOverFreq_radioButton_Click);
			// 
			// MonoSumming_radioButton
			// 
			MonoSumming_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			MonoSumming_radioButton.Location = new System.Drawing.Point(8, 202);
			MonoSumming_radioButton.Name = "MonoSumming_radioButton";
			MonoSumming_radioButton.Size = new System.Drawing.Size(192, 24);
			MonoSumming_radioButton.TabIndex = 10;
			MonoSumming_radioButton.Text = "Mono Summing Changed";
			MonoSumming_radioButton.Click += new System.EventHandler(this.MonoSumming_radioButton_Click);
			// 
			// MaxVol_radioButton
			// 
			MaxVol_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			MaxVol_radioButton.Location = new System.Drawing.Point(8, 178);
			MaxVol_radioButton.Name = "MaxVol_radioButton";
			MaxVol_radioButton.Size = new System.Drawing.Size(192, 24);
			MaxVol_radioButton.TabIndex = 9;
			MaxVol_radioButton.Text = "Max Vol Level  Changed";
			MaxVol_radioButton.Click += new System.EventHandler(this.MaxVol_radioButton_Click);
			// 
			// MuteState_radioButton
			// 
			MuteState_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			MuteState_radioButton.Location = new System.Drawing.Point(8, 58);
			MuteState_radioButton.Name = "MuteState_radioButton";
			MuteState_radioButton.Size = new System.Drawing.Size(192, 24);
			MuteState_radioButton.TabIndex = 4;
			MuteState_radioButton.Text = "Mute State Changed";
			MuteState_radioButton.Click += new System.EventHandler(this.MuteState_click);
			// 
			// BalanceValue_radioButton
			// 
			BalanceValue_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			BalanceValue_radioButton.Location = new System.Drawing.Point(8, 106);
			BalanceValue_radioButton.Name = "BalanceValue_radioButton";
			BalanceValue_radioButton.Size = new System.Drawing.Size(192, 24);
			BalanceValue_radioButton.TabIndex = 6;
			BalanceValue_radioButton.Text = "Balance Value Changed";
			BalanceValue_radioButton.Click += new System.EventHandler(this.BalanceValue_click);
			// 
			// BassLevel_radioButton
			// 
			BassLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			BassLevel_radioButton.Location = new System.Drawing.Point(8, 130);
			BassLevel_radioButton.Name = "BassLevel_radioButton";
			BassLevel_radioButton.Size = new System.Drawing.Size(192, 24);
			BassLevel_radioButton.TabIndex = 7;
			BassLevel_radioButton.Text = "Bass Level Changed";
			BassLevel_radioButton.Click += new System.EventHandler(this.BassLevel_click);
			// 
			// TrebleLevel_radioButton
			// 
			TrebleLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			TrebleLevel_radioButton.Location = new System.Drawing.Point(8, 154);
			TrebleLevel_radioButton.Name = "TrebleLevel_radioButton";
			TrebleLevel_radioButton.Size = new System.Drawing.Size(192, 24);
			TrebleLevel_radioButton.TabIndex = 8;
			TrebleLevel_radioButton.Text = "Treble Level  Changed";
			TrebleLevel_radioButton.Click += new System.EventHandler(this.TrebleLevel_click);
			// 
			// VolumeLevel_radioButton
			// 
			VolumeLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			VolumeLevel_radioButton.Location = new System.Drawing.Point(8, 34);
			VolumeLevel_radioButton.Name = "VolumeLevel_radioButton";
			VolumeLevel_radioButton.Size = new System.Drawing.Size(192, 24);
			VolumeLevel_radioButton.TabIndex = 3;
			VolumeLevel_radioButton.Text = "Volume Level Changed";
			VolumeLevel_radioButton.Click += new System.EventHandler(this.VolumeLevel_click);
			// 
			// LoudnessState_radioButton
			// 
			LoudnessState_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			LoudnessState_radioButton.Location = new System.Drawing.Point(8, 82);
			LoudnessState_radioButton.Name = "LoudnessState_radioButton";
			LoudnessState_radioButton.Size = new System.Drawing.Size(192, 24);
			LoudnessState_radioButton.TabIndex = 5;
			LoudnessState_radioButton.Text = "Loudness State Changed";
			LoudnessState_radioButton.Click += new System.EventHandler(this.LoudnessState_click);
			// 
			// OutputListCombo
			// 
			OutputListCombo.Location = new System.Drawing.Point(8, 8);
			OutputListCombo.Name = "OutputListCombo";
			OutputListCombo.Size = new System.Drawing.Size(192, 34);
			OutputListCombo.TabIndex = 0;
			OutputListCombo.SelectedIndexChanged += new System.EventHandler(this.OutputIndex_Changed);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(EventsTab);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(238, 426);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			EventsTab.ResumeLayout(false);
			InputTabPage.ResumeLayout(false);
			OutputTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enables the buttons, then fills both combos from the driver and disables a tab's combo
		/// and buttons when it has nothing to show; the Balance button stays disabled in both
		/// outcomes.
		/// </summary>
		private void EventsControl_Load(object sender, System.EventArgs e)
		{			
			radioStartsSensingAudio.Enabled = true;
			radioStopsSensingAudio.Enabled = true;
			VolumeLevel_radioButton.Enabled = true;
			TrebleLevel_radioButton.Enabled = true;
			BassLevel_radioButton.Enabled = true;
			BalanceValue_radioButton.Enabled = false;
			LoudnessState_radioButton.Enabled = true;
			MuteState_radioButton.Enabled = true;
			MaxVol_radioButton.Enabled = true;
			MonoSumming_radioButton.Enabled = true;
			CrossOverFreq_radioButton.Enabled = true;
			EqualizerChanged_radioButton.Enabled = true;

			ControllerAmpBase driver = m_driver;

			// Input tab Setup
			for (int inputCt = 0; inputCt < driver.AudioEventInputCount; inputCt++)
			{
				// The input list is filled from AudioEventInputCount names, but the tab is only
				// enabled when AudioInputCount is also above zero.
				InputListCombo.Items.Add(driver.m_AudioEventEventName[inputCt]);
			}
			if ((m_driver.AudioInputCount > 0) && (InputListCombo.Items.Count > 0))
			{
				InputListCombo.SelectedIndex = 0;
			}
			else
			{
				InputListCombo.Enabled = false;
				radioStartsSensingAudio.Enabled = false;
				radioStopsSensingAudio.Enabled = false;
			}			

			// Output Tab Setup
			for (int outputCt = 0; outputCt < m_driver.AudioOutputCount; outputCt++)
			{
				string outputString = "Stereo Out";
				// Each output gets the same label, so the combo index is the only thing telling
				// outputs apart.
				OutputListCombo.Items.Add(outputString);
			}
			if ((m_driver.AudioOutputCount > 0) && (OutputListCombo.Items.Count > 0))
			{
				OutputListCombo.SelectedIndex = 0;
			}
			else
			{
				OutputListCombo.Enabled = false;
				VolumeLevel_radioButton.Enabled = false;
				TrebleLevel_radioButton.Enabled = false;
				BassLevel_radioButton.Enabled = false;
				BalanceValue_radioButton.Enabled = false;
				LoudnessState_radioButton.Enabled = false;
				MuteState_radioButton.Enabled = false;
				MaxVol_radioButton.Enabled = false;
				MonoSumming_radioButton.Enabled = false;
				CrossOverFreq_radioButton.Enabled = false;
				EqualizerChanged_radioButton.Enabled = false;
			}
			// Set last so that selections made above are not reported as user picks.
			m_AllInitialized = true;
		}

		/// <summary>
		/// Drops null events and anything raised before Load has finished or while no one is
		/// subscribed.
		/// </summary>
		private void FireEventItemChanged(DriverEvent Event)
		{
			if (Event != null)
			{
				if ((EventItemChanged != null)
					 && (m_AllInitialized))      //All Input/Output Controls are initialized already
				{
					EventItemChanged(Event.ID,Event.RawDescription);
				}
			}
		}

		private void InputIndex_Changed(object sender, System.EventArgs e)
		{
			// Changing the selected input re-reports the event for the last chosen input button.
			FireInputSenseEvent();
		}

		private void StartsSensingAudio_Click(object sender, System.EventArgs e)
		{
			m_CurrentInputEventBase = Event.START_AUDIO_SENSE;
			FireInputSenseEvent();
		}

		private void StopsSensingAudio_Click(object sender, System.EventArgs e)
		{
			m_CurrentInputEventBase = Event.STOP_AUDIO_SENSE;
			FireInputSenseEvent();
		}

		private void FireInputSenseEvent()
		{
			// Relies on an input being selected; Load selects index 0 whenever the list has items.
			FireEventItemChanged(m_driver.Events[(int)m_CurrentInputEventBase+InputListCombo.SelectedIndex]);
		}

		private void OutputIndex_Changed(object sender, System.EventArgs e)
		{
			// Changing the selected output re-reports the event for the last chosen output button.
			FireOutputEvent();
		}

		private void InputChanged_Click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.INPUT_OUTPUT_CHANGED;
			FireOutputEvent();
		}

		private void VolumeLevel_click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.VOLUME_LEVEL_CHANGED;
			FireOutputEvent();
		}

		private void TrebleLevel_click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.TREBLE_LEVEL_CHANGED;
			FireOutputEvent();
		}

		private void BassLevel_click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.BASS_LEVEL_CHANGED;
			FireOutputEvent();
		}

		private void BalanceValue_click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.BALANCE_LEVEL_CHANGED;
			FireOutputEvent();
		}

		private void LoudnessState_click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.LOUDNESS_CHANGED;
			FireOutputEvent();
		}

		private void MuteState_click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.MUTE_CHANGED;
			FireOutputEvent();
		}

		private void FireOutputEvent()
		{
			// Same base-plus-index lookup as the input side, for example VOLUME_LEVEL_CHANGED with
			// output 1 selected reads Events[(int)VOLUME_LEVEL_CHANGED + 1].
			FireEventItemChanged(m_driver.Events[(int)m_CurrentOutputEventBase+OutputListCombo.SelectedIndex]);
		}

		private void MaxVol_radioButton_Click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.MAXVOL_CHANGED;
			FireOutputEvent();
		}

		private void MonoSumming_radioButton_Click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.MONOSUM_CHANGED;
			FireOutputEvent();
		}

		private void CrossOverFreq_radioButton_Click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.CROSSOVER_CHANGED;
			FireOutputEvent();
		}

		private void EqualizerChanged_radioButton_Click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.EQUALIZER_CHANGED;
			FireOutputEvent();
		}

		private void virtualSurroundradioChange_radioButton_Click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.VIRTUAL_SURROUND_CHANGED;
			FireOutputEvent();
		}

		private void volumeNormalizationChanged_radioButton_Click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.VOLUME_NORM_CHANGED;
			FireOutputEvent();
		}

		private void subwooferVolumeOffsetChanged_radioButton_Click(object sender, System.EventArgs e)
		{
			m_CurrentOutputEventBase = Event.SUB_VOL_OFFSET_CHANGED;
			FireOutputEvent();
		}
	}
}
