/*
 * A settings panel for one audio device: it shows the device's lock, power-save and firmware
 * state, edits maximum volume and EQ for one selected output, and sets the gain of each input. The
 * driver passed to the constructor is the only model. Button and checkbox handlers write through
 * its Send/Set methods, and OnPropertyChanged pulls fresh values back into the controls. The EQ
 * array, driver links and selected output are only set up in the Load handler, so anything that
 * touches the EQ controls depends on Load having run first. Two flags decide which checkbox events
 * are echoed to the device: m_EverythingInitialized and m_UpdatingFromDriver.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace amp3_ip_quasario
{
	/// <summary>
	/// Summary description for PropertiesControl.
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Every handler reads the device state and sends commands through this driver; it stays
        /// null only when the parameterless constructor is used.
        /// </summary>
        private readonly Driver m_driver;
        private System.Windows.Forms.CheckBox InputsLocked_checkBox;
        private System.ComponentModel.Container components;

		private bool m_EverythingInitialized = false;		// Gets set to true after all constructors are called
        private bool m_UpdatingFromDriver = false;			// flag is set to true if we are updating member values from the driver (controls GUI updating)

        private System.Windows.Forms.Label ZigbeeFirmware_label;
        private System.Windows.Forms.Label DeviceFirmware_label;
        private System.Windows.Forms.TextBox ZigbeeFirmware_textbox;
        private System.Windows.Forms.TextBox DeviceFirmware_textbox;

        private System.Windows.Forms.GroupBox VolumeCurveType_groupBox;
        private System.Windows.Forms.GroupBox OutputSettings_groupBox;
        private System.Windows.Forms.RadioButton Output1_radioButton;
        private System.Windows.Forms.RadioButton Output2_radioButton;
        private System.Windows.Forms.RadioButton Output3_radioButton;
        private System.Windows.Forms.RadioButton Output4_radioButton;
        private System.Windows.Forms.RadioButton Output5_radioButton;
        private System.Windows.Forms.RadioButton Output6_radioButton;
        private System.Windows.Forms.RadioButton Output7_radioButton;
        private System.Windows.Forms.RadioButton Output8_radioButton;

        private System.Windows.Forms.TextBox WhichOutput_textBox;
        private const int s_DefaultOutputIndex = 0;	// default to the first output always
        /// <summary>
        /// Input binding numbers at or above this value are shifted down by it in the INPUT_GAIN
        /// branch of OnPropertyChanged before being compared with the input combo box index.
        /// </summary>
        private const int INPUT_BINDING_BASE = 3000;

        // member variables
        private int m_CurrentOutputIndex = s_DefaultOutputIndex;

        private System.Windows.Forms.Button ResetToDefaults_button;
        private System.Windows.Forms.NumericUpDown MaxVolume_numericUpDown;
        private System.Windows.Forms.Label MaxVolume_label;
        /// <summary>
        /// The selected output's settings object, shared by reference with the five EQ controls and
        /// the bass and treble controls; it is replaced whenever SetCurrentSelectedOutput runs.
        /// </summary>
        private OutputSettings m_CurrentSelectedOutputSettings;
        private System.Windows.Forms.Button MaxVolSet_button;
        private System.Windows.Forms.CheckBox VolumeCurve_checkBox;
        private System.Windows.Forms.GroupBox ParametricEQ_groupBox;

        // handy array to index into the controls
        private EQSettingsControl EQ5_SettingsControl;
        private EQSettingsControl EQ4_SettingsControl;
        private EQSettingsControl EQ3_SettingsControl;
        private EQSettingsControl EQ2_SettingsControl;
        private EQSettingsControl EQ1_SettingsControl;
		/// <summary>
		/// The elements stay null until PropertiesLoad fills them, so RefreshAllValues and the
		/// AdvancedMode setter must not run before Load.
		/// </summary>
		private EQSettingsControl[] m_EQSettingControls = new EQSettingsControl[5];

        private System.Windows.Forms.Label Band5_label;
        private System.Windows.Forms.Label Band4_label;
        private System.Windows.Forms.Label Band3_label;
        private System.Windows.Forms.Label Band2_label;
        private System.Windows.Forms.Label Band1_label;
        private System.Windows.Forms.Label Quality_label;
        private System.Windows.Forms.Label Gain_label;
        private System.Windows.Forms.Label Frequency_label;
        private System.Windows.Forms.GroupBox ShelvingEQ_groupBox;
        private System.Windows.Forms.Label TBGain_label;
        private System.Windows.Forms.Label TBFrequency_label;
        private System.Windows.Forms.Label Bass_label;
        private System.Windows.Forms.Label Treble_label;

        // Treble and Bass controls
        private BassTrebControl Bass_bassTrebControl;
        private BassTrebControl Treble_bassTrebControl;
        private System.Windows.Forms.Button Advanced_button;

        // Dirty Logic
        private bool m_MaxVolValueDirty = false;
        private System.Windows.Forms.Button ApplyTol_button;
        private System.Windows.Forms.CheckBox checkBoxGreenModeEnabled;
        private System.Windows.Forms.TextBox textBoxPowerSaveStatus;
        private System.Windows.Forms.Label labelPowersaveStatus;

        // advanced UI mode.
        private bool m_AdvancedMode = false;
        private System.Windows.Forms.GroupBox SourceGroupbox;
        private System.Windows.Forms.Label InputGain_DB_Label;
        private System.Windows.Forms.Button InputGainSetButton;
        private System.Windows.Forms.TrackBar InputGainTrackBar;
        private System.Windows.Forms.ComboBox InputComboBox;

		// default constructor needed for compatibility.
		/// <summary>
		/// Constructs a new properties control.
		/// </summary>
        public PropertiesControl()
        {
            // No driver is attached here; Dispose checks for null before unsubscribing.
            m_driver = null;
            this.InitializeComponent();
        }

		/// <summary>
		/// Constructs a new properties control.
		/// </summary>
		/// <param name="driver">Driver</param>
        public PropertiesControl(Driver driver)
        {
            // Required for Windows Form Designer support
            this.m_driver = driver;
            this.InitializeComponent();
            // Adds at most GetInputCount() entries from the driver's input list, in list order; a
            // longer list is cut off at that count.
            ArrayList InputList = m_driver.GetInputList();
            int InputCount = 0;
            foreach (object S in InputList)
            {
                InputComboBox.Items.Add(S);
                InputCount++;
                if (InputCount >= m_driver.GetInputCount())
                {
                    break;
                }
                
            }
            // Needs at least one entry, because setting index 0 on an empty combo box throws. The
            // assignment also raises SelectedIndexChanged, which asks the driver for the first
            // input's gain.
            InputComboBox.SelectedIndex = 0;
        }

		/// <summary>Sets the Green Mode GUI control based on the Driver's status.</summary>
		private void SetGreenModeStatus()
		{
			// While inputs are locked the power-save checkbox is forced unchecked and disabled,
			// whatever the driver's power-save state. Changing Checked here raises its
			// CheckedChanged handler, which only sends to the device after initialization and
			// outside driver updates.
			if(m_driver.InputsAreLocked)
			{
				// inputs are locked, disable green mode because Nirvana forces it to Disabled when inputs are locked and
				// stops sending the unlocked state
				this.checkBoxGreenModeEnabled.Checked = false;
				this.textBoxPowerSaveStatus.Text = "Disabled";
				this.checkBoxGreenModeEnabled.CheckState = m_driver.InputsAreLocked ? CheckState.Unchecked : CheckState.Checked;
				this.checkBoxGreenModeEnabled.Enabled = false;
			} else
			{
				this.checkBoxGreenModeEnabled.Enabled = true;
				// Device states map to checkbox and text: the two powered states give checked and
				// "Powered", power save gives checked and "Power Save", disabled gives unchecked
				// and "Disabled". Any other state leaves both controls as they were.
				switch(m_driver.GreenModeStatus)
				{
					case Driver.GreenModeDevState.eStatePoweredInitializing:
					case Driver.GreenModeDevState.eStatePowered:
						this.checkBoxGreenModeEnabled.Checked = true;
						this.textBoxPowerSaveStatus.Text = "Powered";
						break;

					case Driver.GreenModeDevState.eStateEcoModePowerSave:
						this.checkBoxGreenModeEnabled.Checked = true;
						this.textBoxPowerSaveStatus.Text = "Power Save";
						break;

					case Driver.GreenModeDevState.eStateEcoModePoweredDisabled:
						this.checkBoxGreenModeEnabled.Checked = false;
						this.textBoxPowerSaveStatus.Text = "Disabled";
						break;
				}
			}
		}

		/// <summary>Handles the Properity Control's load event, sets all the controls to the proper values.</summary>
		private void PropertiesLoad(object sender, System.EventArgs e)
		{
			// Set up the delegate for the other driver to call.
            m_driver.OnPropertyChanged += new EventHandlerProperty(OnPropertyChanged);

			int cnt;
			// Shows one radio button for each driver output; with the switch stopping at case 7,
			// at most eight are shown, so an OutputCount of 10 still shows buttons 1 to 8.
			for(cnt = 0; cnt < m_driver.OutputCount; cnt++)
			{
				switch(cnt) // find the radio button for the new output and make it visible
				{
					case 0:
						Output1_radioButton.Visible = true;
						break;
					case 1:
						Output2_radioButton.Visible = true;
						break;
					case 2:
						Output3_radioButton.Visible = true;
						break;
					case 3:
						Output4_radioButton.Visible = true;
						break;
					case 4:
						Output5_radioButton.Visible = true;
						break;
					case 5:
						Output6_radioButton.Visible = true;
						break;
					case 6:
						Output7_radioButton.Visible = true;
						break;
					case 7:
						Output8_radioButton.Visible = true;
						break;
				}
			}

			// The power-save controls start hidden in InitializeComponent and only appear when the
			// driver reports support.
			if(m_driver.GreenModeSupported)
			{
				this.checkBoxGreenModeEnabled.Visible = true;
				this.textBoxPowerSaveStatus.Visible = true;
				this.labelPowersaveStatus.Visible = true;

				this.SetGreenModeStatus();
			}

			// m_EverythingInitialized is still false, so the CheckedChanged this may raise does
			// not send a lock command back to the device.
			this.InputsLocked_checkBox.Checked = m_driver.InputsAreLocked;

			// Android crashes if values are null when showing driver properties.
			this.m_driver.DeviceFirmwareVersion = "";
			this.m_driver.ZigbeeFirmwareVersion = "";

			// Zigbee Firmware is NA for non-zigbee devices.
			if(this.m_driver.ZigbeeSupported)
			{
				this.ZigbeeFirmware_textbox.Visible = true;
				this.ZigbeeFirmware_label.Visible = true;
			} else
			{
				this.ZigbeeFirmware_textbox.Visible = false;
				this.ZigbeeFirmware_label.Visible = false;
			}

			// Clear the setting, since the OnPropertyChanged function will be called when we set InputsLocked_checkBox.Checked = m_driver.InputsAreLocked, then again
			// later in a few minutes.

			this.DeviceFirmware_textbox.Text = "";
			this.ZigbeeFirmware_textbox.Text = "";

			this.SetVolumeTypeCurveCheckBox();

			// The array is filled here rather than in the constructor, and driver links are given
			// to every EQ, bass and treble control, before SetCurrentSelectedOutput hooks them to
			// an output's settings.
			m_EQSettingControls[0] = this.EQ1_SettingsControl;
			m_EQSettingControls[1] = this.EQ2_SettingsControl;
			m_EQSettingControls[2] = this.EQ3_SettingsControl;
			m_EQSettingControls[3] = this.EQ4_SettingsControl;
			m_EQSettingControls[4] = this.EQ5_SettingsControl;
			foreach(EQSettingsControl control in m_EQSettingControls)
			{
				control.ParentDriver = m_driver;
			}
			this.Treble_bassTrebControl.ParentDriver = m_driver;
			this.Bass_bassTrebControl.ParentDriver = m_driver;

			// get selected settings for new output, pass it down to the GUI widgets and update eveything..
			Output1_radioButton.Checked = true;
			SetCurrentSelectedOutput(s_DefaultOutputIndex);
			m_driver.SendStatusQuery();
			// Starts in basic mode, which hides the quality label and the shelving EQ group.
			AdvancedMode = false;

			// because we run async we have to wait until here to decide whether anyone should believe that our constructor has run to completion.
			m_EverythingInitialized = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(m_driver != null)
					m_driver.OnPropertyChanged -= new EventHandlerProperty(OnPropertyChanged);
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Initialize the components used in the Properities Control.
		/// </summary>
		private void InitializeComponent()
		{
			this.InputsLocked_checkBox = new System.Windows.Forms.CheckBox();
			this.ZigbeeFirmware_label = new System.Windows.Forms.Label();
			this.DeviceFirmware_label = new System.Windows.Forms.Label();
			this.ZigbeeFirmware_textbox = new System.Windows.Forms.TextBox();
			this.DeviceFirmware_textbox = new System.Windows.Forms.TextBox();
			this.VolumeCurveType_groupBox = new System.Windows.Forms.GroupBox();
			this.VolumeCurve_checkBox = new System.Windows.Forms.CheckBox();
			this.OutputSettings_groupBox = new System.Windows.Forms.GroupBox();
			this.ApplyTol_button = new System.Windows.Forms.Button();
			this.Advanced_button = new System.Windows.Forms.Button();
			this.ShelvingEQ_groupBox = new System.Windows.Forms.GroupBox();
			this.TBGain_label = new System.Windows.Forms.Label();
			this.TBFrequency_label = new System.Windows.Forms.Label();
			this.Bass_label = new System.Windows.Forms.Label();
			this.Treble_label = new System.Windows.Forms.Label();
			this.ParametricEQ_groupBox = new System.Windows.Forms.GroupBox();
			this.Band5_label = new System.Windows.Forms.Label();
			this.Band4_label = new System.Windows.Forms.Label();
			this.Band3_label = new System.Windows.Forms.Label();
			this.Band2_label = new System.Windows.Forms.Label();
			this.Band1_label = new System.Windows.Forms.Label();
			this.Quality_label = new System.Windows.Forms.Label();
			this.Gain_label = new System.Windows.Forms.Label();
			this.Frequency_label = new System.Windows.Forms.Label();
			this.MaxVolSet_button = new System.Windows.Forms.Button();
			this.MaxVolume_label = new System.Windows.Forms.Label();
			this.MaxVolume_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.ResetToDefaults_button = new System.Windows.Forms.Button();
			this.WhichOutput_textBox = new System.Windows.Forms.TextBox();
			this.Output8_radioButton = new System.Windows.Forms.RadioButton();
			this.Output7_radioButton = new System.Windows.Forms.RadioButton();
			this.Output6_radioButton = new System.Windows.Forms.RadioButton();
			this.Output5_radioButton = new System.Windows.Forms.RadioButton();
			this.Output4_radioButton = new System.Windows.Forms.RadioButton();
			this.Output3_radioButton = new System.Windows.Forms.RadioButton();
			this.Output2_radioButton = new System.Windows.Forms.RadioButton();
			this.Output1_radioButton = new System.Windows.Forms.RadioButton();
			this.checkBoxGreenModeEnabled = new System.Windows.Forms.CheckBox();
			this.textBoxPowerSaveStatus = new System.Windows.Forms.TextBox();
			this.labelPowersaveStatus = new System.Windows.Forms.Label();
			this.SourceGroupbox = new System.Windows.Forms.GroupBox();
			this.InputGain_DB_Label = new System.Windows.Forms.Label();
			this.InputGainSetButton = new System.Windows.Forms.Button();
			this.InputGainTrackBar = new System.Windows.Forms.TrackBar();
			this.InputComboBox = new System.Windows.Forms.ComboBox();
			this.Bass_bassTrebControl = new amp3_ip_quasario.BassTrebControl();
			this.Treble_bassTrebControl = new amp3_ip_quasario.BassTrebControl();
			this.EQ5_SettingsControl = new amp3_ip_quasario.EQSettingsControl();
			this.EQ4_SettingsControl = new amp3_ip_quasario.EQSettingsControl();
			this.EQ3_SettingsControl = new amp3_ip_quasario.EQSettingsControl();
			this.EQ2_SettingsControl = new amp3_ip_quasario.EQSettingsControl();
			this.EQ1_SettingsControl = new amp3_ip_quasario.EQSettingsControl();
			this.VolumeCurveType_groupBox.SuspendLayout();
			this.OutputSettings_groupBox.SuspendLayout();
			this.ShelvingEQ_groupBox.SuspendLayout();
			this.ParametricEQ_groupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxVolume_numericUpDown)).BeginInit();
			this.SourceGroupbox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// InputsLocked_checkBox
			// 
			this.InputsLocked_checkBox.Location = new System.Drawing.Point(16, 24);
			this.InputsLocked_checkBox.Name = "InputsLocked_checkBox";
			this.InputsLocked_checkBox.Size = new System.Drawing.Size(114, 24);
			this.InputsLocked_checkBox.TabIndex = 0;
			this.InputsLocked_checkBox.Text = "Inputs Locked";
			this.InputsLocked_checkBox.CheckedChanged += new System.EventHandler(this.InputsLocked_CheckedChanged);
			// 
			// ZigbeeFirmware_label
			// 
			this.ZigbeeFirmware_label.Location = new System.Drawing.Point(136, 64);
			this.ZigbeeFirmware_label.Name = "ZigbeeFirmware_label";
			this.ZigbeeFirmware_label.Size = new System.Drawing.Size(94, 16);
			this.ZigbeeFirmware_label.TabIndex = 8;
			this.ZigbeeFirmware_label.Text = "Zigbee Firmware";
			// 
			// DeviceFirmware_label
			// 
			this.DeviceFirmware_label.Location = new System.Drawing.Point(16, 64);
			this.DeviceFirmware_label.Name = "DeviceFirmware_label";
			this.DeviceFirmware_label.Size = new System.Drawing.Size(94, 16);
			this.DeviceFirmware_label.TabIndex = 7;
			this.DeviceFirmware_label.Text = "Device Firmware";
			// 
			// ZigbeeFirmware_textbox
			// 
			this.ZigbeeFirmware_textbox.Location = new System.Drawing.Point(137, 80);
			this.ZigbeeFirmware_textbox.Name = "ZigbeeFirmware_textbox";
			this.ZigbeeFirmware_textbox.ReadOnly = true;
			this.ZigbeeFirmware_textbox.Size = new System.Drawing.Size(100, 20);
			this.ZigbeeFirmware_textbox.TabIndex = 6;
			this.ZigbeeFirmware_textbox.Text = "--";
			// 
			// DeviceFirmware_textbox
			// 
			this.DeviceFirmware_textbox.Location = new System.Drawing.Point(16, 80);
			this.DeviceFirmware_textbox.Name = "DeviceFirmware_textbox";
			this.DeviceFirmware_textbox.ReadOnly = true;
			this.DeviceFirmware_textbox.Size = new System.Drawing.Size(100, 20);
			this.DeviceFirmware_textbox.TabIndex = 5;
			this.DeviceFirmware_textbox.Text = "--";
			// 
			// VolumeCurveType_groupBox
			// 
			this.VolumeCurveType_groupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.VolumeCurve_checkBox});
			this.VolumeCurveType_groupBox.Location = new System.Drawing.Point(16, 112);
			this.VolumeCurveType_groupBox.Name = "VolumeCurveType_groupBox";
			this.VolumeCurveType_groupBox.Size = new System.Drawing.Size(224, 48);
			this.VolumeCurveType_groupBox.TabIndex = 9;
			this.VolumeCurveType_groupBox.TabStop = false;
			this.VolumeCurveType_groupBox.Text = "Volume Curve";
			// 
			// VolumeCurve_checkBox
			// 
			this.VolumeCurve_checkBox.Location = new System.Drawing.Point(24, 16);
			this.VolumeCurve_checkBox.Name = "VolumeCurve_checkBox";
			this.VolumeCurve_checkBox.Size = new System.Drawing.Size(104, 24);
			this.VolumeCurve_checkBox.TabIndex = 2;
			this.VolumeCurve_checkBox.Text = "Linear (dB)";
			this.VolumeCurve_checkBox.Click += new System.EventHandler(this.VolumeCurve_checkBox_Click);
			// 
			// OutputSettings_groupBox
			// 
			this.OutputSettings_groupBox.BackColor = System.Drawing.SystemColors.Control;
			this.OutputSettings_groupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.ApplyTol_button,
																								  this.Advanced_button,
																								  this.ShelvingEQ_groupBox,
																								  this.ParametricEQ_groupBox,
																								  this.MaxVolSet_button,
																								  this.MaxVolume_label,
																								  this.MaxVolume_numericUpDown,
																								  this.ResetToDefaults_button,
																								  this.WhichOutput_textBox,
																								  this.Output8_radioButton,
																								  this.Output7_radioButton,
																								  this.Output6_radioButton,
																								  this.Output5_radioButton,
																								  this.Output4_radioButton,
																								  this.Output3_radioButton,
																								  this.Output2_radioButton,
																								  this.Output1_radioButton});
			this.OutputSettings_groupBox.Location = new System.Drawing.Point(16, 246);
			this.OutputSettings_groupBox.Name = "OutputSettings_groupBox";
			this.OutputSettings_groupBox.Size = new System.Drawing.Size(488, 352);
			this.OutputSettings_groupBox.TabIndex = 10;
			this.OutputSettings_groupBox.TabStop = false;
			this.OutputSettings_groupBox.Text = "Output Settings";
			// 
			// ApplyTol_button
			// 
			this.ApplyTol_button.Location = new System.Drawing.Point(15, 85);
			this.ApplyTol_button.Name = "ApplyTol_button";
			this.ApplyTol_button.Size = new System.Drawing.Size(81, 23);
			this.ApplyTol_button.TabIndex = 40;
			this.ApplyTol_button.Text = "Apply To...";
			this.ApplyTol_button.Click += new System.EventHandler(this.ApplyTo_button_Click);
			// 
			// Advanced_button
			// 
			this.Advanced_button.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Advanced_button.Location = new System.Drawing.Point(294, 296);
			this.Advanced_button.Name = "Advanced_button";
			this.Advanced_button.Size = new System.Drawing.Size(75, 40);
			this.Advanced_button.TabIndex = 39;
			this.Advanced_button.Text = "Advanced";
			this.Advanced_button.UseVisualStyleBackColor = false;
			this.Advanced_button.Click += new System.EventHandler(this.Advanced_button_Click);
			// 
			// ShelvingEQ_groupBox
			// 
			this.ShelvingEQ_groupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.TBGain_label,
																							  this.TBFrequency_label,
																							  this.Bass_label,
																							  this.Treble_label,
																							  this.Bass_bassTrebControl,
																							  this.Treble_bassTrebControl});
			this.ShelvingEQ_groupBox.Location = new System.Drawing.Point(8, 248);
			this.ShelvingEQ_groupBox.Name = "ShelvingEQ_groupBox";
			this.ShelvingEQ_groupBox.Size = new System.Drawing.Size(249, 88);
			this.ShelvingEQ_groupBox.TabIndex = 38;
			this.ShelvingEQ_groupBox.TabStop = false;
			this.ShelvingEQ_groupBox.Text = "Shelving EQ Settings";
			// 
			// TBGain_label
			// 
			this.TBGain_label.Location = new System.Drawing.Point(8, 62);
			this.TBGain_label.Name = "TBGain_label";
			this.TBGain_label.Size = new System.Drawing.Size(48, 16);
			this.TBGain_label.TabIndex = 36;
			this.TBGain_label.Text = "Gain";
			// 
			// TBFrequency_label
			// 
			this.TBFrequency_label.Location = new System.Drawing.Point(8, 38);
			this.TBFrequency_label.Name = "TBFrequency_label";
			this.TBFrequency_label.Size = new System.Drawing.Size(60, 16);
			this.TBFrequency_label.TabIndex = 35;
			this.TBFrequency_label.Text = "Frequency";
			// 
			// Bass_label
			// 
			this.Bass_label.Location = new System.Drawing.Point(86, 16);
			this.Bass_label.Name = "Bass_label";
			this.Bass_label.Size = new System.Drawing.Size(32, 16);
			this.Bass_label.TabIndex = 34;
			this.Bass_label.Text = "Bass";
			// 
			// Treble_label
			// 
			this.Treble_label.Location = new System.Drawing.Point(167, 16);
			this.Treble_label.Name = "Treble_label";
			this.Treble_label.Size = new System.Drawing.Size(40, 16);
			this.Treble_label.TabIndex = 33;
			this.Treble_label.Text = "Treble";
			// 
			// ParametricEQ_groupBox
			// 
			this.ParametricEQ_groupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.EQ5_SettingsControl,
																								 this.EQ4_SettingsControl,
																								 this.EQ3_SettingsControl,
																								 this.EQ2_SettingsControl,
																								 this.EQ1_SettingsControl,
																								 this.Band5_label,
																								 this.Band4_label,
																								 this.Band3_label,
																								 this.Band2_label,
																								 this.Band1_label,
																								 this.Quality_label,
																								 this.Gain_label,
																								 this.Frequency_label});
			this.ParametricEQ_groupBox.Location = new System.Drawing.Point(8, 120);
			this.ParametricEQ_groupBox.Name = "ParametricEQ_groupBox";
			this.ParametricEQ_groupBox.Size = new System.Drawing.Size(472, 112);
			this.ParametricEQ_groupBox.TabIndex = 37;
			this.ParametricEQ_groupBox.TabStop = false;
			this.ParametricEQ_groupBox.Text = "Parametric EQ Settings";
			// 
			// Band5_label
			// 
			this.Band5_label.Location = new System.Drawing.Point(404, 16);
			this.Band5_label.Name = "Band5_label";
			this.Band5_label.Size = new System.Drawing.Size(48, 16);
			this.Band5_label.TabIndex = 43;
			this.Band5_label.Text = "Band 5";
			// 
			// Band4_label
			// 
			this.Band4_label.Location = new System.Drawing.Point(324, 16);
			this.Band4_label.Name = "Band4_label";
			this.Band4_label.Size = new System.Drawing.Size(48, 16);
			this.Band4_label.TabIndex = 42;
			this.Band4_label.Text = "Band 4";
			// 
			// Band3_label
			// 
			this.Band3_label.Location = new System.Drawing.Point(244, 16);
			this.Band3_label.Name = "Band3_label";
			this.Band3_label.Size = new System.Drawing.Size(48, 16);
			this.Band3_label.TabIndex = 41;
			this.Band3_label.Text = "Band 3";
			// 
			// Band2_label
			// 
			this.Band2_label.Location = new System.Drawing.Point(164, 16);
			this.Band2_label.Name = "Band2_label";
			this.Band2_label.Size = new System.Drawing.Size(48, 16);
			this.Band2_label.TabIndex = 40;
			this.Band2_label.Text = "Band 2";
			// 
			// Band1_label
			// 
			this.Band1_label.Location = new System.Drawing.Point(84, 16);
			this.Band1_label.Name = "Band1_label";
			this.Band1_label.Size = new System.Drawing.Size(48, 16);
			this.Band1_label.TabIndex = 39;
			this.Band1_label.Text = "Band 1";
			// 
			// Quality_label
			// 
			this.Quality_label.Location = new System.Drawing.Point(4, 78);
			this.Quality_label.Name = "Quality_label";
			this.Quality_label.Size = new System.Drawing.Size(60, 28);
			this.Quality_label.TabIndex = 38;
			this.Quality_label.Text = "Quality Factor (Q)";
			// 
			// Gain_label
			// 
			this.Gain_label.Location = new System.Drawing.Point(4, 58);
			this.Gain_label.Name = "Gain_label";
			this.Gain_label.Size = new System.Drawing.Size(40, 18);
			this.Gain_label.TabIndex = 37;
			this.Gain_label.Text = "Gain";
			// 
			// Frequency_label
			// 
			this.Frequency_label.Location = new System.Drawing.Point(4, 34);
			this.Frequency_label.Name = "Frequency_label";
			this.Frequency_label.Size = new System.Drawing.Size(64, 18);
			this.Frequency_label.TabIndex = 36;
			this.Frequency_label.Text = "Frequency";
			// 
			// MaxVolSet_button
			// 
			this.MaxVolSet_button.Location = new System.Drawing.Point(432, 88);
			this.MaxVolSet_button.Name = "MaxVolSet_button";
			this.MaxVolSet_button.Size = new System.Drawing.Size(40, 20);
			this.MaxVolSet_button.TabIndex = 36;
			this.MaxVolSet_button.Text = "Set";
			this.MaxVolSet_button.Click += new System.EventHandler(this.MaxVolSet_button_Click);
			// 
			// MaxVolume_label
			// 
			this.MaxVolume_label.Location = new System.Drawing.Point(280, 88);
			this.MaxVolume_label.Name = "MaxVolume_label";
			this.MaxVolume_label.Size = new System.Drawing.Size(96, 16);
			this.MaxVolume_label.TabIndex = 11;
			this.MaxVolume_label.Text = "Maximum Volume";
			// 
			// MaxVolume_numericUpDown
			// 
			this.MaxVolume_numericUpDown.Location = new System.Drawing.Point(376, 88);
			this.MaxVolume_numericUpDown.Minimum = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					0});
			this.MaxVolume_numericUpDown.Name = "MaxVolume_numericUpDown";
			this.MaxVolume_numericUpDown.Size = new System.Drawing.Size(56, 20);
			this.MaxVolume_numericUpDown.TabIndex = 10;
			this.MaxVolume_numericUpDown.Value = new System.Decimal(new int[] {
																				  10,
																				  0,
																				  0,
																				  0});
			this.MaxVolume_numericUpDown.ValueChanged += new System.EventHandler(this.MaxVolume_numericUpDown_ValueChanged);
			this.MaxVolume_numericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaxVolume_numericUpDown_KeyPress);
			// 
			// ResetToDefaults_button
			// 
			this.ResetToDefaults_button.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ResetToDefaults_button.Location = new System.Drawing.Point(400, 296);
			this.ResetToDefaults_button.Name = "ResetToDefaults_button";
			this.ResetToDefaults_button.Size = new System.Drawing.Size(75, 40);
			this.ResetToDefaults_button.TabIndex = 9;
			this.ResetToDefaults_button.Text = "Reset to Defaults";
			this.ResetToDefaults_button.UseVisualStyleBackColor = false;
			this.ResetToDefaults_button.Click += new System.EventHandler(this.ResetToDefaults_button_Click);
			// 
			// WhichOutput_textBox
			// 
			this.WhichOutput_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.WhichOutput_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WhichOutput_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.WhichOutput_textBox.Location = new System.Drawing.Point(8, 16);
			this.WhichOutput_textBox.Name = "WhichOutput_textBox";
			this.WhichOutput_textBox.ReadOnly = true;
			this.WhichOutput_textBox.Size = new System.Drawing.Size(472, 26);
			this.WhichOutput_textBox.TabIndex = 8;
			this.WhichOutput_textBox.Text = "Output Zone 1";
			this.WhichOutput_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Output8_radioButton
			// 
			this.Output8_radioButton.Location = new System.Drawing.Point(382, 48);
			this.Output8_radioButton.Name = "Output8_radioButton";
			this.Output8_radioButton.Size = new System.Drawing.Size(32, 24);
			this.Output8_radioButton.TabIndex = 7;
			this.Output8_radioButton.Tag = "7";
			this.Output8_radioButton.Text = "8";
			this.Output8_radioButton.Visible = false;
			this.Output8_radioButton.Click += new System.EventHandler(this.Output_radioButtons_Click);
			// 
			// Output7_radioButton
			// 
			this.Output7_radioButton.Location = new System.Drawing.Point(338, 48);
			this.Output7_radioButton.Name = "Output7_radioButton";
			this.Output7_radioButton.Size = new System.Drawing.Size(32, 24);
			this.Output7_radioButton.TabIndex = 6;
			this.Output7_radioButton.Tag = "6";
			this.Output7_radioButton.Text = "7";
			this.Output7_radioButton.Visible = false;
			this.Output7_radioButton.Click += new System.EventHandler(this.Output_radioButtons_Click);
			// 
			// Output6_radioButton
			// 
			this.Output6_radioButton.Location = new System.Drawing.Point(294, 48);
			this.Output6_radioButton.Name = "Output6_radioButton";
			this.Output6_radioButton.Size = new System.Drawing.Size(32, 24);
			this.Output6_radioButton.TabIndex = 5;
			this.Output6_radioButton.Tag = "5";
			this.Output6_radioButton.Text = "6";
			this.Output6_radioButton.Visible = false;
			this.Output6_radioButton.Click += new System.EventHandler(this.Output_radioButtons_Click);
			// 
			// Output5_radioButton
			// 
			this.Output5_radioButton.Location = new System.Drawing.Point(250, 48);
			this.Output5_radioButton.Name = "Output5_radioButton";
			this.Output5_radioButton.Size = new System.Drawing.Size(32, 24);
			this.Output5_radioButton.TabIndex = 4;
			this.Output5_radioButton.Tag = "4";
			this.Output5_radioButton.Text = "5";
			this.Output5_radioButton.Visible = false;
			this.Output5_radioButton.Click += new System.EventHandler(this.Output_radioButtons_Click);
			// 
			// Output4_radioButton
			// 
			this.Output4_radioButton.Location = new System.Drawing.Point(206, 48);
			this.Output4_radioButton.Name = "Output4_radioButton";
			this.Output4_radioButton.Size = new System.Drawing.Size(32, 24);
			this.Output4_radioButton.TabIndex = 3;
			this.Output4_radioButton.Tag = "3";
			this.Output4_radioButton.Text = "4";
			this.Output4_radioButton.Visible = false;
			this.Output4_radioButton.Click += new System.EventHandler(this.Output_radioButtons_Click);
			// 
			// Output3_radioButton
			// 
			this.Output3_radioButton.Location = new System.Drawing.Point(162, 48);
			this.Output3_radioButton.Name = "Output3_radioButton";
			this.Output3_radioButton.Size = new System.Drawing.Size(32, 24);
			this.Output3_radioButton.TabIndex = 2;
			this.Output3_radioButton.Tag = "2";
			this.Output3_radioButton.Text = "3";
			this.Output3_radioButton.Visible = false;
			this.Output3_radioButton.Click += new System.EventHandler(this.Output_radioButtons_Click);
			// 
			// Output2_radioButton
			// 
			this.Output2_radioButton.Location = new System.Drawing.Point(118, 48);
			this.Output2_radioButton.Name = "Output2_radioButton";
			this.Output2_radioButton.Size = new System.Drawing.Size(32, 24);
			this.Output2_radioButton.TabIndex = 1;
			this.Output2_radioButton.Tag = "1";
			this.Output2_radioButton.Text = "2";
			this.Output2_radioButton.Visible = false;
			this.Output2_radioButton.Click += new System.EventHandler(this.Output_radioButtons_Click);
			// 
			// Output1_radioButton
			// 
			this.Output1_radioButton.Location = new System.Drawing.Point(74, 48);
			this.Output1_radioButton.Name = "Output1_radioButton";
			this.Output1_radioButton.Size = new System.Drawing.Size(32, 24);
			this.Output1_radioButton.TabIndex = 0;
			this.Output1_radioButton.Tag = "0";
			this.Output1_radioButton.Text = "1";
			this.Output1_radioButton.Visible = false;
			this.Output1_radioButton.Click += new System.EventHandler(this.Output_radioButtons_Click);
			// 
			// checkBoxGreenModeEnabled
			// 
			this.checkBoxGreenModeEnabled.Location = new System.Drawing.Point(258, 24);
			this.checkBoxGreenModeEnabled.Name = "checkBoxGreenModeEnabled";
			this.checkBoxGreenModeEnabled.Size = new System.Drawing.Size(137, 24);
			this.checkBoxGreenModeEnabled.TabIndex = 11;
			this.checkBoxGreenModeEnabled.Text = "Power Save Enabled";
			this.checkBoxGreenModeEnabled.Visible = false;
			this.checkBoxGreenModeEnabled.CheckedChanged += new System.EventHandler(this.checkBoxGreenModeEnabled_CheckedChanged);
			// 
			// textBoxPowerSaveStatus
			// 
			this.textBoxPowerSaveStatus.Location = new System.Drawing.Point(258, 80);
			this.textBoxPowerSaveStatus.Name = "textBoxPowerSaveStatus";
			this.textBoxPowerSaveStatus.ReadOnly = true;
			this.textBoxPowerSaveStatus.Size = new System.Drawing.Size(100, 20);
			this.textBoxPowerSaveStatus.TabIndex = 14;
			this.textBoxPowerSaveStatus.Text = "--";
			this.textBoxPowerSaveStatus.Visible = false;
			// 
			// labelPowersaveStatus
			// 
			this.labelPowersaveStatus.Location = new System.Drawing.Point(258, 64);
			this.labelPowersaveStatus.Name = "labelPowersaveStatus";
			this.labelPowersaveStatus.Size = new System.Drawing.Size(127, 16);
			this.labelPowersaveStatus.TabIndex = 15;
			this.labelPowersaveStatus.Text = "Power Save Status";
			this.labelPowersaveStatus.Visible = false;
			// 
			// SourceGroupbox
			// 
			this.SourceGroupbox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.InputGain_DB_Label,
																						 this.InputGainSetButton,
																						 this.InputGainTrackBar,
																						 this.InputComboBox});
			this.SourceGroupbox.Location = new System.Drawing.Point(16, 166);
			this.SourceGroupbox.Name = "SourceGroupbox";
			this.SourceGroupbox.Size = new System.Drawing.Size(443, 74);
			this.SourceGroupbox.TabIndex = 16;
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
			this.InputGainTrackBar.LargeChange = 1;
			this.InputGainTrackBar.Location = new System.Drawing.Point(152, 15);
			this.InputGainTrackBar.Maximum = 0;
			this.InputGainTrackBar.Minimum = -6;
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
			this.InputComboBox.Location = new System.Drawing.Point(25, 27);
			this.InputComboBox.Name = "InputComboBox";
			this.InputComboBox.Size = new System.Drawing.Size(121, 21);
			this.InputComboBox.TabIndex = 0;
			this.InputComboBox.SelectedIndexChanged += new System.EventHandler(this.InputComboBox_SelectedIndexChanged);
			// 
			// Bass_bassTrebControl
			// 
			this.Bass_bassTrebControl.AdvancedMode = false;
			this.Bass_bassTrebControl.CurOutput = null;
			this.Bass_bassTrebControl.Location = new System.Drawing.Point(70, 32);
			this.Bass_bassTrebControl.MySettings = null;
			this.Bass_bassTrebControl.Name = "Bass_bassTrebControl";
			this.Bass_bassTrebControl.ParentDriver = null;
			this.Bass_bassTrebControl.Size = new System.Drawing.Size(80, 48);
			this.Bass_bassTrebControl.TabIndex = 32;
			// 
			// Treble_bassTrebControl
			// 
			this.Treble_bassTrebControl.AdvancedMode = false;
			this.Treble_bassTrebControl.CurOutput = null;
			this.Treble_bassTrebControl.Location = new System.Drawing.Point(151, 32);
			this.Treble_bassTrebControl.MySettings = null;
			this.Treble_bassTrebControl.Name = "Treble_bassTrebControl";
			this.Treble_bassTrebControl.ParentDriver = null;
			this.Treble_bassTrebControl.Size = new System.Drawing.Size(80, 48);
			this.Treble_bassTrebControl.TabIndex = 31;
			// 
			// EQ5_SettingsControl
			// 
			this.EQ5_SettingsControl.AdvancedMode = false;
			this.EQ5_SettingsControl.CurOutput = null;
			this.EQ5_SettingsControl.GUIQFactorIndex = 9;
			this.EQ5_SettingsControl.Location = new System.Drawing.Point(388, 32);
			this.EQ5_SettingsControl.MySettings = null;
			this.EQ5_SettingsControl.Name = "EQ5_SettingsControl";
			this.EQ5_SettingsControl.ParentDriver = null;
			this.EQ5_SettingsControl.Size = new System.Drawing.Size(80, 72);
			this.EQ5_SettingsControl.TabIndex = 48;
			// 
			// EQ4_SettingsControl
			// 
			this.EQ4_SettingsControl.AdvancedMode = false;
			this.EQ4_SettingsControl.CurOutput = null;
			this.EQ4_SettingsControl.GUIQFactorIndex = 9;
			this.EQ4_SettingsControl.Location = new System.Drawing.Point(308, 32);
			this.EQ4_SettingsControl.MySettings = null;
			this.EQ4_SettingsControl.Name = "EQ4_SettingsControl";
			this.EQ4_SettingsControl.ParentDriver = null;
			this.EQ4_SettingsControl.Size = new System.Drawing.Size(80, 72);
			this.EQ4_SettingsControl.TabIndex = 47;
			// 
			// EQ3_SettingsControl
			// 
			this.EQ3_SettingsControl.AdvancedMode = false;
			this.EQ3_SettingsControl.CurOutput = null;
			this.EQ3_SettingsControl.GUIQFactorIndex = 9;
			this.EQ3_SettingsControl.Location = new System.Drawing.Point(228, 32);
			this.EQ3_SettingsControl.MySettings = null;
			this.EQ3_SettingsControl.Name = "EQ3_SettingsControl";
			this.EQ3_SettingsControl.ParentDriver = null;
			this.EQ3_SettingsControl.Size = new System.Drawing.Size(80, 72);
			this.EQ3_SettingsControl.TabIndex = 46;
			// 
			// EQ2_SettingsControl
			// 
			this.EQ2_SettingsControl.AdvancedMode = false;
			this.EQ2_SettingsControl.CurOutput = null;
			this.EQ2_SettingsControl.GUIQFactorIndex = 9;
			this.EQ2_SettingsControl.Location = new System.Drawing.Point(148, 32);
			this.EQ2_SettingsControl.MySettings = null;
			this.EQ2_SettingsControl.Name = "EQ2_SettingsControl";
			this.EQ2_SettingsControl.ParentDriver = null;
			this.EQ2_SettingsControl.Size = new System.Drawing.Size(80, 72);
			this.EQ2_SettingsControl.TabIndex = 45;
			// 
			// EQ1_SettingsControl
			// 
			this.EQ1_SettingsControl.AdvancedMode = false;
			this.EQ1_SettingsControl.CurOutput = null;
			this.EQ1_SettingsControl.GUIQFactorIndex = 9;
			this.EQ1_SettingsControl.Location = new System.Drawing.Point(68, 32);
			this.EQ1_SettingsControl.MySettings = null;
			this.EQ1_SettingsControl.Name = "EQ1_SettingsControl";
			this.EQ1_SettingsControl.ParentDriver = null;
			this.EQ1_SettingsControl.Size = new System.Drawing.Size(80, 72);
			this.EQ1_SettingsControl.TabIndex = 44;
			// 
			// PropertiesControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.SourceGroupbox,
																		  this.labelPowersaveStatus,
																		  this.textBoxPowerSaveStatus,
																		  this.checkBoxGreenModeEnabled,
																		  this.OutputSettings_groupBox,
																		  this.VolumeCurveType_groupBox,
																		  this.ZigbeeFirmware_label,
																		  this.DeviceFirmware_label,
																		  this.ZigbeeFirmware_textbox,
																		  this.DeviceFirmware_textbox,
																		  this.InputsLocked_checkBox});
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(512, 809);
			this.Load += new System.EventHandler(this.PropertiesLoad);
			this.VolumeCurveType_groupBox.ResumeLayout(false);
			this.OutputSettings_groupBox.ResumeLayout(false);
			this.OutputSettings_groupBox.PerformLayout();
			this.ShelvingEQ_groupBox.ResumeLayout(false);
			this.ParametricEQ_groupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MaxVolume_numericUpDown)).EndInit();
			this.SourceGroupbox.ResumeLayout(false);
			this.SourceGroupbox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
        
		// gets called when the InputsLocked_checkBox is changed by the user.  This function calls the driver function to set the state, effectively sending out a command to
		// the Nirvana.  The Nirvana returns the state through its own mechanism, We don't have code to update the state.
		private void InputsLocked_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only user changes after Load are sent; changes made while applying driver values are
			// skipped.
			if(m_EverythingInitialized && !m_UpdatingFromDriver)
			{
				m_driver.SendInputLockState(InputsLocked_checkBox.Checked);
				// When locking, the power-save checkbox is cleared and disabled at once. Clearing
				// it raises its CheckedChanged, which sends the disabled power-save state if the
				// box had been checked.
				if(InputsLocked_checkBox.Checked && !this.checkBoxGreenModeEnabled.InvokeRequired)
				{
					// these are UI settings.  We don't depend on these being updated by the system.
					this.checkBoxGreenModeEnabled.CheckState = CheckState.Unchecked;
					this.checkBoxGreenModeEnabled.Enabled = false;
				} else
				{
					this.checkBoxGreenModeEnabled.Enabled = true;
				}
			}
		}

		/// <summary>Called by the Driver class when a property has changed</summary>
		/// <param name="prop">Property value that has changed.</param>
		/// <param name="fromDriver">true if the change originated from the driver itself, false otherwise.</param>
		/// <param name="val">New value for the property.</param>
		private void OnPropertyChanged(Property prop, bool fromDriver, object val)
		{
			// Driver notifications can arrive on another thread; BeginInvoke queues the same call
			// on the UI thread and returns without waiting.
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandlerProperty(this.OnPropertyChanged), new object[] { prop, fromDriver, val });
				return;
			}

			// With fromDriver true, the checkbox assignments below raise CheckedChanged handlers
			// that do not send anything back; the flag is cleared at the end of this method.
			this.m_UpdatingFromDriver = fromDriver;
			// These general refreshes run for every property, before the switch adds the
			// property-specific invalidation or reload.
			this.InputsLocked_checkBox.Checked = m_driver.InputsAreLocked;
			this.SetGreenModeStatus();

			// OnPropertyChanged gets called during initialization when DeviceFirmwareVersion and ZigbeeFirmwareValues are set to "".  textBox.Text = null
			// crashes Android GUI.
			this.DeviceFirmware_textbox.Text = m_driver.DeviceFirmwareVersion;
			this.ZigbeeFirmware_textbox.Text = m_driver.ZigbeeFirmwareVersion;
			this.SetVolumeTypeCurveCheckBox();

			switch(prop)
			{
				case Property.INPUT_LOCKED_STATE:
					InputsLocked_checkBox.Invalidate();
					break;
				case Property.GREEN_MODE_ENABLED:
					checkBoxGreenModeEnabled.Invalidate();
					break;
				case Property.VOLUME_CURVE_TYPE:
					VolumeCurve_checkBox.Invalidate();
					break;
				case Property.FIRMWARE_VERSION:
					DeviceFirmware_textbox.Invalidate();
					ZigbeeFirmware_textbox.Invalidate();
					break;

				case Property.EQ_SETTINGS:
				case Property.VOLUME_MAX_LEVEL:
				case Property.SHELF_EQ_SETTINGS:
					// These properties change output settings, so all values are reloaded from
					// m_CurrentSelectedOutputSettings and the display is redrawn.
					RefreshAllValues();
					UpdateDisplay();
					break;
				case Property.ROOM_BINDING_NAME:
					// The output's ToString supplies the displayed name, so a renamed binding
					// shows up here.
					WhichOutput_textBox.Text = m_CurrentSelectedOutputSettings.ToString();
					WhichOutput_textBox.Invalidate();
					break;
				case Property.INPUT_GAIN:
					//check for the right option
					int whichBinding = ((int[])val)[0] - 1;
					int GainValue = ((int[])val)[1];
					if (whichBinding >= PropertiesControl.INPUT_BINDING_BASE)
					{
						whichBinding -= PropertiesControl.INPUT_BINDING_BASE;
					}
					// Gain reports for inputs other than the one shown in the combo box are
					// ignored.
					if (InputComboBox.SelectedIndex == whichBinding)
					{
						int newGain = GainValue;
						if (newGain > InputGainTrackBar.Maximum)
						{
							newGain = InputGainTrackBar.Maximum;
						}
						if (newGain < InputGainTrackBar.Minimum)
						{
							newGain = InputGainTrackBar.Minimum;
						}
						InputGainTrackBar.Value = newGain;
						InputGain_DB_Label.Text = InputGainTrackBar.Value + " db";

					}

					break;
				case Property.NOT_DEFINED:
					//do nothing
					break;
			}
			m_UpdatingFromDriver = false;
		}

		/// <summary>Sets the VolumeCurveType_checkBox based on the driver's value.</summary>
		private void SetVolumeTypeCurveCheckBox()
		{
			// Checked means LEGACY and unchecked means SPEAKER_POINT. The click handler applies the same
			// mapping in reverse.
			VolumeCurve_checkBox.Checked = (m_driver.VolumeCurveType == VolCurveType.LEGACY);
		}

		/// <summary>Handles the user clicking the VolumeCurve_checkBox.</summary>
		private void VolumeCurve_checkBox_Click(object sender, System.EventArgs e)
		{
			// set the new value in the driver so that other clients see it, sendthe new value out to the device.
			m_driver.VolumeCurveType = (VolumeCurve_checkBox.Checked ? VolCurveType.LEGACY : VolCurveType.SPEAKER_POINT);
			m_driver.SendVolumeCurveType();
		}

		/// <summary>Handles the user clicking one of the radio buttons that determine which output to set EQ settings for.</summary>
		private void Output_radioButtons_Click(object sender, System.EventArgs e)
		{
			// Each output radio button's Tag holds its zero-based index as text, e.g. "2" for
			// button 3.
			RadioButton radio = (RadioButton)sender;
			SetCurrentSelectedOutput(int.Parse((string)radio.Tag));
		}

		/// <summary>Sets which Output GUI controls are currently on. by getting new settings and updating everything to match them.</summary>
		/// <param name="OutputIndex">Output to set to as selected.</param>
		private void SetCurrentSelectedOutput(int OutputIndex)
		{
			// store which output we are selecting
			m_CurrentOutputIndex = OutputIndex;
			m_CurrentSelectedOutputSettings = m_driver.GetOutputSetting(m_CurrentOutputIndex);
			WhichOutput_textBox.Text = m_CurrentSelectedOutputSettings.ToString();
			// Each of the five EQ controls is bound to band i of the same output settings object.
			for(int i = 0; i < 5; i++)
			{
				m_EQSettingControls[i].HookUpSettings(m_CurrentSelectedOutputSettings, i);
			}
			this.Treble_bassTrebControl.CurOutput = m_CurrentSelectedOutputSettings;
			this.Treble_bassTrebControl.MySettings = m_CurrentSelectedOutputSettings.OutputTrebleSettings;

			this.Bass_bassTrebControl.CurOutput = m_CurrentSelectedOutputSettings;
			this.Bass_bassTrebControl.MySettings = m_CurrentSelectedOutputSettings.OutputBassSettings;
			// update the GUI
			RefreshAllValues();
			UpdateDisplay();
		}

		/// <summary>Updates all GUI controls to match the current settings.  Sub classes the values set in the EQ controls.</summary>
		private void RefreshAllValues()
		{
			// Assigning Value raises ValueChanged, which marks the value dirty, so the flag is
			// cleared after it. Value must lie between the minimum of 1 and the NumericUpDown's
			// default maximum of 100, or the assignment throws.
			MaxVolume_numericUpDown.Value = m_CurrentSelectedOutputSettings.MaximumVolume;
			MaxVolValueDirty = false;

			foreach(EQSettingsControl control in m_EQSettingControls)
			{
				control.RefreshSettings();
			}
			Treble_bassTrebControl.RefreshSettings();
			Bass_bassTrebControl.RefreshSettings();
		}

		/// <summary>Handlers the Maximum Volume Set button being clicked.</summary>
		private void MaxVolSet_button_Click(object sender, System.EventArgs e)
		{
			// The decimal is truncated to int and written into the model first, because
			// SendVolumeMax sends from the settings object.
			m_CurrentSelectedOutputSettings.MaximumVolume = (int)MaxVolume_numericUpDown.Value;
			m_driver.SendVolumeMax(m_CurrentSelectedOutputSettings);
			// Clearing the flag disables the Set button until the value is edited again.
			MaxVolValueDirty = false;
		}

		/// <summary>Handles the Maximum Volume numericupdown control's value being changed.</summary>
		private void MaxVolume_numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			MaxVolValueDirty = true;
		}

		/// <summary>Handles the Maximum Volume numericupdown control's value being changed due to user input.</summary>
		private void MaxVolume_numericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Typed digits may not yet have reached Value, so a key press also enables the Set
			// button.
			MaxVolValueDirty = true;
		}

		/// <summary>
		/// Property that sets whether or not the Maximum Volume parameter has been
		/// changed but the value not yet set in the device.
		/// </summary>
		/// <value>
		/// <c>true</c> if the value has changed but not yet been applied; 
		/// otherwise, <c>false</c>.
		/// </value>
		private bool MaxVolValueDirty
		{
			get
			{
				return m_MaxVolValueDirty;
			}
			set
			{
				m_MaxVolValueDirty = value;
				// The Set button's enabled state always mirrors the flag.
				MaxVolSet_button.Enabled = m_MaxVolValueDirty; // if dirty, the set button is enabled
			}
		}

		/// <summary>Sets all device settings back to the default state.</summary>
		private void ResetToDefaults_button_Click(object sender, System.EventArgs e)
		{
			// Verify with the user
			if (MessageBox.Show(this, "Are you sure you want the settings for " + m_CurrentSelectedOutputSettings + " to be set to default values?",
				"Reset to Defaults?",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.Yes)
			{

				// Update the model
				m_CurrentSelectedOutputSettings.SetAllToDefaults();

				// send all the settings back out
				m_driver.SendAllDeviceSettings(m_CurrentSelectedOutputSettings);

				// update the GUI
				RefreshAllValues();
				UpdateDisplay();
			}
		}

		/// <summary>Updates all GUI controls that get their values from the current driver settings.</summary>
		private void UpdateDisplay()
		{
			// all sorts of updateage
			MaxVolume_numericUpDown.Value = m_CurrentSelectedOutputSettings.MaximumVolume;
			OutputSettings_groupBox.Invalidate(); // Redrawing is done via an Invalidate() call since the .Update() call is immediate and draws from under other windows.
			return;
		}

		/// <summary>Handles the toggling of the advanced mode of the properties control.</summary>
		private void Advanced_button_Click(object sender, System.EventArgs e)
		{
			AdvancedMode = !AdvancedMode;
		}

		// handles the advanced mode property.  This property value determines whether or not the extra controls on 
		// the GUI are shown.
		//
		// if set to true, the EQ1 control has it's quality factor choices shown and the
		// quality factor label is shown.  if set to false, the quality factor label and choice box is hidden.
		/// <summary>Advanced mode property that affects the other EQ sliders and the shelving EQ sliders.</summary>
		/// <value><c>true</c> if advanced mode is enabled, <c>false</c> if advanced mode is disabled.</value>
		bool AdvancedMode
		{
			get
			{
				return m_AdvancedMode;
			}
			set
			{
				m_AdvancedMode = value;

				// Every EQ control follows the mode, as do the quality label and the shelving
				// group, and the button text names the mode the next click switches to.
				foreach(EQSettingsControl control in m_EQSettingControls)
				{
					control.AdvancedMode = m_AdvancedMode;
				}
				Quality_label.Visible = m_AdvancedMode;
				ShelvingEQ_groupBox.Visible = m_AdvancedMode;
				Advanced_button.Text = m_AdvancedMode ? "Basic" : "Advanced";
				Quality_label.Invalidate();
			}
		}

		/// <summary>Handles the dialog displayed when the user wants to copy settings from one output to another set.</summary>
		private void ApplyTo_button_Click(object sender, System.EventArgs e)
		{
			// clear the dirty flags
			m_driver.ClearAllReplicationFlags();

			// bring up the dialog to allow the user to choose which output to apply settings to
			ApplyToDialog ApplyToDlg = new amp3_ip_quasario.ApplyToDialog(m_driver);
			if (ApplyToDlg.ShowDialog() == DialogResult.OK &&
				m_driver != null)
			{
				// The selected output is the source, and its settings are copied to the outputs
				// marked in the dialog.
				m_driver.ReplicateDesignatedOutputSettings(m_CurrentOutputIndex);
				RefreshAllValues();
				UpdateDisplay();
			}
			// The dialog is disposed after either result.
			ApplyToDlg.Dispose();
		}

		// gets called when the checkBoxGreenModeEnabled is changed by the user.  This function calls the driver function to set the state, effectively sending out a command to
		// the Nirvana.  The Nirvana returns the state through its own mechanism, We don't have code to update the state.
		private void checkBoxGreenModeEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if(m_EverythingInitialized && !m_UpdatingFromDriver)
			{
				// Checked requests the powered state and unchecked requests disabled; power save
				// itself is never sent from here.
				if(checkBoxGreenModeEnabled.Checked)
				{
					m_driver.SendGreenMode(Driver.GreenModeDevState.eStatePowered);
				} else
				{
					m_driver.SendGreenMode(Driver.GreenModeDevState.eStateEcoModePoweredDisabled);
				}
			}
		}

        /// <summary>
        /// Asks the driver for the gain of the input selected in the combo box. The track bar only
        /// moves when an INPUT_GAIN notification for that input reaches OnPropertyChanged.
        /// </summary>
        private void InputComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int newIndex = InputComboBox.SelectedIndex;
            m_driver.GetInputGainLevel(m_driver.getInputBinding(newIndex));
            
        }

        /// <summary>
        /// The track bar range is -6 to 0, so the label shows values from "-6 db" to "0 db".
        /// </summary>
        private void InputGainTrackBar_ValueChanged(object sender, EventArgs e)
        {
            InputGain_DB_Label.Text = InputGainTrackBar.Value + " db";
        }

        /// <summary>
        /// Scroll updates the label while dragging; ValueChanged covers changes made in code.
        /// </summary>
        private void InputGainTrackBar_Scroll(object sender, EventArgs e)
        {
            InputGain_DB_Label.Text = InputGainTrackBar.Value + " db";
        }

        private void InputGainSetButton_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no input is selected, in which case nothing is sent.
            int playerSelected = InputComboBox.SelectedIndex;
            if (playerSelected >= 0)
            {
                m_driver.SetInputGainLevel(m_driver.getInputBinding(playerSelected), InputGainTrackBar.Value);
            }
        }
    }
}
