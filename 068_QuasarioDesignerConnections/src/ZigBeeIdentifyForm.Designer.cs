using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Client.Settings;
using Quasario.Telemetry;

namespace Quasario.Designer.Connections
{
	public class ZigBeeIdentifyForm : Quasario.Client.Settings.SizeManagedForm
	{
        private System.ComponentModel.IContainer components;
        private ZigBeeBindingPanel m_panel;
        private System.Windows.Forms.TextBox m_addressBox;
        private System.Windows.Forms.Button m_prevButton;
        private System.Windows.Forms.Button m_nextButton;
        private System.Windows.Forms.Button m_closeButton;
        private System.Windows.Forms.Button m_disconnectButton;
        private System.Windows.Forms.Timer m_identifyPingTimer;

        private NetworkBinding m_binding = null;
        private Device m_previousDevice = null;

        private bool m_warnedAboutZigBeeMeshNotCreated = false;

        private ZigbeeComboBoxItem m_oldItem;

        private List<ZServer> m_warnedAboutDownMeshList = new List<ZServer>();

        //Colors
        private System.Drawing.Color BlueEnabled = System.Drawing.ColorTranslator.FromHtml("#4A90E2");
        private System.Drawing.Color BlueDisabled = System.Drawing.ColorTranslator.FromHtml("#9DC0E9");
        private System.Drawing.Color GreyDisabled = System.Drawing.ColorTranslator.FromHtml("#9D");
        private ComboBox m_zserverComboBox;
        private bool m_zigBeeMeshCreated = false;
        private GroupBox m_identificationBox;
        private GroupBox m_meshSelectionBox;
        private Label m_meshSelectionLabel;
        private Label m_identificationLabel;
        private Label m_instructionsLabel;
        private Label m_addressLabel;
        private Label m_meshChangeNotice;
        private LinkLabel m_limitLabel;
        private Label m_alreadyIdentifiedLabel;
        private Timer m_alreadyIdentifiedTimer = new Timer();

        public ZigBeeIdentifyForm(ZigBeeBindingPanel panel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_panel = panel;

            C4System.Instance.NetworkBindingChanged  += new NetworkBindingChangedEventHandler(OnNetworkBindingChanged);
            C4System.Instance.DeviceAlreadyIdentified += new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified);
        }

        private void OnDeviceAlreadyIdentified(int deviceId)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified), new object[] { deviceId });
                return;
            }

            var bindings = C4System.Instance.BindingManager.GetNetworkBindingsByDevice(deviceId);

            NetworkBinding existingBinding = null;
            foreach(NetworkBinding binding in bindings)
            {
                if (binding.AddressType == AddressType.ZigBee)
                {
                    existingBinding = binding;
                }
            }

            if (existingBinding != null)
            {
                m_alreadyIdentifiedLabel.Text = $"The Device is already identified in this project as {existingBinding.Device.Parent.DisplayItem.Name}->{existingBinding.Device.DisplayItem.Name}.";
                m_alreadyIdentifiedLabel.Visible = true;

                m_alreadyIdentifiedTimer.Interval = 5000;
                m_alreadyIdentifiedTimer.Start();
                m_alreadyIdentifiedTimer.Tick += ((sender, e) => {
                    m_alreadyIdentifiedTimer.Stop();
                    m_alreadyIdentifiedLabel.Hide();
                    Update();
                    });
            }
            
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
            {
                C4System.Instance.NetworkBindingChanged -= new NetworkBindingChangedEventHandler(OnNetworkBindingChanged);
                C4System.Instance.DeviceAlreadyIdentified -= new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified);

				if (components != null) 
				{
					components.Dispose();
				}
            }
			base.Dispose( disposing );
		}
 
		#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_addressBox = new System.Windows.Forms.TextBox();
            this.m_prevButton = new System.Windows.Forms.Button();
            this.m_nextButton = new System.Windows.Forms.Button();
            this.m_closeButton = new System.Windows.Forms.Button();
            this.m_disconnectButton = new System.Windows.Forms.Button();
            this.m_identifyPingTimer = new System.Windows.Forms.Timer(this.components);
            this.m_zserverComboBox = new System.Windows.Forms.ComboBox();
            this.m_identificationBox = new System.Windows.Forms.GroupBox();
            this.m_instructionsLabel = new System.Windows.Forms.Label();
            this.m_addressLabel = new System.Windows.Forms.Label();
            this.m_identificationLabel = new System.Windows.Forms.Label();
            this.m_meshSelectionBox = new System.Windows.Forms.GroupBox();
            this.m_limitLabel = new System.Windows.Forms.LinkLabel();
            this.m_meshChangeNotice = new System.Windows.Forms.Label();
            this.m_meshSelectionLabel = new System.Windows.Forms.Label();
            this.m_alreadyIdentifiedLabel = new System.Windows.Forms.Label();
            this.m_identificationBox.SuspendLayout();
            this.m_meshSelectionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_addressBox
            // 
            this.m_addressBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_addressBox.Location = new System.Drawing.Point(314, 404);
            this.m_addressBox.Name = "m_addressBox";
            this.m_addressBox.Size = new System.Drawing.Size(183, 20);
            this.m_addressBox.TabIndex = 0;
            this.m_addressBox.Text = " ";
            this.m_addressBox.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_addressBox.Validated += new System.EventHandler(this.OnValidating);
            // 
            // m_prevButton
            // 
            this.m_prevButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_prevButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_prevButton.Location = new System.Drawing.Point(254, 490);
            this.m_prevButton.Name = "m_prevButton";
            this.m_prevButton.Size = new System.Drawing.Size(80, 23);
            this.m_prevButton.TabIndex = 2;
            this.m_prevButton.Text = "< Previous";
            this.m_prevButton.Click += new System.EventHandler(this.OnClickPrevious);
            // 
            // m_nextButton
            // 
            this.m_nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_nextButton.Location = new System.Drawing.Point(340, 490);
            this.m_nextButton.Name = "m_nextButton";
            this.m_nextButton.Size = new System.Drawing.Size(80, 23);
            this.m_nextButton.TabIndex = 3;
            this.m_nextButton.Text = "Next >";
            this.m_nextButton.Click += new System.EventHandler(this.OnClickNext);
            // 
            // m_closeButton
            // 
            this.m_closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_closeButton.Location = new System.Drawing.Point(426, 490);
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.Size = new System.Drawing.Size(75, 23);
            this.m_closeButton.TabIndex = 4;
            this.m_closeButton.Text = "Close";
            // 
            // m_disconnectButton
            // 
            this.m_disconnectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_disconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_disconnectButton.Location = new System.Drawing.Point(424, 429);
            this.m_disconnectButton.Name = "m_disconnectButton";
            this.m_disconnectButton.Size = new System.Drawing.Size(75, 23);
            this.m_disconnectButton.TabIndex = 1;
            this.m_disconnectButton.Text = "Disconnect";
            this.m_disconnectButton.Click += new System.EventHandler(this.OnClickDisconnect);
            // 
            // m_identifyPingTimer
            // 
            this.m_identifyPingTimer.Enabled = true;
            this.m_identifyPingTimer.Interval = 4 * 60 * 1000;
            this.m_identifyPingTimer.Tick += new System.EventHandler(this.m_identifyPingTimer_Tick);
            // 
            // m_zserverComboBox
            // 
            this.m_zserverComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_zserverComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_zserverComboBox.FormattingEnabled = true;
            this.m_zserverComboBox.Location = new System.Drawing.Point(26, 53);
            this.m_zserverComboBox.Name = "m_zserverComboBox";
            this.m_zserverComboBox.Size = new System.Drawing.Size(457, 21);
            this.m_zserverComboBox.TabIndex = 0;
            this.m_zserverComboBox.SelectedIndexChanged += new System.EventHandler(this.m_zserverComboBox_SelectedIndexChanged);
            // 
            // m_identificationBox
            // 
            this.m_identificationBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_identificationBox.Controls.Add(this.m_instructionsLabel);
            this.m_identificationBox.Controls.Add(this.m_addressLabel);
            this.m_identificationBox.Controls.Add(this.m_identificationLabel);
            this.m_identificationBox.Location = new System.Drawing.Point(6, 123);
            this.m_identificationBox.Name = "m_identificationBox";
            this.m_identificationBox.Size = new System.Drawing.Size(512, 340);
            this.m_identificationBox.TabIndex = 1;
            this.m_identificationBox.TabStop = false;
            // 
            // m_instructionsLabel
            // 
            this.m_instructionsLabel.AutoSize = true;
            this.m_instructionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_instructionsLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_instructionsLabel.Location = new System.Drawing.Point(309, 84);
            this.m_instructionsLabel.Name = "m_instructionsLabel";
            this.m_instructionsLabel.Size = new System.Drawing.Size(72, 13);
            this.m_instructionsLabel.TabIndex = 15;
            this.m_instructionsLabel.Text = "To Identify:";
            // 
            // m_addressLabel
            // 
            this.m_addressLabel.AutoSize = true;
            this.m_addressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_addressLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_addressLabel.Location = new System.Drawing.Point(309, 264);
            this.m_addressLabel.Name = "m_addressLabel";
            this.m_addressLabel.Size = new System.Drawing.Size(56, 13);
            this.m_addressLabel.TabIndex = 14;
            this.m_addressLabel.Text = "Address:";
            // 
            // m_identificationLabel
            // 
            this.m_identificationLabel.AutoSize = true;
            this.m_identificationLabel.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_identificationLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_identificationLabel.Location = new System.Drawing.Point(6, 14);
            this.m_identificationLabel.Name = "m_identificationLabel";
            this.m_identificationLabel.Size = new System.Drawing.Size(157, 16);
            this.m_identificationLabel.TabIndex = 12;
            this.m_identificationLabel.Text = "2 - Identify your Device:";
            // 
            // m_meshSelectionBox
            // 
            this.m_meshSelectionBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_meshSelectionBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_meshSelectionBox.Controls.Add(this.m_limitLabel);
            this.m_meshSelectionBox.Controls.Add(this.m_meshChangeNotice);
            this.m_meshSelectionBox.Controls.Add(this.m_meshSelectionLabel);
            this.m_meshSelectionBox.Controls.Add(this.m_zserverComboBox);
            this.m_meshSelectionBox.Location = new System.Drawing.Point(6, 6);
            this.m_meshSelectionBox.Name = "m_meshSelectionBox";
            this.m_meshSelectionBox.Size = new System.Drawing.Size(512, 111);
            this.m_meshSelectionBox.TabIndex = 0;
            this.m_meshSelectionBox.TabStop = false;
            // 
            // m_limitLabel
            // 
            this.m_limitLabel.AutoSize = true;
            this.m_limitLabel.LinkArea = new System.Windows.Forms.LinkArea(38, 67);
            this.m_limitLabel.Location = new System.Drawing.Point(26, 34);
            this.m_limitLabel.Name = "m_limitLabel";
            this.m_limitLabel.Size = new System.Drawing.Size(348, 17);
            this.m_limitLabel.TabIndex = 13;
            this.m_limitLabel.TabStop = true;
            this.m_limitLabel.Text = "Recommended mesh limit is 70 devices. View Zigbee best practices.";
            this.m_limitLabel.UseCompatibleTextRendering = true;
            this.m_limitLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // m_meshChangeNotice
            // 
            this.m_meshChangeNotice.AutoSize = true;
            this.m_meshChangeNotice.Location = new System.Drawing.Point(26, 82);
            this.m_meshChangeNotice.Name = "m_meshChangeNotice";
            this.m_meshChangeNotice.Size = new System.Drawing.Size(416, 13);
            this.m_meshChangeNotice.TabIndex = 12;
            this.m_meshChangeNotice.Text = "To change mesh selection, disconnect the device below before choosing a new mesh.";
            // 
            // m_meshSelectionLabel
            // 
            this.m_meshSelectionLabel.AutoSize = true;
            this.m_meshSelectionLabel.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_meshSelectionLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.m_meshSelectionLabel.Location = new System.Drawing.Point(6, 14);
            this.m_meshSelectionLabel.Name = "m_meshSelectionLabel";
            this.m_meshSelectionLabel.Size = new System.Drawing.Size(175, 16);
            this.m_meshSelectionLabel.TabIndex = 11;
            this.m_meshSelectionLabel.Text = "1 - Zigbee Mesh Selection:";
            // 
            // m_alreadyIdentifiedLabel
            // 
            this.m_alreadyIdentifiedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_alreadyIdentifiedLabel.ForeColor = System.Drawing.Color.Red;
            this.m_alreadyIdentifiedLabel.Location = new System.Drawing.Point(6, 467);
            this.m_alreadyIdentifiedLabel.Name = "m_alreadyIdentifiedLabel";
            this.m_alreadyIdentifiedLabel.Size = new System.Drawing.Size(512, 17);
            this.m_alreadyIdentifiedLabel.TabIndex = 5;
            this.m_alreadyIdentifiedLabel.Text = "Device is already identified";
            this.m_alreadyIdentifiedLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_alreadyIdentifiedLabel.Visible = false;
            // 
            // ZigBeeIdentifyForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_closeButton;
            this.ClientSize = new System.Drawing.Size(524, 525);
            this.Controls.Add(this.m_addressBox);
            this.Controls.Add(this.m_disconnectButton);
            this.Controls.Add(this.m_alreadyIdentifiedLabel);
            this.Controls.Add(this.m_identificationBox);
            this.Controls.Add(this.m_meshSelectionBox);
            this.Controls.Add(this.m_closeButton);
            this.Controls.Add(this.m_nextButton);
            this.Controls.Add(this.m_prevButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZigBeeIdentifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zigbee Identify Device";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_identificationBox.ResumeLayout(false);
            this.m_identificationBox.PerformLayout();
            this.m_meshSelectionBox.ResumeLayout(false);
            this.m_meshSelectionBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private void SetControlsState()
        {
            SetMeshSelectionControlState();

            SetIdentificationControlsState();
        }

        private void SetMeshSelectionControlState()
        {
            m_meshSelectionLabel.Enabled = m_binding == null || String.IsNullOrEmpty(m_binding.Address);
            m_zserverComboBox.Enabled = m_binding == null || String.IsNullOrEmpty(m_binding.Address);
            m_meshChangeNotice.Visible = m_binding != null && !String.IsNullOrEmpty(m_binding.Address);

            SetDeviceCountThresholdWarning();
        }

        private void SetDeviceCountThresholdWarning()
        {
            var item = m_zserverComboBox.SelectedItem as ZigbeeComboBoxItem;

            if(item != null && item.Device != null && item.NodeCount > 70)
            {
                m_limitLabel.ForeColor = Color.Red;
                return;
            }

            m_limitLabel.ForeColor = SystemColors.ControlText;
        }

        private void UpdateZserverCombobox(ZServer zServer, ZServerInfo zServerInfo)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new ZServerChangedHandler(UpdateZserverCombobox), new object[] {zServer, zServerInfo});
                return;
            }

            PopulateZserverComboBox();
        }

        private void PopulateZserverComboBox()
        {   // After all of the Zservers have been created, add them to the combo box
            lock (new object())
            {
                ZigbeeComboBoxItem selectedItem = m_zserverComboBox.SelectedItem as ZigbeeComboBoxItem;

                List<ZServer> zServers = C4System.Instance.ZigBeeManager.ZServers;

                m_zserverComboBox.BeginUpdate();
                m_zserverComboBox.Items.Clear();

                m_zserverComboBox.Items.Add(new ZigbeeComboBoxItem());

                foreach (ZServer zServer in zServers)
                {
                    if (zServer.Device != null)
                    {
                        IZServerDriver iZServerDriver = zServer.Device.Driver as IZServerDriver;
                        if (iZServerDriver != null && iZServerDriver.ZServerEnabled && ZserversMeshUp(zServer))
                        {
                            m_zigBeeMeshCreated = true;
                            m_zserverComboBox.Items.Add(new ZigbeeComboBoxItem(zServer.Device));
                        }
                    }
                }

                if (selectedItem != null)
                {
                    m_zserverComboBox.SelectedItem = selectedItem;
                }
                else
                {
                    m_zserverComboBox.SelectedIndex = m_zserverComboBox.Items.Count == 2 ? 1 : 0;
                }

                m_zserverComboBox.EndUpdate();
                m_zserverComboBox.Refresh();
            }

        }

        private void SetIdentificationControlsState()
        {
            var selectedItem = m_zserverComboBox.SelectedItem as ZigbeeComboBoxItem;
            var enabled = selectedItem != null && selectedItem.Device != null;

            m_identificationLabel.ForeColor = enabled ? BlueEnabled : BlueDisabled;
            m_instructionsLabel.ForeColor = enabled ? BlueEnabled : BlueDisabled;

            foreach(Control c in m_identificationBox.Controls)
            {
                if(c.GetType() == typeof(IdentifyControl))
                {
                    c.Enabled = enabled;
                }
            }

            m_addressLabel.ForeColor = enabled ? BlueEnabled : BlueDisabled;
            m_addressBox.ReadOnly = !enabled;

            m_disconnectButton.Visible = m_binding != null && !String.IsNullOrEmpty(m_binding.Address);
        }


        private void OnLoad(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            
            //Initialize and build out the combobox for zservers
            PopulateZserverComboBox();
            
			SetCurrentBinding();

            Cursor = Cursors.Default;
        }

        private void OnNetworkBindingChanged(NetworkBinding binding)
        {   
            if (InvokeRequired)
            {
                BeginInvoke(new NetworkBindingChangedEventHandler(OnNetworkBindingChanged), new object[] { binding });
                return;
            }

            if ( m_binding == null )
            {
                return;
            }
        

            if (m_binding.DeviceID == binding.DeviceID && m_binding.BindingId == binding.BindingId)
            {
                ZigbeeComboBoxItem selectedItem = m_zserverComboBox.SelectedItem as ZigbeeComboBoxItem;
                if (selectedItem != null && selectedItem.Device != null)
                {
                    selectedItem.NodeCount++;
                }

                Collector.RecordEvent("zigbee_identification_device_identified");

                m_binding = binding;
                m_addressBox.Text = m_binding.Address;
            }

            SetControlsState();
            
        }

        private bool ZserversMeshUp(ZServer zserver)
        {
            if (zserver == null) return false;
            if (zserver.MeshInfo == null)
                C4System.Instance.ZigBeeManager.GetMeshInfoForZserver(zserver);

            DateTime latelyish = DateTime.Now.AddSeconds(2);
            if (C4System.Instance.IsRemoteController)
                latelyish = DateTime.Now.AddSeconds(6);

            while (zserver.MeshInfo == null && DateTime.Now < latelyish)
            {
                System.Threading.Thread.Sleep(100);
            }

            ZigBeeMeshInfo newestMeshInfo = zserver != null ? zserver.MeshInfo : null;
            if(newestMeshInfo != null && newestMeshInfo.Status == 1)
                return true;

            return false;
        }

        private void SetCurrentBinding()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        
            try // Added try-catch as we get an ObjectDisposed exception if form manually closed while opening
            {
                ListViewAPI.SetRedraw(m_identificationBox, false);
            }
            catch(ObjectDisposedException)
            {
                Cursor.Current = Cursors.Default;
                return;
            }

            // Added try-catch as we get an ObjectDisposed exception if form manually closed while opening
            try
            {
                m_binding = m_panel.SelectedBinding;
            }
            catch (ObjectDisposedException)
            {
                return;
            }

            if (m_binding != null)
            {
                if (!m_warnedAboutZigBeeMeshNotCreated && !m_zigBeeMeshCreated && m_binding.AddressType == AddressType.ZigBee)
                {
                    MessageBox.Show( this, "The Zigbee network has not been created.\n\nYou can not identify Zigbee devices.", "Zigbee network is unavailable", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_warnedAboutZigBeeMeshNotCreated = true;
                    Close();
                }

                m_nextButton.Enabled = m_panel.NextAvailable();
                m_prevButton.Enabled = m_panel.PreviousAvailable();

                if (m_nextButton.Enabled)
                {
                    AcceptButton = m_nextButton;
                }
                else
                {
                    AcceptButton = m_closeButton;
                }

                // id control

                Device binder = m_binding.Device as Device;
                m_addressBox.Text = m_binding.Address;
                if (binder != null)
                {
                    this.Text = $"Identify: {m_binding.Device.ToString()}";
                    m_addressBox.Focus();

                    // remote identify controls
                    if (m_identificationBox.Controls.Count > 0)
                    {
                        foreach (Control identifyControl in m_identificationBox.Controls)
                        {
                            if (identifyControl.GetType() == typeof(IdentifyControl))
                            {
                                m_identificationBox.Controls.Remove(identifyControl);
                                identifyControl.Dispose();
                            }
                        }
                    }

                    Control ctrl = null;
                    ProxyDevice proxy = binder as ProxyDevice;
                    if (proxy != null && proxy.ProtocolDevice != null)
                    {
                      if (proxy.ProtocolDevice.HasIdentifyControl)
                        ctrl = proxy.ProtocolDevice.IdentifyControl;
                    }

                    if (ctrl == null)
                        ctrl = binder.IdentifyControl;

                    if (ctrl != null)
                    {
                        m_identificationBox.Controls.Add(ctrl);
                    }

                    if (m_binding.AddressType != AddressType.ZigBee)
                    {
                        m_zserverComboBox.Items.Clear();
                        m_zserverComboBox.Enabled = false;
                        m_zserverComboBox_SelectedIndexChanged(null, null);
                    }

                    C4System.Instance.BindingManager.IdentifyDevice(binder, m_binding.BindingId);
                }
            }

            try
            {
                ListViewAPI.SetRedraw(m_identificationBox, true);
                m_identificationBox.Refresh();
            }
            catch (ObjectDisposedException)
            {
            }

            SetControlsState();
            
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

		private void OnClickPrevious(object sender, EventArgs e)
		{
            if (m_binding != null)
            {
                m_previousDevice = m_binding.Device as Device;
            }
            m_panel.AdvancePrevious();
            SetCurrentBinding();
		}

		private void OnClickNext(object sender, EventArgs e)
		{
            if (m_binding != null)
            {
                m_previousDevice = m_binding.Device as Device;
            }
			m_panel.AdvanceNext();
			SetCurrentBinding();
		}

        private void SaveBindingInfo()
        {
            if (m_binding != null )
            {
                if ((m_addressBox.Text.Length > 0) && (m_addressBox.Text != m_binding.Address) )
                {
                    if (m_binding.AddressType == AddressType.ZigBee)
                    {
                        C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, m_binding.AddressType, m_addressBox.Text);
                    }

                }
            }
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            if (m_addressBox.Text.Length == 0)
            {
                if (m_binding != null)
                {
                    Device binder = m_binding.Device as Device;
                    if (binder != null)
                    {
                        // We lost the address, so disable ZServer + ZAP if we are talking to this controller (remote controllers will not be online and not an issue)
                        if (binder.Driver.IsController)
                        {
                            if (binder.Driver.IsController)
                            {
                                C4System.Instance.Controller.DisableZserverAndZap(binder);
                            }
                        }
                    }

                    // don't delete the binding if we are re-identifying the same device
                    if ((m_previousDevice == null) || (binder == null) || (m_previousDevice.ID != binder.ID))
                    {
                        C4System.Instance.BindingManager.RemoveNetworkBinding(m_binding.DeviceID, m_binding.BindingId);
                    }

                    C4System.Instance.BindingManager.IdentifyDevice(m_binding.Device, m_binding.BindingId);
                }
            }
        }

        private void OnValidating(object sender, EventArgs e)
        {
            SaveBindingInfo();
        }


        private void OnClickDisconnect(object sender, EventArgs e)
        {
            ZigbeeComboBoxItem selectedItem = m_zserverComboBox.SelectedItem as ZigbeeComboBoxItem;
            if (selectedItem != null && selectedItem.Device != null)
            {
                selectedItem.NodeCount--;
            }

            Device device = m_previousDevice;
            m_previousDevice = null;
            m_addressBox.Text = "";
            m_previousDevice = device;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            var selectedItem = m_zserverComboBox.SelectedItem as ZigbeeComboBoxItem;

            if (selectedItem != null && selectedItem.Device == null)
            {
                if (m_binding?.Device != null)
                {
                    C4System.Instance.BindingManager.CancelIdentify(m_binding.DeviceID, m_binding.Device.DeviceType, m_binding.AddressType);
                }
            }
            else
            {
                if (selectedItem != null && selectedItem.Device != null)
                {
                    C4System.Instance.BindingManager.AllowZigBeeJoin(selectedItem.Device.ID, 0);
                }
            }

            if (m_identifyPingTimer != null)
            {
                m_identifyPingTimer.Enabled = false;
            }
           
        }

        private void m_identifyPingTimer_Tick(object sender, EventArgs e)
        {

            var selectedItem = m_zserverComboBox.SelectedItem as ZigbeeComboBoxItem;
            if (selectedItem != null && selectedItem.Device != null)
            {
                C4System.Instance.BindingManager.AllowZigBeeJoin(selectedItem.Device.ID);
            }

            SetControlsState();
        }

        private void m_zserverComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Dont allow network join because the zserver might be stopped
            m_identifyPingTimer.Stop();

            var selectedItem = m_zserverComboBox.SelectedItem as ZigbeeComboBoxItem;

            //Turn off identifier on last selected.  Don't want multiple pairing going on
            if (m_oldItem != null && m_oldItem.Device != null)
            {
                C4System.Instance.BindingManager.AllowZigBeeJoin(m_oldItem.Device.ID, 0);
            }
            

            if (selectedItem != null && selectedItem.Device != null)
            {
                //Get the zserver instance tied to the device that got selected
                var zserver = C4System.Instance.ZigBeeManager.FindZServer(selectedItem.Device.ID);

                if (zserver != null)
                {
                    if (!ZserversMeshUp(zserver))
                    {
                        if (!m_warnedAboutZigBeeMeshNotCreated && !m_warnedAboutDownMeshList.Contains(zserver))
                        {
                            MessageBox.Show(this, "This Zigbee network (" + selectedItem.Device.DisplayItem.Name + ") has been created but is not running.\n\nYou can not identify Zigbee devices through this Zigbee network.\n\nMake sure the Zigbee Server (zserver) and Zigbee Access Point (ZAP) are running.", "Zigbee network is unavailable", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            m_warnedAboutDownMeshList.Add(zserver);
                            Close();
                        }
                    }
                    else
                    {
                        //Network is selected
                        C4System.Instance.BindingManager.AllowZigBeeJoin(zserver.Device.ID);

                        m_identifyPingTimer.Start();

                        m_oldItem = selectedItem;
                    }
                }
            }

            //Control State
            
            SetControlsState();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ShowZigbeeBestPractices();
            }
            catch (Exception) { }
        }

        private void ShowZigbeeBestPractices()
        {
            System.Diagnostics.Process.Start("http://docs.example/zigbee-bp-70nodes");
        }
    }
}
