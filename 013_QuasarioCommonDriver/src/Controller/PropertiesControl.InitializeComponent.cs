namespace Quasario.Common.Driver.Controller
{
    partial class PropertiesControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
            this.m_zserverStatusTextBox = new System.Windows.Forms.TextBox();
            this.m_zserverLabel = new System.Windows.Forms.Label();
            this.m_videoLabel = new System.Windows.Forms.Label();
            this.m_palRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ntscRadioButton = new System.Windows.Forms.RadioButton();
            this.lb_FirmwareVersion = new System.Windows.Forms.Label();
            this.tb_FirmwareVersion = new System.Windows.Forms.TextBox();
            this.pn_FirmwareVersion = new System.Windows.Forms.Panel();
            this.checkBoxDisableFrontLED = new System.Windows.Forms.CheckBox();
            this.textBoxHdmiAudioNote = new System.Windows.Forms.TextBox();
            this.advancedAudioGroup = new System.Windows.Forms.GroupBox();
            this.audioDelayCombo = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.audioDelay = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDisableHdmiAudio = new System.Windows.Forms.CheckBox();
            this.pn_SDVideoMode = new System.Windows.Forms.Panel();
            this.pn_ZigbeeServer = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ZigbeeConfigurationLabel = new System.Windows.Forms.Label();
            this.m_zserverConfigLabel = new System.Windows.Forms.Label();
            this.m_zserverConfigTextBox = new System.Windows.Forms.TextBox();
            this.m_refreshStatusButton = new System.Windows.Forms.Button();
            this.m_zapStatusLabel = new System.Windows.Forms.Label();
            this.m_zapStatusTextBox = new System.Windows.Forms.TextBox();
            this.m_zapTypeLabel = new System.Windows.Forms.Label();
            this.m_zapTypeTextBox = new System.Windows.Forms.TextBox();
            this.m_controllerStatusTextBox = new System.Windows.Forms.TextBox();
            this.m_controllStatusLabel = new System.Windows.Forms.Label();
            this.pn_VideoResolutions = new System.Windows.Forms.Panel();
            this.bt_SetVideoResolution = new System.Windows.Forms.Button();
            this.cb_WhichVideoConnection = new System.Windows.Forms.ComboBox();
            this.lb_WhichMode = new System.Windows.Forms.Label();
            this.tb_CurrentResolution = new System.Windows.Forms.TextBox();
            this.lb_CurrentResolution = new System.Windows.Forms.Label();
            this.cb_VideoResolutions = new System.Windows.Forms.ComboBox();
            this.lb_VideoResolution = new System.Windows.Forms.Label();
            this.pn_SerialCrossOverSettings = new System.Windows.Forms.Panel();
            this.ck_SerialCrossOver1 = new System.Windows.Forms.CheckBox();
            this.ck_SerialCrossOver2 = new System.Windows.Forms.CheckBox();
            this.ck_SerialCrossOver3 = new System.Windows.Forms.CheckBox();
            this.ck_SerialCrossOver4 = new System.Windows.Forms.CheckBox();
            this.OutputgroupBox = new System.Windows.Forms.GroupBox();
            this.labelDirectMode = new System.Windows.Forms.Label();
            this.comboBoxDirectMode = new System.Windows.Forms.ComboBox();
            this.groupBoxAmpSelection = new System.Windows.Forms.GroupBox();
            this.MaxVolSet_button = new System.Windows.Forms.Button();
            this.MaxVolume_label = new System.Windows.Forms.Label();
            this.MaxVolume_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.labelCrossover = new System.Windows.Forms.Label();
            this.comboBoxCrossOver = new System.Windows.Forms.ComboBox();
            this.checkBoxMonoSum = new System.Windows.Forms.CheckBox();
            this.ResetSettingsButton = new System.Windows.Forms.Button();
            this.panelGroupBox = new System.Windows.Forms.Panel();
            this.radioButtonBypass = new System.Windows.Forms.RadioButton();
            this.radioButtonDspBypass = new System.Windows.Forms.RadioButton();
            this.radioButtonTestTone = new System.Windows.Forms.RadioButton();
            this.radioButtonEqualizer = new System.Windows.Forms.RadioButton();
            this.radioButtonToneControl = new System.Windows.Forms.RadioButton();
            this.groupBoxToneControl = new System.Windows.Forms.GroupBox();
            this.TreblegroupBox = new System.Windows.Forms.GroupBox();
            this.TrebleMaxLabel = new System.Windows.Forms.Label();
            this.TrebleEvenLabel = new System.Windows.Forms.Label();
            this.TrebleMinLabel = new System.Windows.Forms.Label();
            this.TrebletrackBar = new System.Windows.Forms.TrackBar();
            this.BassgroupBox = new System.Windows.Forms.GroupBox();
            this.BassMaxLabel = new System.Windows.Forms.Label();
            this.BassEvenLabel = new System.Windows.Forms.Label();
            this.BassMinLabel = new System.Windows.Forms.Label();
            this.BasstrackBar = new System.Windows.Forms.TrackBar();
            this.groupBoxEqualizer = new System.Windows.Forms.GroupBox();
            this.checkBoxEqMono = new System.Windows.Forms.CheckBox();
            this.buttonSaveCustom = new System.Windows.Forms.Button();
            this.panelEQSliders = new System.Windows.Forms.Panel();
            this.chkBand10 = new System.Windows.Forms.CheckBox();
            this.chkBand9 = new System.Windows.Forms.CheckBox();
            this.chkBand8 = new System.Windows.Forms.CheckBox();
            this.chkBand7 = new System.Windows.Forms.CheckBox();
            this.chkBand6 = new System.Windows.Forms.CheckBox();
            this.chkBand5 = new System.Windows.Forms.CheckBox();
            this.chkBand4 = new System.Windows.Forms.CheckBox();
            this.chkBand3 = new System.Windows.Forms.CheckBox();
            this.chkBand2 = new System.Windows.Forms.CheckBox();
            this.chkBand1 = new System.Windows.Forms.CheckBox();
            this.lblBandEnabled = new System.Windows.Forms.Label();
            this.labelQ = new System.Windows.Forms.Label();
            this.lblBand10 = new System.Windows.Forms.Label();
            this.lblBand9 = new System.Windows.Forms.Label();
            this.lblBand8 = new System.Windows.Forms.Label();
            this.lblBand7 = new System.Windows.Forms.Label();
            this.lblBand6 = new System.Windows.Forms.Label();
            this.lblBand5 = new System.Windows.Forms.Label();
            this.lblBand4 = new System.Windows.Forms.Label();
            this.lblBand3 = new System.Windows.Forms.Label();
            this.lblBand2 = new System.Windows.Forms.Label();
            this.lblBand1 = new System.Windows.Forms.Label();
            this.panel_eq10 = new System.Windows.Forms.Panel();
            this.textBoxEqQ10 = new System.Windows.Forms.TextBox();
            this.textBoxEq10 = new System.Windows.Forms.TextBox();
            this.label_eq10 = new System.Windows.Forms.Label();
            this.trackBar10 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq10 = new System.Windows.Forms.TextBox();
            this.panel_eq9 = new System.Windows.Forms.Panel();
            this.textBoxEqQ9 = new System.Windows.Forms.TextBox();
            this.textBoxEq9 = new System.Windows.Forms.TextBox();
            this.label_eq9 = new System.Windows.Forms.Label();
            this.trackBar9 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq9 = new System.Windows.Forms.TextBox();
            this.panel_eq8 = new System.Windows.Forms.Panel();
            this.textBoxEqQ8 = new System.Windows.Forms.TextBox();
            this.textBoxEq8 = new System.Windows.Forms.TextBox();
            this.label_eq8 = new System.Windows.Forms.Label();
            this.trackBar8 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq8 = new System.Windows.Forms.TextBox();
            this.panel_eq7 = new System.Windows.Forms.Panel();
            this.textBoxEqQ7 = new System.Windows.Forms.TextBox();
            this.textBoxEq7 = new System.Windows.Forms.TextBox();
            this.label_eq7 = new System.Windows.Forms.Label();
            this.trackBar7 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq7 = new System.Windows.Forms.TextBox();
            this.panel_eq6 = new System.Windows.Forms.Panel();
            this.textBoxEqQ6 = new System.Windows.Forms.TextBox();
            this.textBoxEq6 = new System.Windows.Forms.TextBox();
            this.label_eq6 = new System.Windows.Forms.Label();
            this.trackBar6 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq6 = new System.Windows.Forms.TextBox();
            this.panel_eq5 = new System.Windows.Forms.Panel();
            this.textBoxEqQ5 = new System.Windows.Forms.TextBox();
            this.textBoxEq5 = new System.Windows.Forms.TextBox();
            this.label_eq5 = new System.Windows.Forms.Label();
            this.trackBar5 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq5 = new System.Windows.Forms.TextBox();
            this.panel_eq4 = new System.Windows.Forms.Panel();
            this.textBoxEqQ4 = new System.Windows.Forms.TextBox();
            this.textBoxEq4 = new System.Windows.Forms.TextBox();
            this.label_eq4 = new System.Windows.Forms.Label();
            this.trackBar4 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq4 = new System.Windows.Forms.TextBox();
            this.panel_eq3 = new System.Windows.Forms.Panel();
            this.textBoxEqQ3 = new System.Windows.Forms.TextBox();
            this.textBoxEq3 = new System.Windows.Forms.TextBox();
            this.label_eq3 = new System.Windows.Forms.Label();
            this.trackBar3 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq3 = new System.Windows.Forms.TextBox();
            this.panel_eq2 = new System.Windows.Forms.Panel();
            this.textBoxEqQ2 = new System.Windows.Forms.TextBox();
            this.textBoxEq2 = new System.Windows.Forms.TextBox();
            this.label_eq2 = new System.Windows.Forms.Label();
            this.trackBar2 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq2 = new System.Windows.Forms.TextBox();
            this.panel_eq1 = new System.Windows.Forms.Panel();
            this.textBoxEqQ1 = new System.Windows.Forms.TextBox();
            this.textBoxEq1 = new System.Windows.Forms.TextBox();
            this.label_eq1 = new System.Windows.Forms.Label();
            this.trackBar1 = new Quasario.Common.Driver.Controller.MyTrackBar();
            this.textBoxEqFreq1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEqSelection = new System.Windows.Forms.ComboBox();
            this.BalancegroupBox = new System.Windows.Forms.GroupBox();
            this.labelBalanceRightVal = new System.Windows.Forms.Label();
            this.labelBalanceLeftVal = new System.Windows.Forms.Label();
            this.BalanceRightLabel = new System.Windows.Forms.Label();
            this.BalanceCenterLabel = new System.Windows.Forms.Label();
            this.BalanceLeftLabel = new System.Windows.Forms.Label();
            this.BalancetrackBar = new System.Windows.Forms.TrackBar();
            this.VolumegroupBox = new System.Windows.Forms.GroupBox();
            this.buttonMaxVolSet = new System.Windows.Forms.Button();
            this.labelMaxVol = new System.Windows.Forms.Label();
            this.upDownMaxVol = new System.Windows.Forms.NumericUpDown();
            this.LabelVolumeNotes = new System.Windows.Forms.Label();
            this.checkBoxOutputLoudness = new System.Windows.Forms.CheckBox();
            this.checkBoxMute = new System.Windows.Forms.CheckBox();
            this.Volumelabel = new System.Windows.Forms.Label();
            this.VolumetrackBar = new System.Windows.Forms.TrackBar();
            this.OutputComboBox = new System.Windows.Forms.ComboBox();
            this.sourceGroupbox = new System.Windows.Forms.GroupBox();
            this.labelInputMode = new System.Windows.Forms.Label();
            this.comboBoxInputMode = new System.Windows.Forms.ComboBox();
            this.InputGain_DB_Label = new System.Windows.Forms.Label();
            this.InputGainSetButton = new System.Windows.Forms.Button();
            this.InputGainTrackBar = new System.Windows.Forms.TrackBar();
            this.InputComboBox = new System.Windows.Forms.ComboBox();
            this.linkLabelDocumentation = new System.Windows.Forms.LinkLabel();
            this.textBox_productInfo = new System.Windows.Forms.TextBox();
            this.label_productInfo = new System.Windows.Forms.Label();
            this.label_serialNumber = new System.Windows.Forms.Label();
            this.tb_SerialNumber = new System.Windows.Forms.TextBox();
            this.label_macAddress = new System.Windows.Forms.Label();
            this.tb_macAddress = new System.Windows.Forms.TextBox();
            this.groupBoxTestToneGain = new System.Windows.Forms.GroupBox();
            this.testToneGainOutputsComboBox = new System.Windows.Forms.ComboBox();
            this.buttonSetTestToneGain = new System.Windows.Forms.Button();
            this.testToneGainUpDown = new System.Windows.Forms.NumericUpDown();
            this.labelTestToneGain = new System.Windows.Forms.Label();
            this.pn_FirmwareVersion.SuspendLayout();
            this.advancedAudioGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audioDelay)).BeginInit();
            this.pn_SDVideoMode.SuspendLayout();
            this.pn_ZigbeeServer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pn_VideoResolutions.SuspendLayout();
            this.pn_SerialCrossOverSettings.SuspendLayout();
            this.OutputgroupBox.SuspendLayout();
            this.groupBoxAmpSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxVolume_numericUpDown)).BeginInit();
            this.panelGroupBox.SuspendLayout();
            this.groupBoxToneControl.SuspendLayout();
            this.TreblegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrebletrackBar)).BeginInit();
            this.BassgroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BasstrackBar)).BeginInit();
            this.groupBoxEqualizer.SuspendLayout();
            this.panelEQSliders.SuspendLayout();
            this.panel_eq10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar10)).BeginInit();
            this.panel_eq9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar9)).BeginInit();
            this.panel_eq8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar8)).BeginInit();
            this.panel_eq7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar7)).BeginInit();
            this.panel_eq6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar6)).BeginInit();
            this.panel_eq5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar5)).BeginInit();
            this.panel_eq4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar4)).BeginInit();
            this.panel_eq3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).BeginInit();
            this.panel_eq2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            this.panel_eq1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.BalancegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BalancetrackBar)).BeginInit();
            this.VolumegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownMaxVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumetrackBar)).BeginInit();
            this.sourceGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).BeginInit();
            this.groupBoxTestToneGain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testToneGainUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_zserverStatusTextBox
            // 
            this.m_zserverStatusTextBox.Location = new System.Drawing.Point(162, 70);
            this.m_zserverStatusTextBox.Name = "m_zserverStatusTextBox";
            this.m_zserverStatusTextBox.ReadOnly = true;
            this.m_zserverStatusTextBox.Size = new System.Drawing.Size(85, 20);
            this.m_zserverStatusTextBox.TabIndex = 102;
            // 
            // m_zserverLabel
            // 
            this.m_zserverLabel.AutoSize = true;
            this.m_zserverLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_zserverLabel.Location = new System.Drawing.Point(42, 74);
            this.m_zserverLabel.Name = "m_zserverLabel";
            this.m_zserverLabel.Size = new System.Drawing.Size(110, 13);
            this.m_zserverLabel.TabIndex = 0;
            this.m_zserverLabel.Text = "Zigbee Server Status:";
            // 
            // m_videoLabel
            // 
            this.m_videoLabel.AutoSize = true;
            this.m_videoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_videoLabel.Location = new System.Drawing.Point(26, 10);
            this.m_videoLabel.Name = "m_videoLabel";
            this.m_videoLabel.Size = new System.Drawing.Size(85, 13);
            this.m_videoLabel.TabIndex = 0;
            this.m_videoLabel.Text = "SD Video Mode:";
            // 
            // m_palRadioButton
            // 
            this.m_palRadioButton.AutoSize = true;
            this.m_palRadioButton.Location = new System.Drawing.Point(117, 31);
            this.m_palRadioButton.Name = "m_palRadioButton";
            this.m_palRadioButton.Size = new System.Drawing.Size(275, 17);
            this.m_palRadioButton.TabIndex = 111;
            this.m_palRadioButton.Text = "PAL (Europe, Africa, Australia, South America, China)";
            this.m_palRadioButton.UseVisualStyleBackColor = true;
            this.m_palRadioButton.Click += new System.EventHandler(this.m_palRadioButton_Click);
            // 
            // m_ntscRadioButton
            // 
            this.m_ntscRadioButton.AutoSize = true;
            this.m_ntscRadioButton.Location = new System.Drawing.Point(117, 8);
            this.m_ntscRadioButton.Name = "m_ntscRadioButton";
            this.m_ntscRadioButton.Size = new System.Drawing.Size(236, 17);
            this.m_ntscRadioButton.TabIndex = 110;
            this.m_ntscRadioButton.Text = "NTSC (US, Canada, Central America, Japan)";
            this.m_ntscRadioButton.UseVisualStyleBackColor = true;
            this.m_ntscRadioButton.Click += new System.EventHandler(this.m_ntscRadioButton_Click);
            // 
            // lb_FirmwareVersion
            // 
            this.lb_FirmwareVersion.AutoSize = true;
            this.lb_FirmwareVersion.Location = new System.Drawing.Point(2, 18);
            this.lb_FirmwareVersion.Name = "lb_FirmwareVersion";
            this.lb_FirmwareVersion.Size = new System.Drawing.Size(109, 13);
            this.lb_FirmwareVersion.TabIndex = 0;
            this.lb_FirmwareVersion.Text = "I/O Firmware Version:";
            // 
            // tb_FirmwareVersion
            // 
            this.tb_FirmwareVersion.Location = new System.Drawing.Point(117, 15);
            this.tb_FirmwareVersion.Name = "tb_FirmwareVersion";
            this.tb_FirmwareVersion.ReadOnly = true;
            this.tb_FirmwareVersion.Size = new System.Drawing.Size(91, 20);
            this.tb_FirmwareVersion.TabIndex = 151;
            this.tb_FirmwareVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pn_FirmwareVersion
            // 
            this.pn_FirmwareVersion.Controls.Add(this.checkBoxDisableFrontLED);
            this.pn_FirmwareVersion.Controls.Add(this.textBoxHdmiAudioNote);
            this.pn_FirmwareVersion.Controls.Add(this.advancedAudioGroup);
            this.pn_FirmwareVersion.Controls.Add(this.checkBoxDisableHdmiAudio);
            this.pn_FirmwareVersion.Controls.Add(this.lb_FirmwareVersion);
            this.pn_FirmwareVersion.Controls.Add(this.tb_FirmwareVersion);
            this.pn_FirmwareVersion.Location = new System.Drawing.Point(1, 486);
            this.pn_FirmwareVersion.Name = "pn_FirmwareVersion";
            this.pn_FirmwareVersion.Size = new System.Drawing.Size(691, 116);
            this.pn_FirmwareVersion.TabIndex = 150;
            // 
            // checkBoxDisableFrontLED
            // 
            this.checkBoxDisableFrontLED.AutoSize = true;
            this.checkBoxDisableFrontLED.Location = new System.Drawing.Point(13, 60);
            this.checkBoxDisableFrontLED.Name = "checkBoxDisableFrontLED";
            this.checkBoxDisableFrontLED.Size = new System.Drawing.Size(145, 17);
            this.checkBoxDisableFrontLED.TabIndex = 156;
            this.checkBoxDisableFrontLED.Text = "Disable Front Status LED";
            this.checkBoxDisableFrontLED.UseVisualStyleBackColor = true;
            this.checkBoxDisableFrontLED.Visible = false;
            this.checkBoxDisableFrontLED.Click += new System.EventHandler(this.checkBoxDisableFrontLED_Click);
            // 
            // textBoxHdmiAudioNote
            // 
            this.textBoxHdmiAudioNote.Location = new System.Drawing.Point(447, 5);
            this.textBoxHdmiAudioNote.Multiline = true;
            this.textBoxHdmiAudioNote.Name = "textBoxHdmiAudioNote";
            this.textBoxHdmiAudioNote.ReadOnly = true;
            this.textBoxHdmiAudioNote.Size = new System.Drawing.Size(231, 87);
            this.textBoxHdmiAudioNote.TabIndex = 155;
            this.textBoxHdmiAudioNote.Text = resources.GetString("textBoxHdmiAudioNote.Text");
            // 
            // advancedAudioGroup
            // 
            this.advancedAudioGroup.Controls.Add(this.audioDelayCombo);
            this.advancedAudioGroup.Controls.Add(this.label17);
            this.advancedAudioGroup.Controls.Add(this.audioDelay);
            this.advancedAudioGroup.Location = new System.Drawing.Point(213, 6);
            this.advancedAudioGroup.Name = "advancedAudioGroup";
            this.advancedAudioGroup.Size = new System.Drawing.Size(228, 66);
            this.advancedAudioGroup.TabIndex = 153;
            this.advancedAudioGroup.TabStop = false;
            this.advancedAudioGroup.Text = "Advanced Audio: Custom Delay";
            // 
            // audioDelayCombo
            // 
            this.audioDelayCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.audioDelayCombo.FormattingEnabled = true;
            this.audioDelayCombo.Location = new System.Drawing.Point(6, 19);
            this.audioDelayCombo.Name = "audioDelayCombo";
            this.audioDelayCombo.Size = new System.Drawing.Size(133, 21);
            this.audioDelayCombo.TabIndex = 154;
            this.audioDelayCombo.SelectedIndexChanged += new System.EventHandler(this.audioDelayCombo_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(199, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(20, 13);
            this.label17.TabIndex = 29;
            this.label17.Text = "ms";
            // 
            // audioDelay
            // 
            this.audioDelay.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.audioDelay.Location = new System.Drawing.Point(148, 20);
            this.audioDelay.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.audioDelay.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            -2147483648});
            this.audioDelay.Name = "audioDelay";
            this.audioDelay.Size = new System.Drawing.Size(48, 20);
            this.audioDelay.TabIndex = 155;  
            this.audioDelay.ValueChanged += new System.EventHandler(this.audioDelay_ValueChanged);
            // 
            // checkBoxDisableHdmiAudio
            // 
            this.checkBoxDisableHdmiAudio.AutoSize = true;
            this.checkBoxDisableHdmiAudio.Location = new System.Drawing.Point(13, 50);
            this.checkBoxDisableHdmiAudio.Name = "checkBoxDisableHdmiAudio";
            this.checkBoxDisableHdmiAudio.Size = new System.Drawing.Size(122, 17);
            this.checkBoxDisableHdmiAudio.TabIndex = 152;
            this.checkBoxDisableHdmiAudio.Text = "Disable HDMI Audio";
            this.checkBoxDisableHdmiAudio.UseVisualStyleBackColor = true;
            this.checkBoxDisableHdmiAudio.Click += new System.EventHandler(this.checkBoxDisableHdmiAudio_Click);
            // 
            // pn_SDVideoMode
            // 
            this.pn_SDVideoMode.Controls.Add(this.m_ntscRadioButton);
            this.pn_SDVideoMode.Controls.Add(this.m_videoLabel);
            this.pn_SDVideoMode.Controls.Add(this.m_palRadioButton);
            this.pn_SDVideoMode.Location = new System.Drawing.Point(1, 205);
            this.pn_SDVideoMode.Name = "pn_SDVideoMode";
            this.pn_SDVideoMode.Size = new System.Drawing.Size(694, 56);
            this.pn_SDVideoMode.TabIndex = 23;
            // 
            // pn_ZigbeeServer
            // 
            this.pn_ZigbeeServer.Controls.Add(this.groupBox1);
            this.pn_ZigbeeServer.Controls.Add(this.m_zserverConfigLabel);
            this.pn_ZigbeeServer.Controls.Add(this.m_zserverConfigTextBox);
            this.pn_ZigbeeServer.Controls.Add(this.m_refreshStatusButton);
            this.pn_ZigbeeServer.Controls.Add(this.m_zapStatusLabel);
            this.pn_ZigbeeServer.Controls.Add(this.m_zapStatusTextBox);
            this.pn_ZigbeeServer.Controls.Add(this.m_zapTypeLabel);
            this.pn_ZigbeeServer.Controls.Add(this.m_zapTypeTextBox);
            this.pn_ZigbeeServer.Controls.Add(this.m_controllerStatusTextBox);
            this.pn_ZigbeeServer.Controls.Add(this.m_controllStatusLabel);
            this.pn_ZigbeeServer.Controls.Add(this.m_zserverLabel);
            this.pn_ZigbeeServer.Controls.Add(this.m_zserverStatusTextBox);
            this.pn_ZigbeeServer.Location = new System.Drawing.Point(1, 48);
            this.pn_ZigbeeServer.Name = "pn_ZigbeeServer";
            this.pn_ZigbeeServer.Size = new System.Drawing.Size(694, 158);
            this.pn_ZigbeeServer.TabIndex = 24;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ZigbeeConfigurationLabel);
            this.groupBox1.Location = new System.Drawing.Point(258, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(409, 136);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Information: ";
            // 
            // ZigbeeConfigurationLabel
            // 
            this.ZigbeeConfigurationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ZigbeeConfigurationLabel.Location = new System.Drawing.Point(7, 16);
            this.ZigbeeConfigurationLabel.Name = "ZigbeeConfigurationLabel";
            this.ZigbeeConfigurationLabel.Size = new System.Drawing.Size(396, 113);
            this.ZigbeeConfigurationLabel.TabIndex = 0;
            // 
            // m_zserverConfigLabel
            // 
            this.m_zserverConfigLabel.AutoSize = true;
            this.m_zserverConfigLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_zserverConfigLabel.Location = new System.Drawing.Point(10, 45);
            this.m_zserverConfigLabel.Name = "m_zserverConfigLabel";
            this.m_zserverConfigLabel.Size = new System.Drawing.Size(142, 13);
            this.m_zserverConfigLabel.TabIndex = 0;
            this.m_zserverConfigLabel.Text = "Zigbee Server Configuration:";
            // 
            // m_zserverConfigTextBox
            // 
            this.m_zserverConfigTextBox.Location = new System.Drawing.Point(162, 41);
            this.m_zserverConfigTextBox.Name = "m_zserverConfigTextBox";
            this.m_zserverConfigTextBox.ReadOnly = true;
            this.m_zserverConfigTextBox.Size = new System.Drawing.Size(85, 20);
            this.m_zserverConfigTextBox.TabIndex = 101;
            // 
            // m_refreshStatusButton
            // 
            this.m_refreshStatusButton.Location = new System.Drawing.Point(290, 44);
            this.m_refreshStatusButton.Name = "m_refreshStatusButton";
            this.m_refreshStatusButton.Size = new System.Drawing.Size(107, 23);
            this.m_refreshStatusButton.TabIndex = 22;
            this.m_refreshStatusButton.Text = "Refresh Status";
            this.m_refreshStatusButton.UseVisualStyleBackColor = true;
            this.m_refreshStatusButton.Click += new System.EventHandler(this.m_refreshStatusButton_Click);
            // 
            // m_zapStatusLabel
            // 
            this.m_zapStatusLabel.AutoSize = true;
            this.m_zapStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_zapStatusLabel.Location = new System.Drawing.Point(90, 132);
            this.m_zapStatusLabel.Name = "m_zapStatusLabel";
            this.m_zapStatusLabel.Size = new System.Drawing.Size(64, 13);
            this.m_zapStatusLabel.TabIndex = 0;
            this.m_zapStatusLabel.Text = "ZAP Status:";
            // 
            // m_zapStatusTextBox
            // 
            this.m_zapStatusTextBox.Location = new System.Drawing.Point(162, 128);
            this.m_zapStatusTextBox.Name = "m_zapStatusTextBox";
            this.m_zapStatusTextBox.ReadOnly = true;
            this.m_zapStatusTextBox.Size = new System.Drawing.Size(85, 20);
            this.m_zapStatusTextBox.TabIndex = 104;
            // 
            // m_zapTypeLabel
            // 
            this.m_zapTypeLabel.AutoSize = true;
            this.m_zapTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_zapTypeLabel.Location = new System.Drawing.Point(31, 103);
            this.m_zapTypeLabel.Name = "m_zapTypeLabel";
            this.m_zapTypeLabel.Size = new System.Drawing.Size(123, 13);
            this.m_zapTypeLabel.TabIndex = 0;
            this.m_zapTypeLabel.Text = "ZAP Configuration Type:";
            // 
            // m_zapTypeTextBox
            // 
            this.m_zapTypeTextBox.Location = new System.Drawing.Point(162, 99);
            this.m_zapTypeTextBox.Name = "m_zapTypeTextBox";
            this.m_zapTypeTextBox.ReadOnly = true;
            this.m_zapTypeTextBox.Size = new System.Drawing.Size(85, 20);
            this.m_zapTypeTextBox.TabIndex = 103;
            // 
            // m_controllerStatusTextBox
            // 
            this.m_controllerStatusTextBox.Location = new System.Drawing.Point(162, 12);
            this.m_controllerStatusTextBox.Name = "m_controllerStatusTextBox";
            this.m_controllerStatusTextBox.ReadOnly = true;
            this.m_controllerStatusTextBox.Size = new System.Drawing.Size(85, 20);
            this.m_controllerStatusTextBox.TabIndex = 100;
            // 
            // m_controllStatusLabel
            // 
            this.m_controllStatusLabel.AutoSize = true;
            this.m_controllStatusLabel.Location = new System.Drawing.Point(65, 16);
            this.m_controllStatusLabel.Name = "m_controllStatusLabel";
            this.m_controllStatusLabel.Size = new System.Drawing.Size(87, 13);
            this.m_controllStatusLabel.TabIndex = 0;
            this.m_controllStatusLabel.Text = "Controller Status:";
            // 
            // pn_VideoResolutions
            // 
            this.pn_VideoResolutions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_VideoResolutions.Controls.Add(this.bt_SetVideoResolution);
            this.pn_VideoResolutions.Controls.Add(this.cb_WhichVideoConnection);
            this.pn_VideoResolutions.Controls.Add(this.lb_WhichMode);
            this.pn_VideoResolutions.Controls.Add(this.tb_CurrentResolution);
            this.pn_VideoResolutions.Controls.Add(this.lb_CurrentResolution);
            this.pn_VideoResolutions.Controls.Add(this.cb_VideoResolutions);
            this.pn_VideoResolutions.Controls.Add(this.lb_VideoResolution);
            this.pn_VideoResolutions.Location = new System.Drawing.Point(1, 263);
            this.pn_VideoResolutions.Name = "pn_VideoResolutions";
            this.pn_VideoResolutions.Size = new System.Drawing.Size(450, 109);
            this.pn_VideoResolutions.TabIndex = 120;
            // 
            // bt_SetVideoResolution
            // 
            this.bt_SetVideoResolution.Location = new System.Drawing.Point(332, 12);
            this.bt_SetVideoResolution.Name = "bt_SetVideoResolution";
            this.bt_SetVideoResolution.Size = new System.Drawing.Size(101, 23);
            this.bt_SetVideoResolution.TabIndex = 122;
            this.bt_SetVideoResolution.Text = "Set Resolution";
            this.bt_SetVideoResolution.UseVisualStyleBackColor = true;
            this.bt_SetVideoResolution.Click += new System.EventHandler(this.bt_SetVideoResolution_Click);
            // 
            // cb_WhichVideoConnection
            // 
            this.cb_WhichVideoConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_WhichVideoConnection.FormattingEnabled = true;
            this.cb_WhichVideoConnection.Location = new System.Drawing.Point(117, 14);
            this.cb_WhichVideoConnection.Name = "cb_WhichVideoConnection";
            this.cb_WhichVideoConnection.Size = new System.Drawing.Size(170, 21);
            this.cb_WhichVideoConnection.TabIndex = 121;
            this.cb_WhichVideoConnection.SelectedValueChanged += new System.EventHandler(this.cb_WhichVideoConnection_SelectedValueChanged);
            // 
            // lb_WhichMode
            // 
            this.lb_WhichMode.AutoSize = true;
            this.lb_WhichMode.Location = new System.Drawing.Point(6, 17);
            this.lb_WhichMode.Name = "lb_WhichMode";
            this.lb_WhichMode.Size = new System.Drawing.Size(112, 13);
            this.lb_WhichMode.TabIndex = 0;
            this.lb_WhichMode.Text = "For Video Connection:";
            // 
            // tb_CurrentResolution
            // 
            this.tb_CurrentResolution.Location = new System.Drawing.Point(117, 77);
            this.tb_CurrentResolution.Name = "tb_CurrentResolution";
            this.tb_CurrentResolution.ReadOnly = true;
            this.tb_CurrentResolution.Size = new System.Drawing.Size(316, 20);
            this.tb_CurrentResolution.TabIndex = 124;
            // 
            // lb_CurrentResolution
            // 
            this.lb_CurrentResolution.AutoSize = true;
            this.lb_CurrentResolution.Location = new System.Drawing.Point(6, 80);
            this.lb_CurrentResolution.Name = "lb_CurrentResolution";
            this.lb_CurrentResolution.Size = new System.Drawing.Size(97, 13);
            this.lb_CurrentResolution.TabIndex = 0;
            this.lb_CurrentResolution.Text = "Current Resolution:";
            // 
            // cb_VideoResolutions
            // 
            this.cb_VideoResolutions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_VideoResolutions.FormattingEnabled = true;
            this.cb_VideoResolutions.Location = new System.Drawing.Point(117, 43);
            this.cb_VideoResolutions.Name = "cb_VideoResolutions";
            this.cb_VideoResolutions.Size = new System.Drawing.Size(316, 21);
            this.cb_VideoResolutions.TabIndex = 123;
            // 
            // lb_VideoResolution
            // 
            this.lb_VideoResolution.AutoSize = true;
            this.lb_VideoResolution.Location = new System.Drawing.Point(6, 47);
            this.lb_VideoResolution.Name = "lb_VideoResolution";
            this.lb_VideoResolution.Size = new System.Drawing.Size(95, 13);
            this.lb_VideoResolution.TabIndex = 0;
            this.lb_VideoResolution.Text = "Video Resolutions:";
            // 
            // pn_SerialCrossOverSettings
            // 
            this.pn_SerialCrossOverSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_SerialCrossOverSettings.Controls.Add(this.ck_SerialCrossOver1);
            this.pn_SerialCrossOverSettings.Controls.Add(this.ck_SerialCrossOver2);
            this.pn_SerialCrossOverSettings.Controls.Add(this.ck_SerialCrossOver3);
            this.pn_SerialCrossOverSettings.Controls.Add(this.ck_SerialCrossOver4);
            this.pn_SerialCrossOverSettings.Location = new System.Drawing.Point(1, 372);
            this.pn_SerialCrossOverSettings.Name = "pn_SerialCrossOverSettings";
            this.pn_SerialCrossOverSettings.Size = new System.Drawing.Size(450, 129);
            this.pn_SerialCrossOverSettings.TabIndex = 130;
            // 
            // ck_SerialCrossOver1
            // 
            this.ck_SerialCrossOver1.Location = new System.Drawing.Point(12, 5);
            this.ck_SerialCrossOver1.Name = "ck_SerialCrossOver1";
            this.ck_SerialCrossOver1.Size = new System.Drawing.Size(400, 24);
            this.ck_SerialCrossOver1.TabIndex = 131;
            this.ck_SerialCrossOver1.Text = "Enable Null-Modem Serial Port 1";
            this.ck_SerialCrossOver1.CheckedChanged += new System.EventHandler(this.ck_SerialCrossOver1_CheckedChanged);
            // 
            // ck_SerialCrossOver2
            // 
            this.ck_SerialCrossOver2.Location = new System.Drawing.Point(12, 35);
            this.ck_SerialCrossOver2.Name = "ck_SerialCrossOver2";
            this.ck_SerialCrossOver2.Size = new System.Drawing.Size(400, 24);
            this.ck_SerialCrossOver2.TabIndex = 132;
            this.ck_SerialCrossOver2.Text = "Enable Null-Modem Serial Port 2";
            this.ck_SerialCrossOver2.CheckedChanged += new System.EventHandler(this.ck_SerialCrossOver2_CheckedChanged);
            // 
            // ck_SerialCrossOver3
            // 
            this.ck_SerialCrossOver3.Location = new System.Drawing.Point(12, 65);
            this.ck_SerialCrossOver3.Name = "ck_SerialCrossOver3";
            this.ck_SerialCrossOver3.Size = new System.Drawing.Size(400, 24);
            this.ck_SerialCrossOver3.TabIndex = 133;
            this.ck_SerialCrossOver3.Text = "Enable Null-Modem Serial Port 3";
            this.ck_SerialCrossOver3.CheckedChanged += new System.EventHandler(this.ck_SerialCrossOver3_CheckedChanged);
            // 
            // ck_SerialCrossOver4
            // 
            this.ck_SerialCrossOver4.Location = new System.Drawing.Point(12, 95);
            this.ck_SerialCrossOver4.Name = "ck_SerialCrossOver4";
            this.ck_SerialCrossOver4.Size = new System.Drawing.Size(400, 24);
            this.ck_SerialCrossOver4.TabIndex = 134;
            this.ck_SerialCrossOver4.Text = "Enable Null-Modem Serial Port 4";
            this.ck_SerialCrossOver4.CheckedChanged += new System.EventHandler(this.ck_SerialCrossOver4_CheckedChanged);
            // 
            // OutputgroupBox
            // 
            this.OutputgroupBox.Controls.Add(this.labelDirectMode);
            this.OutputgroupBox.Controls.Add(this.comboBoxDirectMode);
            this.OutputgroupBox.Controls.Add(this.groupBoxAmpSelection);
            this.OutputgroupBox.Controls.Add(this.ResetSettingsButton);
            this.OutputgroupBox.Controls.Add(this.panelGroupBox);
            this.OutputgroupBox.Controls.Add(this.groupBoxToneControl);
            this.OutputgroupBox.Controls.Add(this.groupBoxEqualizer);
            this.OutputgroupBox.Controls.Add(this.BalancegroupBox);
            this.OutputgroupBox.Controls.Add(this.VolumegroupBox);
            this.OutputgroupBox.Controls.Add(this.OutputComboBox);
            this.OutputgroupBox.Location = new System.Drawing.Point(1, 717);
            this.OutputgroupBox.Name = "OutputgroupBox";
            this.OutputgroupBox.Size = new System.Drawing.Size(702, 640);
            this.OutputgroupBox.TabIndex = 170;
            this.OutputgroupBox.TabStop = false;
            this.OutputgroupBox.Text = "Output Controls";
            // 
            // labelDirectMode
            // 
            this.labelDirectMode.AutoSize = true;
            this.labelDirectMode.Location = new System.Drawing.Point(377, 167);
            this.labelDirectMode.Name = "labelDirectMode";
            this.labelDirectMode.Size = new System.Drawing.Size(68, 13);
            this.labelDirectMode.TabIndex = 238;
            this.labelDirectMode.Text = "Direct Mode:";
            this.labelDirectMode.Visible = false;
            // 
            // comboBoxDirectMode
            // 
            this.comboBoxDirectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDirectMode.FormattingEnabled = true;
            this.comboBoxDirectMode.Location = new System.Drawing.Point(453, 162);
            this.comboBoxDirectMode.Name = "comboBoxDirectMode";
            this.comboBoxDirectMode.Size = new System.Drawing.Size(225, 21);
            this.comboBoxDirectMode.TabIndex = 237;
            this.comboBoxDirectMode.Visible = false;
            this.comboBoxDirectMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxDirectMode_SelectedIndexChanged);
            // 
            // groupBoxAmpSelection
            // 
            this.groupBoxAmpSelection.Controls.Add(this.MaxVolSet_button);
            this.groupBoxAmpSelection.Controls.Add(this.MaxVolume_label);
            this.groupBoxAmpSelection.Controls.Add(this.MaxVolume_numericUpDown);
            this.groupBoxAmpSelection.Controls.Add(this.labelCrossover);
            this.groupBoxAmpSelection.Controls.Add(this.comboBoxCrossOver);
            this.groupBoxAmpSelection.Controls.Add(this.checkBoxMonoSum);
            this.groupBoxAmpSelection.Location = new System.Drawing.Point(374, 152);
            this.groupBoxAmpSelection.Name = "groupBoxAmpSelection";
            this.groupBoxAmpSelection.Size = new System.Drawing.Size(215, 123);
            this.groupBoxAmpSelection.TabIndex = 220;
            this.groupBoxAmpSelection.TabStop = false;
            this.groupBoxAmpSelection.Text = "Amp Properties";
            // 
            // MaxVolSet_button
            // 
            this.MaxVolSet_button.Location = new System.Drawing.Point(160, 19);
            this.MaxVolSet_button.Name = "MaxVolSet_button";
            this.MaxVolSet_button.Size = new System.Drawing.Size(40, 20);
            this.MaxVolSet_button.TabIndex = 244;
            this.MaxVolSet_button.Text = "Set";
            this.MaxVolSet_button.Click += new System.EventHandler(this.MaxVolSet_button_Click);
            // 
            // MaxVolume_label
            // 
            this.MaxVolume_label.Location = new System.Drawing.Point(8, 21);
            this.MaxVolume_label.Name = "MaxVolume_label";
            this.MaxVolume_label.Size = new System.Drawing.Size(96, 16);
            this.MaxVolume_label.TabIndex = 242;
            this.MaxVolume_label.Text = "Maximum Volume";
            // 
            // MaxVolume_numericUpDown
            // 
            this.MaxVolume_numericUpDown.Location = new System.Drawing.Point(104, 19);
            this.MaxVolume_numericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.MaxVolume_numericUpDown.Name = "MaxVolume_numericUpDown";
            this.MaxVolume_numericUpDown.Size = new System.Drawing.Size(56, 20);
            this.MaxVolume_numericUpDown.TabIndex = 243;
            this.MaxVolume_numericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // labelCrossover
            // 
            this.labelCrossover.AutoSize = true;
            this.labelCrossover.Location = new System.Drawing.Point(8, 81);
            this.labelCrossover.Name = "labelCrossover";
            this.labelCrossover.Size = new System.Drawing.Size(59, 13);
            this.labelCrossover.TabIndex = 0;
            this.labelCrossover.Text = "Cross Over";
            // 
            // comboBoxCrossOver
            // 
            this.comboBoxCrossOver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCrossOver.FormattingEnabled = true;
            this.comboBoxCrossOver.Items.AddRange(new object[] {
            "-- OFF --",
            "80",
            "90",
            "100",
            "110",
            "125",
            "140"});
            this.comboBoxCrossOver.Location = new System.Drawing.Point(79, 77);
            this.comboBoxCrossOver.Name = "comboBoxCrossOver";
            this.comboBoxCrossOver.Size = new System.Drawing.Size(121, 21);
            this.comboBoxCrossOver.TabIndex = 5;
            this.comboBoxCrossOver.SelectedIndexChanged += new System.EventHandler(this.comboBoxCrossOver_SelectedIndexChanged);
            // 
            // checkBoxMonoSum
            // 
            this.checkBoxMonoSum.AutoSize = true;
            this.checkBoxMonoSum.Location = new System.Drawing.Point(11, 50);
            this.checkBoxMonoSum.Name = "checkBoxMonoSum";
            this.checkBoxMonoSum.Size = new System.Drawing.Size(102, 17);
            this.checkBoxMonoSum.TabIndex = 3;
            this.checkBoxMonoSum.Text = "Mono Summing ";
            this.checkBoxMonoSum.UseVisualStyleBackColor = true;
            this.checkBoxMonoSum.CheckedChanged += new System.EventHandler(this.checkBoxMonoSum_CheckedChanged);
            // 
            // ResetSettingsButton
            // 
            this.ResetSettingsButton.Location = new System.Drawing.Point(534, 69);
            this.ResetSettingsButton.Name = "ResetSettingsButton";
            this.ResetSettingsButton.Size = new System.Drawing.Size(91, 23);
            this.ResetSettingsButton.TabIndex = 231;
            this.ResetSettingsButton.Text = "Reset Settings";
            this.ResetSettingsButton.UseVisualStyleBackColor = true;
            this.ResetSettingsButton.Click += new System.EventHandler(this.ResetSettingsButton_Click);
            // 
            // panelGroupBox
            // 
            this.panelGroupBox.Controls.Add(this.radioButtonBypass);
            this.panelGroupBox.Controls.Add(this.radioButtonDspBypass);
            this.panelGroupBox.Controls.Add(this.radioButtonTestTone);
            this.panelGroupBox.Controls.Add(this.radioButtonEqualizer);
            this.panelGroupBox.Controls.Add(this.radioButtonToneControl);
            this.panelGroupBox.Location = new System.Drawing.Point(155, 19);
            this.panelGroupBox.Name = "panelGroupBox";
            this.panelGroupBox.Size = new System.Drawing.Size(542, 37);
            this.panelGroupBox.TabIndex = 181;
            // 
            // radioButtonBypass
            // 
            this.radioButtonBypass.AutoSize = true;
            this.radioButtonBypass.Location = new System.Drawing.Point(5, 10);
            this.radioButtonBypass.Name = "radioButtonBypass";
            this.radioButtonBypass.Size = new System.Drawing.Size(107, 17);
            this.radioButtonBypass.TabIndex = 182;
            this.radioButtonBypass.TabStop = true;
            this.radioButtonBypass.Text = "Bypass (DSP Off)";
            this.radioButtonBypass.UseVisualStyleBackColor = true;
            this.radioButtonBypass.CheckedChanged += new System.EventHandler(this.radioButtonBypass_CheckedChanged);
            // 
            // radioButtonDspBypass
            // 
            this.radioButtonDspBypass.AutoSize = true;
            this.radioButtonDspBypass.Location = new System.Drawing.Point(359, 10);
            this.radioButtonDspBypass.Name = "radioButtonDspBypass";
            this.radioButtonDspBypass.Size = new System.Drawing.Size(176, 17);
            this.radioButtonDspBypass.TabIndex = 186;
            this.radioButtonDspBypass.TabStop = true;
            this.radioButtonDspBypass.Text = "Full Bypass (100% Vol+DSP Off)";
            this.radioButtonDspBypass.UseVisualStyleBackColor = true;
            this.radioButtonDspBypass.CheckedChanged += new System.EventHandler(this.radioButtonDspBypass_CheckedChanged);
            // 
            // radioButtonTestTone
            // 
            this.radioButtonTestTone.AutoSize = true;
            this.radioButtonTestTone.Location = new System.Drawing.Point(280, 10);
            this.radioButtonTestTone.Name = "radioButtonTestTone";
            this.radioButtonTestTone.Size = new System.Drawing.Size(74, 17);
            this.radioButtonTestTone.TabIndex = 185;
            this.radioButtonTestTone.TabStop = true;
            this.radioButtonTestTone.Text = "Test Tone";
            this.radioButtonTestTone.UseVisualStyleBackColor = true;
            this.radioButtonTestTone.CheckedChanged += new System.EventHandler(this.radioButtonTestTone_CheckedChanged);
            // 
            // radioButtonEqualizer
            // 
            this.radioButtonEqualizer.AutoSize = true;
            this.radioButtonEqualizer.Location = new System.Drawing.Point(207, 10);
            this.radioButtonEqualizer.Name = "radioButtonEqualizer";
            this.radioButtonEqualizer.Size = new System.Drawing.Size(68, 17);
            this.radioButtonEqualizer.TabIndex = 184;
            this.radioButtonEqualizer.TabStop = true;
            this.radioButtonEqualizer.Text = "Equalizer";
            this.radioButtonEqualizer.UseVisualStyleBackColor = true;
            this.radioButtonEqualizer.CheckedChanged += new System.EventHandler(this.radioButtonEqualizer_CheckedChanged);
            // 
            // radioButtonToneControl
            // 
            this.radioButtonToneControl.AutoSize = true;
            this.radioButtonToneControl.Location = new System.Drawing.Point(116, 10);
            this.radioButtonToneControl.Name = "radioButtonToneControl";
            this.radioButtonToneControl.Size = new System.Drawing.Size(86, 17);
            this.radioButtonToneControl.TabIndex = 183;
            this.radioButtonToneControl.TabStop = true;
            this.radioButtonToneControl.Text = "Tone Control";
            this.radioButtonToneControl.UseVisualStyleBackColor = true;
            this.radioButtonToneControl.CheckedChanged += new System.EventHandler(this.radioButtonToneControl_CheckedChanged);
            // 
            // groupBoxToneControl
            // 
            this.groupBoxToneControl.Controls.Add(this.TreblegroupBox);
            this.groupBoxToneControl.Controls.Add(this.BassgroupBox);
            this.groupBoxToneControl.Location = new System.Drawing.Point(24, 195);
            this.groupBoxToneControl.Name = "groupBoxToneControl";
            this.groupBoxToneControl.Size = new System.Drawing.Size(312, 110);
            this.groupBoxToneControl.TabIndex = 210;
            this.groupBoxToneControl.TabStop = false;
            this.groupBoxToneControl.Text = "Tone Control";
            // 
            // TreblegroupBox
            // 
            this.TreblegroupBox.Controls.Add(this.TrebleMaxLabel);
            this.TreblegroupBox.Controls.Add(this.TrebleEvenLabel);
            this.TreblegroupBox.Controls.Add(this.TrebleMinLabel);
            this.TreblegroupBox.Controls.Add(this.TrebletrackBar);
            this.TreblegroupBox.Location = new System.Drawing.Point(147, 19);
            this.TreblegroupBox.Name = "TreblegroupBox";
            this.TreblegroupBox.Size = new System.Drawing.Size(131, 83);
            this.TreblegroupBox.TabIndex = 2;
            this.TreblegroupBox.TabStop = false;
            this.TreblegroupBox.Text = "Treble";
            // 
            // TrebleMaxLabel
            // 
            this.TrebleMaxLabel.AutoSize = true;
            this.TrebleMaxLabel.Location = new System.Drawing.Point(103, 16);
            this.TrebleMaxLabel.Name = "TrebleMaxLabel";
            this.TrebleMaxLabel.Size = new System.Drawing.Size(19, 13);
            this.TrebleMaxLabel.TabIndex = 0;
            this.TrebleMaxLabel.Text = "12";
            // 
            // TrebleEvenLabel
            // 
            this.TrebleEvenLabel.AutoSize = true;
            this.TrebleEvenLabel.Location = new System.Drawing.Point(59, 16);
            this.TrebleEvenLabel.Name = "TrebleEvenLabel";
            this.TrebleEvenLabel.Size = new System.Drawing.Size(13, 13);
            this.TrebleEvenLabel.TabIndex = 0;
            this.TrebleEvenLabel.Text = "0";
            // 
            // TrebleMinLabel
            // 
            this.TrebleMinLabel.AutoSize = true;
            this.TrebleMinLabel.Location = new System.Drawing.Point(9, 16);
            this.TrebleMinLabel.Name = "TrebleMinLabel";
            this.TrebleMinLabel.Size = new System.Drawing.Size(22, 13);
            this.TrebleMinLabel.TabIndex = 0;
            this.TrebleMinLabel.Text = "-12";
            // 
            // TrebletrackBar
            // 
            this.TrebletrackBar.LargeChange = 2;
            this.TrebletrackBar.Location = new System.Drawing.Point(9, 32);
            this.TrebletrackBar.Maximum = 24;
            this.TrebletrackBar.Minimum = -24;
            this.TrebletrackBar.Name = "TrebletrackBar";
            this.TrebletrackBar.Size = new System.Drawing.Size(113, 45);
            this.TrebletrackBar.SmallChange = 2;
            this.TrebletrackBar.TabIndex = 4;
            this.TrebletrackBar.TickFrequency = 2;
            this.TrebletrackBar.Scroll += new System.EventHandler(this.TrebletrackBar_Scroll);
            // 
            // BassgroupBox
            // 
            this.BassgroupBox.Controls.Add(this.BassMaxLabel);
            this.BassgroupBox.Controls.Add(this.BassEvenLabel);
            this.BassgroupBox.Controls.Add(this.BassMinLabel);
            this.BassgroupBox.Controls.Add(this.BasstrackBar);
            this.BassgroupBox.Location = new System.Drawing.Point(8, 19);
            this.BassgroupBox.Name = "BassgroupBox";
            this.BassgroupBox.Size = new System.Drawing.Size(131, 83);
            this.BassgroupBox.TabIndex = 1;
            this.BassgroupBox.TabStop = false;
            this.BassgroupBox.Text = "Bass";
            // 
            // BassMaxLabel
            // 
            this.BassMaxLabel.AutoSize = true;
            this.BassMaxLabel.Location = new System.Drawing.Point(103, 16);
            this.BassMaxLabel.Name = "BassMaxLabel";
            this.BassMaxLabel.Size = new System.Drawing.Size(19, 13);
            this.BassMaxLabel.TabIndex = 0;
            this.BassMaxLabel.Text = "12";
            // 
            // BassEvenLabel
            // 
            this.BassEvenLabel.AutoSize = true;
            this.BassEvenLabel.Location = new System.Drawing.Point(59, 16);
            this.BassEvenLabel.Name = "BassEvenLabel";
            this.BassEvenLabel.Size = new System.Drawing.Size(13, 13);
            this.BassEvenLabel.TabIndex = 0;
            this.BassEvenLabel.Text = "0";
            // 
            // BassMinLabel
            // 
            this.BassMinLabel.AutoSize = true;
            this.BassMinLabel.Location = new System.Drawing.Point(9, 16);
            this.BassMinLabel.Name = "BassMinLabel";
            this.BassMinLabel.Size = new System.Drawing.Size(22, 13);
            this.BassMinLabel.TabIndex = 0;
            this.BassMinLabel.Text = "-12";
            // 
            // BasstrackBar
            // 
            this.BasstrackBar.LargeChange = 2;
            this.BasstrackBar.Location = new System.Drawing.Point(9, 32);
            this.BasstrackBar.Maximum = 24;
            this.BasstrackBar.Minimum = -24;
            this.BasstrackBar.Name = "BasstrackBar";
            this.BasstrackBar.Size = new System.Drawing.Size(113, 45);
            this.BasstrackBar.SmallChange = 2;
            this.BasstrackBar.TabIndex = 3;
            this.BasstrackBar.TickFrequency = 2;
            this.BasstrackBar.Scroll += new System.EventHandler(this.BasstrackBar_Scroll);
            // 
            // groupBoxEqualizer
            // 
            this.groupBoxEqualizer.Controls.Add(this.checkBoxEqMono);
            this.groupBoxEqualizer.Controls.Add(this.buttonSaveCustom);
            this.groupBoxEqualizer.Controls.Add(this.panelEQSliders);
            this.groupBoxEqualizer.Controls.Add(this.comboBoxEqSelection);
            this.groupBoxEqualizer.Location = new System.Drawing.Point(23, 311);
            this.groupBoxEqualizer.Name = "groupBoxEqualizer";
            this.groupBoxEqualizer.Size = new System.Drawing.Size(551, 334);
            this.groupBoxEqualizer.TabIndex = 230;
            this.groupBoxEqualizer.TabStop = false;
            this.groupBoxEqualizer.Text = "Equalizer";
            // 
            // checkBoxEqMono
            // 
            this.checkBoxEqMono.AutoSize = true;
            this.checkBoxEqMono.Location = new System.Drawing.Point(443, 27);
            this.checkBoxEqMono.Name = "checkBoxEqMono";
            this.checkBoxEqMono.Size = new System.Drawing.Size(99, 17);
            this.checkBoxEqMono.TabIndex = 237;
            this.checkBoxEqMono.Text = "Mono Summing";
            this.checkBoxEqMono.UseVisualStyleBackColor = true;
            this.checkBoxEqMono.Visible = false;
            this.checkBoxEqMono.CheckedChanged += new System.EventHandler(this.checkBoxEqMono_CheckedChanged);
            // 
            // buttonSaveCustom
            // 
            this.buttonSaveCustom.Enabled = false;
            this.buttonSaveCustom.Location = new System.Drawing.Point(265, 23);
            this.buttonSaveCustom.Name = "buttonSaveCustom";
            this.buttonSaveCustom.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveCustom.TabIndex = 3;
            this.buttonSaveCustom.Text = "Save As...";
            this.buttonSaveCustom.UseVisualStyleBackColor = true;
            this.buttonSaveCustom.Click += new System.EventHandler(this.buttonSaveCustom_Click);
            // 
            // panelEQSliders
            // 
            this.panelEQSliders.AutoSize = true;
            this.panelEQSliders.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelEQSliders.Controls.Add(this.chkBand10);
            this.panelEQSliders.Controls.Add(this.chkBand9);
            this.panelEQSliders.Controls.Add(this.chkBand8);
            this.panelEQSliders.Controls.Add(this.chkBand7);
            this.panelEQSliders.Controls.Add(this.chkBand6);
            this.panelEQSliders.Controls.Add(this.chkBand5);
            this.panelEQSliders.Controls.Add(this.chkBand4);
            this.panelEQSliders.Controls.Add(this.chkBand3);
            this.panelEQSliders.Controls.Add(this.chkBand2);
            this.panelEQSliders.Controls.Add(this.chkBand1);
            this.panelEQSliders.Controls.Add(this.lblBandEnabled);
            this.panelEQSliders.Controls.Add(this.labelQ);
            this.panelEQSliders.Controls.Add(this.lblBand10);
            this.panelEQSliders.Controls.Add(this.lblBand9);
            this.panelEQSliders.Controls.Add(this.lblBand8);
            this.panelEQSliders.Controls.Add(this.lblBand7);
            this.panelEQSliders.Controls.Add(this.lblBand6);
            this.panelEQSliders.Controls.Add(this.lblBand5);
            this.panelEQSliders.Controls.Add(this.lblBand4);
            this.panelEQSliders.Controls.Add(this.lblBand3);
            this.panelEQSliders.Controls.Add(this.lblBand2);
            this.panelEQSliders.Controls.Add(this.lblBand1);
            this.panelEQSliders.Controls.Add(this.panel_eq10);
            this.panelEQSliders.Controls.Add(this.panel_eq9);
            this.panelEQSliders.Controls.Add(this.panel_eq8);
            this.panelEQSliders.Controls.Add(this.panel_eq7);
            this.panelEQSliders.Controls.Add(this.panel_eq6);
            this.panelEQSliders.Controls.Add(this.panel_eq5);
            this.panelEQSliders.Controls.Add(this.panel_eq4);
            this.panelEQSliders.Controls.Add(this.panel_eq3);
            this.panelEQSliders.Controls.Add(this.panel_eq2);
            this.panelEQSliders.Controls.Add(this.panel_eq1);
            this.panelEQSliders.Controls.Add(this.label3);
            this.panelEQSliders.Controls.Add(this.label4);
            this.panelEQSliders.Controls.Add(this.label2);
            this.panelEQSliders.Controls.Add(this.label1);
            this.panelEQSliders.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelEQSliders.Location = new System.Drawing.Point(11, 52);
            this.panelEQSliders.Name = "panelEQSliders";
            this.panelEQSliders.Size = new System.Drawing.Size(531, 268);
            this.panelEQSliders.TabIndex = 2;
            // 
            // chkBand10
            // 
            this.chkBand10.AutoSize = true;
            this.chkBand10.Location = new System.Drawing.Point(499, 10);
            this.chkBand10.Name = "chkBand10";
            this.chkBand10.Size = new System.Drawing.Size(15, 14);
            this.chkBand10.TabIndex = 38;
            this.chkBand10.UseVisualStyleBackColor = true;
            this.chkBand10.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand9
            // 
            this.chkBand9.AutoSize = true;
            this.chkBand9.Location = new System.Drawing.Point(452, 10);
            this.chkBand9.Name = "chkBand9";
            this.chkBand9.Size = new System.Drawing.Size(15, 14);
            this.chkBand9.TabIndex = 37;
            this.chkBand9.UseVisualStyleBackColor = true;
            this.chkBand9.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand8
            // 
            this.chkBand8.AutoSize = true;
            this.chkBand8.Location = new System.Drawing.Point(405, 10);
            this.chkBand8.Name = "chkBand8";
            this.chkBand8.Size = new System.Drawing.Size(15, 14);
            this.chkBand8.TabIndex = 36;
            this.chkBand8.UseVisualStyleBackColor = true;
            this.chkBand8.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand7
            // 
            this.chkBand7.AutoSize = true;
            this.chkBand7.Location = new System.Drawing.Point(357, 10);
            this.chkBand7.Name = "chkBand7";
            this.chkBand7.Size = new System.Drawing.Size(15, 14);
            this.chkBand7.TabIndex = 35;
            this.chkBand7.UseVisualStyleBackColor = true;
            this.chkBand7.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand6
            // 
            this.chkBand6.AutoSize = true;
            this.chkBand6.Location = new System.Drawing.Point(313, 10);
            this.chkBand6.Name = "chkBand6";
            this.chkBand6.Size = new System.Drawing.Size(15, 14);
            this.chkBand6.TabIndex = 34;
            this.chkBand6.UseVisualStyleBackColor = true;
            this.chkBand6.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand5
            // 
            this.chkBand5.AutoSize = true;
            this.chkBand5.Location = new System.Drawing.Point(266, 10);
            this.chkBand5.Name = "chkBand5";
            this.chkBand5.Size = new System.Drawing.Size(15, 14);
            this.chkBand5.TabIndex = 33;
            this.chkBand5.UseVisualStyleBackColor = true;
            this.chkBand5.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand4
            // 
            this.chkBand4.AutoSize = true;
            this.chkBand4.Location = new System.Drawing.Point(219, 10);
            this.chkBand4.Name = "chkBand4";
            this.chkBand4.Size = new System.Drawing.Size(15, 14);
            this.chkBand4.TabIndex = 32;
            this.chkBand4.UseVisualStyleBackColor = true;
            this.chkBand4.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand3
            // 
            this.chkBand3.AutoSize = true;
            this.chkBand3.Location = new System.Drawing.Point(173, 10);
            this.chkBand3.Name = "chkBand3";
            this.chkBand3.Size = new System.Drawing.Size(15, 14);
            this.chkBand3.TabIndex = 31;
            this.chkBand3.UseVisualStyleBackColor = true;
            this.chkBand3.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand2
            // 
            this.chkBand2.AutoSize = true;
            this.chkBand2.Location = new System.Drawing.Point(126, 10);
            this.chkBand2.Name = "chkBand2";
            this.chkBand2.Size = new System.Drawing.Size(15, 14);
            this.chkBand2.TabIndex = 30;
            this.chkBand2.UseVisualStyleBackColor = true;
            this.chkBand2.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // chkBand1
            // 
            this.chkBand1.AutoSize = true;
            this.chkBand1.Location = new System.Drawing.Point(80, 10);
            this.chkBand1.Name = "chkBand1";
            this.chkBand1.Size = new System.Drawing.Size(15, 14);
            this.chkBand1.TabIndex = 29;
            this.chkBand1.UseVisualStyleBackColor = true;
            this.chkBand1.CheckedChanged += new System.EventHandler(this.chkBand_CheckedChanged);
            // 
            // lblBandEnabled
            // 
            this.lblBandEnabled.AutoSize = true;
            this.lblBandEnabled.Location = new System.Drawing.Point(13, 10);
            this.lblBandEnabled.Name = "lblBandEnabled";
            this.lblBandEnabled.Size = new System.Drawing.Size(46, 13);
            this.lblBandEnabled.TabIndex = 28;
            this.lblBandEnabled.Text = "Enabled";
            // 
            // labelQ
            // 
            this.labelQ.AutoSize = true;
            this.labelQ.Location = new System.Drawing.Point(17, 234);
            this.labelQ.Name = "labelQ";
            this.labelQ.Size = new System.Drawing.Size(15, 13);
            this.labelQ.TabIndex = 27;
            this.labelQ.Text = "Q";
            // 
            // lblBand10
            // 
            this.lblBand10.Location = new System.Drawing.Point(483, 27);
            this.lblBand10.Name = "lblBand10";
            this.lblBand10.Size = new System.Drawing.Size(45, 15);
            this.lblBand10.TabIndex = 26;
            this.lblBand10.Text = "10";
            this.lblBand10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand9
            // 
            this.lblBand9.Location = new System.Drawing.Point(436, 27);
            this.lblBand9.Name = "lblBand9";
            this.lblBand9.Size = new System.Drawing.Size(45, 15);
            this.lblBand9.TabIndex = 25;
            this.lblBand9.Text = "9";
            this.lblBand9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand8
            // 
            this.lblBand8.Location = new System.Drawing.Point(389, 27);
            this.lblBand8.Name = "lblBand8";
            this.lblBand8.Size = new System.Drawing.Size(45, 15);
            this.lblBand8.TabIndex = 24;
            this.lblBand8.Text = "8";
            this.lblBand8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand7
            // 
            this.lblBand7.Location = new System.Drawing.Point(342, 27);
            this.lblBand7.Name = "lblBand7";
            this.lblBand7.Size = new System.Drawing.Size(45, 15);
            this.lblBand7.TabIndex = 23;
            this.lblBand7.Text = "7";
            this.lblBand7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand6
            // 
            this.lblBand6.Location = new System.Drawing.Point(298, 27);
            this.lblBand6.Name = "lblBand6";
            this.lblBand6.Size = new System.Drawing.Size(45, 15);
            this.lblBand6.TabIndex = 22;
            this.lblBand6.Text = "6";
            this.lblBand6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand5
            // 
            this.lblBand5.Location = new System.Drawing.Point(251, 27);
            this.lblBand5.Name = "lblBand5";
            this.lblBand5.Size = new System.Drawing.Size(45, 15);
            this.lblBand5.TabIndex = 21;
            this.lblBand5.Text = "5";
            this.lblBand5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand4
            // 
            this.lblBand4.Location = new System.Drawing.Point(204, 27);
            this.lblBand4.Name = "lblBand4";
            this.lblBand4.Size = new System.Drawing.Size(45, 15);
            this.lblBand4.TabIndex = 20;
            this.lblBand4.Text = "4";
            this.lblBand4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand3
            // 
            this.lblBand3.Location = new System.Drawing.Point(157, 27);
            this.lblBand3.Name = "lblBand3";
            this.lblBand3.Size = new System.Drawing.Size(45, 15);
            this.lblBand3.TabIndex = 19;
            this.lblBand3.Text = "3";
            this.lblBand3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand2
            // 
            this.lblBand2.Location = new System.Drawing.Point(110, 27);
            this.lblBand2.Name = "lblBand2";
            this.lblBand2.Size = new System.Drawing.Size(45, 15);
            this.lblBand2.TabIndex = 18;
            this.lblBand2.Text = "2";
            this.lblBand2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBand1
            // 
            this.lblBand1.Location = new System.Drawing.Point(65, 27);
            this.lblBand1.Name = "lblBand1";
            this.lblBand1.Size = new System.Drawing.Size(45, 15);
            this.lblBand1.TabIndex = 17;
            this.lblBand1.Text = "1";
            this.lblBand1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_eq10
            // 
            this.panel_eq10.Controls.Add(this.textBoxEqQ10);
            this.panel_eq10.Controls.Add(this.textBoxEq10);
            this.panel_eq10.Controls.Add(this.label_eq10);
            this.panel_eq10.Controls.Add(this.trackBar10);
            this.panel_eq10.Controls.Add(this.textBoxEqFreq10);
            this.panel_eq10.Location = new System.Drawing.Point(488, 46);
            this.panel_eq10.Name = "panel_eq10";
            this.panel_eq10.Size = new System.Drawing.Size(40, 204);
            this.panel_eq10.TabIndex = 16;
            // 
            // textBoxEqQ10
            // 
            this.textBoxEqQ10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ10.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ10.Name = "textBoxEqQ10";
            this.textBoxEqQ10.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ10.TabIndex = 5;
            this.textBoxEqQ10.Text = "0";
            this.textBoxEqQ10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ10.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ10.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq10
            // 
            this.textBoxEq10.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq10.Name = "textBoxEq10";
            this.textBoxEq10.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq10.TabIndex = 4;
            this.textBoxEq10.Text = "0";
            this.textBoxEq10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq10.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq10.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq10
            // 
            this.label_eq10.AutoSize = true;
            this.label_eq10.Location = new System.Drawing.Point(8, 135);
            this.label_eq10.Name = "label_eq10";
            this.label_eq10.Size = new System.Drawing.Size(26, 13);
            this.label_eq10.TabIndex = 2;
            this.label_eq10.Text = "16K";
            // 
            // trackBar10
            // 
            this.trackBar10.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar10.Location = new System.Drawing.Point(-2, 1);
            this.trackBar10.Maximum = 24;
            this.trackBar10.Minimum = -24;
            this.trackBar10.Name = "trackBar10";
            this.trackBar10.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar10.Size = new System.Drawing.Size(45, 133);
            this.trackBar10.TabIndex = 1;
            this.trackBar10.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar10.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq10
            // 
            this.textBoxEqFreq10.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq10.Name = "textBoxEqFreq10";
            this.textBoxEqFreq10.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq10.TabIndex = 6;
            this.textBoxEqFreq10.Text = "0";
            this.textBoxEqFreq10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq10.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq10.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq9
            // 
            this.panel_eq9.Controls.Add(this.textBoxEqQ9);
            this.panel_eq9.Controls.Add(this.textBoxEq9);
            this.panel_eq9.Controls.Add(this.label_eq9);
            this.panel_eq9.Controls.Add(this.trackBar9);
            this.panel_eq9.Controls.Add(this.textBoxEqFreq9);
            this.panel_eq9.Location = new System.Drawing.Point(441, 46);
            this.panel_eq9.Name = "panel_eq9";
            this.panel_eq9.Size = new System.Drawing.Size(40, 204);
            this.panel_eq9.TabIndex = 15;
            // 
            // textBoxEqQ9
            // 
            this.textBoxEqQ9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ9.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ9.Name = "textBoxEqQ9";
            this.textBoxEqQ9.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ9.TabIndex = 5;
            this.textBoxEqQ9.Text = "0";
            this.textBoxEqQ9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ9.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ9.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq9
            // 
            this.textBoxEq9.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq9.Name = "textBoxEq9";
            this.textBoxEq9.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq9.TabIndex = 4;
            this.textBoxEq9.Text = "0";
            this.textBoxEq9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq9.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq9.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq9
            // 
            this.label_eq9.AutoSize = true;
            this.label_eq9.Location = new System.Drawing.Point(8, 135);
            this.label_eq9.Name = "label_eq9";
            this.label_eq9.Size = new System.Drawing.Size(20, 13);
            this.label_eq9.TabIndex = 2;
            this.label_eq9.Text = "8K";
            // 
            // trackBar9
            // 
            this.trackBar9.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar9.Location = new System.Drawing.Point(-2, 1);
            this.trackBar9.Maximum = 24;
            this.trackBar9.Minimum = -24;
            this.trackBar9.Name = "trackBar9";
            this.trackBar9.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar9.Size = new System.Drawing.Size(45, 133);
            this.trackBar9.TabIndex = 1;
            this.trackBar9.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar9.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq9
            // 
            this.textBoxEqFreq9.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq9.Name = "textBoxEqFreq9";
            this.textBoxEqFreq9.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq9.TabIndex = 6;
            this.textBoxEqFreq9.Text = "0";
            this.textBoxEqFreq9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq9.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq9.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq8
            // 
            this.panel_eq8.Controls.Add(this.textBoxEqQ8);
            this.panel_eq8.Controls.Add(this.textBoxEq8);
            this.panel_eq8.Controls.Add(this.label_eq8);
            this.panel_eq8.Controls.Add(this.trackBar8);
            this.panel_eq8.Controls.Add(this.textBoxEqFreq8);
            this.panel_eq8.Location = new System.Drawing.Point(394, 46);
            this.panel_eq8.Name = "panel_eq8";
            this.panel_eq8.Size = new System.Drawing.Size(40, 204);
            this.panel_eq8.TabIndex = 14;
            // 
            // textBoxEqQ8
            // 
            this.textBoxEqQ8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ8.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ8.Name = "textBoxEqQ8";
            this.textBoxEqQ8.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ8.TabIndex = 5;
            this.textBoxEqQ8.Text = "0";
            this.textBoxEqQ8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ8.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ8.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq8
            // 
            this.textBoxEq8.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq8.Name = "textBoxEq8";
            this.textBoxEq8.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq8.TabIndex = 4;
            this.textBoxEq8.Text = "0";
            this.textBoxEq8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq8.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq8.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq8
            // 
            this.label_eq8.AutoSize = true;
            this.label_eq8.Location = new System.Drawing.Point(8, 135);
            this.label_eq8.Name = "label_eq8";
            this.label_eq8.Size = new System.Drawing.Size(20, 13);
            this.label_eq8.TabIndex = 2;
            this.label_eq8.Text = "4K";
            // 
            // trackBar8
            // 
            this.trackBar8.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar8.Location = new System.Drawing.Point(-2, 1);
            this.trackBar8.Maximum = 24;
            this.trackBar8.Minimum = -24;
            this.trackBar8.Name = "trackBar8";
            this.trackBar8.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar8.Size = new System.Drawing.Size(45, 133);
            this.trackBar8.TabIndex = 1;
            this.trackBar8.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar8.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq8
            // 
            this.textBoxEqFreq8.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq8.Name = "textBoxEqFreq8";
            this.textBoxEqFreq8.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq8.TabIndex = 6;
            this.textBoxEqFreq8.Text = "0";
            this.textBoxEqFreq8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq8.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq8.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq7
            // 
            this.panel_eq7.Controls.Add(this.textBoxEqQ7);
            this.panel_eq7.Controls.Add(this.textBoxEq7);
            this.panel_eq7.Controls.Add(this.label_eq7);
            this.panel_eq7.Controls.Add(this.trackBar7);
            this.panel_eq7.Controls.Add(this.textBoxEqFreq7);
            this.panel_eq7.Location = new System.Drawing.Point(347, 46);
            this.panel_eq7.Name = "panel_eq7";
            this.panel_eq7.Size = new System.Drawing.Size(40, 204);
            this.panel_eq7.TabIndex = 12;
            // 
            // textBoxEqQ7
            // 
            this.textBoxEqQ7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ7.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ7.Name = "textBoxEqQ7";
            this.textBoxEqQ7.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ7.TabIndex = 5;
            this.textBoxEqQ7.Text = "0";
            this.textBoxEqQ7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ7.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ7.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq7
            // 
            this.textBoxEq7.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq7.Name = "textBoxEq7";
            this.textBoxEq7.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq7.TabIndex = 4;
            this.textBoxEq7.Text = "0";
            this.textBoxEq7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq7.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq7.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq7
            // 
            this.label_eq7.AutoSize = true;
            this.label_eq7.Location = new System.Drawing.Point(8, 135);
            this.label_eq7.Name = "label_eq7";
            this.label_eq7.Size = new System.Drawing.Size(20, 13);
            this.label_eq7.TabIndex = 2;
            this.label_eq7.Text = "2K";
            // 
            // trackBar7
            // 
            this.trackBar7.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar7.Location = new System.Drawing.Point(-2, 1);
            this.trackBar7.Maximum = 24;
            this.trackBar7.Minimum = -24;
            this.trackBar7.Name = "trackBar7";
            this.trackBar7.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar7.Size = new System.Drawing.Size(45, 133);
            this.trackBar7.TabIndex = 1;
            this.trackBar7.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar7.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq7
            // 
            this.textBoxEqFreq7.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq7.Name = "textBoxEqFreq7";
            this.textBoxEqFreq7.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq7.TabIndex = 6;
            this.textBoxEqFreq7.Text = "0";
            this.textBoxEqFreq7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq7.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq7.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq6
            // 
            this.panel_eq6.Controls.Add(this.textBoxEqQ6);
            this.panel_eq6.Controls.Add(this.textBoxEq6);
            this.panel_eq6.Controls.Add(this.label_eq6);
            this.panel_eq6.Controls.Add(this.trackBar6);
            this.panel_eq6.Controls.Add(this.textBoxEqFreq6);
            this.panel_eq6.Location = new System.Drawing.Point(300, 46);
            this.panel_eq6.Name = "panel_eq6";
            this.panel_eq6.Size = new System.Drawing.Size(40, 204);
            this.panel_eq6.TabIndex = 11;
            // 
            // textBoxEqQ6
            // 
            this.textBoxEqQ6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ6.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ6.Name = "textBoxEqQ6";
            this.textBoxEqQ6.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ6.TabIndex = 5;
            this.textBoxEqQ6.Text = "0";
            this.textBoxEqQ6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ6.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ6.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq6
            // 
            this.textBoxEq6.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq6.Name = "textBoxEq6";
            this.textBoxEq6.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq6.TabIndex = 4;
            this.textBoxEq6.Text = "0";
            this.textBoxEq6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq6.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq6.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq6
            // 
            this.label_eq6.AutoSize = true;
            this.label_eq6.Location = new System.Drawing.Point(8, 135);
            this.label_eq6.Name = "label_eq6";
            this.label_eq6.Size = new System.Drawing.Size(20, 13);
            this.label_eq6.TabIndex = 2;
            this.label_eq6.Text = "1K";
            // 
            // trackBar6
            // 
            this.trackBar6.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar6.Location = new System.Drawing.Point(-2, 1);
            this.trackBar6.Maximum = 24;
            this.trackBar6.Minimum = -24;
            this.trackBar6.Name = "trackBar6";
            this.trackBar6.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar6.Size = new System.Drawing.Size(45, 133);
            this.trackBar6.TabIndex = 1;
            this.trackBar6.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar6.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq6
            // 
            this.textBoxEqFreq6.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq6.Name = "textBoxEqFreq6";
            this.textBoxEqFreq6.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq6.TabIndex = 6;
            this.textBoxEqFreq6.Text = "0";
            this.textBoxEqFreq6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq6.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq6.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq5
            // 
            this.panel_eq5.Controls.Add(this.textBoxEqQ5);
            this.panel_eq5.Controls.Add(this.textBoxEq5);
            this.panel_eq5.Controls.Add(this.label_eq5);
            this.panel_eq5.Controls.Add(this.trackBar5);
            this.panel_eq5.Controls.Add(this.textBoxEqFreq5);
            this.panel_eq5.Location = new System.Drawing.Point(253, 46);
            this.panel_eq5.Name = "panel_eq5";
            this.panel_eq5.Size = new System.Drawing.Size(40, 204);
            this.panel_eq5.TabIndex = 10;
            // 
            // textBoxEqQ5
            // 
            this.textBoxEqQ5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ5.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ5.Name = "textBoxEqQ5";
            this.textBoxEqQ5.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ5.TabIndex = 5;
            this.textBoxEqQ5.Text = "0";
            this.textBoxEqQ5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ5.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ5.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq5
            // 
            this.textBoxEq5.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq5.Name = "textBoxEq5";
            this.textBoxEq5.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq5.TabIndex = 4;
            this.textBoxEq5.Text = "0";
            this.textBoxEq5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq5.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq5.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq5
            // 
            this.label_eq5.AutoSize = true;
            this.label_eq5.Location = new System.Drawing.Point(8, 135);
            this.label_eq5.Name = "label_eq5";
            this.label_eq5.Size = new System.Drawing.Size(25, 13);
            this.label_eq5.TabIndex = 2;
            this.label_eq5.Text = "500";
            // 
            // trackBar5
            // 
            this.trackBar5.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar5.Location = new System.Drawing.Point(-2, 1);
            this.trackBar5.Maximum = 24;
            this.trackBar5.Minimum = -24;
            this.trackBar5.Name = "trackBar5";
            this.trackBar5.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar5.Size = new System.Drawing.Size(45, 133);
            this.trackBar5.TabIndex = 1;
            this.trackBar5.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar5.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq5
            // 
            this.textBoxEqFreq5.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq5.Name = "textBoxEqFreq5";
            this.textBoxEqFreq5.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq5.TabIndex = 6;
            this.textBoxEqFreq5.Text = "0";
            this.textBoxEqFreq5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq5.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq5.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq4
            // 
            this.panel_eq4.Controls.Add(this.textBoxEqQ4);
            this.panel_eq4.Controls.Add(this.textBoxEq4);
            this.panel_eq4.Controls.Add(this.label_eq4);
            this.panel_eq4.Controls.Add(this.trackBar4);
            this.panel_eq4.Controls.Add(this.textBoxEqFreq4);
            this.panel_eq4.Location = new System.Drawing.Point(206, 46);
            this.panel_eq4.Name = "panel_eq4";
            this.panel_eq4.Size = new System.Drawing.Size(40, 204);
            this.panel_eq4.TabIndex = 9;
            // 
            // textBoxEqQ4
            // 
            this.textBoxEqQ4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ4.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ4.Name = "textBoxEqQ4";
            this.textBoxEqQ4.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ4.TabIndex = 5;
            this.textBoxEqQ4.Text = "0";
            this.textBoxEqQ4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ4.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ4.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq4
            // 
            this.textBoxEq4.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq4.Name = "textBoxEq4";
            this.textBoxEq4.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq4.TabIndex = 4;
            this.textBoxEq4.Text = "0";
            this.textBoxEq4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq4.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq4.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq4
            // 
            this.label_eq4.AutoSize = true;
            this.label_eq4.Location = new System.Drawing.Point(8, 135);
            this.label_eq4.Name = "label_eq4";
            this.label_eq4.Size = new System.Drawing.Size(25, 13);
            this.label_eq4.TabIndex = 2;
            this.label_eq4.Text = "250";
            // 
            // trackBar4
            // 
            this.trackBar4.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar4.Location = new System.Drawing.Point(-2, 1);
            this.trackBar4.Maximum = 24;
            this.trackBar4.Minimum = -24;
            this.trackBar4.Name = "trackBar4";
            this.trackBar4.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar4.Size = new System.Drawing.Size(45, 133);
            this.trackBar4.TabIndex = 1;
            this.trackBar4.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar4.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq4
            // 
            this.textBoxEqFreq4.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq4.Name = "textBoxEqFreq4";
            this.textBoxEqFreq4.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq4.TabIndex = 6;
            this.textBoxEqFreq4.Text = "0";
            this.textBoxEqFreq4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq4.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq4.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq3
            // 
            this.panel_eq3.Controls.Add(this.textBoxEqQ3);
            this.panel_eq3.Controls.Add(this.textBoxEq3);
            this.panel_eq3.Controls.Add(this.label_eq3);
            this.panel_eq3.Controls.Add(this.trackBar3);
            this.panel_eq3.Controls.Add(this.textBoxEqFreq3);
            this.panel_eq3.Location = new System.Drawing.Point(159, 46);
            this.panel_eq3.Name = "panel_eq3";
            this.panel_eq3.Size = new System.Drawing.Size(40, 204);
            this.panel_eq3.TabIndex = 8;
            // 
            // textBoxEqQ3
            // 
            this.textBoxEqQ3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ3.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ3.Name = "textBoxEqQ3";
            this.textBoxEqQ3.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ3.TabIndex = 5;
            this.textBoxEqQ3.Text = "0";
            this.textBoxEqQ3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ3.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ3.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq3
            // 
            this.textBoxEq3.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq3.Name = "textBoxEq3";
            this.textBoxEq3.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq3.TabIndex = 4;
            this.textBoxEq3.Text = "0";
            this.textBoxEq3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq3.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq3.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq3
            // 
            this.label_eq3.AutoSize = true;
            this.label_eq3.Location = new System.Drawing.Point(8, 135);
            this.label_eq3.Name = "label_eq3";
            this.label_eq3.Size = new System.Drawing.Size(25, 13);
            this.label_eq3.TabIndex = 2;
            this.label_eq3.Text = "125";
            // 
            // trackBar3
            // 
            this.trackBar3.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar3.Location = new System.Drawing.Point(-2, 1);
            this.trackBar3.Maximum = 24;
            this.trackBar3.Minimum = -24;
            this.trackBar3.Name = "trackBar3";
            this.trackBar3.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar3.Size = new System.Drawing.Size(45, 133);
            this.trackBar3.TabIndex = 1;
            this.trackBar3.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar3.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq3
            // 
            this.textBoxEqFreq3.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq3.Name = "textBoxEqFreq3";
            this.textBoxEqFreq3.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq3.TabIndex = 6;
            this.textBoxEqFreq3.Text = "0";
            this.textBoxEqFreq3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq3.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq3.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq2
            // 
            this.panel_eq2.Controls.Add(this.textBoxEqQ2);
            this.panel_eq2.Controls.Add(this.textBoxEq2);
            this.panel_eq2.Controls.Add(this.label_eq2);
            this.panel_eq2.Controls.Add(this.trackBar2);
            this.panel_eq2.Controls.Add(this.textBoxEqFreq2);
            this.panel_eq2.Location = new System.Drawing.Point(112, 46);
            this.panel_eq2.Name = "panel_eq2";
            this.panel_eq2.Size = new System.Drawing.Size(40, 204);
            this.panel_eq2.TabIndex = 7;
            // 
            // textBoxEqQ2
            // 
            this.textBoxEqQ2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ2.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ2.Name = "textBoxEqQ2";
            this.textBoxEqQ2.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ2.TabIndex = 5;
            this.textBoxEqQ2.Text = "0";
            this.textBoxEqQ2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ2.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ2.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq2
            // 
            this.textBoxEq2.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq2.Name = "textBoxEq2";
            this.textBoxEq2.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq2.TabIndex = 4;
            this.textBoxEq2.Text = "0";
            this.textBoxEq2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq2.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq2.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq2
            // 
            this.label_eq2.AutoSize = true;
            this.label_eq2.Location = new System.Drawing.Point(8, 135);
            this.label_eq2.Name = "label_eq2";
            this.label_eq2.Size = new System.Drawing.Size(19, 13);
            this.label_eq2.TabIndex = 2;
            this.label_eq2.Text = "64";
            // 
            // trackBar2
            // 
            this.trackBar2.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar2.Location = new System.Drawing.Point(-2, 1);
            this.trackBar2.Maximum = 24;
            this.trackBar2.Minimum = -24;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar2.Size = new System.Drawing.Size(45, 133);
            this.trackBar2.TabIndex = 1;
            this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar2.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq2
            // 
            this.textBoxEqFreq2.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq2.Name = "textBoxEqFreq2";
            this.textBoxEqFreq2.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq2.TabIndex = 6;
            this.textBoxEqFreq2.Text = "0";
            this.textBoxEqFreq2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq2.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq2.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // panel_eq1
            // 
            this.panel_eq1.Controls.Add(this.textBoxEqQ1);
            this.panel_eq1.Controls.Add(this.textBoxEq1);
            this.panel_eq1.Controls.Add(this.label_eq1);
            this.panel_eq1.Controls.Add(this.trackBar1);
            this.panel_eq1.Controls.Add(this.textBoxEqFreq1);
            this.panel_eq1.Location = new System.Drawing.Point(65, 46);
            this.panel_eq1.Name = "panel_eq1";
            this.panel_eq1.Size = new System.Drawing.Size(40, 204);
            this.panel_eq1.TabIndex = 6;
            // 
            // textBoxEqQ1
            // 
            this.textBoxEqQ1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxEqQ1.Location = new System.Drawing.Point(0, 184);
            this.textBoxEqQ1.Name = "textBoxEqQ1";
            this.textBoxEqQ1.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqQ1.TabIndex = 4;
            this.textBoxEqQ1.Text = "0";
            this.textBoxEqQ1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqQ1.TextChanged += new System.EventHandler(this.textBoxEqQ_TextChanged);
            this.textBoxEqQ1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqQ_KeyDown);
            this.textBoxEqQ1.Leave += new System.EventHandler(this.textBoxEqQ_Leave);
            // 
            // textBoxEq1
            // 
            this.textBoxEq1.Location = new System.Drawing.Point(0, 159);
            this.textBoxEq1.Name = "textBoxEq1";
            this.textBoxEq1.Size = new System.Drawing.Size(40, 20);
            this.textBoxEq1.TabIndex = 3;
            this.textBoxEq1.Text = "0";
            this.textBoxEq1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEq1.TextChanged += new System.EventHandler(this.textBoxEqTextChanged);
            this.textBoxEq1.Leave += new System.EventHandler(this.textBoxEqLeave);
            // 
            // label_eq1
            // 
            this.label_eq1.AutoSize = true;
            this.label_eq1.Location = new System.Drawing.Point(8, 135);
            this.label_eq1.Name = "label_eq1";
            this.label_eq1.Size = new System.Drawing.Size(19, 13);
            this.label_eq1.TabIndex = 2;
            this.label_eq1.Text = "32";
            // 
            // trackBar1
            // 
            this.trackBar1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.trackBar1.Location = new System.Drawing.Point(-2, 1);
            this.trackBar1.Maximum = 24;
            this.trackBar1.Minimum = -24;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(45, 133);
            this.trackBar1.TabIndex = 1;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // textBoxEqFreq1
            // 
            this.textBoxEqFreq1.Location = new System.Drawing.Point(0, 134);
            this.textBoxEqFreq1.Name = "textBoxEqFreq1";
            this.textBoxEqFreq1.Size = new System.Drawing.Size(40, 20);
            this.textBoxEqFreq1.TabIndex = 5;
            this.textBoxEqFreq1.Text = "0";
            this.textBoxEqFreq1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEqFreq1.TextChanged += new System.EventHandler(this.textBoxEqFreq_TextChanged);
            this.textBoxEqFreq1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEqFreq_KeyDown);
            this.textBoxEqFreq1.Leave += new System.EventHandler(this.textBoxEqFreq_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "-12dB";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 183);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Hz";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "0dB";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "12dB";
            // 
            // comboBoxEqSelection
            // 
            this.comboBoxEqSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEqSelection.FormattingEnabled = true;
            this.comboBoxEqSelection.Location = new System.Drawing.Point(11, 25);
            this.comboBoxEqSelection.Name = "comboBoxEqSelection";
            this.comboBoxEqSelection.Size = new System.Drawing.Size(240, 21);
            this.comboBoxEqSelection.TabIndex = 0;
            this.comboBoxEqSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxEqSelection_SelectedIndexChanged);
            this.comboBoxEqSelection.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEqSelection_KeyPress);
            // 
            // BalancegroupBox
            // 
            this.BalancegroupBox.Controls.Add(this.labelBalanceRightVal);
            this.BalancegroupBox.Controls.Add(this.labelBalanceLeftVal);
            this.BalancegroupBox.Controls.Add(this.BalanceRightLabel);
            this.BalancegroupBox.Controls.Add(this.BalanceCenterLabel);
            this.BalancegroupBox.Controls.Add(this.BalanceLeftLabel);
            this.BalancegroupBox.Controls.Add(this.BalancetrackBar);
            this.BalancegroupBox.Location = new System.Drawing.Point(374, 62);
            this.BalancegroupBox.Name = "BalancegroupBox";
            this.BalancegroupBox.Size = new System.Drawing.Size(150, 84);
            this.BalancegroupBox.TabIndex = 200;
            this.BalancegroupBox.TabStop = false;
            this.BalancegroupBox.Text = "Balance";
            // 
            // labelBalanceRightVal
            // 
            this.labelBalanceRightVal.AutoSize = true;
            this.labelBalanceRightVal.Location = new System.Drawing.Point(116, 17);
            this.labelBalanceRightVal.Name = "labelBalanceRightVal";
            this.labelBalanceRightVal.Size = new System.Drawing.Size(22, 13);
            this.labelBalanceRightVal.TabIndex = 0;
            this.labelBalanceRightVal.Text = "brv";
            // 
            // labelBalanceLeftVal
            // 
            this.labelBalanceLeftVal.AutoSize = true;
            this.labelBalanceLeftVal.Location = new System.Drawing.Point(6, 17);
            this.labelBalanceLeftVal.Name = "labelBalanceLeftVal";
            this.labelBalanceLeftVal.Size = new System.Drawing.Size(21, 13);
            this.labelBalanceLeftVal.TabIndex = 0;
            this.labelBalanceLeftVal.Text = "blv";
            // 
            // BalanceRightLabel
            // 
            this.BalanceRightLabel.AutoSize = true;
            this.BalanceRightLabel.Location = new System.Drawing.Point(102, 17);
            this.BalanceRightLabel.Name = "BalanceRightLabel";
            this.BalanceRightLabel.Size = new System.Drawing.Size(15, 13);
            this.BalanceRightLabel.TabIndex = 0;
            this.BalanceRightLabel.Text = "R";
            // 
            // BalanceCenterLabel
            // 
            this.BalanceCenterLabel.AutoSize = true;
            this.BalanceCenterLabel.Location = new System.Drawing.Point(68, 17);
            this.BalanceCenterLabel.Name = "BalanceCenterLabel";
            this.BalanceCenterLabel.Size = new System.Drawing.Size(14, 13);
            this.BalanceCenterLabel.TabIndex = 0;
            this.BalanceCenterLabel.Text = "C";
            // 
            // BalanceLeftLabel
            // 
            this.BalanceLeftLabel.AutoSize = true;
            this.BalanceLeftLabel.Location = new System.Drawing.Point(36, 17);
            this.BalanceLeftLabel.Name = "BalanceLeftLabel";
            this.BalanceLeftLabel.Size = new System.Drawing.Size(13, 13);
            this.BalanceLeftLabel.TabIndex = 0;
            this.BalanceLeftLabel.Text = "L";
            // 
            // BalancetrackBar
            // 
            this.BalancetrackBar.LargeChange = 1;
            this.BalancetrackBar.Location = new System.Drawing.Point(19, 33);
            this.BalancetrackBar.Maximum = 24;
            this.BalancetrackBar.Minimum = -24;
            this.BalancetrackBar.Name = "BalancetrackBar";
            this.BalancetrackBar.Size = new System.Drawing.Size(113, 45);
            this.BalancetrackBar.TabIndex = 2;
            this.BalancetrackBar.TickFrequency = 2;
            this.BalancetrackBar.Scroll += new System.EventHandler(this.BalancetrackBar_Scroll);
            // 
            // VolumegroupBox
            // 
            this.VolumegroupBox.Controls.Add(this.buttonMaxVolSet);
            this.VolumegroupBox.Controls.Add(this.labelMaxVol);
            this.VolumegroupBox.Controls.Add(this.upDownMaxVol);
            this.VolumegroupBox.Controls.Add(this.LabelVolumeNotes);
            this.VolumegroupBox.Controls.Add(this.checkBoxOutputLoudness);
            this.VolumegroupBox.Controls.Add(this.checkBoxMute);
            this.VolumegroupBox.Controls.Add(this.Volumelabel);
            this.VolumegroupBox.Controls.Add(this.VolumetrackBar);
            this.VolumegroupBox.Location = new System.Drawing.Point(24, 58);
            this.VolumegroupBox.Name = "VolumegroupBox";
            this.VolumegroupBox.Size = new System.Drawing.Size(343, 131);
            this.VolumegroupBox.TabIndex = 190;
            this.VolumegroupBox.TabStop = false;
            this.VolumegroupBox.Text = "Volume";
            // 
            // buttonMaxVolSet
            // 
            this.buttonMaxVolSet.Location = new System.Drawing.Point(164, 105);
            this.buttonMaxVolSet.Name = "buttonMaxVolSet";
            this.buttonMaxVolSet.Size = new System.Drawing.Size(40, 20);
            this.buttonMaxVolSet.TabIndex = 247;
            this.buttonMaxVolSet.Text = "Set";
            this.buttonMaxVolSet.Click += new System.EventHandler(this.buttonMaxVolSet_Click);
            // 
            // labelMaxVol
            // 
            this.labelMaxVol.Location = new System.Drawing.Point(10, 107);
            this.labelMaxVol.Name = "labelMaxVol";
            this.labelMaxVol.Size = new System.Drawing.Size(96, 16);
            this.labelMaxVol.TabIndex = 245;
            this.labelMaxVol.Text = "Maximum Volume";
            // 
            // upDownMaxVol
            // 
            this.upDownMaxVol.Location = new System.Drawing.Point(106, 105);
            this.upDownMaxVol.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.upDownMaxVol.Name = "upDownMaxVol";
            this.upDownMaxVol.Size = new System.Drawing.Size(56, 20);
            this.upDownMaxVol.TabIndex = 246;
            this.upDownMaxVol.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // LabelVolumeNotes
            // 
            this.LabelVolumeNotes.Location = new System.Drawing.Point(9, 70);
            this.LabelVolumeNotes.Name = "LabelVolumeNotes";
            this.LabelVolumeNotes.Size = new System.Drawing.Size(328, 39);
            this.LabelVolumeNotes.TabIndex = 0;
            this.LabelVolumeNotes.Text = "Note:  Volume and Mute settings are only valid if device is online and identified" +
    " in the project.";
            // 
            // checkBoxOutputLoudness
            // 
            this.checkBoxOutputLoudness.AutoSize = true;
            this.checkBoxOutputLoudness.Location = new System.Drawing.Point(221, 47);
            this.checkBoxOutputLoudness.Name = "checkBoxOutputLoudness";
            this.checkBoxOutputLoudness.Size = new System.Drawing.Size(107, 17);
            this.checkBoxOutputLoudness.TabIndex = 4;
            this.checkBoxOutputLoudness.Text = "Output Loudness";
            this.checkBoxOutputLoudness.UseVisualStyleBackColor = true;
            this.checkBoxOutputLoudness.Click += new System.EventHandler(this.checkBoxOutputLoudness_Click);
            // 
            // checkBoxMute
            // 
            this.checkBoxMute.AutoSize = true;
            this.checkBoxMute.Location = new System.Drawing.Point(221, 24);
            this.checkBoxMute.Name = "checkBoxMute";
            this.checkBoxMute.Size = new System.Drawing.Size(50, 17);
            this.checkBoxMute.TabIndex = 3;
            this.checkBoxMute.Text = "Mute";
            this.checkBoxMute.UseVisualStyleBackColor = true;
            this.checkBoxMute.Click += new System.EventHandler(this.checkBoxMute_Click);
            // 
            // Volumelabel
            // 
            this.Volumelabel.BackColor = System.Drawing.SystemColors.Window;
            this.Volumelabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Volumelabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.Volumelabel.Location = new System.Drawing.Point(168, 28);
            this.Volumelabel.Name = "Volumelabel";
            this.Volumelabel.Size = new System.Drawing.Size(39, 20);
            this.Volumelabel.TabIndex = 2;
            this.Volumelabel.Text = "0";
            this.Volumelabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // VolumetrackBar
            // 
            this.VolumetrackBar.LargeChange = 1;
            this.VolumetrackBar.Location = new System.Drawing.Point(6, 21);
            this.VolumetrackBar.Maximum = 100;
            this.VolumetrackBar.Name = "VolumetrackBar";
            this.VolumetrackBar.Size = new System.Drawing.Size(156, 45);
            this.VolumetrackBar.TabIndex = 1;
            this.VolumetrackBar.TickFrequency = 5;
            this.VolumetrackBar.Scroll += new System.EventHandler(this.VolumetrackBar_Scroll);
            this.VolumetrackBar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VolumetrackBar_KeyPress);
            this.VolumetrackBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VolumetrackBar_KeyUp);
            this.VolumetrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VolumetrackBar_MouseUp);
            // 
            // OutputComboBox
            // 
            this.OutputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OutputComboBox.FormattingEnabled = true;
            this.OutputComboBox.Location = new System.Drawing.Point(25, 29);
            this.OutputComboBox.Name = "OutputComboBox";
            this.OutputComboBox.Size = new System.Drawing.Size(121, 21);
            this.OutputComboBox.TabIndex = 180;
            this.OutputComboBox.SelectedIndexChanged += new System.EventHandler(this.OutputComboBox_SelectedIndexChanged);
            // 
            // sourceGroupbox
            // 
            this.sourceGroupbox.Controls.Add(this.labelInputMode);
            this.sourceGroupbox.Controls.Add(this.comboBoxInputMode);
            this.sourceGroupbox.Controls.Add(this.InputGain_DB_Label);
            this.sourceGroupbox.Controls.Add(this.InputGainSetButton);
            this.sourceGroupbox.Controls.Add(this.InputGainTrackBar);
            this.sourceGroupbox.Controls.Add(this.InputComboBox);
            this.sourceGroupbox.Location = new System.Drawing.Point(1, 610);
            this.sourceGroupbox.Name = "sourceGroupbox";
            this.sourceGroupbox.Size = new System.Drawing.Size(441, 102);
            this.sourceGroupbox.TabIndex = 160;
            this.sourceGroupbox.TabStop = false;
            this.sourceGroupbox.Text = "Input Controls - driver named";
            // 
            // labelInputMode
            // 
            this.labelInputMode.AutoSize = true;
            this.labelInputMode.Location = new System.Drawing.Point(25, 66);
            this.labelInputMode.Name = "labelInputMode";
            this.labelInputMode.Size = new System.Drawing.Size(61, 13);
            this.labelInputMode.TabIndex = 0;
            this.labelInputMode.Text = "Input Mode";
            // 
            // comboBoxInputMode
            // 
            this.comboBoxInputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInputMode.FormattingEnabled = true;
            this.comboBoxInputMode.Items.AddRange(new object[] {
            "Direct",
            "Stream",
            "Direct + Stream"});
            this.comboBoxInputMode.Location = new System.Drawing.Point(94, 62);
            this.comboBoxInputMode.Name = "comboBoxInputMode";
            this.comboBoxInputMode.Size = new System.Drawing.Size(121, 21);
            this.comboBoxInputMode.TabIndex = 165;
            this.comboBoxInputMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxInputMode_SelectedIndexChanged);
            // 
            // InputGain_DB_Label
            // 
            this.InputGain_DB_Label.BackColor = System.Drawing.SystemColors.Window;
            this.InputGain_DB_Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InputGain_DB_Label.Location = new System.Drawing.Point(274, 27);
            this.InputGain_DB_Label.Name = "InputGain_DB_Label";
            this.InputGain_DB_Label.Size = new System.Drawing.Size(65, 20);
            this.InputGain_DB_Label.TabIndex = 163;
            this.InputGain_DB_Label.Text = "0 dB";
            this.InputGain_DB_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InputGainSetButton
            // 
            this.InputGainSetButton.Location = new System.Drawing.Point(361, 26);
            this.InputGainSetButton.Name = "InputGainSetButton";
            this.InputGainSetButton.Size = new System.Drawing.Size(45, 23);
            this.InputGainSetButton.TabIndex = 164;
            this.InputGainSetButton.Text = "Set";
            this.InputGainSetButton.UseVisualStyleBackColor = true;
            this.InputGainSetButton.Click += new System.EventHandler(this.InputGainSetButton_Click);
            // 
            // InputGainTrackBar
            // 
            this.InputGainTrackBar.Location = new System.Drawing.Point(152, 15);
            this.InputGainTrackBar.Maximum = 24;
            this.InputGainTrackBar.Minimum = -24;
            this.InputGainTrackBar.Name = "InputGainTrackBar";
            this.InputGainTrackBar.Size = new System.Drawing.Size(116, 45);
            this.InputGainTrackBar.TabIndex = 162;
            this.InputGainTrackBar.TickFrequency = 4;
            this.InputGainTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.InputGainTrackBar.Scroll += new System.EventHandler(this.InputGainTrackBar_Scroll);
            // 
            // InputComboBox
            // 
            this.InputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputComboBox.FormattingEnabled = true;
            this.InputComboBox.Location = new System.Drawing.Point(25, 27);
            this.InputComboBox.Name = "InputComboBox";
            this.InputComboBox.Size = new System.Drawing.Size(121, 21);
            this.InputComboBox.TabIndex = 161;
            this.InputComboBox.SelectedIndexChanged += new System.EventHandler(this.InputComboBox_SelectedIndexChanged);
            // 
            // linkLabelDocumentation
            // 
            this.linkLabelDocumentation.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkLabelDocumentation.Location = new System.Drawing.Point(0, 0);
            this.linkLabelDocumentation.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabelDocumentation.Name = "linkLabelDocumentation";
            this.linkLabelDocumentation.Size = new System.Drawing.Size(791, 26);
            this.linkLabelDocumentation.TabIndex = 171;
            this.linkLabelDocumentation.TabStop = true;
            this.linkLabelDocumentation.Text = "View External Documentation";
            this.linkLabelDocumentation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelDocumentation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDocumentation_LinkClicked);
            // 
            // textBox_productInfo
            // 
            this.textBox_productInfo.Location = new System.Drawing.Point(75, 25);
            this.textBox_productInfo.Name = "textBox_productInfo";
            this.textBox_productInfo.ReadOnly = true;
            this.textBox_productInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox_productInfo.Size = new System.Drawing.Size(221, 20);
            this.textBox_productInfo.TabIndex = 173;
            // 
            // label_productInfo
            // 
            this.label_productInfo.AutoSize = true;
            this.label_productInfo.Location = new System.Drawing.Point(3, 29);
            this.label_productInfo.Name = "label_productInfo";
            this.label_productInfo.Size = new System.Drawing.Size(68, 13);
            this.label_productInfo.TabIndex = 172;
            this.label_productInfo.Text = "Product Info:";
            this.label_productInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_serialNumber
            // 
            this.label_serialNumber.AutoSize = true;
            this.label_serialNumber.Location = new System.Drawing.Point(309, 29);
            this.label_serialNumber.Name = "label_serialNumber";
            this.label_serialNumber.Size = new System.Drawing.Size(76, 13);
            this.label_serialNumber.TabIndex = 174;
            this.label_serialNumber.Text = "Serial Number:";
            // 
            // tb_SerialNumber
            // 
            this.tb_SerialNumber.Location = new System.Drawing.Point(391, 25);
            this.tb_SerialNumber.Name = "tb_SerialNumber";
            this.tb_SerialNumber.ReadOnly = true;
            this.tb_SerialNumber.Size = new System.Drawing.Size(78, 20);
            this.tb_SerialNumber.TabIndex = 175;
            this.tb_SerialNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_macAddress
            // 
            this.label_macAddress.AutoSize = true;
            this.label_macAddress.Location = new System.Drawing.Point(482, 29);
            this.label_macAddress.Name = "label_macAddress";
            this.label_macAddress.Size = new System.Drawing.Size(74, 13);
            this.label_macAddress.TabIndex = 176;
            this.label_macAddress.Text = "MAC Address:";
            // 
            // tb_macAddress
            // 
            this.tb_macAddress.Location = new System.Drawing.Point(560, 25);
            this.tb_macAddress.Name = "tb_macAddress";
            this.tb_macAddress.ReadOnly = true;
            this.tb_macAddress.Size = new System.Drawing.Size(108, 20);
            this.tb_macAddress.TabIndex = 177;
            this.tb_macAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBoxTestToneGain
            // 
            this.groupBoxTestToneGain.Controls.Add(this.testToneGainOutputsComboBox);
            this.groupBoxTestToneGain.Controls.Add(this.buttonSetTestToneGain);
            this.groupBoxTestToneGain.Controls.Add(this.testToneGainUpDown);
            this.groupBoxTestToneGain.Controls.Add(this.labelTestToneGain);
            this.groupBoxTestToneGain.Location = new System.Drawing.Point(448, 612);
            this.groupBoxTestToneGain.Name = "groupBoxTestToneGain";
            this.groupBoxTestToneGain.Size = new System.Drawing.Size(243, 100);
            this.groupBoxTestToneGain.TabIndex = 178;
            this.groupBoxTestToneGain.TabStop = false;
            this.groupBoxTestToneGain.Text = "Test Tone Gain";
            // 
            // testToneGainOutputsComboBox
            // 
            this.testToneGainOutputsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.testToneGainOutputsComboBox.FormattingEnabled = true;
            this.testToneGainOutputsComboBox.Location = new System.Drawing.Point(15, 25);
            this.testToneGainOutputsComboBox.Name = "testToneGainOutputsComboBox";
            this.testToneGainOutputsComboBox.Size = new System.Drawing.Size(216, 21);
            this.testToneGainOutputsComboBox.TabIndex = 245;
            this.testToneGainOutputsComboBox.SelectedIndexChanged += new System.EventHandler(this.testToneGainOutputsComboBox_SelectedIndexChanged);
            // 
            // buttonSetTestToneGain
            // 
            this.buttonSetTestToneGain.Location = new System.Drawing.Point(162, 57);
            this.buttonSetTestToneGain.Name = "buttonSetTestToneGain";
            this.buttonSetTestToneGain.Size = new System.Drawing.Size(39, 20);
            this.buttonSetTestToneGain.TabIndex = 244;
            this.buttonSetTestToneGain.Text = "Set";
            this.buttonSetTestToneGain.UseVisualStyleBackColor = true;
            this.buttonSetTestToneGain.Click += new System.EventHandler(this.buttonSetTestToneGain_Click);
            // 
            // testToneGainUpDown
            // 
            this.testToneGainUpDown.DecimalPlaces = 1;
            this.testToneGainUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.testToneGainUpDown.Location = new System.Drawing.Point(106, 57);
            this.testToneGainUpDown.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.testToneGainUpDown.Minimum = new decimal(new int[] {
            24,
            0,
            0,
            -2147483648});
            this.testToneGainUpDown.Name = "testToneGainUpDown";
            this.testToneGainUpDown.Size = new System.Drawing.Size(56, 20);
            this.testToneGainUpDown.TabIndex = 243;
            // 
            // labelTestToneGain
            // 
            this.labelTestToneGain.AutoSize = true;
            this.labelTestToneGain.Location = new System.Drawing.Point(12, 60);
            this.labelTestToneGain.Name = "labelTestToneGain";
            this.labelTestToneGain.Size = new System.Drawing.Size(84, 13);
            this.labelTestToneGain.TabIndex = 242;
            this.labelTestToneGain.Text = "Test Tone Gain:";
            // 
            // PropertiesControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.groupBoxTestToneGain);
            this.Controls.Add(this.tb_macAddress);
            this.Controls.Add(this.label_macAddress);
            this.Controls.Add(this.tb_SerialNumber);
            this.Controls.Add(this.label_serialNumber);
            this.Controls.Add(this.textBox_productInfo);
            this.Controls.Add(this.label_productInfo);
            this.Controls.Add(this.linkLabelDocumentation);
            this.Controls.Add(this.OutputgroupBox);
            this.Controls.Add(this.sourceGroupbox);
            this.Controls.Add(this.pn_FirmwareVersion);
            this.Controls.Add(this.pn_VideoResolutions);
            this.Controls.Add(this.pn_SerialCrossOverSettings);
            this.Controls.Add(this.pn_SDVideoMode);
            this.Controls.Add(this.pn_ZigbeeServer);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(791, 707);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.pn_FirmwareVersion.ResumeLayout(false);
            this.pn_FirmwareVersion.PerformLayout();
            this.advancedAudioGroup.ResumeLayout(false);
            this.advancedAudioGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audioDelay)).EndInit();
            this.pn_SDVideoMode.ResumeLayout(false);
            this.pn_SDVideoMode.PerformLayout();
            this.pn_ZigbeeServer.ResumeLayout(false);
            this.pn_ZigbeeServer.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.pn_VideoResolutions.ResumeLayout(false);
            this.pn_VideoResolutions.PerformLayout();
            this.pn_SerialCrossOverSettings.ResumeLayout(false);
            this.OutputgroupBox.ResumeLayout(false);
            this.OutputgroupBox.PerformLayout();
            this.groupBoxAmpSelection.ResumeLayout(false);
            this.groupBoxAmpSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxVolume_numericUpDown)).EndInit();
            this.panelGroupBox.ResumeLayout(false);
            this.panelGroupBox.PerformLayout();
            this.groupBoxToneControl.ResumeLayout(false);
            this.TreblegroupBox.ResumeLayout(false);
            this.TreblegroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrebletrackBar)).EndInit();
            this.BassgroupBox.ResumeLayout(false);
            this.BassgroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BasstrackBar)).EndInit();
            this.groupBoxEqualizer.ResumeLayout(false);
            this.groupBoxEqualizer.PerformLayout();
            this.panelEQSliders.ResumeLayout(false);
            this.panelEQSliders.PerformLayout();
            this.panel_eq10.ResumeLayout(false);
            this.panel_eq10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar10)).EndInit();
            this.panel_eq9.ResumeLayout(false);
            this.panel_eq9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar9)).EndInit();
            this.panel_eq8.ResumeLayout(false);
            this.panel_eq8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar8)).EndInit();
            this.panel_eq7.ResumeLayout(false);
            this.panel_eq7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar7)).EndInit();
            this.panel_eq6.ResumeLayout(false);
            this.panel_eq6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar6)).EndInit();
            this.panel_eq5.ResumeLayout(false);
            this.panel_eq5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar5)).EndInit();
            this.panel_eq4.ResumeLayout(false);
            this.panel_eq4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar4)).EndInit();
            this.panel_eq3.ResumeLayout(false);
            this.panel_eq3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).EndInit();
            this.panel_eq2.ResumeLayout(false);
            this.panel_eq2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            this.panel_eq1.ResumeLayout(false);
            this.panel_eq1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.BalancegroupBox.ResumeLayout(false);
            this.BalancegroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BalancetrackBar)).EndInit();
            this.VolumegroupBox.ResumeLayout(false);
            this.VolumegroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownMaxVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumetrackBar)).EndInit();
            this.sourceGroupbox.ResumeLayout(false);
            this.sourceGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).EndInit();
            this.groupBoxTestToneGain.ResumeLayout(false);
            this.groupBoxTestToneGain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testToneGainUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
