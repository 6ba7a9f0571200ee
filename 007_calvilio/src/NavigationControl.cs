/*
 * Lists intercom groups supplied by an Agent and lets the user create, copy and delete them. The
 * list is rebuilt from Agent.BuildGroupList, and each ListViewItem carries its IntercomGroup in
 * Tag. Selection changes push the chosen group, or null, to Agent.UpdateGroupData and then refresh
 * which buttons are enabled. The control subscribes to the agent's OnGroupChanged in its
 * constructor, unsubscribes in Dispose, and rebuilds on that event on the UI thread. Creating and
 * copying reopen a name dialog until the agent accepts the name or the user cancels.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;


namespace calvilio
{
	public class NavigationControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Quasario.Designer.Controls.GradientPanel gradientPanelIntercomDevices;
		/// <summary>
		/// Every group change goes through this agent, which is fixed at construction.
		/// </summary>
		private readonly Agent m_agent;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonDuplicate;
		private System.Windows.Forms.Button buttonDeleteGroup;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.ListView m_listGroups;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Holds the id of the last selected group that delete examined.
		/// </summary>
		private int m_CurrGroupId;

		public NavigationControl(Agent agent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_agent = agent;
			// From here until Dispose, the agent holds a reference to this control through the
			// handler.
			agent.OnGroupChanged += new GroupChanged(this.agent_OnGroupChanged);
		}

		protected override void Dispose( bool disposing )
		{
			// Both handlers are removed before base disposal, so the agent stops calling into a
			// disposed control.
			m_listGroups.SelectedIndexChanged -= new System.EventHandler(this.m_list_SelectedIndexChanged);
			m_agent.OnGroupChanged -= new GroupChanged(this.agent_OnGroupChanged);
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void agent_OnGroupChanged() 
		{
			if(this.InvokeRequired) 
			{
				// The event may arrive on another thread; Invoke reruns this same handler
				// synchronously on the UI thread, where it takes the else branch.
				this.Invoke(new GroupChanged(agent_OnGroupChanged));
			}
			else 
			{
				BuildGroupList(false);
				// The rebuild cleared all items without selecting one, so this sends null to the
				// agent and disables the buttons.
				m_list_SelectedIndexChanged(null,null);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gradientPanelIntercomDevices = new Quasario.Designer.Controls.GradientPanel();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonDuplicate = new System.Windows.Forms.Button();
			this.buttonDeleteGroup = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.m_listGroups = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanelIntercomDevices
			// 
			this.gradientPanelIntercomDevices.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPanelIntercomDevices.HasBottomBorder = true;
			this.gradientPanelIntercomDevices.HasTopBorder = false;
			this.gradientPanelIntercomDevices.Location = new System.Drawing.Point(0, 0);
			this.gradientPanelIntercomDevices.Name = "gradientPanelIntercomDevices";
			this.gradientPanelIntercomDevices.PanelType = Quasario.Designer.Controls.GradientPanelType.HorizontalListHeader;
			this.gradientPanelIntercomDevices.Size = new System.Drawing.Size(240, 23);
			this.gradientPanelIntercomDevices.TabIndex = 2;
			this.gradientPanelIntercomDevices.Text = "Intercom Groups";
			// 
			// panelButtons
			// 
			this.panelButtons.AutoSize = true;
			this.panelButtons.Controls.Add(this.buttonDuplicate);
			this.panelButtons.Controls.Add(this.buttonDeleteGroup);
			this.panelButtons.Controls.Add(this.buttonNew);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtons.Location = new System.Drawing.Point(0, 23);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(240, 26);
			// Mono sizes an auto-sized panel by its left-anchored children only, so without this the buttons' row has no height.
			this.panelButtons.MinimumSize = new System.Drawing.Size(0, 26);
			this.panelButtons.TabIndex = 3;
			// 
			// buttonDuplicate
			// 
			this.buttonDuplicate.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonDuplicate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDuplicate.Location = new System.Drawing.Point(140, 4);
			this.buttonDuplicate.Name = "buttonDuplicate";
			this.buttonDuplicate.Size = new System.Drawing.Size(48, 19);
			this.buttonDuplicate.TabIndex = 9;
			this.buttonDuplicate.Text = "Copy";
			this.buttonDuplicate.Click += new System.EventHandler(this.buttonDuplicate_Click);
			// 
			// buttonDeleteGroup
			// 
			this.buttonDeleteGroup.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonDeleteGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDeleteGroup.Location = new System.Drawing.Point(188, 4);
			this.buttonDeleteGroup.Name = "buttonDeleteGroup";
			this.buttonDeleteGroup.Size = new System.Drawing.Size(48, 19);
			this.buttonDeleteGroup.TabIndex = 8;
			this.buttonDeleteGroup.Text = "Delete";
			this.buttonDeleteGroup.Click += new System.EventHandler(this.buttonDeleteGroup_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonNew.Location = new System.Drawing.Point(92, 4);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(48, 19);
			this.buttonNew.TabIndex = 7;
			this.buttonNew.Text = "New...";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// m_listGroups
			// 
			this.m_listGroups.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
										 | System.Windows.Forms.AnchorStyles.Left)
										| System.Windows.Forms.AnchorStyles.Right);
			this.m_listGroups.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_listGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader1});
			this.m_listGroups.FullRowSelect = true;
			this.m_listGroups.HideSelection = false;
			this.m_listGroups.Location = new System.Drawing.Point(0, 55);
			this.m_listGroups.MultiSelect = false;
			this.m_listGroups.Name = "m_listGroups";
			this.m_listGroups.Size = new System.Drawing.Size(237, 268);
			this.m_listGroups.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_listGroups.TabIndex = 12;
			this.m_listGroups.UseCompatibleStateImageBehavior = false;
			this.m_listGroups.View = System.Windows.Forms.View.Details;
			this.m_listGroups.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Groups";
			this.columnHeader1.Width = 234;
			// 
			// NavigationControl
			// 
			this.Controls.Add(this.m_listGroups);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.gradientPanelIntercomDevices);
			this.Name = "NavigationControl";
			this.Size = new System.Drawing.Size(240, 326);
			this.Load += new System.EventHandler(this.NavigationControl_Load);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Group methods & functionality
		/// <summary>
		/// When firstFire is true, the first item added is selected; the flag is then cleared so no
		/// later item is selected.
		/// </summary>
		private void BuildGroupList(bool firstFire)
		{
			Cursor.Current= Cursors.WaitCursor;
			m_listGroups.Items.Clear();
			if (m_agent != null) 
			{
				ArrayList m_groupData = m_agent.BuildGroupList();
				foreach (IntercomGroup group in m_groupData) 
				{
					ListViewItem lvi = new ListViewItem(group.Text);
					lvi.Tag = group;
					m_listGroups.Items.Add(lvi);
					if (firstFire) 
					{
						// At this point the list holds only one item, so it is the first group the
						// agent returned, even if ascending sort later places other items ahead of
						// it.
						m_listGroups.Items[0].Selected = true;
						firstFire = false;
					}
				}
			}
			Cursor.Current = Cursors.Default;
		}

		public void NavigationControl_Load(object sender, System.EventArgs e)
		{
			BuildGroupList(true);
			setButtonState();
		}

		public void buttonNew_Click(object sender, System.EventArgs e)
		{
			using(NewGroupForm form = new NewGroupForm(m_agent))
			{
				form.Text = "New Group Name";
				form.AcceptButton = form.buttonAdd;
				
				bool bSuccess = false;
				DialogResult dlgResult = DialogResult.OK;
				// The loop ends when AddGroup returns true or the dialog closes with anything
				// other than OK.
				while (!bSuccess && dlgResult == DialogResult.OK)
				{	// Loop until OK pressed & is valid - or user cancels
					dlgResult = form.ShowDialog(this);
					if (dlgResult == DialogResult.OK)
					{	// Add the group name to the list
						bSuccess = m_agent.AddGroup(form.GroupName);
						if (bSuccess) 
						{
							BuildGroupList(false);
							setButtonState();
						} 
						else 
						{
							// A false result is reported as a duplicate name, and the loop then
							// reshows the dialog.
							MessageBox.Show(this, "Group '" + form.GroupName + "' already exists!", "Group Name Already In Use", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						// This runs after every OK attempt, whether it succeeded or not, and tells
						// the agent no group is selected.
						m_agent.UpdateGroupData(null);
					}
				}
			}
		}

		/// <summary>
		/// Scans items in display order and returns the first group whose id matches, or null if
		/// none matches.
		/// </summary>
		public IntercomGroup GetGroupFromList(int groupId)
		{
			foreach (ListViewItem lvi in m_listGroups.Items)
			{
				IntercomGroup dev = lvi.Tag as IntercomGroup;
				if (dev != null)
				{
					if (dev.groupId == groupId)
					{
						return dev;
					}
				}
			}
			return null;
		}

		// Duplicate selected group, give it a new name
		private void buttonDuplicate_Click(object sender, System.EventArgs e)
		{
			// Copying needs exactly one selected item; with MultiSelect off, the count is 0 or 1.
			if (m_listGroups.SelectedItems.Count == 1)
			{
				IntercomGroup group = m_listGroups.SelectedItems[0].Tag as IntercomGroup;
				using(NewGroupForm form = new NewGroupForm(m_agent))
				{
					form.Text = "New Group Name";
					form.AcceptButton = form.buttonAdd;

					bool bSuccess = false;
					DialogResult dlgResult = DialogResult.OK;
					while (!bSuccess && dlgResult == DialogResult.OK)
					{	// Loop until OK pressed & is valid - or user cancels
						dlgResult = form.ShowDialog(this);
						if (dlgResult == DialogResult.OK)
						{	// Add the group name to the list
							// The agent copies the source group by its id under the new name.
							bSuccess = m_agent.CopyGroup(group.groupId, form.GroupName);
							if (bSuccess) 
							{
								BuildGroupList(false);
								setButtonState();
							} 
							else 
							{
								MessageBox.Show(this, "Group '" + form.GroupName + "' already exists!", "Group Name Already In Use", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							m_agent.UpdateGroupData(null);
						}
					}
				}
			}
			else
			{
				MessageBox.Show(this, "Please select a single group to be copied", "Select Group", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonDeleteGroup_Click(object sender, System.EventArgs e)
		{
			// Delete the selected group after confirmation
		
			if (m_listGroups.SelectedItems != null)
			{
				// The count is taken before any deletion, so 1 means the list's only group is the
				// one being removed.
				int count = m_listGroups.Items.Count;
				if (count > 0)
				{	
					foreach (ListViewItem lvi in m_listGroups.Items)
					{
						IntercomGroup dev = lvi.Tag as IntercomGroup;
						if (lvi.Selected)
						{
							m_CurrGroupId = dev.groupId;
							// Only groups with a positive id get the confirmation prompt; others
							// are passed over without a message.
							if (m_CurrGroupId > 0)
							{	
								string message = "Delete the group: '" + dev.Text + "'?";
								DialogResult res = MessageBox.Show(this, message, "Delete Group?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (res == DialogResult.Yes)
								{
									m_agent.DeleteGroup(dev.groupId);
									// Rebuild the whole group list
									BuildGroupList(false);
									if (count == 1) 
									{  // we lost the last group, reset the buttons
										setButtonState();
									}
									else 
									{	// check for dirty flag, else select the first group
										// While the agent reports dirty, no item is selected
										// automatically, so the selection stays empty after the
										// rebuild.
										if (!m_agent.IsDirty()) 
											m_listGroups.Items[0].Selected = true;
									}
								}
							}
						}
					}
				}
			}
			else
			{
				MessageBox.Show(this, "Please select the group to be deleted", "Select Group", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// Resyncs the agent and the buttons with whatever selection remains.
			m_list_SelectedIndexChanged(null, null);
		}

		public void setButtonState() 
		{
			// Copy and delete both need a selection; with nothing selected, both are disabled.
			this.buttonDuplicate.Enabled = (m_listGroups.SelectedItems.Count > 0);
			this.buttonDeleteGroup.Enabled = (m_listGroups.SelectedItems.Count > 0);
			// the All group cannot be deleted
			if (m_listGroups.SelectedItems.Count == 1)
			{
				IntercomGroup dev = m_listGroups.SelectedItems[0].Tag as IntercomGroup;
				// The match is exact and case-sensitive on the group's display name.
				if (dev.Text == "All" )
				{
					this.buttonDeleteGroup.Enabled = false;
				}
			}
		}

		private void m_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_listGroups.SelectedItems.Count > 0) 
			{
				IntercomGroup group = m_listGroups.SelectedItems[0].Tag as IntercomGroup;
				m_agent.UpdateGroupData(group);
			} 
			else 
			{
				m_agent.UpdateGroupData(null);
			}
			setButtonState();
		}

		/// <summary>
		/// Returns true and shows an error when any unselected item has the same text as the
		/// trimmed name; the selected item is skipped, so keeping its own name passes.
		/// </summary>
		private bool DuplicateName(string NewEditedName)
		{
			string test = NewEditedName.Trim();
			if (test != null || test != "") 
			{
				foreach (ListViewItem view in m_listGroups.Items) 
				{
					IntercomGroup group = view.Tag as IntercomGroup;
					// Suppress feedback with current selected one
					if (!view.Selected) {
						// need to compare against current name...bypass the list group name
						if (view.Text == test)
						{
							MessageBox.Show(this, "Group '" + test + "' already exists!", "Duplicate Group", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return true;	// dup name
						}
					}
				}
			}
			return false;
		}
		#endregion

		private void m_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Enables or disables both buttons together based only on whether anything is
			// selected.
			this.buttonDeleteGroup.Enabled = this.buttonDuplicate.Enabled = m_listGroups.SelectedItems.Count > 0;
		}
	}
}
