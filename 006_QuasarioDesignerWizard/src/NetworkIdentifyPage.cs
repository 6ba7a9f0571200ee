/*
 * Wizard page that identifies one device on the network and lets the user view, edit or clear the
 * address of its network binding. The constructor places an identify control in the panel, or an
 * explanatory label when no control exists, and subscribes to binding changes. When the page is
 * shown, it takes the device's first binding, starts identification and fills the address box.
 * Validation writes a changed, non-empty address back, and emptying the box removes the binding.
 */
using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Summary description for NetworkIdentifyPage.
	/// </summary>
	public class NetworkIdentifyPage : WizardPage
	{
		private IContainer components = null;
		protected AnimatedImage m_ledAnimation = null;
		private Panel m_clientPanel;
		private Device m_device;
		private Button m_disconnectButton;
		private TextBox m_addressBox;

		/// <summary>
		/// First network binding found for the device when the page is displayed. It stays null if
		/// the device has none, and every edit path below does nothing while it is null.
		/// </summary>
		private NetworkBinding m_binding = null;

		public NetworkIdentifyPage(Device device)
		{
			InitializeComponent();
			m_device = device;
			Heading = string.Format(
				"Identify the {0} {1} on the network.", 
				((SystemItem)device.Room).Name,((SystemItem)device).Name); 


			ProxyDevice proxy = device as ProxyDevice;

			Control clientControl = null;
			// The protocol device's control is preferred, but only when it reports
			// HasIdentifyControl. Otherwise the device's own control is used.
			if (proxy != null && proxy.ProtocolDevice != null && proxy.ProtocolDevice.HasIdentifyControl)
			{
				clientControl = proxy.ProtocolDevice.IdentifyControl;
			}

			if (clientControl == null)
			{
				clientControl = m_device.IdentifyControl;
			}

			if (clientControl != null)
			{
				m_clientPanel.Controls.Add(clientControl);
			}
			else
			{
				Label label = new Label();
				label.BackColor = Color.Transparent;
				label.TextAlign = ContentAlignment.TopCenter;
				label.Dock = DockStyle.Fill;
				// The leading blank lines push the message down inside the label, which is docked
				// to fill the panel.
				label.Text = string.Format(" \n \n \nThe Connections view in {0} must\nbe used to indentify this device.", Application.ProductName);

				m_clientPanel.Controls.Add(label);
			}
			// Removed again in Dispose so the singleton does not keep this page alive.
			C4System.Instance.NetworkBindingChanged += new NetworkBindingChangedEventHandler(OnNetworkBindingChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				C4System.Instance.NetworkBindingChanged -= new NetworkBindingChangedEventHandler(OnNetworkBindingChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_clientPanel = new System.Windows.Forms.Panel();
			this.m_disconnectButton = new System.Windows.Forms.Button();
			this.m_addressBox = new System.Windows.Forms.TextBox();
			this.m_clientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_clientPanel
			// 
			this.m_clientPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_clientPanel.Controls.Add(this.m_disconnectButton);
			this.m_clientPanel.Controls.Add(this.m_addressBox);
			this.m_clientPanel.Location = new System.Drawing.Point(8, 88);
			this.m_clientPanel.Name = "m_clientPanel";
			this.m_clientPanel.Size = new System.Drawing.Size(508, 328);
			this.m_clientPanel.TabIndex = 8;
			// 
			// m_disconnectButton
			// 
			this.m_disconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_disconnectButton.Location = new System.Drawing.Point(392, 216);
			this.m_disconnectButton.Name = "m_disconnectButton";
			this.m_disconnectButton.Size = new System.Drawing.Size(112, 26);
			this.m_disconnectButton.TabIndex = 4;
			this.m_disconnectButton.Text = "Disconnect";
			this.m_disconnectButton.Click += new System.EventHandler(this.OnClickDisconnect);
			// 
			// m_addressBox
			// 
			this.m_addressBox.Location = new System.Drawing.Point(320, 184);
			this.m_addressBox.Name = "m_addressBox";
			this.m_addressBox.Size = new System.Drawing.Size(184, 26);
			this.m_addressBox.TabIndex = 3;
			this.m_addressBox.Text = "";
			this.m_addressBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// NetworkIdentifyPage
			// 
			this.Controls.Add(this.m_clientPanel);
			this.Name = "NetworkIdentifyPage";
			this.Controls.SetChildIndex(this.m_clientPanel, 0);
			this.m_clientPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region WizardPage overrides
		public override void OnBeforePageDisplayed()
		{
			// Only bindings[0] is used, and any further bindings are ignored. If that element is
			// not a NetworkBinding, the address box is left untouched.
			ArrayList bindings = C4System.Instance.BindingManager.GetNetworkBindingsByDevice(m_device);
			if (bindings.Count > 0)
			{
				m_binding = bindings[0] as NetworkBinding;
				if (m_binding != null)
				{
					C4System.Instance.BindingManager.IdentifyDevice(m_device, m_binding.BindingId);
					// Setting Text raises OnTextChanged, but a non-empty address does not trigger
					// removal there.
					m_addressBox.Text = m_binding.Address;
				}
			}
			base.OnBeforePageDisplayed();
		}

		public override bool OnValidateArguments(bool exiting)
		{
			SaveBindingInfo();
			// Always returns true, so saving the address never blocks leaving the page.
			return true;
		}
		#endregion

		#region Events
		private void OnNetworkBindingChanged(NetworkBinding binding)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new NetworkBindingChangedEventHandler(OnNetworkBindingChanged), new object[]{binding});
				return;
			}

			// Matches on both DeviceID and BindingId, so only updates to this page's binding
			// replace it and refresh the box.
			if (m_binding != null && m_binding.DeviceID == binding.DeviceID && m_binding.BindingId == binding.BindingId)
			{
				m_binding = binding;
				m_addressBox.Text = m_binding.Address;
			}
		}

		private void SaveBindingInfo()
		{
			// update the network info here;
			if (m_binding != null && m_addressBox.Text.Length > 0 && m_addressBox.Text != m_binding.Address)
			{
				// Serial addresses are stored exactly as typed. Bindings of any other address type
				// are not written back here.
				if (m_binding.AddressType == AddressType.Serial)
				{
					C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.Serial, m_addressBox.Text);
				}
				else if(m_binding.AddressType == AddressType.IPv4 || m_binding.AddressType == AddressType.HostName)
				{
					IPAddress ipAddress = null;
					try
					{
						ipAddress = IPAddress.Parse(m_addressBox.Text);
					}
					catch (FormatException)
					{
						ipAddress = null;
					}

					if (ipAddress != null)
					{
						C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.IPv4, m_addressBox.Text);
					}
					else
					{
						C4System.Instance.BindingManager.AddNetworkBinding(m_binding.Device, m_binding.BindingId, AddressType.HostName, m_addressBox.Text);
					}
				}
			}
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// Emptying the box removes the binding and re-runs identification for the same binding
			// id. m_binding is kept, so a later non-empty entry is saved under that id.
			if (m_addressBox.Text.Length == 0 && m_binding != null)
			{
				C4System.Instance.BindingManager.RemoveNetworkBinding(m_binding.DeviceID, m_binding.BindingId);
				C4System.Instance.BindingManager.IdentifyDevice(m_binding.Device, m_binding.BindingId);
			}
		}

		private void OnClickDisconnect(object sender, EventArgs e)
		{
			// Clearing the box is enough to disconnect, because the removal itself happens in
			// OnTextChanged.
			m_addressBox.Text = "";
		}
		#endregion
	}
}
