// The client area of the System Design view: a TabControl with the Properties, Summary and List View
// tabs.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// The view's client area: one tab control that DesignView fills with its tabs.
	/// </summary>
	public class SystemView : System.Windows.Forms.UserControl
	{
		private Quasario.Designer.Controls.TabControl m_tabControl;
		private System.ComponentModel.Container components = null;

		public SystemView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Starts with no tabs and no tab selected; the owning view adds its tabs and listens to
		/// SelectedTabChanged.
		/// </summary>
		public Quasario.Designer.Controls.TabControl TabControl
		{
			get { return m_tabControl; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_tabControl = new Quasario.Designer.Controls.TabControl();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tabControl.DockPadding.All = 1;
			this.m_tabControl.HasTopBorder = false;
			this.m_tabControl.Location = new System.Drawing.Point(0, 0);
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedTab = null;
			this.m_tabControl.Size = new System.Drawing.Size(408, 272);
			this.m_tabControl.TabIndex = 0;
			this.m_tabControl.TabType = Quasario.Designer.Controls.TabControlType.Top;
			// 
			// SystemView
			// 
			this.Controls.Add(this.m_tabControl);
			this.Name = "SystemView";
			this.Size = new System.Drawing.Size(408, 272);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
