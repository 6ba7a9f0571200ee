/*
 * Shows the amplifier's input-lock check box and its two firmware versions in read-only boxes. On
 * Load it subscribes to the driver's OnPropertyChanged, blanks the firmware values and sends
 * QueryAllOutputStatus. Driver notifications then refresh the controls, moved onto the UI thread
 * when needed. Ticking or clearing the box sends SET_INPUT_LOCK_STATE only after Load has finished
 * and only when the change does not come from the driver. Dispose removes the subscription.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common.Driver;


namespace amp16_ip_quasario
{
    public delegate void EventHandlerProperty(Property prop, object val);

    public class PropertiesControl : UserControl
    {
        /// <summary>
        /// Null when the parameterless constructor is used; PropertiesLoad dereferences it, so the
        /// control works at run time only when built with a Driver.
        /// </summary>
        private readonly Driver m_driver; // The Driver class instance

        private System.Windows.Forms.CheckBox InputsLocked_checkBox;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label ZigbeeFirmware_label;
        private System.Windows.Forms.Label DeviceFirmware_label;
        private System.Windows.Forms.TextBox ZigbeeFirmware_textbox;
        private System.Windows.Forms.TextBox DeviceFirmware_textbox;

        /// <summary>
        /// False until PropertiesLoad finishes; it blocks the check box handler, so setting Checked
        /// during load sends no command.
        /// </summary>
        private bool m_EverythingInitialized;

        // Constructor
        public PropertiesControl()
        {
            m_driver = null;
            InitializeComponent();
        }

        public PropertiesControl(Driver driver)
        {
            m_driver = driver;
            InitializeComponent();
        }

        // Page initialization
        private void PropertiesLoad(object sender, EventArgs e)
        {
            // Subscribes before the query is sent, so notifications raised from then on reach this
            // control.
            m_driver.OnPropertyChanged += OnPropertyChanged;

            InputsLocked_checkBox.Checked = m_driver.InputsAreLocked;
            // Leaves the versions blank until the driver reports fresh values.
            m_driver.DeviceFirmwareVersion = "";
            m_driver.ZigbeeFirmwareVersion = "";
            DeviceFirmware_textbox.Text = "";
            ZigbeeFirmware_textbox.Text = "";
            m_driver.QueryAllOutputStatus();

            m_EverythingInitialized = true;
        }

        // Dispose method, standard for a UserControl class
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Skips unsubscribing when the control was built without a driver.
                if( m_driver != null )
                    m_driver.OnPropertyChanged -= OnPropertyChanged;
                if( components != null )
                    components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            this.InputsLocked_checkBox = new System.Windows.Forms.CheckBox();
            this.ZigbeeFirmware_label = new System.Windows.Forms.Label();
            this.DeviceFirmware_label = new System.Windows.Forms.Label();
            this.ZigbeeFirmware_textbox = new System.Windows.Forms.TextBox();
            this.DeviceFirmware_textbox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // InputsLocked_checkBox
            // 
            this.InputsLocked_checkBox.Location = new System.Drawing.Point(16, 24);
            this.InputsLocked_checkBox.Name = "InputsLocked_checkBox";
            this.InputsLocked_checkBox.Size = new System.Drawing.Size(176, 24);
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
            this.ZigbeeFirmware_textbox.Location = new System.Drawing.Point(136, 80);
            this.ZigbeeFirmware_textbox.Name = "ZigbeeFirmware_textbox";
            this.ZigbeeFirmware_textbox.ReadOnly = true;
            this.ZigbeeFirmware_textbox.TabIndex = 6;
            this.ZigbeeFirmware_textbox.Text = "--";
            // 
            // DeviceFirmware_textbox
            // 
            this.DeviceFirmware_textbox.Location = new System.Drawing.Point(16, 80);
            this.DeviceFirmware_textbox.Name = "DeviceFirmware_textbox";
            this.DeviceFirmware_textbox.ReadOnly = true;
            this.DeviceFirmware_textbox.TabIndex = 5;
            this.DeviceFirmware_textbox.Text = "--";
            // 
            // PropertiesControl
            // 
            this.Controls.Add(this.ZigbeeFirmware_label);
            this.Controls.Add(this.DeviceFirmware_label);
            this.Controls.Add(this.ZigbeeFirmware_textbox);
            this.Controls.Add(this.DeviceFirmware_textbox);
            this.Controls.Add(this.InputsLocked_checkBox);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(272, 120);
            this.Load += new System.EventHandler(this.PropertiesLoad);
            this.ResumeLayout(false);

        }
        #endregion

        // Sets the inputs locked state
        private void InputsLocked_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs only after load, and outside the flag toggles made in OnPropertyChanged.
            if( m_EverythingInitialized )
            {
                if (!m_driver.UpdatingFromDriver)
                {
                    DriverCommand command = new DriverCommand("SET_INPUT_LOCK_STATE");
                    // Checked.ToString() sends "True" or "False".
                    command.AddStaticParameter("STATE", "BOOL", InputsLocked_checkBox.Checked.ToString());

                    m_driver.DataToDriver(command.Data);
                }
            }
        }

        private void OnPropertyChanged(Property prop, object val)
        {
            if (this.InvokeRequired)
            {
                // Queues this same method, with the same arguments, onto the control's UI thread
                // and returns at once.
                this.BeginInvoke( new EventHandlerProperty(OnPropertyChanged), new object[] { prop, val });
            }
            else
            {
                if (prop == Property.input_locked_state)
                {
                    // Suppress the change handler so the driver's own state is not sent back.
                    bool wasInitialized = m_EverythingInitialized;
                    m_EverythingInitialized = false;
                    // Reads the state from the driver rather than from val.
                    InputsLocked_checkBox.Checked = m_driver.InputsAreLocked;
                    m_EverythingInitialized = wasInitialized;
                    InputsLocked_checkBox.Invalidate();
                }

                // Both firmware boxes refresh on every notification, whichever property it names.
                DeviceFirmware_textbox.Text = m_driver.DeviceFirmwareVersion;
                ZigbeeFirmware_textbox.Text = m_driver.ZigbeeFirmwareVersion;

                this.Invalidate();
            }
        }
        
    }
}
