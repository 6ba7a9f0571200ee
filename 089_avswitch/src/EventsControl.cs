/*
 * Lets a user pick one driver event for an input or an output and reports that pick through
 * EventItemChanged as the event's ID and raw description. Load fills both combos from the driver
 * and enables radio buttons by what the driver supports. A radio click stores an event base for
 * its tab. A click or a combo change then looks up m_driver.Events at that base plus the selected
 * entry's driver index. m_AllInitialized holds back all reports until Load has finished, so
 * selections made while filling the lists stay silent.
 */
using System;
using Quasario.Common.Driver;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace avswitch
{
    public class EventsControl : UserControl, IEventControl
    {
        IContainer components = null;
        private TabControl        EventsTab;
        private TabPage           InputTabPage;
        private TabPage           OutputTabPage;
        private ComboBox          InputListCombo;
        private ComboBox          OutputListCombo;
        private RadioButton       radioStartsSensingVideo;
        private RadioButton       radioStopsSensingVideo;
        private RadioButton       radioStartsSensingAudio;
        private RadioButton       radioStopsSensingAudio;
        private readonly Driver   m_driver;
        /// <summary>
        /// Start of the input event range in m_driver.Events; the event reported is this base plus
        /// the selected input's driver index.
        /// </summary>
        private Event             m_CurrentInputEventBase = Event.START_AUDIO_SENSE;
        /// <summary>
        /// Start of the output event range in m_driver.Events, combined the same way with the
        /// selected output's driver index.
        /// </summary>
        private Event             m_CurrentOutputEventBase = Event.VOLUME_LEVEL_CHANGED;
        private RadioButton LoudnessState_radioButton;
        private RadioButton InputChanged_radioButton;
        private RadioButton VolumeLevel_radioButton;
        private RadioButton TrebleLevel_radioButton;
        private RadioButton BassLevel_radioButton;
        private RadioButton BalanceValue_radioButton;
        private RadioButton MuteState_radioButton;
        private RadioButton AudioParameter_radioButton;
        /// <summary>
        /// Stays false until the end of EventsControl_Load, so FireEventItemChanged reports nothing
        /// while the control is being set up.
        /// </summary>
        private bool        m_AllInitialized = false;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl()
        {
            InitializeComponent();
            m_driver = null;
        }

        public EventsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            m_driver.CheckInitialization();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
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
            this.EventsTab = new System.Windows.Forms.TabControl();
            this.InputTabPage = new System.Windows.Forms.TabPage();
            this.radioStopsSensingAudio = new System.Windows.Forms.RadioButton();
            this.radioStartsSensingAudio = new System.Windows.Forms.RadioButton();
            this.radioStopsSensingVideo = new System.Windows.Forms.RadioButton();
            this.radioStartsSensingVideo = new System.Windows.Forms.RadioButton();
            this.InputListCombo = new System.Windows.Forms.ComboBox();
            this.OutputTabPage = new System.Windows.Forms.TabPage();
            this.AudioParameter_radioButton = new System.Windows.Forms.RadioButton();
            this.MuteState_radioButton = new System.Windows.Forms.RadioButton();
            this.BalanceValue_radioButton = new System.Windows.Forms.RadioButton();
            this.BassLevel_radioButton = new System.Windows.Forms.RadioButton();
            this.TrebleLevel_radioButton = new System.Windows.Forms.RadioButton();
            this.VolumeLevel_radioButton = new System.Windows.Forms.RadioButton();
            this.LoudnessState_radioButton = new System.Windows.Forms.RadioButton();
            this.InputChanged_radioButton = new System.Windows.Forms.RadioButton();
            this.OutputListCombo = new System.Windows.Forms.ComboBox();
            this.EventsTab.SuspendLayout();
            this.InputTabPage.SuspendLayout();
            this.OutputTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // EventsTab
            // 
            this.EventsTab.Controls.Add(this.InputTabPage);
            this.EventsTab.Controls.Add(this.OutputTabPage);
            this.EventsTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EventsTab.Location = new System.Drawing.Point(16, 16);
            this.EventsTab.Name = "EventsTab";
            this.EventsTab.SelectedIndex = 0;
            this.EventsTab.Size = new System.Drawing.Size(216, 328);
            this.EventsTab.TabIndex = 6;
            // 
            // InputTabPage
            // 
            this.InputTabPage.BackColor = System.Drawing.Color.Transparent;
            this.InputTabPage.Controls.Add(this.radioStopsSensingAudio);
            this.InputTabPage.Controls.Add(this.radioStartsSensingAudio);
            this.InputTabPage.Controls.Add(this.radioStopsSensingVideo);
            this.InputTabPage.Controls.Add(this.radioStartsSensingVideo);
            this.InputTabPage.Controls.Add(this.InputListCombo);
            this.InputTabPage.Location = new System.Drawing.Point(4, 22);
            this.InputTabPage.Name = "InputTabPage";
            this.InputTabPage.Size = new System.Drawing.Size(208, 302);
            this.InputTabPage.TabIndex = 0;
            this.InputTabPage.Text = "Input";
            // 
            // radioStopsSensingAudio
            // 
            this.radioStopsSensingAudio.Location = new System.Drawing.Point(8, 136);
            this.radioStopsSensingAudio.Name = "radioStopsSensingAudio";
            this.radioStopsSensingAudio.Size = new System.Drawing.Size(168, 24);
            this.radioStopsSensingAudio.TabIndex = 4;
            this.radioStopsSensingAudio.Text = "Stops Sensing Audio";
            this.radioStopsSensingAudio.Click += new System.EventHandler(this.StopsSensingAudio_Click);
            // 
            // radioStartsSensingAudio
            // 
            this.radioStartsSensingAudio.Location = new System.Drawing.Point(8, 104);
            this.radioStartsSensingAudio.Name = "radioStartsSensingAudio";
            this.radioStartsSensingAudio.Size = new System.Drawing.Size(168, 24);
            this.radioStartsSensingAudio.TabIndex = 3;
            this.radioStartsSensingAudio.Text = "Starts Sensing Audio";
            this.radioStartsSensingAudio.Click += new System.EventHandler(this.StartsSensingAudio_Click);
            // 
            // radioStopsSensingVideo
            // 
            this.radioStopsSensingVideo.Location = new System.Drawing.Point(8, 72);
            this.radioStopsSensingVideo.Name = "radioStopsSensingVideo";
            this.radioStopsSensingVideo.Size = new System.Drawing.Size(168, 24);
            this.radioStopsSensingVideo.TabIndex = 2;
            this.radioStopsSensingVideo.Text = "Stops Sensing Video";
            this.radioStopsSensingVideo.Click += new System.EventHandler(this.StopsSensingVideo_Click);
            // 
            // radioStartsSensingVideo
            // 
            this.radioStartsSensingVideo.Location = new System.Drawing.Point(8, 40);
            this.radioStartsSensingVideo.Name = "radioStartsSensingVideo";
            this.radioStartsSensingVideo.Size = new System.Drawing.Size(168, 24);
            this.radioStartsSensingVideo.TabIndex = 1;
            this.radioStartsSensingVideo.Text = "Starts Sensing Video";
            this.radioStartsSensingVideo.Click += new System.EventHandler(this.StartsSensingVideo_Click);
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
            this.OutputTabPage.Controls.Add(this.AudioParameter_radioButton);
            this.OutputTabPage.Controls.Add(this.MuteState_radioButton);
            this.OutputTabPage.Controls.Add(this.BalanceValue_radioButton);
            this.OutputTabPage.Controls.Add(this.BassLevel_radioButton);
            this.OutputTabPage.Controls.Add(this.TrebleLevel_radioButton);
            this.OutputTabPage.Controls.Add(this.VolumeLevel_radioButton);
            this.OutputTabPage.Controls.Add(this.LoudnessState_radioButton);
            this.OutputTabPage.Controls.Add(this.InputChanged_radioButton);
            this.OutputTabPage.Controls.Add(this.OutputListCombo);
            this.OutputTabPage.Location = new System.Drawing.Point(4, 22);
            this.OutputTabPage.Name = "OutputTabPage";
            this.OutputTabPage.Size = new System.Drawing.Size(208, 302);
            this.OutputTabPage.TabIndex = 1;
            this.OutputTabPage.Text = "Output";
            // 
            // AudioParameter_radioButton
            // 
            this.AudioParameter_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AudioParameter_radioButton.Location = new System.Drawing.Point(8, 264);
            this.AudioParameter_radioButton.Name = "AudioParameter_radioButton";
            this.AudioParameter_radioButton.Size = new System.Drawing.Size(192, 24);
            this.AudioParameter_radioButton.TabIndex = 8;
            this.AudioParameter_radioButton.Text = "Any Audio Setting Changed";
            this.AudioParameter_radioButton.Click += new System.EventHandler(this.AudioParameter_click);
            // 
            // MuteState_radioButton
            // 
            this.MuteState_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MuteState_radioButton.Location = new System.Drawing.Point(8, 232);
            this.MuteState_radioButton.Name = "MuteState_radioButton";
            this.MuteState_radioButton.Size = new System.Drawing.Size(192, 24);
            this.MuteState_radioButton.TabIndex = 7;
            this.MuteState_radioButton.Text = "Mute State Changed";
            this.MuteState_radioButton.Click += new System.EventHandler(this.MuteState_click);
            // 
            // BalanceValue_radioButton
            // 
            this.BalanceValue_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BalanceValue_radioButton.Location = new System.Drawing.Point(8, 168);
            this.BalanceValue_radioButton.Name = "BalanceValue_radioButton";
            this.BalanceValue_radioButton.Size = new System.Drawing.Size(192, 24);
            this.BalanceValue_radioButton.TabIndex = 6;
            this.BalanceValue_radioButton.Text = "Balance Value Changed";
            this.BalanceValue_radioButton.Click += new System.EventHandler(this.BalanceValue_click);
            // 
            // BassLevel_radioButton
            // 
            this.BassLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BassLevel_radioButton.Location = new System.Drawing.Point(8, 136);
            this.BassLevel_radioButton.Name = "BassLevel_radioButton";
            this.BassLevel_radioButton.Size = new System.Drawing.Size(192, 24);
            this.BassLevel_radioButton.TabIndex = 5;
            this.BassLevel_radioButton.Text = "Bass Level Changed";
            this.BassLevel_radioButton.Click += new System.EventHandler(this.BassLevel_click);
            // 
            // TrebleLevel_radioButton
            // 
            this.TrebleLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TrebleLevel_radioButton.Location = new System.Drawing.Point(8, 103);
            this.TrebleLevel_radioButton.Name = "TrebleLevel_radioButton";
            this.TrebleLevel_radioButton.Size = new System.Drawing.Size(192, 24);
            this.TrebleLevel_radioButton.TabIndex = 4;
            this.TrebleLevel_radioButton.Text = "Treble Level  Changed";
            this.TrebleLevel_radioButton.Click += new System.EventHandler(this.TrebleLevel_click);
            // 
            // VolumeLevel_radioButton
            // 
            this.VolumeLevel_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VolumeLevel_radioButton.Location = new System.Drawing.Point(8, 72);
            this.VolumeLevel_radioButton.Name = "VolumeLevel_radioButton";
            this.VolumeLevel_radioButton.Size = new System.Drawing.Size(192, 24);
            this.VolumeLevel_radioButton.TabIndex = 3;
            this.VolumeLevel_radioButton.Text = "Volume Level Changed";
            this.VolumeLevel_radioButton.Click += new System.EventHandler(this.VolumeLevel_click);
            // 
            // LoudnessState_radioButton
            // 
            this.LoudnessState_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LoudnessState_radioButton.Location = new System.Drawing.Point(8, 200);
            this.LoudnessState_radioButton.Name = "LoudnessState_radioButton";
            this.LoudnessState_radioButton.Size = new System.Drawing.Size(192, 24);
            this.LoudnessState_radioButton.TabIndex = 2;
            this.LoudnessState_radioButton.Text = "Loudness State Changed";
            this.LoudnessState_radioButton.Click += new System.EventHandler(this.LoudnessState_click);
            // 
            // InputChanged_radioButton
            // 
            this.InputChanged_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InputChanged_radioButton.Location = new System.Drawing.Point(8, 40);
            this.InputChanged_radioButton.Name = "InputChanged_radioButton";
            this.InputChanged_radioButton.Size = new System.Drawing.Size(192, 24);
            this.InputChanged_radioButton.TabIndex = 1;
            this.InputChanged_radioButton.Text = "Input Changed";
            this.InputChanged_radioButton.Click += new System.EventHandler(this.InputChanged_Click);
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
            this.Size = new System.Drawing.Size(272, 400);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.EventsTab.ResumeLayout(false);
            this.InputTabPage.ResumeLayout(false);
            this.OutputTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        // set the abled state for all the radio buttons for the
        // audio outputs (on the output tab) according to what the
        // audio output level control features the selected output
        // has
        private void SetAbledStateForAudioOutput()
        {
            AudioParameter_radioButton.Enabled = m_driver.HasLevelSettings;
            // A level button is enabled when the driver has either a discrete or an up/down
            // control for that setting.
            VolumeLevel_radioButton.Enabled = m_driver.HasDiscreteVolumeControl
                || m_driver.HasUpDownVolumeControl;
            TrebleLevel_radioButton.Enabled = m_driver.HasDiscreteTrebleControl 
                || m_driver.HasUpDownTrebleControl;
            BassLevel_radioButton.Enabled = m_driver.HasDiscreteBassControl 
                || m_driver.HasUpDownBassControl;                        
            BalanceValue_radioButton.Enabled = m_driver.HasDiscreteBalanceControl 
                || m_driver.HasUpDownBalanceControl;
            LoudnessState_radioButton.Enabled = m_driver.HasLoudnessControl;
            MuteState_radioButton.Enabled = m_driver.HasDiscreteMuteControl 
                || m_driver.HasToggleMuteControl;
        }

        /// <summary>
        /// The order of steps matters: capability states first, then list filling, then the output
        /// selection, then the zero-audio-output override, then the flag, and the input selection
        /// last.
        /// </summary>
        private void EventsControl_Load(object sender, System.EventArgs e)
        {
            radioStartsSensingVideo.Enabled = m_driver.HasVideoSensing;
            radioStopsSensingVideo.Enabled = m_driver.HasVideoSensing;
            radioStartsSensingAudio.Enabled = m_driver.HasAudioSensing;
            radioStopsSensingAudio.Enabled = m_driver.HasAudioSensing;

            InputChanged_radioButton.Enabled = true;

            SetAbledStateForAudioOutput();
            // Inputs whose name is null are skipped, and each entry keeps its driver index. If
            // input 1 has no name, combo position 1 holds driver index 2, so offsets must use
            // item.index and never the combo position.
            for (int counter = 0; counter < m_driver.InputCount; counter++)
            {
                string name = m_driver.GetInputName(counter);
                if (name != null)
                {
                    AVListEntry item = new AVListEntry(counter, m_driver.GetInputDc(counter), name);
                    InputListCombo.Items.Add(item);
                }
            }
            // With no listed inputs, no input event can be built, so every input control is
            // disabled.
            if (this.InputListCombo.Items.Count == 0)
            {
                this.InputListCombo.Enabled = false;
                radioStartsSensingVideo.Enabled = false;
                radioStopsSensingVideo.Enabled = false;
                radioStartsSensingAudio.Enabled = false;
                radioStopsSensingAudio.Enabled = false;
            }
            // If the driver supports neither kind of sensing, choosing an input would serve no
            // purpose, so the combo is disabled too.
            if (!radioStartsSensingVideo.Enabled && !radioStopsSensingVideo.Enabled
                && !radioStartsSensingAudio.Enabled && !radioStopsSensingAudio.Enabled)
            {
                InputListCombo.Enabled = false;
            }
            for (int counter = 0; counter < m_driver.OutputCount; counter++)
            {
                string name = m_driver.GetOutputName(counter);
                if (name != null)
                {
                    AVListEntry item = new AVListEntry(counter, m_driver.GetOutputDc(counter), name);
                    OutputListCombo.Items.Add(item);
                }
            }
            // The first output is selected while m_AllInitialized is still false. Its
            // FireOutputEvent call adjusts the output buttons for that output, but the event is
            // not reported.
            if (this.OutputListCombo.Items.Count > 0)
            {
                this.OutputListCombo.SelectedIndex = 0;
                InputChanged_radioButton.Enabled = true;
            }
            else
            {
                InputChanged_radioButton.Enabled = false;
                OutputListCombo.Enabled = false;
            }
            // This runs after the output selection, so it overrides the button states that
            // FireOutputEvent just set through SetAbledStateForAudioOutput.
            if (m_driver.AudioOutputCount == 0)
            {
                AudioParameter_radioButton.Enabled = false;
                VolumeLevel_radioButton.Enabled = false;
                TrebleLevel_radioButton.Enabled = false;
                BassLevel_radioButton.Enabled = false;
                BalanceValue_radioButton.Enabled = false;
                LoudnessState_radioButton.Enabled = false;
                MuteState_radioButton.Enabled = false;
            }
            m_AllInitialized = true;
            // The input is selected after the flag is set, so this selection reports the first
            // event. It uses the START_AUDIO_SENSE default unless FireInputSenseEvent replaces it.
            if( this.InputListCombo.Items.Count > 0 )
            {
                this.InputListCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Nothing is reported unless the event exists, a handler is attached, and Load has
        /// completed.
        /// </summary>
        private void FireEventItemChanged(Quasario.Common.Driver.DriverEvent Event)
        {
            if ((Event != null) && (EventItemChanged != null) && (m_AllInitialized))
                EventItemChanged(Event.ID, Event.RawDescription);
        }

        private void InputIndex_Changed(object sender, System.EventArgs e)
        {
           FireInputSenseEvent();
        }

        /// <summary>
        /// Each input radio handler stores its base first, so FireInputSenseEvent builds the offset
        /// from the button just clicked.
        /// </summary>
        private void StartsSensingVideo_Click(object sender, EventArgs e)
        {
            m_CurrentInputEventBase = Event.START_VIDEO_SENSE;
            FireInputSenseEvent();
        }

        private void StopsSensingVideo_Click(object sender, EventArgs e)
        {
            m_CurrentInputEventBase = Event.STOP_VIDEO_SENSE;
            FireInputSenseEvent();
        }

        private void StartsSensingAudio_Click(object sender, EventArgs e)
        {
            m_CurrentInputEventBase = Event.START_AUDIO_SENSE;
            FireInputSenseEvent();
        }

        private void StopsSensingAudio_Click(object sender, EventArgs e)
        {
            m_CurrentInputEventBase = Event.STOP_AUDIO_SENSE;
            FireInputSenseEvent();
        }

        /// <summary>
        /// Turns the current input selection and input base into one driver event. With no selected
        /// input it does nothing.
        /// </summary>
        private void FireInputSenseEvent()
        {
            AVListEntry item = this.InputListCombo.SelectedItem as AVListEntry;

            if (item == null) return;

            // A video-only input with no video button checked is switched to Starts Sensing Video,
            // and the audio buttons are disabled. Inputs that are both audio and video, or
            // neither, leave the buttons and base as they are. Setting Checked in code does not
            // raise Click, so the click handlers are not re-entered.
            if((item.dc.IsVideo() & !item.dc.IsAudio()))
            {
                // start/stops sensing video events available
                if(!radioStartsSensingVideo.Checked && !radioStopsSensingVideo.Checked)
                {
                    this.radioStartsSensingVideo.Enabled = true;
                    this.radioStopsSensingVideo.Enabled = true;
                    this.radioStartsSensingVideo.Checked = true;
                    this.radioStartsSensingAudio.Enabled = false;
                    this.radioStopsSensingAudio.Enabled = false;
                    this.m_CurrentInputEventBase = Event.START_VIDEO_SENSE;
                }
            }

            // This mirrors the video case for audio-only inputs: Starts Sensing Audio is forced
            // and the video buttons are disabled.
            if((item.dc.IsAudio() & !item.dc.IsVideo()))
            {
                if(!radioStartsSensingAudio.Checked && !radioStopsSensingAudio.Checked)
                {
                    // start/stops sensing audio events available
                    this.radioStartsSensingAudio.Enabled = true;
                    this.radioStopsSensingAudio.Enabled = true;
                    this.radioStartsSensingAudio.Checked = true;
                    this.radioStartsSensingVideo.Enabled = false;
                    this.radioStopsSensingVideo.Enabled = false;
                    this.m_CurrentInputEventBase = Event.START_AUDIO_SENSE;
                }
            }

            // With base START_VIDEO_SENSE and driver input 3, this reads
            // Events[(int)START_VIDEO_SENSE + 3].
            FireEventItemChanged(m_driver.Events[(int)this.m_CurrentInputEventBase + item.index]);
        }

        private void OutputIndex_Changed(object sender, EventArgs e)
        {
            this.FireOutputEvent();
        }

        /// <summary>
        /// Each output radio handler stores its base and then rebuilds the output event for the
        /// selected output.
        /// </summary>
        private void InputChanged_Click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.INPUT_OUTPUT_CHANGED;
            FireOutputEvent();
        }

        private void VolumeLevel_click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.VOLUME_LEVEL_CHANGED;
            FireOutputEvent();
        }

        private void TrebleLevel_click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.TREBLE_LEVEL_CHANGED;
            FireOutputEvent();
        }

        private void BassLevel_click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.BASS_LEVEL_CHANGED;
            FireOutputEvent();
        }

        private void BalanceValue_click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.BALANCE_LEVEL_CHANGED;
            FireOutputEvent();
        }

        private void LoudnessState_click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.LOUDNESS_CHANGED;
            FireOutputEvent();
        }

        private void MuteState_click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.MUTE_CHANGED;
            FireOutputEvent();
        }

        private void AudioParameter_click(object sender, EventArgs e)
        {
            m_CurrentOutputEventBase = Event.AUDIO_PARAMETER_CHANGED;
            FireOutputEvent();
        }

        /// <summary>
        /// Turns the current output selection and output base into one driver event, adjusting the
        /// audio buttons to suit that output first.
        /// </summary>
        private void FireOutputEvent()
        {
            AVListEntry item = this.OutputListCombo.SelectedItem as AVListEntry;
            // A video-only output can only report Input Changed. That button is forced on, and
            // every audio-setting button is disabled.
            if (item.dc.IsVideo() && !item.dc.IsAudio())
            {
                if (!InputChanged_radioButton.Checked)
                {
                    this.InputChanged_radioButton.Checked = true;
                    this.m_CurrentOutputEventBase = Event.INPUT_OUTPUT_CHANGED;
                }
                this.AudioParameter_radioButton.Enabled = false;
                this.VolumeLevel_radioButton.Enabled = false;
                this.TrebleLevel_radioButton.Enabled = false;
                this.BassLevel_radioButton.Enabled = false;
                this.BalanceValue_radioButton.Enabled = false;
                this.LoudnessState_radioButton.Enabled = false;
                this.MuteState_radioButton.Enabled = false;
            }
            else
            {
                // For an output that carries audio, the buttons follow the driver's level-control
                // capabilities again.
                this.SetAbledStateForAudioOutput();
            }

            // Here the offset is the driver output index kept in the entry. With base B and driver
            // output index 2, this reads Events[B + 2].
            FireEventItemChanged(m_driver.Events[(int)this.m_CurrentOutputEventBase + item.index]);
        }
    }
}
