/*
 * Shows the agent's users in an ObjectListView grouped by type, and lets the operator add or
 * delete users. On load it subscribes to the agent's user events and requests the list. Every
 * handler first re-posts itself to the UI thread with BeginInvoke when called from another thread.
 * Add and delete only send commands through the agent; the list changes when the matching added or
 * removed event comes back. Dispose removes the same subscriptions that Load added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using BrightIdeasSoftware;


namespace belriro
{
	public class NavigationControl : System.Windows.Forms.UserControl
	{
		#region Methods

		public NavigationControl(Agent agent)
		{
			InitializeComponent();

			agent_ = agent;
		}

		/// <summary>
		/// Subscriptions are made before GetUsers, so the reply, which may be handled during that
		/// call, already has a listener.
		/// </summary>
		private void NavigationControl_Load(object sender, System.EventArgs e)
		{	
			agent_.UserDataEvent += new Agent.UserDataHandler(onUserDataEvent);
		    agent_.UserAuthenticationEvent += new Agent.UserAutenticationHandler(onUserAuthenticatedEvent);
		    agent_.UserAddedEvent += new Agent.UserAddedHandler(onUserAddedEvent);
		    agent_.UserUpdatedEvent += new Agent.UserUpdatedHandler(onUserUpdatedEvent);
		    agent_.UserRemovedEvent += new Agent.UserRemovedHandler(onUserRemovedEvent);

		    listView_.UseFiltering = true;
            // STOCK users are filtered out of the display.
            listView_.ModelFilter = new ModelFilter(
                    delegate(object x) { return ((UserData)x).UserType != UserTypes.STOCK; });

		    // The wait cursor is reset only in onUserDataEvent, so it stays until a users message
		    // has been handled.
		    Cursor = Cursors.WaitCursor;
		    agent_.GetUsers();
		}

 		/// <summary>
 		/// MultiSelect is off, so at most one user is considered. Nothing is removed here; the row
 		/// goes away when UserRemovedEvent arrives for that username.
 		/// </summary>
 		private void DeleteSelection()
		{
			if (listView_.SelectedItems.Count > 0)
			{
				UserData ud = listView_.SelectedObject as UserData;
				if (ud != null)
				{
				    string s = "Delete the user: \"" + ud.Username + "\"?";
				    if (MessageBox.Show(this, s, "Delete User?", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
				        == DialogResult.Yes)
				    {
				        agent_.DeleteUser(ud.Username);
				    }
                }
			}
		}

        private void onUserDataEvent(List<UserData> users)
        {
            // Re-posting keeps list updates on the thread that owns the control, and the return
            // stops the off-thread call from touching the list as well.
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate 
                    { 
                        onUserDataEvent(users);
                    }));
                return;
            }

            listView_.SetObjects(users);
			// Groups are rebuilt after every change, keyed on the hidden type column in ascending
			// order.
			listView_.BuildGroups(olvColumnType,SortOrder.Ascending);
			Cursor = Cursors.Default;
        }

        /// <summary>
        /// Marshaled to the UI thread, then takes no further action.
        /// </summary>
        private void onUserAuthenticatedEvent(bool authenticated)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    onUserAuthenticatedEvent(authenticated);
                }));
                return;
            }
        }

        private void onUserAddedEvent(UserData user)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    onUserAddedEvent(user);
                }));
                return;
            }
            listView_.AddObject(user);
            listView_.BuildGroups(olvColumnType, SortOrder.Ascending);
        }

        /// <summary>
        /// Marshaled to the UI thread, then takes no further action.
        /// </summary>
        private void onUserUpdatedEvent(string username)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    onUserUpdatedEvent(username);
                }));
                return;
            }
        }

        private void onUserRemovedEvent(string username)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    onUserRemovedEvent(username);
                }));
                return;
            }
            // Matches on username. Returning right after the first removal means the loop never
            // moves on over the collection it just changed, and only one entry with that name is
            // removed.
            foreach (UserData userData in listView_.Objects)
            {
                try
                {
                    if (userData.Username == username)
                    {
                        listView_.RemoveObject(userData);
                        listView_.BuildGroups(olvColumnType, SortOrder.Ascending);
                        return;
                    }
                }
                catch (System.ArgumentException)
                { }
            }
        }

		private void listView__SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// When the selection is cleared, the delete button state and the agent's SelectedUser
			// keep their last values.
			if(listView_.SelectedObject == null)
			{
				return;
			}
            UserData ud = listView_.SelectedObject as UserData;
            if (ud != null)
            {
                // Only LOCAL users can be deleted; every other type disables the button.
                if (ud.UserType == UserTypes.LOCAL)
                {
                    deleteUserButton_.Enabled = true;
                }
                else
                {
                    deleteUserButton_.Enabled = false;
                }
                agent_.FireSelectedItemChanged(ud);
            }
		}

        private void addUserButton__Click(object sender, System.EventArgs e)
        {
            NewUserForm newUserForm = new NewUserForm();
            //Add the names already in use
            try
            {
                // UsedNames receives every listed username. An ArgumentException from Add is
                // ignored, but any other failure while reading the list cancels the dialog
                // entirely.
                foreach (UserData userData in listView_.Objects)
                {
                    try
                    {
                        newUserForm.UsedNames.Add(userData.Username);
                    }
                    catch (System.ArgumentException)
                    { }
                }
            }
            catch (System.Exception)
            {
                return;
            }

            if (newUserForm.ShowDialog(this) == DialogResult.OK)
            {
                // The list is not updated here; the new row comes from UserAddedEvent.
                agent_.AddUser(newUserForm.Username, newUserForm.Password);
            }
        }

        private void deleteUserButton__Click(object sender, System.EventArgs e)
        {
            DeleteSelection();
        }

		private void listView__KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				DeleteSelection();
			}
            if (e.KeyCode == Keys.Insert)
            {
                // The click handler does not read its event arguments, so null is passed.
                addUserButton__Click(sender, null);
            }
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // New delegate instances remove the earlier subscriptions because delegates
                // compare equal by target and method. If Load never ran, these removals do
                // nothing.
                agent_.UserDataEvent -= new Agent.UserDataHandler(onUserDataEvent);
                agent_.UserAuthenticationEvent -= new Agent.UserAutenticationHandler(onUserAuthenticatedEvent);
                agent_.UserAddedEvent -= new Agent.UserAddedHandler(onUserAddedEvent);
                agent_.UserUpdatedEvent -= new Agent.UserUpdatedHandler(onUserUpdatedEvent);
                agent_.UserRemovedEvent -= new Agent.UserRemovedHandler(onUserRemovedEvent);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

 		#endregion Methods

		#region Member Components

		/// <summary>
		/// The type column is added to AllColumns but not to Columns, and is invisible, so it
		/// serves only as the grouping key. The username column cannot be sorted, edited or hidden.
		/// </summary>
		private void InitializeComponent()
		{
            this.gradientPanel1 = new GradientPanel();
            this.deleteUserButton_ = new System.Windows.Forms.Button();
            this.addUserButton_ = new System.Windows.Forms.Button();
            this.listView_ = new ObjectListView();
            this.olvColumnUserName_ = new OLVColumn();
            this.olvColumnType = new OLVColumn();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView_)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.deleteUserButton_);
            this.gradientPanel1.Controls.Add(this.addUserButton_);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.HorizontalAuthoringArea;
            this.gradientPanel1.Size = new System.Drawing.Size(300, 23);
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.Text = "Identity Agent";
            // 
            // deleteUserButton_
            // 
            this.deleteUserButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteUserButton_.Location = new System.Drawing.Point(221, 0);
            this.deleteUserButton_.Name = "deleteUserButton_";
            this.deleteUserButton_.Size = new System.Drawing.Size(75, 22);
            this.deleteUserButton_.TabIndex = 1;
            this.deleteUserButton_.Text = "Delete User";
            this.deleteUserButton_.UseVisualStyleBackColor = true;
            this.deleteUserButton_.Click += new System.EventHandler(this.deleteUserButton__Click);
            // 
            // addUserButton_
            // 
            this.addUserButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addUserButton_.Location = new System.Drawing.Point(142, 0);
            this.addUserButton_.Name = "addUserButton_";
            this.addUserButton_.Size = new System.Drawing.Size(75, 22);
            this.addUserButton_.TabIndex = 0;
            this.addUserButton_.Text = "Add User";
            this.addUserButton_.UseVisualStyleBackColor = true;
            this.addUserButton_.Click += new System.EventHandler(this.addUserButton__Click);
            // 
            // listView_
            // 
            this.listView_.AllColumns.Add(this.olvColumnUserName_);
            this.listView_.AllColumns.Add(this.olvColumnType);
            this.listView_.CellEditUseWholeCell = false;
            this.listView_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnUserName_});
            this.listView_.Cursor = System.Windows.Forms.Cursors.Default;
            this.listView_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_.EmptyListMsg = "No Users Defined";
            this.listView_.FullRowSelect = true;
            this.listView_.HideSelection = false;
            this.listView_.Location = new System.Drawing.Point(0, 23);
            this.listView_.MultiSelect = false;
            this.listView_.Name = "listView_";
            this.listView_.SelectAllOnControlA = false;
            this.listView_.SelectColumnsOnRightClick = false;
            this.listView_.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.listView_.Size = new System.Drawing.Size(300, 207);
            this.listView_.TabIndex = 2;
            this.listView_.UseCompatibleStateImageBehavior = false;
            this.listView_.View = System.Windows.Forms.View.Details;
            this.listView_.SelectedIndexChanged += new System.EventHandler(this.listView__SelectedIndexChanged);
            this.listView_.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView__KeyDown);
            // 
            // olvColumnUserName_
            // 
            this.olvColumnUserName_.AspectName = "Username";
            this.olvColumnUserName_.AutoCompleteEditor = false;
            this.olvColumnUserName_.AutoCompleteEditorMode = System.Windows.Forms.AutoCompleteMode.None;
            this.olvColumnUserName_.FillsFreeSpace = true;
            this.olvColumnUserName_.Hideable = false;
            this.olvColumnUserName_.IsEditable = false;
            this.olvColumnUserName_.Searchable = false;
            this.olvColumnUserName_.ShowTextInHeader = false;
            this.olvColumnUserName_.Sortable = false;
            this.olvColumnUserName_.Text = "User Name";
            this.olvColumnUserName_.UseFiltering = false;
            this.olvColumnUserName_.Width = 200;
            // 
            // olvColumnType
            // 
            this.olvColumnType.AspectName = "UserTypeStr";
            this.olvColumnType.IsVisible = false;
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView_);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(300, 230);
            this.Load += new System.EventHandler(this.NavigationControl_Load);
            this.gradientPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listView_)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion Member Components

		#region Member Variables

        private readonly Agent agent_;

		private System.ComponentModel.IContainer components;
		private GradientPanel gradientPanel1;
        private Button addUserButton_;
        private Button deleteUserButton_;
        private ObjectListView listView_;
        private OLVColumn olvColumnUserName_;
        private OLVColumn olvColumnType;


		#endregion Member Variables
	}
}
