/*
 * Shows one pool or spa side of a Driver: air, water, minimum and maximum temperatures, the scale,
 * a set point editor, a pump mode list and heat mode buttons. User changes are sent back as
 * DriverCommand data through DataToDriver. The constructor only stores the driver and the type.
 * The Load handler fills every control from the driver's current values and then subscribes to the
 * driver's events for that type. Driver callbacks re-post themselves onto the UI thread with
 * BeginInvoke when needed, and two flags stop the change handlers from echoing commands during
 * setup or while a notification is being applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Quasario.Common.Driver;

namespace pool
{
    public partial class DeviceControl : UserControl
    {
        /// <summary>
        /// Source of every reading and target of every command; set once in the constructor.
        /// </summary>
        private Driver m_driver = null;
        /// <summary>
        /// POOL selects the pool properties, events and command names; any other value selects the
        /// spa ones.
        /// </summary>
        private Pool_Types m_type;
        /// <summary>
        /// True until the end of DeviceControl_Load. It keeps setup assignments, such as the combo
        /// box selection, from sending commands, and it makes mode notifications that arrive early
        /// be dropped.
        /// </summary>
        private bool IsInitializing = true;
        /// <summary>
        /// True while a driver notification writes into the controls, so the change handlers those
        /// writes trigger return without sending anything back.
        /// </summary>
        private bool IsNotification = false;

        public DeviceControl(Driver driver, Pool_Types type)
        {
            InitializeComponent();

            this.m_driver = driver;
            this.m_type = type;
        }

        /// <summary>
        /// Rebuilds the heat mode buttons from the driver's current list for this control's type.
        /// </summary>
        void m_driver_ModesListChanged()
        {
            // Off the UI thread, queues the same call on the UI thread and returns; the queued
            // call sees InvokeRequired false and does the work.
            if (this.InvokeRequired)
            {
                this.BeginInvoke( new System.Windows.Forms.MethodInvoker( () =>
                {
                    m_driver_ModesListChanged();
                } ) );
                return;
            }

            List<XElement> Modes = null;
            // Old buttons are removed first, so the panel holds only buttons for the latest list.
            flowLayoutPanel1.Controls.Clear();
            if (m_type == Pool_Types.POOL)
            {
                Modes = m_driver.PoolHeatModes;
            }
            else
            {
                Modes = m_driver.SpaHeatModes;
            }
            foreach (XElement x in Modes)
            {
                DeviceButtonControl d = CreateButton(x);
                if (d != null)
                {
                    this.flowLayoutPanel1.Controls.Add(d);
                }
            }
        }

        /// <summary>
        /// Each element's id is matched against every button's StatusCommand, and a matching button
        /// takes the element's mode. States whose id has no button are ignored. Every panel child
        /// is cast to DeviceButtonControl, which holds because only CreateButton's buttons are
        /// added to the panel.
        /// </summary>
        void m_driver_HeatStateChanged(List<XElement> states)
        {
            // Keeps button_Click from sending a command if a StatusState change raises a click.
            IsNotification = true;

            foreach (XElement x in states)
            {
                foreach (System.Windows.Forms.Control c in flowLayoutPanel1.Controls)
                {
                    if (((DeviceButtonControl)c).StatusCommand.Equals(x.Element("id").Value.ToString()))
                    {
                        ((DeviceButtonControl)c).StatusState = x.Element("mode").Value.ToString();
                    }
                }
            }
            IsNotification = false;
        }

        void m_driver_ModeChanged(string Mode)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_driver_ModeChanged(Mode);
                }));
                return;
            }

            // Load sets the initial selection itself, so earlier mode changes are ignored.
            if (IsInitializing)
            {
                return;
            }
            IsNotification = true;
            // A null or empty mode leaves the selection as it is. Setting SelectedItem raises
            // SelectedIndexChanged, which IsNotification stops from sending the mode back.
            if (!string.IsNullOrEmpty(Mode))
            {
                pumpmodeComboBox.SelectedItem = Mode;

                // Only update the button state if it is the pool driver
                if (m_type == Pool_Types.POOL)
                {
                    // For the pool only, the pump enabling and text are re-read from the driver on
                    // each mode change; the spa hides this label in Load.
                    pumpmodeComboBox.Enabled = m_driver.PumpButtonEnabled;
                    pumpmodeTextLabel.Text = m_driver.PumpButtonText;
                }
            }
            IsNotification = false;
        }

        /// <summary>
        /// Runs when the set point editor settles on a value, and sends it as the SETPOINT
        /// parameter of the pool or spa set point command.
        /// </summary>
        private void setpointTemperatureControl_TemperatureChanged(int temperature)
        {
            if (IsInitializing | IsNotification)
            {
                return; // not allowed to send commands behind the curtain
            }
            string strCommand = string.Empty;
            if (m_type == Pool_Types.POOL)
            {
                strCommand = "SET_POOL_SETPOINT";
            }
            else
            {
                strCommand = "SET_SPA_SETPOINT";
            }

            // The value is sent as decimal text, so 82 becomes "82".
            DriverCommand command = new DriverCommand(0, strCommand, string.Empty, false);
            command.AddStaticParameter("SETPOINT", "STRING", temperature.ToString());
            m_driver.DataToDriver(command.Data);

        }
        private void pumpmodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsInitializing | IsNotification)
            {
                return; // not allowed to send commands behind the curtain
            }
            // With no selection there is no mode to send.
            if (pumpmodeComboBox.SelectedItem == null)
            {
                return;
            }
            string strMode = pumpmodeComboBox.SelectedItem.ToString();
            string strCommand = string.Empty;
            if (m_type == Pool_Types.POOL)
            {
                strCommand = "SET_POOL_PUMPMODE";
            }
            else
            {
                strCommand = "SET_SPA_PUMPMODE";
            }

            DriverCommand command = new DriverCommand(0, strCommand, string.Empty, false);
            command.AddStaticParameter("PUMPMODE","STRING",strMode);
            m_driver.DataToDriver(command.Data);
        }

        /// <summary>
        /// Shows the water temperature for this type, with -1 displayed as "--".
        /// </summary>
        void m_driver_TemperatureChanged(int Temperature)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_driver_TemperatureChanged(Temperature);
                }));
                return;
            }

            if (Temperature == -1)
            {
                this.watertemperatureLabel.Text = "--";
            }
            else
            {
                this.watertemperatureLabel.Text = Temperature.ToString();
            }
        }

        void m_driver_MaxTemperatureChanged(int Temperature)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_driver_MaxTemperatureChanged(Temperature);
                }));
                return;
            }

            if (Temperature == -1)
            {
                this.maxtemperatureLabel.Text = "--";
            }
            else
            {
                this.maxtemperatureLabel.Text = Temperature.ToString();
            }
            // The editor takes the value as given, -1 included. Its shown value is not re-checked
            // against the new bound; the bound only limits later clicks and later set point
            // assignments.
            this.setpointTemperatureControl.MaximumTemperature = Temperature;

        }

        void m_driver_MinTemperatureChanged(int Temperature)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_driver_MinTemperatureChanged(Temperature);
                }));
                return;
            }

            if (Temperature == -1)
            {
                this.mintemperatureLabel.Text = "--";
            }
            else
            {
                this.mintemperatureLabel.Text = Temperature.ToString();
            }
            this.setpointTemperatureControl.MinimumTemperature =  Temperature;
        }

        /// <summary>
        /// CurrentTemperature only changes the display and raises no TemperatureChanged, so a set
        /// point coming from the driver is not sent back. A value outside the editor's range shows
        /// as "--".
        /// </summary>
        void m_driver_SetPointChanged(int SetPoint)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_driver_SetPointChanged(SetPoint);
                }));
                return;
            }
            this.setpointTemperatureControl.CurrentTemperature = SetPoint;
        }

        /// <summary>
        /// Replaces the pump mode choices with the driver's list; the previous selection is not
        /// restored here.
        /// </summary>
        void m_driver_PumpModesChanged(List<string> pumpModes)
        {
            this.pumpmodeComboBox.Items.Clear();
            this.pumpmodeComboBox.Items.AddRange(pumpModes.ToArray());
        }

        void m_driver_ScaleChanged(string Scale)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_driver_ScaleChanged(Scale);
                }));
                return;
            }
            this.scaleLabel.Text = Scale;
        }

        void m_driver_AirTemperatureChanged(int Temperature)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_driver_AirTemperatureChanged(Temperature);
                }));
                return;
            }

            if (Temperature == -1)
            {
                this.airtemperatureLabel.Text = "--";
            }
            else
            {
                this.airtemperatureLabel.Text = Temperature.ToString();
            }
        }

        void m_driver_PumpButtonStateChanged(bool buttonEnabled, string text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    m_driver_PumpButtonStateChanged(buttonEnabled, text);
                }));
                return;
            }
            pumpmodeComboBox.Enabled = buttonEnabled;
            pumpmodeTextLabel.Text = text;
        }

        /// <summary>
        /// Wraps one heat mode element in a button and routes its clicks to button_Click.
        /// </summary>
        private DeviceButtonControl CreateButton(XElement x)
        {
            DeviceButtonControl roomButtonControl =
                new DeviceButtonControl(x);

            roomButtonControl.ButtonClicked += new EventHandler(button_Click);

            return roomButtonControl;
        }

        /// <summary>
        /// The sender is taken as a CheckBox whose parent is the DeviceButtonControl, and that
        /// control's StatusCommand becomes the ID parameter. This handler checks only
        /// IsNotification, not IsInitializing.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            if (IsNotification)
            {
                return;
            }
            CheckBox cb = sender as CheckBox;
            string strCommand = string.Empty;
            if (m_type == Pool_Types.POOL)
            {
                strCommand = "SET_POOL_HEATMODE";
            }
            else
            {
                strCommand = "SET_SPA_HEATMODE";
            }
            DriverCommand command = new DriverCommand(0, strCommand, string.Empty, false);

            command.AddStaticParameter("ID","STRING",((DeviceButtonControl)cb.Parent).StatusCommand);
            string hmode = ((DeviceButtonControl)cb.Parent).StatusState;
            // Only an exact "OFF" state sends ON. Any other state, such as "ON", another word or
            // null, sends OFF. The button's own state is not changed here.
            string newmode = "OFF";
            if (hmode == "OFF")
            {
                newmode = "ON";
            }
            
            command.AddStaticParameter("MODE", "STRING", newmode);
            m_driver.DataToDriver(command.Data);
        }

        /// <summary>
        /// Bounds are set on the editor before its current value, so the range check in
        /// CurrentTemperature uses the driver's limits. Driver events are subscribed only after the
        /// controls hold their initial values. IsInitializing is cleared last, so the initial
        /// SelectedItem assignment does not send a pump mode command.
        /// </summary>
        private void DeviceControl_Load(object sender, EventArgs e)
        {
            this.airtemperatureLabel.Text = m_driver.CurrentAirTemperature.ToString();
            this.scaleLabel.Text           = m_driver.Scale;
            this.mintemperatureLabel.Text = m_driver.MinTemp.ToString();
            this.maxtemperatureLabel.Text = m_driver.MaxTemp.ToString();
            this.setpointTemperatureControl.MinimumTemperature = m_driver.MinTemp;
            this.setpointTemperatureControl.MaximumTemperature = m_driver.MaxTemp;
            if (m_type == Pool_Types.POOL)
            {
                this.groupBox3.Text = "Pool Temperature: ";
                this.watertemperatureLabel.Text = m_driver.CurrentPoolTemperature.ToString();
                this.setpointTemperatureControl.CurrentTemperature = m_driver.CurrentPoolSetPoint;
                this.pumpmodeComboBox.Items.AddRange(m_driver.PoolPumpModes.ToArray());
                this.pumpmodeComboBox.SelectedItem = m_driver.CurrentPoolMode;
                this.pumpmodeComboBox.Enabled = m_driver.PumpButtonEnabled;
                this.pumpmodeTextLabel.Text = m_driver.PumpButtonText;

                foreach (XElement p in m_driver.PoolHeatModes)
                {
                    DeviceButtonControl d = CreateButton(p);
                    this.flowLayoutPanel1.Controls.Add(d);
                }
                m_driver.PoolHeaterModesChanged += m_driver_HeatStateChanged;
                m_driver.PoolHeaterModesListChanged += m_driver_ModesListChanged;
                m_driver.PoolPumpModesChanged += m_driver_PumpModesChanged;
                m_driver.PoolModeChanged += m_driver_ModeChanged;
                m_driver.PoolSetPointChanged += m_driver_SetPointChanged;
                m_driver.PoolTemperatureChanged += m_driver_TemperatureChanged;
                m_driver.PumpButtonStateChanged += m_driver_PumpButtonStateChanged;
            }
            else
            {
                this.groupBox3.Text = "Spa Temperature: ";
                this.watertemperatureLabel.Text = m_driver.CurrentSpaTemperature.ToString();
                this.setpointTemperatureControl.CurrentTemperature = m_driver.CurrentSpaSetPoint;
                this.pumpmodeComboBox.Items.AddRange(m_driver.SpaPumpModes.ToArray());
                this.pumpmodeComboBox.SelectedItem = m_driver.CurrentSpaMode;
                // The spa has no pump button text: the label is emptied and hidden, and
                // PumpButtonStateChanged is not subscribed for it.
                this.pumpmodeTextLabel.Text = "";
                this.pumpmodeTextLabel.Visible = false;

                foreach (XElement p in m_driver.SpaHeatModes)
                {
                    DeviceButtonControl d = CreateButton(p);
                    this.flowLayoutPanel1.Controls.Add(d);
                }
                m_driver.SpaHeaterModesChanged += m_driver_HeatStateChanged;
                m_driver.SpaHeaterModesListChanged += m_driver_ModesListChanged;
                m_driver.SpaPumpModesChanged += m_driver_PumpModesChanged;
                m_driver.SpaModeChanged += m_driver_ModeChanged;
                m_driver.SpaSetPointChanged += m_driver_SetPointChanged;
                m_driver.SpaTemperatureChanged += m_driver_TemperatureChanged;
            }
            // These events are subscribed for both types.
            m_driver.AirTemperatureChanged += m_driver_AirTemperatureChanged;
            m_driver.ScaleChanged  += m_driver_ScaleChanged;
            m_driver.MinTemperatureChanged += m_driver_MinTemperatureChanged;
            m_driver.MaxTemperatureChanged += m_driver_MaxTemperatureChanged;
            // Subscribed after the initial set point is in place, so only later user clicks reach
            // the driver.
            this.setpointTemperatureControl.TemperatureChanged += setpointTemperatureControl_TemperatureChanged;
            IsInitializing = false;
        }
    }
}
