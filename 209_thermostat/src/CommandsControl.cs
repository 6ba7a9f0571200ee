/*
 * Turns the user's choices into thermostat driver commands and reports each one through
 * CodeItemChanged. The constructor asks the driver for its capabilities and uses them to set the
 * setpoint ranges, the visible rows and the hold choices. Load then rebuilds the mode and fan
 * lists from the driver. Each selector change checks its row's radio button, and that button's
 * handler fills the command's description placeholder, stores the chosen value as a static
 * parameter and raises the event. The keypress timers delay a typed setpoint until typing pauses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Quasario.Designer.Interfaces;      // Required
using Quasario.Common.Driver;

namespace thermostat
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        #region ICodeItemControl Members
        /// <summary>
        /// Supplies capabilities, mode lists and the command table; it is read by every handler and
        /// set once in the constructor.
        /// </summary>
        private readonly Driver m_driver;
        public event CodeItemChangedEventHandler CodeItemChanged;

        //
        // ButtonLock: variables
        //   m_ButtonLockFlag - cached value
        //
        private Boolean m_ButtonLockFlag = true;
        //
        // Scale
        //
        private TemperatureScale m_CurrentScale = new TemperatureScale();

        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;

            // Capabilities are read right after this query, so the query must come first.
            m_driver.QueryThermostatInfo();

            // General limits go to both setpoints first; the heat- and cool-specific values below
            // then override them, e.g. temp_min "40" with temp_heat_min "45" gives heat minimum 45
            // and cool minimum 40. A missing capability keeps the control's default, and a
            // non-numeric one makes int.Parse throw.
            string tempMin = m_driver.GetCapability("temp_min");
            if (tempMin != null)
            {
                int i = int.Parse(tempMin);
                s_heatpoint.Minimum = i;
                s_coolpoint.Minimum = i;
            }

            string tempMax = m_driver.GetCapability("temp_max");
            if (tempMax != null)
            {
                int i = int.Parse(tempMax);
                s_heatpoint.Maximum = i;
                s_coolpoint.Maximum = i;
            }

            tempMin = m_driver.GetCapability("temp_heat_min");
            if (tempMin != null)
            {
                s_heatpoint.Minimum = int.Parse(tempMin);
            }

            tempMax = m_driver.GetCapability("temp_heat_max");
            if (tempMax != null)
            {
                s_heatpoint.Maximum = int.Parse(tempMax);
            }

            tempMin = m_driver.GetCapability("temp_cool_min");
            if (tempMin != null)
            {
                s_coolpoint.Minimum = int.Parse(tempMin);
            }

            tempMax = m_driver.GetCapability("temp_cool_max");
            if (tempMax != null)
            {
                s_coolpoint.Maximum = int.Parse(tempMax);
            }

            string heatPump = m_driver.GetCapability("heat_pump");
            if (heatPump != null)
            {
                s_mode.Items.Add("EMERGENCY_HEAT");
            }

            // The limits above are in Fahrenheit and are converted here only after every override
            // is applied: 40 becomes (40-32)*5/9 = 4.44, rounded to 4, and 90 becomes 32.2,
            // rounded to 32. Minimum is lowered before Maximum, and both only drop, so the minimum
            // never passes the maximum.
            if (!m_driver.IsFahrenheit)
            {
                float tempF = (float)(s_heatpoint.Minimum - 32) * (5.0F / 9.0F);
                s_heatpoint.Minimum = (int)(Math.Round(tempF));

                tempF = (float)(s_heatpoint.Maximum - 32) * (5.0F / 9.0F);
                s_heatpoint.Maximum = (int)(Math.Round(tempF));

                tempF = (float)(s_coolpoint.Minimum - 32) * (5.0F / 9.0F);
                s_coolpoint.Minimum = (int)(Math.Round(tempF));

                tempF = (float)(s_coolpoint.Maximum - 32) * (5.0F / 9.0F);
                s_coolpoint.Maximum = (int)(Math.Round(tempF));
            }

            s_mode.SelectedIndex = 0;
            FanModeCombobox.SelectedIndex = 0;

            string splitPoints = m_driver.GetCapability("split_setpoints");
            // The comparison ignores case, and a missing capability (null) never compares equal,
            // so the heat and cool rows are shown only when the driver reports "true" in any
            // casing.
            if (string.Compare(splitPoints, "True", true) != 0)
            {
                rb_HeatSetPoint.Visible = false;
                s_heatpoint.Visible = false;
                rb_CoolSetPoint.Visible = false;
                s_coolpoint.Visible = false;
            }
            else
            {
                rb_HeatSetPoint.Visible = true;
                s_heatpoint.Visible = true;
                rb_CoolSetPoint.Visible = true;
                s_coolpoint.Visible = true;
            }

            // The hold list always starts with OFF, and index 0 is selected, so OFF is the
            // default; the other entries depend on the driver's hold flags.
            if (m_driver.HasHold)
            {
                rb_Hold.Visible = true;
                hold_mode.Visible = true;
                hold_mode.Items.Add("OFF");
                if (m_driver.HasHold2Hour)
                {
                    hold_mode.Items.Add("2_HOURS");
                }

                if (m_driver.HasHoldNext)
                {
                    hold_mode.Items.Add("TO_NEXT");
                }

                if (m_driver.HasHoldPerm)
                {
                    hold_mode.Items.Add("PERMANENT");
                }
                hold_mode.SelectedIndex = 0;
            }
            else
            {
                rb_Hold.Visible = false;
                hold_mode.Visible = false;
            }
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            //
            // Button Lock
            //
           ButtonLockOn_radioButton.Checked = m_ButtonLockFlag;
           // Setting Checked in code raises CheckedChanged but not Click, so restoring the lock
           // state here emits no lock command.
           ButtonLockOff_radioButton.Checked = !m_ButtonLockFlag;

           //
           // Mode and Fan Mode
           //
           PopulateSystemModeComboBox();
           // Both calls set SelectedIndex, which runs the change handlers and so can emit mode and
           // fan commands once the control loads, when listeners may be attached.
           PopulateFanModeComboBox();
        }

        //
        // Populate ComboBox
        //
        private void PopulateSystemModeComboBox()
        {
            //
            // Remove hardcode item in combobox and get value
            // using the Driver's SystemModeList property
            //
            s_mode.Items.Clear();

            // Clear above also drops the items the constructor added, EMERGENCY_HEAT included, so
            // the list holds only the comma-separated entries of SystemModeList. An empty list
            // string still yields one empty item, so index 0 is always valid.
            string systemModeList = m_driver.SystemModeList;
            string[] items = systemModeList.Split(new char[] {','} );
            foreach (string item in items)
                s_mode.Items.Add(item);

            s_mode.SelectedIndex = 0;
        }

        //
        // Same as above, this time populate Fan Mode ComboBox
        //
        private void PopulateFanModeComboBox()
        {
            //
            // Remove hardcode item in combobox and get value
            // using the Driver's FanModeList property
            //
            FanModeCombobox.Items.Clear();

            // Built the same way as the mode list: the FanModeList entries replace the designer's
            // AUTO and ON.
            string fanModeList = m_driver.FanModeList;
            string[] items = fanModeList.Split(new char[] { ',' });
            foreach (string item in items)
                FanModeCombobox.Items.Add(item);

            FanModeCombobox.SelectedIndex = 0;
        }

        //
        // Raises event with the command text
        //
        private void OnCodeItemChanged(DriverCommand command, string text)
        {
            // With no handler attached, as during construction, the command is built but nothing
            // is raised.
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, text, command.Data);
        }

        private void s_mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Checking the radio button raises CheckedChanged, which emits the command. If the
            // button is already checked, no event would fire, so the handler is called directly so
            // that every new selection is still reported. The same pattern is used for the other
            // selectors.
            if (!rb_mode.Checked)
                rb_mode.Checked = true;
            else
                rb_mode_CheckedChanged(sender, e);
        }

        private void s_heatpoint_ValueChanged(object sender, EventArgs e)
        {
            if (!rb_HeatSetPoint.Checked)
                rb_HeatSetPoint.Checked = true;
            else
                rb_HeatSetPoint_CheckedChanged(sender, e);
        }

        private void s_coolpoint_ValueChanged(object sender, EventArgs e)
        {
            if (!rb_CoolSetPoint.Checked)
                rb_CoolSetPoint.Checked = true;
            else
                rb_CoolSetPoint_CheckedChanged(sender, e);
        }

        private void s_coolpoint_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each keypress restarts a 150 ms one-shot delay. Typing "7" then "2" quickly gives a
            // single tick after the "2", so only the finished value is emitted.
            CoolTimer.Enabled = true;
            CoolTimer.Stop();
            CoolTimer.Interval = 150;
            CoolTimer.Start();
        }

        private void CoolTimer_Tick(object sender, EventArgs e)
        {
            // Reuses the ValueChanged path to emit the command for the typed value, then stops the
            // timer so it fires only once per pause.
            s_coolpoint_ValueChanged(sender, e);
            CoolTimer.Stop();
            CoolTimer.Enabled = false;
        }

        private void HeatTimer_Tick(object sender, EventArgs e)
        {
            s_heatpoint_ValueChanged(sender, e);
            HeatTimer.Stop();
            HeatTimer.Enabled = false;
        }

        private void s_heatpoint_KeyPress(object sender, KeyPressEventArgs e)
        {
            HeatTimer.Enabled = true;
            HeatTimer.Stop();
            HeatTimer.Interval = 150;
            HeatTimer.Start();
        }

        private void rb_mode_CheckedChanged(object sender, EventArgs e)
        {
            // The command is looked up by the enum name, and every "STRING" in its description is
            // replaced by the selected mode. With a description such as "Set mode to STRING" and
            // HEAT selected, the text becomes "Set mode to HEAT".
            DriverCommand command = m_driver.Commands[Command.SET_MODE.ToString()];
            string text = command.RawDescription.Replace("STRING", this.s_mode.SelectedItem.ToString());
            command.AddStaticParameter("HVACMODE", "STRING", this.s_mode.SelectedItem.ToString());
            OnCodeItemChanged(command, text);
        }

        private void rb_FanMode_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand command = m_driver.Commands[Command.SET_FAN_MODE.ToString()];
            string text = command.RawDescription.Replace("STRING", this.FanModeCombobox.SelectedItem.ToString());
            command.AddStaticParameter("FANMODE", "STRING", this.FanModeCombobox.SelectedItem.ToString());
            OnCodeItemChanged(command, text);
        }

        private void FanModeCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!rb_FanMode.Checked)
                rb_FanMode.Checked = true;
            else
                rb_FanMode_CheckedChanged(sender, e);
        }

        private void rb_HeatSetPoint_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand command = m_driver.Commands[Command.SET_HEAT_SETPOINT.ToString()];
            // Value is a decimal, so its text is whatever value the control holds after clamping
            // to the range set in the constructor. Both setpoint commands use the same SETPOINT
            // parameter name.
            string val = this.s_heatpoint.Value.ToString();
            string text = command.RawDescription.Replace("INTEGER", val);
            command.AddStaticParameter("SETPOINT", "INTEGER", val);
            OnCodeItemChanged(command, text);
        }

        private void rb_CoolSetPoint_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand command = m_driver.Commands[Command.SET_COOL_SETPOINT.ToString()];
            string val = this.s_coolpoint.Value.ToString();
            string text = command.RawDescription.Replace("INTEGER", val);
            command.AddStaticParameter("SETPOINT", "INTEGER", val);
            OnCodeItemChanged(command, text);
        }

        private void rb_Hold_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand command = m_driver.Commands[Command.SET_HOLD_MODE.ToString()];
            // The hold value sent is the list text itself, e.g. "2_HOURS", not its index.
            string val = this.hold_mode.SelectedItem.ToString();
            string text = command.RawDescription.Replace("STRING", val);
            command.AddStaticParameter("HOLDMODE", "STRING", val);
            OnCodeItemChanged(command, text);
        }

        private void hold_mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!rb_Hold.Checked)
                rb_Hold.Checked = true;
            else
                rb_Hold_CheckedChanged(sender, e);
        }

        //
        // Button Lock
        //
        private void SetButtonLock_radioButton_Click(object sender, EventArgs e)
        {
            ShowButtonLockCommand();
        }

        private void ButtonLockOn_radioButton_Click(object sender, EventArgs e)
        {
            m_ButtonLockFlag = true;
            ShowButtonLockCommand();
        }

        private void ButtonLockOff_radioButton_Click(object sender, EventArgs e)
        {
            m_ButtonLockFlag = false;
            ShowButtonLockCommand();
        }

        private void ShowButtonLockCommand()
        {
            DriverCommand command = m_driver.Commands[Command.SET_LOCK.ToString()];

            // The description shows ON or OFF, while the parameter sent to the driver is "1" or
            // "0".
            string val = m_ButtonLockFlag ? "ON" : "OFF";
            string text = command.RawDescription.Replace("STRING", val);
            command.AddStaticParameter("LOCK", "STRING", (m_ButtonLockFlag) ? "1" : "0");
            OnCodeItemChanged(command, text);
        }

        //
        // Scale
        //
        private void rb_Scale_Click(object sender, EventArgs e)
        {
            ShowScaleCommand();
        }

        private void rb_Fahrenheit_Click(object sender, EventArgs e)
        {
            m_CurrentScale.Value = TemperatureScale.SCALE_VALUE.FAHRENHEIT;
            ShowScaleCommand();            
        }

        private void rb_Celsius_Click(object sender, EventArgs e)
        {
            m_CurrentScale.Value = TemperatureScale.SCALE_VALUE.CELSIUS;
            ShowScaleCommand();            
        }

        private void ShowScaleCommand()
        {
            DriverCommand command = m_driver.Commands[Command.SET_SCALE.ToString()];

            // The description gets the enum name (FAHRENHEIT or CELSIUS), while the parameter gets
            // the one-letter form from ParamString.
            string text = command.RawDescription.Replace("STRING", m_CurrentScale.ToString());
            command.AddStaticParameter("SCALE", "STRING", m_CurrentScale.ParamString);
            OnCodeItemChanged(command, text);

        }

        //
        // Classes and Enums
        //
        
        private class TemperatureScale
        {
            public TemperatureScale()
            {
                // Fahrenheit is the default scale, so ParamString gives "F" until Value is set to
                // CELSIUS.
                m_Value = SCALE_VALUE.FAHRENHEIT;
            }

            public enum SCALE_VALUE { FAHRENHEIT, CELSIUS };
            private SCALE_VALUE m_Value;

            public SCALE_VALUE Value {
                get { return m_Value; }
                set { m_Value = value; }
            }

            public override string ToString()
            {
                return m_Value.ToString();
            }

            public string ParamString
            {
                get
                {
                    // Only FAHRENHEIT maps to "F"; any other value gives "C".
                    if (m_Value == SCALE_VALUE.FAHRENHEIT)
                        return "F";
                    else
                        return "C";
                }
            }
        }

        #endregion
    }
}
