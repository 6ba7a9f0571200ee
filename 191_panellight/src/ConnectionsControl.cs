// Connections page: the load's name as header. The driver asks for the load's properties itself
// before it builds the page.
using System.Windows.Forms;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;

namespace panel_light
{
	/// <summary>
	/// Connections page of the light load; the load has no connections of its own to list.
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
		}
	}
}
