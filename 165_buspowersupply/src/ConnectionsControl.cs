// Connections page: the module's name as header, and the module asked for its properties when the
// page loads.
using System;
using System.Windows.Forms;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;

namespace bus_power_supply
{
	/// <summary>
	/// Connections page of the power supply; the module has no connections of its own to list.
	/// </summary>
	public class ConnectionsControl : BaseConnectionsControl
	{
		private Driver m_driver;
		private GradientPanel m_topHeader;

		public ConnectionsControl(Driver driver)
		{
			m_driver = driver;
			m_topHeader = new GradientPanel();
			m_topHeader.Name = "m_topHeader";
			m_topHeader.Dock = DockStyle.Top;
			m_topHeader.Height = 24;
			m_topHeader.Text = m_driver.Name;
			Controls.Add(m_topHeader);
			Load += new EventHandler(ConnectionsControl_Load);
		}

		private void ConnectionsControl_Load(object sender, EventArgs e)
		{
			m_driver.GetProperties();
		}
	}
}
