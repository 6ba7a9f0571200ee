/*
 * Lists the agent's room events in a two-column list (event ID, description) beneath a "Room
 * Events" header. The list is filled once, after the control has loaded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System.Xml.XPath;

namespace elsaren
{
	public class NavigationControl : System.Windows.Forms.UserControl
	{
		private Quasario.Designer.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Agent m_agent;

		public NavigationControl( Agent agent )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Load += new EventHandler( OnLoaded );

			m_agent = agent;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		private void InitializeComponent()
		{
			this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Sidebar;
			this.gradientPanel1.Size = new System.Drawing.Size(256, 23);
			this.gradientPanel1.TabIndex = 4;
			this.gradientPanel1.Text = "Room Events";
			// 
			// m_list
			// 
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																							this.columnHeader1,
																																							this.columnHeader2});
			this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_list.FullRowSelect = true;
			this.m_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(0, 23);
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(256, 233);
			this.m_list.TabIndex = 3;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Event ID";
			this.columnHeader1.Width = 107;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Description";
			this.columnHeader2.Width = 201;
			// 
			// NavigationControl
			// 
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.gradientPanel1);
			this.Name = "NavigationControl";
			this.Size = new System.Drawing.Size(256, 256);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnLoaded( object sender, System.EventArgs e )
		{
			// Deferred so the agent query runs after load handling finishes, not during it.
			this.BeginInvoke( new MethodInvoker( PopulateRoomEvents ) );
		}

		/// <summary>
		/// Each RoomEvent becomes one row, with EventID in the first column and the description in
		/// the second, matching the header order. Rows are appended without clearing, so a second
		/// call would add every event again.
		/// </summary>
		private void PopulateRoomEvents()
		{
			Cursor.Current = Cursors.WaitCursor;

			AgentService.RoomEvent[] roomEvents = m_agent.GetRoomEvents();

			foreach ( AgentService.RoomEvent roomEvent in roomEvents )
			{
				ListViewItem item = new ListViewItem( new string[] { roomEvent.EventID, roomEvent.EventDescription } );
				m_list.Items.Add( item );
			}

			Cursor.Current = Cursors.Default;
		}

		private void OnClickNew(object sender, System.EventArgs e)
		{
			MessageBox.Show( "Not Implemented" );
		}

		private void OnClickDelete(object sender, System.EventArgs e)
		{
			MessageBox.Show( "Not Implemented" );
		}
	}
}
