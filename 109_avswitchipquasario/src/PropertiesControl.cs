/*
 * Lets a user view and change the settings of an audio matrix switch through a Driver: per-output
 * volume, bass, treble and balance, per-input gain, network addressing, factory reset and unity
 * gain. User actions call the driver's set and get methods, and the device's answers come back
 * through the driver's OnPropertyChanged event. That event is marshalled onto the UI thread, and
 * it moves a control only when the answer belongs to the output or input currently selected in the
 * combo boxes. The Load handler must subscribe to that event before it sends its first queries,
 * and Dispose unsubscribes. Fields remembering the last tone level let the bass and treble bars
 * snap to even steps in the direction the user moved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace avswitch_ip_quasario
{
    public class PropertiesControl : UserControl
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and handlers that call the driver
        /// assume it was supplied.
        /// </summary>
        private readonly Driver m_driver = null;

        bool IsInputGainChangedByUser = false;
        /// <summary>
        /// Becomes true at the end of PropertiesLoad; until then OnPropertyChanged leaves the
        /// firmware boxes alone.
        /// </summary>
        bool m_EverythingInitialized = false;
        /// <summary>
        /// The input gain bar runs 0 to 7, so the label spans 0 to 8.75 dB; step 4 shows 5 dB.
        /// </summary>
        private const float INPUT_GAIN_STEP = 1.25f;        //dB per step          2.5dB / 2
        /// <summary>
        /// Input gain replies may carry this offset on top of the 1-based input number: a reply of
        /// 3003 becomes 3002 after the minus one, then 2, which is the third combo entry.
        /// </summary>
        const int INPUT_BINDING_BASE = 3000;

        /// <summary>
        /// Each flag is set only by its own text box's TextChanged check, and Apply is re-enabled
        /// only when all three are true.
        /// </summary>
        bool ValidIPAddress = false;
        bool ValidSubnetAddress = false;
        bool ValidGatewayAddress = false;

        /// <summary>
        /// Maps a device tone reply onto the -14..14 bar as reply * 2 - 14, so a reply of 7 is
        /// centre 0 and 0 is -14.
        /// </summary>
        const int TONE_STEPS = 2;
        /// <summary>
        /// Hold the bar value before the latest change, so the ValueChanged handlers can tell which
        /// way an odd value should be rounded.
        /// </summary>
        int CurrentBassLevel = 0;
        int CurrentTrebleLevel = 0;
        int CurrentBalanceLevel = 0;

        public PropertiesControl()
        {
           // Setting SelectedIndex below raises InputGainComboBox_SelectedIndexChanged, which
           // returns early because the driver is null.
           m_driver = null;
            InitializeComponent();
            //Set the selected device to zero
            InputComboBox.SelectedIndex = 0;
        }

        public PropertiesControl(Driver driver)
        {
            m_driver = driver;
            // No input is preselected here, so InputComboBox stays at -1 until the user picks one
            // and Set does nothing until then.
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: subscribe, blank the firmware values, query outputs and network, then
        /// mark initialisation done, so that later callbacks fill the firmware boxes from fresh
        /// driver values.
        /// </summary>
        private void PropertiesLoad(object sender, EventArgs e)
        {
            //lets initialize out properties as needed
            m_driver.OnPropertyChanged += OnPropertyChanged;

            //clear out the firmware boxes for now so they are blank until they return
            m_driver.DeviceFirmwareVersion = "";
            m_driver.ZigbeeFirmwareVersion = "";
            DeviceFirmware_textbox.Text = "";
            ZigbeeFirmware_textbox.Text = "";

            m_driver.QueryAllOutputStatus();//update the driver data on the volumes
            m_driver.GetNetworkConfig();

            m_EverythingInitialized = true;
 
            // Devices without advanced controls keep only the firmware fields; advanced ones hide
            // just the Zigbee firmware pair.
            if(!m_driver.DeviceHasAdvanceControls)
            {
                //now hide controls and not ready for use controls
                SourceGroupbox.Visible = false;
                NetwortSettingsGroupBox.Visible = false;
                OutputgroupBox.Visible = false;
                AllZonesGroupBox.Visible = false;
            }
            else
            {
                ZigbeeFirmware_label.Visible = false;
                ZigbeeFirmware_textbox.Visible = false;
            }

        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // A closed page stops listening: the driver's later replies would invoke on it.
            if (disposing && m_driver != null)
                m_driver.OnPropertyChanged -= OnPropertyChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the ranges the handlers rely on: input gain 0..7, balance 0..24 starting at 12,
        /// bass and treble -14..14 in steps of 2, volume 0..100, with DHCP checked at start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ZigbeeFirmware_label = new System.Windows.Forms.Label();
            this.DeviceFirmware_label = new System.Windows.Forms.Label();
            this.ZigbeeFirmware_textbox = new System.Windows.Forms.TextBox();
            this.DeviceFirmware_textbox = new System.Windows.Forms.TextBox();
            this.SourceGroupbox = new System.Windows.Forms.GroupBox();
            this.InputGain_DB_Label = new System.Windows.Forms.Label();
            this.InputGainSetButton = new System.Windows.Forms.Button();
            this.InputGainTrackBar = new System.Windows.Forms.TrackBar();
            this.InputComboBox = new System.Windows.Forms.ComboBox();
            this.NetwortSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.GatewayLabel = new System.Windows.Forms.Label();
            this.SubnetMaskLabel = new System.Windows.Forms.Label();
            this.IPAddressLabel = new System.Windows.Forms.Label();
            this.ApplyNetworkSettingsButton = new System.Windows.Forms.Button();
            this.GatewayAddressTextBox = new System.Windows.Forms.TextBox();
            this.SubnetMaskTextBox = new System.Windows.Forms.TextBox();
            this.IPAddressTextBox = new System.Windows.Forms.TextBox();
            this.UseStaticIPCheckBox = new System.Windows.Forms.CheckBox();
            this.UseDHCPCheckBox = new System.Windows.Forms.CheckBox();
            this.OutputgroupBox = new System.Windows.Forms.GroupBox();
            this.BalancegroupBox = new System.Windows.Forms.GroupBox();
            this.BalanceRightLabel = new System.Windows.Forms.Label();
            this.BalanceCenterLabel = new System.Windows.Forms.Label();
            this.BalanceLeftLabel = new System.Windows.Forms.Label();
            this.BalancetrackBar = new System.Windows.Forms.TrackBar();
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
            this.VolumegroupBox = new System.Windows.Forms.GroupBox();
            this.Volumelabel = new System.Windows.Forms.Label();
            this.VolumetrackBar = new System.Windows.Forms.TrackBar();
            this.OutlputcomboBox = new System.Windows.Forms.ComboBox();
            this.LevelChangetoolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ResetSettingsButton = new System.Windows.Forms.Button();
            this.SetUnityGainButton = new System.Windows.Forms.Button();
            this.AllZonesGroupBox = new System.Windows.Forms.GroupBox();
            this.SourceGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).BeginInit();
            this.NetwortSettingsGroupBox.SuspendLayout();
            this.OutputgroupBox.SuspendLayout();
            this.BalancegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BalancetrackBar)).BeginInit();
            this.TreblegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrebletrackBar)).BeginInit();
            this.BassgroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BasstrackBar)).BeginInit();
            this.VolumegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VolumetrackBar)).BeginInit();
            this.AllZonesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ZigbeeFirmware_label
            // 
            this.ZigbeeFirmware_label.Location = new System.Drawing.Point(148, 9);
            this.ZigbeeFirmware_label.Name = "ZigbeeFirmware_label";
            this.ZigbeeFirmware_label.Size = new System.Drawing.Size(94, 16);
            this.ZigbeeFirmware_label.TabIndex = 12;
            this.ZigbeeFirmware_label.Text = "Zigbee Firmware";
            // 
            // DeviceFirmware_label
            // 
            this.DeviceFirmware_label.Location = new System.Drawing.Point(28, 9);
            this.DeviceFirmware_label.Name = "DeviceFirmware_label";
            this.DeviceFirmware_label.Size = new System.Drawing.Size(94, 16);
            this.DeviceFirmware_label.TabIndex = 11;
            this.DeviceFirmware_label.Text = "Device Firmware";
            // 
            // ZigbeeFirmware_textbox
            // 
            this.ZigbeeFirmware_textbox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ZigbeeFirmware_textbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ZigbeeFirmware_textbox.Location = new System.Drawing.Point(148, 25);
            this.ZigbeeFirmware_textbox.Name = "ZigbeeFirmware_textbox";
            this.ZigbeeFirmware_textbox.ReadOnly = true;
            this.ZigbeeFirmware_textbox.Size = new System.Drawing.Size(100, 20);
            this.ZigbeeFirmware_textbox.TabIndex = 10;
            this.ZigbeeFirmware_textbox.Text = "--";
            this.ZigbeeFirmware_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // DeviceFirmware_textbox
            // 
            this.DeviceFirmware_textbox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.DeviceFirmware_textbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DeviceFirmware_textbox.Location = new System.Drawing.Point(28, 25);
            this.DeviceFirmware_textbox.Name = "DeviceFirmware_textbox";
            this.DeviceFirmware_textbox.ReadOnly = true;
            this.DeviceFirmware_textbox.Size = new System.Drawing.Size(100, 20);
            this.DeviceFirmware_textbox.TabIndex = 9;
            this.DeviceFirmware_textbox.Text = "--";
            this.DeviceFirmware_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SourceGroupbox
            // 
            this.SourceGroupbox.Controls.Add(this.InputGain_DB_Label);
            this.SourceGroupbox.Controls.Add(this.InputGainSetButton);
            this.SourceGroupbox.Controls.Add(this.InputGainTrackBar);
            this.SourceGroupbox.Controls.Add(this.InputComboBox);
            this.SourceGroupbox.Location = new System.Drawing.Point(28, 258);
            this.SourceGroupbox.Name = "SourceGroupbox";
            this.SourceGroupbox.Size = new System.Drawing.Size(443, 74);
            this.SourceGroupbox.TabIndex = 13;
            this.SourceGroupbox.TabStop = false;
            this.SourceGroupbox.Text = "Source Leveling";
            // 
            // InputGain_DB_Label
            // 
            this.InputGain_DB_Label.BackColor = System.Drawing.SystemColors.Window;
            this.InputGain_DB_Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InputGain_DB_Label.Location = new System.Drawing.Point(274, 27);
            this.InputGain_DB_Label.Name = "InputGain_DB_Label";
            this.InputGain_DB_Label.Size = new System.Drawing.Size(65, 20);
            this.InputGain_DB_Label.TabIndex = 4;
            this.InputGain_DB_Label.Text = "0 dB";
            this.InputGain_DB_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InputGainSetButton
            // 
            this.InputGainSetButton.Location = new System.Drawing.Point(361, 26);
            this.InputGainSetButton.Name = "InputGainSetButton";
            this.InputGainSetButton.Size = new System.Drawing.Size(45, 23);
            this.InputGainSetButton.TabIndex = 3;
            this.InputGainSetButton.Text = "Set";
            this.InputGainSetButton.UseVisualStyleBackColor = true;
            this.InputGainSetButton.Click += new System.EventHandler(this.InputGainSetButton_Click);
            // 
            // InputGainTrackBar
            // 
            this.InputGainTrackBar.Location = new System.Drawing.Point(152, 15);
            this.InputGainTrackBar.Maximum = 7;
            this.InputGainTrackBar.Name = "InputGainTrackBar";
            this.InputGainTrackBar.Size = new System.Drawing.Size(116, 45);
            this.InputGainTrackBar.TabIndex = 1;
            this.InputGainTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.InputGainTrackBar.Scroll += new System.EventHandler(this.InputGainTrackBar_Scroll);
            this.InputGainTrackBar.ValueChanged += new System.EventHandler(this.InputGainTrackBar_ValueChanged);
            // 
            // InputComboBox
            // 
            this.InputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputComboBox.FormattingEnabled = true;
            this.InputComboBox.Items.AddRange(new object[] {
            "Audio Input 1",
            "Audio Input 2",
            "Audio Input 3",
            "Audio Input 4",
            "Audio Input 5",
            "Audio Input 6",
            "Audio Input 7",
            "Audio Input 8",
            "Audio Input 9",
            "Audio Input 10",
            "Audio Input 11",
            "Audio Input 12",
            "Audio Input 13",
            "Audio Input 14",
            "Audio Input 15",
            "Audio Input 16"});
            this.InputComboBox.Location = new System.Drawing.Point(25, 27);
            this.InputComboBox.Name = "InputComboBox";
            this.InputComboBox.Size = new System.Drawing.Size(121, 21);
            this.InputComboBox.TabIndex = 0;
            this.InputComboBox.SelectedIndexChanged += new System.EventHandler(this.InputGainComboBox_SelectedIndexChanged);
            // 
            // NetwortSettingsGroupBox
            // 
            this.NetwortSettingsGroupBox.Controls.Add(this.GatewayLabel);
            this.NetwortSettingsGroupBox.Controls.Add(this.SubnetMaskLabel);
            this.NetwortSettingsGroupBox.Controls.Add(this.IPAddressLabel);
            this.NetwortSettingsGroupBox.Controls.Add(this.ApplyNetworkSettingsButton);
            this.NetwortSettingsGroupBox.Controls.Add(this.GatewayAddressTextBox);
            this.NetwortSettingsGroupBox.Controls.Add(this.SubnetMaskTextBox);
            this.NetwortSettingsGroupBox.Controls.Add(this.IPAddressTextBox);
            this.NetwortSettingsGroupBox.Controls.Add(this.UseStaticIPCheckBox);
            this.NetwortSettingsGroupBox.Controls.Add(this.UseDHCPCheckBox);
            this.NetwortSettingsGroupBox.Location = new System.Drawing.Point(28, 338);
            this.NetwortSettingsGroupBox.Name = "NetwortSettingsGroupBox";
            this.NetwortSettingsGroupBox.Size = new System.Drawing.Size(443, 184);
            this.NetwortSettingsGroupBox.TabIndex = 14;
            this.NetwortSettingsGroupBox.TabStop = false;
            this.NetwortSettingsGroupBox.Text = "Network Settings";
            // 
            // GatewayLabel
            // 
            this.GatewayLabel.AutoSize = true;
            this.GatewayLabel.Enabled = false;
            this.GatewayLabel.Location = new System.Drawing.Point(68, 123);
            this.GatewayLabel.Name = "GatewayLabel";
            this.GatewayLabel.Size = new System.Drawing.Size(52, 13);
            this.GatewayLabel.TabIndex = 9;
            this.GatewayLabel.Text = "Gateway:";
            // 
            // SubnetMaskLabel
            // 
            this.SubnetMaskLabel.Enabled = false;
            this.SubnetMaskLabel.Location = new System.Drawing.Point(68, 100);
            this.SubnetMaskLabel.Name = "SubnetMaskLabel";
            this.SubnetMaskLabel.Size = new System.Drawing.Size(73, 13);
            this.SubnetMaskLabel.TabIndex = 8;
            this.SubnetMaskLabel.Text = "Subnet Mask:";
            // 
            // IPAddressLabel
            // 
            this.IPAddressLabel.AutoSize = true;
            this.IPAddressLabel.Enabled = false;
            this.IPAddressLabel.Location = new System.Drawing.Point(68, 74);
            this.IPAddressLabel.Name = "IPAddressLabel";
            this.IPAddressLabel.Size = new System.Drawing.Size(61, 13);
            this.IPAddressLabel.TabIndex = 7;
            this.IPAddressLabel.Text = "IP Address:";
            // 
            // ApplyNetworkSettingsButton
            // 
            this.ApplyNetworkSettingsButton.Location = new System.Drawing.Point(303, 149);
            this.ApplyNetworkSettingsButton.Name = "ApplyNetworkSettingsButton";
            this.ApplyNetworkSettingsButton.Size = new System.Drawing.Size(93, 23);
            this.ApplyNetworkSettingsButton.TabIndex = 4;
            this.ApplyNetworkSettingsButton.Text = "Apply Settings";
            this.ApplyNetworkSettingsButton.UseVisualStyleBackColor = true;
            this.ApplyNetworkSettingsButton.Click += new System.EventHandler(this.ApplyNetworkSettingsButton_Click);
            // 
            // GatewayAddressTextBox
            // 
            this.GatewayAddressTextBox.Enabled = false;
            this.GatewayAddressTextBox.Location = new System.Drawing.Point(152, 123);
            this.GatewayAddressTextBox.Name = "GatewayAddressTextBox";
            this.GatewayAddressTextBox.ReadOnly = true;
            this.GatewayAddressTextBox.Size = new System.Drawing.Size(130, 20);
            this.GatewayAddressTextBox.TabIndex = 6;
            this.GatewayAddressTextBox.TextChanged += new System.EventHandler(this.GatewayAddressTextBox_TextChanged);
            // 
            // SubnetMaskTextBox
            // 
            this.SubnetMaskTextBox.Enabled = false;
            this.SubnetMaskTextBox.Location = new System.Drawing.Point(152, 97);
            this.SubnetMaskTextBox.Name = "SubnetMaskTextBox";
            this.SubnetMaskTextBox.ReadOnly = true;
            this.SubnetMaskTextBox.Size = new System.Drawing.Size(130, 20);
            this.SubnetMaskTextBox.TabIndex = 5;
            this.SubnetMaskTextBox.TextChanged += new System.EventHandler(this.SubnetMaskTextBox_TextChanged);
            // 
            // IPAddressTextBox
            // 
            this.IPAddressTextBox.Enabled = false;
            this.IPAddressTextBox.Location = new System.Drawing.Point(152, 71);
            this.IPAddressTextBox.Name = "IPAddressTextBox";
            this.IPAddressTextBox.ReadOnly = true;
            this.IPAddressTextBox.Size = new System.Drawing.Size(130, 20);
            this.IPAddressTextBox.TabIndex = 4;
            this.IPAddressTextBox.TextChanged += new System.EventHandler(this.IPAddressTextBox_TextChanged);
            // 
            // UseStaticIPCheckBox
            // 
            this.UseStaticIPCheckBox.AutoSize = true;
            this.UseStaticIPCheckBox.Location = new System.Drawing.Point(22, 42);
            this.UseStaticIPCheckBox.Name = "UseStaticIPCheckBox";
            this.UseStaticIPCheckBox.Size = new System.Drawing.Size(88, 17);
            this.UseStaticIPCheckBox.TabIndex = 3;
            this.UseStaticIPCheckBox.Text = "Use Static IP";
            this.UseStaticIPCheckBox.UseVisualStyleBackColor = true;
            this.UseStaticIPCheckBox.CheckedChanged += new System.EventHandler(this.UseStaticIPCheckBox_CheckedChanged);
            this.UseStaticIPCheckBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UseStaticIPCheckBox_MouseClick);
            // 
            // UseDHCPCheckBox
            // 
            this.UseDHCPCheckBox.AutoSize = true;
            this.UseDHCPCheckBox.Checked = true;
            this.UseDHCPCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UseDHCPCheckBox.Location = new System.Drawing.Point(22, 19);
            this.UseDHCPCheckBox.Name = "UseDHCPCheckBox";
            this.UseDHCPCheckBox.Size = new System.Drawing.Size(78, 17);
            this.UseDHCPCheckBox.TabIndex = 2;
            this.UseDHCPCheckBox.Text = "Use DHCP";
            this.UseDHCPCheckBox.UseVisualStyleBackColor = true;
            this.UseDHCPCheckBox.CheckedChanged += new System.EventHandler(this.UseDHCPCheckBox_CheckedChanged);
            this.UseDHCPCheckBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UseDHCPCheckBox_MouseClick);
            // 
            // OutputgroupBox
            // 
            this.OutputgroupBox.Controls.Add(this.BalancegroupBox);
            this.OutputgroupBox.Controls.Add(this.TreblegroupBox);
            this.OutputgroupBox.Controls.Add(this.BassgroupBox);
            this.OutputgroupBox.Controls.Add(this.VolumegroupBox);
            this.OutputgroupBox.Controls.Add(this.OutlputcomboBox);
            this.OutputgroupBox.Location = new System.Drawing.Point(28, 51);
            this.OutputgroupBox.Name = "OutputgroupBox";
            this.OutputgroupBox.Size = new System.Drawing.Size(443, 201);
            this.OutputgroupBox.TabIndex = 15;
            this.OutputgroupBox.TabStop = false;
            this.OutputgroupBox.Text = "Output Controls";
            // 
            // BalancegroupBox
            // 
            this.BalancegroupBox.Controls.Add(this.BalanceRightLabel);
            this.BalancegroupBox.Controls.Add(this.BalanceCenterLabel);
            this.BalancegroupBox.Controls.Add(this.BalanceLeftLabel);
            this.BalancegroupBox.Controls.Add(this.BalancetrackBar);
            this.BalancegroupBox.Location = new System.Drawing.Point(295, 112);
            this.BalancegroupBox.Name = "BalancegroupBox";
            this.BalancegroupBox.Size = new System.Drawing.Size(131, 83);
            this.BalancegroupBox.TabIndex = 8;
            this.BalancegroupBox.TabStop = false;
            this.BalancegroupBox.Text = "Balance";
            // 
            // BalanceRightLabel
            // 
            this.BalanceRightLabel.AutoSize = true;
            this.BalanceRightLabel.Location = new System.Drawing.Point(107, 16);
            this.BalanceRightLabel.Name = "BalanceRightLabel";
            this.BalanceRightLabel.Size = new System.Drawing.Size(15, 13);
            this.BalanceRightLabel.TabIndex = 16;
            this.BalanceRightLabel.Text = "R";
            // 
            // BalanceCenterLabel
            // 
            this.BalanceCenterLabel.AutoSize = true;
            this.BalanceCenterLabel.Location = new System.Drawing.Point(58, 16);
            this.BalanceCenterLabel.Name = "BalanceCenterLabel";
            this.BalanceCenterLabel.Size = new System.Drawing.Size(14, 13);
            this.BalanceCenterLabel.TabIndex = 4;
            this.BalanceCenterLabel.Text = "C";
            // 
            // BalanceLeftLabel
            // 
            this.BalanceLeftLabel.AutoSize = true;
            this.BalanceLeftLabel.Location = new System.Drawing.Point(9, 16);
            this.BalanceLeftLabel.Name = "BalanceLeftLabel";
            this.BalanceLeftLabel.Size = new System.Drawing.Size(13, 13);
            this.BalanceLeftLabel.TabIndex = 3;
            this.BalanceLeftLabel.Text = "L";
            // 
            // BalancetrackBar
            // 
            this.BalancetrackBar.LargeChange = 1;
            this.BalancetrackBar.Location = new System.Drawing.Point(9, 32);
            this.BalancetrackBar.Maximum = 24;
            this.BalancetrackBar.Name = "BalancetrackBar";
            this.BalancetrackBar.Size = new System.Drawing.Size(113, 45);
            this.BalancetrackBar.TabIndex = 2;
            this.BalancetrackBar.TickFrequency = 2;
            this.BalancetrackBar.Value = 12;
            this.BalancetrackBar.Scroll += new System.EventHandler(this.BalancetrackBar_Scroll);
            this.BalancetrackBar.ValueChanged += new System.EventHandler(this.BalancetrackBar_ValueChanged);
            this.BalancetrackBar.Enter += new System.EventHandler(this.BalancetrackBar_Enter);
            // 
            // TreblegroupBox
            // 
            this.TreblegroupBox.Controls.Add(this.TrebleMaxLabel);
            this.TreblegroupBox.Controls.Add(this.TrebleEvenLabel);
            this.TreblegroupBox.Controls.Add(this.TrebleMinLabel);
            this.TreblegroupBox.Controls.Add(this.TrebletrackBar);
            this.TreblegroupBox.Location = new System.Drawing.Point(156, 112);
            this.TreblegroupBox.Name = "TreblegroupBox";
            this.TreblegroupBox.Size = new System.Drawing.Size(131, 83);
            this.TreblegroupBox.TabIndex = 7;
            this.TreblegroupBox.TabStop = false;
            this.TreblegroupBox.Text = "Treble";
            // 
            // TrebleMaxLabel
            // 
            this.TrebleMaxLabel.AutoSize = true;
            this.TrebleMaxLabel.Location = new System.Drawing.Point(103, 16);
            this.TrebleMaxLabel.Name = "TrebleMaxLabel";
            this.TrebleMaxLabel.Size = new System.Drawing.Size(19, 13);
            this.TrebleMaxLabel.TabIndex = 21;
            this.TrebleMaxLabel.Text = "14";
            // 
            // TrebleEvenLabel
            // 
            this.TrebleEvenLabel.AutoSize = true;
            this.TrebleEvenLabel.Location = new System.Drawing.Point(59, 16);
            this.TrebleEvenLabel.Name = "TrebleEvenLabel";
            this.TrebleEvenLabel.Size = new System.Drawing.Size(13, 13);
            this.TrebleEvenLabel.TabIndex = 21;
            this.TrebleEvenLabel.Text = "0";
            // 
            // TrebleMinLabel
            // 
            this.TrebleMinLabel.AutoSize = true;
            this.TrebleMinLabel.Location = new System.Drawing.Point(9, 16);
            this.TrebleMinLabel.Name = "TrebleMinLabel";
            this.TrebleMinLabel.Size = new System.Drawing.Size(22, 13);
            this.TrebleMinLabel.TabIndex = 20;
            this.TrebleMinLabel.Text = "-14";
            // 
            // TrebletrackBar
            // 
            this.TrebletrackBar.LargeChange = 2;
            this.TrebletrackBar.Location = new System.Drawing.Point(9, 32);
            this.TrebletrackBar.Maximum = 14;
            this.TrebletrackBar.Minimum = -14;
            this.TrebletrackBar.Name = "TrebletrackBar";
            this.TrebletrackBar.Size = new System.Drawing.Size(113, 45);
            this.TrebletrackBar.SmallChange = 2;
            this.TrebletrackBar.TabIndex = 4;
            this.TrebletrackBar.TickFrequency = 2;
            this.TrebletrackBar.Scroll += new System.EventHandler(this.TrebletrackBar_Scroll);
            this.TrebletrackBar.ValueChanged += new System.EventHandler(this.TrebletrackBar_ValueChanged);
            this.TrebletrackBar.Enter += new System.EventHandler(this.TrebletrackBar_Enter);
            this.TrebletrackBar.Leave += new System.EventHandler(this.TrebletrackBar_Leave);
            // 
            // BassgroupBox
            // 
            this.BassgroupBox.Controls.Add(this.BassMaxLabel);
            this.BassgroupBox.Controls.Add(this.BassEvenLabel);
            this.BassgroupBox.Controls.Add(this.BassMinLabel);
            this.BassgroupBox.Controls.Add(this.BasstrackBar);
            this.BassgroupBox.Location = new System.Drawing.Point(17, 112);
            this.BassgroupBox.Name = "BassgroupBox";
            this.BassgroupBox.Size = new System.Drawing.Size(131, 83);
            this.BassgroupBox.TabIndex = 6;
            this.BassgroupBox.TabStop = false;
            this.BassgroupBox.Text = "Bass";
            // 
            // BassMaxLabel
            // 
            this.BassMaxLabel.AutoSize = true;
            this.BassMaxLabel.Location = new System.Drawing.Point(103, 16);
            this.BassMaxLabel.Name = "BassMaxLabel";
            this.BassMaxLabel.Size = new System.Drawing.Size(19, 13);
            this.BassMaxLabel.TabIndex = 20;
            this.BassMaxLabel.Text = "14";
            // 
            // BassEvenLabel
            // 
            this.BassEvenLabel.AutoSize = true;
            this.BassEvenLabel.Location = new System.Drawing.Point(59, 16);
            this.BassEvenLabel.Name = "BassEvenLabel";
            this.BassEvenLabel.Size = new System.Drawing.Size(13, 13);
            this.BassEvenLabel.TabIndex = 20;
            this.BassEvenLabel.Text = "0";
            // 
            // BassMinLabel
            // 
            this.BassMinLabel.AutoSize = true;
            this.BassMinLabel.Location = new System.Drawing.Point(9, 16);
            this.BassMinLabel.Name = "BassMinLabel";
            this.BassMinLabel.Size = new System.Drawing.Size(22, 13);
            this.BassMinLabel.TabIndex = 19;
            this.BassMinLabel.Text = "-14";
            // 
            // BasstrackBar
            // 
            this.BasstrackBar.LargeChange = 2;
            this.BasstrackBar.Location = new System.Drawing.Point(9, 32);
            this.BasstrackBar.Maximum = 14;
            this.BasstrackBar.Minimum = -14;
            this.BasstrackBar.Name = "BasstrackBar";
            this.BasstrackBar.Size = new System.Drawing.Size(113, 45);
            this.BasstrackBar.SmallChange = 2;
            this.BasstrackBar.TabIndex = 3;
            this.BasstrackBar.TickFrequency = 2;
            this.BasstrackBar.Scroll += new System.EventHandler(this.BasstrackBar_Scroll);
            this.BasstrackBar.ValueChanged += new System.EventHandler(this.BasstrackBar_ValueChanged);
            this.BasstrackBar.Enter += new System.EventHandler(this.BasstrackBar_Enter);
            this.BasstrackBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BasstrackBar_KeyDown);
            this.BasstrackBar.Leave += new System.EventHandler(this.BasstrackBar_Leave);
            // 
            // VolumegroupBox
            // 
            this.VolumegroupBox.Controls.Add(this.Volumelabel);
            this.VolumegroupBox.Controls.Add(this.VolumetrackBar);
            this.VolumegroupBox.Location = new System.Drawing.Point(165, 19);
            this.VolumegroupBox.Name = "VolumegroupBox";
            this.VolumegroupBox.Size = new System.Drawing.Size(234, 72);
            this.VolumegroupBox.TabIndex = 5;
            this.VolumegroupBox.TabStop = false;
            this.VolumegroupBox.Text = "Volume";
            // 
            // Volumelabel
            // 
            this.Volumelabel.BackColor = System.Drawing.SystemColors.Window;
            this.Volumelabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Volumelabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.Volumelabel.Location = new System.Drawing.Point(168, 21);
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
            this.VolumetrackBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VolumetrackBar_ValueChanged);
            this.VolumetrackBar.MouseCaptureChanged += new System.EventHandler(this.VolumetrackBar_ValueChanged);
            // 
            // OutlputcomboBox
            // 
            this.OutlputcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OutlputcomboBox.FormattingEnabled = true;
            this.OutlputcomboBox.Items.AddRange(new object[] {
            "Audio Output 1",
            "Audio Output 2",
            "Audio Output 3",
            "Audio Output 4",
            "Audio Output 5",
            "Audio Output 6",
            "Audio Output 7",
            "Audio Output 8",
            "Audio Output 9",
            "Audio Output 10",
            "Audio Output 11",
            "Audio Output 12",
            "Audio Output 13",
            "Audio Output 14",
            "Audio Output 15",
            "Audio Output 16"});
            this.OutlputcomboBox.Location = new System.Drawing.Point(25, 29);
            this.OutlputcomboBox.Name = "OutlputcomboBox";
            this.OutlputcomboBox.Size = new System.Drawing.Size(121, 21);
            this.OutlputcomboBox.TabIndex = 0;
            this.OutlputcomboBox.SelectedIndexChanged += new System.EventHandler(this.OutlputcomboBox_SelectedIndexChanged);
            // 
            // ResetSettingsButton
            // 
            this.ResetSettingsButton.Location = new System.Drawing.Point(22, 19);
            this.ResetSettingsButton.Name = "ResetSettingsButton";
            this.ResetSettingsButton.Size = new System.Drawing.Size(91, 23);
            this.ResetSettingsButton.TabIndex = 16;
            this.ResetSettingsButton.Text = "Reset Settings";
            this.ResetSettingsButton.UseVisualStyleBackColor = true;
            this.ResetSettingsButton.Click += new System.EventHandler(this.ResetSettingsButton_Click);
            // 
            // SetUnityGainButton
            // 
            this.SetUnityGainButton.Location = new System.Drawing.Point(134, 19);
            this.SetUnityGainButton.Name = "SetUnityGainButton";
            this.SetUnityGainButton.Size = new System.Drawing.Size(91, 23);
            this.SetUnityGainButton.TabIndex = 17;
            this.SetUnityGainButton.Text = "Set Unity Gain";
            this.SetUnityGainButton.UseVisualStyleBackColor = true;
            this.SetUnityGainButton.Click += new System.EventHandler(this.SetUnityGainButton_Click);
            // 
            // AllZonesGroupBox
            // 
            this.AllZonesGroupBox.Controls.Add(this.ResetSettingsButton);
            this.AllZonesGroupBox.Controls.Add(this.SetUnityGainButton);
            this.AllZonesGroupBox.Location = new System.Drawing.Point(28, 528);
            this.AllZonesGroupBox.Name = "AllZonesGroupBox";
            this.AllZonesGroupBox.Size = new System.Drawing.Size(443, 55);
            this.AllZonesGroupBox.TabIndex = 18;
            this.AllZonesGroupBox.TabStop = false;
            this.AllZonesGroupBox.Text = "All Channels";
            // 
            // PropertiesControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.AllZonesGroupBox);
            this.Controls.Add(this.OutputgroupBox);
            this.Controls.Add(this.NetwortSettingsGroupBox);
            this.Controls.Add(this.SourceGroupbox);
            this.Controls.Add(this.ZigbeeFirmware_label);
            this.Controls.Add(this.DeviceFirmware_label);
            this.Controls.Add(this.ZigbeeFirmware_textbox);
            this.Controls.Add(this.DeviceFirmware_textbox);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(519, 589);
            this.Load += new System.EventHandler(this.PropertiesLoad);
            this.SourceGroupbox.ResumeLayout(false);
            this.SourceGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).EndInit();
            this.NetwortSettingsGroupBox.ResumeLayout(false);
            this.NetwortSettingsGroupBox.PerformLayout();
            this.OutputgroupBox.ResumeLayout(false);
            this.BalancegroupBox.ResumeLayout(false);
            this.BalancegroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BalancetrackBar)).EndInit();
            this.TreblegroupBox.ResumeLayout(false);
            this.TreblegroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrebletrackBar)).EndInit();
            this.BassgroupBox.ResumeLayout(false);
            this.BassgroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BasstrackBar)).EndInit();
            this.VolumegroupBox.ResumeLayout(false);
            this.VolumegroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VolumetrackBar)).EndInit();
            this.AllZonesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Owns the tooltip, so disposing it in Dispose also releases LevelChangetoolTip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label ZigbeeFirmware_label;
        private System.Windows.Forms.Label DeviceFirmware_label;
        private System.Windows.Forms.TextBox ZigbeeFirmware_textbox;
        private System.Windows.Forms.TextBox DeviceFirmware_textbox;
        private System.Windows.Forms.GroupBox SourceGroupbox;
        private System.Windows.Forms.Button InputGainSetButton;
        private System.Windows.Forms.TrackBar InputGainTrackBar;
        private System.Windows.Forms.ComboBox InputComboBox;
        private System.Windows.Forms.GroupBox NetwortSettingsGroupBox;
        private System.Windows.Forms.CheckBox UseStaticIPCheckBox;
        private System.Windows.Forms.CheckBox UseDHCPCheckBox;
        private System.Windows.Forms.Label GatewayLabel;
        private System.Windows.Forms.Label SubnetMaskLabel;
        private System.Windows.Forms.Label IPAddressLabel;
        private System.Windows.Forms.Button ApplyNetworkSettingsButton;
        private System.Windows.Forms.TextBox GatewayAddressTextBox;
        private System.Windows.Forms.TextBox SubnetMaskTextBox;
        private System.Windows.Forms.TextBox IPAddressTextBox;
        private System.Windows.Forms.Label InputGain_DB_Label;
        private System.Windows.Forms.GroupBox OutputgroupBox;
        private System.Windows.Forms.GroupBox BalancegroupBox;
        private System.Windows.Forms.TrackBar BalancetrackBar;
        private System.Windows.Forms.GroupBox TreblegroupBox;
        private System.Windows.Forms.TrackBar TrebletrackBar;
        private System.Windows.Forms.GroupBox BassgroupBox;
        private System.Windows.Forms.TrackBar BasstrackBar;
        private System.Windows.Forms.GroupBox VolumegroupBox;
        private System.Windows.Forms.TrackBar VolumetrackBar;
        private System.Windows.Forms.ComboBox OutlputcomboBox;
        private System.Windows.Forms.ToolTip LevelChangetoolTip;
        private System.Windows.Forms.Label BalanceLeftLabel;
        private System.Windows.Forms.Label BalanceRightLabel;
        private System.Windows.Forms.Label BalanceCenterLabel;
        private System.Windows.Forms.Label BassMinLabel;
        private System.Windows.Forms.Label Volumelabel;
        private System.Windows.Forms.Label TrebleMinLabel;
        private System.Windows.Forms.Label BassMaxLabel;
        private System.Windows.Forms.Label BassEvenLabel;
        private System.Windows.Forms.Button ResetSettingsButton;
        private System.Windows.Forms.Button SetUnityGainButton;
        private System.Windows.Forms.Label TrebleMaxLabel;
        private System.Windows.Forms.GroupBox AllZonesGroupBox;
        private System.Windows.Forms.Label TrebleEvenLabel;

        #endregion

        /// <summary>
        /// This is callback from driver when a property has changed.
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="val"></param>
        private void OnPropertyChanged(Property prop, object val)
        {
            // The driver may raise this from another thread; BeginInvoke queues the same call on
            // the UI thread and this pass returns, so the body below only ever runs on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandlerProperty(OnPropertyChanged), prop, val);
                return;
            }

            // A queued call can run after the control was closed, so it stops here rather than
            // touching disposed controls.
            if (this.IsDisposed)
                return;

            switch (prop)
            {
                case Property.input_gain:
                    {
                        //pass the data back from the device. 0 = input #, 1 = gain db
                        //significant input offset on the binding number so it does not roll over to common send values
                        int ibind = ((int[])val)[0] - 1;
                        // val is an int array: [0] is the 1-based input number, possibly offset by
                        // INPUT_BINDING_BASE, and [1] is the gain in device units.
                        int igain = ((int[])val)[1];
                        if (ibind >= INPUT_BINDING_BASE)
                            ibind -= INPUT_BINDING_BASE;
                        if (InputComboBox.SelectedIndex == ibind)
                        {
                            // The driver converts device gain into bar steps, and the result is
                            // clamped to 0..7 because assigning TrackBar.Value outside its range
                            // throws.
                            int iHWGain = m_driver.ConvertInputGain_to_driver(igain);
                            if (iHWGain > InputGainTrackBar.Maximum)
                                iHWGain = InputGainTrackBar.Maximum;
                            if (iHWGain < InputGainTrackBar.Minimum)
                                iHWGain = InputGainTrackBar.Minimum;
                            InputGainTrackBar.Value = iHWGain;
                            InputGain_DB_Label.Text = InputGain_convert_step_to_DB(InputGainTrackBar.Value).ToString() + " db";
                        }
                        break;
                    }
                case Property.volume:
                    {
                        //pass the data back from the device. 0 = output #, 1 = volume db
                        int iBinding = ((int[])val)[0] - 1;
                        int iVolume = ((int[])val)[1];
                        //only update this outputs control
                        if (OutlputcomboBox.SelectedIndex == iBinding)
                        {
                            // Volume is sent only from KeyUp and MouseCaptureChanged, so setting
                            // the bar here updates the display without sending the value back.
                            VolumetrackBar.Value = iVolume;
                            Volumelabel.Text = VolumetrackBar.Value.ToString();
                        }
                        break;
                    }
                case Property.bass:
                    {
                        //pass the data back from the device. 0 = output #, 1 = bass db
                        int iBinding = ((int[])val)[0] - 1;
                        int iBass = ((int[])val)[1];
                        if (OutlputcomboBox.SelectedIndex == iBinding)
                        {
                            // Setting Value raises BasstrackBar_ValueChanged, which passes the new
                            // level to setBassLevel; the mapping always yields an even number, so
                            // no snapping happens.
                            BasstrackBar.Value = (iBass * TONE_STEPS) - BasstrackBar.Maximum;
                        }
                        break;
                    }
                case Property.treble:
                    {
                        //pass the data back from the device. 0 = output #, 1 = treble db
                        int iBinding = ((int[])val)[0] - 1;
                        int iTreble = ((int[])val)[1];
                        if (OutlputcomboBox.SelectedIndex == iBinding)
                        {
                            // Same mapping and same ValueChanged path as bass, here reaching
                            // setTrebleLevel.
                            TrebletrackBar.Value = (iTreble * TONE_STEPS) - TrebletrackBar.Maximum;
                        }
                        break;
                    }
                case Property.balance:
                    {
                        //pass the data back from the device. 0 = output #, 1 = balance setting
                        int iBinding = ((int[])val)[0] - 1;
                        int iBalance = ((int[])val)[1];
                        if (OutlputcomboBox.SelectedIndex == iBinding)
                        {
                            // The raw 0..24 reply goes straight onto the bar, and its ValueChanged
                            // handler then sends it on as a percentage.
                            BalancetrackBar.Value = iBalance;
                        }
                        break;
                    }
                // Network data is read from the driver's properties rather than from val; checking
                // the boxes runs their CheckedChanged handlers, and setting the texts reruns
                // address validation.
                case Property.network:
                    {
                        if (m_driver.DeviceDHCPENABLE)
                        {
                            UseDHCPCheckBox.Checked = m_driver.DeviceDHCPENABLE;
                            UseStaticIPCheckBox.Checked = false;
                        }
                        else
                        {
                            UseDHCPCheckBox.Checked = false;
                            UseStaticIPCheckBox.Checked = true;
                        }
                        IPAddressTextBox.Text = m_driver.DeviceIPAddress;
                        SubnetMaskTextBox.Text = m_driver.DeviceSubnetMask;
                        GatewayAddressTextBox.Text = m_driver.DeviceGateway;
                        break;
                    }
            }

            // Runs after every callback, whatever the property, so the firmware boxes pick up
            // versions as soon as the driver holds them.
            if (m_EverythingInitialized)
            {
                DeviceFirmware_textbox.Text = m_driver.DeviceFirmwareVersion;
                ZigbeeFirmware_textbox.Text = m_driver.ZigbeeFirmwareVersion;
            }
        }

        private void InputGainTrackBar_Scroll(object sender, EventArgs e)
        {
            //update the label
            InputGain_DB_Label.Text = InputGain_convert_step_to_DB(InputGainTrackBar.Value).ToString() + " db";
        }

        private void InputGainSetButton_Click(object sender, EventArgs e)
        {
            int iInput = InputComboBox.SelectedIndex;
            // SelectedIndex is -1 when no input is chosen, and then nothing is sent; otherwise the
            // index and bar step are turned into the driver's binding and gain units.
            if(iInput >= 0)
                m_driver.SetInputGainLevel(m_driver.getInputBinding(iInput), m_driver.ConvertInputGain_to_switch(InputGainTrackBar.Value));
        }

        //converts the track bar number to dB value
        private float InputGain_convert_step_to_DB(int val)
        {
            // Step 6 becomes 7.5 dB.
            return(val * INPUT_GAIN_STEP);
        }

        //determines the track bar position based on the dB value sent
        private int InputGain_convert_DB_to_step(float val)
        {
            // Truncates toward zero: 4.9 dB / 1.25 = 3.92 becomes step 3.
            return((int)(val / INPUT_GAIN_STEP));
        }

        /// <summary>
        /// Enable or Disable DHCP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UseDHCPCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when DHCP becomes checked; unchecking it is handled by the static IP
            // handler's state. Apply is enabled without checking the address flags, because DHCP
            // mode sends no addresses.
            if (UseDHCPCheckBox.Checked)
            {
                if (UseDHCPCheckBox.Checked)
                {
                    //Grey and disable the static IP text boxes and labels
                    IPAddressTextBox.Enabled = false;
                    IPAddressTextBox.ReadOnly = true;
                    SubnetMaskTextBox.Enabled = false;
                    SubnetMaskTextBox.ReadOnly = true;
                    GatewayAddressTextBox.Enabled = false;
                    GatewayAddressTextBox.ReadOnly = true;

                    IPAddressLabel.Enabled = false;
                    SubnetMaskLabel.Enabled = false;
                    GatewayLabel.Enabled = false;

                    ApplyNetworkSettingsButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Enable or Disable Static IP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UseStaticIPCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike DHCP, static mode enables Apply only if all three address flags are already
            // true.
            if (UseStaticIPCheckBox.Checked)
            {
                if (UseStaticIPCheckBox.Checked)
                {
                    //Enable to the static IP text boxes and labels
                    IPAddressTextBox.Enabled = true;
                    IPAddressTextBox.ReadOnly = false;
                    SubnetMaskTextBox.Enabled = true;
                    SubnetMaskTextBox.ReadOnly = false;
                    GatewayAddressTextBox.Enabled = true;
                    GatewayAddressTextBox.ReadOnly = false;

                    IPAddressLabel.Enabled = true;
                    SubnetMaskLabel.Enabled = true;
                    GatewayLabel.Enabled = true;
                    //check validity of IP addresses
                    if (ValidIPAddress && ValidSubnetAddress && ValidGatewayAddress)
                    {
                        ApplyNetworkSettingsButton.Enabled = true;
                    }
                    else
                    {
                        ApplyNetworkSettingsButton.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mouse Click for DHCP change - update the check boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UseDHCPCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Together with the static IP handler this makes the two boxes act as a pair: after a
            // mouse click the clicked box is checked and the other cleared, whatever toggle the
            // click itself made.
            UseDHCPCheckBox.Checked = true;
            UseStaticIPCheckBox.Checked = false;
        }

        /// <summary>
        /// Mouse Click for Static IP change - update the check boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UseStaticIPCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            UseDHCPCheckBox.Checked = false;
            UseStaticIPCheckBox.Checked = true;
        }

        private void InputGainComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, including the SelectedIndex = 0 set in the
            // parameterless constructor, where there is no driver to query.
            if (m_driver == null)
                return;
            // The driver maps the 0-based combo index to its input binding before querying; the
            // answer returns through OnPropertyChanged.
            m_driver.GetInputGainLevel(m_driver.getInputBinding(InputComboBox.SelectedIndex));
        }

        /// <summary>
        /// Also fires when OnPropertyChanged sets the bar, so the label follows device replies as
        /// well as the user.
        /// </summary>
        private void InputGainTrackBar_ValueChanged(object sender, EventArgs e)
        {
            //update the label
            InputGain_DB_Label.Text = InputGain_convert_step_to_DB(InputGainTrackBar.Value).ToString() + " db";
        }

        /// <summary>
        /// This function updates the network settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyNetworkSettingsButton_Click(object sender, EventArgs e)
        {
            // DHCP sends empty strings for all three addresses; static mode sends the text boxes
            // exactly as typed.
            if (UseDHCPCheckBox.Checked)
            {
                //network_config ipaddr subnet gateway
                m_driver.SetNetworkConfig(UseDHCPCheckBox.Checked, "", "", "");
            }
            else
            {
                m_driver.SetNetworkConfig(UseDHCPCheckBox.Checked, IPAddressTextBox.Text, SubnetMaskTextBox.Text, GatewayAddressTextBox.Text);
            }
        }

        /// <summary>
        /// Function to verify the To validate an IP address.
        /// 
        /// Ref: https://msdn.microsoft.com/en-us/library/system.net.ipaddress(v=vs.110).aspx
        /// Ref: http://www.digi.com/wiki/developer/index.php/TCP/IP_Hexadecimal_Conversion_Example#How_to_Calculate_the_Hexadecimal_Value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IPAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            string pattern = @"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b";
            string input = IPAddressTextBox.Text;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
            System.Net.IPAddress address;

            if (!reg.IsMatch(input) || !System.Net.IPAddress.TryParse(IPAddressTextBox.Text, out address))
            {
                IPAddressTextBox.BackColor = System.Drawing.Color.Red;
                ValidIPAddress = false;
                // Any invalid field disables Apply at once, while a valid one enables it only when
                // the other two flags are also true.
                ApplyNetworkSettingsButton.Enabled = false;
            }
            else
            {
                ValidIPAddress = true;
                IPAddressTextBox.BackColor = Color.White;

                if (ValidIPAddress && ValidSubnetAddress && ValidGatewayAddress)
                {
                    ApplyNetworkSettingsButton.Enabled = true;
                }
            }


        }

        // Ref: https://msdn.microsoft.com/en-us/library/system.net.ipaddress(v=vs.110).aspx
        // Ref: http://www.digi.com/wiki/developer/index.php/TCP/IP_Hexadecimal_Conversion_Example#How_to_Calculate_the_Hexadecimal_Value
        private void SubnetMaskTextBox_TextChanged(object sender, EventArgs e)
        {
            string pattern = @"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b";
            string input = SubnetMaskTextBox.Text;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
            System.Net.IPAddress address;
            // Same two checks as the IP address box, applied to the subnet mask text.
            if (!reg.IsMatch(input) || !System.Net.IPAddress.TryParse(SubnetMaskTextBox.Text, out address))
            {
                SubnetMaskTextBox.BackColor = System.Drawing.Color.Red;
                ValidSubnetAddress = false;
                ApplyNetworkSettingsButton.Enabled = false;
            }
            else
            {
                ValidSubnetAddress = true;
                SubnetMaskTextBox.BackColor = Color.White;

                if (ValidIPAddress && ValidSubnetAddress && ValidGatewayAddress)
                {
                    ApplyNetworkSettingsButton.Enabled = true;
                }
            }
        }

        // Ref: https://msdn.microsoft.com/en-us/library/system.net.ipaddress(v=vs.110).aspx
        // Ref: http://www.digi.com/wiki/developer/index.php/TCP/IP_Hexadecimal_Conversion_Example#How_to_Calculate_the_Hexadecimal_Value
        private void GatewayAddressTextBox_TextChanged(object sender, EventArgs e)
        {

            string pattern = @"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b";
            string input = GatewayAddressTextBox.Text;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
            System.Net.IPAddress address;

            // Same two checks again for the gateway text.
            if (!reg.IsMatch(input) || !System.Net.IPAddress.TryParse(GatewayAddressTextBox.Text, out address))
            {
                GatewayAddressTextBox.BackColor = System.Drawing.Color.Red;
                ValidGatewayAddress = false;
                ApplyNetworkSettingsButton.Enabled = false;
            }
            else
            {
                ValidGatewayAddress = true;
                GatewayAddressTextBox.BackColor = Color.White;

                if (ValidIPAddress && ValidSubnetAddress && ValidGatewayAddress)
                {
                    ApplyNetworkSettingsButton.Enabled = true;
                }
            }
        }

        private void BasstrackBar_Scroll(object sender, EventArgs e)
        {
            // Shows the level while dragging; the tooltip only appears once KeyDown or Enter has
            // made it active.
            LevelChangetoolTip.SetToolTip(BasstrackBar, BasstrackBar.Value.ToString() + " db");
        }

        private void BasstrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Bass moves in steps of 2, so an odd value is pushed away from the previous level:
            // from 4 down to 3 gives 2, from 0 down to -1 gives -2, since -1 % 2 is -1 in C#. The
            // ends ±14 are even, so the push never leaves the range. Assigning Value re-enters
            // this handler with the even value, and both the inner and outer call finish by
            // sending it.
            if (BasstrackBar.Value % 2 != 0)
            {
                if (CurrentBassLevel > BasstrackBar.Value)
                    BasstrackBar.Value -= 1;
                else
                    BasstrackBar.Value += 1;
            }
            // Saved as the base for the direction test on the next change.
            CurrentBassLevel = BasstrackBar.Value;
            LevelChangetoolTip.SetToolTip(BasstrackBar, BasstrackBar.Value.ToString() + " db");
            //update the driver
            m_driver.setBassLevel(OutlputcomboBox.SelectedIndex, BasstrackBar.Value);
         }

        private int BalanceLevelToPercent(int level)
        {
            // Scales 0..24 to 0..100 with truncation: 12 gives 50, 5 gives 20.
            return ((int)(((float)level / BalancetrackBar.Maximum) * 100));
        }

        private void BasstrackBar_Enter(object sender, EventArgs e)
        {
            CurrentBassLevel = BasstrackBar.Value;
        }

        private void BasstrackBar_KeyDown(object sender, KeyEventArgs e)
        {
            // Records the level before the key moves the bar, so the snap in ValueChanged rounds
            // in the key's direction.
            CurrentBassLevel = BasstrackBar.Value;
            LevelChangetoolTip.Active = true;
        }

        private void BasstrackBar_Leave(object sender, EventArgs e)
        {
            LevelChangetoolTip.Active = false;
        }

        private void TrebletrackBar_Scroll(object sender, EventArgs e)
        {
            LevelChangetoolTip.SetToolTip(TrebletrackBar, TrebletrackBar.Value.ToString() + " db");
        }
        private void TrebletrackBar_Enter(object sender, EventArgs e)
        {
            CurrentTrebleLevel = TrebletrackBar.Value;
            // Treble activates the tooltip on Enter, while bass does so on KeyDown.
            LevelChangetoolTip.Active = true;
        }
        private void TrebletrackBar_Leave(object sender, EventArgs e)
        {
            LevelChangetoolTip.Active = false;
        }

        private void TrebletrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Same even-step snapping as bass, with the same re-entry through the Value
            // assignment.
            if (TrebletrackBar.Value % 2 != 0)
            {
                if (CurrentTrebleLevel > TrebletrackBar.Value)
                    TrebletrackBar.Value -= 1;
                else
                    TrebletrackBar.Value += 1;
            }
            CurrentTrebleLevel = TrebletrackBar.Value;
            LevelChangetoolTip.SetToolTip(TrebletrackBar, TrebletrackBar.Value.ToString() + " db");
            //update the driver
            m_driver.setTrebleLevel(OutlputcomboBox.SelectedIndex, TrebletrackBar.Value);
        }

        /// <summary>
        /// Wired to KeyUp and MouseCaptureChanged instead of ValueChanged, so values are sent when
        /// a key is released or mouse capture changes rather than at every intermediate position.
        /// </summary>
        private void VolumetrackBar_ValueChanged(object sender, EventArgs e)
        {
            //update the driver
            Volumelabel.Text = VolumetrackBar.Value.ToString();
            m_driver.setVolumeLevel(OutlputcomboBox.SelectedIndex, VolumetrackBar.Value);
        }

        /// <summary>
        /// Each query's answer comes back through OnPropertyChanged, and because the index now
        /// matches, the four output controls are filled from it.
        /// </summary>
        private void OutlputcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //query the device for settings 
            m_driver.getVolumeLevel(OutlputcomboBox.SelectedIndex);
            m_driver.getBalanceLevel(OutlputcomboBox.SelectedIndex);
            m_driver.getBassLevel(OutlputcomboBox.SelectedIndex);
            m_driver.getTrebleLevel(OutlputcomboBox.SelectedIndex);
        }

        private void BalancetrackBar_ValueChanged(object sender, EventArgs e)
        {
            //update the driver
            CurrentBalanceLevel = BalancetrackBar.Value;
            // The driver gets the percentage, not the raw bar position.
            m_driver.setBalanceLevel(OutlputcomboBox.SelectedIndex, BalanceLevelToPercent(BalancetrackBar.Value));
        }

        private void ResetSettingsButton_Click(object sender, EventArgs e)
        {
            // Nothing happens on Cancel; on OK the output selection is cleared, so later replies
            // match no output and leave the output controls alone.
            if(MessageBox.Show("Restoring Default Settings\nAudio Matrix Switch Will Reboot", "Resetting Defaults", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                m_driver.setFactoryDefaults();
                OutlputcomboBox.Text = "";
                InputComboBox.Text = "";
                OutlputcomboBox.SelectedIndex = -1;
            }
        }

        private void SetUnityGainButton_Click(object sender, EventArgs e)
        {
            m_driver.setUnityGainSettings();

            //create a thread to get settings in a second
            System.Threading.Thread t = new System.Threading.Thread(GetSettingUpdateThread);
            // The selected indices are read here on the UI thread and handed to the worker, which
            // then reads no controls.
            int[] current_selected = { OutlputcomboBox.SelectedIndex, InputComboBox.SelectedIndex };
            //thread needs an argument to GetSettingUpdateThread
            t.Start(current_selected);
        }

        void GetSettingUpdateThread(object current_selected)
        {
            int[] cursel = (int[])current_selected;
            // Waits 200 ms after the unity gain command before re-querying; the replies reach the
            // UI through OnPropertyChanged's BeginInvoke.
            System.Threading.Thread.Sleep(200);
            // An index of -1 means nothing was selected, and that side is not queried.
            if (cursel[0] != -1)
            {
                //query the device for settings 
                m_driver.getVolumeLevel(cursel[0]);
                m_driver.getBalanceLevel(cursel[0]);
                m_driver.getBassLevel(cursel[0]);
                m_driver.getTrebleLevel(cursel[0]);
            }
            if(cursel[1] != -1)
            {
                //query the device for settings 
                m_driver.GetInputGainLevel(cursel[1]);
            }
        }

        private void BalancetrackBar_Scroll(object sender, EventArgs e)
        {
        }

        private void BalancetrackBar_Enter(object sender, EventArgs e)
        {
            // Recorded on entry as the bass and treble handlers do for their bars.
            CurrentBalanceLevel = BalancetrackBar.Value;
        }
    }
}
