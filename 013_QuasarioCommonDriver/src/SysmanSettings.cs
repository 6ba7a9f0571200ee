// SysmanSettings and SysmanData, the network settings panel of a device's properties page.
using System.Windows.Forms;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// A device's network settings.
	/// </summary>
	public class SysmanData
	{
		public string HostName = "";
		public string IPAddress = "";
		public string Netmask = "";
		public string Gateway = "";
		public string DNSIP = "";
		public bool DHCPOn;
		public bool WirelessNetworkEnabled;
	}

	/// <summary>
	/// Shows a SysmanData: host name, addresses, DHCP and wireless.
	/// </summary>
	public class SysmanSettings : UserControl
	{
		private readonly TextBox m_hostName;
		private readonly TextBox m_ipAddress;
		private readonly TextBox m_netmask;
		private readonly TextBox m_gateway;
		private readonly TextBox m_dns;
		private readonly CheckBox m_dhcp;
		private readonly CheckBox m_wireless;

		public SysmanSettings()
		{
			m_hostName = AddRow("Host name:", 0);
			m_ipAddress = AddRow("IP address:", 1);
			m_netmask = AddRow("Netmask:", 2);
			m_gateway = AddRow("Gateway:", 3);
			m_dns = AddRow("DNS server:", 4);
			m_dhcp = new CheckBox { Name = "m_dhcp", Text = "Use DHCP", Left = 12, Top = 12 + 5 * 30, Width = 200 };
			m_wireless = new CheckBox { Name = "m_wireless", Text = "Wireless network enabled", Left = 12, Top = 12 + 6 * 30, Width = 200 };
			m_dhcp.CheckedChanged += delegate { UpdateEnabled(); };
			Controls.Add(m_dhcp);
			Controls.Add(m_wireless);
			Size = new System.Drawing.Size(352, 240);
		}

		private TextBox AddRow(string title, int row)
		{
			Controls.Add(new Label { Text = title, Left = 12, Top = 15 + row * 30, Width = 100 });
			TextBox box = new TextBox { Left = 120, Top = 12 + row * 30, Width = 200, Name = "m_row" + row };
			Controls.Add(box);
			return box;
		}

		private void UpdateEnabled()
		{
			bool manual = !m_dhcp.Checked;
			m_ipAddress.Enabled = manual;
			m_netmask.Enabled = manual;
			m_gateway.Enabled = manual;
			m_dns.Enabled = manual;
		}

		public void InitializeSettings(SysmanData data)
		{
			m_hostName.Text = data.HostName;
			m_ipAddress.Text = data.IPAddress;
			m_netmask.Text = data.Netmask;
			m_gateway.Text = data.Gateway;
			m_dns.Text = data.DNSIP;
			m_dhcp.Checked = data.DHCPOn;
			m_wireless.Checked = data.WirelessNetworkEnabled;
			UpdateEnabled();
		}

		/// <summary>
		/// The settings as shown.
		/// </summary>
		public SysmanData Settings
		{
			get
			{
				return new SysmanData
				{
					HostName = m_hostName.Text.Trim(),
					IPAddress = m_ipAddress.Text.Trim(),
					Netmask = m_netmask.Text.Trim(),
					Gateway = m_gateway.Text.Trim(),
					DNSIP = m_dns.Text.Trim(),
					DHCPOn = m_dhcp.Checked,
					WirelessNetworkEnabled = m_wireless.Checked,
				};
			}
		}
	}
}
