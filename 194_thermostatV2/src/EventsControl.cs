/*
 * Shows a Windows Forms panel of radio buttons, one for each thermostat event, and reports the
 * user's pick through EventItemChanged as that event's ID and raw description. Each button's Tag
 * holds the name of an Event enum member, which RB_EventClick parses to find the entry in the
 * driver's Events collection. On Load the control subscribes to the driver's UpdateDisplay and
 * runs UpdateEventControlDisplay once. That method hides rows for features the driver lacks,
 * stacks the remaining rows from the top and shrinks the control to fit. Dispose removes the
 * subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer;

using Quasario.Designer.Interfaces;
using Quasario.Client;

namespace thermostatV2
{
    /// <summary>
    /// Summary description for EventsControl.
    /// </summary>
    public class EventsControl : UserControl, IEventControl
    {
        /// <summary>
        /// Each button's Tag, set in InitializeComponent, must spell a member of Event exactly, or
        /// Enum.Parse in RB_EventClick throws when that button is clicked.
        /// </summary>
        private RadioButton rb_HVACModeChanged;
        private RadioButton rb_FanModeChanged;
        private RadioButton rb_TemperatureChanged;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private RadioButton rb_HeatSetpointChanged;
        private RadioButton rb_CoolSetpointChanged;
        private RadioButton rb_FanStateChanged;
        private RadioButton rb_HVAStateChanged;
        private RadioButton rb_HoldModeChanged;
        private RadioButton rb_VacationModeChanged;
        private RadioButton rb_HumidityModeChanged;
        private RadioButton rb_DehumidifySetpointChanged;
        private RadioButton rb_HumidifySetpointChanged;
        private RadioButton rb_OutdoorTemperatureChanged;
        private RadioButton rb_MessageChanged;
        private RadioButton rb_HumidityChanged;
        private RadioButton rb_PresetChanged;
        private RadioButton rb_Single_Setpoint_Changed;
        private RadioButton rb_HumidityStateChanged;

        /// <summary>
        /// Supplies both the Events table used on click and the capability flags that decide which
        /// rows appear; it is assigned once, in the constructor.
        /// </summary>
        private readonly Driver m_driver;

        /// <summary>
        /// Raised on every click with the selected event's ID and RawDescription; with no
        /// subscriber a click only checks the button.
        /// </summary>
        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            // Runs in the constructor, so it happens before Load triggers the first layout pass
            // that reads the driver's capability flags.
            m_driver.GetThermostatSetup(false);

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Sits outside the disposing check, so the handler is detached on both Dispose paths
            // and the driver stops calling UpdateEventControlDisplay afterwards.
            m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateEventControlDisplay);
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_HVACModeChanged = new System.Windows.Forms.RadioButton();
            this.rb_FanModeChanged = new System.Windows.Forms.RadioButton();
            this.rb_TemperatureChanged = new System.Windows.Forms.RadioButton();
            this.rb_HeatSetpointChanged = new System.Windows.Forms.RadioButton();
            this.rb_CoolSetpointChanged = new System.Windows.Forms.RadioButton();
            this.rb_FanStateChanged = new System.Windows.Forms.RadioButton();
            this.rb_HVAStateChanged = new System.Windows.Forms.RadioButton();
            this.rb_HoldModeChanged = new System.Windows.Forms.RadioButton();
            this.rb_VacationModeChanged = new System.Windows.Forms.RadioButton();
            this.rb_HumidityModeChanged = new System.Windows.Forms.RadioButton();
            this.rb_DehumidifySetpointChanged = new System.Windows.Forms.RadioButton();
            this.rb_HumidifySetpointChanged = new System.Windows.Forms.RadioButton();
            this.rb_OutdoorTemperatureChanged = new System.Windows.Forms.RadioButton();
            this.rb_MessageChanged = new System.Windows.Forms.RadioButton();
            this.rb_HumidityChanged = new System.Windows.Forms.RadioButton();
            this.rb_PresetChanged = new System.Windows.Forms.RadioButton();
            this.rb_Single_Setpoint_Changed = new System.Windows.Forms.RadioButton();
            this.rb_HumidityStateChanged = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rb_HVACModeChanged
            // 
            this.rb_HVACModeChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HVACModeChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_HVACModeChanged.Location = new System.Drawing.Point(10, 91);
            this.rb_HVACModeChanged.Name = "rb_HVACModeChanged";
            this.rb_HVACModeChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_HVACModeChanged.TabIndex = 4;
            this.rb_HVACModeChanged.Tag = "HVACMODE_CHANGED";
            this.rb_HVACModeChanged.Text = "HVAC Mode Changed";
            this.rb_HVACModeChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_FanModeChanged
            // 
            this.rb_FanModeChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_FanModeChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_FanModeChanged.Location = new System.Drawing.Point(10, 113);
            this.rb_FanModeChanged.Name = "rb_FanModeChanged";
            this.rb_FanModeChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_FanModeChanged.TabIndex = 5;
            this.rb_FanModeChanged.Tag = "FANMODE_CHANGED";
            this.rb_FanModeChanged.Text = "Fan Mode Changed";
            this.rb_FanModeChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_TemperatureChanged
            // 
            this.rb_TemperatureChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_TemperatureChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_TemperatureChanged.Location = new System.Drawing.Point(10, 3);
            this.rb_TemperatureChanged.Name = "rb_TemperatureChanged";
            this.rb_TemperatureChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_TemperatureChanged.TabIndex = 7;
            this.rb_TemperatureChanged.Tag = "TEMPERATURE_CHANGED";
            this.rb_TemperatureChanged.Text = "Temperature Changed";
            this.rb_TemperatureChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_HeatSetpointChanged
            // 
            this.rb_HeatSetpointChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HeatSetpointChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_HeatSetpointChanged.Location = new System.Drawing.Point(10, 25);
            this.rb_HeatSetpointChanged.Name = "rb_HeatSetpointChanged";
            this.rb_HeatSetpointChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_HeatSetpointChanged.TabIndex = 8;
            this.rb_HeatSetpointChanged.Tag = "HEAT_SETPOINT_CHANGED";
            this.rb_HeatSetpointChanged.Text = "Heat Setpoint Changed";
            this.rb_HeatSetpointChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_CoolSetpointChanged
            // 
            this.rb_CoolSetpointChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_CoolSetpointChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_CoolSetpointChanged.Location = new System.Drawing.Point(10, 47);
            this.rb_CoolSetpointChanged.Name = "rb_CoolSetpointChanged";
            this.rb_CoolSetpointChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_CoolSetpointChanged.TabIndex = 9;
            this.rb_CoolSetpointChanged.Tag = "COOL_SETPOINT_CHANGED";
            this.rb_CoolSetpointChanged.Text = "Cool Setpoint Changed";
            this.rb_CoolSetpointChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_FanStateChanged
            // 
            this.rb_FanStateChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_FanStateChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_FanStateChanged.Location = new System.Drawing.Point(10, 179);
            this.rb_FanStateChanged.Name = "rb_FanStateChanged";
            this.rb_FanStateChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_FanStateChanged.TabIndex = 10;
            this.rb_FanStateChanged.TabStop = true;
            this.rb_FanStateChanged.Tag = "FAN_STATE_CHANGED";
            this.rb_FanStateChanged.Text = "Fan State Changed";
            this.rb_FanStateChanged.UseVisualStyleBackColor = false;
            this.rb_FanStateChanged.Click += new System.EventHandler(this.RB_EventClick);
            //
            // rb_HVAStateChanged
            // 
            this.rb_HVAStateChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HVAStateChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_HVAStateChanged.Location = new System.Drawing.Point(10, 157);
            this.rb_HVAStateChanged.Name = "rb_HVAStateChanged";
            this.rb_HVAStateChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_HVAStateChanged.TabIndex = 11;
            this.rb_HVAStateChanged.Tag = "HVAC_STATE_CHANGED";
            this.rb_HVAStateChanged.Text = "HVAC State Changed";
            this.rb_HVAStateChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_HoldModeChanged
            // 
            this.rb_HoldModeChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HoldModeChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_HoldModeChanged.Location = new System.Drawing.Point(10, 135);
            this.rb_HoldModeChanged.Name = "rb_HoldModeChanged";
            this.rb_HoldModeChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_HoldModeChanged.TabIndex = 12;
            this.rb_HoldModeChanged.Tag = "HOLDMODE_CHANGED";
            this.rb_HoldModeChanged.Text = "Hold Mode Changed";
            this.rb_HoldModeChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_VacationModeChanged
            // 
            this.rb_VacationModeChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_VacationModeChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_VacationModeChanged.Location = new System.Drawing.Point(10, 201);
            this.rb_VacationModeChanged.Name = "rb_VacationModeChanged";
            this.rb_VacationModeChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_VacationModeChanged.TabIndex = 13;
            this.rb_VacationModeChanged.TabStop = true;
            this.rb_VacationModeChanged.Tag = "VACATION_MODE_CHANGED";
            this.rb_VacationModeChanged.Text = "Vacation Mode Changed";
            this.rb_VacationModeChanged.UseVisualStyleBackColor = false;
            this.rb_VacationModeChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_HumidityModeChanged
            // 
            this.rb_HumidityModeChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidityModeChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_HumidityModeChanged.Location = new System.Drawing.Point(10, 245);
            this.rb_HumidityModeChanged.Name = "rb_HumidityModeChanged";
            this.rb_HumidityModeChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_HumidityModeChanged.TabIndex = 14;
            this.rb_HumidityModeChanged.Tag = "HUMIDITY_MODE_CHANGED";
            this.rb_HumidityModeChanged.Text = "Humidity Mode Changed";
            this.rb_HumidityModeChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_DehumidifySetpointChanged
            // 
            this.rb_DehumidifySetpointChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_DehumidifySetpointChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_DehumidifySetpointChanged.Location = new System.Drawing.Point(10, 311);
            this.rb_DehumidifySetpointChanged.Name = "rb_DehumidifySetpointChanged";
            this.rb_DehumidifySetpointChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_DehumidifySetpointChanged.TabIndex = 16;
            this.rb_DehumidifySetpointChanged.Tag = "DEHUMIDIFY_SETPOINT_CHANGED";
            this.rb_DehumidifySetpointChanged.Text = "Dehumidify Setpoint Changed";
            this.rb_DehumidifySetpointChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_HumidifySetpointChanged
            // 
            this.rb_HumidifySetpointChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidifySetpointChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_HumidifySetpointChanged.Location = new System.Drawing.Point(10, 289);
            this.rb_HumidifySetpointChanged.Name = "rb_HumidifySetpointChanged";
            this.rb_HumidifySetpointChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_HumidifySetpointChanged.TabIndex = 15;
            this.rb_HumidifySetpointChanged.Tag = "HUMIDIFY_SETPOINT_CHANGED";
            this.rb_HumidifySetpointChanged.Text = "Humidify Setpoint Changed";
            this.rb_HumidifySetpointChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_OutdoorTemperatureChanged
            // 
            this.rb_OutdoorTemperatureChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_OutdoorTemperatureChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_OutdoorTemperatureChanged.Location = new System.Drawing.Point(10, 333);
            this.rb_OutdoorTemperatureChanged.Name = "rb_OutdoorTemperatureChanged";
            this.rb_OutdoorTemperatureChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_OutdoorTemperatureChanged.TabIndex = 17;
            this.rb_OutdoorTemperatureChanged.Tag = "OUTDOOR_TEMPERATURE_CHANGED";
            this.rb_OutdoorTemperatureChanged.Text = "Outdoor Temperature Changed";
            this.rb_OutdoorTemperatureChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_MessageChanged
            //
            this.rb_MessageChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_MessageChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_MessageChanged.Location = new System.Drawing.Point(10, 355);
            this.rb_MessageChanged.Name = "rb_MessageChanged";
            this.rb_MessageChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_MessageChanged.TabIndex = 18;
            this.rb_MessageChanged.Tag = "MESSAGE_CHANGED";
            this.rb_MessageChanged.Text = "Messages Changed";
            this.rb_MessageChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_HumidityChanged
            // 
            this.rb_HumidityChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidityChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_HumidityChanged.Location = new System.Drawing.Point(10, 223);
            this.rb_HumidityChanged.Name = "rb_HumidityChanged";
            this.rb_HumidityChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_HumidityChanged.TabIndex = 19;
            this.rb_HumidityChanged.Tag = "HUMIDITY_CHANGED";
            this.rb_HumidityChanged.Text = "Humidity Changed";
            this.rb_HumidityChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_PresetChanged
            // 
            this.rb_PresetChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_PresetChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_PresetChanged.Location = new System.Drawing.Point(10, 377);
            this.rb_PresetChanged.Name = "rb_PresetChanged";
            this.rb_PresetChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_PresetChanged.TabIndex = 20;
            this.rb_PresetChanged.Tag = "PRESET_CHANGED";
            this.rb_PresetChanged.Text = "Preset Changed";
            this.rb_PresetChanged.Click += new System.EventHandler(this.RB_EventClick);
            //
            // rb_Single_Setpoint_Changed
            //
            this.rb_Single_Setpoint_Changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_Single_Setpoint_Changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Single_Setpoint_Changed.Location = new System.Drawing.Point(10, 69);
            this.rb_Single_Setpoint_Changed.Name = "rb_Single_Setpoint_Changed";
            this.rb_Single_Setpoint_Changed.Size = new System.Drawing.Size(201, 16);
            this.rb_Single_Setpoint_Changed.TabIndex = 21;
            this.rb_Single_Setpoint_Changed.Tag = "SINGLE_SETPOINT_CHANGED";
            this.rb_Single_Setpoint_Changed.Text = "Single Setpoint Changed";
            this.rb_Single_Setpoint_Changed.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_HumidityStateChanged
            // 
            this.rb_HumidityStateChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidityStateChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_HumidityStateChanged.Location = new System.Drawing.Point(10, 267);
            this.rb_HumidityStateChanged.Name = "rb_HumidityStateChanged";
            this.rb_HumidityStateChanged.Size = new System.Drawing.Size(201, 16);
            this.rb_HumidityStateChanged.TabIndex = 22;
            this.rb_HumidityStateChanged.TabStop = true;
            this.rb_HumidityStateChanged.Tag = "HUMIDITY_STATE_CHANGED";
            this.rb_HumidityStateChanged.Text = "Humidity State Changed";
            this.rb_HumidityStateChanged.UseVisualStyleBackColor = false;
            this.rb_HumidityStateChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rb_HumidityStateChanged);
            this.Controls.Add(this.rb_Single_Setpoint_Changed);
            this.Controls.Add(this.rb_PresetChanged);
            this.Controls.Add(this.rb_HumidityChanged);
            this.Controls.Add(this.rb_MessageChanged);
            this.Controls.Add(this.rb_OutdoorTemperatureChanged);
            this.Controls.Add(this.rb_DehumidifySetpointChanged);
            this.Controls.Add(this.rb_HumidifySetpointChanged);
            this.Controls.Add(this.rb_HumidityModeChanged);
            this.Controls.Add(this.rb_VacationModeChanged);
            this.Controls.Add(this.rb_HoldModeChanged);
            this.Controls.Add(this.rb_HVAStateChanged);
            this.Controls.Add(this.rb_FanStateChanged);
            this.Controls.Add(this.rb_CoolSetpointChanged);
            this.Controls.Add(this.rb_HeatSetpointChanged);
            this.Controls.Add(this.rb_TemperatureChanged);
            this.Controls.Add(this.rb_FanModeChanged);
            this.Controls.Add(this.rb_HVACModeChanged);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(221, 410);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);
        }

        private void RB_EventClick(object sender, EventArgs e) 
        {
            // Determine where the user clicked
            RadioButton rb = sender as RadioButton;
            // The parsed enum value is cast to int and used as an index, so Event values must line
            // up with positions in m_driver.Events. For example, Tag "FANMODE_CHANGED" becomes
            // Event.FANMODE_CHANGED, and its numeric value selects the entry.
            DriverEvent eventItem = m_driver.Events[(int)Enum.Parse(typeof(Event), rb.Tag.ToString())]; 

            // trigger the event, let the atomic control modify it later.
            if (EventItemChanged != null)
            {
                // Listeners get the ID and raw description rather than the DriverEvent object
                // itself.
                EventItemChanged(eventItem.ID, eventItem.RawDescription);
            }
        }
        private void EventsControl_Load(object sender, EventArgs e)
        {
            // Subscribing happens at Load rather than in the constructor, and the immediate call
            // lays out the rows to match the driver before any update arrives.
            m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateEventControlDisplay);
            UpdateEventControlDisplay();
        }
        private void UpdateEventControlDisplay()
        {
            // UpdateDisplay may be raised off the UI thread; BeginInvoke queues this same method
            // on the UI thread without waiting, and the early return keeps control access on the
            // UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateDisplayHandler(UpdateEventControlDisplay));
                return;
            }

            // Paired with ResumeLayout at the end, so all visibility, location and height changes
            // apply as one layout pass.
            SuspendLayout();
            rb_HeatSetpointChanged.Visible = m_driver.CanHeat;
            rb_CoolSetpointChanged.Visible = m_driver.CanCool;
            rb_Single_Setpoint_Changed.Visible = m_driver.HasSingleSetpoint;
            rb_HVACModeChanged.Visible = m_driver.HasHVACModes;
            rb_FanModeChanged.Visible = m_driver.HasFanModes;
            rb_HoldModeChanged.Visible = m_driver.HasHoldModes;
            rb_HVAStateChanged.Visible = m_driver.HasHVACStates;
            rb_FanStateChanged.Visible = m_driver.HasFanStates;
            rb_VacationModeChanged.Visible = m_driver.HasVacationMode;
            rb_HumidityChanged.Visible = m_driver.HasHumidity;
            // Humidity mode and humidity state share one rule: either humidify or dehumidify
            // support makes both rows visible.
            rb_HumidityModeChanged.Visible = m_driver.CanHumidify || m_driver.CanDehumidify;
            rb_HumidityStateChanged.Visible = m_driver.CanHumidify || m_driver.CanDehumidify;
            rb_HumidifySetpointChanged.Visible = m_driver.CanHumidify;
            rb_DehumidifySetpointChanged.Visible = m_driver.CanDehumidify;
            rb_OutdoorTemperatureChanged.Visible = m_driver.HasOutdoorTemperature;
            rb_PresetChanged.Visible = m_driver.CanPresetSchedule;

            // Now reset the display
            int topMargin = 3;   // start 3 from the top
            int newHeight = 10;      // That plus a 10 points on the bottom
            // The order of these blocks sets the on-screen order and overrides the designer
            // Locations. Each visible row takes a 22-pixel step: a 16-pixel button plus a 6-pixel
            // gap. Temperature and Message visibility is not set here; those two rows are always
            // laid out. Rows are tested against the driver, since Visible reads false while the
            // parent is hidden.
            if (true)
            {
                // Temperature is always the first row at y = 3, so the next visible row lands at y
                // = 25.
                rb_TemperatureChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.CanHeat)
            {
                rb_HeatSetpointChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.CanCool)
            {
                rb_CoolSetpointChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            // Each block advances topMargin and newHeight together. For example, if the driver can
            // heat but not cool, Heat Setpoint sits at 25 and Single Setpoint, if present, at 47.
            if (m_driver.HasSingleSetpoint)
            {
                rb_Single_Setpoint_Changed.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.HasHVACModes)
            {
                rb_HVACModeChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.HasFanModes)
            {
                rb_FanModeChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.HasHoldModes)
            {
                rb_HoldModeChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.HasHVACStates)
            {
                rb_HVAStateChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.HasFanStates)
            {
                rb_FanStateChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.HasVacationMode)
            {
                rb_VacationModeChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.HasHumidity)
            {
                rb_HumidityChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            // This condition repeats in the next block so that Humidity Mode and Humidity State
            // each get their own row, in that order.
            if (m_driver.CanHumidify || m_driver.CanDehumidify)
            {
                rb_HumidityModeChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.CanHumidify || m_driver.CanDehumidify)
            {
                rb_HumidityStateChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.CanHumidify)
            {
                rb_HumidifySetpointChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.CanDehumidify)
            {
                rb_DehumidifySetpointChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            if (m_driver.HasOutdoorTemperature)
            {
                rb_OutdoorTemperatureChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            // Message is always placed, directly after Outdoor Temperature if that row is shown,
            // otherwise after the last row shown above it.
            if (true)
            {
                rb_MessageChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }
            // Preset is the last row, so it takes whatever position is left after Message.
            if (m_driver.CanPresetSchedule)
            {
                rb_PresetChanged.Location = new Point(10, topMargin);
                topMargin += 22;
                newHeight += 22;
            }

            // With only Temperature and Message shown, the height is 10 + 2*22 = 54; with all 18
            // rows shown, it is 10 + 18*22 = 406, which is under 412.
            if (newHeight < 412)
                Height = newHeight;
            // Ends the SuspendLayout block begun above and lets the new positions and height take
            // effect together.
            ResumeLayout();
        }
    }
}
