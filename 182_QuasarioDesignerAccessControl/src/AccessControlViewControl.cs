/*
 * Administration panel that lists either users or groups from AccessControlManager and lets the
 * operator add, modify and remove them through modal dialogs. A selection event from the
 * navigation agent sets user_view_ and calls refresh. refresh relabels the columns, reloads the
 * users, groups and rooms tables and rebuilds the list rows from them. Those three tables are
 * shared state: refresh fills them, and the dialogs read them to fill group lists and to turn
 * group and room IDs into names. Each add or modify, and each confirmed remove, ends with a
 * refresh so the rows match the manager's current data.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.AccessControl
{
	/// <summary>
	/// Summary description for AccessControlViewControl.
	/// </summary>
	public class AccessControlViewControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Set in the constructor and kept so Dispose can unsubscribe the same handler it
        /// registered.
        /// </summary>
        private AccessControlAgent agent_;

        // header stuff
        private GradientPanel header_;
        private GradientPanel sub_header_;

        // buttons
        private Button add_button_;
        private Button rem_button_;
        private Button mod_button_;
		
		private System.Windows.Forms.ListView list_view_;
		private System.Windows.Forms.ColumnHeader column_header_1_;
		private System.Windows.Forms.ColumnHeader column_header_2_;
		private System.Windows.Forms.ColumnHeader column_header_3_;
		private System.Windows.Forms.ColumnHeader column_header_4_;
		private System.Windows.Forms.ColumnHeader column_header_5_;
		private System.Windows.Forms.ColumnHeader column_header_6_;
		/// <summary>
		/// True shows users and false shows groups; set by OnNavSelectionChanged and read by
		/// set_headers, refresh and each button handler to choose between user and group dialogs.
		/// </summary>
		private bool user_view_;
		/// <summary>
		/// Index of the column last clicked for sorting; -1 matches no column, so the first click
		/// on any column sorts ascending.
		/// </summary>
		private int m_sortColumn = -1;

        /// <summary>
        /// Users as returned by AccessControlManager.GetUsers; the whole table is replaced on every
        /// refresh.
        /// </summary>
        private Hashtable users_;
        /// <summary>
        /// Groups keyed so that a uint group ID finds its Group; used to turn IDs into names in
        /// both views and to fill the dialogs' group list boxes.
        /// </summary>
        private Hashtable groups_;
        /// <summary>
        /// Rooms keyed by (uint)room.ID, filled by build_rooms and read when showing or ticking a
        /// group's rooms.
        /// </summary>
        private Hashtable rooms_;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        // constructor
        public AccessControlViewControl(AccessControlAgent agent)
        {
            // Starts in group view until the navigation agent reports a selection.
            user_view_ = false;
            InitializeComponent();

            // register with the agent
            agent_ = agent;
            // With this subscription every navigation selection reloads this control; Dispose
            // removes the handler so the agent stops calling a disposed control.
            agent_.SelectedItemChanged += new NavSelectionChangedHandler(OnNavSelectionChanged);

            // Empty tables, so handlers that run before the first refresh find no entries rather
            // than null.
            users_ = new Hashtable();
            groups_ = new Hashtable();
            rooms_ = new Hashtable();
        }

        // VisualStudio.NET InitializeComponent replacement to strip out elements we are not using
        private void InitializeComponent()
        {
            this.header_ = new Quasario.Designer.Controls.GradientPanel();
            this.sub_header_ = new Quasario.Designer.Controls.GradientPanel();
            this.mod_button_ = new System.Windows.Forms.Button();
            this.rem_button_ = new System.Windows.Forms.Button();
            this.add_button_ = new System.Windows.Forms.Button();
            this.list_view_ = new System.Windows.Forms.ListView();
			this.column_header_1_ = new System.Windows.Forms.ColumnHeader();
			this.column_header_2_ = new System.Windows.Forms.ColumnHeader();
			this.column_header_3_ = new System.Windows.Forms.ColumnHeader();
			this.column_header_4_ = new System.Windows.Forms.ColumnHeader();
			this.column_header_5_ = new System.Windows.Forms.ColumnHeader();
			this.column_header_6_ = new System.Windows.Forms.ColumnHeader();
            this.sub_header_.SuspendLayout();
            this.SuspendLayout();
            // 
            // header_
            // 
            this.header_.AutoScroll = true;
            this.header_.Dock = System.Windows.Forms.DockStyle.Top;
            this.header_.HasBottomBorder = true;
            this.header_.HasTopBorder = false;
            this.header_.Location = new System.Drawing.Point(0, 0);
            this.header_.Name = "header_";
            this.header_.PanelType = Quasario.Designer.Controls.GradientPanelType.Plain;
            this.header_.Size = new System.Drawing.Size(824, 23);
            this.header_.TabIndex = 18;
            this.header_.Text = "Security Administration";
            // 
            // sub_header_
            // 
            this.sub_header_.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.mod_button_,
																					   this.rem_button_,
																					   this.add_button_});
            this.sub_header_.Dock = System.Windows.Forms.DockStyle.Top;
            this.sub_header_.HasBottomBorder = true;
            this.sub_header_.HasTopBorder = false;
            this.sub_header_.Location = new System.Drawing.Point(0, 23);
            this.sub_header_.Name = "sub_header_";
            this.sub_header_.PanelType = Quasario.Designer.Controls.GradientPanelType.Plain;
            this.sub_header_.Size = new System.Drawing.Size(824, 23);
            this.sub_header_.TabIndex = 20;
            // 
            // mod_button_
            // 
            this.mod_button_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.mod_button_.BackColor = System.Drawing.Color.White;
            this.mod_button_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mod_button_.Location = new System.Drawing.Point(343, 1);
            this.mod_button_.Name = "mod_button_";
            this.mod_button_.Size = new System.Drawing.Size(75, 21);
            this.mod_button_.TabIndex = 7;
            this.mod_button_.Text = "Modify";
            this.mod_button_.Click += new System.EventHandler(this.mod_button__Click);
            // 
            // rem_button_
            // 
            this.rem_button_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.rem_button_.BackColor = System.Drawing.Color.White;
            this.rem_button_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rem_button_.Location = new System.Drawing.Point(453, 1);
            this.rem_button_.Name = "rem_button_";
            this.rem_button_.Size = new System.Drawing.Size(75, 21);
            this.rem_button_.TabIndex = 6;
            this.rem_button_.Text = "Remove";
            this.rem_button_.Click += new System.EventHandler(this.rem_button__Click);
            // 
            // add_button_
            // 
            this.add_button_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.add_button_.BackColor = System.Drawing.Color.White;
            this.add_button_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.add_button_.Location = new System.Drawing.Point(226, 1);
            this.add_button_.Name = "add_button_";
            this.add_button_.Size = new System.Drawing.Size(75, 21);
            this.add_button_.TabIndex = 5;
            this.add_button_.Text = "Add";
            this.add_button_.Click += new System.EventHandler(this.add_button__Click);
            // 
            // list_view_
            // 
            this.list_view_.AllowColumnReorder = true;
            this.list_view_.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.list_view_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.column_header_1_,
																						 this.column_header_2_,
																						 this.column_header_3_,
																						 this.column_header_4_,
																						 this.column_header_5_,
																						 this.column_header_6_});
            this.list_view_.Dock = System.Windows.Forms.DockStyle.Fill;
			this.list_view_.ForeColor = System.Drawing.SystemColors.WindowText;
			this.list_view_.FullRowSelect = true;
			this.list_view_.HideSelection = false;
            this.list_view_.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.list_view_.Location = new System.Drawing.Point(0, 46);
            this.list_view_.Name = "list_view_";
            this.list_view_.Size = new System.Drawing.Size(824, 378);
            this.list_view_.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.list_view_.TabIndex = 21;
            this.list_view_.View = System.Windows.Forms.View.Details;
            this.list_view_.DoubleClick += new System.EventHandler(this.list_view__DoubleClick);
            this.list_view_.SelectedIndexChanged += new System.EventHandler(this.list_view__SelectedIndexChanged);
			this.list_view_.ColumnClick += new ColumnClickEventHandler(this.ColumnClick);
			// 
			// column_header_1_
			// 
            this.column_header_1_.Width = 128;
			// 
			// column_header_2_
			// 
            this.column_header_2_.Width = 104;
			// 
			// column_header_3_
			// 
            this.column_header_3_.Width = 142;
			// 
			// column_header_4_
			// 
            this.column_header_4_.Width = 134;
			// 
			// column_header_5_
			// 
            this.column_header_5_.Width = 138;
			// 
			// column_header_6_
			// 
            this.column_header_6_.Width = 81;
			// 
			// AccessControlViewControl
			// 
			this.BackColor = System.Drawing.Color.White;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.list_view_,
																		   this.sub_header_,
																		   this.header_});
			this.Name = "AccessControlViewControl";
			this.Size = new System.Drawing.Size(824, 424);
			this.Load += new System.EventHandler(this.ViewControl_Load);
            this.sub_header_.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		protected override void Dispose(bool disposing)
		{
            if (disposing)
			{
				// A new delegate instance removes the earlier one because delegates compare equal
				// by target and method.
				agent_.SelectedItemChanged -= new NavSelectionChangedHandler(OnNavSelectionChanged);

				if (components != null)
				{
					components.Dispose();
				}
            }

            base.Dispose(disposing);
		}

		private void ColumnClick(Object o, ColumnClickEventArgs e)
		{
			// A new column starts ascending, and clicking the same column again flips the order:
			// click column 2 gives ascending, click it again gives descending, then click column 0
			// gives ascending again.
			if (e.Column != m_sortColumn)
			{
				// Set the sort column to the new one.
				m_sortColumn = e.Column;
				// Set the sort order to ascending by default.
				this.list_view_.Sorting = SortOrder.Ascending;
			}
			else
			{
				// Determine what the last sort order was and change it.
				if (this.list_view_.Sorting == SortOrder.Ascending)
					this.list_view_.Sorting = SortOrder.Descending;
				else
					this.list_view_.Sorting = SortOrder.Ascending;
			}

			// Call the sort method to manually sort.
			this.list_view_.ListViewItemSorter = new ListViewItemComparer(e.Column, this.list_view_.Sorting);

		}

        /// <summary>
        /// Called at the start of refresh; refresh then re-enables only Add, and
        /// list_view__SelectedIndexChanged turns Modify and Remove back on once something is
        /// selected.
        /// </summary>
        private void disable_buttons()
        {
            add_button_.Enabled = false;
            mod_button_.Enabled = false;
            rem_button_.Enabled = false;
        }

        /// <summary>
        /// The first load of the control fills the list, in group view unless the agent has already
        /// reported a selection.
        /// </summary>
        private void ViewControl_Load(object sender, System.EventArgs e)
        {
            this.refresh();
        }

        /// <summary>
        /// Walks sites, buildings, floors and rooms into rooms_. When there is no system root, the
        /// method returns before clearing, so rooms_ keeps its previous contents.
        /// </summary>
        private void build_rooms()
        {
            if (C4System.Instance.SystemRoot == null)
            {
                MessageBox.Show("Cannot obtain room information.");
                return;
            }

            rooms_.Clear();
            foreach (Site site in C4System.Instance.SystemRoot.Sites)
            {
                foreach (Building building in site.Buildings)
                {
                    foreach (Floor floor in building.Floors)
                    {
                        foreach (Room room in floor.Rooms)
                        {
                            // Hashtable.Add throws ArgumentException on a duplicate key, so two
                            // rooms with the same ID end the walk with an exception.
                            rooms_.Add((uint)room.ID, room);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Loads users, then groups, then rooms, stopping at the first null list, whose table is
        /// left empty. If users fail, groups_ and rooms_ keep whatever they held before.
        /// </summary>
        private void build_hash_tables()
        {
            // Replaces the table outright rather than merging into the old one.
            users_ = AccessControlManager.GetUsers();
            if (users_ == null)
            {
                users_ = new Hashtable();
                MessageBox.Show("Unable to retrieve user list");
                return;
            }

            groups_ = AccessControlManager.GetGroups();
            if (groups_ == null)
            {
                groups_ = new Hashtable();
                MessageBox.Show("Unable to retrieve group list");
                return;
            }

            // Rooms load only after both the user and the group lists have loaded.
            build_rooms();
        }

        /// <summary>
        /// Group view labels three columns and blanks the other three, matching the three cells
        /// that group rows fill.
        /// </summary>
        private void set_headers()
        {
            if (user_view_)
            {
                this.sub_header_.Text = "Users";
                this.column_header_1_.Text = "Fullname";
                this.column_header_2_.Text = "Login Name";
                this.column_header_3_.Text = "Email";
                this.column_header_4_.Text = "Phone";
                this.column_header_5_.Text = "Group Membership";
                this.column_header_6_.Text = "Superuser";
            }
            else
            {
                this.sub_header_.Text = "Groups";

                this.column_header_1_.Text = "Name";
                this.column_header_2_.Text = "Assigned Areas";
                this.column_header_3_.Text = "Administrator For";
                this.column_header_4_.Text = "";
                this.column_header_5_.Text = "";
                this.column_header_6_.Text = "";
            }
            
        }

        private void refresh()
        {
            this.list_view_.SuspendLayout();
            this.sub_header_.SuspendLayout();

            disable_buttons();

            // Rows are cleared before loading, so a failed load shows an empty list rather than
            // stale rows.
            this.list_view_.Items.Clear();

            set_headers();
            build_hash_tables();

            if (user_view_)
            {
                foreach (Quasario.Client.User user in users_.Values)
                {
                    ListViewItem lvi = new ListViewItem(user.Fullname);
                    lvi.Tag = user;
                    lvi.SubItems.Add(user.Login);
                    lvi.SubItems.Add(user.Email);
                    lvi.SubItems.Add(user.Phone);

                    // The placeholder survives only for a non-superuser with no group IDs; the
                    // first ID clears it so that names can be appended.
                    String groups_str = "unassigned";
                    if (user.Superuser)
                    {
                        // Superusers show "All" whatever their group IDs are.
                        groups_str = "All";
                    }
                    else
                    {
                        // Once first is true the placeholder has already been cleared, so later
                        // IDs only append.
                        bool first = false;
                        foreach (uint gid in user.group_ids_)
                        {
                            if (!first)
                            {
                                groups_str = "";
                                first = true;
                            }
                            // IDs missing from groups_ still appear, as "GID: n".
                            Group g = groups_[gid] as Group;
                            if (g != null)
                            {
                                groups_str += g.Name + ", ";
                            }
                            else
                            {
                                groups_str += "GID: " + gid + ", ";
                            }
                        }

                        // Trims the trailing separator, e.g. "Admins, GID: 7, " becomes "Admins,
                        // GID: 7"; TrimEnd strips every trailing comma and space, so a name ending
                        // in those characters loses them as well.
                        groups_str = groups_str.TrimEnd(',', ' ');
                    }

                    lvi.SubItems.Add(groups_str);
                    lvi.SubItems.Add(user.Superuser ? "yes" : "no");

                    list_view_.Items.Add(lvi);
                }
            }
            else
            {
                foreach (Group group in groups_.Values)
                {
                    ListViewItem lvi = new ListViewItem(group.Name);
                    lvi.Tag = group;

                    // Same placeholder pattern as the user groups: "no rooms" stays only when
                    // room_ids_ is empty, and unknown rooms show as "RID: n".
                    String rooms_str = "no rooms";
                    bool first = false;
                    foreach (uint rid in group.room_ids_)
                    {
                        if (!first)
                        {
                            rooms_str = "";
                            first = true;
                        }
                        Room r = rooms_[rid] as Room;
                        if (r != null)
                        {
                            rooms_str += r.Name + ", ";
                        }
                        else
                        {
                            rooms_str += "RID: " + rid + ", ";
                        }
                    }

                    // The placeholder has no trailing commas or spaces, so an empty room list
                    // keeps "no rooms" through the trim.
                    rooms_str = rooms_str.TrimEnd(',', ' ');
                    lvi.SubItems.Add(rooms_str);

                    // Fills the third column from group.admin_gids_, resolved through groups_ with
                    // the same "none" placeholder and "GID: n" fallback.
                    String admins_str = "none";
                    first = false;
                    foreach (uint gid in group.admin_gids_)
                    {
                        if (!first)
                        {
                            admins_str = "";
                            first = true;
                        }
                        Group g = groups_[gid] as Group;
                        if (g != null)
                        {
                            admins_str += g.Name + ", ";
                        }
                        else
                        {
                            admins_str += "GID: " + gid + ", ";
                        }
                    }

                    admins_str = admins_str.TrimEnd(',', ' ');
                    lvi.SubItems.Add(admins_str);

                    list_view_.Items.Add(lvi);
                }
            }

            // Add is available in both views; Modify and Remove wait for a selection.
            add_button_.Enabled = true;

            // Layout resumes without an immediate pass, in the reverse order of the suspends.
            this.sub_header_.ResumeLayout(false);
            this.list_view_.ResumeLayout(false);
        }

        // notification function for changes in TreeView
        public void OnNavSelectionChanged(object item)
        {
            // Only an item whose text is exactly "Users" selects user view; any other selection
            // shows groups.
            if (item.ToString() == "Users")
            {
                user_view_ = true;
            }
            else
            {
                user_view_ = false;
            }
            // Reloads from the manager on every selection change, even when the view is unchanged.
            this.refresh();
        }

        private void list_view__SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // One selected row allows Modify and Remove, several allow Remove only because the
            // dialogs edit a single item, and none allows neither.
            if (this.list_view_.SelectedItems.Count == 1)
            {
                mod_button_.Enabled = true;
                rem_button_.Enabled = true;
            }
            else if (this.list_view_.SelectedItems.Count > 1)
            {
                mod_button_.Enabled = false;
                rem_button_.Enabled = true;
            }
            else
            {
                mod_button_.Enabled = false;
                rem_button_.Enabled = false;
            }
        }

        private void list_view__DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click takes the same path as the Modify button, including its
            // single-selection check and the refresh afterwards.
            mod_button__Click(sender, e);
        }

        /// <summary>
        /// Adds every checked item of the tree that is a Room to the group, at any depth. Items
        /// that are not rooms are left out.
        /// </summary>
        private void do_room_tree(Group grp, DeviceTree tree)
        {
            foreach (object item in tree.CheckedObjects)
            {
                Room r = item as Room;
                if (r != null)
                {
                    // In modify mode show_group_form clears the group's rooms first, so the ticked
                    // rooms become the group's whole room set.
                    AccessControlManager.AddRoomToGroup(grp, r);
                }
            }
        }

        /// <summary>
        /// Checks the Room whose ID equals id, at any depth. Other items keep their state.
        /// </summary>
        private void check_room_tree(uint id, DeviceTree tree)
        {
            // IDs that are not in rooms_ are skipped and stay unticked, so they are not added back
            // when the dialog is saved after ClearRoomsFromGroup.
            Room r = rooms_[id] as Room;
            if (r != null)
            {
                tree.CheckObject(r);
            }
        }

        private void show_user_form(bool modify)
        {
            // The group list box holds every group in both add and modify mode.
            UserForm dlg = new UserForm();

            foreach (Group g in groups_.Values)
            {
                dlg.groups_checked_list_box_.Items.Add(g);
            }

            // Stays 0 in add mode; in modify mode it becomes the selected user's ID.
            uint userId = 0;

            // grab selected items
            if (modify)
            {
                dlg.Text = "Modify User";
                // mod_button__Click lets this run only with exactly one selected row, so the loop
                // fills the dialog from a single user.
                foreach (ListViewItem item in list_view_.SelectedItems)
                {
                    Quasario.Client.User user = item.Tag as Quasario.Client.User;

                    userId = user.Id;

                    if (user != null)
                    {
                        dlg.fullname_text_box_.Text = user.Fullname;
                        dlg.login_text_box_.Text = user.Login;
                        dlg.email_text_box_.Text = user.Email;
                        dlg.phone_text_box_.Text = user.Phone;
                        // Both password boxes start with the stored password, so saving without
                        // retyping keeps it.
                        dlg.password_text_box_.Text = user.Password;
                        dlg.verify_text_box_.Text = user.Password;
                        dlg.superuser_check_box_.Checked = user.Superuser;

                        foreach (uint gid in user.group_ids_)
                        {
                            for (int i = 0; i < dlg.groups_checked_list_box_.Items.Count; i++)
                            {
                                Group g = dlg.groups_checked_list_box_.Items[i] as Group;
                                // For a superuser every group in the list is ticked, once for each
                                // group ID the user holds; a superuser with no group IDs gets
                                // nothing ticked.
                                if ((g != null && g.Id == gid) || user.Superuser == true)
                                {
                                    dlg.groups_checked_list_box_.SetItemChecked(i, true);
                                }
                            }
                        }
                    }
                }
            }

            // The dialog does not open when the login in the box belongs to a user who is logged
            // in, unless the controller reports it is virtual; in add mode this check uses the
            // dialog's initial login text.
            if (C4System.Instance.Controller.isUserLoggedIn(dlg.login_text_box_.Text) == true && C4System.Instance.Controller.isVirtual() == false)
            {
                MessageBox.Show("Cannot change this user, since you are currently logged in.");
            }
            else
            {
                DialogResult ok = dlg.ShowDialog(this);
                if (ok == DialogResult.OK)
                {
                    // A fresh User is built from the dialog fields; the object in users_ is not
                    // edited in place.
                    Quasario.Client.User user = new Quasario.Client.User();
                    user.Login = dlg.login_text_box_.Text;
                    user.Email = dlg.email_text_box_.Text;
                    user.Fullname = dlg.fullname_text_box_.Text;
                    user.Password = dlg.password_text_box_.Text;
                    user.Phone = dlg.phone_text_box_.Text;
                    user.Superuser = dlg.superuser_check_box_.Checked;

                    if (modify)
                    {
                        user.Id = userId;
                        AccessControlManager.ModUser(user);
                    }
                    else
                    {
                        AccessControlManager.AddUser(user);
                    }

                    // Groups are assigned only when the Id is above zero after the call; otherwise
                    // the message blames a duplicate login.
                    if (user.Id > 0)
                    {
                        // Old group links are cleared only when modifying a non-superuser; for a
                        // superuser being modified the ticked groups are added on top of the
                        // existing links.
                        if (modify && !user.Superuser)
                        {
                            AccessControlManager.ClearGroupsFromUser(user);
                        }

                        foreach (Group g in dlg.groups_checked_list_box_.CheckedItems)
                        {
                            AccessControlManager.AddGroupToUser(user, g);
                        }
                    }
                    else
                    {
                        MessageBox.Show("User not added. User login must be unique.");
                    }
                }
            }

            // Runs on every path, including when the logged-in check refuses to open the dialog.
            dlg.Dispose();
        }

        /// <summary>
        /// One switch, so show_group_form can send each permission through ModPermOnGroup when
        /// modifying or AddPermToGroup when adding.
        /// </summary>
        private void perm_to_group(Group grp, Permission perm, bool modify)
        {
            if (modify)
            {
                AccessControlManager.ModPermOnGroup(grp, perm);
            }
            else
            {
                AccessControlManager.AddPermToGroup(grp, perm);
            }
        }

        private void show_group_form(bool modify)
        {
            GroupForm dlg = new GroupForm();

            uint groupId = 0;

            // grab selected items
            if (modify)
            {
                dlg.Text = "Modify Group";
                foreach (ListViewItem item in list_view_.SelectedItems)
                {
                    Group group = item.Tag as Group;

                    if (group != null)
                    {
                        groupId = group.Id;

                        dlg.name_text_box_.Text = group.Name;

                        // Each category is looked up by name in permissions_; a missing category
                        // leaves its three boxes as the dialog sets them.
                        Permission schedulePerm = group.permissions_["schedule"] as Permission;
                        if (schedulePerm != null)
                        {
                            dlg.set_perm_checks(dlg.schedule_check_box_read_, dlg.schedule_check_box_write_, dlg.schedule_check_box_execute_, schedulePerm);
                        }
                        Permission alarmsPerm = group.permissions_["alarms"] as Permission;
                        if (alarmsPerm != null)
                        {
                            dlg.set_perm_checks(dlg.alarm_check_box_read_, dlg.alarm_check_box_write_, dlg.alarm_check_box_execute_, alarmsPerm);
                        }
                        Permission modesPerm = group.permissions_["modes"] as Permission;
                        if (modesPerm != null)
                        {
                            dlg.set_perm_checks(dlg.modes_check_box_read_, dlg.modes_check_box_write_, dlg.modes_check_box_execute_, modesPerm);
                        }
                        Permission securityPerm = group.permissions_["security"] as Permission;
                        if (securityPerm != null)
                        {
                            dlg.set_perm_checks(dlg.security_check_box_read_, dlg.security_check_box_write_, dlg.security_check_box_execute_, securityPerm);
                        }
                        Permission mediaPerm = group.permissions_["media"] as Permission;
                        if (mediaPerm != null)
                        {
                            dlg.set_perm_checks(dlg.media_check_box_read_, dlg.media_check_box_write_, dlg.media_check_box_execute_, mediaPerm);
                        }
                        Permission comfortPerm = group.permissions_["comfort"] as Permission;
                        if (comfortPerm != null)
                        {
                            dlg.set_perm_checks(dlg.comfort_check_box_read_, dlg.comfort_check_box_write_, dlg.comfort_check_box_execute_, comfortPerm);
                        }
                        Permission lightsPerm = group.permissions_["lights"] as Permission;
                        if (lightsPerm != null)
                        {
                            dlg.set_perm_checks(dlg.lights_check_box_read_, dlg.lights_check_box_write_, dlg.lights_check_box_execute_, lightsPerm);
                        }

                        // populate gid checkedlistbox (ignore the group in question, since it cannot simply be its own superuser group)
                        foreach (Group g in groups_.Values)
                        {
                            // The group being edited is left out, so it can never be ticked as one
                            // of its own admin groups.
                            if (groupId != g.Id)
                            {
                                dlg.groups_checked_list_box_.Items.Add(g);
                            }
                        }

                        // Ticks in the room tree each room the group already has.
                        foreach (uint rid in group.room_ids_)
                        {
                            check_room_tree(rid, dlg.room_tree_);
                        }

                        // Ticks the group's current admin groups; IDs with no item in the list box
                        // tick nothing.
                        foreach (uint gid in group.admin_gids_)
                        {
                            for (int i = 0; i < dlg.groups_checked_list_box_.Items.Count; i++)
                            {
                                Group g = dlg.groups_checked_list_box_.Items[i] as Group;
                                if (g != null && g.Id == gid)
                                {
                                    dlg.groups_checked_list_box_.SetItemChecked(i, true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // populate gid checkedlistbox
                foreach (Group g in groups_.Values)
                {
                    // Add mode lists every group, because no group exists yet to exclude.
                    dlg.groups_checked_list_box_.Items.Add(g);
                }
            }

            DialogResult ok = dlg.ShowDialog(this);
            if (ok == DialogResult.OK)
            {
                // The new Group carries only the name and, when modifying, the ID; permissions,
                // rooms and admin groups are sent in separate calls afterwards.
                Group group = new Group();
                group.Name = dlg.name_text_box_.Text;

                if (modify)
                {
                    group.Id = groupId;
                    AccessControlManager.ModGroup(group);
                }
                else
                {
                    AccessControlManager.AddGroup(group);
                }

                if (group.Id > 0)
                {
                    // True when any admin group is ticked, and then used for all three flags of
                    // the "info" permission: ticking two groups gives true, true, true, and
                    // ticking none gives false, false, false.
                    bool isSuperuser = false;
                    if (dlg.groups_checked_list_box_.CheckedItems.Count > 0)
                    {
                        isSuperuser = true;
                    }
                    perm_to_group(group, new Permission("info", "c4.info.users", isSuperuser, isSuperuser, isSuperuser), modify);
                    // Every other category takes its read, write and execute flags straight from
                    // that category's three checkboxes in the dialog.
                    perm_to_group(group, new Permission("security", "c4.security", dlg.security_check_box_read_.Checked, dlg.security_check_box_write_.Checked, dlg.security_check_box_execute_.Checked), modify);
                    perm_to_group(group, new Permission("alarms", "c4.alarms", dlg.alarm_check_box_read_.Checked, dlg.alarm_check_box_write_.Checked, dlg.alarm_check_box_execute_.Checked), modify);
                    perm_to_group(group, new Permission("modes", "c4.modes", dlg.modes_check_box_read_.Checked, dlg.modes_check_box_write_.Checked, dlg.modes_check_box_execute_.Checked), modify);
                    perm_to_group(group, new Permission("schedule", "c4.schedule", dlg.schedule_check_box_read_.Checked, dlg.schedule_check_box_write_.Checked, dlg.schedule_check_box_execute_.Checked), modify);
                    perm_to_group(group, new Permission("media", "c4.media", dlg.media_check_box_read_.Checked, dlg.media_check_box_write_.Checked, dlg.media_check_box_execute_.Checked), modify);
                    perm_to_group(group, new Permission("comfort", "c4.comfort", dlg.comfort_check_box_read_.Checked, dlg.comfort_check_box_write_.Checked, dlg.comfort_check_box_execute_.Checked), modify);
                    perm_to_group(group, new Permission("lights", "c4.lights", dlg.lights_check_box_read_.Checked, dlg.lights_check_box_write_.Checked, dlg.lights_check_box_execute_.Checked), modify);

                    // Rooms and admin links are cleared only when modifying; the ticked rooms and
                    // admin groups are added again below.
                    if (modify)
                    {
                        AccessControlManager.ClearRoomsFromGroup(group);
                        AccessControlManager.ClearAdminsFromGroup(group);
                    }

                    // In add mode the new group starts with no rooms, so the ticked rooms are
                    // added directly without clearing.
                    do_room_tree(group, dlg.room_tree_);

                    foreach (Group checked_group in dlg.groups_checked_list_box_.CheckedItems)
                    {
                        AccessControlManager.AddAdminToGroup(group, checked_group);
                    }
                }
                else
                {
                    MessageBox.Show("Group not added. Group name must be unique.");
                }
            }

            dlg.Dispose();
        }

        private void add_button__Click(object sender, System.EventArgs e)
        {
            if (user_view_)
            {
                show_user_form(false);
            }
            else 
            {
                show_group_form(false);
            }
            // Refreshes whatever the dialog returned, including Cancel, so the tables are reloaded
            // either way.
            refresh();
        }

        private void mod_button__Click(object sender, System.EventArgs e)
        {
            // do not allow mod of more than one item
            if (list_view_.SelectedItems.Count != 1)
            {
                // Reached when zero rows or several rows are selected; in both cases no dialog
                // opens and nothing is refreshed.
                MessageBox.Show("More than one item was selected in the list !!!");
                return;
            }

            if (user_view_)
            {
                show_user_form(true);
            }
            else 
            {
                show_group_form(true);
            }
            refresh();
        }

        private void rem_button__Click(object sender, System.EventArgs e)
        {
            // Taken before asking, so the items removed are the ones selected when Remove was pressed.
            ListViewItem[] selected = new ListViewItem[list_view_.SelectedItems.Count];
            // CopyTo fills the array, which the delete loops below iterate.
            list_view_.SelectedItems.CopyTo(selected, 0);

            String users = "";

            if (user_view_)
            {
                // grab selected items
                foreach (ListViewItem item in list_view_.SelectedItems)
                {
                    Quasario.Client.User user = item.Tag as Quasario.Client.User;
                    // Builds the confirmation text, e.g. logins admin and guest give " admin
                    // guest" and the prompt "Really delete admin guest?".
                    users += " "+user.Login;
                }

                DialogResult result = MessageBox.Show("Really delete"+users+"?", "Remove Users", System.Windows.Forms.MessageBoxButtons.OKCancel);

                if (result == DialogResult.OK)
                {
                    foreach (ListViewItem item in selected)
                    {
                        Quasario.Client.User user = item.Tag as Quasario.Client.User;

                        if (user != null)
                        {
                            AccessControlManager.RemUser(user);
                        }
                    }
                }
                else
                {
                    // Cancel returns before the refresh, leaving the list and its selection as
                    // they were.
                    return;
                }
            }
            else 
            {
                String groups = "";
                // grab selected items
                foreach (ListViewItem item in list_view_.SelectedItems)
                {
                    Group group = item.Tag as Group;
                    // Same as the user case: names are appended with a leading space for the
                    // prompt.
                    groups += " "+group.Name;
                }

                DialogResult result = MessageBox.Show("Really delete"+groups+"?", "Remove Groups", System.Windows.Forms.MessageBoxButtons.OKCancel);

                if (result == DialogResult.OK)
                {
                    foreach (ListViewItem item in selected)
                    {
                        Group group = item.Tag as Group;

                        if (group != null)
                        {
                            AccessControlManager.RemGroup(group);
                        }
                    }
                }
                else
                {
                    // Cancel leaves the groups untouched and skips the refresh.
                    return;
                }
            }

            // Reloads the tables from the manager so the removed items drop out of the list.
            refresh();

            return;
        }

    }
}
