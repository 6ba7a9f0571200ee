/*
 * Shows the agent's announcements in an owner-drawn list with Add and Delete buttons, and reports
 * the selected announcement to the agent through FireSelectedAnnouncementChanged. Add and Delete
 * change only the agent. The list is rebuilt by UpdateList, which runs on Load and on the agent's
 * AnnouncementListChanged. UpdateList reselects by the name stored in m_selectedAnnouncementName.
 * While it rebuilds, m_updating mutes the selection handler, and afterwards UpdateList sends a
 * single notification itself. The Insert and Delete keys trigger the buttons, and clicking a
 * column header toggles the sort order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using Quasario;
using Quasario.Common.Driver;
using Quasario.Common;

namespace prirador
{
	/// <summary>
	/// UserControl for the Navigation Page
	/// </summary>
	public class NavigationControl : System.Windows.Forms.UserControl
	{
		// Form variables
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private readonly Agent m_agent;
		private Quasario.Designer.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.ListView m_list;
		/// <summary>
		/// True only while UpdateList runs, so the many selection changes from clearing and
		/// refilling are not reported one by one.
		/// </summary>
		private bool m_updating;
		/// <summary>
		/// The selection is remembered by name rather than by index or object, so it survives a
		/// rebuild from freshly fetched announcements. A null value means the first item is
		/// selected.
		/// </summary>
		private string m_selectedAnnouncementName;

		/// <summary>
		/// Constructor for the Navigation User Control
		/// </summary>
		public NavigationControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so that m_list exists before its events are
		/// wired.
		/// </summary>
		public NavigationControl(Agent agent) : this()
		{
			// set member variables
			m_agent = agent;

			// wire events
			m_agent.AnnouncementListChanged += new AnnouncementListChangedHandler(m_agent_AnnouncementListChanged);			
			// InitializeComponent already attached this handler; removing it first keeps a single
			// subscription, so each change is not reported twice.
			m_list.SelectedIndexChanged -= new EventHandler(m_list_SelectedIndexChanged);
			m_list.SelectedIndexChanged += new EventHandler(m_list_SelectedIndexChanged);
			m_list.OwnerDraw = true;
			m_list.DrawItem += new DrawListViewItemEventHandler(ListView_DrawItem);
			m_list.HideSelection = false;
			m_list.MultiSelect = false;
		}

		/// <summary>
		/// Selected rows get a MenuHighlight background even when the list lacks focus. The focus
		/// rectangle is drawn only for the focused row, and other rows use default drawing.
		/// </summary>
		private void ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			if (e.Item.Selected)
			{
				using (Brush brush = new SolidBrush(SystemColors.MenuHighlight))
				{
					e.Graphics.FillRectangle(brush, e.Bounds);
				}

				if ((e.State & ListViewItemStates.Focused) != 0) 
				{
					e.DrawFocusRectangle();
				}
				e.DrawText(); 
			}
			else
			{
				e.DrawDefault = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			m_agent.AnnouncementListChanged -= new AnnouncementListChangedHandler(m_agent_AnnouncementListChanged);			
			m_list.SelectedIndexChanged -= new EventHandler(m_list_SelectedIndexChanged);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.buttonNew = new System.Windows.Forms.Button();
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonNew
			// 
			this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonNew.Location = new System.Drawing.Point(158, 2);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(48, 19);
			this.buttonNew.TabIndex = 0;
			this.buttonNew.Text = "Add...";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// m_list
			// 
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.columnHeader1});
			this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_list.FullRowSelect = true;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(0, 23);
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(256, 233);
			this.m_list.TabIndex = 1;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_list_ColumnClick);
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
			this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_list_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 256;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.buttonDelete);
			this.gradientPanel1.Controls.Add(this.buttonNew);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.RoundTop;
			this.gradientPanel1.Size = new System.Drawing.Size(256, 23);
			this.gradientPanel1.TabIndex = 2;
			this.gradientPanel1.Text = "Announcements";
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDelete.Enabled = false;
			this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDelete.Location = new System.Drawing.Point(208, 2);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(48, 19);
			this.buttonDelete.TabIndex = 1;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// NavigationControl
			// 
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.gradientPanel1);
			this.Name = "NavigationControl";
			this.Size = new System.Drawing.Size(256, 256);
			this.Load += new System.EventHandler(this.NavigationControl_Load);
			this.gradientPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// The handlers are passed null EventArgs; neither one reads that argument.
		/// </summary>
		private void m_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				this.buttonDelete_Click(sender, null);
			if (e.KeyCode == Keys.Insert)
				this.buttonNew_Click(sender, null);
		}

		private void m_agent_AnnouncementListChanged()
		{
			UpdateList();
		}

		public void NavigationControl_Load(object sender, System.EventArgs e)
		{
			// set column comparer
			m_list.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer(
				0, m_list.Sorting);

			UpdateList();
		}

		/// <summary>
		/// Update the listview from the agent's announcements.
		/// </summary>
		private void UpdateList()
		{
			m_updating = true;

			// get announcements
			System.Collections.Generic.List<Announcement> announcements = m_agent.GetAnnouncements();
			// BeginUpdate suspends repainting until EndUpdate, so the rebuild appears in a single
			// redraw.
			m_list.BeginUpdate();
			// clear the list items
			m_list.Items.Clear();
			m_list.SelectedItems.Clear();
			// add a list item for each announcement in the agent
			bool announcementSelected = false;
			foreach (Announcement announcement in announcements)
			{
				ListViewItem item = new ListViewItem();
				item.Text = announcement.Name;
				item.Tag = announcement;
				m_list.Items.Add(item);

				// select item
				if (m_selectedAnnouncementName != null && m_selectedAnnouncementName == announcement.Name)
				{
					item.Selected = true;
					item.EnsureVisible();
					announcementSelected = true;
				}
			}

			// If the remembered name is gone, the preference is dropped so the first item is
			// picked instead. For example, with three items and no match, item 0 is selected.
			if (!announcementSelected)
				this.m_selectedAnnouncementName = null;

			if (this.m_selectedAnnouncementName == null && m_list.Items.Count > 0)
				m_list.Items[0].Selected = true;
			
			m_updating = false;
			// Called after m_updating is cleared, so it sends exactly one notification for the
			// final selection, or null when the list is empty.
			this.m_list_SelectedIndexChanged(null, null);
			m_list.EndUpdate();
			// Delete is enabled only while there is something to delete.
			buttonDelete.Enabled = m_list.Items.Count > 0;
		}

		public void buttonNew_Click(object sender, System.EventArgs e)
		{
			NewAnnouncementForm form = new NewAnnouncementForm(this.m_agent);
			// ask for a unique name
			bool showNameForm;
			// The dialog is shown again after each duplicate warning, until the user enters a name
			// not already listed or closes it without OK. Names are trimmed, and the comparison is
			// case-sensitive.
			do
			{
				// validate user input
				DialogResult result = form.ShowDialog();
				showNameForm = false;
				if (result == DialogResult.OK)
				{
					string name = form.AnnouncementName.Trim();
					// chaeck duplicated
					if (m_list.Items.Count > 0)
					{
						foreach (ListViewItem listItem in m_list.Items)
						{
							if (listItem.Text == name)
							{
								MessageBox.Show("Announcement '" + name + "'already exists!",
									"Duplicate Announcement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								showNameForm = true;
								break;
							}
						}
					}
					
					if (!showNameForm)
					{
						Announcement announcement = new Announcement(name);
						// The name is stored before AddAnnouncement, so any list rebuild triggered
						// by the add selects the new item.
						this.m_selectedAnnouncementName = name;
						// add announcement to agent
						string err;
						// A result of 0 from AddAnnouncement is treated as failure, and err
						// carries the message.
						if (m_agent.AddAnnouncement(announcement, out err) == 0)
						{
							MessageBox.Show(this, "Unabled to add the announcement. " + err, 
								"Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
				}
			} while (showNameForm);
			form.Dispose();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// delete selected announcement
			if (m_list.SelectedItems.Count > 0)
			{
				Announcement announcement = (Announcement) m_list.SelectedItems[0].Tag;
				// warn user
				string message = "Delete the Announcement: '" + announcement.Name + "'?";
                if (MessageBox.Show(this, message, "Delete Announcement?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// look for another announcement to select
					int itemIndex = m_list.SelectedIndices[0];
					if (m_list.Items.Count > 1)
					{
						int newItemIndex = itemIndex + 1;
						if (newItemIndex >= m_list.Items.Count)
							newItemIndex = itemIndex - 1;
						if (newItemIndex >= 0)
						{
							this.m_selectedAnnouncementName = ((Announcement)m_list.Items[newItemIndex].Tag).Name;
						}
					}
					else
						this.m_selectedAnnouncementName = null;
					
					string err;
					// Removal is by ID. The list itself is updated only through the agent's change
					// event.
					if (!m_agent.RemoveAnnouncement(announcement.ID,out err))
					{
						MessageBox.Show(this, "Unabled to delete the announcement. " + err, 
							"Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}		
		}

		/// <summary>
		/// Besides telling the agent, this records the selected name so the next rebuild restores
		/// the same selection.
		/// </summary>
		private void m_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// return if list is updating
			if (m_updating) return;

			// notify 
            if (m_list.SelectedItems.Count > 0)
			{
				m_agent.FireSelectedAnnouncementChanged( (Announcement) m_list.SelectedItems[0].Tag);
				this.m_selectedAnnouncementName = ((Announcement) m_list.SelectedItems[0].Tag).Name;
			}
			else
			{
				m_agent.FireSelectedAnnouncementChanged(null);
				this.m_selectedAnnouncementName = null;
			}
		}

		private void m_list_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// Determine if clicked column is already the column that is being sorted.
			if ( m_list.Sorting == SortOrder.Ascending )
				m_list.Sorting = SortOrder.Descending;
			else
				m_list.Sorting = SortOrder.Ascending;
 
			// Set the ListViewItemSorter property to a new ListViewItemComparer
			// object.
			m_list.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer( 
				e.Column, m_list.Sorting );

			Cursor.Current = Cursors.Default;
		}
		#endregion

	}
}
