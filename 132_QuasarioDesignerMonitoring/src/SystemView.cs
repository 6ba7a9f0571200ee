/*
 * A user control that fills itself with one top-style tab control docked with one-pixel padding.
 * The control is exposed through TabControl so the monitoring view can add pages and listen for
 * tab changes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Monitoring
{
	/// <summary>
	/// The main view used for MonitoringView
	/// </summary>
	public class SystemView : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Quasario.Designer.Controls.TabControl m_tabControl;
		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			m_tabControl = new Quasario.Designer.Controls.TabControl();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.Dock = DockStyle.Fill;
			this.m_tabControl.DockPadding.Bottom = 1;
			this.m_tabControl.DockPadding.Left = 1;
			this.m_tabControl.DockPadding.Right = 1;
			this.m_tabControl.DockPadding.Top = 1;
			this.m_tabControl.HasTopBorder = false;
			this.m_tabControl.Location = new System.Drawing.Point(0, 0);
			this.m_tabControl.Name = "m_tabControl";

			this.m_tabControl.SelectedTab = null;
			this.m_tabControl.Size = new System.Drawing.Size(180, 272);
			this.m_tabControl.TabIndex = 2;
			this.m_tabControl.TabType = Quasario.Designer.Controls.TabControlType.Top;
			// 
			// SystemView
			// 
			this.Controls.Add(this.m_tabControl);
			this.Name = "SystemView";
			this.Size = new System.Drawing.Size(408, 272);
			this.ResumeLayout(false);

		}

		public SystemView()
		{
			InitializeComponent();
		}

		public Quasario.Designer.Controls.TabControl TabControl
		{
			get{ return( m_tabControl ); }
		}

	}
}
