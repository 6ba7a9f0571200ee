// The communication agent's Local Devices tab: the list of the controller's own intercom stations
// with their room and call state.
using System;
using System.Windows.Forms;

namespace garrino
{
    public class LocalDevicesControl : UserControl
    {
        /// <summary>
        /// Guards the event subscription so that repeated Init calls do not attach the handler more
        /// than once.
        /// </summary>
        private bool initialized = false;

        private System.ComponentModel.IContainer components = null;
        private ListView lstvw_devices;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;

        public Agent CommunicationAgent { get; set; }

        public LocalDevicesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first call records the agent and subscribes to device changes. Every call reloads
        /// the stations from the agent.
        /// </summary>
        public void Init(Agent agent)
        {
            if (!initialized)
            {
                CommunicationAgent = agent;
                CommunicationAgent.OnDeviceChanged += OnDeviceChanged;
                initialized = true;
            }

            build_device_list();
        }

        public void build_device_list()
        {
            lstvw_devices.Items.Clear();

            foreach (IntercomDevice device in CommunicationAgent.AgentDevices)
            {
                ListViewItem lvi = new ListViewItem(new string[] { device.Name, device.Room, device.StateText });
                lvi.Tag = device.ID;
                lstvw_devices.Items.Add(lvi);
            }
        }

        private void OnDeviceChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeviceChanged(OnDeviceChanged));
                return;
            }

            build_device_list();
        }

        protected override void Dispose(bool disposing)
        {
            if (CommunicationAgent != null)
            {
                CommunicationAgent.OnDeviceChanged -= OnDeviceChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lstvw_devices = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            //
            // lstvw_devices
            //
            this.lstvw_devices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstvw_devices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvw_devices.FullRowSelect = true;
            this.lstvw_devices.HideSelection = false;
            this.lstvw_devices.Name = "lstvw_devices";
            this.lstvw_devices.TabIndex = 0;
            this.lstvw_devices.UseCompatibleStateImageBehavior = false;
            this.lstvw_devices.View = System.Windows.Forms.View.Details;
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Local Devices";
            this.columnHeader1.Width = 200;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "Location";
            this.columnHeader2.Width = 150;
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "State";
            this.columnHeader3.Width = 150;
            //
            // LocalDevicesControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstvw_devices);
            this.Name = "LocalDevicesControl";
            this.Size = new System.Drawing.Size(567, 308);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
