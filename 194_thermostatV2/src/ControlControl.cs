/*
 * Shows a thermostat driver's state in a WinForms panel and sends the user's edits back to that
 * driver. When the driver raises UpdateDisplay, the handler moves onto the UI thread and adjusts
 * the panel. It shows or enables controls from the driver's capability flags, rebuilds the mode
 * and preset lists, and refreshes setpoints and readings. Each edit to a setpoint box grays the
 * box and restarts a one-shot timer for that box; when the timer fires, the value is written to
 * the driver, and the heat and cool pair is kept a deadband apart. Combo boxes and check boxes
 * write to the driver as soon as the user changes them. The constructor builds the layout with
 * m_DoingInitialLoad set, then subscribes and requests setup; Load requests state, and Dispose
 * unsubscribes.
 */
namespace thermostatV2
{
    #region Using directives

    using Quasario.Common;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// This class defines a User Control that will be displayed on a Pro Composer System Development Tab or web control panel.
    /// This control allows development and testing of your derived driver.
    /// </summary>
    public class ControlControl : UserControl
    {
        #region Controls and Fields

        /// <summary>
        /// Delay on setting setpoint (so user can drag-select the value).
        /// </summary>
        private const int s_SetpointTimerInterval = 750;

        private System.Windows.Forms.Label Heat_label;

        private System.Windows.Forms.Label Cool_label;

        private System.Windows.Forms.Label labelTemp;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The limits, step and decimal places of the heat box are reloaded from the driver on
        /// every display update. Its text is gray while an edit is waiting to be sent.
        /// </summary>
        private NumericUpDown numericUpDownHeat;

        private NumericUpDown numericUpDownCool;

        /// <summary>
        /// One-shot delay for the heat box. HandleSetpointChange starts it, and on its first tick
        /// it writes the box value to the driver and disables itself.
        /// </summary>
        private System.Windows.Forms.Timer timerHeatSet;

        private System.Windows.Forms.Timer timerCoolSet;

        /// <summary>
        /// The instance of the driver to which this control corresponds.
        /// </summary>
        private Driver m_driver;
        #endregion

        /// <summary>
        /// One-shot delay for the single-setpoint box, which follows the same start-and-tick
        /// pattern as the heat and cool timers.
        /// </summary>
        private System.Windows.Forms.Timer timerSingleSet;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox SystemModeCombobox;
        private System.Windows.Forms.ComboBox FanModeCombobox;
        private System.Windows.Forms.Label label_SystemMode;
        private System.Windows.Forms.Label label_FanMode;
        private System.Windows.Forms.Label label_HoldMode;
        private System.Windows.Forms.ComboBox HoldMode_comboBox;
        private System.Windows.Forms.Label FanState_label;
        private System.Windows.Forms.TextBox FanState_textBox;
        private System.Windows.Forms.TextBox HVACState_textBox;
        private System.Windows.Forms.Label HVACState_label;
        /// <summary>
        /// Shown only when the driver can lock buttons. A user click writes the new checked state
        /// straight to the driver.
        /// </summary>
        private System.Windows.Forms.CheckBox cb_ButtonsLocked;
        private System.Windows.Forms.CheckBox cb_InVacationMode;
        /// <summary>
        /// Red, read-only notice with fixed text. It is shown only while the driver reports a DRLC
        /// event.
        /// </summary>
        private System.Windows.Forms.TextBox tb_InDRLCEvent;
        private System.Windows.Forms.GroupBox HumidityLabel;
        private System.Windows.Forms.Label Humidity;
        private System.Windows.Forms.NumericUpDown numericUpDownHumidify;
        private System.Windows.Forms.NumericUpDown numericUpDownDehumidify;
        /// <summary>
        /// Humidity delays work like the temperature timers, but their tick handlers send whole
        /// numbers.
        /// </summary>
        private System.Windows.Forms.Timer timerHumidifySet;
        private System.Windows.Forms.Timer timerDehumidifySet;
        private System.Windows.Forms.Label HumidifyLabel;
        private System.Windows.Forms.Label HumidityModeLabel;
        private System.Windows.Forms.ComboBox HumidityModeComboBox;
        private System.Windows.Forms.TextBox OutdoorTemperature;
        private System.Windows.Forms.Label DehumidifyLabel;
        private System.Windows.Forms.Label OutdoorTemperatureLabel;
        private System.Windows.Forms.Label HumidityStateLabel;
        private System.Windows.Forms.TextBox HumidityState_textBox;
        private System.Windows.Forms.TextBox Messages;
        private System.Windows.Forms.Label MessagesLabel;
        private System.Windows.Forms.Label PresetNamesLabel;
        private System.Windows.Forms.ComboBox PresetNamesComboBox;
        /// <summary>
        /// Replaces the heat and cool pair when the driver reports HasSingleSetpoint; its
        /// visibility is always the opposite of theirs.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownSingle;
        private System.Windows.Forms.Label Single_label;

        /// <summary>
        /// Flag indicating whether we are doing our initial load to update the Numeric boxes and align parameter spacing
        /// </summary>
        private bool m_DoingInitialLoad;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ControlControl.
        /// </summary>
        /// <remarks>
        /// The driver instance is passed into the control constructor to maintain a single point of access for the driver database.
        /// </remarks>
        /// <param name="driver">The driver instance.</param>
        public ControlControl(Driver driver)
        {
            // establish the fact that we're doing the initial load before we call into Designer-generated code
            // that creates our layout.  We don't want to respond to user changes during the initial load, nor
            // do we want this layout to fail because we've established "don't process changes" before we
            // create the layout
            this.m_DoingInitialLoad = true;

            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();

            // Assign the instance of the driver to the m_driver variable
            this.m_driver = driver;

            // Arrow keys raise no KeyPress and the mouse wheel raises no MouseUp, so watch KeyDown and MouseWheel too
            // (the box passes its text field's KeyDown on, under Mono as well, but not its KeyUp)
            this.numericUpDownHeat.KeyDown += (s, e) => HandleSetpointChange(numericUpDownHeat, timerHeatSet);
            // A character key raises both KeyDown and the designer-wired KeyPress, so
            // HandleSetpointChange can run twice for one keystroke; the second call only restarts
            // the same wait.
            this.numericUpDownHeat.MouseWheel += (s, e) => HandleSetpointChange(numericUpDownHeat, timerHeatSet);
            this.numericUpDownCool.KeyDown += (s, e) => HandleSetpointChange(numericUpDownCool, timerCoolSet);
            this.numericUpDownCool.MouseWheel += (s, e) => HandleSetpointChange(numericUpDownCool, timerCoolSet);
            this.numericUpDownSingle.KeyDown += (s, e) => HandleSetpointChange(numericUpDownSingle, timerSingleSet);
            this.numericUpDownSingle.MouseWheel += (s, e) => HandleSetpointChange(numericUpDownSingle, timerSingleSet);
            this.numericUpDownHumidify.KeyDown += (s, e) => HandleSetpointChange(numericUpDownHumidify, timerHumidifySet);
            this.numericUpDownHumidify.MouseWheel += (s, e) => HandleSetpointChange(numericUpDownHumidify, timerHumidifySet);
            this.numericUpDownDehumidify.KeyDown += (s, e) => HandleSetpointChange(numericUpDownDehumidify, timerDehumidifySet);
            this.numericUpDownDehumidify.MouseWheel += (s, e) => HandleSetpointChange(numericUpDownDehumidify, timerDehumidifySet);

            // Don't process changes anymore.  We've done the deeds we need and we'll be good to go
            // when the user interacts
            this.m_DoingInitialLoad = false;

            //Register for ControlControlDisplay updates
            m_driver.UpdateDisplay += UpdateControlControlDisplay;

            //We don't want a SetpointTimer to tick when we first load the control app, so disable the timers to start
            timerHeatSet.Enabled = false;
            timerCoolSet.Enabled = false;
            timerSingleSet.Enabled = false;
            timerHumidifySet.Enabled = false;
            timerDehumidifySet.Enabled = false;
            // Retrieve some basic thermostat infrormation
            this.m_driver.GetThermostatSetup(true);
        }
        #endregion

        #region Control Overrides

        /// <summary>
        /// Called when the OS wants to dispose of this control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // deregister for control updates
            m_driver.UpdateDisplay -= UpdateControlControlDisplay;

            // components contains the five timers, because each one was created with it. Disposing
            // it therefore stops any pending setpoint send. The driver unsubscribe above runs
            // whether or not disposing is true.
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
        /// Called when control first loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlControl_Load(object sender, EventArgs e)
        {
            // Retrieve the current state of the thermostat
            this.m_driver.GetThermostatState();
        }

        #endregion

        #region User Interface Event Handlers/Callbacks

        /// <summary>
        /// This is the function that receives ControlControl Display
        /// updates from the main driver section when the driver's DATABASE has
        /// been changed and the driver requests updates via the
        /// UpdateDisplay event.  This should trigger expensive display
        /// updates as configuration has changed and we need to update the layout.
        /// We use Invoke when called from another thread, because it provides
        /// us a threadsafe mechanism for updating the control.
        /// </summary>
        private void UpdateControlControlDisplay()
        {
            // Invoke re-enters this same method on the UI thread and blocks the calling thread
            // until it finishes. The return then stops the original call from touching controls
            // off-thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay));
                return;
            }

            // The protected member m_DoingInitialLoad can be used to determine whether we're still creating the
            // object.  We just return if we're initializing because we don't want to write down
            // this frontend until the database initialization has been completed on the database side
            if (this.m_DoingInitialLoad)
            {
                // Nothing is shown while the constructor is still building the layout. In this
                // class the flag is true only during the constructor.
                return;
            }

            //Update the settings on what can be viewed
            Heat_label.Enabled = this.m_driver.CanHeat;
            numericUpDownHeat.Enabled = this.m_driver.CanHeat;
            Cool_label.Enabled = this.m_driver.CanCool;
            numericUpDownCool.Enabled = this.m_driver.CanCool;
            Heat_label.Visible = !this.m_driver.HasSingleSetpoint;
            numericUpDownHeat.Visible = !this.m_driver.HasSingleSetpoint;
            Cool_label.Visible = !this.m_driver.HasSingleSetpoint;
            numericUpDownCool.Visible = !this.m_driver.HasSingleSetpoint;
            Single_label.Visible = this.m_driver.HasSingleSetpoint;
            numericUpDownSingle.Visible = this.m_driver.HasSingleSetpoint;
            HVACState_label.Visible = this.m_driver.HasHVACStates;
            HVACState_textBox.Visible = this.m_driver.HasHVACStates;
            FanState_label.Visible = this.m_driver.HasFanStates;
            FanState_textBox.Visible = this.m_driver.HasFanStates;
            cb_ButtonsLocked.Visible = this.m_driver.CanLockButtons;
            cb_InVacationMode.Visible = this.m_driver.HasVacationMode;
            HVACState_textBox.Text = this.m_driver.CurrentHVACState;
            FanState_textBox.Text = this.m_driver.CurrentFanState;
            HumidityState_textBox.Text = this.m_driver.HumidityState;
            HumidityLabel.Enabled = this.m_driver.HasHumidity;
            Humidity.Visible = this.m_driver.HasHumidity;
            // The humidity mode list is usable if the driver can do either humidification
            // direction, not only both.
            HumidityModeLabel.Enabled = this.m_driver.CanHumidify || this.m_driver.CanDehumidify;
            HumidityModeComboBox.Enabled = this.m_driver.CanHumidify || this.m_driver.CanDehumidify;
            HumidityStateLabel.Visible = this.m_driver.HasHumidityStates;
            HumidityState_textBox.Visible = this.m_driver.HasHumidityStates;
            HumidifyLabel.Enabled = this.m_driver.CanHumidify;
            numericUpDownHumidify.Enabled = this.m_driver.CanHumidify;
            DehumidifyLabel.Enabled = this.m_driver.CanDehumidify;
            numericUpDownDehumidify.Enabled = this.m_driver.CanDehumidify;
            OutdoorTemperatureLabel.Enabled = this.m_driver.HasOutdoorTemperature;
            OutdoorTemperature.Enabled = this.m_driver.HasOutdoorTemperature;
            PresetNamesComboBox.Visible = this.m_driver.CanPreset;
            PresetNamesLabel.Visible = this.m_driver.CanPreset;
            Messages.Text = this.m_driver.Message;

            // Each Populate method clears and refills its list and then calls its Show method. The
            // Show calls that follow select the same item again, so the result is unchanged.
            PopulateSystemModeComboBox();
            PopulateFanModeComboBox();
            PopulateHoldModeComboBox();
            PopulateHumidityModeComboBox();
            PopulatePresetNamesComboBox();
            UpdateAllTemperatureSettings();
            UpdateAllHumiditySettings();
            ShowAllStates();
            ShowSystemMode();
            ShowFanMode();
            ShowHoldMode();
            ShowPresetNames();
            this.tb_InDRLCEvent.Visible = this.m_driver.InDRLCEvent;
        }

        /// <summary>
        /// Copies each temperature box's step and limits from the driver, then its current
        /// setpoint. The setpoint comes last so it is checked against the new range. The method
        /// also restores the normal text color that HandleSetpointChange grayed out, and refreshes
        /// the indoor and outdoor readings.
        /// </summary>
        private void UpdateAllTemperatureSettings()
        {
            //Setup the control
            numericUpDownHeat.Increment = (decimal)this.m_driver.ResHeatSetpoint;
            numericUpDownHeat.Minimum = (decimal)this.m_driver.MinHeatSetpoint;
            numericUpDownHeat.Maximum = (decimal)this.m_driver.MaxHeatSetpoint;
            numericUpDownCool.Increment = (decimal)this.m_driver.ResCoolSetpoint;
            numericUpDownCool.Minimum = (decimal)this.m_driver.MinCoolSetpoint;
            numericUpDownCool.Maximum = (decimal)this.m_driver.MaxCoolSetpoint;

            numericUpDownSingle.Increment = (decimal)this.m_driver.ResSingleSetpoint;
            numericUpDownSingle.Minimum = (decimal)this.m_driver.MinSingleSetpoint;
            numericUpDownSingle.Maximum = (decimal)this.m_driver.MaxSingleSetpoint;

            // One decimal place is shown only when the step is fractional. A step of 0.5 rounds to
            // 0, which differs from 0.5, giving one place; a step of 1.0 rounds to itself, giving
            // none.
            if ((numericUpDownCool.Increment) != Math.Round(numericUpDownCool.Increment))
                numericUpDownCool.DecimalPlaces = 1;
            else
                numericUpDownCool.DecimalPlaces = 0;
            if ((numericUpDownHeat.Increment) != Math.Round(numericUpDownHeat.Increment))
                numericUpDownHeat.DecimalPlaces = 1;
            else
                numericUpDownHeat.DecimalPlaces = 0;

            if ((numericUpDownSingle.Increment) != Math.Round(numericUpDownSingle.Increment))
                numericUpDownSingle.DecimalPlaces = 1;
            else
                numericUpDownSingle.DecimalPlaces = 0;

            // Show the current setpoint in the normal text color
            numericUpDownHeat.ForeColor = SystemColors.ControlText;
            // NumericUpDown throws ArgumentOutOfRangeException when Value falls outside
            // Minimum..Maximum. After the catch the box keeps its previous number, but its text is
            // already back in the normal color.
            try
            {
                numericUpDownHeat.Value = (decimal)this.m_driver.HeatSetpoint;
            }
            catch
            {
                //Ignore the out of bounds exception that can occur when user sets a setpoint, which trips the driver in, and we need to then update setpoint back to they are configured value New setpoint is already set, but we need to let the numeric box know.
            }

            // Show the current setpoint in the normal text color
            numericUpDownCool.ForeColor = SystemColors.ControlText;
            try
            {
                numericUpDownCool.Value = (decimal)this.m_driver.CoolSetpoint;
            }
            catch
            {
                //Ignore the out of bounds exception that can occur when user sets a setpoint, which trips the driver in, and we need to then update setpoint back to they are configured value New setpoint is already set, but we need to let the numeric box know.
            }

            // Show the current setpoint in the normal text color
            numericUpDownSingle.ForeColor = SystemColors.ControlText;
            try
            {
                numericUpDownSingle.Value = (decimal)this.m_driver.SingleSetpoint;
            }
            catch
            {
                //Ignore the out of bounds exception that can occur when user sets a setpoint, which trips the driver in, and we need to then update setpoint back to they are configured value New setpoint is already set, but we need to let the numeric box know.
            }
            
            // When the driver is not connected, "--" replaces the stale reading.
            labelTemp.Text = m_driver.IsConnected ? this.m_driver.CurrentTemperatureStr : "--";
            OutdoorTemperature.Text = this.m_driver.OutdoorTemperatureStr;

        }

        /// <summary>
        /// Limits are set before Value so the driver's humidity point is checked against them.
        /// DecimalPlaces is never changed here, so these boxes show whole numbers, matching the int
        /// cast in their timer ticks.
        /// </summary>
        private void UpdateAllHumiditySettings()
        {
            //Setup the control
            Humidity.Text = this.m_driver.HumidityStr;

            numericUpDownHumidify.ForeColor = SystemColors.ControlText;
            numericUpDownHumidify.Minimum = (decimal)this.m_driver.HumidifySetpointMin;
            numericUpDownHumidify.Maximum = (decimal)this.m_driver.HumidifySetpointMax;
            numericUpDownHumidify.Increment = (decimal)this.m_driver.HumidifySetpointResolution;

            numericUpDownDehumidify.ForeColor = SystemColors.ControlText;
            numericUpDownDehumidify.Minimum = (decimal)this.m_driver.DehumidifySetpointMin;
            numericUpDownDehumidify.Maximum = (decimal)this.m_driver.DehumidifySetpointMax;
            numericUpDownDehumidify.Increment = (decimal)this.m_driver.DehumidifySetpointResolution;

            try
            {
                numericUpDownHumidify.Value = (decimal)this.m_driver.HumidifyPoint;
            }
            catch
            {
                //Ignore the out of bounds exception that can occur when user sets a setpoint, which trips the driver in, and we need to then update setpoint back to they are configured value New setpoint is already set, but we need to let the numeric box know.
            }

            try
            {
                numericUpDownDehumidify.Value = (decimal)this.m_driver.DehumidifyPoint;
            }
            catch
            {
                //Ignore the out of bounds exception that can occur when user sets a setpoint, which trips the driver in, and we need to then update setpoint back to they are configured value New setpoint is already set, but we need to let the numeric box know.

            }

        }



        /// <summary>
        /// Refreshes the read-only state boxes and the two check boxes. Setting Checked from code
        /// does not raise Click, so the driver is not written back to.
        /// </summary>
        private void ShowAllStates()
        {
            //The operating HVAC state (Cool, Heat, Off, etc)
            this.HVACState_textBox.Text = this.m_driver.CurrentHVACState;

            //The operating FAN state (High, Med, Low, etc)
            this.FanState_textBox.Text = this.m_driver.CurrentFanState;

            this.cb_ButtonsLocked.Checked = this.m_driver.ButtonsLocked;
            this.cb_InVacationMode.Checked = this.m_driver.InVacationMode;
            this.HumidityState_textBox.Text = this.m_driver.HumidityState;
        }


        /// <summary>
        /// When the driver has no HVAC modes, the list holds a single empty item and ShowSystemMode
        /// leaves it alone. Otherwise the list holds the driver's modes in array order, with the
        /// current one selected.
        /// </summary>
        private void PopulateSystemModeComboBox()
        {
            this.SystemModeCombobox.Items.Clear();
            if (this.m_driver.HasHVACModes)
            {
                foreach (string csode_stat in this.m_driver.HVACModeArray)
                {
                    this.SystemModeCombobox.Items.Add(csode_stat);
                }

                this.ShowSystemMode();
            }
            else
            {
                this.SystemModeCombobox.Items.Add(String.Empty);
            }
        }

        /// <summary>
        /// Selecting from code does not raise SelectionChangeCommitted, so this never sends the
        /// mode back to the driver. If the driver's mode is not in the list, the first entry is
        /// selected.
        /// </summary>
        private void ShowSystemMode()
        {
            if (this.m_driver.HasHVACModes)
            {
                // Highlight the current system operating mode
                object item = FindInList(SystemModeCombobox.Items, this.m_driver.CurrentHVACMode);
                if (item != null)
                    this.SystemModeCombobox.SelectedItem = item;
                else
                    this.SystemModeCombobox.SelectedIndex = 0;

                // Invalidate forces a repaint so the new selection is drawn at once.
                this.SystemModeCombobox.Invalidate();
            }
        }

        private void PopulateFanModeComboBox()
        {
            FanModeCombobox.Items.Clear();
            if (m_driver.HasFanModes)
            {
                foreach (string fan_stat in this.m_driver.FanModeArray)
                {
                    FanModeCombobox.Items.Add(fan_stat);
                }

                this.ShowFanMode();
            }
            else
            {
                FanModeCombobox.Items.Add(String.Empty);
            }
        }

        private void ShowFanMode()
        {
            if (m_driver.HasFanModes)
            {
                // Highlight the current fan operating mode
                object item = FindInList(FanModeCombobox.Items, m_driver.CurrentFanMode);
                if (item != null)
                    FanModeCombobox.SelectedItem = item;
                else
                    FanModeCombobox.SelectedIndex = 0;

            }
        }

        private void PopulateHoldModeComboBox()
        {
            this.HoldMode_comboBox.Items.Clear();
            if (this.m_driver.HasHoldModes)
            {
                foreach (string hold in this.m_driver.HoldModeArray)
                {
                    this.HoldMode_comboBox.Items.Add(hold);
                }

                this.ShowHoldMode();
            }
            else
            {
                this.HoldMode_comboBox.Items.Add(String.Empty);
            }
        }

        /// <summary>
        /// Unlike the other Show methods, this one also disables the hold list when the driver has
        /// no hold modes.
        /// </summary>
        private void ShowHoldMode()
        {
            this.HoldMode_comboBox.Enabled = this.m_driver.HasHoldModes;
            if (this.m_driver.HasHoldModes)
            {
                // Highlight the current hold operating mode
                object item = FindInList(HoldMode_comboBox.Items, this.m_driver.CurrentHoldMode);
                if (item != null)
                    this.HoldMode_comboBox.SelectedItem = item;
                else
                    this.HoldMode_comboBox.SelectedIndex = 0;

                this.HoldMode_comboBox.Invalidate();
            }
        }

        private void PopulateHumidityModeComboBox()
        {
            this.HumidityModeComboBox.Items.Clear();
            if (this.m_driver.HasHumidityModes)
            {
                foreach (string hold in this.m_driver.HumidityModeArray)
                {
                    this.HumidityModeComboBox.Items.Add(hold);
                }

                this.ShowHumidityMode();
            }
            else
            {
                this.HumidityModeComboBox.Items.Add(String.Empty);
            }
        }

        /// <summary>
        /// The guard uses the humidify and dehumidify capabilities, not HasHumidityModes, which
        /// PopulateHumidityModeComboBox checks.
        /// </summary>
        private void ShowHumidityMode()
        {
            if ((this.m_driver.CanHumidify) || (this.m_driver.CanDehumidify))
            {
                // Highlight the current humidity operating mode
                object item = FindInList(HumidityModeComboBox.Items, this.m_driver.HumidityMode);
                if (item != null)
                    this.HumidityModeComboBox.SelectedItem = item;
                else
                    this.HumidityModeComboBox.SelectedIndex = 0;

                this.HumidityModeComboBox.Invalidate();
            }
        }

        private void PopulatePresetNamesComboBox()
        {
            this.PresetNamesComboBox.Items.Clear();
            if (this.m_driver.HasPresetNames)
            {
                foreach (string name in this.m_driver.PresetNamesArray)
                {
                    // Empty names are skipped, so the list can hold fewer entries than
                    // PresetNamesArray.
                    if (name != "")
                    {
                        this.PresetNamesComboBox.Items.Add(name);
                    }
                }
                this.ShowPresetNames();
            }
            else
            {
                this.PresetNamesComboBox.Items.Add(String.Empty);
            }
        }

        private void ShowPresetNames()
        {
            if (this.m_driver.HasPresetNames)
            {
                // Highlight the current active preset name
                object item = FindInList(PresetNamesComboBox.Items, this.m_driver.CurrentPreset);
                if (item != null)
                {
                    this.PresetNamesComboBox.SelectedItem = item;
                }
                else
                {
                    // A selection of -1 leaves the box blank when the active preset is unknown,
                    // instead of falling back to the first name.
                    this.PresetNamesComboBox.SelectedIndex = -1;   // do NOT call PopulatePresetNamesComboBox() here, it calls back into this method
                }
                this.PresetNamesComboBox.Invalidate();
            }
        }

        /// <summary>
        /// Returns the first item whose text matches CheckString without regard to case, or null if
        /// none does. For example, "cool" from the driver matches the list item "Cool". The caller
        /// selects the returned object itself so the list keeps its own spelling.
        /// </summary>
        private object FindInList(ComboBox.ObjectCollection SearchList, string CheckString)
        {
            object found_it = null;
            foreach (object item in SearchList)
            {
                if (item.ToString().ToLower() == CheckString.ToLower())
                {
                    found_it = item;
                    break;
                }
            }

            return found_it;
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Heat_label = new System.Windows.Forms.Label();
            this.Cool_label = new System.Windows.Forms.Label();
            this.numericUpDownHeat = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCool = new System.Windows.Forms.NumericUpDown();
            this.labelTemp = new System.Windows.Forms.Label();
            this.timerHeatSet = new System.Windows.Forms.Timer(this.components);
            this.timerCoolSet = new System.Windows.Forms.Timer(this.components);
            this.timerSingleSet = new System.Windows.Forms.Timer(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.SystemModeCombobox = new System.Windows.Forms.ComboBox();
            this.FanModeCombobox = new System.Windows.Forms.ComboBox();
            this.label_SystemMode = new System.Windows.Forms.Label();
            this.label_FanMode = new System.Windows.Forms.Label();
            this.label_HoldMode = new System.Windows.Forms.Label();
            this.HoldMode_comboBox = new System.Windows.Forms.ComboBox();
            this.FanState_label = new System.Windows.Forms.Label();
            this.FanState_textBox = new System.Windows.Forms.TextBox();
            this.HVACState_textBox = new System.Windows.Forms.TextBox();
            this.HVACState_label = new System.Windows.Forms.Label();
            this.cb_ButtonsLocked = new System.Windows.Forms.CheckBox();
            this.cb_InVacationMode = new System.Windows.Forms.CheckBox();
            this.tb_InDRLCEvent = new System.Windows.Forms.TextBox();
            this.timerHumidifySet = new System.Windows.Forms.Timer(this.components);
            this.timerDehumidifySet = new System.Windows.Forms.Timer(this.components);
            this.HumidityLabel = new System.Windows.Forms.GroupBox();
            this.Humidity = new System.Windows.Forms.Label();
            this.numericUpDownDehumidify = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHumidify = new System.Windows.Forms.NumericUpDown();
            this.DehumidifyLabel = new System.Windows.Forms.Label();
            this.HumidifyLabel = new System.Windows.Forms.Label();
            this.HumidityModeLabel = new System.Windows.Forms.Label();
            this.HumidityModeComboBox = new System.Windows.Forms.ComboBox();
            this.OutdoorTemperature = new System.Windows.Forms.TextBox();
            this.OutdoorTemperatureLabel = new System.Windows.Forms.Label();
            this.HumidityStateLabel = new System.Windows.Forms.Label();
            this.HumidityState_textBox = new System.Windows.Forms.TextBox();
            this.Messages = new System.Windows.Forms.TextBox();
            this.MessagesLabel = new System.Windows.Forms.Label();
            this.PresetNamesLabel = new System.Windows.Forms.Label();
            this.PresetNamesComboBox = new System.Windows.Forms.ComboBox();
            this.numericUpDownSingle = new System.Windows.Forms.NumericUpDown();
            this.Single_label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCool)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.HumidityLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDehumidify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHumidify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSingle)).BeginInit();
            this.SuspendLayout();
            // 
            // Heat_label
            // 
            this.Heat_label.BackColor = System.Drawing.Color.Transparent;
            this.Heat_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Heat_label.Location = new System.Drawing.Point(210, 59);
            this.Heat_label.Name = "Heat_label";
            this.Heat_label.Size = new System.Drawing.Size(59, 20);
            this.Heat_label.TabIndex = 0;
            this.Heat_label.Text = "Heat";
            this.Heat_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cool_label
            // 
            this.Cool_label.BackColor = System.Drawing.Color.Transparent;
            this.Cool_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cool_label.Location = new System.Drawing.Point(285, 59);
            this.Cool_label.Name = "Cool_label";
            this.Cool_label.Size = new System.Drawing.Size(54, 20);
            this.Cool_label.TabIndex = 0;
            this.Cool_label.Text = "Cool";
            this.Cool_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDownHeat
            // 
            this.numericUpDownHeat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownHeat.ForeColor = System.Drawing.SystemColors.GrayText;
            this.numericUpDownHeat.Location = new System.Drawing.Point(211, 81);
            this.numericUpDownHeat.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownHeat.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownHeat.Name = "numericUpDownHeat";
            this.numericUpDownHeat.Size = new System.Drawing.Size(56, 22);
            this.numericUpDownHeat.TabIndex = 3;
            this.numericUpDownHeat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownHeat.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDownHeat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownHeat_KeyPress);
            this.numericUpDownHeat.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownHeat_MouseUp);
            // 
            // numericUpDownCool
            // 
            this.numericUpDownCool.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownCool.ForeColor = System.Drawing.SystemColors.GrayText;
            this.numericUpDownCool.Location = new System.Drawing.Point(284, 81);
            this.numericUpDownCool.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownCool.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownCool.Name = "numericUpDownCool";
            this.numericUpDownCool.Size = new System.Drawing.Size(56, 22);
            this.numericUpDownCool.TabIndex = 4;
            this.numericUpDownCool.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCool.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDownCool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownCool_KeyPress);
            this.numericUpDownCool.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownCool_MouseUp);
            // 
            // labelTemp
            // 
            this.labelTemp.BackColor = System.Drawing.Color.Transparent;
            this.labelTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTemp.Location = new System.Drawing.Point(6, 18);
            this.labelTemp.Name = "labelTemp";
            this.labelTemp.Size = new System.Drawing.Size(117, 29);
            this.labelTemp.TabIndex = 13;
            this.labelTemp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerHeatSet
            // 
            this.timerHeatSet.Interval = 3000;
            this.timerHeatSet.Tick += new System.EventHandler(this.timerHeatSet_Tick);
            // 
            // timerCoolSet
            // 
            this.timerCoolSet.Interval = 3000;
            this.timerCoolSet.Tick += new System.EventHandler(this.timerCoolSet_Tick);
            // 
            // timerSingleSet
            // 
            this.timerSingleSet.Interval = 3000;
            this.timerSingleSet.Tick += new System.EventHandler(this.timerSingleSet_Tick);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.labelTemp);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(211, 1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(129, 56);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Current Temp";
            // 
            // SystemModeCombobox
            // 
            this.SystemModeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SystemModeCombobox.Items.AddRange(new object[] {
            "Off",
            "Heat",
            "Cool",
            "Auto"});
            this.SystemModeCombobox.Location = new System.Drawing.Point(16, 28);
            this.SystemModeCombobox.Name = "SystemModeCombobox";
            this.SystemModeCombobox.Size = new System.Drawing.Size(182, 21);
            this.SystemModeCombobox.TabIndex = 15;
            this.SystemModeCombobox.SelectionChangeCommitted += new System.EventHandler(this.SystemModeCombobox_SelectionChangeCommitted);
            // 
            // FanModeCombobox
            // 
            this.FanModeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FanModeCombobox.Items.AddRange(new object[] {
            "Auto",
            "On"});
            this.FanModeCombobox.Location = new System.Drawing.Point(16, 79);
            this.FanModeCombobox.Name = "FanModeCombobox";
            this.FanModeCombobox.Size = new System.Drawing.Size(182, 21);
            this.FanModeCombobox.TabIndex = 16;
            this.FanModeCombobox.SelectionChangeCommitted += new System.EventHandler(this.FanModeCombobox_SelectionChangeCommitted);
            // 
            // label_SystemMode
            // 
            this.label_SystemMode.BackColor = System.Drawing.Color.Transparent;
            this.label_SystemMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SystemMode.Location = new System.Drawing.Point(16, 8);
            this.label_SystemMode.Name = "label_SystemMode";
            this.label_SystemMode.Size = new System.Drawing.Size(185, 20);
            this.label_SystemMode.TabIndex = 17;
            this.label_SystemMode.Text = " System Mode";
            this.label_SystemMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_FanMode
            // 
            this.label_FanMode.BackColor = System.Drawing.Color.Transparent;
            this.label_FanMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_FanMode.Location = new System.Drawing.Point(16, 59);
            this.label_FanMode.Name = "label_FanMode";
            this.label_FanMode.Size = new System.Drawing.Size(185, 20);
            this.label_FanMode.TabIndex = 18;
            this.label_FanMode.Text = " Fan Mode";
            this.label_FanMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_HoldMode
            // 
            this.label_HoldMode.BackColor = System.Drawing.Color.Transparent;
            this.label_HoldMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_HoldMode.Location = new System.Drawing.Point(16, 109);
            this.label_HoldMode.Name = "label_HoldMode";
            this.label_HoldMode.Size = new System.Drawing.Size(185, 20);
            this.label_HoldMode.TabIndex = 20;
            this.label_HoldMode.Text = " Hold Mode";
            this.label_HoldMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HoldMode_comboBox
            // 
            this.HoldMode_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HoldMode_comboBox.Items.AddRange(new object[] {
            "Auto",
            "On"});
            this.HoldMode_comboBox.Location = new System.Drawing.Point(16, 129);
            this.HoldMode_comboBox.Name = "HoldMode_comboBox";
            this.HoldMode_comboBox.Size = new System.Drawing.Size(182, 21);
            this.HoldMode_comboBox.TabIndex = 19;
            this.HoldMode_comboBox.SelectionChangeCommitted += new System.EventHandler(this.HoldMode_comboBox_SelectionChangeCommitted);
            // 
            // FanState_label
            // 
            this.FanState_label.AutoSize = true;
            this.FanState_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FanState_label.Location = new System.Drawing.Point(63, 207);
            this.FanState_label.Name = "FanState_label";
            this.FanState_label.Size = new System.Drawing.Size(68, 15);
            this.FanState_label.TabIndex = 21;
            this.FanState_label.Text = "Fan State";
            // 
            // FanState_textBox
            // 
            this.FanState_textBox.Location = new System.Drawing.Point(31, 225);
            this.FanState_textBox.Name = "FanState_textBox";
            this.FanState_textBox.ReadOnly = true;
            this.FanState_textBox.Size = new System.Drawing.Size(142, 20);
            this.FanState_textBox.TabIndex = 22;
            // 
            // HVACState_textBox
            // 
            this.HVACState_textBox.Location = new System.Drawing.Point(31, 181);
            this.HVACState_textBox.Name = "HVACState_textBox";
            this.HVACState_textBox.ReadOnly = true;
            this.HVACState_textBox.Size = new System.Drawing.Size(142, 20);
            this.HVACState_textBox.TabIndex = 26;
            // 
            // HVACState_label
            // 
            this.HVACState_label.AutoSize = true;
            this.HVACState_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HVACState_label.Location = new System.Drawing.Point(63, 163);
            this.HVACState_label.Name = "HVACState_label";
            this.HVACState_label.Size = new System.Drawing.Size(79, 15);
            this.HVACState_label.TabIndex = 25;
            this.HVACState_label.Text = "HVAC State";
            // 
            // cb_ButtonsLocked
            // 
            this.cb_ButtonsLocked.AutoSize = true;
            this.cb_ButtonsLocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ButtonsLocked.Location = new System.Drawing.Point(384, 180);
            this.cb_ButtonsLocked.Name = "cb_ButtonsLocked";
            this.cb_ButtonsLocked.Size = new System.Drawing.Size(133, 20);
            this.cb_ButtonsLocked.TabIndex = 27;
            this.cb_ButtonsLocked.Text = "Buttons Locked";
            this.cb_ButtonsLocked.UseVisualStyleBackColor = true;
            this.cb_ButtonsLocked.Click += new System.EventHandler(this.cb_ButtonsLocked_Click);
            // 
            // cb_InVacationMode
            // 
            this.cb_InVacationMode.AutoSize = true;
            this.cb_InVacationMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.cb_InVacationMode.Location = new System.Drawing.Point(384, 205);
            this.cb_InVacationMode.Name = "cb_InVacationMode";
            this.cb_InVacationMode.Size = new System.Drawing.Size(147, 20);
            this.cb_InVacationMode.TabIndex = 28;
            this.cb_InVacationMode.Text = "In Vacation Mode";
            this.cb_InVacationMode.UseVisualStyleBackColor = true;
            this.cb_InVacationMode.Click += new System.EventHandler(this.cb_InVacationMode_Click);
            // 
            // tb_InDRLCEvent
            // 
            this.tb_InDRLCEvent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tb_InDRLCEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_InDRLCEvent.ForeColor = System.Drawing.Color.White;
            this.tb_InDRLCEvent.Location = new System.Drawing.Point(31, 300);
            this.tb_InDRLCEvent.Name = "tb_InDRLCEvent";
            this.tb_InDRLCEvent.ReadOnly = true;
            this.tb_InDRLCEvent.Size = new System.Drawing.Size(142, 22);
            this.tb_InDRLCEvent.TabIndex = 29;
            this.tb_InDRLCEvent.Text = "In DRLC Event";
            this.tb_InDRLCEvent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_InDRLCEvent.Visible = false;
            // 
            // timerHumidifySet
            // 
            this.timerHumidifySet.Interval = 3000;
            this.timerHumidifySet.Tick += new System.EventHandler(this.timerHumidifySet_Tick);
            // 
            // timerDehumidifySet
            // 
            this.timerDehumidifySet.Interval = 3000;
            this.timerDehumidifySet.Tick += new System.EventHandler(this.timerDehumidifySet_Tick);
            // 
            // HumidityLabel
            // 
            this.HumidityLabel.BackColor = System.Drawing.Color.Transparent;
            this.HumidityLabel.Controls.Add(this.Humidity);
            this.HumidityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HumidityLabel.Location = new System.Drawing.Point(383, 1);
            this.HumidityLabel.Name = "HumidityLabel";
            this.HumidityLabel.Size = new System.Drawing.Size(129, 56);
            this.HumidityLabel.TabIndex = 15;
            this.HumidityLabel.TabStop = false;
            this.HumidityLabel.Text = "Humidity";
            // 
            // Humidity
            // 
            this.Humidity.BackColor = System.Drawing.Color.Transparent;
            this.Humidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Humidity.Location = new System.Drawing.Point(6, 18);
            this.Humidity.Name = "Humidity";
            this.Humidity.Size = new System.Drawing.Size(117, 29);
            this.Humidity.TabIndex = 13;
            this.Humidity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDownDehumidify
            // 
            this.numericUpDownDehumidify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownDehumidify.ForeColor = System.Drawing.SystemColors.GrayText;
            this.numericUpDownDehumidify.Location = new System.Drawing.Point(475, 116);
            this.numericUpDownDehumidify.Name = "numericUpDownDehumidify";
            this.numericUpDownDehumidify.Size = new System.Drawing.Size(56, 22);
            this.numericUpDownDehumidify.TabIndex = 33;
            this.numericUpDownDehumidify.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownDehumidify.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDownDehumidify.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownDehumidify_KeyPress);
            this.numericUpDownDehumidify.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownDehumidify_MouseUp);
            // 
            // numericUpDownHumidify
            // 
            this.numericUpDownHumidify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownHumidify.ForeColor = System.Drawing.SystemColors.GrayText;
            this.numericUpDownHumidify.Location = new System.Drawing.Point(475, 142);
            this.numericUpDownHumidify.Name = "numericUpDownHumidify";
            this.numericUpDownHumidify.Size = new System.Drawing.Size(56, 22);
            this.numericUpDownHumidify.TabIndex = 32;
            this.numericUpDownHumidify.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownHumidify.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownHumidify.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownHumidity_KeyPress);
            this.numericUpDownHumidify.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownHumidify_MouseUp);
            // 
            // DehumidifyLabel
            // 
            this.DehumidifyLabel.BackColor = System.Drawing.Color.Transparent;
            this.DehumidifyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DehumidifyLabel.Location = new System.Drawing.Point(381, 118);
            this.DehumidifyLabel.Name = "DehumidifyLabel";
            this.DehumidifyLabel.Size = new System.Drawing.Size(88, 20);
            this.DehumidifyLabel.TabIndex = 30;
            this.DehumidifyLabel.Text = "Dehumidify";
            this.DehumidifyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HumidifyLabel
            // 
            this.HumidifyLabel.BackColor = System.Drawing.Color.Transparent;
            this.HumidifyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HumidifyLabel.Location = new System.Drawing.Point(381, 142);
            this.HumidifyLabel.Name = "HumidifyLabel";
            this.HumidifyLabel.Size = new System.Drawing.Size(88, 20);
            this.HumidifyLabel.TabIndex = 31;
            this.HumidifyLabel.Text = "Humidify";
            this.HumidifyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HumidityModeLabel
            // 
            this.HumidityModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.HumidityModeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HumidityModeLabel.Location = new System.Drawing.Point(391, 60);
            this.HumidityModeLabel.Name = "HumidityModeLabel";
            this.HumidityModeLabel.Size = new System.Drawing.Size(111, 20);
            this.HumidityModeLabel.TabIndex = 35;
            this.HumidityModeLabel.Text = "Humidity Mode";
            this.HumidityModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HumidityModeComboBox
            // 
            this.HumidityModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HumidityModeComboBox.Items.AddRange(new object[] {
            "Off"});
            this.HumidityModeComboBox.Location = new System.Drawing.Point(381, 83);
            this.HumidityModeComboBox.Name = "HumidityModeComboBox";
            this.HumidityModeComboBox.Size = new System.Drawing.Size(131, 21);
            this.HumidityModeComboBox.TabIndex = 34;
            this.HumidityModeComboBox.SelectionChangeCommitted += new System.EventHandler(this.HumidityModeCombobox_SelectionChangeCommitted);
            // 
            // OutdoorTemperature
            // 
            this.OutdoorTemperature.Location = new System.Drawing.Point(214, 132);
            this.OutdoorTemperature.Name = "OutdoorTemperature";
            this.OutdoorTemperature.ReadOnly = true;
            this.OutdoorTemperature.Size = new System.Drawing.Size(126, 20);
            this.OutdoorTemperature.TabIndex = 37;
            this.OutdoorTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // OutdoorTemperatureLabel
            // 
            this.OutdoorTemperatureLabel.AutoSize = true;
            this.OutdoorTemperatureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OutdoorTemperatureLabel.Location = new System.Drawing.Point(219, 111);
            this.OutdoorTemperatureLabel.Name = "OutdoorTemperatureLabel";
            this.OutdoorTemperatureLabel.Size = new System.Drawing.Size(98, 15);
            this.OutdoorTemperatureLabel.TabIndex = 36;
            this.OutdoorTemperatureLabel.Text = "Outdoor Temp";
            this.OutdoorTemperatureLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // HumidityStateLabel
            // 
            this.HumidityStateLabel.AutoSize = true;
            this.HumidityStateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HumidityStateLabel.Location = new System.Drawing.Point(53, 248);
            this.HumidityStateLabel.Name = "HumidityStateLabel";
            this.HumidityStateLabel.Size = new System.Drawing.Size(100, 15);
            this.HumidityStateLabel.TabIndex = 38;
            this.HumidityStateLabel.Text = "Humidity State";
            // 
            // HumidityState_textBox
            // 
            this.HumidityState_textBox.Location = new System.Drawing.Point(31, 265);
            this.HumidityState_textBox.Name = "HumidityState_textBox";
            this.HumidityState_textBox.ReadOnly = true;
            this.HumidityState_textBox.Size = new System.Drawing.Size(142, 20);
            this.HumidityState_textBox.TabIndex = 39;
            // 
            // Messages
            // 
            this.Messages.Location = new System.Drawing.Point(211, 235);
            this.Messages.Multiline = true;
            this.Messages.Name = "Messages";
            this.Messages.ReadOnly = true;
            this.Messages.Size = new System.Drawing.Size(339, 87);
            this.Messages.TabIndex = 40;
            // 
            // MessagesLabel
            // 
            this.MessagesLabel.AutoSize = true;
            this.MessagesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MessagesLabel.Location = new System.Drawing.Point(219, 209);
            this.MessagesLabel.Name = "MessagesLabel";
            this.MessagesLabel.Size = new System.Drawing.Size(80, 16);
            this.MessagesLabel.TabIndex = 41;
            this.MessagesLabel.Text = "Messages";
            // 
            // PresetNamesLabel
            // 
            this.PresetNamesLabel.BackColor = System.Drawing.Color.Transparent;
            this.PresetNamesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PresetNamesLabel.Location = new System.Drawing.Point(219, 157);
            this.PresetNamesLabel.Name = "PresetNamesLabel";
            this.PresetNamesLabel.Size = new System.Drawing.Size(104, 20);
            this.PresetNamesLabel.TabIndex = 42;
            this.PresetNamesLabel.Text = "Active Preset";
            this.PresetNamesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PresetNamesComboBox
            // 
            this.PresetNamesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PresetNamesComboBox.Location = new System.Drawing.Point(213, 180);
            this.PresetNamesComboBox.Name = "PresetNamesComboBox";
            this.PresetNamesComboBox.Size = new System.Drawing.Size(127, 21);
            this.PresetNamesComboBox.TabIndex = 43;
            this.PresetNamesComboBox.SelectionChangeCommitted += new System.EventHandler(this.PresetNamesComboBox_SelectionChangeCommitted);
            // 
            // numericUpDownSingle
            // 
            this.numericUpDownSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSingle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.numericUpDownSingle.Location = new System.Drawing.Point(250, 80);
            this.numericUpDownSingle.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownSingle.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownSingle.Name = "numericUpDownSingle";
            this.numericUpDownSingle.Size = new System.Drawing.Size(56, 22);
            this.numericUpDownSingle.TabIndex = 45;
            this.numericUpDownSingle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownSingle.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDownSingle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownSingle_KeyPress);
            this.numericUpDownSingle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownSingle_MouseUp);
            // 
            // Single_label
            // 
            this.Single_label.BackColor = System.Drawing.Color.Transparent;
            this.Single_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Single_label.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Single_label.Location = new System.Drawing.Point(240, 58);
            this.Single_label.Name = "Single_label";
            this.Single_label.Size = new System.Drawing.Size(77, 20);
            this.Single_label.TabIndex = 44;
            this.Single_label.Text = "Setpoint";
            this.Single_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.numericUpDownSingle);
            this.Controls.Add(this.Single_label);
            this.Controls.Add(this.PresetNamesComboBox);
            this.Controls.Add(this.PresetNamesLabel);
            this.Controls.Add(this.MessagesLabel);
            this.Controls.Add(this.Messages);
            this.Controls.Add(this.HumidityState_textBox);
            this.Controls.Add(this.HumidityStateLabel);
            this.Controls.Add(this.OutdoorTemperature);
            this.Controls.Add(this.OutdoorTemperatureLabel);
            this.Controls.Add(this.HumidityModeLabel);
            this.Controls.Add(this.HumidityModeComboBox);
            this.Controls.Add(this.numericUpDownDehumidify);
            this.Controls.Add(this.numericUpDownHumidify);
            this.Controls.Add(this.DehumidifyLabel);
            this.Controls.Add(this.HumidifyLabel);
            this.Controls.Add(this.HumidityLabel);
            this.Controls.Add(this.tb_InDRLCEvent);
            this.Controls.Add(this.cb_InVacationMode);
            this.Controls.Add(this.cb_ButtonsLocked);
            this.Controls.Add(this.HVACState_textBox);
            this.Controls.Add(this.HVACState_label);
            this.Controls.Add(this.FanState_textBox);
            this.Controls.Add(this.FanState_label);
            this.Controls.Add(this.label_HoldMode);
            this.Controls.Add(this.HoldMode_comboBox);
            this.Controls.Add(this.label_FanMode);
            this.Controls.Add(this.label_SystemMode);
            this.Controls.Add(this.FanModeCombobox);
            this.Controls.Add(this.SystemModeCombobox);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.numericUpDownCool);
            this.Controls.Add(this.numericUpDownHeat);
            this.Controls.Add(this.Cool_label);
            this.Controls.Add(this.Heat_label);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(569, 378);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCool)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.HumidityLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDehumidify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHumidify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSingle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

        /// <summary>
        /// Typed characters in a setpoint box only restart that box's send delay; the driver is
        /// written later, from the timer tick.
        /// </summary>
        private void numericUpDownHeat_KeyPress(object sender, KeyPressEventArgs e)
        {
            HandleSetpointChange(numericUpDownHeat, timerHeatSet);
        }

        private void numericUpDownCool_KeyPress(object sender, KeyPressEventArgs e)
        {
            HandleSetpointChange(numericUpDownCool, timerCoolSet);
        }

        private void numericUpDownSingle_KeyPress(object sender, KeyPressEventArgs e)
        {
            HandleSetpointChange(numericUpDownSingle, timerSingleSet);
        }

        /// <summary>
        /// Debounces setpoint edits. The box turns gray to mark the value as not yet sent, and its
        /// timer restarts on each call. For example, three clicks 200 ms apart send one value, 750
        /// ms after the last click. Display refreshes turn the box back to the normal color.
        /// </summary>
        private void HandleSetpointChange(NumericUpDown WhichControl, System.Windows.Forms.Timer WhichTimer)
        {
            //Verify we are initialized first
            if (!(m_DoingInitialLoad))
            {
                //Allow the main driver/database to update the value, if the user fails to set the same value we have, we need to force them back to that value
                WhichControl.ForeColor = SystemColors.GrayText;

                //And setup the timer to allow user to change values before actually setting them in the driver
                WhichTimer.Enabled = true;
                // Stop followed by Start restarts the countdown from zero, so only a pause of
                // s_SetpointTimerInterval lets the tick fire.
                WhichTimer.Stop();
                // This replaces the 3000 ms interval set in InitializeComponent, so edits are sent
                // after 750 ms.
                WhichTimer.Interval = s_SetpointTimerInterval;
                WhichTimer.Start();
            }
        }

        /// <summary>
        /// Writes the heat box value, then reads both setpoints back from the driver to keep them a
        /// deadband apart. For example, with heat 72, deadband 3 and cool 74: 72 + 3 = 75 exceeds
        /// 74, so cool is raised to 75.
        /// </summary>
        private void timerHeatSet_Tick(object sender, EventArgs e)
        {
            double dNewSetpoint = (double)numericUpDownHeat.Value;

            //Set the new heat setpoint
            this.m_driver.HeatSetpoint = dNewSetpoint;

            //Check to see if heat setpoint plus the deadband is more than cool, then we need to increase cool setpoint
            if ((this.m_driver.HeatSetpoint + this.m_driver.HeatCoolSetpointDeadband) > (this.m_driver.CoolSetpoint))
                    this.m_driver.CoolSetpoint = (double)(this.m_driver.HeatSetpoint + this.m_driver.HeatCoolSetpointDeadband);

            //Stop the timer
            timerHeatSet.Enabled = false;
        }

        /// <summary>
        /// Mirror of the heat tick. For example, with cool 68, deadband 3 and heat 67: 68 - 3 = 65
        /// is below 67, so heat is lowered to 65.
        /// </summary>
        private void timerCoolSet_Tick(object sender, EventArgs e)
        {
            double dNewSetpoint = (double)numericUpDownCool.Value;

            //Set the new cool setpoint
            this.m_driver.CoolSetpoint = dNewSetpoint;

            //Check to see if cool setpoint minus the deadband is less than heat, then we need to decrease heat setpoint
            if ((this.m_driver.CoolSetpoint - this.m_driver.HeatCoolSetpointDeadband) < (this.m_driver.HeatSetpoint))
                this.m_driver.HeatSetpoint = (double)(this.m_driver.CoolSetpoint - this.m_driver.HeatCoolSetpointDeadband);

            //Stop the timer
            timerCoolSet.Enabled = false;
        }

        /// <summary>
        /// A single setpoint has no partner, so no deadband adjustment is made.
        /// </summary>
        private void timerSingleSet_Tick(object sender, EventArgs e)
        {
            double dNewSetpoint = (double)numericUpDownSingle.Value;

            //Set the new single setpoint
            this.m_driver.SingleSetpoint = dNewSetpoint;

            //Stop the timer
            timerSingleSet.Enabled = false;
        }

 
        /// <summary>
        /// CheckBox toggles Checked before it raises Click, so the value sent is the new state.
        /// </summary>
        private void cb_ButtonsLocked_Click(object sender, EventArgs e)
        {
            this.m_driver.ButtonsLocked = cb_ButtonsLocked.Checked;
        }

        /// <summary>
        /// SelectionChangeCommitted fires only for user choices, never for selections made by
        /// ShowSystemMode. The item's text, which may be the empty placeholder, is sent as the new
        /// HVAC mode.
        /// </summary>
        private void SystemModeCombobox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (!m_DoingInitialLoad)
            {
                this.m_driver.CurrentHVACMode = SystemModeCombobox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Sends the chosen fan mode text to the driver, following the same user-only pattern as
        /// the system mode list.
        /// </summary>
        private void FanModeCombobox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (!m_DoingInitialLoad)
            {
                this.m_driver.CurrentFanMode = FanModeCombobox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Sends the chosen hold mode text to the driver.
        /// </summary>
        private void HoldMode_comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!m_DoingInitialLoad)
            {
                m_driver.CurrentHoldMode = HoldMode_comboBox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Sends the new vacation state to the driver, which is read after CheckBox has toggled it.
        /// </summary>
        private void cb_InVacationMode_Click(object sender, EventArgs e)
        {
            this.m_driver.InVacationMode = cb_InVacationMode.Checked;
        }

        /// <summary>
        /// Each MouseUp over a setpoint box, such as after clicking an arrow, restarts that box's
        /// send delay.
        /// </summary>
        private void numericUpDownHeat_MouseUp(object sender, MouseEventArgs e)
        {
            HandleSetpointChange(numericUpDownHeat, timerHeatSet);
        }

        private void numericUpDownCool_MouseUp(object sender, MouseEventArgs e)
        {
            HandleSetpointChange(numericUpDownCool, timerCoolSet);
        }

        private void numericUpDownSingle_MouseUp(object sender, MouseEventArgs e)
        {
            HandleSetpointChange(numericUpDownSingle, timerSingleSet);
        }

        private void numericUpDownDehumidify_KeyPress(object sender, KeyPressEventArgs e)
        {
            HandleSetpointChange(numericUpDownDehumidify, timerDehumidifySet);
        }

        private void numericUpDownHumidity_KeyPress(object sender, KeyPressEventArgs e)
        {
            HandleSetpointChange(numericUpDownHumidify, timerHumidifySet);
        }

        private void numericUpDownDehumidify_MouseUp(object sender, MouseEventArgs e)
        {
            HandleSetpointChange(numericUpDownDehumidify, timerDehumidifySet);
        }

        private void numericUpDownHumidify_MouseUp(object sender, MouseEventArgs e)
        {
            HandleSetpointChange(numericUpDownHumidify, timerHumidifySet);
        }

        /// <summary>
        /// Casting to int drops any fraction toward zero, so 45.5 would be sent as 45. With the
        /// boxes at zero decimal places this does not normally arise.
        /// </summary>
        private void timerHumidifySet_Tick(object sender, EventArgs e)
        {
            int iNewSetpoint = (int)numericUpDownHumidify.Value;

            //Set the new humidify setpoint
            this.m_driver.HumidifySetpoint = iNewSetpoint;

            //Stop the timer
            timerHumidifySet.Enabled = false;
        }

        /// <summary>
        /// Sends the dehumidify box value as a whole number, then disables the timer so it fires
        /// once per edit pause.
        /// </summary>
        private void timerDehumidifySet_Tick(object sender, EventArgs e)
        {
            int iNewSetpoint = (int)numericUpDownDehumidify.Value;

            //Set the new dehumidify setpoint
            this.m_driver.DehumidifySetpoint = iNewSetpoint;

            //Stop the timer
            timerDehumidifySet.Enabled = false;
        }

        /// <summary>
        /// Sends the chosen humidity mode text, which only the user's own selection triggers.
        /// </summary>
        private void HumidityModeCombobox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!m_DoingInitialLoad)
            {
                this.m_driver.HumidityMode = HumidityModeComboBox.SelectedItem.ToString();
            }
        }


        /// <summary>
        /// Sends the chosen preset name. A blank selection made by ShowPresetNames does not raise
        /// this event.
        /// </summary>
        private void PresetNamesComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!m_DoingInitialLoad)
            {
                this.m_driver.CurrentPreset = PresetNamesComboBox.SelectedItem.ToString();
            }
        }
    }
}
