/*
 * Runs a dialog that steps through the network bindings selected in a NetworkBindingPanel, showing
 * and editing each binding's address while the binding manager identifies its device.
 * SetCurrentBinding reads the panel's SelectedBinding, sets the navigation buttons, puts a device-
 * or agent-specific identify control in the group box and starts identification; Previous and Next
 * move the panel on and call it again. Typed addresses are saved when the box is validated, and
 * clearing the box removes the binding and restarts identification. C4System events subscribed in
 * the constructor refresh the address and show a short-lived "already identified" warning; they
 * are removed in Dispose, and closing cancels the identification.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Connections
{
	/// <summary>
	/// This form steps through the network bindings of a NetworkBindingPanel and identifies the device of each binding.
	/// </summary>
	public class IdentifyForm : SizeManagedForm
	{
		/// <summary>
		/// The panel owns the sequence of bindings; this form only reads its current binding and
		/// asks it to advance.
		/// </summary>
		private NetworkBindingPanel m_panel;
		private TextBox m_addressBox;
		private Button m_prevButton;
		private Button m_nextButton;
		private Button m_closeButton;
		private Button m_disconnectButton;

		/// <summary>
		/// Null before load or when the panel has no binding; every handler checks it.
		/// </summary>
		private NetworkBinding m_binding;
		/// <summary>
		/// Device of the binding that was showing before the last Previous or Next; OnTextChanged
		/// compares against it before removing a binding.
		/// </summary>
		private Device m_previousDevice;
		private Label m_alreadyIdentifiedLabel;
		private System.Windows.Forms.GroupBox m_groupBox1;
		private Timer m_alreadyIdentifiedTimer = new Timer();

		public IdentifyForm(NetworkBindingPanel panel)
		{
			InitializeComponent();
			m_panel = panel;
			C4System.Instance.NetworkBindingChanged += new NetworkBindingChangedEventHandler(OnNetworkBindingChanged);
			C4System.Instance.DeviceAlreadyIdentified += new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified);
		}

		private void OnDeviceAlreadyIdentified(int deviceId)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified), new object[] { deviceId });
				return;
			}

			// The loop keeps the last qualifying binding, so with two IP-style bindings the later
			// one is named; with none, no message is shown.
			var bindings = C4System.Instance.BindingManager.GetNetworkBindingsByDevice(deviceId);
			NetworkBinding tagetbinding = null;
			foreach (NetworkBinding binding in bindings)
			{
				if (binding.AddressType != AddressType.BindingNotSet && binding.AddressType != AddressType.NetworkCable
					&& binding.AddressType != AddressType.ZigBee)
				{
					tagetbinding = binding;
				}
			}
			if(tagetbinding!=null)
			{
			    m_alreadyIdentifiedLabel.Text = $"The Device is already identified in this project as {tagetbinding.Device.Parent.DisplayItem.Name}->{tagetbinding.Device.DisplayItem.Name}.";
			    m_alreadyIdentifiedLabel.Visible = true;
			    // The label is hidden again after 5000 ms, i.e. five seconds.
			    m_alreadyIdentifiedTimer.Interval = 5000;
			    m_alreadyIdentifiedTimer.Start();
				
                // stops the ticking timer and hides the label
                m_alreadyIdentifiedTimer.Tick += (sender, e) => { 
                    m_alreadyIdentifiedTimer.Stop();
                    m_alreadyIdentifiedLabel.Hide();
                };
		    }
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				C4System.Instance.NetworkBindingChanged -= new NetworkBindingChangedEventHandler(OnNetworkBindingChanged);
				C4System.Instance.DeviceAlreadyIdentified -= new DeviceAlreadyIdentifiedHandler(OnDeviceAlreadyIdentified);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_addressBox = new System.Windows.Forms.TextBox();
			this.m_prevButton = new System.Windows.Forms.Button();
			this.m_nextButton = new System.Windows.Forms.Button();
			this.m_closeButton = new System.Windows.Forms.Button();
			this.m_disconnectButton = new System.Windows.Forms.Button();
			this.m_groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_alreadyIdentifiedLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_addressBox
			// 
			this.m_addressBox.Location = new System.Drawing.Point(311, 348);
			this.m_addressBox.Name = "m_addressBox";
			this.m_addressBox.Size = new System.Drawing.Size(201, 20);
			this.m_addressBox.TabIndex = 1;
			this.m_addressBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.m_addressBox.Validated += new System.EventHandler(this.OnValidating);
			// 
			// m_prevButton
			// 
			this.m_prevButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_prevButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_prevButton.Location = new System.Drawing.Point(265, 436);
			this.m_prevButton.Name = "m_prevButton";
			this.m_prevButton.Size = new System.Drawing.Size(80, 23);
			this.m_prevButton.TabIndex = 4;
			this.m_prevButton.Text = "< Previous";
			this.m_prevButton.Click += new System.EventHandler(this.OnClickPrevious);
			// 
			// m_nextButton
			// 
			this.m_nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_nextButton.Location = new System.Drawing.Point(351, 436);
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
			this.m_closeButton.Location = new System.Drawing.Point(437, 436);
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.Size = new System.Drawing.Size(75, 23);
			this.m_closeButton.TabIndex = 5;
			this.m_closeButton.Text = "Close";
			// 
			// m_disconnectButton
			// 
			this.m_disconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_disconnectButton.Location = new System.Drawing.Point(431, 375);
			this.m_disconnectButton.Name = "m_disconnectButton";
			this.m_disconnectButton.Size = new System.Drawing.Size(75, 23);
			this.m_disconnectButton.TabIndex = 2;
			this.m_disconnectButton.Text = "Disconnect";
			this.m_disconnectButton.Click += new System.EventHandler(this.OnClickDisconnect);
			// 
			// m_groupBox1
			// 
			this.m_groupBox1.Location = new System.Drawing.Point(6, -1);
			this.m_groupBox1.Name = "m_groupBox1";
			this.m_groupBox1.Size = new System.Drawing.Size(512, 409);
			this.m_groupBox1.TabIndex = 9;
			this.m_groupBox1.TabStop = false;
			// 
			// m_alreadyIdentifiedLabel
			// 
			this.m_alreadyIdentifiedLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.m_alreadyIdentifiedLabel.ForeColor = System.Drawing.Color.Red;
			this.m_alreadyIdentifiedLabel.Location = new System.Drawing.Point(6, 414);
			this.m_alreadyIdentifiedLabel.Name = "m_alreadyIdentifiedLabel";
			this.m_alreadyIdentifiedLabel.Size = new System.Drawing.Size(512, 18);
			this.m_alreadyIdentifiedLabel.TabIndex = 10;
			this.m_alreadyIdentifiedLabel.Text = "Device is already identified";
			this.m_alreadyIdentifiedLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_alreadyIdentifiedLabel.Visible = false;
			// 
			// IdentifyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_closeButton;
			this.ClientSize = new System.Drawing.Size(524, 471);
			this.Controls.Add(this.m_alreadyIdentifiedLabel);
			this.Controls.Add(this.m_disconnectButton);
			this.Controls.Add(this.m_addressBox);
			this.Controls.Add(this.m_closeButton);
			this.Controls.Add(this.m_nextButton);
			this.Controls.Add(this.m_prevButton);
			this.Controls.Add(this.m_groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IdentifyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Identify Device";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void OnLoad(object sender, EventArgs e)
		{
			SetCurrentBinding();
		}

		private void OnNetworkBindingChanged(NetworkBinding binding)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new NetworkBindingChangedEventHandler(OnNetworkBindingChanged), new object[] { binding });
				return;
			}

			if (m_binding == null)
			{
				return;
			}

			// Only a change to the binding on screen, matched by both device ID and binding ID, is
			// applied. Setting the box text raises TextChanged, so an empty address here runs
			// OnTextChanged's removal path.
			if (m_binding.DeviceID == binding.DeviceID && m_binding.BindingId == binding.BindingId)
			{
				m_binding = binding;
				m_addressBox.Text = m_binding.Address;

				Device device = m_binding.Device as Device;
				// For a device with this config file, the service type follows the new address and
				// its identify control is rebuilt.
				if (device?.ConfigDataFile == "jalnorix.c4i")
				{
					device.SetServiceType(m_binding.Address);
					Control control = device.IdentifyControl;
					m_groupBox1.Controls.Clear();
					m_groupBox1.Controls.Add(control);
				}
			}
		}

		private void SetCurrentBinding()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Drawing is suspended while the identify control is swapped and resumed at the end of
			// the method.
			ListViewAPI.SetRedraw(m_groupBox1, false);
			try
			{
				m_binding = m_panel.SelectedBinding;
			} 
			catch(ObjectDisposedException)
			{
				return;
			}
			if (m_binding != null)
			{
				m_nextButton.Enabled = m_panel.NextAvailable();
				m_prevButton.Enabled = m_panel.PreviousAvailable();
				// Enter moves to the next binding while one exists, otherwise it closes the form.
				if (m_nextButton.Enabled)
				{
					AcceptButton = m_nextButton;
				}
				else
				{
					AcceptButton = m_closeButton;
				}

				Device device = m_binding.Device as Device;
				m_addressBox.Text = m_binding.Address;
				Text = string.Format("Identify: {0}", m_binding.Device.ToString());

				m_addressBox.Focus();

				// Start up the device-level (not binding-level), user-specific controls for this device/agent, if they exist.
				if (m_groupBox1.Controls.Count > 0)
				{
					// Only the first child is disposed; the group box holds at most one control,
					// because each path that fills it clears it and then adds a single control.
					Control lastControl = m_groupBox1.Controls[0];
					m_groupBox1.Controls.Clear();
					lastControl.Dispose();
				}
				
				ProxyDevice proxyDevice = device as ProxyDevice;
				Control control = null;

				// Some protocols, such as IP, go through a proxy device so we need to check the protocol device it the proxy doesn't exist or doesn't have an identify control
				if (proxyDevice != null && proxyDevice.ProtocolDevice != null && proxyDevice.ProtocolDevice.HasIdentifyControl)
				{
					control = proxyDevice.ProtocolDevice.IdentifyControl;
				}
				
				if (control == null && device != null)
				{	// look for device-specific control
					control = device.IdentifyControl;
				}
				else if (control == null)
				{
					control = (m_binding.Device as SystemAgent).Driver.CreateControl(DriverControlType.Identify);
				}
				
				if (control != null)
				{		
					m_groupBox1.Controls.Add(control);
				}

				// The identify request takes the Device overload when the cast succeeded and the
				// SystemAgent overload otherwise.
				if (device != null)
				{
					C4System.Instance.BindingManager.IdentifyDevice(device, m_binding.BindingId);
				}
				else
				{
					C4System.Instance.BindingManager.IdentifyDevice(m_binding.Device as SystemAgent, m_binding.BindingId);
				}
			}
			
			ListViewAPI.SetRedraw(m_groupBox1, true);
			m_groupBox1.Refresh();
			Cursor.Current = Cursors.Default;
		}

		private void OnClickPrevious(object sender, EventArgs e)
		{
			if (m_binding != null)
			{
				Device device = m_binding.Device as Device;
				// Recorded before advancing so OnTextChanged can tell that the address was cleared
				// by navigation.
				m_previousDevice = device;
			}
			m_panel.AdvancePrevious();
			SetCurrentBinding();
		}

		private void OnClickNext(object sender, EventArgs e)
		{
			if (m_binding != null)
			{
				Device device = m_binding.Device as Device;
				m_previousDevice = device;
			}
			m_panel.AdvanceNext();
			SetCurrentBinding();
		}

		/// <summary>
		/// Saves the address entered in the text box to the current binding's address type,
		/// if the information is valid.
		/// </summary>
		private void SaveBindingInfo()
		{
			// Empty text, which OnTextChanged handles, and an unchanged address are skipped. A
			// string that parses as an IP address is stored as IPAddress or NetworkRS485, keeping
			// the RS485 family; other text containing a colon becomes Network; anything else
			// becomes Hostname or HostnameRS485. Other address types are never saved.
			if (m_binding != null && m_addressBox.Text.Length > 0 && m_addressBox.Text != m_binding.Address)
			{
				switch (m_binding.AddressType)
				{
					case AddressType.Network:
					case AddressType.IPAddress:
					case AddressType.Hostname:
					case AddressType.NetworkRS485:
					case AddressType.HostnameRS485:
						IPAddress address = null;

						// Process IP Addresses
						if (IPAddress.TryParse(m_addressBox.Text, out address))
						{
							if (m_binding.AddressType == AddressType.HostnameRS485 || m_binding.AddressType == AddressType.NetworkRS485)
							{
								C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.NetworkRS485, m_addressBox.Text);
							}
							else
							{
								C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.IPAddress, m_addressBox.Text);
							}
						}
						// Process Network Names that contain colons
						else if (m_addressBox.Text.Contains(":"))
						{
							C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.Network, m_addressBox.Text);
						}
						// Process Network Name string
						else
						{   
							// network RS485
							if (m_binding.AddressType == AddressType.HostnameRS485 || m_binding.AddressType == AddressType.NetworkRS485)
							{
								C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.HostnameRS485, m_addressBox.Text);
							}
							else // network IP
							{
								C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.Hostname, m_addressBox.Text);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Typed data event handler - removes the current binding and restarts identification when the address has been cleared.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTextChanged(object sender, EventArgs e)
		{
			if (m_addressBox.Text.Length == 0 && m_binding != null)
			{
				Device device = m_binding.Device as Device;

				// Disable DirectZAP if it is running.
				if (device is Device)
				{
					try
					{
						if ((device as Device).Driver.IsController || (device as Device).Driver.IsControllerProxy)
						{
							C4System.Instance.Controller.DisableZserverAndZap(device);
						}
					}
					catch { }
				}

				// DON'T remove the binding if its deleted by clicking the 'previous' button - its already handled
				// by the RemoveNetworkBinding command.
				if (m_previousDevice == null || device == null || m_previousDevice.ID != device.ID)
				{
					C4System.Instance.BindingManager.RemoveNetworkBinding(m_binding.DeviceID, m_binding.BindingId);
				}

				try
				{
					// Identification restarts for the same binding, and any exception from it is
					// ignored.
					C4System.Instance.BindingManager.IdentifyDevice(m_binding.Device, m_binding.BindingId);
				}
				catch {}
			}
		}

		/// <summary>
		/// Wired to Validated, so it runs after focus has left the address box.
		/// </summary>
		private void OnValidating(object sender, EventArgs e)
		{
			SaveBindingInfo();
		}

		private void OnClickDisconnect(object sender, EventArgs e)
		{
			try
			{
				Device temp = m_previousDevice;	// hold on to it
				// Nulling the field makes OnTextChanged's check always remove the binding; the
				// saved value is restored afterwards.
				m_previousDevice = null;		// lets the text change event handler remove the binding
				m_addressBox.Text = string.Empty;
				m_previousDevice = temp;
			}
			catch { }
		}

		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels identification using the current binding's device type and address type.
			if (m_binding != null && m_binding.Device != null)
			{
				C4System.Instance.BindingManager.CancelIdentify(m_binding.DeviceID, m_binding.Device.DeviceType, m_binding.AddressType);
			}
		}
	}
}
