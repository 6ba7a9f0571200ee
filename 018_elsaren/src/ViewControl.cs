/*
 * The top-level view: a "Hospitality" header above a tab control with Settings, Status and
 * Navigators tabs. All three panels are built in the constructor and share one agent, so a change
 * made through one panel reaches the others via that agent.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace elsaren
{
	public class ViewControl : System.Windows.Forms.UserControl
	{
		private Agent m_agent;
		private System.ComponentModel.IContainer components;
		private Quasario.Designer.Controls.TabControl m_tabControl;
		private GradientPanel m_header;

		public ViewControl( Agent agent )
		{
			// Must run first, because m_tabControl is null until it does.
			InitializeComponent();
			m_agent = agent;

			// m_agent is assigned before the panels are built, because each constructor stores it
			// and SettingsPanel subscribes to its events right away.
			m_tabControl.Tabs.Add( new Quasario.Designer.Controls.TabPage( "Settings", new SettingsPanel( m_agent ) ) );
			m_tabControl.Tabs.Add( new Quasario.Designer.Controls.TabPage( "Status", new StatusPanel( m_agent ) ) );
			m_tabControl.Tabs.Add( new Quasario.Designer.Controls.TabPage( "Navigators", new NavigatorPanel( m_agent ) ) );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_tabControl = new Quasario.Designer.Controls.TabControl();
			this.m_header = new Quasario.Designer.Controls.GradientPanel();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.HasTopBorder = false;
            this.m_tabControl.Location = new System.Drawing.Point( 0, 23 );
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedTab = null;
            this.m_tabControl.Size = new System.Drawing.Size( 470, 374 );
            this.m_tabControl.TabIndex = 0;
            this.m_tabControl.TabType = TabControlType.Dialog;
			// 
			// m_header
			// 
			this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_header.HasBottomBorder = true;
			this.m_header.HasTopBorder = false;
			this.m_header.Location = new System.Drawing.Point(0, 0);
			this.m_header.Name = "m_header";
			this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Normal;
			this.m_header.Size = new System.Drawing.Size(470, 23);
			this.m_header.TabIndex = 1;
			this.m_header.Text = "Hospitality";
			// 
			// ViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.m_tabControl );
			this.Controls.Add(this.m_header);
			this.Name = "ViewControl";
			this.Size = new System.Drawing.Size(470, 397);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
