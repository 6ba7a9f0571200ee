/*
 * Shows the agent's intercom groups in a sorted, single-select list and lets the user create,
 * rename and delete them through a modal name dialog. When the agent raises a group or device
 * change event, the handler first moves onto the UI thread with Invoke and then rebuilds the list.
 * Whenever the selection changes, the IntercomGroup stored in the selected item's Tag is kept in
 * current_group_ and passed to the agent. set_button_state runs after each rebuild or selection
 * change, and it enables Rename and Delete only when a group other than one named "All" is
 * selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace garrino
{
	/// <summary>
	/// Summary description for NavigationControl.
	/// </summary>
	public class NavigationControl : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.Container components;
        private Quasario.Designer.Controls.GradientPanel gradientPanelIntercomDevices;
        private readonly Agent m_agent;
        private System.Windows.Forms.Panel panelButtons;
        private Button btnRenameGroup;
        private System.Windows.Forms.Button buttonDeleteGroup;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ListView m_listGroups;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Group behind the current selection, or null. The selection handler sets it, device
        /// changes and deletions clear it, and list rebuilds use it to restore the selection.
        /// </summary>
        private IntercomGroup current_group_;

        public NavigationControl(Agent agent)
        {
            InitializeComponent();
            this.m_agent = agent;
            // Both handlers are removed again in Dispose, so the agent keeps no reference to a
            // disposed control.
            this.m_agent.OnGroupChanged += OnGroupChanged;
            this.m_agent.OnDeviceChanged += OnDeviceChanged;
        }
        protected override void Dispose(bool disposing)
        {
            m_listGroups.SelectedIndexChanged -= new EventHandler(m_list_SelectedIndexChanged);
            this.m_agent.OnGroupChanged -= OnGroupChanged;
            this.m_agent.OnDeviceChanged -= OnDeviceChanged;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Agent events may arrive on another thread, so the handler calls itself again
        /// synchronously on the UI thread before touching the list. After the rebuild it selects
        /// the item whose group Equals current_group_. If no item matches, it falls back to the
        /// first item in sorted order.
        /// </summary>
        private void OnGroupChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GroupChanged(OnGroupChanged));
                return;
            }

            build_group_list();
            if (this.current_group_ != null)
            {
                foreach (ListViewItem item in m_listGroups.Items)
                {
                    IntercomGroup group = item.Tag as IntercomGroup;
                    if (group != null && group.Equals(this.current_group_))
                    {
                        item.Selected = true;
                        return;
                    }
                }
            }

            // default
            m_listGroups.Items[0].Selected = true;
        }

        /// <summary>
        /// A device change, unlike a group change, drops the selection entirely and resets
        /// current_group_. Rename and Delete then stay disabled until the user picks a group again.
        /// </summary>
        private void OnDeviceChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeviceChanged(OnDeviceChanged));
                return;
            }

            build_group_list();
            m_listGroups.SelectedItems.Clear();
            this.current_group_ = null;
            set_button_state();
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
            this.btnRenameGroup = new System.Windows.Forms.Button();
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
            this.gradientPanelIntercomDevices.PanelType = ((Quasario.Designer.Controls.GradientPanelType)(1));
            this.gradientPanelIntercomDevices.Size = new System.Drawing.Size(240, 23);
            this.gradientPanelIntercomDevices.TabIndex = 2;
            this.gradientPanelIntercomDevices.Text = "Intercom Groups";
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.Controls.Add(this.btnRenameGroup);
            this.panelButtons.Controls.Add(this.buttonDeleteGroup);
            this.panelButtons.Controls.Add(this.buttonNew);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 23);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(240, 26);
            this.panelButtons.TabIndex = 3;
            // 
            // btnRenameGroup
            // 
            this.btnRenameGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRenameGroup.FlatStyle = FlatStyle.System;
            this.btnRenameGroup.Location = new System.Drawing.Point(128, 4);
            this.btnRenameGroup.Name = "btnRenameGroup";
            this.btnRenameGroup.Size = new System.Drawing.Size(60, 19);
            this.btnRenameGroup.TabIndex = 9;
            this.btnRenameGroup.Text = "Rename";
            this.btnRenameGroup.Click += new System.EventHandler(this.btnRenameGroup_Click);
            // 
            // buttonDeleteGroup
            // 
            this.buttonDeleteGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeleteGroup.FlatStyle = FlatStyle.System;
            this.buttonDeleteGroup.Location = new System.Drawing.Point(188, 4);
            this.buttonDeleteGroup.Name = "buttonDeleteGroup";
            this.buttonDeleteGroup.Size = new System.Drawing.Size(48, 19);
            this.buttonDeleteGroup.TabIndex = 8;
            this.buttonDeleteGroup.Text = "Delete";
            this.buttonDeleteGroup.Click += new System.EventHandler(this.buttonDeleteGroup_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNew.FlatStyle = FlatStyle.System;
            this.buttonNew.Location = new System.Drawing.Point(80, 4);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(48, 19);
            this.buttonNew.TabIndex = 7;
            this.buttonNew.Text = "New";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // m_listGroups
            // 
            this.m_listGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.m_listGroups.SelectedIndexChanged += new EventHandler(m_list_SelectedIndexChanged);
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
            this.Load += new EventHandler(NavigationControl_Load);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        /// <summary>
        /// Clears the list and refills it from the agent's groups. Each item carries its
        /// IntercomGroup in Tag, so handlers can get from an item back to its group. Reselection
        /// here matches on Name, not Equals.
        /// </summary>
        private void build_group_list()
        {
            Cursor.Current = Cursors.WaitCursor;
            m_listGroups.Items.Clear();

            if (m_agent != null)
            {
                foreach (IntercomGroup group in m_agent.build_group_list())
                {
                    ListViewItem lstitem = new ListViewItem(group.Name);
                    lstitem.Tag = group;
                    m_listGroups.Items.Add(lstitem);

                    if (this.current_group_ != null && group.Name == this.current_group_.Name)
                    {
                        lstitem.Selected = true;
                    }
                }
            }

            Cursor.Current = Cursors.Default;
        }

		/// <summary>
		/// The list is first filled at load rather than in the constructor. current_group_ is still
		/// null at that point, so nothing is selected and both buttons start disabled.
		/// </summary>
		public void NavigationControl_Load(object sender, System.EventArgs e)
		{
            build_group_list();
            set_button_state();
            return;
		}

        /// <summary>
        /// Shows the same dialog again and again until create_group returns true or the user
        /// cancels. When create_group returns false, the name is reported as taken and the dialog
        /// reopens with the typed text still in the box. Every OK attempt ends with
        /// update_group_data(null).
        /// </summary>
        public void buttonNew_Click(object sender, System.EventArgs e)
        {
            using (NewGroupForm frm = new NewGroupForm())
            {
                frm.Text = "New Group Name";
                frm.AcceptButton = frm.buttonAdd;
                bool valid_name = false;
                DialogResult result = DialogResult.OK;

                while (!valid_name && result == DialogResult.OK)
                {
                    result = frm.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        valid_name = m_agent.create_group(frm.GroupName);
                        if (valid_name)
                        {
                            build_group_list();
                            set_button_state();
                        }
                        else
                        {
                            MessageBox.Show(this, "Group '" + frm.GroupName + "' already exists!", "Group Name Already In Use", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        m_agent.update_group_data(null);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the name and ID before the dialog opens, and depends on current_group_ being set.
        /// set_button_state keeps this button disabled while nothing is selected. The dialog is
        /// prefilled with the current name, and the group is renamed by ID.
        /// </summary>
        private void btnRenameGroup_Click(object sender, EventArgs e)
        {
            string groupName = this.current_group_.Name;
            int groupID = this.current_group_.ID;
            using (NewGroupForm frm = new NewGroupForm(groupName))
            {
                frm.Text = "Edit Group Name";
                frm.AcceptButton = frm.buttonAdd;
                bool valid_name = false;
                DialogResult result = DialogResult.OK;

                while (!valid_name && result == DialogResult.OK)
                {
                    result = frm.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        valid_name = true;
                        m_agent.rename_group(groupID, frm.GroupName);
                        if (valid_name)
                        {
                            build_group_list();
                            set_button_state();
                        }
                        else
                        {
                            MessageBox.Show(this, "Group '" + frm.GroupName + "' already exists!", "Group Name Already In Use", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        m_agent.update_group_data(null);
                    }
                }
            }
        }

        /// <summary>
        /// Deleting needs a selected group with an ID above zero and a Yes answer to the
        /// confirmation. Afterwards the selection and current_group_ are cleared, so nothing refers
        /// to the removed group. update_group_data(null) runs on every path, including No and the
        /// no-selection message.
        /// </summary>
        private void buttonDeleteGroup_Click(object sender, System.EventArgs e)
        {
            if (this.current_group_ != null)
            {
                if (this.m_listGroups.Items.Count > 0 && this.current_group_.ID > 0)
                {
                    string message = "" + "Delete the group: '" + this.current_group_.Name + "'?";
                    if (MessageBox.Show(this, message, "Delete Group?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        m_agent.delete_group(this.current_group_.ID);
                        build_group_list();
                        m_listGroups.SelectedItems.Clear();
                        this.current_group_ = null;
                        set_button_state();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Please select the group to be deleted", "Select Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            m_agent.update_group_data(null);
        }

        /// <summary>
        /// Both buttons first follow whether anything is selected, and then the "All" group is
        /// excluded. For example, selecting "All" gives a count of 1, the tag's name matches, and
        /// both buttons end up disabled.
        /// </summary>
        public void set_button_state()
        {
            this.btnRenameGroup.Enabled = (this.m_listGroups.SelectedItems.Count > 0);
            this.buttonDeleteGroup.Enabled = (this.m_listGroups.SelectedItems.Count > 0);
            if (this.m_listGroups.SelectedItems.Count == 1)
            {
                var focusedListViewItem = this.m_listGroups.SelectedItems[0];
                var item = focusedListViewItem.Tag as IntercomGroup;
                if (item.Name == "All")
                {
                    this.buttonDeleteGroup.Enabled = false;
                    this.btnRenameGroup.Enabled = false;
                }
            }
        }

        /// <summary>
        /// MultiSelect is off, so at most one item is selected, and its tag becomes the current
        /// group. When the selection is cleared the current group becomes null. The agent is told
        /// before the buttons are refreshed.
        /// </summary>
        private void m_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_listGroups.SelectedItems.Count > 0)
            {
                var item = m_listGroups.SelectedItems[0].Tag as IntercomGroup;
                this.current_group_ = item;
            }
            else
            {
                this.current_group_ = null;
            }

            m_agent.update_group_data(this.current_group_);
            set_button_state();
        }

        /// <summary>
        /// Compares the trimmed name with the text of every unselected item, so the selected group
        /// is not counted as its own duplicate. On the first match it shows a message and returns
        /// true.
        /// </summary>
        private bool DuplicateName(string NewEditedName)
        {
            string uname = NewEditedName.Trim();
            if (uname != null || uname != "")
            {
                foreach (ListViewItem item in m_listGroups.Items)
                {
                    if (!item.Selected && item.Text == uname)
                    {
                        MessageBox.Show(this, "Group '" + uname + "' already exists!", "Duplicate Group", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return true;
                    }
                }
            }
            return false;
        }
    }


    /// <summary>
    /// Modal name dialog. GroupName stays null until OK is clicked, because only the OK click
    /// handler copies the text box into it.
    /// </summary>
    public class NewGroupForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxGroupName;
        public System.Windows.Forms.Label labelName;

		private System.ComponentModel.Container components = null;

		private string m_name;
		public string GroupName { get { return m_name; } }

		public NewGroupForm()
		{
			InitializeComponent();
		}

		public NewGroupForm(string group_name)
		{
			InitializeComponent();
            // Setting Text raises TextChanged, so OK is enabled at once if the prefilled name
            // passes the character check.
            textBoxGroupName.Text = group_name;
		}

        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewGroupForm));
            this.textBoxGroupName = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Location = new System.Drawing.Point(72, 24);
            this.textBoxGroupName.MaxLength = 30;
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new System.Drawing.Size(160, 20);
            this.textBoxGroupName.TabIndex = 0;
            this.textBoxGroupName.TextChanged += new System.EventHandler(this.textBoxGroupName_TextChanged);
            //
            // buttonAdd
            //
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAdd.Enabled = false;
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Location = new System.Drawing.Point(112, 56);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(56, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "OK";
            this.buttonAdd.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(176, 56);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.Location = new System.Drawing.Point(16, 24);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(48, 16);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "Name";
            // 
            // NewGroupForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(242, 104);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.textBoxGroupName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewGroupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Group Name";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
            // Runs before ShowDialog returns OK, so callers get the text exactly as typed, without
            // trimming.
            m_name = textBoxGroupName.Text;
        }

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Dispose(false);
			Close();
		}

		private void textBoxGroupName_TextChanged( object sender, System.EventArgs e)
		{
			// OK stays disabled for blank or whitespace-only text and for any text containing ', @
			// or !. For example, "Lobby" enables it, while "Lobby!" and "   " do not. The box also
			// caps input at 30 characters.
			buttonAdd.Enabled = !textBoxGroupName.Text.Contains("'") && !textBoxGroupName.Text.Contains("@") && !textBoxGroupName.Text.Contains("!") && !textBoxGroupName.Text.Trim().Equals("");
		}
    }
}
