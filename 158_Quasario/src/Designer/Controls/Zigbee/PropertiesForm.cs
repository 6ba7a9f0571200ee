// Shared form: a tool window showing the properties of the selected network node.
using System.Windows.Forms;

namespace Quasario.Designer.Controls.Zigbee
{
	/// <summary>
	/// A small tool window with a property grid for SelectedObject. Closing it by the user or by
	/// Close() only hides it, so the same instance can be shown again.
	/// </summary>
	public class PropertiesForm : Form
	{
		private PropertyGrid m_grid;

		public PropertiesForm()
		{
			m_grid = new PropertyGrid();
			m_grid.Dock = DockStyle.Fill;
			m_grid.ToolbarVisible = false;
			m_grid.HelpVisible = false;

			Text = "Properties";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			Size = new System.Drawing.Size(300, 400);
			Controls.Add(m_grid);
		}

		public object SelectedObject
		{
			get { return m_grid.SelectedObject; }
			set { m_grid.SelectedObject = value; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
