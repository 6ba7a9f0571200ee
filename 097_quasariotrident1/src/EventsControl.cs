/*
 * Provides a three-tab editor that lets a user pick one driver event and reports the chosen
 * event's ID and raw description through EventItemChanged. The Device tab hosts the library's
 * controller event page, whose notifications are forwarded unchanged. The Input tab pairs a combo
 * of audio-sense inputs with start and stop radio buttons. The Output tab pairs a combo of outputs
 * with one radio button per kind of change. A radio click stores an event base, and a combo change
 * reuses the stored base; in both cases the event is looked up as base plus selected combo index
 * in the driver's event list. Nothing is reported until the Load handler has filled the combos.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace quasario_trident1
{
    /// <summary>
    /// Holds the chosen input and output event bases and the load flag; the driver is fixed at
    /// construction.
    /// </summary>
    public class EventsControl : System.Windows.Forms.UserControl, IEventControl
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
        /// Raised with the event ID and raw description of the chosen event, but only once loading
        /// has finished.
        /// </summary>
        public event EventItemChangedEventHandler EventItemChanged;
        /// <summary>
        /// Base used by the input combo's change handler until a start or stop radio button is
        /// clicked.
        /// </summary>
        private Event m_CurrentInputEventBase = Event.START_AUDIO_SENSE;
        /// <summary>
        /// Base used by the output combo's change handler until one of the output radio buttons is
        /// clicked.
        /// </summary>
        private Event m_CurrentOutputEventBase = Event.VOLUME_LEVEL_CHANGED;
        private readonly Driver m_driver;
        private System.Windows.Forms.RadioButton LoudnessState_radioButton;
        private System.Windows.Forms.RadioButton VolumeLevel_radioButton;
        private System.Windows.Forms.RadioButton TrebleLevel_radioButton;
        private System.Windows.Forms.RadioButton BassLevel_radioButton;
        private System.Windows.Forms.RadioButton BalanceValue_radioButton;
        private System.Windows.Forms.RadioButton MuteState_radioButton;
        /// <summary>
        /// Stays false until the Load handler ends, so selections made while the combos are being
        /// filled report nothing.
        /// </summary>
        private bool m_AllInitialized;
        private System.Windows.Forms.RadioButton EqualizerChanged_radioButton;
        private System.Windows.Forms.RadioButton CrossOverFreq_radioButton;
        private System.Windows.Forms.RadioButton MonoSumming_radioButton;
        private System.Windows.Forms.RadioButton MaxVol_radioButton;
        private System.Windows.Forms.TabPage tabPageController;

        /// <summary>
        /// Builds the controls without a driver, so no controller page is added to the Device tab
        /// and m_driver stays null.
        /// </summary>
        public EventsControl()
        {
            InitializeComponent();
            m_driver = null;
        }

        /// <summary>
        /// Sends the controller page's selections through the same path as local ones, so they are
        /// also held back until loading has finished.
        /// </summary>
        void baseEventPage_EventItemChanged(int eventID, string description)
        {
            FireEventItemChanged(new DriverEvent(eventID, description));
        }

        /// <summary>
        /// InitializeComponent must run first because the Device tab only exists afterward; it is
        /// tab page 0 because it is the first page added to EventsTab.
        /// </summary>
        public EventsControl(Driver driver)
        {
            InitializeComponent();

            // add the controller's event page
            Quasario.Common.Driver.Controller.EventsControl driverEventPage = new Quasario.Common.Driver.Controller.EventsControl(driver, false);
            // The controller page becomes control 0 of the Device tab, which Dispose relies on
            // when it unsubscribes.
            EventsTab.TabPages[0].Controls.Add(driverEventPage);
            driverEventPage.EventItemChanged += new EventItemChangedEventHandler(baseEventPage_EventItemChanged);

            m_driver = driver;
            m_driver.CheckInitialization();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing with a new delegate for the same target and method removes the handler
            // added in the constructor, since delegates with equal target and method compare
            // equal.
            if (disposing)
            {
                if(EventsTab.TabPages[0] != null && EventsTab.TabPages[0].Controls.Count > 0)
                {
                    // The as cast yields null when control 0 is not a controller page, for example
                    // after the parameterless constructor left the tab empty.
                    Quasario.Common.Driver.Controller.EventsControl driverEventPage = EventsTab.TabPages[0].Controls[0] as Quasario.Common.Driver.Controller.EventsControl;
                    if (driverEventPage != null)
                        driverEventPage.EventItemChanged -= new EventItemChangedEventHandler(baseEventPage_EventItemChanged);
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.EventsTab = new System.Windows.Forms.TabControl();
            this.tabPageController = new System.Windows.Forms.TabPage();
            this.InputTabPage = new System.Windows.Forms.TabPage();
            this.radioStopsSensingAudio = new System.Windows.Forms.RadioButton();
            this.radioStartsSensingAudio = new System.Windows.Forms.RadioButton();
            this.InputListCombo = new System.Windows.Forms.ComboBox();
            this.OutputTabPage = new System.Windows.Forms.TabPage();
            this.EqualizerChanged_radioButton = new System.Windows.Forms.RadioButton();
            this.CrossOverFreq_radioButton = new System.Windows.Forms.RadioButton();
            this.MonoSumming_radioButton = new System.Windows.Forms.RadioButton();
            this.MaxVol_radioButton = new System.Windows.Forms.RadioButton();
            this.MuteState_radioButton = new System.Windows.Forms.RadioButton();
            this.BalanceValue_radioButton = new System.Windows.Forms.RadioButton();
            this.BassLevel_radioButton = new System.Windows.Forms.RadioButton();
            this.TrebleLevel_radioButton = new System.Windows.Forms.RadioButton();
            this.VolumeLevel_radioButton = new System.Windows.Forms.RadioButton();
            this.LoudnessState_radioButton = new System.Windows.Forms.RadioButton();
            this.OutputListCombo = new System.Windows.Forms.ComboBox();
            this.EventsTab.SuspendLayout();
            this.InputTabPage.SuspendLayout();
            this.OutputTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // EventsTab
            // 
            this.EventsTab.Controls.Add(this.tabPageController);
            this.EventsTab.Controls.Add(this.InputTabPage);
            this.EventsTab.Controls.Add(this.OutputTabPage);
            this.EventsTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EventsTab.Location = new System.Drawing.Point(16, 16);
            this.EventsTab.Name = "EventsTab";
            this.EventsTab.SelectedIndex = 0;
            this.EventsTab.Size = new System.Drawing.Size(213, 417);
            this.EventsTab.TabIndex = 6;
            // 
            // tabPageController
            // 
            this.tabPageController.Location = new System.Drawing.Point(4, 22);
            this.tabPageController.Name = "tabPageController";
            this.tabPageController.Size = new System.Drawing.Size(205, 391);
            this.tabPageController.TabIndex = 2;
            this.tabPageController.Text = "Device";
            this.tabPageController.UseVisualStyleBackColor = true;
            // 
            // InputTabPage
            // 
            this.InputTabPage.BackColor = System.Drawing.Color.Transparent;
            this.InputTabPage.Controls.Add(this.radioStopsSensingAudio);
            this.InputTabPage.Controls.Add(this.radioStartsSensingAudio);
            this.InputTabPage.Controls.Add(this.InputListCombo);
            this.InputTabPage.Location = new System.Drawing.Point(4, 22);
            this.InputTabPage.Name = "InputTabPage";
            this.InputTabPage.Size = new System.Drawing.Size(205, 391);
            this.InputTabPage.TabIndex = 0;
            this.InputTabPage.Text = "Input";
            // 
            // radioStopsSensingAudio
            // 
            this.radioStopsSensingAudio.Location = new System.Drawing.Point(8, 59);
            this.radioStopsSensingAudio.Name = "radioStopsSensingAudio";
            this.radioStopsSensingAudio.Size = new System.Drawing.Size(168, 24);
            this.radioStopsSensingAudio.TabIndex = 4;
            this.radioStopsSensingAudio.Text = "Stops Sensing Audio";
            this.radioStopsSensingAudio.Click += new System.EventHandler(this.StopsSensingAudio_Click);
            // 
            // radioStartsSensingAudio
            // 
            this.radioStartsSensingAudio.Location = new System.Drawing.Point(8, 35);
            this.radioStartsSensingAudio.Name = "radioStartsSensingAudio";
            this.radioStartsSensingAudio.Size = new System.Drawing.Size(168, 24);
            this.radioStartsSensingAudio.TabIndex = 3;
            this.radioStartsSensingAudio.Text = "Starts Sensing Audio";
            this.radioStartsSensingAudio.Click += new System.EventHandler(this.StartsSensingAudio_Click);
            // 
            // InputListCombo
            // 
            this.InputListCombo.Location = new System.Drawing.Point(8, 8);
            this.InputListCombo.Name = "InputListCombo";
            this.InputListCombo.Size = new System.Drawing.Size(192, 21);
            this.InputListCombo.TabIndex = 0;
            this.InputListCombo.SelectedIndexChanged += new System.EventHandler(this.InputIndex_Changed);
            // 
            // OutputTabPage
            // 
            this.OutputTabPage.BackColor = System.Drawing.Color.Transparent;
            this.OutputTabPage.Controls.Add(this.EqualizerChanged_radioButton);
            this.OutputTabPage.Controls.Add(this.CrossOverFreq_radioButton);
            this.OutputTabPage.Controls.Add(this.MonoSumming_radioButton);
            this.OutputTabPage.Controls.Add(this.MaxVol_radioButton);
            this.OutputTabPage.Controls.Add(this.MuteState_radioButton);
            this.OutputTabPage.Controls.Add(this.BalanceValue_radioButton);
            this.OutputTabPage.Controls.Add(this.BassLevel_radioButton);
            this.OutputTabPage.Controls.Add(this.TrebleLevel_radioButton);
            this.OutputTabPage.Controls.Add(this.VolumeLevel_radioButton);
            this.OutputTabPage.Controls.Add(this.LoudnessState_radioButton);
            this.OutputTabPage.Controls.Add(this.OutputListCombo);
            this.OutputTabPage.Location = new System.Drawing.Point(4, 22);
            this.OutputTabPage.Name = "OutputTabPage";
            this.OutputTabPage.Size = new System.Drawing.Size(205, 391);
            this.OutputTabPage.TabIndex = 1;
            this.OutputTabPage.Text = "Output";
            // 
            // EqualizerChanged_radioButton
            // 
            this.EqualizerChanged_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EqualizerChanged_radioButton.Location = new System.Drawing.Point(8, 250);
            this.EqualizerChanged_radioButton.Name = "EqualizerChanged_radioButton";
            this.EqualizerChanged_radioButton.Size = new System.Drawing.Size(192, 24);
            this.EqualizerChanged_radioButton.TabIndex = 12;
            this.EqualizerChanged_radioButton.Text = "Equalizer Changed";
            this.EqualizerChanged_radioButton.Click += new System.EventHandler(this.EqualizerChanged_radioButton_Click);
            // 
            // CrossOverFreq_radioButton
            // 
            this.CrossOverFreq_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CrossOverFreq_radioButton.Location = new System.Drawing.Point(8, 226);
            this.CrossOverFreq_radioButton.Name = "CrossOverFreq_radioButton";
            this.CrossOverFreq_radioButton.Size = new System.Drawing.Size(192, 24);
            this.CrossOverFreq_radioButton.TabIndex = 11;
            this.CrossOverFreq_radioButton.Text = "Cross Over Changed";
            this.CrossOverFreq_radioButton.Click += new System.EventHandler(this.CrossOverFreq_radioButton_Click);
            // 
            // MonoSumming_radioButton
            // 
            this.MonoSumming_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MonoSumming_radioButton.Location = new System.Drawing.Point(8, 202);
            this.MonoSumming_radioButton.Name = "MonoSumming_radioButton";
            this.MonoSumming_radioButton.Size = new System.Drawing.Size(192, 24);
            this.MonoSumming_radioButton.TabIndex = 10;
            this.MonoSumming_radioButton.Text = "Mono Summing Changed";
            this.MonoSumming_radioButton.Click += new System.EventHandler(this.MonoSumming_radioButton_Click);
            // 
            // MaxVol_radioButton
            // 
            this.MaxVol_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaxVol_radioButton.Location = new System.Drawing.Point(8, 178);
            this.MaxVol_radioButton.Name = "MaxVol_radioButton";
            this.MaxVol_radioButton.Size = new System.Drawing.Size(192, 24);
            this.MaxVol_radioButton.TabIndex = 9;
            this.MaxVol_radioButton.Text = "Max Vol Level  Changed";
            this.MaxVol_radioButton.Click += new System.EventHandler(this.MaxVol_radioButton_Click);
            // 
            // MuteState_radioButton
            // 
            this.MuteState_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MuteState_radioButton.Location = new System.Drawing.Point(8, 58);
            this.MuteState_radioButton.Name = "MuteState_radioButton";
            this.MuteState_radioButton.Size = new System.Drawing.Size(192, 24);
            this.MuteState_radioButton.TabIndex = 4;
            this.MuteState_radioButton.Text = "Mute State Changed";
            this.MuteState_radioButton.Click += new System.EventHandler(this.MuteState_click);
            // 
            // BalanceValue_radioButton
            // 
            this.BalanceValue_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BalanceValue_radioButton.Location = new System.Drawing.Point(8, 106);
            this.BalanceValue_radioButton.Name = "BalanceValue_radioButton";
            this.BalanceValue_radioButton.Size = new System.Drawing.Size(192, 24);
            this.BalanceValue_radioButton.TabIndex = 6;
            this.BalanceValue_radioButton.Text = "Balance Value Changed";
            this.BalanceValue_radioButton.Click += new System.EventHandler(this.BalanceValue_click);
            // 
            // BassLevel_radioButton
            // 
            this.BassLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BassLevel_radioButton.Location = new System.Drawing.Point(8, 130);
            this.BassLevel_radioButton.Name = "BassLevel_radioButton";
            this.BassLevel_radioButton.Size = new System.Drawing.Size(192, 24);
            this.BassLevel_radioButton.TabIndex = 7;
            this.BassLevel_radioButton.Text = "Bass Level Changed";
            this.BassLevel_radioButton.Click += new System.EventHandler(this.BassLevel_click);
            // 
            // TrebleLevel_radioButton
            // 
            this.TrebleLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TrebleLevel_radioButton.Location = new System.Drawing.Point(8, 154);
            this.TrebleLevel_radioButton.Name = "TrebleLevel_radioButton";
            this.TrebleLevel_radioButton.Size = new System.Drawing.Size(192, 24);
            this.TrebleLevel_radioButton.TabIndex = 8;
            this.TrebleLevel_radioButton.Text = "Treble Level  Changed";
            this.TrebleLevel_radioButton.Click += new System.EventHandler(this.TrebleLevel_click);
            // 
            // VolumeLevel_radioButton
            // 
            this.VolumeLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VolumeLevel_radioButton.Location = new System.Drawing.Point(8, 34);
            this.VolumeLevel_radioButton.Name = "VolumeLevel_radioButton";
            this.VolumeLevel_radioButton.Size = new System.Drawing.Size(192, 24);
            this.VolumeLevel_radioButton.TabIndex = 3;
            this.VolumeLevel_radioButton.Text = "Volume Level Changed";
            this.VolumeLevel_radioButton.Click += new System.EventHandler(this.VolumeLevel_click);
            // 
            // LoudnessState_radioButton
            // 
            this.LoudnessState_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LoudnessState_radioButton.Location = new System.Drawing.Point(8, 82);
            this.LoudnessState_radioButton.Name = "LoudnessState_radioButton";
            this.LoudnessState_radioButton.Size = new System.Drawing.Size(192, 24);
            this.LoudnessState_radioButton.TabIndex = 5;
            this.LoudnessState_radioButton.Text = "Loudness State Changed";
            this.LoudnessState_radioButton.Click += new System.EventHandler(this.LoudnessState_click);
            // 
            // OutputListCombo
            // 
            this.OutputListCombo.Location = new System.Drawing.Point(8, 8);
            this.OutputListCombo.Name = "OutputListCombo";
            this.OutputListCombo.Size = new System.Drawing.Size(192, 21);
            this.OutputListCombo.TabIndex = 0;
            this.OutputListCombo.SelectedIndexChanged += new System.EventHandler(this.OutputIndex_Changed);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.EventsTab);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(238, 438);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.EventsTab.ResumeLayout(false);
            this.InputTabPage.ResumeLayout(false);
            this.OutputTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Loading stuff
        /// <summary>
        /// Every button is enabled first, then whole groups are disabled when the driver reports no
        /// inputs or no outputs.
        /// </summary>
        private void EventsControl_Load(object sender, System.EventArgs e)
        {

            // turn everything on first

            radioStartsSensingAudio.Enabled = true;
            radioStopsSensingAudio.Enabled = true;
            VolumeLevel_radioButton.Enabled = true;
            TrebleLevel_radioButton.Enabled = true;
            BassLevel_radioButton.Enabled = true;
            BalanceValue_radioButton.Enabled = true;
            LoudnessState_radioButton.Enabled = true;
            MuteState_radioButton.Enabled = true;
            MaxVol_radioButton.Enabled = true;
            MonoSumming_radioButton.Enabled = true;
            CrossOverFreq_radioButton.Enabled = true;
            EqualizerChanged_radioButton.Enabled = true;


            Driver driver = m_driver;

            // add input connection names

            for (int i = 0; i < Driver.m_audioEventInputCount; i++)
            {
                InputListCombo.Items.Add(driver.m_AudioEventEventName[i]);
            }

            // Both a positive input count and at least one listed name are required; otherwise the
            // combo and both sense buttons are disabled.
            if (m_driver.AudioInputCount > 0 && InputListCombo.Items.Count > 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged and so looks up an event, but
                // the report is dropped because m_AllInitialized is still false.
                InputListCombo.SelectedIndex = 0;
            }
            else
            {
                InputListCombo.Enabled = false;
                radioStartsSensingAudio.Enabled = false;
                radioStopsSensingAudio.Enabled = false;
            }

            // add output connection names

            for (int j = 0; j < m_driver.AudioOutputCount; j++)
            {
                // Every output gets the same label, so outputs are told apart only by their
                // position in the combo, which is the offset added to the event base.
                string outputStr = "Stereo Out";
                OutputListCombo.Items.Add(outputStr);
            }

            if (m_driver.AudioOutputCount > 0 && OutputListCombo.Items.Count > 0)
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
            // Set last so the index changes made above never reach EventItemChanged.
            m_AllInitialized = true;
        }

        #endregion

        #region Various existing Events
        /// <summary>
        /// Reports nothing when the event is null, when there are no subscribers, or before Load
        /// has finished.
        /// </summary>
        private void FireEventItemChanged(DriverEvent Event)
        {
            if (Event != null && EventItemChanged != null && m_AllInitialized)
                EventItemChanged(Event.ID, Event.RawDescription);
        }
        #endregion

        #region Input Events
        /// <summary>
        /// Called when the list's selected index changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputIndex_Changed(object sender, System.EventArgs e)
        {
            FireInputSenseEvent();
        }

        /// <summary>
        /// Called when the start audio radio button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartsSensingAudio_Click(object sender, System.EventArgs e)
        {
            // Stores the base and reports at once, so a radio click takes effect without the combo
            // being touched.
            m_CurrentInputEventBase = Event.START_AUDIO_SENSE;
            FireInputSenseEvent();
        }

        /// <summary>
        /// Called when the stop audio radio button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopsSensingAudio_Click(object sender, System.EventArgs e)
        {
            m_CurrentInputEventBase = Event.STOP_AUDIO_SENSE;
            FireInputSenseEvent();
        }

        private void FireInputSenseEvent()
        {
            // The event is read from driver.Events at the base's integer value plus the combo
            // index; for example, if the base were 10 and the second input were selected, entry 11
            // would be reported. Events for successive inputs must therefore sit in consecutive
            // entries after each base.
            FireEventItemChanged(m_driver.Events[(int)m_CurrentInputEventBase + InputListCombo.SelectedIndex]);
        }
        #endregion

        #region Number Events
        #region Fire Number Events

        /// <summary>
        /// Called when the list's selected index changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputIndex_Changed(object sender, System.EventArgs e)
        {
            // Keeps the last chosen output base and reports it for the newly selected output.
            FireOutputEvent();
        }

        /// <summary>
        /// Selects the input/output changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputChanged_Click(object sender, System.EventArgs e)
        {
            m_CurrentOutputEventBase = Event.INPUT_OUTPUT_CHANGED;
            FireOutputEvent();
        }

        /// <summary>
        /// Called when the volume level radio button is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VolumeLevel_click(object sender, System.EventArgs e)
        {
            m_CurrentOutputEventBase = Event.VOLUME_LEVEL_CHANGED;
            FireOutputEvent();
        }

        /// <summary>
        /// Called when the treble level radio button is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrebleLevel_click(object sender, System.EventArgs e)
        {
            m_CurrentOutputEventBase = Event.TREBLE_LEVEL_CHANGED;
            FireOutputEvent();
        }

        /// <summary>
        /// Called when the bass level radio button is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BassLevel_click(object sender, System.EventArgs e)
        {
            m_CurrentOutputEventBase = Event.BASS_LEVEL_CHANGED;
            FireOutputEvent();
        }

        /// <summary>
        /// Called when the balance value radio button is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BalanceValue_click(object sender, System.EventArgs e)
        {
            m_CurrentOutputEventBase = Event.BALANCE_LEVEL_CHANGED;
            FireOutputEvent();
        }

        /// <summary>
        /// Called when the loudness state radio button is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoudnessState_click(object sender, System.EventArgs e)
        {
            m_CurrentOutputEventBase = Event.LOUDNESS_CHANGED;
            FireOutputEvent();
        }

        /// <summary>
        /// Called when the mute state radio button is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MuteState_click(object sender, System.EventArgs e)
        {
            m_CurrentOutputEventBase = Event.MUTE_CHANGED;
            FireOutputEvent();
        }

        private void FireOutputEvent()
        {
            // Same lookup as for inputs: the output base value plus the output combo's selected
            // index.
            FireEventItemChanged(m_driver.Events[(int)m_CurrentOutputEventBase + OutputListCombo.SelectedIndex]);
        }
        #endregion
        #endregion

        /// <summary>
        /// Like the other output buttons, it stores its base and then reports the event for the
        /// currently selected output.
        /// </summary>
        private void MaxVol_radioButton_Click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.MAXVOL_CHANGED;
            FireOutputEvent();
        }

        private void MonoSumming_radioButton_Click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.MONOSUM_CHANGED;
            FireOutputEvent();
        }

        private void CrossOverFreq_radioButton_Click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.CROSSOVER_CHANGED;
            FireOutputEvent();
        }

        private void EqualizerChanged_radioButton_Click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.EQUALIZER_CHANGED;
            FireOutputEvent();
        }


    }
}
