/*
 * A WinForms user control where a designer picks one audio/video switch command for one output and
 * emits it through CodeItemChanged. Commands cover input routing, input gain, volume, bass,
 * treble, balance, loudness, mute, max volume, mono sum, audio mode and EQ preset. Every tagged
 * C4Button click, and every click on a value box or combo, sets CurrentRadioChoice. Its setter
 * moves the check mark and calls UpdateSelection, which builds a DriverCommand from the current
 * control values, adds OUTPUT and passes it to Send. Value-change handlers call UpdateSelection
 * directly, so the emitted command follows each edit. LoadCommandsControl fills the output and
 * input lists from the driver and disables controls the driver lacks; arrow buttons set direction
 * flags that the start, stop and pulse commands read.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace avswitch
{
    /// <summary>
    /// Holds a single current choice across all groups, so the tagged C4Buttons in different group
    /// boxes and panels behave as one radio group. Only the command for that choice is emitted.
    /// </summary>
    public class CommandsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// Disposed with the control in Dispose when it is non-null.
        /// </summary>
        private Container components;

        /// <summary>
        /// Raised only by Send, with CodeItemType.DirectCommand, the command's RawDescription and
        /// its Data; when nothing is subscribed, the command is dropped.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Fields keep their language defaults here, so the four direction flags stay false. Start,
        /// stop and pulse choices then produce the decreasing or Down commands until an up arrow is
        /// clicked.
        /// </summary>
        public CommandsControl()
        {
            m_driver = null; //this happens in design mode so we can load and use commands in the designer.
            InitializeComponent();
            // Read after InitializeComponent because the controls are created there.
            // cmbInputs_DropDown widens the input combo relative to this size, and
            // cmbInputs_DropDownClosed restores it.
            m_cmbInputsOrigSize = cmbInputs.Size;
            m_listOutputsOrigSize = listOutputs.Size;
        }

        //Explicitly add code to pass the driver object to this control
        public CommandsControl(Driver driver)
        {
            // Stored before InitializeComponent wires the handlers, all of which reach the driver
            // through UpdateSelection or LoadCommandsControl.
            m_driver = driver;
            InitializeComponent();
            m_cmbInputsOrigSize = cmbInputs.Size;
            m_listOutputsOrigSize = listOutputs.Size;
            // Runs before the Load event; LoadCommandsControl populates the lists and enable
            // states only when m_driver.HasBeenInitialized is true.
            m_driver.CheckInitialization();

            //Set default volume choice
            m_VolumeDirectionFlag = true;
            // A true flag makes the Force*Choice path and UpdateSelection pick the increasing or
            // Up command of its group until a down arrow sets it false.
            m_TrebleDirectionFlag = true;
            m_BassDirectionFlag = true;
            m_BalanceDirectionFlag = true;

            // CHOICE_START is what an arrow click falls back to when that group has no start, stop
            // or pulse choice remembered yet.
            m_VolumeChoiceState = CHOICE_STATE.CHOICE_START;
            m_TrebleChoiceState = CHOICE_STATE.CHOICE_START;
            m_BassChoiceState = CHOICE_STATE.CHOICE_START;
            m_BalanceChoiceState = CHOICE_STATE.CHOICE_START;

            // These controls might not be implemented in the driver
            comboBoxMonoSum.SelectedIndex = 0;
            // Setting SelectedIndex raises SelectedIndexChanged and so UpdateSelection. The
            // current choice is still RADIO_CHOICE_INVALID, so no case matches and nothing is
            // sent. The preset index also gives SET_AUDIOMODE and SET_EQPRESET a non-null
            // SelectedItem to describe.
            comboBoxAudioModes.SelectedIndex = 0;
            comboBoxEqPresets.SelectedIndex = 0;
            // A disabled GroupBox also disables its child C4Buttons and combos, so these optional
            // commands cannot be chosen when the driver reports no support.
            groupBoxMonSum.Enabled = driver.HasMonoSumControl;
            groupBoxMaxVolume.Enabled = driver.HasMaxVolControl;
            groupBoxAudioMode.Enabled = driver.HasAudioModeControl;
            groupBoxEqPreset.Enabled = driver.HasEqPresetControl;

            // Without input gain support the gain track bar and its label stay disabled and the
            // track bar keeps its designer range of 0 to 24.
            InputGainTrackBar.Enabled = driver.UseInputGainControls;
            InputGain_DB_Label.Enabled = driver.UseInputGainControls;
            // If gain controls are enabled, initialize some values, if not these defaults don't matter
            if (driver.UseInputGainControls)
            {
                // The track bar counts steps rather than dB. With InputGainDbSteps 2 and a range
                // of -12 to 12 dB, Minimum becomes -24 and Maximum 24. A position of 5 then reads
                // back as 5 / 2 = 2.5 dB, because both InputGainTrackBar_Scroll and
                // UpdateSelection divide by TickFrequency.
                InputGainTrackBar.TickFrequency = driver.InputGainDbSteps;
                InputGainTrackBar.Maximum = driver.InputGainMaxiumum * driver.InputGainDbSteps;
                InputGainTrackBar.Minimum = driver.InputGainMinimum * driver.InputGainDbSteps;
            }

        }

        /// <summary>
        /// Standard dispose pattern: the container is released only on an explicit dispose.
        /// base.Dispose always runs, which disposes the child controls added in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        //Required method for Designer support, do not change using code editor
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
            this.grpLoudness = new System.Windows.Forms.GroupBox();
            this.lblToggleLoudness = new System.Windows.Forms.Label();
            this.comboLoudness = new System.Windows.Forms.ComboBox();
            this.lblLoudness = new System.Windows.Forms.Label();
            this.radioSetLoudness = new Quasario.Common.Driver.C4Button();
            this.radioToggleLoudness = new Quasario.Common.Driver.C4Button();
            this.grpBalance = new System.Windows.Forms.GroupBox();
            this.numericBalance = new System.Windows.Forms.NumericUpDown();
            this.lblBalance = new System.Windows.Forms.Label();
            this.radioSetBalance = new Quasario.Common.Driver.C4Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioStartBalance = new Quasario.Common.Driver.C4Button();
            this.radioPulseBalance = new Quasario.Common.Driver.C4Button();
            this.radioStopBalance = new Quasario.Common.Driver.C4Button();
            this.lblPulseBalance = new System.Windows.Forms.Label();
            this.lblStopBalance = new System.Windows.Forms.Label();
            this.lblStartBalance = new System.Windows.Forms.Label();
            this.balanceDown = new Quasario.Common.Driver.C4Button();
            this.balanceUp = new Quasario.Common.Driver.C4Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.grpTreble = new System.Windows.Forms.GroupBox();
            this.radioStartTreble = new Quasario.Common.Driver.C4Button();
            this.numericTreble = new System.Windows.Forms.NumericUpDown();
            this.lblTreble = new System.Windows.Forms.Label();
            this.radioSetTreble = new Quasario.Common.Driver.C4Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioPulseTreble = new Quasario.Common.Driver.C4Button();
            this.radioStopTreble = new Quasario.Common.Driver.C4Button();
            this.lblPulseTreble = new System.Windows.Forms.Label();
            this.lblStopTreble = new System.Windows.Forms.Label();
            this.lblStartTreble = new System.Windows.Forms.Label();
            this.trebleDown = new Quasario.Common.Driver.C4Button();
            this.trebleUp = new Quasario.Common.Driver.C4Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.grpBass = new System.Windows.Forms.GroupBox();
            this.numericBass = new System.Windows.Forms.NumericUpDown();
            this.lblBass = new System.Windows.Forms.Label();
            this.radioSetBass = new Quasario.Common.Driver.C4Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioStartBass = new Quasario.Common.Driver.C4Button();
            this.radioPulseBass = new Quasario.Common.Driver.C4Button();
            this.radioStopBass = new Quasario.Common.Driver.C4Button();
            this.lblPulseBass = new System.Windows.Forms.Label();
            this.lblStopBass = new System.Windows.Forms.Label();
            this.lblStartBass = new System.Windows.Forms.Label();
            this.BassDown = new Quasario.Common.Driver.C4Button();
            this.BassUp = new Quasario.Common.Driver.C4Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.listOutputs = new System.Windows.Forms.ComboBox();
            this.grpInput = new System.Windows.Forms.GroupBox();
            this.InputGain_DB_Label = new System.Windows.Forms.Label();
            this.InputGainTrackBar = new System.Windows.Forms.TrackBar();
            this.AVComboBox = new System.Windows.Forms.ComboBox();
            this.lblSet2 = new System.Windows.Forms.Label();
            this.radioSetInput = new Quasario.Common.Driver.C4Button();
            this.cmbInputs = new System.Windows.Forms.ComboBox();
            this.grpVolume = new System.Windows.Forms.GroupBox();
            this.lblPulse = new System.Windows.Forms.Label();
            this.lblStop = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.radioStartVolume = new Quasario.Common.Driver.C4Button();
            this.panelVolCh = new System.Windows.Forms.Panel();
            this.radioPulseVolume = new Quasario.Common.Driver.C4Button();
            this.radioStopVolume = new Quasario.Common.Driver.C4Button();
            this.panelSetVol = new System.Windows.Forms.Panel();
            this.lblSet = new System.Windows.Forms.Label();
            this.radioSetVolume = new Quasario.Common.Driver.C4Button();
            this.numericVolume = new System.Windows.Forms.NumericUpDown();
            this.volumeDown = new Quasario.Common.Driver.C4Button();
            this.volumeUp = new Quasario.Common.Driver.C4Button();
            this.pictureVol = new System.Windows.Forms.PictureBox();
            this.grpMuteBox = new System.Windows.Forms.GroupBox();
            this.lblToggleMute = new System.Windows.Forms.Label();
            this.comboMute = new System.Windows.Forms.ComboBox();
            this.lblSetMute = new System.Windows.Forms.Label();
            this.radioSetMute = new Quasario.Common.Driver.C4Button();
            this.radioToggleMute = new Quasario.Common.Driver.C4Button();
            this.groupBoxMaxVolume = new System.Windows.Forms.GroupBox();
            this.numericUpDownMaxVol = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.c4ButtonMaxVol = new Quasario.Common.Driver.C4Button();
            this.groupBoxMonSum = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxMonoSum = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.c4ButtonSetMonoSum = new Quasario.Common.Driver.C4Button();
            this.c4ButtonToggleMonoSum = new Quasario.Common.Driver.C4Button();
            this.groupBoxAudioMode = new System.Windows.Forms.GroupBox();
            this.comboBoxAudioModes = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.c4ButtonSetAudioMode = new Quasario.Common.Driver.C4Button();
            this.groupBoxEqPreset = new System.Windows.Forms.GroupBox();
            this.comboBoxEqPresets = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.c4ButtonSetEqPreset = new Quasario.Common.Driver.C4Button();
            this.grpLoudness.SuspendLayout();
            this.grpBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBalance)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.grpTreble.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTreble)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpBass.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBass)).BeginInit();
            this.grpOutput.SuspendLayout();
            this.grpInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).BeginInit();
            this.grpVolume.SuspendLayout();
            this.panelVolCh.SuspendLayout();
            this.panelSetVol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureVol)).BeginInit();
            this.grpMuteBox.SuspendLayout();
            this.groupBoxMaxVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVol)).BeginInit();
            this.groupBoxMonSum.SuspendLayout();
            this.groupBoxAudioMode.SuspendLayout();
            this.groupBoxEqPreset.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLoudness
            // 
            this.grpLoudness.Controls.Add(this.lblToggleLoudness);
            this.grpLoudness.Controls.Add(this.comboLoudness);
            this.grpLoudness.Controls.Add(this.lblLoudness);
            this.grpLoudness.Controls.Add(this.radioSetLoudness);
            this.grpLoudness.Controls.Add(this.radioToggleLoudness);
            this.grpLoudness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpLoudness.Location = new System.Drawing.Point(23, 592);
            this.grpLoudness.Name = "grpLoudness";
            this.grpLoudness.Size = new System.Drawing.Size(298, 48);
            this.grpLoudness.TabIndex = 700;
            this.grpLoudness.TabStop = false;
            this.grpLoudness.Text = "Loudness Settings";
            // 
            // lblToggleLoudness
            // 
            this.lblToggleLoudness.AutoSize = true;
            this.lblToggleLoudness.Location = new System.Drawing.Point(44, 22);
            this.lblToggleLoudness.Name = "lblToggleLoudness";
            this.lblToggleLoudness.Size = new System.Drawing.Size(46, 13);
            this.lblToggleLoudness.TabIndex = 125;
            this.lblToggleLoudness.Text = "Toggle";
            // 
            // comboLoudness
            // 
            this.comboLoudness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLoudness.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboLoudness.Location = new System.Drawing.Point(216, 18);
            this.comboLoudness.Name = "comboLoudness";
            this.comboLoudness.Size = new System.Drawing.Size(56, 21);
            this.comboLoudness.TabIndex = 730;
            this.comboLoudness.SelectedIndexChanged += new System.EventHandler(this.comboLoudness_SelectedIndexChanged);
            this.comboLoudness.Click += new System.EventHandler(this.comboLoudness_Click);
            // 
            // lblLoudness
            // 
            this.lblLoudness.AutoSize = true;
            this.lblLoudness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoudness.Location = new System.Drawing.Point(184, 22);
            this.lblLoudness.Name = "lblLoudness";
            this.lblLoudness.Size = new System.Drawing.Size(26, 13);
            this.lblLoudness.TabIndex = 123;
            this.lblLoudness.Text = "Set";
            // 
            // radioSetLoudness
            // 
            this.radioSetLoudness.BackColor = System.Drawing.Color.Transparent;
            this.radioSetLoudness.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioSetLoudness.Image = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Image")));
            this.radioSetLoudness.Location = new System.Drawing.Point(155, 16);
            this.radioSetLoudness.Name = "radioSetLoudness";
            this.radioSetLoudness.Size = new System.Drawing.Size(24, 24);
            this.radioSetLoudness.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Depress")));
            this.radioSetLoudness.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Disabled")));
            this.radioSetLoudness.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Hover")));
            this.radioSetLoudness.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Normal")));
            this.radioSetLoudness.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Selected")));
            this.radioSetLoudness.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioSetLoudness.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioSetLoudness.TabIndex = 720;
            this.radioSetLoudness.TabStop = true;
            this.radioSetLoudness.Tag = "SET_LOUDNESS";
            this.radioSetLoudness.UseVisualStyleBackColor = false;
            this.radioSetLoudness.Click += RadioClick;
            // 
            // radioToggleLoudness
            // 
            this.radioToggleLoudness.BackColor = System.Drawing.Color.Transparent;
            this.radioToggleLoudness.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioToggleLoudness.Image = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Image")));
            this.radioToggleLoudness.Location = new System.Drawing.Point(8, 16);
            this.radioToggleLoudness.Name = "radioToggleLoudness";
            this.radioToggleLoudness.Size = new System.Drawing.Size(24, 24);
            this.radioToggleLoudness.Depress = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Depress")));
            this.radioToggleLoudness.Disabled = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Disabled")));
            this.radioToggleLoudness.Hover = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Hover")));
            this.radioToggleLoudness.Normal = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Normal")));
            this.radioToggleLoudness.Selected = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Selected")));
            this.radioToggleLoudness.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioToggleLoudness.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioToggleLoudness.TabIndex = 710;
            this.radioToggleLoudness.TabStop = true;
            this.radioToggleLoudness.Tag = "TOGGLE_LOUDNESS";
            this.radioToggleLoudness.UseVisualStyleBackColor = false;
            this.radioToggleLoudness.Click += RadioClick;
            // 
            // grpBalance
            // 
            this.grpBalance.BackColor = System.Drawing.Color.White;
            this.grpBalance.Controls.Add(this.numericBalance);
            this.grpBalance.Controls.Add(this.lblBalance);
            this.grpBalance.Controls.Add(this.radioSetBalance);
            this.grpBalance.Controls.Add(this.panel3);
            this.grpBalance.Controls.Add(this.lblPulseBalance);
            this.grpBalance.Controls.Add(this.lblStopBalance);
            this.grpBalance.Controls.Add(this.lblStartBalance);
            this.grpBalance.Controls.Add(this.balanceDown);
            this.grpBalance.Controls.Add(this.balanceUp);
            this.grpBalance.Controls.Add(this.pictureBox3);
            this.grpBalance.Controls.Add(this.label18);
            this.grpBalance.Controls.Add(this.label19);
            this.grpBalance.Controls.Add(this.label20);
            this.grpBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpBalance.Location = new System.Drawing.Point(23, 488);
            this.grpBalance.Name = "grpBalance";
            this.grpBalance.Size = new System.Drawing.Size(296, 94);
            this.grpBalance.TabIndex = 600;
            this.grpBalance.TabStop = false;
            this.grpBalance.Text = "Balance Settings";
            // 
            // numericBalance
            // 
            this.numericBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericBalance.Location = new System.Drawing.Point(216, 40);
            this.numericBalance.Name = "numericBalance";
            this.numericBalance.Size = new System.Drawing.Size(54, 20);
            this.numericBalance.TabIndex = 640;
            this.numericBalance.ValueChanged += new System.EventHandler(this.BalanceLevel_changed);
            this.numericBalance.Click += new System.EventHandler(this.BalanceLevel_click);
            // 
            // lblBalance
            // 
            this.lblBalance.AutoSize = true;
            this.lblBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBalance.Location = new System.Drawing.Point(184, 44);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new System.Drawing.Size(26, 13);
            this.lblBalance.TabIndex = 119;
            this.lblBalance.Text = "Set";
            this.lblBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioSetBalance
            // 
            this.radioSetBalance.BackColor = System.Drawing.Color.Transparent;
            this.radioSetBalance.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioSetBalance.Image = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Image")));
            this.radioSetBalance.Location = new System.Drawing.Point(160, 38);
            this.radioSetBalance.Name = "radioSetBalance";
            this.radioSetBalance.Size = new System.Drawing.Size(24, 24);
            this.radioSetBalance.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Depress")));
            this.radioSetBalance.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Disabled")));
            this.radioSetBalance.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Hover")));
            this.radioSetBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Normal")));
            this.radioSetBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Selected")));
            this.radioSetBalance.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioSetBalance.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioSetBalance.TabIndex = 630;
            this.radioSetBalance.TabStop = true;
            this.radioSetBalance.Tag = "SET_BALANCE";
            this.radioSetBalance.UseVisualStyleBackColor = false;
            this.radioSetBalance.Click += RadioClick;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioStartBalance);
            this.panel3.Controls.Add(this.radioPulseBalance);
            this.panel3.Controls.Add(this.radioStopBalance);
            this.panel3.Location = new System.Drawing.Point(6, 14);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(28, 75);
            this.panel3.TabIndex = 94;
            // 
            // radioStartBalance
            // 
            this.radioStartBalance.BackColor = System.Drawing.Color.Transparent;
            this.radioStartBalance.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioStartBalance.Image = ((System.Drawing.Image)(resources.GetObject("radioStartBalance.Image")));
            this.radioStartBalance.Location = new System.Drawing.Point(3, 0);
            this.radioStartBalance.Name = "radioStartBalance";
            this.radioStartBalance.Size = new System.Drawing.Size(24, 24);
            this.radioStartBalance.Depress = ((System.Drawing.Image)(resources.GetObject("radioStartBalance.Depress")));
            this.radioStartBalance.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStartBalance.Disabled")));
            this.radioStartBalance.Hover = ((System.Drawing.Image)(resources.GetObject("radioStartBalance.Hover")));
            this.radioStartBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioStartBalance.Normal")));
            this.radioStartBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioStartBalance.Selected")));
            this.radioStartBalance.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioStartBalance.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioStartBalance.TabIndex = 610;
            this.radioStartBalance.TabStop = true;
            this.radioStartBalance.Tag = "START_BALANCE";
            this.radioStartBalance.UseVisualStyleBackColor = false;
            this.radioStartBalance.Click += RadioClick;
            // 
            // radioPulseBalance
            // 
            this.radioPulseBalance.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseBalance.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioPulseBalance.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Image")));
            this.radioPulseBalance.Location = new System.Drawing.Point(3, 48);
            this.radioPulseBalance.Name = "radioPulseBalance";
            this.radioPulseBalance.Size = new System.Drawing.Size(24, 24);
            this.radioPulseBalance.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Depress")));
            this.radioPulseBalance.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Disabled")));
            this.radioPulseBalance.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Hover")));
            this.radioPulseBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Normal")));
            this.radioPulseBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Selected")));
            this.radioPulseBalance.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioPulseBalance.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioPulseBalance.TabIndex = 612;
            this.radioPulseBalance.TabStop = true;
            this.radioPulseBalance.Tag = "PULSE_BALANCE";
            this.radioPulseBalance.UseVisualStyleBackColor = false;
            this.radioPulseBalance.Click += RadioClick;
            // 
            // radioStopBalance
            // 
            this.radioStopBalance.BackColor = System.Drawing.Color.Transparent;
            this.radioStopBalance.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioStopBalance.Image = ((System.Drawing.Image)(resources.GetObject("radioStopBalance.Image")));
            this.radioStopBalance.Location = new System.Drawing.Point(3, 23);
            this.radioStopBalance.Name = "radioStopBalance";
            this.radioStopBalance.Size = new System.Drawing.Size(24, 24);
            this.radioStopBalance.Depress = ((System.Drawing.Image)(resources.GetObject("radioStopBalance.Depress")));
            this.radioStopBalance.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStopBalance.Disabled")));
            this.radioStopBalance.Hover = ((System.Drawing.Image)(resources.GetObject("radioStopBalance.Hover")));
            this.radioStopBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioStopBalance.Normal")));
            this.radioStopBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioStopBalance.Selected")));
            this.radioStopBalance.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioStopBalance.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioStopBalance.TabIndex = 611;
            this.radioStopBalance.TabStop = true;
            this.radioStopBalance.Tag = "STOP_BALANCE";
            this.radioStopBalance.UseVisualStyleBackColor = false;
            this.radioStopBalance.Click += RadioClick;
            // 
            // lblPulseBalance
            // 
            this.lblPulseBalance.AutoSize = true;
            this.lblPulseBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseBalance.Location = new System.Drawing.Point(38, 68);
            this.lblPulseBalance.Name = "lblPulseBalance";
            this.lblPulseBalance.Size = new System.Drawing.Size(38, 13);
            this.lblPulseBalance.TabIndex = 93;
            this.lblPulseBalance.Text = "Pulse";
            // 
            // lblStopBalance
            // 
            this.lblStopBalance.AutoSize = true;
            this.lblStopBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStopBalance.Location = new System.Drawing.Point(38, 44);
            this.lblStopBalance.Name = "lblStopBalance";
            this.lblStopBalance.Size = new System.Drawing.Size(33, 13);
            this.lblStopBalance.TabIndex = 92;
            this.lblStopBalance.Text = "Stop";
            // 
            // lblStartBalance
            // 
            this.lblStartBalance.AutoSize = true;
            this.lblStartBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartBalance.Location = new System.Drawing.Point(38, 20);
            this.lblStartBalance.Name = "lblStartBalance";
            this.lblStartBalance.Size = new System.Drawing.Size(34, 13);
            this.lblStartBalance.TabIndex = 91;
            this.lblStartBalance.Text = "Start";
            // 
            // balanceDown
            // 
            this.balanceDown.BackColor = System.Drawing.Color.Transparent;
            this.balanceDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.balanceDown.Image = ((System.Drawing.Image)(resources.GetObject("balanceDown.Image")));
            this.balanceDown.Location = new System.Drawing.Point(112, 63);
            this.balanceDown.Name = "balanceDown";
            this.balanceDown.Size = new System.Drawing.Size(24, 24);
            this.balanceDown.Depress = ((System.Drawing.Image)(resources.GetObject("balanceDown.Depress")));
            this.balanceDown.Disabled = ((System.Drawing.Image)(resources.GetObject("balanceDown.Disabled")));
            this.balanceDown.Hover = ((System.Drawing.Image)(resources.GetObject("balanceDown.Hover")));
            this.balanceDown.Normal = ((System.Drawing.Image)(resources.GetObject("balanceDown.Normal")));
            this.balanceDown.Selected = ((System.Drawing.Image)(resources.GetObject("balanceDown.Selected")));
            this.balanceDown.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.balanceDown.Style = Quasario.Common.Driver.C4Style.Standard;
            this.balanceDown.TabIndex = 621;
            this.balanceDown.UseVisualStyleBackColor = false;
            this.balanceDown.Click += new System.EventHandler(this.BalanceDown_click);
            // 
            // balanceUp
            // 
            this.balanceUp.BackColor = System.Drawing.Color.Transparent;
            this.balanceUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.balanceUp.Image = ((System.Drawing.Image)(resources.GetObject("balanceUp.Image")));
            this.balanceUp.Location = new System.Drawing.Point(112, 15);
            this.balanceUp.Name = "balanceUp";
            this.balanceUp.Size = new System.Drawing.Size(24, 24);
            this.balanceUp.Depress = ((System.Drawing.Image)(resources.GetObject("balanceUp.Depress")));
            this.balanceUp.Disabled = ((System.Drawing.Image)(resources.GetObject("balanceUp.Disabled")));
            this.balanceUp.Hover = ((System.Drawing.Image)(resources.GetObject("balanceUp.Hover")));
            this.balanceUp.Normal = ((System.Drawing.Image)(resources.GetObject("balanceUp.Normal")));
            this.balanceUp.Selected = ((System.Drawing.Image)(resources.GetObject("balanceUp.Selected")));
            this.balanceUp.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.balanceUp.Style = Quasario.Common.Driver.C4Style.Standard;
            this.balanceUp.TabIndex = 620;
            this.balanceUp.UseVisualStyleBackColor = false;
            this.balanceUp.Click += new System.EventHandler(this.BalanceUp_click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.White;
            this.pictureBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(68, 20);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(72, 64);
            this.pictureBox3.TabIndex = 88;
            this.pictureBox3.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.SystemColors.Control;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(35, 70);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(0, 13);
            this.label18.TabIndex = 86;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.SystemColors.Control;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(35, 46);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(0, 13);
            this.label19.TabIndex = 85;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.SystemColors.Control;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(35, 22);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(0, 13);
            this.label20.TabIndex = 84;
            // 
            // grpTreble
            // 
            this.grpTreble.BackColor = System.Drawing.Color.White;
            this.grpTreble.Controls.Add(this.radioStartTreble);
            this.grpTreble.Controls.Add(this.numericTreble);
            this.grpTreble.Controls.Add(this.lblTreble);
            this.grpTreble.Controls.Add(this.radioSetTreble);
            this.grpTreble.Controls.Add(this.panel1);
            this.grpTreble.Controls.Add(this.lblPulseTreble);
            this.grpTreble.Controls.Add(this.lblStopTreble);
            this.grpTreble.Controls.Add(this.lblStartTreble);
            this.grpTreble.Controls.Add(this.trebleDown);
            this.grpTreble.Controls.Add(this.trebleUp);
            this.grpTreble.Controls.Add(this.pictureBox1);
            this.grpTreble.Controls.Add(this.label12);
            this.grpTreble.Controls.Add(this.label13);
            this.grpTreble.Controls.Add(this.label14);
            this.grpTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpTreble.Location = new System.Drawing.Point(23, 384);
            this.grpTreble.Name = "grpTreble";
            this.grpTreble.Size = new System.Drawing.Size(296, 93);
            this.grpTreble.TabIndex = 500;
            this.grpTreble.TabStop = false;
            this.grpTreble.Text = "Treble Settings";
            // 
            // radioStartTreble
            // 
            this.radioStartTreble.BackColor = System.Drawing.Color.Transparent;
            this.radioStartTreble.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioStartTreble.Image = ((System.Drawing.Image)(resources.GetObject("radioStartTreble.Image")));
            this.radioStartTreble.Location = new System.Drawing.Point(8, 16);
            this.radioStartTreble.Name = "radioStartTreble";
            this.radioStartTreble.Size = new System.Drawing.Size(24, 24);
            this.radioStartTreble.Depress = ((System.Drawing.Image)(resources.GetObject("radioStartTreble.Depress")));
            this.radioStartTreble.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStartTreble.Disabled")));
            this.radioStartTreble.Hover = ((System.Drawing.Image)(resources.GetObject("radioStartTreble.Hover")));
            this.radioStartTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioStartTreble.Normal")));
            this.radioStartTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioStartTreble.Selected")));
            this.radioStartTreble.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioStartTreble.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioStartTreble.TabIndex = 510;
            this.radioStartTreble.TabStop = true;
            this.radioStartTreble.Tag = "START_TREBLE";
            this.radioStartTreble.UseVisualStyleBackColor = false;
            this.radioStartTreble.Click += RadioClick;
            // 
            // numericTreble
            // 
            this.numericTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericTreble.Location = new System.Drawing.Point(216, 35);
            this.numericTreble.Name = "numericTreble";
            this.numericTreble.Size = new System.Drawing.Size(54, 20);
            this.numericTreble.TabIndex = 540;
            this.numericTreble.ValueChanged += new System.EventHandler(this.TrebleLevel_changed);
            this.numericTreble.Click += new System.EventHandler(this.TrebleLevel_click);
            // 
            // lblTreble
            // 
            this.lblTreble.AutoSize = true;
            this.lblTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTreble.Location = new System.Drawing.Point(185, 37);
            this.lblTreble.Name = "lblTreble";
            this.lblTreble.Size = new System.Drawing.Size(26, 13);
            this.lblTreble.TabIndex = 120;
            this.lblTreble.Text = "Set";
            this.lblTreble.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioSetTreble
            // 
            this.radioSetTreble.BackColor = System.Drawing.Color.Transparent;
            this.radioSetTreble.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetTreble.Image = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Image")));
            this.radioSetTreble.Location = new System.Drawing.Point(158, 33);
            this.radioSetTreble.Name = "radioSetTreble";
            this.radioSetTreble.Size = new System.Drawing.Size(24, 24);
            this.radioSetTreble.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Depress")));
            this.radioSetTreble.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Disabled")));
            this.radioSetTreble.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Hover")));
            this.radioSetTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Normal")));
            this.radioSetTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Selected")));
            this.radioSetTreble.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioSetTreble.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioSetTreble.TabIndex = 530;
            this.radioSetTreble.TabStop = true;
            this.radioSetTreble.Tag = "SET_TREBLE";
            this.radioSetTreble.UseVisualStyleBackColor = false;
            this.radioSetTreble.Click += RadioClick;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioPulseTreble);
            this.panel1.Controls.Add(this.radioStopTreble);
            this.panel1.Location = new System.Drawing.Point(8, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(26, 75);
            this.panel1.TabIndex = 94;
            // 
            // radioPulseTreble
            // 
            this.radioPulseTreble.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseTreble.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioPulseTreble.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Image")));
            this.radioPulseTreble.Location = new System.Drawing.Point(0, 48);
            this.radioPulseTreble.Name = "radioPulseTreble";
            this.radioPulseTreble.Size = new System.Drawing.Size(24, 24);
            this.radioPulseTreble.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Depress")));
            this.radioPulseTreble.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Disabled")));
            this.radioPulseTreble.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Hover")));
            this.radioPulseTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Normal")));
            this.radioPulseTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Selected")));
            this.radioPulseTreble.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioPulseTreble.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioPulseTreble.TabIndex = 512;
            this.radioPulseTreble.TabStop = true;
            this.radioPulseTreble.Tag = "PULSE_TREBLE";
            this.radioPulseTreble.UseVisualStyleBackColor = false;
            this.radioPulseTreble.Click += RadioClick;
            // 
            // radioStopTreble
            // 
            this.radioStopTreble.BackColor = System.Drawing.Color.Transparent;
            this.radioStopTreble.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioStopTreble.Image = ((System.Drawing.Image)(resources.GetObject("radioStopTreble.Image")));
            this.radioStopTreble.Location = new System.Drawing.Point(0, 24);
            this.radioStopTreble.Name = "radioStopTreble";
            this.radioStopTreble.Size = new System.Drawing.Size(24, 24);
            this.radioStopTreble.Depress = ((System.Drawing.Image)(resources.GetObject("radioStopTreble.Depress")));
            this.radioStopTreble.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStopTreble.Disabled")));
            this.radioStopTreble.Hover = ((System.Drawing.Image)(resources.GetObject("radioStopTreble.Hover")));
            this.radioStopTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioStopTreble.Normal")));
            this.radioStopTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioStopTreble.Selected")));
            this.radioStopTreble.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioStopTreble.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioStopTreble.TabIndex = 511;
            this.radioStopTreble.TabStop = true;
            this.radioStopTreble.Tag = "STOP_TREBLE";
            this.radioStopTreble.UseVisualStyleBackColor = false;
            this.radioStopTreble.Click += RadioClick;
            // 
            // lblPulseTreble
            // 
            this.lblPulseTreble.AutoSize = true;
            this.lblPulseTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseTreble.Location = new System.Drawing.Point(38, 68);
            this.lblPulseTreble.Name = "lblPulseTreble";
            this.lblPulseTreble.Size = new System.Drawing.Size(38, 13);
            this.lblPulseTreble.TabIndex = 93;
            this.lblPulseTreble.Text = "Pulse";
            // 
            // lblStopTreble
            // 
            this.lblStopTreble.AutoSize = true;
            this.lblStopTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStopTreble.Location = new System.Drawing.Point(38, 44);
            this.lblStopTreble.Name = "lblStopTreble";
            this.lblStopTreble.Size = new System.Drawing.Size(33, 13);
            this.lblStopTreble.TabIndex = 92;
            this.lblStopTreble.Text = "Stop";
            // 
            // lblStartTreble
            // 
            this.lblStartTreble.AutoSize = true;
            this.lblStartTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartTreble.Location = new System.Drawing.Point(38, 20);
            this.lblStartTreble.Name = "lblStartTreble";
            this.lblStartTreble.Size = new System.Drawing.Size(34, 13);
            this.lblStartTreble.TabIndex = 91;
            this.lblStartTreble.Text = "Start";
            // 
            // trebleDown
            // 
            this.trebleDown.BackColor = System.Drawing.Color.Transparent;
            this.trebleDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.trebleDown.Image = ((System.Drawing.Image)(resources.GetObject("trebleDown.Image")));
            this.trebleDown.Location = new System.Drawing.Point(112, 63);
            this.trebleDown.Name = "trebleDown";
            this.trebleDown.Size = new System.Drawing.Size(24, 24);
            this.trebleDown.Depress = ((System.Drawing.Image)(resources.GetObject("trebleDown.Depress")));
            this.trebleDown.Disabled = ((System.Drawing.Image)(resources.GetObject("trebleDown.Disabled")));
            this.trebleDown.Hover = ((System.Drawing.Image)(resources.GetObject("trebleDown.Hover")));
            this.trebleDown.Normal = ((System.Drawing.Image)(resources.GetObject("trebleDown.Normal")));
            this.trebleDown.Selected = ((System.Drawing.Image)(resources.GetObject("trebleDown.Selected")));
            this.trebleDown.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.trebleDown.Style = Quasario.Common.Driver.C4Style.Standard;
            this.trebleDown.TabIndex = 521;
            this.trebleDown.UseVisualStyleBackColor = false;
            this.trebleDown.Click += new System.EventHandler(this.TrebleDown_click);
            // 
            // trebleUp
            // 
            this.trebleUp.BackColor = System.Drawing.Color.Transparent;
            this.trebleUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.trebleUp.Image = ((System.Drawing.Image)(resources.GetObject("trebleUp.Image")));
            this.trebleUp.Location = new System.Drawing.Point(112, 15);
            this.trebleUp.Name = "trebleUp";
            this.trebleUp.Size = new System.Drawing.Size(24, 24);
            this.trebleUp.Depress = ((System.Drawing.Image)(resources.GetObject("trebleUp.Depress")));
            this.trebleUp.Disabled = ((System.Drawing.Image)(resources.GetObject("trebleUp.Disabled")));
            this.trebleUp.Hover = ((System.Drawing.Image)(resources.GetObject("trebleUp.Hover")));
            this.trebleUp.Normal = ((System.Drawing.Image)(resources.GetObject("trebleUp.Normal")));
            this.trebleUp.Selected = ((System.Drawing.Image)(resources.GetObject("trebleUp.Selected")));
            this.trebleUp.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.trebleUp.Style = Quasario.Common.Driver.C4Style.Standard;
            this.trebleUp.TabIndex = 520;
            this.trebleUp.UseVisualStyleBackColor = false;
            this.trebleUp.Click += new System.EventHandler(this.TrebleUp_click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(68, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(72, 64);
            this.pictureBox1.TabIndex = 88;
            this.pictureBox1.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.SystemColors.Control;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(35, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0, 13);
            this.label12.TabIndex = 86;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.SystemColors.Control;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(35, 46);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 13);
            this.label13.TabIndex = 85;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.SystemColors.Control;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(35, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(0, 13);
            this.label14.TabIndex = 84;
            // 
            // grpBass
            // 
            this.grpBass.BackColor = System.Drawing.Color.White;
            this.grpBass.Controls.Add(this.lblBass);
            this.grpBass.Controls.Add(this.radioSetBass);
            this.grpBass.Controls.Add(this.panel2);
            this.grpBass.Controls.Add(this.lblPulseBass);
            this.grpBass.Controls.Add(this.lblStopBass);
            this.grpBass.Controls.Add(this.lblStartBass);
            this.grpBass.Controls.Add(this.BassDown);
            this.grpBass.Controls.Add(this.BassUp);
            this.grpBass.Controls.Add(this.pictureBox2);
            this.grpBass.Controls.Add(this.label2);
            this.grpBass.Controls.Add(this.label3);
            this.grpBass.Controls.Add(this.label4);
            this.grpBass.Controls.Add(this.numericBass);
            this.grpBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpBass.Location = new System.Drawing.Point(23, 272);
            this.grpBass.Name = "grpBass";
            this.grpBass.Size = new System.Drawing.Size(296, 91);
            this.grpBass.TabIndex = 400;
            this.grpBass.TabStop = false;
            this.grpBass.Text = "Bass Settings";
            // 
            // lblBass
            // 
            this.lblBass.AutoSize = true;
            this.lblBass.BackColor = System.Drawing.Color.White;
            this.lblBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBass.Location = new System.Drawing.Point(185, 37);
            this.lblBass.Name = "lblBass";
            this.lblBass.Size = new System.Drawing.Size(26, 13);
            this.lblBass.TabIndex = 118;
            this.lblBass.Tag = "SET_VOLUME";
            this.lblBass.Text = "Set";
            this.lblBass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioSetBass
            // 
            this.radioSetBass.BackColor = System.Drawing.Color.Transparent;
            this.radioSetBass.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioSetBass.Image = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Image")));
            this.radioSetBass.Location = new System.Drawing.Point(160, 33);
            this.radioSetBass.Name = "radioSetBass";
            this.radioSetBass.Size = new System.Drawing.Size(24, 24);
            this.radioSetBass.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Depress")));
            this.radioSetBass.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Disabled")));
            this.radioSetBass.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Hover")));
            this.radioSetBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Normal")));
            this.radioSetBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Selected")));
            this.radioSetBass.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioSetBass.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioSetBass.TabIndex = 430;
            this.radioSetBass.TabStop = true;
            this.radioSetBass.Tag = "SET_BASS";
            this.radioSetBass.UseVisualStyleBackColor = false;
            this.radioSetBass.Click += RadioClick;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioStartBass);
            this.panel2.Controls.Add(this.radioPulseBass);
            this.panel2.Controls.Add(this.radioStopBass);
            this.panel2.Location = new System.Drawing.Point(6, 14);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(28, 75);
            this.panel2.TabIndex = 94;
            // 
            // radioStartBass
            // 
            this.radioStartBass.BackColor = System.Drawing.Color.Transparent;
            this.radioStartBass.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioStartBass.Image = ((System.Drawing.Image)(resources.GetObject("radioStartBass.Image")));
            this.radioStartBass.Location = new System.Drawing.Point(3, 0);
            this.radioStartBass.Name = "radioStartBass";
            this.radioStartBass.Size = new System.Drawing.Size(24, 24);
            this.radioStartBass.Depress = ((System.Drawing.Image)(resources.GetObject("radioStartBass.Depress")));
            this.radioStartBass.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStartBass.Disabled")));
            this.radioStartBass.Hover = ((System.Drawing.Image)(resources.GetObject("radioStartBass.Hover")));
            this.radioStartBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioStartBass.Normal")));
            this.radioStartBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioStartBass.Selected")));
            this.radioStartBass.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioStartBass.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioStartBass.TabIndex = 410;
            this.radioStartBass.TabStop = true;
            this.radioStartBass.Tag = "START_BASS";
            this.radioStartBass.UseVisualStyleBackColor = false;
            this.radioStartBass.Click += RadioClick;
            // 
            // radioPulseBass
            // 
            this.radioPulseBass.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseBass.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioPulseBass.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Image")));
            this.radioPulseBass.Location = new System.Drawing.Point(3, 48);
            this.radioPulseBass.Name = "radioPulseBass";
            this.radioPulseBass.Size = new System.Drawing.Size(24, 24);
            this.radioPulseBass.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Depress")));
            this.radioPulseBass.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Disabled")));
            this.radioPulseBass.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Hover")));
            this.radioPulseBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Normal")));
            this.radioPulseBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Selected")));
            this.radioPulseBass.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioPulseBass.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioPulseBass.TabIndex = 412;
            this.radioPulseBass.TabStop = true;
            this.radioPulseBass.Tag = "PULSE_BASS";
            this.radioPulseBass.UseVisualStyleBackColor = false;
            this.radioPulseBass.Click += RadioClick;
            // 
            // radioStopBass
            // 
            this.radioStopBass.BackColor = System.Drawing.Color.Transparent;
            this.radioStopBass.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioStopBass.Image = ((System.Drawing.Image)(resources.GetObject("radioStopBass.Image")));
            this.radioStopBass.Location = new System.Drawing.Point(3, 23);
            this.radioStopBass.Name = "radioStopBass";
            this.radioStopBass.Size = new System.Drawing.Size(24, 24);
            this.radioStopBass.Depress = ((System.Drawing.Image)(resources.GetObject("radioStopBass.Depress")));
            this.radioStopBass.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStopBass.Disabled")));
            this.radioStopBass.Hover = ((System.Drawing.Image)(resources.GetObject("radioStopBass.Hover")));
            this.radioStopBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioStopBass.Normal")));
            this.radioStopBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioStopBass.Selected")));
            this.radioStopBass.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioStopBass.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioStopBass.TabIndex = 411;
            this.radioStopBass.TabStop = true;
            this.radioStopBass.Tag = "STOP_BASS";
            this.radioStopBass.UseVisualStyleBackColor = false;
            this.radioStopBass.Click += RadioClick;
            // 
            // lblPulseBass
            // 
            this.lblPulseBass.AutoSize = true;
            this.lblPulseBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseBass.Location = new System.Drawing.Point(38, 68);
            this.lblPulseBass.Name = "lblPulseBass";
            this.lblPulseBass.Size = new System.Drawing.Size(38, 13);
            this.lblPulseBass.TabIndex = 93;
            this.lblPulseBass.Text = "Pulse";
            // 
            // lblStopBass
            // 
            this.lblStopBass.AutoSize = true;
            this.lblStopBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStopBass.Location = new System.Drawing.Point(38, 44);
            this.lblStopBass.Name = "lblStopBass";
            this.lblStopBass.Size = new System.Drawing.Size(33, 13);
            this.lblStopBass.TabIndex = 92;
            this.lblStopBass.Text = "Stop";
            // 
            // lblStartBass
            // 
            this.lblStartBass.AutoSize = true;
            this.lblStartBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartBass.Location = new System.Drawing.Point(38, 20);
            this.lblStartBass.Name = "lblStartBass";
            this.lblStartBass.Size = new System.Drawing.Size(34, 13);
            this.lblStartBass.TabIndex = 91;
            this.lblStartBass.Text = "Start";
            // 
            // BassDown
            // 
            this.BassDown.BackColor = System.Drawing.Color.Transparent;
            this.BassDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.BassDown.Image = ((System.Drawing.Image)(resources.GetObject("BassDown.Image")));
            this.BassDown.Location = new System.Drawing.Point(112, 63);
            this.BassDown.Name = "BassDown";
            this.BassDown.Size = new System.Drawing.Size(24, 24);
            this.BassDown.Depress = ((System.Drawing.Image)(resources.GetObject("BassDown.Depress")));
            this.BassDown.Disabled = ((System.Drawing.Image)(resources.GetObject("BassDown.Disabled")));
            this.BassDown.Hover = ((System.Drawing.Image)(resources.GetObject("BassDown.Hover")));
            this.BassDown.Normal = ((System.Drawing.Image)(resources.GetObject("BassDown.Normal")));
            this.BassDown.Selected = ((System.Drawing.Image)(resources.GetObject("BassDown.Selected")));
            this.BassDown.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.BassDown.Style = Quasario.Common.Driver.C4Style.Standard;
            this.BassDown.TabIndex = 421;
            this.BassDown.UseVisualStyleBackColor = false;
            this.BassDown.Click += new System.EventHandler(this.BassDown_click);
            // 
            // BassUp
            // 
            this.BassUp.BackColor = System.Drawing.Color.Transparent;
            this.BassUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.BassUp.Image = ((System.Drawing.Image)(resources.GetObject("BassUp.Image")));
            this.BassUp.Location = new System.Drawing.Point(112, 15);
            this.BassUp.Name = "BassUp";
            this.BassUp.Size = new System.Drawing.Size(24, 24);
            this.BassUp.Depress = ((System.Drawing.Image)(resources.GetObject("BassUp.Depress")));
            this.BassUp.Disabled = ((System.Drawing.Image)(resources.GetObject("BassUp.Disabled")));
            this.BassUp.Hover = ((System.Drawing.Image)(resources.GetObject("BassUp.Hover")));
            this.BassUp.Normal = ((System.Drawing.Image)(resources.GetObject("BassUp.Normal")));
            this.BassUp.Selected = ((System.Drawing.Image)(resources.GetObject("BassUp.Selected")));
            this.BassUp.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.BassUp.Style = Quasario.Common.Driver.C4Style.Standard;
            this.BassUp.TabIndex = 420;
            this.BassUp.UseVisualStyleBackColor = false;
            this.BassUp.Click += new System.EventHandler(this.BassUp_click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(68, 16);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(72, 64);
            this.pictureBox2.TabIndex = 88;
            this.pictureBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(35, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 86;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(35, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 13);
            this.label3.TabIndex = 85;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(35, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 13);
            this.label4.TabIndex = 84;
            // 
            // numericBass
            // 
            this.numericBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericBass.Location = new System.Drawing.Point(216, 32);
            this.numericBass.Name = "numericBass";
            this.numericBass.Size = new System.Drawing.Size(54, 20);
            this.numericBass.TabIndex = 440;
            this.numericBass.ValueChanged += new System.EventHandler(this.BassLevel_changed);
            this.numericBass.Click += new System.EventHandler(this.BassLevel_click);
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.listOutputs);
            this.grpOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpOutput.Location = new System.Drawing.Point(23, 8);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(298, 37);
            this.grpOutput.TabIndex = 100;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output";
            // 
            // listOutputs
            // 
            this.listOutputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listOutputs.Location = new System.Drawing.Point(64, 11);
            this.listOutputs.Name = "listOutputs";
            this.listOutputs.Size = new System.Drawing.Size(228, 21);
            this.listOutputs.TabIndex = 110;
            this.listOutputs.SelectedIndexChanged += new System.EventHandler(this.OutputIndexChanged);
            // 
            // grpInput
            // 
            this.grpInput.Controls.Add(this.InputGain_DB_Label);
            this.grpInput.Controls.Add(this.InputGainTrackBar);
            this.grpInput.Controls.Add(this.AVComboBox);
            this.grpInput.Controls.Add(this.lblSet2);
            this.grpInput.Controls.Add(this.radioSetInput);
            this.grpInput.Controls.Add(this.cmbInputs);
            this.grpInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInput.Location = new System.Drawing.Point(23, 56);
            this.grpInput.Name = "grpInput";
            this.grpInput.Size = new System.Drawing.Size(298, 90);
            this.grpInput.TabIndex = 200;
            this.grpInput.TabStop = false;
            this.grpInput.Text = "Input";
            // 
            // InputGain_DB_Label
            // 
            this.InputGain_DB_Label.BackColor = System.Drawing.SystemColors.Window;
            this.InputGain_DB_Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InputGain_DB_Label.Location = new System.Drawing.Point(187, 54);
            this.InputGain_DB_Label.Name = "InputGain_DB_Label";
            this.InputGain_DB_Label.Size = new System.Drawing.Size(65, 20);
            this.InputGain_DB_Label.TabIndex = 250;
            this.InputGain_DB_Label.Text = "0 dB";
            this.InputGain_DB_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InputGainTrackBar
            // 
            this.InputGainTrackBar.Location = new System.Drawing.Point(65, 42);
            this.InputGainTrackBar.Maximum = 24;
            this.InputGainTrackBar.Name = "InputGainTrackBar";
            this.InputGainTrackBar.Size = new System.Drawing.Size(116, 45);
            this.InputGainTrackBar.TabIndex = 240;
            this.InputGainTrackBar.TickFrequency = 2;
            this.InputGainTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.InputGainTrackBar.Scroll += new System.EventHandler(this.InputGainTrackBar_Scroll);
            // 
            // AVComboBox
            // 
            this.AVComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AVComboBox.Items.AddRange(new object[] {
            "Audio/Video",
            "Audio Only",
            "Video Only"});
            this.AVComboBox.Location = new System.Drawing.Point(215, 16);
            this.AVComboBox.Name = "AVComboBox";
            this.AVComboBox.Size = new System.Drawing.Size(73, 21);
            this.AVComboBox.TabIndex = 230;
            this.AVComboBox.SelectedIndexChanged += new System.EventHandler(this.AVComboBox_SelectedIndexChanged);
            // 
            // lblSet2
            // 
            this.lblSet2.AutoSize = true;
            this.lblSet2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSet2.Location = new System.Drawing.Point(32, 17);
            this.lblSet2.Name = "lblSet2";
            this.lblSet2.Size = new System.Drawing.Size(26, 13);
            this.lblSet2.TabIndex = 67;
            this.lblSet2.Text = "Set";
            // 
            // radioSetInput
            // 
            this.radioSetInput.BackColor = System.Drawing.Color.Transparent;
            this.radioSetInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioSetInput.Image = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Image")));
            this.radioSetInput.Location = new System.Drawing.Point(8, 16);
            this.radioSetInput.Name = "radioSetInput";
            this.radioSetInput.Size = new System.Drawing.Size(24, 24);
            this.radioSetInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Depress")));
            this.radioSetInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Disabled")));
            this.radioSetInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Hover")));
            this.radioSetInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Normal")));
            this.radioSetInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Selected")));
            this.radioSetInput.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioSetInput.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioSetInput.TabIndex = 210;
            this.radioSetInput.TabStop = true;
            this.radioSetInput.Tag = "SET_INPUT";
            this.radioSetInput.UseVisualStyleBackColor = false;
            this.radioSetInput.Click += RadioClick;
            // 
            // cmbInputs
            // 
            this.cmbInputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInputs.Location = new System.Drawing.Point(64, 15);
            this.cmbInputs.Name = "cmbInputs";
            this.cmbInputs.Size = new System.Drawing.Size(145, 21);
            this.cmbInputs.TabIndex = 220;
            this.cmbInputs.DropDown += new System.EventHandler(this.cmbInputs_DropDown);
            this.cmbInputs.SelectedIndexChanged += new System.EventHandler(this.InputIndexChanged);
            this.cmbInputs.DropDownClosed += new System.EventHandler(this.cmbInputs_DropDownClosed);
            // 
            // grpVolume
            // 
            this.grpVolume.Controls.Add(this.lblPulse);
            this.grpVolume.Controls.Add(this.lblStop);
            this.grpVolume.Controls.Add(this.lblStart);
            this.grpVolume.Controls.Add(this.radioStartVolume);
            this.grpVolume.Controls.Add(this.panelVolCh);
            this.grpVolume.Controls.Add(this.panelSetVol);
            this.grpVolume.Controls.Add(this.volumeDown);
            this.grpVolume.Controls.Add(this.volumeUp);
            this.grpVolume.Controls.Add(this.pictureVol);
            this.grpVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpVolume.Location = new System.Drawing.Point(23, 152);
            this.grpVolume.Name = "grpVolume";
            this.grpVolume.Size = new System.Drawing.Size(297, 104);
            this.grpVolume.TabIndex = 300;
            this.grpVolume.TabStop = false;
            this.grpVolume.Text = "Volume";
            // 
            // lblPulse
            // 
            this.lblPulse.AutoSize = true;
            this.lblPulse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulse.Location = new System.Drawing.Point(33, 68);
            this.lblPulse.Name = "lblPulse";
            this.lblPulse.Size = new System.Drawing.Size(38, 13);
            this.lblPulse.TabIndex = 57;
            this.lblPulse.Tag = "";
            this.lblPulse.Text = "Pulse";
            // 
            // lblStop
            // 
            this.lblStop.AutoSize = true;
            this.lblStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStop.Location = new System.Drawing.Point(33, 43);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(33, 13);
            this.lblStop.TabIndex = 53;
            this.lblStop.Tag = "";
            this.lblStop.Text = "Stop";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart.Location = new System.Drawing.Point(33, 20);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(34, 13);
            this.lblStart.TabIndex = 50;
            this.lblStart.Tag = "";
            this.lblStart.Text = "Start";
            // 
            // radioStartVolume
            // 
            this.radioStartVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioStartVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioStartVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Image")));
            this.radioStartVolume.Location = new System.Drawing.Point(11, 16);
            this.radioStartVolume.Name = "radioStartVolume";
            this.radioStartVolume.Size = new System.Drawing.Size(24, 24);
            this.radioStartVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Depress")));
            this.radioStartVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Disabled")));
            this.radioStartVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Hover")));
            this.radioStartVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Normal")));
            this.radioStartVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Selected")));
            this.radioStartVolume.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioStartVolume.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioStartVolume.TabIndex = 310;
            this.radioStartVolume.TabStop = true;
            this.radioStartVolume.Tag = "START_VOLUME";
            this.radioStartVolume.UseVisualStyleBackColor = false;
            this.radioStartVolume.Click += RadioClick;
            // 
            // panelVolCh
            // 
            this.panelVolCh.Controls.Add(this.radioPulseVolume);
            this.panelVolCh.Controls.Add(this.radioStopVolume);
            this.panelVolCh.Location = new System.Drawing.Point(8, 16);
            this.panelVolCh.Name = "panelVolCh";
            this.panelVolCh.Size = new System.Drawing.Size(32, 75);
            this.panelVolCh.TabIndex = 80;
            // 
            // radioPulseVolume
            // 
            this.radioPulseVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioPulseVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Image")));
            this.radioPulseVolume.Location = new System.Drawing.Point(3, 48);
            this.radioPulseVolume.Name = "radioPulseVolume";
            this.radioPulseVolume.Size = new System.Drawing.Size(24, 24);
            this.radioPulseVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Depress")));
            this.radioPulseVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Disabled")));
            this.radioPulseVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Hover")));
            this.radioPulseVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Normal")));
            this.radioPulseVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Selected")));
            this.radioPulseVolume.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioPulseVolume.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioPulseVolume.TabIndex = 312;
            this.radioPulseVolume.TabStop = true;
            this.radioPulseVolume.Tag = "PULSE_VOLUME";
            this.radioPulseVolume.UseVisualStyleBackColor = false;
            this.radioPulseVolume.Click += RadioClick;
            // 
            // radioStopVolume
            // 
            this.radioStopVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioStopVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioStopVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Image")));
            this.radioStopVolume.Location = new System.Drawing.Point(3, 23);
            this.radioStopVolume.Name = "radioStopVolume";
            this.radioStopVolume.Size = new System.Drawing.Size(24, 24);
            this.radioStopVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Depress")));
            this.radioStopVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Disabled")));
            this.radioStopVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Hover")));
            this.radioStopVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Normal")));
            this.radioStopVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Selected")));
            this.radioStopVolume.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioStopVolume.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioStopVolume.TabIndex = 311;
            this.radioStopVolume.TabStop = true;
            this.radioStopVolume.Tag = "STOP_VOLUME";
            this.radioStopVolume.UseVisualStyleBackColor = false;
            this.radioStopVolume.Click += RadioClick;
            // 
            // panelSetVol
            // 
            this.panelSetVol.Controls.Add(this.lblSet);
            this.panelSetVol.Controls.Add(this.radioSetVolume);
            this.panelSetVol.Controls.Add(this.numericVolume);
            this.panelSetVol.Location = new System.Drawing.Point(153, 40);
            this.panelSetVol.Name = "panelSetVol";
            this.panelSetVol.Size = new System.Drawing.Size(124, 24);
            this.panelSetVol.TabIndex = 79;
            // 
            // lblSet
            // 
            this.lblSet.AutoSize = true;
            this.lblSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSet.Location = new System.Drawing.Point(36, 3);
            this.lblSet.Name = "lblSet";
            this.lblSet.Size = new System.Drawing.Size(26, 13);
            this.lblSet.TabIndex = 75;
            this.lblSet.Text = "Set";
            this.lblSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioSetVolume
            // 
            this.radioSetVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioSetVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioSetVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Image")));
            this.radioSetVolume.Location = new System.Drawing.Point(4, -1);
            this.radioSetVolume.Name = "radioSetVolume";
            this.radioSetVolume.Size = new System.Drawing.Size(24, 24);
            this.radioSetVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Depress")));
            this.radioSetVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Disabled")));
            this.radioSetVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Hover")));
            this.radioSetVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Normal")));
            this.radioSetVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Selected")));
            this.radioSetVolume.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioSetVolume.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioSetVolume.TabIndex = 330;
            this.radioSetVolume.TabStop = true;
            this.radioSetVolume.Tag = "SET_VOLUME";
            this.radioSetVolume.UseVisualStyleBackColor = false;
            this.radioSetVolume.Click += RadioClick;
            // 
            // numericVolume
            // 
            this.numericVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericVolume.Location = new System.Drawing.Point(62, 1);
            this.numericVolume.Name = "numericVolume";
            this.numericVolume.Size = new System.Drawing.Size(54, 20);
            this.numericVolume.TabIndex = 340;
            this.numericVolume.ValueChanged += new System.EventHandler(this.VolumeLevel_changed);
            this.numericVolume.Click += new System.EventHandler(this.VolumeLevel_click);
            // 
            // volumeDown
            // 
            this.volumeDown.BackColor = System.Drawing.Color.Transparent;
            this.volumeDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.volumeDown.Image = ((System.Drawing.Image)(resources.GetObject("volumeDown.Image")));
            this.volumeDown.Location = new System.Drawing.Point(109, 62);
            this.volumeDown.Name = "volumeDown";
            this.volumeDown.Size = new System.Drawing.Size(24, 24);
            this.volumeDown.Depress = ((System.Drawing.Image)(resources.GetObject("volumeDown.Depress")));
            this.volumeDown.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeDown.Disabled")));
            this.volumeDown.Hover = ((System.Drawing.Image)(resources.GetObject("volumeDown.Hover")));
            this.volumeDown.Normal = ((System.Drawing.Image)(resources.GetObject("volumeDown.Normal")));
            this.volumeDown.Selected = ((System.Drawing.Image)(resources.GetObject("volumeDown.Selected")));
            this.volumeDown.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.volumeDown.Style = Quasario.Common.Driver.C4Style.Standard;
            this.volumeDown.TabIndex = 321;
            this.volumeDown.UseVisualStyleBackColor = false;
            this.volumeDown.Click += new System.EventHandler(this.VolumeDown_click);
            // 
            // volumeUp
            // 
            this.volumeUp.BackColor = System.Drawing.Color.Transparent;
            this.volumeUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.volumeUp.Image = ((System.Drawing.Image)(resources.GetObject("volumeUp.Image")));
            this.volumeUp.Location = new System.Drawing.Point(109, 14);
            this.volumeUp.Name = "volumeUp";
            this.volumeUp.Size = new System.Drawing.Size(24, 24);
            this.volumeUp.Depress = ((System.Drawing.Image)(resources.GetObject("volumeUp.Depress")));
            this.volumeUp.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeUp.Disabled")));
            this.volumeUp.Hover = ((System.Drawing.Image)(resources.GetObject("volumeUp.Hover")));
            this.volumeUp.Normal = ((System.Drawing.Image)(resources.GetObject("volumeUp.Normal")));
            this.volumeUp.Selected = ((System.Drawing.Image)(resources.GetObject("volumeUp.Selected")));
            this.volumeUp.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.volumeUp.Style = Quasario.Common.Driver.C4Style.Standard;
            this.volumeUp.TabIndex = 320;
            this.volumeUp.UseVisualStyleBackColor = false;
            this.volumeUp.Click += new System.EventHandler(this.VolumeUp_click);
            // 
            // pictureVol
            // 
            this.pictureVol.BackColor = System.Drawing.Color.White;
            this.pictureVol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureVol.Image = ((System.Drawing.Image)(resources.GetObject("pictureVol.Image")));
            this.pictureVol.Location = new System.Drawing.Point(66, 18);
            this.pictureVol.Name = "pictureVol";
            this.pictureVol.Size = new System.Drawing.Size(72, 64);
            this.pictureVol.TabIndex = 31;
            this.pictureVol.TabStop = false;
            // 
            // grpMuteBox
            // 
            this.grpMuteBox.Controls.Add(this.lblToggleMute);
            this.grpMuteBox.Controls.Add(this.comboMute);
            this.grpMuteBox.Controls.Add(this.lblSetMute);
            this.grpMuteBox.Controls.Add(this.radioSetMute);
            this.grpMuteBox.Controls.Add(this.radioToggleMute);
            this.grpMuteBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpMuteBox.Location = new System.Drawing.Point(24, 656);
            this.grpMuteBox.Name = "grpMuteBox";
            this.grpMuteBox.Size = new System.Drawing.Size(298, 48);
            this.grpMuteBox.TabIndex = 800;
            this.grpMuteBox.TabStop = false;
            this.grpMuteBox.Text = "Mute Settings";
            // 
            // lblToggleMute
            // 
            this.lblToggleMute.AutoSize = true;
            this.lblToggleMute.Location = new System.Drawing.Point(44, 22);
            this.lblToggleMute.Name = "lblToggleMute";
            this.lblToggleMute.Size = new System.Drawing.Size(46, 13);
            this.lblToggleMute.TabIndex = 125;
            this.lblToggleMute.Text = "Toggle";
            // 
            // comboMute
            // 
            this.comboMute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMute.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboMute.Location = new System.Drawing.Point(216, 18);
            this.comboMute.Name = "comboMute";
            this.comboMute.Size = new System.Drawing.Size(56, 21);
            this.comboMute.TabIndex = 830;
            this.comboMute.SelectedIndexChanged += new System.EventHandler(this.ComboMute_selectChanged);
            this.comboMute.Click += new System.EventHandler(this.comboMute_Click);
            // 
            // lblSetMute
            // 
            this.lblSetMute.AutoSize = true;
            this.lblSetMute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetMute.Location = new System.Drawing.Point(184, 22);
            this.lblSetMute.Name = "lblSetMute";
            this.lblSetMute.Size = new System.Drawing.Size(26, 13);
            this.lblSetMute.TabIndex = 123;
            this.lblSetMute.Text = "Set";
            // 
            // radioSetMute
            // 
            this.radioSetMute.BackColor = System.Drawing.Color.Transparent;
            this.radioSetMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioSetMute.Image = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Image")));
            this.radioSetMute.Location = new System.Drawing.Point(155, 16);
            this.radioSetMute.Name = "radioSetMute";
            this.radioSetMute.Size = new System.Drawing.Size(24, 24);
            this.radioSetMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Depress")));
            this.radioSetMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Disabled")));
            this.radioSetMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Hover")));
            this.radioSetMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Normal")));
            this.radioSetMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Selected")));
            this.radioSetMute.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioSetMute.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioSetMute.TabIndex = 820;
            this.radioSetMute.TabStop = true;
            this.radioSetMute.Tag = "SET_MUTE";
            this.radioSetMute.UseVisualStyleBackColor = false;
            this.radioSetMute.Click += RadioClick;
            // 
            // radioToggleMute
            // 
            this.radioToggleMute.BackColor = System.Drawing.Color.Transparent;
            this.radioToggleMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.radioToggleMute.Image = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Image")));
            this.radioToggleMute.Location = new System.Drawing.Point(8, 16);
            this.radioToggleMute.Name = "radioToggleMute";
            this.radioToggleMute.Size = new System.Drawing.Size(24, 24);
            this.radioToggleMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Depress")));
            this.radioToggleMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Disabled")));
            this.radioToggleMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Hover")));
            this.radioToggleMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Normal")));
            this.radioToggleMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Selected")));
            this.radioToggleMute.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.radioToggleMute.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.radioToggleMute.TabIndex = 810;
            this.radioToggleMute.TabStop = true;
            this.radioToggleMute.Tag = "TOGGLE_MUTE";
            this.radioToggleMute.UseVisualStyleBackColor = false;
            this.radioToggleMute.Click += RadioClick;
            // 
            // groupBoxMaxVolume
            // 
            this.groupBoxMaxVolume.Controls.Add(this.numericUpDownMaxVol);
            this.groupBoxMaxVolume.Controls.Add(this.label5);
            this.groupBoxMaxVolume.Controls.Add(this.c4ButtonMaxVol);
            this.groupBoxMaxVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxMaxVolume.Location = new System.Drawing.Point(24, 710);
            this.groupBoxMaxVolume.Name = "groupBoxMaxVolume";
            this.groupBoxMaxVolume.Size = new System.Drawing.Size(298, 48);
            this.groupBoxMaxVolume.TabIndex = 900;
            this.groupBoxMaxVolume.TabStop = false;
            this.groupBoxMaxVolume.Text = "Max Volume Settings";
            // 
            // numericUpDownMaxVol
            // 
            this.numericUpDownMaxVol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMaxVol.Location = new System.Drawing.Point(216, 18);
            this.numericUpDownMaxVol.Name = "numericUpDownMaxVol";
            this.numericUpDownMaxVol.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownMaxVol.TabIndex = 920;
            this.numericUpDownMaxVol.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMaxVol.ValueChanged += new System.EventHandler(this.numericUpDownMaxVol_ValueChanged);
            this.numericUpDownMaxVol.Click += new System.EventHandler(this.numericUpDownMaxVol_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(184, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 123;
            this.label5.Text = "Set";
            // 
            // c4ButtonMaxVol
            // 
            this.c4ButtonMaxVol.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonMaxVol.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.c4ButtonMaxVol.Image = ((System.Drawing.Image)(resources.GetObject("c4ButtonMaxVol.Image")));
            this.c4ButtonMaxVol.Location = new System.Drawing.Point(8, 16);
            this.c4ButtonMaxVol.Name = "c4ButtonMaxVol";
            this.c4ButtonMaxVol.Size = new System.Drawing.Size(24, 24);
            this.c4ButtonMaxVol.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonMaxVol.Depress")));
            this.c4ButtonMaxVol.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonMaxVol.Disabled")));
            this.c4ButtonMaxVol.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonMaxVol.Hover")));
            this.c4ButtonMaxVol.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonMaxVol.Normal")));
            this.c4ButtonMaxVol.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonMaxVol.Selected")));
            this.c4ButtonMaxVol.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.c4ButtonMaxVol.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.c4ButtonMaxVol.TabIndex = 910;
            this.c4ButtonMaxVol.TabStop = true;
            this.c4ButtonMaxVol.Tag = "SET_MAXVOL";
            this.c4ButtonMaxVol.UseVisualStyleBackColor = false;
            this.c4ButtonMaxVol.Click += RadioClick;
            // 
            // groupBoxMonSum
            // 
            this.groupBoxMonSum.Controls.Add(this.label1);
            this.groupBoxMonSum.Controls.Add(this.comboBoxMonoSum);
            this.groupBoxMonSum.Controls.Add(this.label6);
            this.groupBoxMonSum.Controls.Add(this.c4ButtonSetMonoSum);
            this.groupBoxMonSum.Controls.Add(this.c4ButtonToggleMonoSum);
            this.groupBoxMonSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxMonSum.Location = new System.Drawing.Point(24, 764);
            this.groupBoxMonSum.Name = "groupBoxMonSum";
            this.groupBoxMonSum.Size = new System.Drawing.Size(298, 48);
            this.groupBoxMonSum.TabIndex = 1030;
            this.groupBoxMonSum.TabStop = false;
            this.groupBoxMonSum.Text = "Mono Sum Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 125;
            this.label1.Text = "Toggle";
            // 
            // comboBoxMonoSum
            // 
            this.comboBoxMonoSum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonoSum.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboBoxMonoSum.Location = new System.Drawing.Point(216, 18);
            this.comboBoxMonoSum.Name = "comboBoxMonoSum";
            this.comboBoxMonoSum.Size = new System.Drawing.Size(56, 21);
            this.comboBoxMonoSum.TabIndex = 124;
            this.comboBoxMonoSum.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonoSum_SelectedIndexChanged);
            this.comboBoxMonoSum.Click += new System.EventHandler(this.comboBoxMonoSum_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(184, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 123;
            this.label6.Text = "Set";
            // 
            // c4ButtonSetMonoSum
            // 
            this.c4ButtonSetMonoSum.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonSetMonoSum.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.c4ButtonSetMonoSum.Image = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetMonoSum.Image")));
            this.c4ButtonSetMonoSum.Location = new System.Drawing.Point(155, 16);
            this.c4ButtonSetMonoSum.Name = "c4ButtonSetMonoSum";
            this.c4ButtonSetMonoSum.Size = new System.Drawing.Size(24, 24);
            this.c4ButtonSetMonoSum.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetMonoSum.Depress")));
            this.c4ButtonSetMonoSum.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetMonoSum.Disabled")));
            this.c4ButtonSetMonoSum.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetMonoSum.Hover")));
            this.c4ButtonSetMonoSum.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetMonoSum.Normal")));
            this.c4ButtonSetMonoSum.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetMonoSum.Selected")));
            this.c4ButtonSetMonoSum.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.c4ButtonSetMonoSum.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.c4ButtonSetMonoSum.TabIndex = 1020;
            this.c4ButtonSetMonoSum.TabStop = true;
            this.c4ButtonSetMonoSum.Tag = "SET_MONOSUM";
            this.c4ButtonSetMonoSum.UseVisualStyleBackColor = false;
            this.c4ButtonSetMonoSum.Click += RadioClick;
            // 
            // c4ButtonToggleMonoSum
            // 
            this.c4ButtonToggleMonoSum.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonToggleMonoSum.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.c4ButtonToggleMonoSum.Image = ((System.Drawing.Image)(resources.GetObject("c4ButtonToggleMonoSum.Image")));
            this.c4ButtonToggleMonoSum.Location = new System.Drawing.Point(8, 16);
            this.c4ButtonToggleMonoSum.Name = "c4ButtonToggleMonoSum";
            this.c4ButtonToggleMonoSum.Size = new System.Drawing.Size(24, 24);
            this.c4ButtonToggleMonoSum.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonToggleMonoSum.Depress")));
            this.c4ButtonToggleMonoSum.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonToggleMonoSum.Disabled")));
            this.c4ButtonToggleMonoSum.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonToggleMonoSum.Hover")));
            this.c4ButtonToggleMonoSum.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonToggleMonoSum.Normal")));
            this.c4ButtonToggleMonoSum.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonToggleMonoSum.Selected")));
            this.c4ButtonToggleMonoSum.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.c4ButtonToggleMonoSum.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.c4ButtonToggleMonoSum.TabIndex = 1010;
            this.c4ButtonToggleMonoSum.TabStop = true;
            this.c4ButtonToggleMonoSum.Tag = "TOGGLE_MONOSUM";
            this.c4ButtonToggleMonoSum.UseVisualStyleBackColor = false;
            this.c4ButtonToggleMonoSum.Click += RadioClick;
            // 
            // groupBoxAudioMode
            // 
            this.groupBoxAudioMode.Controls.Add(this.comboBoxAudioModes);
            this.groupBoxAudioMode.Controls.Add(this.label8);
            this.groupBoxAudioMode.Controls.Add(this.c4ButtonSetAudioMode);
            this.groupBoxAudioMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxAudioMode.Location = new System.Drawing.Point(24, 818);
            this.groupBoxAudioMode.Name = "groupBoxAudioMode";
            this.groupBoxAudioMode.Size = new System.Drawing.Size(298, 48);
            this.groupBoxAudioMode.TabIndex = 1100;
            this.groupBoxAudioMode.TabStop = false;
            this.groupBoxAudioMode.Text = "Audio Mode Settings";
            // 
            // comboBoxAudioModes
            // 
            this.comboBoxAudioModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioModes.Items.AddRange(new object[] {
            "Bypass",
            "Tone Control",
            "Equalizer"});
            this.comboBoxAudioModes.Location = new System.Drawing.Point(155, 18);
            this.comboBoxAudioModes.Name = "comboBoxAudioModes";
            this.comboBoxAudioModes.Size = new System.Drawing.Size(117, 21);
            this.comboBoxAudioModes.TabIndex = 1120;
            this.comboBoxAudioModes.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioModes_SelectedIndexChanged);
            this.comboBoxAudioModes.Click += new System.EventHandler(this.comboBoxAudioModes_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(113, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 13);
            this.label8.TabIndex = 123;
            this.label8.Text = "Set";
            // 
            // c4ButtonSetAudioMode
            // 
            this.c4ButtonSetAudioMode.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonSetAudioMode.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.c4ButtonSetAudioMode.Image = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetAudioMode.Image")));
            this.c4ButtonSetAudioMode.Location = new System.Drawing.Point(8, 16);
            this.c4ButtonSetAudioMode.Name = "c4ButtonSetAudioMode";
            this.c4ButtonSetAudioMode.Size = new System.Drawing.Size(24, 24);
            this.c4ButtonSetAudioMode.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetAudioMode.Depress")));
            this.c4ButtonSetAudioMode.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetAudioMode.Disabled")));
            this.c4ButtonSetAudioMode.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetAudioMode.Hover")));
            this.c4ButtonSetAudioMode.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetAudioMode.Normal")));
            this.c4ButtonSetAudioMode.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetAudioMode.Selected")));
            this.c4ButtonSetAudioMode.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.c4ButtonSetAudioMode.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.c4ButtonSetAudioMode.TabIndex = 1110;
            this.c4ButtonSetAudioMode.TabStop = true;
            this.c4ButtonSetAudioMode.Tag = "SET_AUDIOMODE";
            this.c4ButtonSetAudioMode.UseVisualStyleBackColor = false;
            this.c4ButtonSetAudioMode.Click += RadioClick;
            // 
            // groupBoxEqPreset
            // 
            this.groupBoxEqPreset.Controls.Add(this.comboBoxEqPresets);
            this.groupBoxEqPreset.Controls.Add(this.label7);
            this.groupBoxEqPreset.Controls.Add(this.c4ButtonSetEqPreset);
            this.groupBoxEqPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxEqPreset.Location = new System.Drawing.Point(23, 872);
            this.groupBoxEqPreset.Name = "groupBoxEqPreset";
            this.groupBoxEqPreset.Size = new System.Drawing.Size(298, 48);
            this.groupBoxEqPreset.TabIndex = 1200;
            this.groupBoxEqPreset.TabStop = false;
            this.groupBoxEqPreset.Text = "Eq Preset Settings";
            // 
            // comboBoxEqPresets
            // 
            this.comboBoxEqPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEqPresets.Items.AddRange(new object[] {
            "Flat",
            "Rock",
            "Pop",
            "Jazz",
            "Classical",
            "High Pass",
            "Low Pass",
            "Custom 1",
            "Custom 2",
            "Custom 3",
            "Custom 4",
            "Custom 5"});
            this.comboBoxEqPresets.Location = new System.Drawing.Point(127, 18);
            this.comboBoxEqPresets.Name = "comboBoxEqPresets";
            this.comboBoxEqPresets.Size = new System.Drawing.Size(145, 21);
            this.comboBoxEqPresets.TabIndex = 1220;
            this.comboBoxEqPresets.SelectedIndexChanged += new System.EventHandler(this.comboBoxEqPresets_SelectedIndexChanged);
            this.comboBoxEqPresets.Click += new System.EventHandler(this.comboBoxEqPresets_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(95, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 123;
            this.label7.Text = "Set";
            // 
            // c4ButtonSetEqPreset
            // 
            this.c4ButtonSetEqPreset.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonSetEqPreset.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;            
            this.c4ButtonSetEqPreset.Image = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetEqPreset.Image")));
            this.c4ButtonSetEqPreset.Location = new System.Drawing.Point(8, 16);
            this.c4ButtonSetEqPreset.Name = "c4ButtonSetEqPreset";
            this.c4ButtonSetEqPreset.Size = new System.Drawing.Size(24, 24);
            this.c4ButtonSetEqPreset.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetEqPreset.Depress")));
            this.c4ButtonSetEqPreset.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetEqPreset.Disabled")));
            this.c4ButtonSetEqPreset.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetEqPreset.Hover")));
            this.c4ButtonSetEqPreset.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetEqPreset.Normal")));
            this.c4ButtonSetEqPreset.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonSetEqPreset.Selected")));
            this.c4ButtonSetEqPreset.State = Quasario.Common.Driver.C4ButtonState.Off;
            this.c4ButtonSetEqPreset.Style = Quasario.Common.Driver.C4Style.OnOffToggleHybrid;
            this.c4ButtonSetEqPreset.TabIndex = 1210;
            this.c4ButtonSetEqPreset.TabStop = true;
            this.c4ButtonSetEqPreset.Tag = "SET_EQPRESET";
            this.c4ButtonSetEqPreset.UseVisualStyleBackColor = false;
            this.c4ButtonSetEqPreset.Click += RadioClick;
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEqPreset);
            this.Controls.Add(this.groupBoxAudioMode);
            this.Controls.Add(this.groupBoxMonSum);
            this.Controls.Add(this.groupBoxMaxVolume);
            this.Controls.Add(this.grpMuteBox);
            this.Controls.Add(this.grpLoudness);
            this.Controls.Add(this.grpBalance);
            this.Controls.Add(this.grpTreble);
            this.Controls.Add(this.grpBass);
            this.Controls.Add(this.grpOutput);
            this.Controls.Add(this.grpInput);
            this.Controls.Add(this.grpVolume);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(344, 937);
            this.Load += new System.EventHandler(this.LoadCommandsControl);
            this.grpLoudness.ResumeLayout(false);
            this.grpLoudness.PerformLayout();
            this.grpBalance.ResumeLayout(false);
            this.grpBalance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBalance)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.grpTreble.ResumeLayout(false);
            this.grpTreble.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTreble)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpBass.ResumeLayout(false);
            this.grpBass.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBass)).EndInit();
            this.grpOutput.ResumeLayout(false);
            this.grpInput.ResumeLayout(false);
            this.grpInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).EndInit();
            this.grpVolume.ResumeLayout(false);
            this.grpVolume.PerformLayout();
            this.panelVolCh.ResumeLayout(false);
            this.panelSetVol.ResumeLayout(false);
            this.panelSetVol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureVol)).EndInit();
            this.grpMuteBox.ResumeLayout(false);
            this.grpMuteBox.PerformLayout();
            this.groupBoxMaxVolume.ResumeLayout(false);
            this.groupBoxMaxVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVol)).EndInit();
            this.groupBoxMonSum.ResumeLayout(false);
            this.groupBoxMonSum.PerformLayout();
            this.groupBoxAudioMode.ResumeLayout(false);
            this.groupBoxAudioMode.PerformLayout();
            this.groupBoxEqPreset.ResumeLayout(false);
            this.groupBoxEqPreset.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Final step of every command path in UpdateSelection, reached after the OUTPUT parameter
        /// has been added.
        /// </summary>
        private void Send(DriverCommand command)
        {
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.DirectCommand, command.RawDescription, command.Data);
        }

        #region Form Fields and Properties
        /// <summary>
        /// Readonly, so the driver given to the constructor is the only one this control ever
        /// queries. It is null when the parameterless constructor is used.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// Remembers whether start, stop or pulse was last chosen for volume, so a volume arrow
        /// click can reselect it; the bass, treble and balance fields below do the same for their
        /// groups.
        /// </summary>
        private CHOICE_STATE m_VolumeChoiceState;
        private CHOICE_STATE m_TrebleChoiceState;
        private CHOICE_STATE m_BassChoiceState;
        private CHOICE_STATE m_BalanceChoiceState;
        private GroupBox grpLoudness;
        private C4Button radioToggleLoudness;
        private ComboBox comboLoudness;
        private Label lblLoudness;
        private C4Button radioSetLoudness;
        private GroupBox grpBalance;
        private NumericUpDown numericBalance;
        private Label lblBalance;
        private C4Button radioSetBalance;
        private Panel panel3;
        private C4Button radioStartBalance;
        private C4Button radioPulseBalance;
        private C4Button radioStopBalance;
        private Label lblPulseBalance;
        private Label lblStopBalance;
        private Label lblStartBalance;
        private C4Button balanceDown;
        private C4Button balanceUp;
        private PictureBox pictureBox3;
        private Label label18;
        private Label label19;
        private Label label20;
        private NumericUpDown numericTreble;
        private Label lblTreble;
        private C4Button radioSetTreble;
        private Panel panel1;
        private C4Button radioStartTreble;
        private C4Button radioPulseTreble;
        private C4Button radioStopTreble;
        private Label lblPulseTreble;
        private Label lblStopTreble;
        private Label lblStartTreble;
        private C4Button trebleDown;
        private C4Button trebleUp;
        private PictureBox pictureBox1;
        private Label label12;
        private Label label13;
        private Label label14;
        private GroupBox grpBass;
        private NumericUpDown numericBass;
        private Label lblBass;
        private C4Button radioSetBass;
        private Panel panel2;
        private C4Button radioStartBass;
        private C4Button radioPulseBass;
        private C4Button radioStopBass;
        private Label lblPulseBass;
        private Label lblStopBass;
        private Label lblStartBass;
        private C4Button BassDown;
        private C4Button BassUp;
        private PictureBox pictureBox2;
        private Label label2;
        private Label label3;
        private Label label4;
        private GroupBox grpOutput;
        private ComboBox listOutputs;
        private GroupBox grpInput;
        private Label lblSet2;
        private C4Button radioSetInput;
        private ComboBox cmbInputs;
        private GroupBox grpVolume;
        private Panel panelVolCh;
        private C4Button radioStartVolume;
        private C4Button radioPulseVolume;
        private C4Button radioStopVolume;
        private Panel panelSetVol;
        private Label lblSet;
        private C4Button radioSetVolume;
        private NumericUpDown numericVolume;
        private Label lblPulse;
        private Label lblStop;
        private Label lblStart;
        private C4Button volumeDown;
        private C4Button volumeUp;
        private PictureBox pictureVol;
        /// <summary>
        /// Backing field for CurrentRadioChoice. It starts at RADIO_CHOICE_INVALID, which maps to
        /// no button and no command.
        /// </summary>
        private RADIO_CHOICE m_CurrentRadioChoice;
        private ComboBox AVComboBox;
        /// <summary>
        /// A true value selects the up or increasing variant in UpdateSelection; written by the
        /// arrow click handlers.
        /// </summary>
        private bool m_VolumeDirectionFlag;
        private bool m_TrebleDirectionFlag;
        private bool m_BassDirectionFlag;
        private bool m_BalanceDirectionFlag;
        private GroupBox grpTreble;
        private Label lblToggleLoudness;
        private GroupBox grpMuteBox;
        private Label lblToggleMute;
        private ComboBox comboMute;
        private Label lblSetMute;
        private C4Button radioSetMute;
        private C4Button radioToggleMute;
        private GroupBox groupBoxMaxVolume;
        private NumericUpDown numericUpDownMaxVol;
        private Label label5;
        private C4Button c4ButtonMaxVol;
        private GroupBox groupBoxMonSum;
        private Label label1;
        private ComboBox comboBoxMonoSum;
        private Label label6;
        private C4Button c4ButtonSetMonoSum;
        private C4Button c4ButtonToggleMonoSum;
        private GroupBox groupBoxAudioMode;
        private ComboBox comboBoxAudioModes;
        private Label label8;
        private C4Button c4ButtonSetAudioMode;
        private GroupBox groupBoxEqPreset;
        private ComboBox comboBoxEqPresets;
        private Label label7;
        private C4Button c4ButtonSetEqPreset;
        private Label InputGain_DB_Label;
        private TrackBar InputGainTrackBar;

        /// <summary>
        /// Original sizes captured in the constructors, used to undo the temporary widening of the
        /// input combo.
        /// </summary>
        private Size m_listOutputsOrigSize;
        private Size m_cmbInputsOrigSize;

        /// <summary>
        /// Member names must match the C4Button Tag strings exactly, because RadioClick converts
        /// Tag text with Enum.Parse. Enum.Parse throws for a name it does not know.
        /// </summary>
        enum RADIO_CHOICE
        {
            /// <summary>
            /// Value 0, the field default; GetButtonFromTag returns null for it and UpdateSelection
            /// has no case for it.
            /// </summary>
            RADIO_CHOICE_INVALID,
            SET_INPUT,
            /// <summary>
            /// Has no Tag of its own; it is reached only from InputGainTrackBar_Scroll.
            /// </summary>
            SET_INPUTGAIN_LEVEL,
            START_VOLUME,
            STOP_VOLUME,
            PULSE_VOLUME,
            SET_VOLUME,
            START_BASS,
            STOP_BASS,
            PULSE_BASS,
            SET_BASS,
            START_TREBLE,
            STOP_TREBLE,
            PULSE_TREBLE,
            SET_TREBLE,
            START_BALANCE,
            STOP_BALANCE,
            PULSE_BALANCE,
            SET_BALANCE,
            TOGGLE_LOUDNESS,
            SET_LOUDNESS,
            TOGGLE_MUTE,
            SET_MUTE,
            SET_MAXVOL,
            TOGGLE_MONOSUM,
            SET_MONOSUM,
            SET_AUDIOMODE,
            SET_EQPRESET,
            /// <summary>
            /// DEFAULT has the same value as SET_INPUT, so code that handles SET_INPUT also handles
            /// DEFAULT, and parsing "DEFAULT" yields SET_INPUT.
            /// </summary>
            DEFAULT = SET_INPUT
        }

        /// <summary>
        /// Last start, stop or pulse choice of a group; CHOICE_START is value 0 and so also the
        /// field default.
        /// </summary>
        enum CHOICE_STATE
        {
            CHOICE_START,
            CHOICE_STOP,
            CHOICE_PULSE
        }

        /// <summary>
        /// Central switch for the selection: assigning a new value moves the check mark and, when
        /// the new choice has a button, emits its command.
        /// </summary>
        RADIO_CHOICE CurrentRadioChoice
        {
            get
            {
                return m_CurrentRadioChoice;
            }
            set
            {
                // Assigning the same value does nothing, including no resend. Callers that need a
                // resend after an edit call UpdateSelection themselves, as InputIndexChanged and
                // the Force*Choice methods do.
                if (m_CurrentRadioChoice != value)
                {
                    // The previous button is unchecked first so that only one C4Button in the
                    // whole control shows as checked.
                    C4Button button = GetButtonFromTag(m_CurrentRadioChoice);
                    if (button != null)
                        button.Checked = false;

                    m_CurrentRadioChoice = value;

                    // UpdateSelection runs only when the new choice maps to a button; a choice
                    // without one changes the field silently.
                    button = GetButtonFromTag(m_CurrentRadioChoice);
                    if (button != null)
                    {
                        button.Checked = true;
                        UpdateSelection();
                    }
                }
            }
        }

        /// <summary>
        /// Maps a choice to the button that represents it; returns null for RADIO_CHOICE_INVALID
        /// and for any value without a case.
        /// </summary>
        private C4Button GetButtonFromTag(RADIO_CHOICE KeyTag)
        {
            switch (KeyTag)
            {
                case RADIO_CHOICE.SET_INPUT:
                    return this.radioSetInput;
                // Input gain reuses the input's button. Switching between SET_INPUT and
                // SET_INPUTGAIN_LEVEL therefore unchecks radioSetInput and checks it again,
                // leaving it checked.
                case RADIO_CHOICE.SET_INPUTGAIN_LEVEL:
                    return this.radioSetInput;
                case RADIO_CHOICE.START_VOLUME:
                    return this.radioStartVolume;
                case RADIO_CHOICE.STOP_VOLUME:
                    return this.radioStopVolume;
                case RADIO_CHOICE.PULSE_VOLUME:
                    return this.radioPulseVolume;
                case RADIO_CHOICE.SET_VOLUME:
                    return this.radioSetVolume;
                case RADIO_CHOICE.START_BASS:
                    return this.radioStartBass;
                case RADIO_CHOICE.STOP_BASS:
                    return this.radioStopBass;
                case RADIO_CHOICE.PULSE_BASS:
                    return this.radioPulseBass;
                case RADIO_CHOICE.SET_BASS:
                    return this.radioSetBass;
                case RADIO_CHOICE.START_TREBLE:
                    return this.radioStartTreble;
                case RADIO_CHOICE.STOP_TREBLE:
                    return this.radioStopTreble;
                case RADIO_CHOICE.PULSE_TREBLE:
                    return this.radioPulseTreble;
                case RADIO_CHOICE.SET_TREBLE:
                    return this.radioSetTreble;
                case RADIO_CHOICE.START_BALANCE:
                    return this.radioStartBalance;
                case RADIO_CHOICE.STOP_BALANCE:
                    return this.radioStopBalance;
                case RADIO_CHOICE.PULSE_BALANCE:
                    return this.radioPulseBalance;
                case RADIO_CHOICE.SET_BALANCE:
                    return this.radioSetBalance;
                case RADIO_CHOICE.TOGGLE_LOUDNESS:
                    return this.radioToggleLoudness;
                case RADIO_CHOICE.SET_LOUDNESS:
                    return this.radioSetLoudness;
                case RADIO_CHOICE.TOGGLE_MUTE:
                    return this.radioToggleMute;
                case RADIO_CHOICE.SET_MUTE:
                    return this.radioSetMute;
                case RADIO_CHOICE.SET_MAXVOL:
                    return this.c4ButtonMaxVol;
                case RADIO_CHOICE.SET_MONOSUM:
                    return this.c4ButtonSetMonoSum;
                case RADIO_CHOICE.TOGGLE_MONOSUM:
                    return this.c4ButtonToggleMonoSum;
                case RADIO_CHOICE.SET_AUDIOMODE:
                    return this.c4ButtonSetAudioMode;
                case RADIO_CHOICE.SET_EQPRESET:
                    return this.c4ButtonSetEqPreset;
            }
            return null;
        }

        /// <summary>
        /// Builds at most one DriverCommand from m_CurrentRadioChoice and the current control
        /// values, then adds OUTPUT and sends it. The start, stop and pulse cases also record their
        /// group's choice state for later arrow clicks. When the choice has no case, or the
        /// audio-mode index is unknown, command stays null and nothing is sent.
        /// </summary>
        private void UpdateSelection()
        {
            DriverCommand command = null;
            string strDescription;
            int iFormIndex;
            int iIndex;

            switch (m_CurrentRadioChoice)
            {
                case RADIO_CHOICE.SET_INPUT:
                    // Index 0 of cmbInputs is the Disconnect entry added in LoadCommandsControl,
                    // so selecting it builds DISCONNECT_OUTPUT with no INPUT parameter.
                    if (cmbInputs.SelectedIndex == 0)
                    {
                        strDescription = string.Format("NAME Disconnect {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.DISCONNECT_OUTPUT, Command.DISCONNECT_OUTPUT.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Connect {0} to {1}", listOutputs.SelectedItem, this.cmbInputs.SelectedItem);
                        // The description suffix follows AVComboBox order: index 0 is audio and
                        // video, 1 is audio only, and anything else is video only.
                        if (AVComboBox.Enabled)
                            strDescription += AVComboBox.SelectedIndex == 0 ? " (Audio and Video)" : AVComboBox.SelectedIndex == 1 ? " (Audio Only)" : " (Video Only)";
                        command = new DriverCommand((int)Command.SET_INPUT, Command.SET_INPUT.ToString(), strDescription);
                        if (AVComboBox.Enabled)
                        {
                            // AUDIO and VIDEO carry bool.ToString() text. For example, Audio Only
                            // (index 1) gives AUDIO "True" and VIDEO "False".
                            command.AddStaticParameter("AUDIO", "INTEGER", (AVComboBox.SelectedIndex == 0 || (AVComboBox.SelectedIndex == 1)).ToString());
                            command.AddStaticParameter("VIDEO", "INTEGER", (AVComboBox.SelectedIndex == 0 || (AVComboBox.SelectedIndex == 2)).ToString());
                        }
                        else {
                            // With the combo disabled, both flags come straight from the driver's
                            // SupportsAudio and SupportsVideo.
                            command.AddStaticParameter("AUDIO", "INTEGER", m_driver.SupportsAudio.ToString());
                            command.AddStaticParameter("VIDEO", "INTEGER", m_driver.SupportsVideo.ToString());
                        }

                        // Subtracting 1 skips the Disconnect entry; for example, combo index 3
                        // asks for the binding of driver input 2.
                        iIndex = m_driver.GetInputBindingId(this.cmbInputs.SelectedIndex - 1);
                        command.AddStaticParameter("INPUT", "INTEGER", iIndex.ToString());
                    }
                    break;
                case RADIO_CHOICE.SET_INPUTGAIN_LEVEL:
                    strDescription = string.Format("NAME Set input gain on {0} to {1}", cmbInputs.Text, InputGain_DB_Label.Text);
                    command = new DriverCommand((int)Command.SET_INPUTGAIN_LEVEL, Command.SET_INPUTGAIN_LEVEL.ToString(), strDescription);

                    // Tries the input's audio binding first. It falls back to the video binding
                    // only when the AV combo is enabled, so with the combo disabled a -1 from the
                    // audio lookup is what goes into INPUT.
                    iIndex = m_driver.GetInputAudioBinding(this.cmbInputs.SelectedIndex - 1);
                    if ((iIndex == -1) && (AVComboBox.Enabled))
                    {
                        iIndex = m_driver.GetInputVideoBinding(this.cmbInputs.SelectedIndex - 1);
                    }
                    command.AddStaticParameter("INPUT", "INTEGER", iIndex.ToString());

                    // Converts track bar steps back to dB, as in the constructor example: position
                    // 5 with TickFrequency 2 gives 2.5. InvariantCulture keeps the decimal
                    // separator a dot.
                    float value = InputGainTrackBar.Value;
                    value = value / InputGainTrackBar.TickFrequency;

                    command.AddStaticParameter("LEVEL", "INTEGER", value.ToString(CultureInfo.InvariantCulture));
                    break;
                case RADIO_CHOICE.START_VOLUME:
                    // The state is recorded even though the command depends on the direction flag,
                    // so a later arrow click returns to Start.
                    m_VolumeChoiceState = CHOICE_STATE.CHOICE_START;
                    // Direction comes from the last volume arrow clicked, or from the
                    // constructor's default.
                    if (m_VolumeDirectionFlag)
                    {
                        strDescription = string.Format("NAME Start increasing volume on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.START_VOL_UP, Command.START_VOL_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Start decreasing volume on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.START_VOL_DOWN, Command.START_VOL_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.STOP_VOLUME:
                    m_VolumeChoiceState = CHOICE_STATE.CHOICE_STOP;
                    if (m_VolumeDirectionFlag)
                    {
                        strDescription = string.Format("NAME Stop increasing volume on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.STOP_VOL_UP, Command.STOP_VOL_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Stop decreasing volume on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.STOP_VOL_DOWN, Command.STOP_VOL_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.PULSE_VOLUME:
                    m_VolumeChoiceState = CHOICE_STATE.CHOICE_PULSE;
                    if (m_VolumeDirectionFlag)
                    {
                        strDescription = string.Format("NAME Pulse Volume Up on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.PULSE_VOL_UP, Command.PULSE_VOL_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Pulse Volume Down on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.PULSE_VOL_DOWN, Command.PULSE_VOL_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.SET_VOLUME:
                    // numericVolume has no range set in InitializeComponent or
                    // LoadCommandsControl, so it keeps the NumericUpDown defaults of 0 to 100 in
                    // steps of 1.
                    strDescription = string.Format("NAME Set volume on {0} to {1}", listOutputs.SelectedItem, numericVolume.Value);
                    command = new DriverCommand((int)Command.SET_VOLUME_LEVEL, Command.SET_VOLUME_LEVEL.ToString(), strDescription);
                    command.AddStaticParameter("LEVEL", "INTEGER", numericVolume.Value.ToString());
                    break;
                case RADIO_CHOICE.START_BASS:
                    // Same pattern as the volume cases, using the bass state and direction flag.
                    m_BassChoiceState = CHOICE_STATE.CHOICE_START;
                    if (m_BassDirectionFlag)
                    {
                        strDescription = string.Format("NAME Start increasing bass on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.START_BASS_UP, Command.START_BASS_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Start decreasing bass on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.START_BASS_DOWN, Command.START_BASS_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.STOP_BASS:
                    m_BassChoiceState = CHOICE_STATE.CHOICE_STOP;
                    if (m_BassDirectionFlag)
                    {
                        strDescription = string.Format("NAME Stop increasing bass on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.STOP_BASS_UP, Command.STOP_BASS_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Stop decreasing bass on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.STOP_BASS_DOWN, Command.STOP_BASS_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.PULSE_BASS:
                    m_BassChoiceState = CHOICE_STATE.CHOICE_PULSE;
                    if (m_BassDirectionFlag)
                    {
                        strDescription = string.Format("NAME Pulse Bass Up on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.PULSE_BASS_UP, Command.PULSE_BASS_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Pulse Bass Down on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.PULSE_BASS_DOWN, Command.PULSE_BASS_DOWN.ToString(), strDescription);
                    }

                    break;
                case RADIO_CHOICE.SET_BASS:
                    strDescription = string.Format("NAME Set bass on {0} to {1}", listOutputs.SelectedItem, numericBass.Value);
                    command = new DriverCommand((int)Command.SET_BASS_LEVEL, Command.SET_BASS_LEVEL.ToString(), strDescription);
                    // InvariantCulture keeps any decimal separator a dot whatever the machine's
                    // culture; bass steps may come from m_driver.DBSteps in LoadCommandsControl.
                    command.AddStaticParameter("LEVEL", "INTEGER", numericBass.Value.ToString(CultureInfo.InvariantCulture));
                    break;
                case RADIO_CHOICE.START_TREBLE:
                    // Same pattern as the volume cases, using the treble state and direction flag.
                    m_TrebleChoiceState = CHOICE_STATE.CHOICE_START;
                    if (m_TrebleDirectionFlag)
                    {
                        strDescription = string.Format("NAME Start increasing treble on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.START_TREBLE_UP, Command.START_TREBLE_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Start decreasing treble on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.START_TREBLE_DOWN, Command.START_TREBLE_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.STOP_TREBLE:
                    m_TrebleChoiceState = CHOICE_STATE.CHOICE_STOP;
                    if (m_TrebleDirectionFlag)
                    {
                        strDescription = string.Format("NAME Stop increasing treble on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.STOP_TREBLE_UP, Command.STOP_TREBLE_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Stop decreasing treble on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.STOP_TREBLE_DOWN, Command.STOP_TREBLE_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.PULSE_TREBLE:
                    m_TrebleChoiceState = CHOICE_STATE.CHOICE_PULSE;
                    if (m_TrebleDirectionFlag)
                    {
                        strDescription = string.Format("NAME Pulse Treble Up on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.PULSE_TREBLE_UP, Command.PULSE_TREBLE_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Pulse Treble Down on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.PULSE_TREBLE_DOWN, Command.PULSE_TREBLE_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.SET_TREBLE:
                    strDescription = string.Format("NAME Set treble on {0} to {1}", listOutputs.SelectedItem, numericTreble.Value);
                    command = new DriverCommand((int)Command.SET_TREBLE_LEVEL, Command.SET_TREBLE_LEVEL.ToString(), strDescription);
                    command.AddStaticParameter("LEVEL", "INTEGER", numericTreble.Value.ToString(CultureInfo.InvariantCulture));
                    break;
                case RADIO_CHOICE.START_BALANCE:
                    // Same pattern as the volume cases, using the balance state and direction
                    // flag.
                    m_BalanceChoiceState = CHOICE_STATE.CHOICE_START;
                    if (m_BalanceDirectionFlag)
                    {
                        strDescription = string.Format("NAME Start increasing balance on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.START_BALANCE_UP, Command.START_BALANCE_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Start decreasing balance on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.START_BALANCE_DOWN, Command.START_BALANCE_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.STOP_BALANCE:
                    m_BalanceChoiceState = CHOICE_STATE.CHOICE_STOP;
                    if (m_BalanceDirectionFlag)
                    {
                        strDescription = string.Format("NAME Stop increasing balance on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.STOP_BALANCE_UP, Command.STOP_BALANCE_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Stop decreasing balance on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.STOP_BALANCE_DOWN, Command.STOP_BALANCE_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.PULSE_BALANCE:
                    m_BalanceChoiceState = CHOICE_STATE.CHOICE_PULSE;
                    if (m_BalanceDirectionFlag)
                    {
                        strDescription = string.Format("NAME Pulse Balance Up on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.PULSE_BALANCE_UP, Command.PULSE_BALANCE_UP.ToString(), strDescription);
                    }
                    else
                    {
                        strDescription = string.Format("NAME Pulse Balance Down on {0}", listOutputs.SelectedItem);
                        command = new DriverCommand((int)Command.PULSE_BALANCE_DOWN, Command.PULSE_BALANCE_DOWN.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.SET_BALANCE:
                    // numericBalance is never reconfigured, so its range is the NumericUpDown
                    // default of 0 to 100.
                    strDescription = string.Format("NAME Set balance on {0} to {1}", listOutputs.SelectedItem, numericBalance.Value);
                    command = new DriverCommand((int)Command.SET_BALANCE, Command.SET_BALANCE.ToString(), strDescription);
                    command.AddStaticParameter("LEVEL", "INTEGER", numericBalance.Value.ToString(CultureInfo.InvariantCulture));
                    break;
                case RADIO_CHOICE.TOGGLE_LOUDNESS:
                    strDescription = string.Format("NAME Toggle Loudness on {0}", listOutputs.SelectedItem);
                    command = new DriverCommand((int)Command.LOUDNESS_TOGGLE, Command.LOUDNESS_TOGGLE.ToString(), strDescription);
                    break;
                case RADIO_CHOICE.SET_LOUDNESS:
                    // Index 0 is "On". Any other index picks LOUDNESS_OFF, including -1 when
                    // nothing has been selected, since no code here presets comboLoudness.
                    strDescription = string.Format("NAME Set Loudness on {0} to {1}", listOutputs.SelectedItem, comboLoudness.SelectedIndex == 0 ? "ON" : "OFF");

                    if (comboLoudness.SelectedIndex == 0)
                    {
                        command = new DriverCommand((int)Command.LOUDNESS_ON, Command.LOUDNESS_ON.ToString(), strDescription);
                    }
                    else
                    {
                        command = new DriverCommand((int)Command.LOUDNESS_OFF, Command.LOUDNESS_OFF.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.TOGGLE_MUTE:
                    strDescription = string.Format("NAME Toggle Mute on {0}", listOutputs.SelectedItem);
                    command = new DriverCommand((int)Command.MUTE_TOGGLE, Command.MUTE_TOGGLE.ToString(), strDescription);
                    break;
                case RADIO_CHOICE.SET_MUTE:
                    // Same mapping as loudness: index 0 gives MUTE_ON, and anything else,
                    // including no selection, gives MUTE_OFF.
                    strDescription = string.Format("NAME Set Mute on {0} to {1}", listOutputs.SelectedItem, comboMute.SelectedIndex == 0 ? "ON" : "OFF");

                    if (comboMute.SelectedIndex == 0)
                    {
                        command = new DriverCommand((int)Command.MUTE_ON, Command.MUTE_ON.ToString(), strDescription);
                    }
                    else
                    {
                        command = new DriverCommand((int)Command.MUTE_OFF, Command.MUTE_OFF.ToString(), strDescription);
                    }

                    break;
                case RADIO_CHOICE.SET_MAXVOL:
                    strDescription = string.Format("NAME Set Max Volume on {0} to {1}", listOutputs.SelectedItem, numericUpDownMaxVol.Value);
                    command = new DriverCommand((int)Command.SET_MAXVOLUME, Command.SET_MAXVOLUME.ToString(), strDescription);
                    // Starts at the designer value 100, which is also the default NumericUpDown
                    // Maximum.
                    command.AddStaticParameter("LEVEL", "INTEGER", numericUpDownMaxVol.Value.ToString());
                    break;
                case RADIO_CHOICE.SET_MONOSUM:
                    strDescription = string.Format("NAME Set Mono Sum on {0} to {1}", listOutputs.SelectedItem, comboBoxMonoSum.SelectedIndex == 0 ? "ON" : "OFF");

                    // The driver constructor preselects index 0, so without a user change this
                    // sends MONOSUM_ON.
                    if (comboBoxMonoSum.SelectedIndex == 0)
                    {
                        command = new DriverCommand((int)Command.MONOSUM_ON, Command.MONOSUM_ON.ToString(), strDescription);
                    }
                    else
                    {
                        command = new DriverCommand((int)Command.MONOSUM_OFF, Command.MONOSUM_OFF.ToString(), strDescription);
                    }
                    break;
                case RADIO_CHOICE.TOGGLE_MONOSUM:
                    strDescription = string.Format("NAME Toggle Mono Sum on {0}", listOutputs.SelectedItem);
                    command = new DriverCommand((int)Command.MONOSUM_TOGGLE, Command.MONOSUM_TOGGLE.ToString(), strDescription);
                    break;
                case RADIO_CHOICE.SET_AUDIOMODE:
                    // SelectedItem.ToString() needs a selected item; the driver constructor's
                    // SelectedIndex = 0 supplies one.
                    strDescription = string.Format("NAME Set Audio Mode on {0} to {1}", listOutputs.SelectedItem, comboBoxAudioModes.SelectedItem.ToString());
                    iFormIndex = comboBoxAudioModes.SelectedIndex;
                    // Maps by list position: 0 Bypass, 1 Tone Control, 2 Equalizer. Any other
                    // index leaves command null, and nothing is sent.
                    switch (iFormIndex)
                    {
                        case 0:
                            command = new DriverCommand((int)Command.SET_AUDIOMODE_BYPASS, Command.SET_AUDIOMODE_BYPASS.ToString(), strDescription);
                            break;
                        case 1:
                            command = new DriverCommand((int)Command.SET_AUDIOMODE_TONECONTROL, Command.SET_AUDIOMODE_TONECONTROL.ToString(), strDescription);
                            break;
                        case 2:
                            command = new DriverCommand((int)Command.SET_AUDIOMODE_EQ, Command.SET_AUDIOMODE_EQ.ToString(), strDescription);
                            break;
                        default:
                            break;
                    }
                    break;
                case RADIO_CHOICE.SET_EQPRESET:
                    strDescription = string.Format("NAME Set EQ Preset on {0} to {1}", listOutputs.SelectedItem, comboBoxEqPresets.SelectedItem.ToString());
                    command = new DriverCommand((int)Command.SET_EQPRESET, Command.SET_EQPRESET.ToString(), strDescription);

                    // The preset is resolved by name through the driver for the selected output,
                    // not by list position. OutputIndexChanged can replace the list for each
                    // output. When the designer's fixed string list is kept, INDEX carries the
                    // position instead.
                    iFormIndex = (comboBoxEqPresets.SelectedItem is EQPresetName_Index) ? m_driver.OrigIndex(this.listOutputs.SelectedIndex, comboBoxEqPresets.SelectedItem.ToString()) : comboBoxEqPresets.SelectedIndex;
                    // For example, with the designer list and "Jazz" selected, INDEX is 3.
                    command.AddStaticParameter("INDEX", "INTEGER", iFormIndex.ToString());
                    break;
            }

            // Every command gets OUTPUT last. It is the selected output's audio binding, or its
            // video binding when the audio lookup returns -1. For example, an output with no audio
            // binding and video binding 4 sends OUTPUT 4.
            if (command != null)
            {
                iIndex = m_driver.GetOutputAudioBinding(this.listOutputs.SelectedIndex);
                if (iIndex == -1)
                {
                    iIndex = m_driver.GetOutputVideoBinding(this.listOutputs.SelectedIndex);
                }
                command.AddStaticParameter("OUTPUT", "INTEGER", iIndex.ToString());
                Send(command);
            }
        }

        /// <summary>
        /// Handles a change of output: when the driver supports EQ presets, the preset list is
        /// replaced with the one for the new output. A null list keeps the previous entries.
        /// </summary>
        private void OutputIndexChanged(object sender, EventArgs e)
        {
            if (m_driver.HasEqPresetControl)
            {
                List<EQPresetName_Index> eqNames = m_driver.GetEqPresetNames(this.listOutputs.SelectedIndex);
                if (eqNames != null)
                {
                    comboBoxEqPresets.DataSource = eqNames;
                }
            }

            // Runs with or without EQ support. If it changes the index it also fires
            // comboBoxEqPresets_SelectedIndexChanged. The explicit UpdateSelection below then
            // re-emits the current command with the new OUTPUT.
            comboBoxEqPresets.SelectedIndex = 0;
            this.UpdateSelection();
        }

        /// <summary>
        /// Handles a change of input. Picking an input forces the SET_INPUT choice; if it was
        /// already current the setter would do nothing, so UpdateSelection is called directly to
        /// send the new input.
        /// </summary>
        private void InputIndexChanged(object sender, EventArgs e)
        {
            if (CurrentRadioChoice != RADIO_CHOICE.SET_INPUT)
                CurrentRadioChoice = RADIO_CHOICE.SET_INPUT;
            else
                UpdateSelection();

            // Enable the input gain control
            if (cmbInputs.SelectedIndex > 0)
            {
                // Gain is adjustable only for a real input and only if the driver allows it; index
                // 0 (Disconnect) or -1 disables the track bar and its label.
                InputGainTrackBar.Enabled = m_driver.UseInputGainControls;
                InputGain_DB_Label.Enabled = m_driver.UseInputGainControls;
            }
            else
            {
                InputGainTrackBar.Enabled = false;
                InputGain_DB_Label.Enabled = false;
            }

        }

        /// <summary>
        /// The direction is stored before ForceVolumeChoice so the command it triggers already uses
        /// it.
        /// </summary>
        private void VolumeUp_click(object sender, EventArgs e)
        {
            m_VolumeDirectionFlag = true;
            ForceVolumeChoice();
        }

        /// <summary>
        /// Mirror of VolumeUp_click with the decreasing direction.
        /// </summary>
        private void VolumeDown_click(object sender, EventArgs e)
        {
            m_VolumeDirectionFlag = false;
            ForceVolumeChoice();
        }

        /// <summary>
        /// Routes an arrow click into the volume group. If another choice is active, it reselects
        /// the group's last start, stop or pulse button through the setter, which sends. If a
        /// volume start, stop or pulse choice is already active, the setter would be a no-op, so it
        /// resends directly. For example, with Stop Volume selected, the Down arrow sets the flag
        /// false and emits STOP_VOL_DOWN.
        /// </summary>
        private void ForceVolumeChoice()
        {
            if ((CurrentRadioChoice != RADIO_CHOICE.START_VOLUME)
            && (CurrentRadioChoice != RADIO_CHOICE.STOP_VOLUME)
            && (CurrentRadioChoice != RADIO_CHOICE.PULSE_VOLUME))
                switch (m_VolumeChoiceState)
                {
                    case CHOICE_STATE.CHOICE_START:
                        CurrentRadioChoice = RADIO_CHOICE.START_VOLUME;
                        break;
                    case CHOICE_STATE.CHOICE_STOP:
                        CurrentRadioChoice = RADIO_CHOICE.STOP_VOLUME;
                        break;
                    case CHOICE_STATE.CHOICE_PULSE:
                        CurrentRadioChoice = RADIO_CHOICE.PULSE_VOLUME;
                        break;
                }
            else
                UpdateSelection();
        }

        /// <summary>
        /// The direction is stored before ForceBassChoice so the resulting command already uses it.
        /// </summary>
        private void BassUp_click(object sender, EventArgs e)
        {
            m_BassDirectionFlag = true;
            ForceBassChoice();
        }

        private void BassDown_click(object sender, EventArgs e)
        {
            m_BassDirectionFlag = false;
            ForceBassChoice();
        }

        /// <summary>
        /// Same routing as ForceVolumeChoice, for the bass start, stop and pulse choices.
        /// </summary>
        private void ForceBassChoice()
        {
            if ((CurrentRadioChoice != RADIO_CHOICE.START_BASS)
            && (CurrentRadioChoice != RADIO_CHOICE.STOP_BASS)
            && (CurrentRadioChoice != RADIO_CHOICE.PULSE_BASS))
                switch (m_BassChoiceState)
                {
                    case CHOICE_STATE.CHOICE_START:
                        CurrentRadioChoice = RADIO_CHOICE.START_BASS;
                        break;
                    case CHOICE_STATE.CHOICE_STOP:
                        CurrentRadioChoice = RADIO_CHOICE.STOP_BASS;
                        break;
                    case CHOICE_STATE.CHOICE_PULSE:
                        CurrentRadioChoice = RADIO_CHOICE.PULSE_BASS;
                        break;
                }
            else
                UpdateSelection();
        }

        /// <summary>
        /// The direction is stored before ForceTrebleChoice so the resulting command already uses
        /// it.
        /// </summary>
        private void TrebleUp_click(object sender, EventArgs e)
        {
            m_TrebleDirectionFlag = true;
            ForceTrebleChoice();
        }

        private void TrebleDown_click(object sender, EventArgs e)
        {
            m_TrebleDirectionFlag = false;
            ForceTrebleChoice();
        }

        /// <summary>
        /// Same routing as ForceVolumeChoice, for the treble start, stop and pulse choices.
        /// </summary>
        private void ForceTrebleChoice()
        {
            if ((CurrentRadioChoice != RADIO_CHOICE.START_TREBLE)
            && (CurrentRadioChoice != RADIO_CHOICE.STOP_TREBLE)
            && (CurrentRadioChoice != RADIO_CHOICE.PULSE_TREBLE))
                switch (m_TrebleChoiceState)
                {
                    case CHOICE_STATE.CHOICE_START:
                        CurrentRadioChoice = RADIO_CHOICE.START_TREBLE;
                        break;
                    case CHOICE_STATE.CHOICE_STOP:
                        CurrentRadioChoice = RADIO_CHOICE.STOP_TREBLE;
                        break;
                    case CHOICE_STATE.CHOICE_PULSE:
                        CurrentRadioChoice = RADIO_CHOICE.PULSE_TREBLE;
                        break;
                }
            else
                UpdateSelection();
        }

        /// <summary>
        /// The direction is stored before ForceBalanceChoice so the resulting command already uses
        /// it.
        /// </summary>
        private void BalanceUp_click(object sender, EventArgs e)
        {
            m_BalanceDirectionFlag = true;
            ForceBalanceChoice();
        }

        private void BalanceDown_click(object sender, EventArgs e)
        {
            m_BalanceDirectionFlag = false;
            ForceBalanceChoice();
        }

        /// <summary>
        /// Same routing as ForceVolumeChoice, for the balance start, stop and pulse choices.
        /// </summary>
        private void ForceBalanceChoice()
        {
            if ((CurrentRadioChoice != RADIO_CHOICE.START_BALANCE)
            && (CurrentRadioChoice != RADIO_CHOICE.STOP_BALANCE)
            && (CurrentRadioChoice != RADIO_CHOICE.PULSE_BALANCE))
                switch (m_BalanceChoiceState)
                {
                    case CHOICE_STATE.CHOICE_START:
                        CurrentRadioChoice = RADIO_CHOICE.START_BALANCE;
                        break;
                    case CHOICE_STATE.CHOICE_STOP:
                        CurrentRadioChoice = RADIO_CHOICE.STOP_BALANCE;
                        break;
                    case CHOICE_STATE.CHOICE_PULSE:
                        CurrentRadioChoice = RADIO_CHOICE.PULSE_BALANCE;
                        break;
                }
            else
                UpdateSelection();
        }

        /// <summary>
        /// Clicking the numeric box selects SET_VOLUME; later edits reach UpdateSelection through
        /// VolumeLevel_changed.
        /// </summary>
        private void VolumeLevel_click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_VOLUME;
        }

        private void BassLevel_click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_BASS;
        }

        private void TrebleLevel_click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_TREBLE;
        }

        private void BalanceLevel_click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_BALANCE;
        }

        /// <summary>
        /// Resends whatever choice is current, not necessarily SET_VOLUME. For example, with Start
        /// Bass selected, editing the volume re-emits the unchanged start-bass command.
        /// </summary>
        private void VolumeLevel_changed(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        private void BassLevel_changed(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        private void TrebleLevel_changed(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        private void BalanceLevel_changed(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        /// <summary>
        /// Only affects the output when SET_MUTE is current; otherwise it re-emits the current
        /// command unchanged.
        /// </summary>
        private void ComboMute_selectChanged(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        /// <summary>
        /// Runs on the Load event, after the constructor. Everything is skipped unless the driver
        /// reports initialization, which leaves both lists empty and no choice selected.
        /// </summary>
        private void LoadCommandsControl(object sender, EventArgs e)
        {
            if (m_driver.HasBeenInitialized)
            {
                listOutputs.ResetText();
                string str;
                // Output names that come back null are not added to the list.
                for (short i = 0; i < m_driver.OutputCount; i++)
                {
                    str = m_driver.GetOutputName(i);
                    if (str != null)
                        listOutputs.Items.Add(str);
                }
                if (m_driver.OutputCount > 0)
                {
                    // This raises OutputIndexChanged. The choice is still RADIO_CHOICE_INVALID at
                    // this point, so its UpdateSelection sends nothing.
                    listOutputs.SelectedIndex = 0;
                }
                else
                {
                    listOutputs.Enabled = false;
                    radioSetInput.Enabled = false;
                    radioStartVolume.Enabled = false;
                    radioStopVolume.Enabled = false;
                    radioPulseVolume.Enabled = false;
                    volumeUp.Enabled = false;
                    volumeDown.Enabled = false;
                }
                cmbInputs.ResetText();
                // Disconnect always occupies index 0, ahead of the driver's inputs; this is why
                // UpdateSelection subtracts 1 from cmbInputs.SelectedIndex.
                cmbInputs.Items.Add("Disconnect");
                for (short i = 0; i < m_driver.InputCount; i++)
                {
                    str = m_driver.GetInputName(i);
                    if (str != null)
                        cmbInputs.Items.Add(str);
                }
                if (m_driver.InputCount > 0)
                {
                    // Index 0 is Disconnect. This first selection raises InputIndexChanged, which
                    // sets SET_INPUT and emits a disconnect command for the selected output.
                    cmbInputs.SelectedIndex = 0;
                }
                else
                {
                    cmbInputs.Enabled = false;
                }

                // The designer fills three items, so this branch runs here. Selecting index 0
                // fires AVComboBox_SelectedIndexChanged, which re-emits the current command.
                if (AVComboBox.Items.Count > 0)
                {
                    AVComboBox.SelectedIndex = 0;
                    AVComboBox.Enabled = m_driver.SupportsVideoAndAudio;
                }
                else
                {
                    AVComboBox.Enabled = false;
                }

                // Only the set-volume controls are disabled here; the whole group is disabled
                // further down, and only when both volume styles are missing.
                if (!m_driver.HasDiscreteVolumeControl)
                {
                    radioSetVolume.Enabled = false;
                    lblSet.Enabled = false;
                    numericVolume.Enabled = false;
                }

                // Disables the start, stop and pulse controls, the arrows and their picture when
                // the driver has no up/down volume.
                if (!m_driver.HasUpDownVolumeControl)
                {
                    radioStartVolume.Enabled = false;
                    radioStopVolume.Enabled = false;
                    radioPulseVolume.Enabled = false;
                    lblStart.Enabled = false;
                    lblStop.Enabled = false;
                    lblPulse.Enabled = false;
                    pictureVol.Enabled = false;
                    volumeUp.Enabled = false;
                    volumeDown.Enabled = false;
                }

                if (!m_driver.HasDiscreteVolumeControl && !m_driver.HasUpDownVolumeControl)
                {
                    grpVolume.Enabled = false;
                }

                // The bass, treble, balance, loudness and mute blocks follow the same pattern:
                // disable each unsupported style, then the whole group when neither style is
                // supported.
                if (!m_driver.HasDiscreteBassControl)
                {
                    radioSetBass.Enabled = false;
                    lblBass.Enabled = false;
                    numericBass.Enabled = false;
                }

                if (!m_driver.HasUpDownBassControl)
                {
                    radioStartBass.Enabled = false;
                    radioStopBass.Enabled = false;
                    radioPulseBass.Enabled = false;
                    pictureBox2.Enabled = false;
                    BassUp.Enabled = false;
                    BassDown.Enabled = false;
                }

                if (!m_driver.HasDiscreteBassControl && !m_driver.HasUpDownBassControl)
                {
                    grpBass.Enabled = false;
                }

                if (!m_driver.HasDiscreteTrebleControl)
                {
                    radioSetTreble.Enabled = false;
                    lblTreble.Enabled = false;
                    numericTreble.Enabled = false;
                }

                if (!m_driver.HasUpDownTrebleControl)
                {
                    radioStartTreble.Enabled = false;
                    radioStopTreble.Enabled = false;
                    radioPulseTreble.Enabled = false;
                    pictureBox1.Enabled = false;
                    trebleUp.Enabled = false;
                    trebleDown.Enabled = false;
                }

                if (!m_driver.HasDiscreteTrebleControl && !m_driver.HasUpDownTrebleControl)
                {
                    grpTreble.Enabled = false;
                }

                if (!m_driver.HasDiscreteBalanceControl)
                {
                    radioSetBalance.Enabled = false;
                    lblBalance.Enabled = false;
                    numericBalance.Enabled = false;
                }

                if (!m_driver.HasUpDownBalanceControl)
                {
                    radioStartBalance.Enabled = false;
                    radioStopBalance.Enabled = false;
                    radioPulseBalance.Enabled = false;
                    pictureBox3.Enabled = false;
                    balanceUp.Enabled = false;
                    balanceDown.Enabled = false;
                }

                if (!m_driver.HasDiscreteBalanceControl && !m_driver.HasUpDownBalanceControl)
                {
                    grpBalance.Enabled = false;
                }

                if (!m_driver.HasDiscreteLoudnessControl)
                {
                    radioSetLoudness.Enabled = false;
                    lblLoudness.Enabled = false;
                    comboLoudness.Enabled = false;
                }

                if (!m_driver.HasToggleLoudnessControl)
                {
                    radioToggleLoudness.Enabled = false;
                    lblToggleLoudness.Enabled = false;
                }

                if (!m_driver.HasDiscreteLoudnessControl && !m_driver.HasToggleLoudnessControl)
                {
                    grpLoudness.Enabled = false;
                }

                if (!m_driver.HasDiscreteMuteControl)
                {
                    radioSetMute.Enabled = false;
                    lblSetMute.Enabled = false;
                    comboMute.Enabled = false;
                }
                if (!m_driver.HasToggleMuteControl)
                {
                    radioToggleMute.Enabled = false;
                    lblToggleMute.Enabled = false;
                }
                if (!m_driver.HasDiscreteMuteControl && !m_driver.HasToggleMuteControl)
                {
                    grpMuteBox.Enabled = false;
                }

                // If an input selection already fired InputIndexChanged, the choice is SET_INPUT
                // and this assignment does nothing.
                if (m_driver.OutputCount > 0)
                    this.CurrentRadioChoice = RADIO_CHOICE.SET_INPUT;

                // Configure the tone controls
                if (m_driver.UseDBToneValues)
                {
                    // With dB tone values, the step and range come from the driver. Otherwise bass
                    // and treble keep the NumericUpDown defaults of 0 to 100 in steps of 1.
                    numericBass.Increment = m_driver.DBSteps;
                    numericTreble.Increment = m_driver.DBSteps;
                    numericBass.Maximum = m_driver.ToneMaxiumum;
                    numericTreble.Maximum = m_driver.ToneMaxiumum;
                    numericBass.Minimum = m_driver.ToneMinimum;
                    numericTreble.Minimum = m_driver.ToneMinimum;
                }
            }
        }

        /// <summary>
        /// Shared click handler for every tagged C4Button; the Tag text is parsed into
        /// RADIO_CHOICE. The arrow buttons have no Tag and use their own handlers; senders that are
        /// not C4Buttons are ignored.
        /// </summary>
        private void RadioClick(object sender, EventArgs e)
        {
            if (sender is C4Button)
            {
                C4Button button = sender as C4Button;
                CurrentRadioChoice = (RADIO_CHOICE)Enum.Parse(typeof(RADIO_CHOICE), button.Tag.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Re-emits the current command. This matters for SET_INPUT, whose description and
        /// AUDIO/VIDEO parameters read this combo.
        /// </summary>
        private void AVComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        /// <summary>
        /// Only changes the output when SET_LOUDNESS is current; otherwise it re-emits the current
        /// command unchanged.
        /// </summary>
        private void comboLoudness_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        /// <summary>
        /// Only changes the output when SET_MONOSUM is current.
        /// </summary>
        private void comboBoxMonoSum_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        /// <summary>
        /// Only changes the output when SET_AUDIOMODE is current.
        /// </summary>
        private void comboBoxAudioModes_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        /// <summary>
        /// Also fires when OutputIndexChanged replaces the list or resets the index, so the current
        /// command is re-emitted then too.
        /// </summary>
        private void comboBoxEqPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }

        /// <summary>
        /// Only changes the output when SET_MAXVOL is current.
        /// </summary>
        private void numericUpDownMaxVol_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateSelection();
        }


        /// <summary>
        /// Clicking the box itself, not only changing its value, selects SET_MAXVOL.
        /// </summary>
        private void numericUpDownMaxVol_Click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_MAXVOL;
        }


        /// <summary>
        /// Clicking the combo selects SET_AUDIOMODE before any new item is picked.
        /// </summary>
        private void comboBoxAudioModes_Click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_AUDIOMODE;
        }

        /// <summary>
        /// Clicking the combo selects SET_EQPRESET; picking an item then resends through
        /// comboBoxEqPresets_SelectedIndexChanged.
        /// </summary>
        private void comboBoxEqPresets_Click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_EQPRESET;
        }

        private void comboBoxMonoSum_Click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_MONOSUM;
        }

        private void comboMute_Click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_MUTE;
        }

        private void comboLoudness_Click(object sender, EventArgs e)
        {
            this.CurrentRadioChoice = RADIO_CHOICE.SET_LOUDNESS;
        }

        /// <summary>
        /// Shows the gain in dB as steps divided by TickFrequency, formatted with the current
        /// culture, and selects SET_INPUTGAIN_LEVEL.
        /// </summary>
        private void InputGainTrackBar_Scroll(object sender, EventArgs e)
        {
            float value = InputGainTrackBar.Value;
            value = value / InputGainTrackBar.TickFrequency;

            this.InputGain_DB_Label.Text = value.ToString();

            this.CurrentRadioChoice = RADIO_CHOICE.SET_INPUTGAIN_LEVEL;
            // Needed for repeated scrolling: after the first scroll the choice is unchanged, so
            // the setter alone would not resend.
            this.UpdateSelection();
        }

        //Increase dropdown width for long item names in input list
        private void cmbInputs_DropDown(object sender, EventArgs e)
        {
            // Widens the combo by 100 pixels only while its list is open and keeps the original
            // height.
            Size newsize = new Size(m_cmbInputsOrigSize.Width + 100, m_cmbInputsOrigSize.Height);
            cmbInputs.Size = newsize;
        }

        //Restore original combobox size when closing input list dropdown
        private void cmbInputs_DropDownClosed(object sender, EventArgs e)
        {
            // Restores the size recorded in the constructor, so the combo returns to its designer
            // width.
            cmbInputs.Size = m_cmbInputsOrigSize;
        }
    }

}
