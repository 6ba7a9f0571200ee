/*
 * A Windows Forms user control that shows and edits the settings of one lighting load through a
 * Driver object. Changes reported by the driver arrive through three event handlers, which hop
 * onto the UI thread with BeginInvoke and then update controls. User actions go the other way,
 * from button and checkbox handlers into driver properties or SendNumberToDriver. On Load the
 * control hides parts that the driver's capabilities rule out and then calls GetProperties.
 * Dispose detaches the event handlers.
 */
namespace panel_light
{
    using System;
    using Quasario.Common.Driver.Lighting;
    using System.Windows.Forms;
    using System.Collections.Generic;

    /// <summary>
    /// Layout comes from InitializeComponent, and behaviour comes from the driver events and the
    /// control event handlers below.
    /// </summary>
    public class PropertiesControl : UserControl
    {
        /// <summary>
        /// Driver passed to the constructor and read by every handler. Its events are subscribed in
        /// the constructor and removed in Dispose.
        /// </summary>
        private Driver driver_;

        #region Windows Forms Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button buttonModuleOverrideLvl;
        private NumericUpDown numericUpDownModuleOverride;
        private Label label2;
        private Button buttonWatts;
        private NumericUpDown numericUpDownWatts;
        private Label wattsLbl;
        private Label modeLbl;
        private ComboBox dimmingModesCB;
        private Button buttonDimmingMode;
        private GroupBox groupBoxOptions;
        private TextBox textBoxLoadNumber;
        private Label label23;
        private Button buttonSetLoadNumber;
        private CheckBox powerBoostCB;
        private CheckBox externalRelayCB;
        private TextBox detectedTB;
        private Label detectedLbl;
        private EnergyInfo energyInfo;
        private CheckBox arcFaultCB;
        private GroupBox miscLoadGB;
        private CheckBox autoOffEnableCheckbox;
        private Button autoOffRestartBtn;
        private Label autoOffSecondsLabel;
        private Button autoOffSetBtn;
        private NumericUpDown autoOffNumeric;
        private CheckBox previousLevelCheckbox;
        private Label ssl7awarning;
        private TextBox statusBox;
        private Label label1;
        private TextBox moduleBox;
        private Label label3;

        #endregion

        /// <summary>
        /// The controls are built before the driver events are subscribed, because each handler
        /// writes to designer-created controls.
        /// </summary>
        public PropertiesControl(Driver driver)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            driver_ = driver;

            // Dispose removes these with new delegate instances. That works because delegates
            // compare equal when their target and method match.
            driver_.integerChanged += new Driver.IntegerDelegate(this.integerChanged);
            driver_.propertyChanged += new Driver.PropertyDelegate(this.propertyChanged);
            driver_.miscChanged += new MiscDelegate(this.miscChanged);

            // The designer leaves autoOffEnableCheckbox unchecked, so this call starts the
            // auto-off numeric, label and buttons disabled.
            autoOffEnableCheckboxUpdate();

            if (!driver_.Dimmable)
            {
                this.previousLevelCheckbox.Visible = false;
            }
        }

        /// <summary>
        /// Setting NumericUpDown.Value outside Minimum..Maximum throws, so the value is clamped
        /// first. For example, 12000 for the watts box (maximum 10000) becomes 10000, and 150 for
        /// the override box (default range 0–100) becomes 100.
        /// </summary>
        private void ensureUpDownRange(NumericUpDown component, int value)
        {
            if (value > component.Maximum)
            {
                value = (int)component.Maximum;
            }
            else if (value < component.Minimum)
            {
                value = (int)component.Minimum;
            }
            component.Value = value;
        }

        private void integerChanged(DinRailProperties name, int value)
        {
            // UI requires special execution context...
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once. The queued
                // call then finds InvokeRequired false and runs the switch.
                this.BeginInvoke(new Driver.IntegerDelegate(this.integerChanged), new Object[] { name, value });
                return;
            }

            switch (name)
            {
                case DinRailProperties.WATTS:
                    ensureUpDownRange(numericUpDownWatts, value);
                    break;
                case DinRailProperties.DIMMING_MODE:
                    // Reset Warning
                    this.ssl7awarning.Visible = false;

                    // The combo box and its Set button are usable only while the driver reports at
                    // least one phase.
                    if (driver_.GetPhases.Count != 0)
                    {
                        dimmingModesCB.Enabled = true;
                        buttonDimmingMode.Enabled = true;
                    }
                    else
                    {
                        dimmingModesCB.Enabled = false;
                        buttonDimmingMode.Enabled = false;
                    }

                    if (dimmingModesCB.Enabled == true)
                    {
                        String sstring = "";
                        // Codes 0–2 and 5–6 all select "Auto-Detect", 3 and 4 select the phase
                        // names, and 7 selects "SSL-7A" and shows the warning. Any other code
                        // leaves sstring empty, no item matches, and the selection stays as it
                        // was.
                        switch (value)
                        {
                            case 0:
                            case 1:
                            case 2:
                                sstring = "Auto-Detect";
                                break;
                            case 3:
                                sstring = "Forward Phase";
                                break;
                            case 4:
                                sstring = "Reverse Phase";
                                break;
                            case 5:
                            case 6:
                                sstring = "Auto-Detect";
                                break;
                            case 7:
                                sstring = "SSL-7A";
                                this.ssl7awarning.Visible = true;
                                break;
                            default:
                                break;
                        }
                        foreach (var dimmingMode in dimmingModesCB.Items)
                        {
                            // Items are phase keys added in the PHASES branch, so a label is
                            // selected only if the driver offers a phase with that exact name. For
                            // example, code 4 selects "Reverse Phase" when that key exists.
                            if (dimmingMode.ToString() == sstring)
                            {
                                dimmingModesCB.SelectedItem = dimmingMode;
                            }
                        }
                    }
                    break;
                case DinRailProperties.MODULE_DIMMING_MODE:
                    // Shows what the module reports, as opposed to the mode that was chosen. Code
                    // 100 gives "Unknown." (with a period), which differs from code 0, and
                    // unlisted codes give "Error.".
                    switch (value)
                    {
                        case 0:
                            this.detectedTB.Text = "Unknown";
                            break;
                        case 1:
                            this.detectedTB.Text = "Forward Phase";
                            break;
                        case 2:
                            this.detectedTB.Text = "Reverse Phase";
                            break;
                        case 3:
                            this.detectedTB.Text = "Force Forward";
                            break;
                        case 4:
                            this.detectedTB.Text = "Force Reverse";
                            break;
                        case 7:
                            this.detectedTB.Text = "Force SSL-7A";
                            break;
                        case 5:
                            this.detectedTB.Text = "Switch";
                            break;
                        case 6:
                            this.detectedTB.Text = "Force Switch";
                            break;
                        case 100:
                            this.detectedTB.Text = "Unknown.";
                            break;
                        default:
                            this.detectedTB.Text = "Error.";
                            break;
                    }
                    break;
                case DinRailProperties.SET_LOAD_TYPE:
                    // The load type value is used directly as the combo index. This relies on each
                    // phase's value equalling the position at which its key was added to the
                    // items.
                    foreach (KeyValuePair<string, int> phase in driver_.phases)
                    {
                        if (value == phase.Value)
                        {
                            // little sanity check for non-standardized 0 - 10V dimmers that include more options
                            // than panel lights
                            if (this.dimmingModesCB.Items.Count <= value)
                            {
                                // The break leaves the foreach, so no later phase is checked.
                                break;
                            }
                            dimmingModesCB.SelectedIndex = value;
                            break;
                        }
                    }
                    break;
                case DinRailProperties.MODULE_OVERRIDE_LEVEL:
                    ensureUpDownRange(numericUpDownModuleOverride, value);
                    break;
                case DinRailProperties.MINUTES_ON:
                    // Each energy property is passed to the matching EnergyData slot of the
                    // energyInfo panel.
                    energyInfo.setEnergyValue(Quasario.Common.Driver.Lighting.EnergyData.MINUTES_ON, value);
                    break;
                case DinRailProperties.MINUTES_ON_TODAY:
                    energyInfo.setEnergyValue(Quasario.Common.Driver.Lighting.EnergyData.MINUTES_ON_TODAY, value);
                    break;
                case DinRailProperties.MINUTES_OFF:
                    energyInfo.setEnergyValue(Quasario.Common.Driver.Lighting.EnergyData.MINUTES_OFF, value);
                    break;
                case DinRailProperties.CURRENT_POWER:
                    energyInfo.setEnergyValue(Quasario.Common.Driver.Lighting.EnergyData.CURRENT_POWER, value);
                    break;
                case DinRailProperties.ENERGY_USED:
                    energyInfo.setEnergyValue(Quasario.Common.Driver.Lighting.EnergyData.ENERGY_USED, value);
                    break;
                case DinRailProperties.ENERGY_USED_TODAY:
                    energyInfo.setEnergyValue(Quasario.Common.Driver.Lighting.EnergyData.ENERGY_USED_TODAY, value);
                    break;

            }
        }

        // used for sharing abstract state of the device so that we can update UI state if changes are made from a variety
        // of sources.  In this case, when you press buttons on the device, we'll respond and update the UI interface
        private void propertyChanged(DinRailProperties name, Object value)
        {
            // This is checked before marshaling, so a call with no driver does nothing.
            if (driver_ == null)
            {
                return;
            }

            // UI requires special execution context...
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Driver.PropertyDelegate(this.propertyChanged), new Object[] { name, value });
                return;
            }

            // meat & potatoes
            if (name == DinRailProperties.LOAD_NUMBER)
            {
                // Each branch casts value to the type its property carries: string for load number
                // and status, bool for the flags, and int for auto-off time. A value of another
                // type throws InvalidCastException.
                this.textBoxLoadNumber.Text = ((string)value);
                return;
            }
            else if (name == DinRailProperties.STATUS)
            {
                this.statusBox.Text = ((string)value);

                // Each status update also refreshes the module name from the driver.
                this.moduleBox.Text = driver_.ModuleName;
                return;
            }
            else if (name == DinRailProperties.POWER_BOOST)
            {
                // CheckedChanged handlers stay attached in these branches. If a value differs from
                // the checkbox, its handler runs and writes the value back to the driver.
                powerBoostCB.Checked = (bool)value;
                return;
            }
            else if (name == DinRailProperties.EXTERNAL_RELAY)
            {
                externalRelayCB.Checked = (bool)value;
                return;
            }
            else if (name == DinRailProperties.ARC_FAULT)
            {
                arcFaultCB.Checked = (bool)value;
                return;
            }
            else if (name == DinRailProperties.AUTO_OFF_TIME)
            {
                    // The numeric's minimum is 30, so smaller times show as 30 while the checkbox
                    // still reflects the raw value. For example, 0 shows 30 unchecked, and 120
                    // shows 120 checked.
                    autoOffNumeric.Value = ((int)value) > 30 ? ((int)value) : 30;
                    autoOffEnableCheckbox.Checked = ((int)value) > 0;
                    return;
            }
            else if (name == DinRailProperties.PREVIOUS_ON_LEVEL_ENABLED)
            {
                previousLevelCheckbox.Checked = (bool)value;
                return;
            }
            else if (name == DinRailProperties.PHASES)
            {
                // Clearing the items also clears the selection. Items are then re-added in the
                // dictionary's enumeration order, which sets the indexes that SET_LOAD_TYPE later
                // relies on.
                dimmingModesCB.Items.Clear();

                if (driver_.phases.Count > 0)
                {
                    dimmingModesCB.Enabled = true;
                    buttonDimmingMode.Enabled = true;
                    foreach (KeyValuePair<string, int> phase in driver_.phases)
                    {
                        this.dimmingModesCB.Items.Add(phase.Key);
                    }
                }
                else
                {
                    dimmingModesCB.Enabled = false;
                    buttonDimmingMode.Enabled = false;
                }

                return;
            }
        }

        /// <summary>
        /// Takes no arguments and reads auto-off state straight from the driver properties.
        /// </summary>
        private void miscChanged()
        {
            // UI requires special execution context...
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MiscDelegate(this.miscChanged), new Object[] {  });
                return;
            }

            // The handler is detached so that setting Checked here does not send an auto-off time
            // back to the driver.
            autoOffEnableCheckbox.CheckedChanged -= autoOffEnableCheckbox_CheckedChanged;
            autoOffEnableCheckbox.Checked = driver_.AutoOffEnabled;
            autoOffEnableCheckbox.CheckedChanged += autoOffEnableCheckbox_CheckedChanged;

            // The numeric's minimum is 30, so smaller driver times display as 30.
            autoOffNumeric.Value = (driver_.AutoOffTime > 30) ?  driver_.AutoOffTime : 30;

            // The handler was detached, so the enabled state of the auto-off controls is refreshed
            // here instead.
            autoOffEnableCheckboxUpdate();
        }

        /// <summary>
        /// Capability-based visibility is applied before GetProperties, so the driver is queried
        /// only after the layout matches the device.
        /// </summary>
        private void PropertiesControl_Load(System.Object sender, System.EventArgs e)
        {
            dimmingModesCB.Items.Clear();  

            if (driver_.Is0_10V)
            {
                // The designer starts the external relay box hidden, and for 0–10V devices it
                // takes the power boost box's place.
                externalRelayCB.Visible = true;
                powerBoostCB.Visible = false;
            }

            if (!driver_.Dimmable)
            {
                disableNonDimmableComponents();
            }

            driver_.GetProperties();

        }

        private void disableNonDimmableComponents()
        {
            dimmingModesCB.Enabled = false;
            // SelectedIndex -1 clears the selection, so Set cannot send a stale mode.
            dimmingModesCB.SelectedIndex = -1;

            dimmingModesCB.Visible = false;
            buttonDimmingMode.Visible = false;
            modeLbl.Visible = false;

            powerBoostCB.Visible = false;
            externalRelayCB.Visible = false;
        }


        private void buttonModuleOverrideLvl_Click(object sender, EventArgs e)
        {
            // A non-dimmable load gets only 0 or 100. For example, 40 is raised to 100 before
            // sending.
            if (!driver_.Dimmable && numericUpDownModuleOverride.Value != 0)
            {
                numericUpDownModuleOverride.Value = 100;
            }

            driver_.SendNumberToDriver(DinRailProperties.MODULE_OVERRIDE_LEVEL, "LEVEL", numericUpDownModuleOverride.Value);
        }

        private void buttonWatts_Click(object sender, EventArgs e)
        {
            // The Validating handler has already floored the value, so the int cast loses nothing.
            driver_.Watts = (int)this.numericUpDownWatts.Value;
        }

        private void buttonDimmingMode_Click(object sender, EventArgs e)
        {
            // Nothing is sent while no mode is selected.
            if (dimmingModesCB.SelectedItem == null)
            {
                return;
            }

            String mode = dimmingModesCB.SelectedItem.ToString();

            // The selected name is looked up among the phase keys to get its number. 0–10V devices
            // take it as SET_LOAD_TYPE and others take it as DIMMING_MODE. A name that matches no
            // key sends nothing.
            foreach (KeyValuePair<string, int> phase in driver_.phases)
            {
                if (mode == phase.Key)
                {
                    if (driver_.Is0_10V)
                    {
                        driver_.SendNumberToDriver(DinRailProperties.SET_LOAD_TYPE, "MODE", phase.Value);
                    }
                    else
                    {
                        driver_.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", phase.Value);
                    }
                }
            }
        }

        private void buttonSetLoadNumber_Click(object sender, EventArgs e)
        {
            driver_.LoadNumber = this.textBoxLoadNumber.Text;
        }

        private void numericUpDownWatts_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Drops any fraction the user typed. For example, 12.7 becomes 12, and whole values
            // are left alone.
            decimal fvalue = Math.Floor(numericUpDownWatts.Value);
            if (fvalue != numericUpDownWatts.Value)
                numericUpDownWatts.Value = fvalue;
        }

        private void powerBoostCB_CheckedChanged(object sender, EventArgs e)
        {
            // While power boost is checked, the watts entry and its Set button are disabled.
            if (powerBoostCB.Checked)
            {
                numericUpDownWatts.Enabled = false;
                buttonWatts.Enabled = false;
            }
            else
            {
                numericUpDownWatts.Enabled = true;
                buttonWatts.Enabled = true;
            }

            driver_.PowerBoost = powerBoostCB.Checked;
        }

        private void externalRelayCB_CheckedChanged(object sender, EventArgs e)
        {
            driver_.ExternalRelay = externalRelayCB.Checked;
        }

        private void arcFaultCB_CheckedChanged(object sender, EventArgs e)
        {
            driver_.ArcFault = arcFaultCB.Checked;
        }

        private void autoOffSetBtn_Click(object sender, EventArgs e)
        {
            driver_.AutoOffTime = (int)autoOffNumeric.Value;
        }

        private void restartAutoOffBtn_Click(object sender, EventArgs e)
        {
            driver_.RestartAutoOffTimer();
        }

        private void autoOffEnableCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // An auto-off time of 0 stands for disabled, which matches the AUTO_OFF_TIME branch
            // that checks the box only for values above 0. Enabling sends the numeric's value,
            // which is at least 30.
            if (autoOffEnableCheckbox.Checked)
            {
                driver_.AutoOffTime = (int)autoOffNumeric.Value;
            }
            else
            {
                driver_.AutoOffTime = 0;
            }

            autoOffEnableCheckboxUpdate();
        }

        /// <summary>
        /// The numeric, label, Set and Restart controls are enabled only while auto-off is checked.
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

        private void previousOnLevelEnableCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            driver_.PreviousOnLevelEnabled = previousLevelCheckbox.Checked;
        }

        private void dimmingModesCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the warning in step with selections made by the user as well as by code. The
            // null check covers a cleared list.
            if (this.dimmingModesCB.SelectedItem != null && this.dimmingModesCB.SelectedItem.ToString() == "SSL-7A")
            {
                this.ssl7awarning.Visible = true;
            }
            else
            {
                this.ssl7awarning.Visible = false;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaching the three handlers stops the driver from calling into this control once it
            // is disposed.
            driver_.integerChanged -= new Driver.IntegerDelegate(this.integerChanged);
            driver_.propertyChanged -= new Driver.PropertyDelegate(this.propertyChanged);
            driver_.miscChanged -= new MiscDelegate(this.miscChanged);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three top-level panels are docked Top and added in reverse of their on-screen order.
        /// This puts Options first, then the energy panel, then the misc settings, matching their
        /// Location values of 0, 171 and 281.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSetLoadNumber = new System.Windows.Forms.Button();
            this.textBoxLoadNumber = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.buttonModuleOverrideLvl = new System.Windows.Forms.Button();
            this.numericUpDownModuleOverride = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonWatts = new System.Windows.Forms.Button();
            this.numericUpDownWatts = new System.Windows.Forms.NumericUpDown();
            this.wattsLbl = new System.Windows.Forms.Label();
            this.modeLbl = new System.Windows.Forms.Label();
            this.dimmingModesCB = new System.Windows.Forms.ComboBox();
            this.buttonDimmingMode = new System.Windows.Forms.Button();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.statusBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ssl7awarning = new System.Windows.Forms.Label();
            this.arcFaultCB = new System.Windows.Forms.CheckBox();
            this.detectedTB = new System.Windows.Forms.TextBox();
            this.detectedLbl = new System.Windows.Forms.Label();
            this.externalRelayCB = new System.Windows.Forms.CheckBox();
            this.powerBoostCB = new System.Windows.Forms.CheckBox();
            this.energyInfo = new Quasario.Common.Driver.Lighting.EnergyInfo();
            this.miscLoadGB = new System.Windows.Forms.GroupBox();
            this.previousLevelCheckbox = new System.Windows.Forms.CheckBox();
            this.autoOffEnableCheckbox = new System.Windows.Forms.CheckBox();
            this.autoOffRestartBtn = new System.Windows.Forms.Button();
            this.autoOffSecondsLabel = new System.Windows.Forms.Label();
            this.autoOffSetBtn = new System.Windows.Forms.Button();
            this.autoOffNumeric = new System.Windows.Forms.NumericUpDown();
            this.moduleBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownModuleOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWatts)).BeginInit();
            this.groupBoxOptions.SuspendLayout();
            this.miscLoadGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSetLoadNumber
            // 
            this.buttonSetLoadNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetLoadNumber.Location = new System.Drawing.Point(181, 66);
            this.buttonSetLoadNumber.Name = "buttonSetLoadNumber";
            this.buttonSetLoadNumber.Size = new System.Drawing.Size(40, 23);
            this.buttonSetLoadNumber.TabIndex = 47;
            this.buttonSetLoadNumber.Text = "Set";
            this.buttonSetLoadNumber.Click += new System.EventHandler(this.buttonSetLoadNumber_Click);
            // 
            // textBoxLoadNumber
            // 
            this.textBoxLoadNumber.Location = new System.Drawing.Point(65, 67);
            this.textBoxLoadNumber.Name = "textBoxLoadNumber";
            this.textBoxLoadNumber.Size = new System.Drawing.Size(110, 20);
            this.textBoxLoadNumber.TabIndex = 46;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(11, 71);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(51, 13);
            this.label23.TabIndex = 45;
            this.label23.Text = "Load #:";
            // 
            // buttonModuleOverrideLvl
            // 
            this.buttonModuleOverrideLvl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonModuleOverrideLvl.Location = new System.Drawing.Point(472, 67);
            this.buttonModuleOverrideLvl.Name = "buttonModuleOverrideLvl";
            this.buttonModuleOverrideLvl.Size = new System.Drawing.Size(40, 23);
            this.buttonModuleOverrideLvl.TabIndex = 3;
            this.buttonModuleOverrideLvl.Text = "Set";
            this.buttonModuleOverrideLvl.Click += new System.EventHandler(this.buttonModuleOverrideLvl_Click);
            // 
            // numericUpDownModuleOverride
            // 
            this.numericUpDownModuleOverride.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.numericUpDownModuleOverride.Location = new System.Drawing.Point(356, 67);
            this.numericUpDownModuleOverride.Name = "numericUpDownModuleOverride";
            this.numericUpDownModuleOverride.Size = new System.Drawing.Size(110, 20);
            this.numericUpDownModuleOverride.TabIndex = 2;
            this.numericUpDownModuleOverride.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(235, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 13);
            this.label2.TabIndex = 50;
            this.label2.Text = "Override Level (%):";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonWatts
            // 
            this.buttonWatts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWatts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonWatts.Location = new System.Drawing.Point(181, 96);
            this.buttonWatts.Name = "buttonWatts";
            this.buttonWatts.Size = new System.Drawing.Size(40, 23);
            this.buttonWatts.TabIndex = 2;
            this.buttonWatts.Text = "Set";
            this.buttonWatts.Click += new System.EventHandler(this.buttonWatts_Click);
            // 
            // numericUpDownWatts
            // 
            this.numericUpDownWatts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.numericUpDownWatts.Location = new System.Drawing.Point(65, 96);
            this.numericUpDownWatts.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownWatts.Name = "numericUpDownWatts";
            this.numericUpDownWatts.Size = new System.Drawing.Size(110, 20);
            this.numericUpDownWatts.TabIndex = 1;
            this.numericUpDownWatts.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownWatts_Validating);
            // 
            // wattsLbl
            // 
            this.wattsLbl.AutoSize = true;
            this.wattsLbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.wattsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.wattsLbl.Location = new System.Drawing.Point(15, 101);
            this.wattsLbl.Name = "wattsLbl";
            this.wattsLbl.Size = new System.Drawing.Size(44, 13);
            this.wattsLbl.TabIndex = 52;
            this.wattsLbl.Text = "Watts:";
            this.wattsLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // modeLbl
            // 
            this.modeLbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.modeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.modeLbl.Location = new System.Drawing.Point(244, 101);
            this.modeLbl.Name = "modeLbl";
            this.modeLbl.Size = new System.Drawing.Size(106, 13);
            this.modeLbl.TabIndex = 55;
            this.modeLbl.Text = "Dimming Mode:";
            this.modeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dimmingModesCB
            // 
            this.dimmingModesCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dimmingModesCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.dimmingModesCB.FormattingEnabled = true;
            this.dimmingModesCB.Location = new System.Drawing.Point(356, 97);
            this.dimmingModesCB.Name = "dimmingModesCB";
            this.dimmingModesCB.Size = new System.Drawing.Size(110, 21);
            this.dimmingModesCB.TabIndex = 3;
            this.dimmingModesCB.SelectedIndexChanged += new System.EventHandler(this.dimmingModesCB_SelectedIndexChanged);
            // 
            // buttonDimmingMode
            // 
            this.buttonDimmingMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDimmingMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonDimmingMode.Location = new System.Drawing.Point(472, 96);
            this.buttonDimmingMode.Name = "buttonDimmingMode";
            this.buttonDimmingMode.Size = new System.Drawing.Size(40, 23);
            this.buttonDimmingMode.TabIndex = 4;
            this.buttonDimmingMode.Text = "Set";
            this.buttonDimmingMode.Click += new System.EventHandler(this.buttonDimmingMode_Click);
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.moduleBox);
            this.groupBoxOptions.Controls.Add(this.label3);
            this.groupBoxOptions.Controls.Add(this.statusBox);
            this.groupBoxOptions.Controls.Add(this.label1);
            this.groupBoxOptions.Controls.Add(this.ssl7awarning);
            this.groupBoxOptions.Controls.Add(this.arcFaultCB);
            this.groupBoxOptions.Controls.Add(this.detectedTB);
            this.groupBoxOptions.Controls.Add(this.detectedLbl);
            this.groupBoxOptions.Controls.Add(this.externalRelayCB);
            this.groupBoxOptions.Controls.Add(this.powerBoostCB);
            this.groupBoxOptions.Controls.Add(this.buttonModuleOverrideLvl);
            this.groupBoxOptions.Controls.Add(this.buttonSetLoadNumber);
            this.groupBoxOptions.Controls.Add(this.label2);
            this.groupBoxOptions.Controls.Add(this.dimmingModesCB);
            this.groupBoxOptions.Controls.Add(this.numericUpDownModuleOverride);
            this.groupBoxOptions.Controls.Add(this.textBoxLoadNumber);
            this.groupBoxOptions.Controls.Add(this.label23);
            this.groupBoxOptions.Controls.Add(this.wattsLbl);
            this.groupBoxOptions.Controls.Add(this.numericUpDownWatts);
            this.groupBoxOptions.Controls.Add(this.buttonDimmingMode);
            this.groupBoxOptions.Controls.Add(this.modeLbl);
            this.groupBoxOptions.Controls.Add(this.buttonWatts);
            this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(521, 171);
            this.groupBoxOptions.TabIndex = 56;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Options";
            // 
            // statusBox
            // 
            this.statusBox.Location = new System.Drawing.Point(65, 15);
            this.statusBox.Name = "statusBox";
            this.statusBox.ReadOnly = true;
            this.statusBox.Size = new System.Drawing.Size(447, 20);
            this.statusBox.TabIndex = 64;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-9, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 14);
            this.label1.TabIndex = 63;
            this.label1.Text = "Status:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ssl7awarning
            // 
            this.ssl7awarning.ForeColor = System.Drawing.Color.Red;
            this.ssl7awarning.Location = new System.Drawing.Point(201, 148);
            this.ssl7awarning.Name = "ssl7awarning";
            this.ssl7awarning.Size = new System.Drawing.Size(322, 15);
            this.ssl7awarning.TabIndex = 62;
            this.ssl7awarning.Text = "Do not use this mode (SSL-7A) with magnetic loads!";
            this.ssl7awarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ssl7awarning.Visible = false;
            // 
            // arcFaultCB
            // 
            this.arcFaultCB.AutoSize = true;
            this.arcFaultCB.Location = new System.Drawing.Point(14, 127);
            this.arcFaultCB.Name = "arcFaultCB";
            this.arcFaultCB.Size = new System.Drawing.Size(77, 17);
            this.arcFaultCB.TabIndex = 61;
            this.arcFaultCB.Text = "Arc Fault";
            this.arcFaultCB.UseVisualStyleBackColor = true;
            this.arcFaultCB.CheckedChanged += new System.EventHandler(this.arcFaultCB_CheckedChanged);
            // 
            // detectedTB
            // 
            this.detectedTB.Location = new System.Drawing.Point(356, 125);
            this.detectedTB.Name = "detectedTB";
            this.detectedTB.ReadOnly = true;
            this.detectedTB.Size = new System.Drawing.Size(110, 20);
            this.detectedTB.TabIndex = 59;
            // 
            // detectedLbl
            // 
            this.detectedLbl.Location = new System.Drawing.Point(279, 128);
            this.detectedLbl.Name = "detectedLbl";
            this.detectedLbl.Size = new System.Drawing.Size(71, 14);
            this.detectedLbl.TabIndex = 58;
            this.detectedLbl.Text = "Detected:";
            this.detectedLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // externalRelayCB
            // 
            this.externalRelayCB.AutoSize = true;
            this.externalRelayCB.Location = new System.Drawing.Point(121, 127);
            this.externalRelayCB.Name = "externalRelayCB";
            this.externalRelayCB.Size = new System.Drawing.Size(134, 17);
            this.externalRelayCB.TabIndex = 57;
            this.externalRelayCB.Text = "Use External Relay";
            this.externalRelayCB.UseVisualStyleBackColor = true;
            this.externalRelayCB.Visible = false;
            this.externalRelayCB.CheckedChanged += new System.EventHandler(this.externalRelayCB_CheckedChanged);
            // 
            // powerBoostCB
            // 
            this.powerBoostCB.AutoSize = true;
            this.powerBoostCB.Location = new System.Drawing.Point(127, 127);
            this.powerBoostCB.Name = "powerBoostCB";
            this.powerBoostCB.Size = new System.Drawing.Size(134, 17);
            this.powerBoostCB.TabIndex = 56;
            this.powerBoostCB.Text = "Use Power Booster";
            this.powerBoostCB.UseVisualStyleBackColor = true;
            this.powerBoostCB.CheckedChanged += new System.EventHandler(this.powerBoostCB_CheckedChanged);
            // 
            // energyInfo
            // 
            this.energyInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.energyInfo.Location = new System.Drawing.Point(0, 171);
            this.energyInfo.Name = "energyInfo";
            this.energyInfo.Size = new System.Drawing.Size(521, 110);
            this.energyInfo.TabIndex = 57;
            // 
            // miscLoadGB
            // 
            this.miscLoadGB.Controls.Add(this.previousLevelCheckbox);
            this.miscLoadGB.Controls.Add(this.autoOffEnableCheckbox);
            this.miscLoadGB.Controls.Add(this.autoOffRestartBtn);
            this.miscLoadGB.Controls.Add(this.autoOffSecondsLabel);
            this.miscLoadGB.Controls.Add(this.autoOffSetBtn);
            this.miscLoadGB.Controls.Add(this.autoOffNumeric);
            this.miscLoadGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.miscLoadGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.miscLoadGB.Location = new System.Drawing.Point(0, 281);
            this.miscLoadGB.Name = "miscLoadGB";
            this.miscLoadGB.Size = new System.Drawing.Size(521, 73);
            this.miscLoadGB.TabIndex = 58;
            this.miscLoadGB.TabStop = false;
            this.miscLoadGB.Text = "Misc. Settings";
            // 
            // previousLevelCheckbox
            // 
            this.previousLevelCheckbox.AutoSize = true;
            this.previousLevelCheckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.previousLevelCheckbox.Location = new System.Drawing.Point(11, 53);
            this.previousLevelCheckbox.Name = "previousLevelCheckbox";
            this.previousLevelCheckbox.Size = new System.Drawing.Size(304, 17);
            this.previousLevelCheckbox.TabIndex = 14;
            this.previousLevelCheckbox.Text = "Turn on to previous level rather than preset level";
            this.previousLevelCheckbox.UseVisualStyleBackColor = true;
            this.previousLevelCheckbox.CheckedChanged += new System.EventHandler(this.previousOnLevelEnableCheckbox_CheckedChanged);
            // 
            // autoOffEnableCheckbox
            // 
            this.autoOffEnableCheckbox.AutoSize = true;
            this.autoOffEnableCheckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.autoOffEnableCheckbox.Location = new System.Drawing.Point(11, 24);
            this.autoOffEnableCheckbox.Name = "autoOffEnableCheckbox";
            this.autoOffEnableCheckbox.Size = new System.Drawing.Size(116, 17);
            this.autoOffEnableCheckbox.TabIndex = 13;
            this.autoOffEnableCheckbox.Text = "Enable Auto Off";
            this.autoOffEnableCheckbox.UseVisualStyleBackColor = true;
            this.autoOffEnableCheckbox.CheckedChanged += new System.EventHandler(this.autoOffEnableCheckbox_CheckedChanged);
            // 
            // autoOffRestartBtn
            // 
            this.autoOffRestartBtn.Location = new System.Drawing.Point(355, 20);
            this.autoOffRestartBtn.Name = "autoOffRestartBtn";
            this.autoOffRestartBtn.Size = new System.Drawing.Size(92, 23);
            this.autoOffRestartBtn.TabIndex = 12;
            this.autoOffRestartBtn.Text = "Restart Timer";
            this.autoOffRestartBtn.UseVisualStyleBackColor = true;
            this.autoOffRestartBtn.Click += new System.EventHandler(this.restartAutoOffBtn_Click);
            // 
            // autoOffSecondsLabel
            // 
            this.autoOffSecondsLabel.AutoSize = true;
            this.autoOffSecondsLabel.Location = new System.Drawing.Point(217, 25);
            this.autoOffSecondsLabel.Name = "autoOffSecondsLabel";
            this.autoOffSecondsLabel.Size = new System.Drawing.Size(56, 13);
            this.autoOffSecondsLabel.TabIndex = 10;
            this.autoOffSecondsLabel.Text = "Seconds";
            // 
            // autoOffSetBtn
            // 
            this.autoOffSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.autoOffSetBtn.Location = new System.Drawing.Point(284, 20);
            this.autoOffSetBtn.Name = "autoOffSetBtn";
            this.autoOffSetBtn.Size = new System.Drawing.Size(48, 23);
            this.autoOffSetBtn.TabIndex = 11;
            this.autoOffSetBtn.Text = "Set";
            this.autoOffSetBtn.Click += new System.EventHandler(this.autoOffSetBtn_Click);
            // 
            // autoOffNumeric
            // 
            this.autoOffNumeric.Location = new System.Drawing.Point(144, 23);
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
            this.autoOffNumeric.TabIndex = 9;
            this.autoOffNumeric.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // moduleBox
            // 
            this.moduleBox.Location = new System.Drawing.Point(65, 40);
            this.moduleBox.Name = "moduleBox";
            this.moduleBox.ReadOnly = true;
            this.moduleBox.Size = new System.Drawing.Size(447, 20);
            this.moduleBox.TabIndex = 66;
            this.moduleBox.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(-9, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 65;
            this.label3.Text = "Module:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(521, 202);
            this.Controls.Add(this.miscLoadGB);
            this.Controls.Add(this.energyInfo);
            this.Controls.Add(this.groupBoxOptions);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(521, 367);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownModuleOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWatts)).EndInit();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.miscLoadGB.ResumeLayout(false);
            this.miscLoadGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
