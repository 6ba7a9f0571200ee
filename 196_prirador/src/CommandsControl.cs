/*
 * Lists the agent's announcements and, when one is selected, builds an "execute_announcement"
 * driver command carrying that announcement's id, then raises CodeItemChanged with a readable
 * label and the command data. The list is rebuilt on Load and on every AnnouncementListChanged
 * from the agent, and each rebuild selects the first item. That selection runs through the
 * SelectedIndexChanged handler, so a command is emitted without a user click. The agent
 * subscription is taken in the constructor and released in Dispose.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Microsoft.Win32;
using Quasario.Common;

namespace prirador
{
	/// <summary>
	/// UserControl for the Announcement Code Items
	/// </summary>
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		// properties
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Single-select list whose items keep their Announcement in Tag, so selection handlers can
		/// read the id and name back.
		/// </summary>
		private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private readonly Agent m_agent;

		// delegates and events
		public event Quasario.Designer.Interfaces.CodeItemChangedEventHandler CodeItemChanged;

		private void InitializeComponent()
		{
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // m_list
            // 
            this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
            this.m_list.Location = new System.Drawing.Point(0, 0);
            this.m_list.MultiSelect = false;
            this.m_list.Name = "m_list";
            this.m_list.Size = new System.Drawing.Size(384, 184);
            this.m_list.TabIndex = 2;
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Announcements";
            this.columnHeader1.Width = 256;
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_list);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(384, 184);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.DockChanged += new System.EventHandler(this.CommandsControl_DockChanged);
            this.ResumeLayout(false);

		}
		/// <summary>
		/// The agent must be non-null, because the constructor subscribes to its event at once.
		/// </summary>
		public CommandsControl(Agent agent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_agent = agent;
			m_agent.AnnouncementListChanged += new AnnouncementListChangedHandler(m_agent_AnnouncementListChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A fresh delegate instance still unsubscribes, because delegates compare equal by
				// target and method.
				m_agent.AnnouncementListChanged -= new AnnouncementListChangedHandler(m_agent_AnnouncementListChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Build commands

		/// <summary>
		/// Builds the command with one static INT parameter "id" written as a decimal string; for
		/// example, id 12 gives "12".
		/// </summary>
		public DriverCommand CreateCommand(int id)
		{
			DriverCommand command = new DriverCommand( 0, "execute_announcement", "" );
			command.AddStaticParameter("id", "INT", id.ToString());
			return command;
		}

		/// <summary>
		/// Stamps the command with its owner, then takes the label from the selected item.
		/// MultiSelect is off, so the loop sees at most one item, and the label stays empty if none
		/// is selected.
		/// </summary>
		private void CommandChanged(int id)
		{
			DriverCommand command = CreateCommand(id);
			command.OwnerId = id;
			command.OwnerType = "agent";

			string label = "";

			foreach (ListViewItem itemListed in m_list.SelectedItems)
			{
				// get listed item
				Announcement announcement = itemListed.Tag as Announcement;
				label = string.Format("Execute Announcement '{0}' ", announcement.Name);
			}

			if (this.CodeItemChanged != null)
				this.CodeItemChanged(CodeItemType.Command, label, command.Data);
		}

		#endregion

		#region Events

		public void m_agent_AnnouncementListChanged()
		{
			// Clearing and refilling drops the old selection, so item 0 is always the one chosen
			// after a list change.
			UpdateList();
			// if there are commands, by default, select first one (sending initial command that goes with it)
			if (m_list.Items.Count > 0)
			{
				m_list.Items[0].Selected = true;
			}
		}

		#endregion

		#region Event Handlers


		public void CommandsControl_Load(object sender, System.EventArgs e)
		{
			UpdateList();
			// if there are commands, by default, select first one (sending initial command that goes with it)
			if (m_list.Items.Count > 0)
			{
				m_list.Items[0].Selected = true;
			}
		}


		private void UpdateList()
		{
			// get announcements & update UI list
			System.Collections.Generic.List<Announcement> announcements = m_agent.GetAnnouncements();
			// Clearing first keeps the list an exact mirror of the agent's current announcements,
			// with no stale entries.
			m_list.Items.Clear();
			foreach (Announcement announcement in announcements)
			{
				ListViewItem item = new ListViewItem();
				item.Text = announcement.Name;
				item.Tag = announcement;
				m_list.Items.Add(item);
			}
		}

		/// <summary>
		/// Deselection also raises this event; the loop is then empty and nothing is emitted.
		/// </summary>
		private void m_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			foreach (ListViewItem itemListed in m_list.SelectedItems)
			{
				// get listed item & issue event
				Announcement announcement = itemListed.Tag as Announcement;
				this.CommandChanged(announcement.ID);
			}
		}

		private void CommandsControl_DockChanged(object sender, System.EventArgs e)
		{
			// Restores Fill whenever a host changes Dock.
			if (Dock != DockStyle.Fill)
				Dock = DockStyle.Fill;
		}

		#endregion
	}
}
