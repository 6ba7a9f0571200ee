/*
 * Shows one lighting driver's wiring mode, dimming mode, auto-off timer and energy values, and
 * lets the user change the dimming mode and auto-off settings. The constructor subscribes four
 * driver events, and Dispose unsubscribes them. The energy, misc and properties handlers move onto
 * the UI thread with BeginInvoke, then refresh the controls from the event arguments or from
 * m_driver's current properties. User actions go back through the driver's DimmingMode and
 * AutoOffTime setters and RestartAutoOffTimer. The combo box item order must match the indexes set
 * in propertiesChanged and the texts compared in buttonDimmingModeSet_Click.
 */
using Quasario.Common.Driver.Lighting;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace selrarix
{
    /// <summary>
    /// energyDataChanged uses this type to re-post itself onto the UI thread with the same two
    /// arguments.
    /// </summary>
    public delegate void EnergyDelegate(EnergyData data, int value);
    public delegate void MiscDelegate();
    public delegate void PropertiesDelegate();
    public delegate void SwitchLegModeDelegate(SwitchLegModes value);

    /// <summary>
    /// switchLegModeChanged maps UNKNOWN, NON_SWITCH_LEG and SWITCH_LEG to the texts "Unknown",
    /// "Parallel" and "In-Series".
    /// </summary>
    public enum SwitchLegModes
    {
        UNKNOWN = -1,           // Hasn't been detected yet
        NON_SWITCH_LEG = 0,     // Non switch leg, allows dimming
        SWITCH_LEG = 1,         // Switch leg, indicates to user only switching available between on or off, (no dimming)
        /// <summary>
        /// Because None has the same value as UNKNOWN, a None mode takes the UNKNOWN case in
        /// switchLegModeChanged.
        /// </summary>
        None = UNKNOWN,         // The name the driver starts with
    }

    /// <summary>
    /// Every test in this control compares whole values with == or a switch. For example,
    /// FORCE_FORWARD_PHASE (3) is never read as DETECT_FORWARD combined with DETECT_REVERSE.
    /// </summary>
    [Flags]
    public enum DimmingModes
    {
        AUTO_DETECT = 0,                // Default, automatic detection of dimming mode forward or reverse
        DETECT_FORWARD = 1,             // Automatically detected forward phase
        DETECT_REVERSE = 2,
        FORCE_FORWARD_PHASE = 3,        // Forces the driver to use Forward Phase dimming.
        FORCE_REVERSE_PHASE = 4,        // Forces the driver to use Reverse Phase dimming.
        SWITCH = 5,                     // Forces the driver be switch only
        SWITCH_FORCED_BY_FIRMWARE = 6,  //switch driver forced reverse phase, so the reverse phase LED should remain lit even in switch driver mode.
        // The names the driver uses: it starts at trailing edge (reverse phase) until the device
        // reports, and resends None (automatic detection) even when unchanged.
        Trailing = DETECT_REVERSE,
        /// <summary>
        /// With these aliases, a driver still at Trailing shows "Reverse Phase" in detectedTB with
        /// Auto-Detect selected in the combo box, and None shows "Detecting".
        /// </summary>
        None = AUTO_DETECT,
    }

    /// <summary>
    /// Bound to one driver for its lifetime. Refreshes read that driver's properties, except energy
    /// values and the wiring mode, which arrive as event arguments.
    /// </summary>
    public class PropertiesControl : UserControl
    {
        /// <summary>
        /// Set once in the constructor and used by every handler and by Dispose.
        /// </summary>
        Driver m_driver;
        private System.ComponentModel.IContainer components = null;

        public PropertiesControl(Driver driver)
        {
            // The controls must exist before the handlers below can run and before
            // autoOffEnableCheckboxUpdate reads the checkbox.
            InitializeComponent();
            m_driver = driver;

            // These four subscriptions are removed only in Dispose.
            m_driver.energyDataChanged += new EnergyDelegate(energyDataChanged);
            m_driver.propertiesChanged += new PropertiesDelegate(propertiesChanged);
            m_driver.switchLegModeChanged += new SwitchLegModeDelegate(switchLegModeChanged);
            m_driver.miscChanged += new MiscDelegate(miscChanged);

            // The designer leaves the checkbox unchecked, so this first call disables the numeric
            // box, seconds label, Set and Restart buttons.
            autoOffEnableCheckboxUpdate();
            dimmingModesCB.Items.Add("Auto-Detect"); //cannot be localized. It is compared using calls to tostring
            // Item order fixes the combo indexes used in propertiesChanged: 0 is Auto-Detect, 1 is
            // Forward Phase and 2 is Reverse Phase.
            dimmingModesCB.Items.Add("Forward Phase");
            dimmingModesCB.Items.Add("Reverse Phase");
        }


        /// <summary>
        /// Wired to Load in InitializeComponent. Initial values are requested here through
        /// m_driver.GetProperties, not in the constructor.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            m_driver.GetProperties();
        }


        /// <summary>
        /// If the event arrives on a thread other than the control's, BeginInvoke queues the same
        /// call with the same arguments and returns. The call then runs again on the UI thread,
        /// where InvokeRequired is false.
        /// </summary>
        void energyDataChanged(EnergyData data, int value)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke does not wait for the UI update, so the raising thread continues at
                // once.
                this.BeginInvoke(new EnergyDelegate(energyDataChanged),
                    new object[] { data, value });
                return;
            }

            energyInfo1.setEnergyValue(data, value);
        }


        /// <summary>
        /// Refreshes the auto-off checkbox, numeric box and their enabled state from
        /// m_driver.AutoOffEnabled and AutoOffTime.
        /// </summary>
        void miscChanged()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MiscDelegate(miscChanged),
                    new object[] { });
                return;
            }

            // Detaching the handler stops this programmatic Checked change from running
            // autoOffEnableCheckbox_CheckedChanged. That handler would write AutoOffTime back to
            // the driver (0 or the box value) for a change that came from the driver.
            autoOffEnableCheckbox.CheckedChanged -= autoOffEnableCheckbox_CheckedChanged;
            autoOffEnableCheckbox.Checked = m_driver.AutoOffEnabled;
            autoOffEnableCheckbox.CheckedChanged += autoOffEnableCheckbox_CheckedChanged;
            // autoOffNumeric has a range of 30 to 65535, so a driver AutoOffTime outside it (such
            // as 0 when disabled) leaves the box at its current value.
            if (m_driver.AutoOffTime >= autoOffNumeric.Minimum && m_driver.AutoOffTime <= autoOffNumeric.Maximum)
                autoOffNumeric.Value = m_driver.AutoOffTime;
            // Needed here because the handler that normally calls it was detached while Checked
            // changed.
            autoOffEnableCheckboxUpdate();
        }


        /// <summary>
        /// Rebuilds the dimming, wiring and warning controls from IsDimmer, DimmingMode and the two
        /// load warning flags.
        /// </summary>
        void propertiesChanged()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertiesDelegate(propertiesChanged));
                return;
            }

            // Detected modes and the default case show the detected row. Forced and switch modes
            // hide it but still set its text.
            if (m_driver.IsDimmer)
            {
                Debug.WriteLine("Setting UI flags as a Dimmer");

                modeLbl.Visible = true;
                dimmingModesCB.Visible = true;
                buttonDimmingModeSet.Visible = true;

                detectedTB.Visible = true;
                detectedLbl.Visible = true;
                wiringModeLabel.Visible = true;
                wiringModeTextbox.Visible = true;

                // The if-chain below can overwrite this, disabling Set again for SWITCH and
                // SWITCH_FORCED_BY_FIRMWARE.
                buttonDimmingModeSet.Enabled = true;
                switch (m_driver.DimmingMode)
                {
                    case DimmingModes.AUTO_DETECT:
                        detectedTB.Visible = true;
                        detectedLbl.Visible = true;
                        detectedTB.Text = "Detecting";
                        break;
                    case DimmingModes.DETECT_FORWARD:
                        detectedTB.Visible = true;
                        detectedLbl.Visible = true;
                        detectedTB.Text = "Forward Phase";
                        break;
                    case DimmingModes.FORCE_FORWARD_PHASE:
                        detectedTB.Visible = false;
                        detectedLbl.Visible = false;
                        detectedTB.Text = "Forward Phase";
                        break;
                    case DimmingModes.DETECT_REVERSE:
                        detectedTB.Visible = true;
                        detectedLbl.Visible = true;
                        detectedTB.Text = "Reverse Phase";
                        break;
                    case DimmingModes.FORCE_REVERSE_PHASE:
                        detectedTB.Visible = false;
                        detectedLbl.Visible = false;
                        detectedTB.Text = "Reverse Phase";
                        break;
                    case DimmingModes.SWITCH:
                        detectedTB.Visible = false;
                        detectedLbl.Visible = false;
                        detectedTB.Text = "Switch";
                        break;
                    case DimmingModes.SWITCH_FORCED_BY_FIRMWARE:
                        detectedTB.Visible = false;
                        detectedLbl.Visible = false;
                        detectedTB.Text = "Switch (Forced by Firmware)";
                        break;
                    default:
                        detectedTB.Visible = true;
                        detectedLbl.Visible = true;
                        detectedTB.Text = "Unknown";
                        break;
                }
            }
            else //Non-dimmer
            {
                // The dimming and wiring controls are hidden, but the if-chain below still sets
                // their selection and enabled state.
                modeLbl.Visible = false;
                dimmingModesCB.Visible = false;
                buttonDimmingModeSet.Visible = false;

                detectedTB.Visible = false;
                detectedLbl.Visible = false;
                wiringModeLabel.Visible = false;
                wiringModeTextbox.Visible = false;
            }


            // Runs for dimmers and non-dimmers alike and maps DimmingMode to a combo index. For
            // example, FORCE_REVERSE_PHASE selects index 2, "Reverse Phase", while SWITCH gives
            // -1, an empty combo with combo and Set disabled. A value matching no branch leaves
            // the selection and enabled state unchanged.
            if (m_driver.DimmingMode == DimmingModes.AUTO_DETECT ||
                m_driver.DimmingMode == DimmingModes.DETECT_FORWARD ||
                m_driver.DimmingMode == DimmingModes.DETECT_REVERSE)
            {
                // When the index changes, SelectedIndexChanged runs
                // buttonDimmingModeCB_SelectedIndexChanged, which sets Set's enabled state from
                // the index before the lines below set it explicitly.
                dimmingModesCB.SelectedIndex = 0;
                dimmingModesCB.Enabled = true;
                buttonDimmingModeSet.Enabled = true;
            }
            else if (m_driver.DimmingMode == DimmingModes.FORCE_FORWARD_PHASE)
            {
                dimmingModesCB.SelectedIndex = 1;
                dimmingModesCB.Enabled = true;
                buttonDimmingModeSet.Enabled = true;
            }
            else if (m_driver.DimmingMode == DimmingModes.FORCE_REVERSE_PHASE)
            {
                dimmingModesCB.SelectedIndex = 2;
                dimmingModesCB.Enabled = true;
                buttonDimmingModeSet.Enabled = true;
            }
            else if (m_driver.DimmingMode == DimmingModes.SWITCH)
            {
                dimmingModesCB.SelectedIndex = -1;
                dimmingModesCB.Enabled = false;
                buttonDimmingModeSet.Enabled = false;
            }
            else if (m_driver.DimmingMode == DimmingModes.SWITCH_FORCED_BY_FIRMWARE)
            {
                dimmingModesCB.SelectedIndex = -1;
                dimmingModesCB.Enabled = false;
                buttonDimmingModeSet.Enabled = false;
            }

            // load1warning is tested first, so when both flags are set only the Load 1 text
            // appears.
            if (m_driver.load1warning == true)
            {
                warningBox.Visible = true;
                warningBox.Text = "The Dual Load device driver connected to this driver is wired without a neutral, Load 1 has been forced into switch only mode. This dimmable driver should be replaced with the non-dimmable version of the light driver.";
            }
            else if (m_driver.load2warning == true)
            {
                warningBox.Visible = true;
                warningBox.Text = "The Dual Load device driver connected to this driver is wired without a neutral, Load 2 has been forced into dimmer only mode. This non-dimmable driver should be replaced with the dimmable version of the light driver.";
            }
            else
            {
                warningBox.Visible = false;
            }


        }


        /// <summary>
        /// Maps the selected combo text to a DimmingMode and writes it to m_driver. It returns
        /// early with nothing selected.
        /// </summary>
        private void buttonDimmingModeSet_Click(object sender, EventArgs e)
        {
            if (dimmingModesCB.SelectedItem == null)
            {
                return;
            }

            // Set stays disabled after a send until propertiesChanged, switchLegModeChanged or a
            // new combo selection enables it again.
            buttonDimmingModeSet.Enabled = false;

            // Matching is by exact item text, so these strings must equal those added in the
            // constructor. An unmatched text hides the detected row and sends nothing.
            string dimming_mode = dimmingModesCB.SelectedItem.ToString();
            if (dimming_mode == "Auto-Detect")
            {
                // Only Auto-Detect keeps the detected row visible, as propertiesChanged does for
                // the detected modes.
                detectedLbl.Visible = true;
                detectedTB.Visible = true;
                m_driver.DimmingMode = DimmingModes.AUTO_DETECT;
                Debug.WriteLine("Properties UI Set DimmingMode: Auto");
            }
            else
            {
                detectedLbl.Visible = false;
                detectedTB.Visible = false;

                if (dimming_mode == "Forward Phase")
                {
                    m_driver.DimmingMode = DimmingModes.FORCE_FORWARD_PHASE;
                    Debug.WriteLine("Properties UI Set DimmingMode: Forward");
                }
                else if (dimming_mode == "Reverse Phase")
                {
                    m_driver.DimmingMode = DimmingModes.FORCE_REVERSE_PHASE;
                    Debug.WriteLine("Properties UI Set DimmingMode: Reverse");
                }
            }
        }


        /// <summary>
        /// Set is enabled only while an item is selected; index -1 means no selection.
        /// </summary>
        private void buttonDimmingModeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dimmingModesCB.SelectedIndex >= 0)
            {
                buttonDimmingModeSet.Enabled = true;
            }
            else
            {
                buttonDimmingModeSet.Enabled = false;
            }
        }


        private void autoOffSetBtn_Click(object sender, EventArgs e)
        {
            // autoOffNumeric keeps Value within 30..65535, so the int cast stays in range; it
            // truncates any fraction.
            m_driver.AutoOffTime = (int)autoOffNumeric.Value;
        }


        private void restartAutoOffBtn_Click(object sender, EventArgs e)
        {
            // The button that calls this is enabled only while the auto-off checkbox is checked.
            m_driver.RestartAutoOffTimer();
        }


        /// <summary>
        /// Unchecking writes 0 to turn auto-off off. Checking sends the box value, for example 30
        /// with the designer default.
        /// </summary>
        private void autoOffEnableCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (autoOffEnableCheckbox.Checked)
            {
                m_driver.AutoOffTime = (int)autoOffNumeric.Value;
            }
            else
            {
                m_driver.AutoOffTime = 0;
            }
            autoOffEnableCheckboxUpdate();
        }


        /// <summary>
        /// Only the checkbox state decides; the driver is not read here.
        /// </summary>
        private void autoOffEnableCheckboxUpdate()
        {
            if (autoOffEnableCheckbox.Checked)
            {
                autoOffNumeric.Enabled = true;
                autoOffSecondsLabel.Enabled = true;
                autoOffSetBtn.Enabled = true;
                autoOffRestartBtn.Enabled = true;
            }
            else
            {
                autoOffNumeric.Enabled = false;
                autoOffSecondsLabel.Enabled = false;
                autoOffSetBtn.Enabled = false;
                autoOffRestartBtn.Enabled = false;
            }
        }


        /// <summary>
        /// Sets the wiring text, the mode label and Set from the mode argument. An out-of-range
        /// value only sets the text to "Unknown".
        /// </summary>
        void switchLegModeChanged(SwitchLegModes mode)
        {
            Debug.WriteLine("PropertiesControl switchLegModeChanged called");

            switch (mode)
            {
                case SwitchLegModes.UNKNOWN:
                    wiringModeTextbox.Text = "Unknown";
                    modeLbl.Enabled = false;
                    buttonDimmingModeSet.Enabled = false;

                    Debug.WriteLine("PropertiesControl Switch leg mode is Unknown");
                    break;
                case SwitchLegModes.NON_SWITCH_LEG:
                    wiringModeTextbox.Text = "Parallel";
                    modeLbl.Enabled = true;
                    buttonDimmingModeSet.Enabled = true;

                    Debug.WriteLine("PropertiesControl Switch leg mode is Parallel");
                    break;
                case SwitchLegModes.SWITCH_LEG:
                    wiringModeTextbox.Text = "In-Series";
                    modeLbl.Enabled = false;
                    buttonDimmingModeSet.Enabled = false;

                    Debug.WriteLine("PropertiesControl Switch leg mode is In-Series");
                    break;
                default:
                    wiringModeTextbox.Text = "Unknown";
                    break;
            }

            // This runs after the switch above and always sets buttonDimmingModeSet.Enabled again,
            // so the button is disabled for an in-series load or either switch dimming mode.
            // Note that it tests m_driver.SwitchLegMode, not the mode argument.
            if (m_driver.SwitchLegMode == SwitchLegModes.SWITCH_LEG ||
                    m_driver.DimmingMode == DimmingModes.SWITCH ||
                    m_driver.DimmingMode == DimmingModes.SWITCH_FORCED_BY_FIRMWARE)
            {
                dimmingModesCB.Enabled = false;
                buttonDimmingModeSet.Enabled = false;
            }
            else
            {
                dimmingModesCB.Enabled = true;
                buttonDimmingModeSet.Enabled = true;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // All four driver handlers are removed, so m_driver neither keeps the disposed page
            // alive nor calls into it.
            m_driver.energyDataChanged -= new EnergyDelegate(energyDataChanged);
            m_driver.propertiesChanged -= new PropertiesDelegate(propertiesChanged);
            m_driver.switchLegModeChanged -= new SwitchLegModeDelegate(switchLegModeChanged);
            m_driver.miscChanged -= new MiscDelegate(miscChanged);

            // Components are disposed only when disposing is true, as the standard WinForms
            // dispose pattern requires.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Creates and lays out the child controls. It also wires the combo, Set, checkbox, Restart
        /// and Load handlers. BeginInit/EndInit around autoOffNumeric defer validation until
        /// Minimum, Maximum and Value are all assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.energyInfo1 = new Quasario.Common.Driver.Lighting.EnergyInfo();
            this.detectedTB = new System.Windows.Forms.TextBox();
            this.detectedLbl = new System.Windows.Forms.Label();
            this.dimmingModesCB = new System.Windows.Forms.ComboBox();
            this.buttonDimmingModeSet = new System.Windows.Forms.Button();
            this.modeLbl = new System.Windows.Forms.Label();
            this.autoOffEnableCheckbox = new System.Windows.Forms.CheckBox();
            this.autoOffRestartBtn = new System.Windows.Forms.Button();
            this.autoOffSecondsLabel = new System.Windows.Forms.Label();
            this.autoOffSetBtn = new System.Windows.Forms.Button();
            this.autoOffNumeric = new System.Windows.Forms.NumericUpDown();
            this.wiringModeTextbox = new System.Windows.Forms.TextBox();
            this.wiringModeLabel = new System.Windows.Forms.Label();
            this.warningBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // energyInfo1
            // 
            this.energyInfo1.Location = new System.Drawing.Point(0, 146);
            this.energyInfo1.Name = "energyInfo1";
            this.energyInfo1.Size = new System.Drawing.Size(502, 108);
            this.energyInfo1.TabIndex = 0;
            // 
            // detectedTB
            // 
            this.detectedTB.Location = new System.Drawing.Point(100, 73);
            this.detectedTB.Name = "detectedTB";
            this.detectedTB.ReadOnly = true;
            this.detectedTB.Size = new System.Drawing.Size(110, 20);
            this.detectedTB.TabIndex = 64;
            this.detectedTB.Visible = false;
            // 
            // detectedLbl
            // 
            this.detectedLbl.Location = new System.Drawing.Point(23, 76);
            this.detectedLbl.Name = "detectedLbl";
            this.detectedLbl.Size = new System.Drawing.Size(71, 14);
            this.detectedLbl.TabIndex = 63;
            this.detectedLbl.Text = "Detected:";
            this.detectedLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.detectedLbl.Visible = false;
            // 
            // dimmingModesCB
            // 
            this.dimmingModesCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dimmingModesCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dimmingModesCB.FormattingEnabled = true;
            this.dimmingModesCB.Location = new System.Drawing.Point(100, 45);
            this.dimmingModesCB.Name = "dimmingModesCB";
            this.dimmingModesCB.Size = new System.Drawing.Size(110, 21);
            this.dimmingModesCB.TabIndex = 60;
            this.dimmingModesCB.SelectedIndexChanged += new System.EventHandler(this.buttonDimmingModeCB_SelectedIndexChanged);
            // 
            // buttonDimmingModeSet
            // 
            this.buttonDimmingModeSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDimmingModeSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDimmingModeSet.Location = new System.Drawing.Point(216, 44);
            this.buttonDimmingModeSet.Name = "buttonDimmingModeSet";
            this.buttonDimmingModeSet.Size = new System.Drawing.Size(40, 23);
            this.buttonDimmingModeSet.TabIndex = 61;
            this.buttonDimmingModeSet.Text = "Set";
            this.buttonDimmingModeSet.Click += new System.EventHandler(this.buttonDimmingModeSet_Click);
            // 
            // modeLbl
            // 
            this.modeLbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.modeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modeLbl.Location = new System.Drawing.Point(3, 49);
            this.modeLbl.Name = "modeLbl";
            this.modeLbl.Size = new System.Drawing.Size(91, 13);
            this.modeLbl.TabIndex = 62;
            this.modeLbl.Text = "Dimming Mode:";
            this.modeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // autoOffEnableCheckbox
            // 
            this.autoOffEnableCheckbox.AutoSize = true;
            this.autoOffEnableCheckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autoOffEnableCheckbox.Location = new System.Drawing.Point(8, 108);
            this.autoOffEnableCheckbox.Name = "autoOffEnableCheckbox";
            this.autoOffEnableCheckbox.Size = new System.Drawing.Size(116, 17);
            this.autoOffEnableCheckbox.TabIndex = 70;
            this.autoOffEnableCheckbox.Text = "Enable Auto Off";
            this.autoOffEnableCheckbox.UseVisualStyleBackColor = true;
            this.autoOffEnableCheckbox.CheckedChanged += new System.EventHandler(this.autoOffEnableCheckbox_CheckedChanged);
            // 
            // autoOffRestartBtn
            // 
            this.autoOffRestartBtn.Location = new System.Drawing.Point(352, 104);
            this.autoOffRestartBtn.Name = "autoOffRestartBtn";
            this.autoOffRestartBtn.Size = new System.Drawing.Size(92, 23);
            this.autoOffRestartBtn.TabIndex = 69;
            this.autoOffRestartBtn.Text = "Restart Timer";
            this.autoOffRestartBtn.UseVisualStyleBackColor = true;
            this.autoOffRestartBtn.Click += new System.EventHandler(this.restartAutoOffBtn_Click);
            // 
            // autoOffSecondsLabel
            // 
            this.autoOffSecondsLabel.AutoSize = true;
            this.autoOffSecondsLabel.Location = new System.Drawing.Point(214, 109);
            this.autoOffSecondsLabel.Name = "autoOffSecondsLabel";
            this.autoOffSecondsLabel.Size = new System.Drawing.Size(49, 13);
            this.autoOffSecondsLabel.TabIndex = 67;
            this.autoOffSecondsLabel.Text = "Seconds";
            // 
            // autoOffSetBtn
            // 
            this.autoOffSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.autoOffSetBtn.Location = new System.Drawing.Point(281, 104);
            this.autoOffSetBtn.Name = "autoOffSetBtn";
            this.autoOffSetBtn.Size = new System.Drawing.Size(48, 23);
            this.autoOffSetBtn.TabIndex = 68;
            this.autoOffSetBtn.Text = "Set";
            this.autoOffSetBtn.Click += new System.EventHandler(this.autoOffSetBtn_Click);
            // 
            // autoOffNumeric
            // 
            this.autoOffNumeric.Location = new System.Drawing.Point(141, 107);
            this.autoOffNumeric.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.autoOffNumeric.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.autoOffNumeric.Name = "autoOffNumeric";
            this.autoOffNumeric.Size = new System.Drawing.Size(70, 20);
            this.autoOffNumeric.TabIndex = 66;
            this.autoOffNumeric.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // wiringModeTextbox
            // 
            this.wiringModeTextbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wiringModeTextbox.Location = new System.Drawing.Point(100, 13);
            this.wiringModeTextbox.MaxLength = 32;
            this.wiringModeTextbox.Name = "wiringModeTextbox";
            this.wiringModeTextbox.ReadOnly = true;
            this.wiringModeTextbox.Size = new System.Drawing.Size(112, 20);
            this.wiringModeTextbox.TabIndex = 72;
            // 
            // wiringModeLabel
            // 
            this.wiringModeLabel.AutoSize = true;
            this.wiringModeLabel.Location = new System.Drawing.Point(24, 16);
            this.wiringModeLabel.Name = "wiringModeLabel";
            this.wiringModeLabel.Size = new System.Drawing.Size(70, 13);
            this.wiringModeLabel.TabIndex = 71;
            this.wiringModeLabel.Text = "Wiring Mode:";
            // 
            // warningBox
            // 
            this.warningBox.BackColor = System.Drawing.SystemColors.Control;
            this.warningBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningBox.ForeColor = System.Drawing.Color.Red;
            this.warningBox.Location = new System.Drawing.Point(262, 3);
            this.warningBox.Multiline = true;
            this.warningBox.Name = "warningBox";
            this.warningBox.ReadOnly = true;
            this.warningBox.Size = new System.Drawing.Size(237, 95);
            this.warningBox.TabIndex = 73;
            this.warningBox.Visible = false;
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(490, 0);
            this.Controls.Add(this.warningBox);
            this.Controls.Add(this.wiringModeTextbox);
            this.Controls.Add(this.wiringModeLabel);
            this.Controls.Add(this.autoOffEnableCheckbox);
            this.Controls.Add(this.autoOffRestartBtn);
            this.Controls.Add(this.autoOffSecondsLabel);
            this.Controls.Add(this.autoOffSetBtn);
            this.Controls.Add(this.autoOffNumeric);
            this.Controls.Add(this.detectedTB);
            this.Controls.Add(this.detectedLbl);
            this.Controls.Add(this.dimmingModesCB);
            this.Controls.Add(this.buttonDimmingModeSet);
            this.Controls.Add(this.modeLbl);
            this.Controls.Add(this.energyInfo1);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(502, 254);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Quasario.Common.Driver.Lighting.EnergyInfo energyInfo1;
        private System.Windows.Forms.TextBox detectedTB;
        private System.Windows.Forms.Label detectedLbl;
        /// <summary>
        /// Items are added in the constructor. DropDownList style means only those three texts can
        /// be selected.
        /// </summary>
        private System.Windows.Forms.ComboBox dimmingModesCB;
        private System.Windows.Forms.Button buttonDimmingModeSet;
        private System.Windows.Forms.Label modeLbl;
        private System.Windows.Forms.CheckBox autoOffEnableCheckbox;
        private System.Windows.Forms.Button autoOffRestartBtn;
        private System.Windows.Forms.Label autoOffSecondsLabel;
        private System.Windows.Forms.Button autoOffSetBtn;
        private System.Windows.Forms.NumericUpDown autoOffNumeric;
        private System.Windows.Forms.TextBox wiringModeTextbox;
        private System.Windows.Forms.Label wiringModeLabel;
        /// <summary>
        /// Made visible only by propertiesChanged, when load1warning or load2warning is set.
        /// </summary>
        private System.Windows.Forms.TextBox warningBox;

        #endregion
    }
}
