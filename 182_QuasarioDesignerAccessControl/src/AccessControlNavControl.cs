/*
 * Shows a navigation panel with a header above a fixed list of two entries, Users and Groups, and
 * reports which one the user picks. The list is filled when the control loads. Each selection
 * change passes the chosen entry's text to the agent, which raises its own selection event for its
 * listeners.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario;
using Quasario.Designer;
using Quasario.Designer.Interfaces;
using Quasario.Client;
using Quasario.Designer.Controls;


namespace Quasario.Designer.AccessControl
{
	public class AccessControlNavControl : System.Windows.Forms.UserControl
	{
		private AccessControlAgent agent_;
		private Quasario.Designer.Controls.GradientPanel header_;
		private System.Windows.Forms.ListView list_view_;
		private System.Windows.Forms.ColumnHeader columnHeader;

		/// <summary>
		/// The agent must not be null, because every single selection calls into it.
		/// </summary>
		public AccessControlNavControl(AccessControlAgent agent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			agent_ = agent;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.header_ = new GradientPanel();
            this.list_view_ = new System.Windows.Forms.ListView();
            this.columnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // header_
            // 
            this.header_.Dock = System.Windows.Forms.DockStyle.Top;
            this.header_.HasBottomBorder = true;
            this.header_.HasTopBorder = false;
            this.header_.Location = new System.Drawing.Point(0, 0);
            this.header_.Name = "header_";
            this.header_.PanelType = Quasario.Designer.Controls.GradientPanelType.TopNavBar;
            this.header_.Size = new System.Drawing.Size(215, 23);
            this.header_.TabIndex = 11;
            this.header_.Text = "Selected View";
            // 
            // list_view_
            // 
            this.list_view_.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.list_view_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader});
            this.list_view_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list_view_.ForeColor = System.Drawing.SystemColors.WindowText;
            this.list_view_.FullRowSelect = true;
            this.list_view_.HideSelection = false;
            this.list_view_.Location = new System.Drawing.Point(0, 23);
            this.list_view_.MultiSelect = false;
            this.list_view_.Name = "list_view_";
            this.list_view_.Size = new System.Drawing.Size(215, 257);
            this.list_view_.TabIndex = 9;
            this.list_view_.View = System.Windows.Forms.View.List;
            this.list_view_.SelectedIndexChanged += new System.EventHandler(this.list_view_SelectedIndexChanged);
            // 
            // columnHeader
            // 
            this.columnHeader.Text = "";
            this.columnHeader.Width = 234;
            // 
            // AccessControlNavControl
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.list_view_);
            this.Controls.Add(this.header_);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(215, 280);
            this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}

		#endregion
		private void OnLoad(object sender, EventArgs e)
		{
			// Repaints first so the panel is drawn before the wait cursor appears while icons
			// load.
			this.Update();
			Cursor.Current = Cursors.WaitCursor;

			// Clearing the items and attaching a fresh ImageList stops repeated loads from
			// duplicating entries or misaligning image indexes.
			list_view_.Items.Clear();
			list_view_.SmallImageList = new ImageList();
			list_view_.SmallImageList.ImageSize = new Size(16, 16);
			
			// users
			ListViewItem usersItem = new ListViewItem("Users");
			// Images.Add returns the index of the image it just added, so each item points at its
			// own icon: 0 for Users and 1 for Groups.
			usersItem.ImageIndex = list_view_.SmallImageList.Images.Add(C4System.Instance.FileManager.LoadImage("locations_sm\\user.gif", false, ""), System.Drawing.Color.Transparent);
			list_view_.Items.Add(usersItem);

			// groups
			ListViewItem groupsItem = new ListViewItem("Groups");
			groupsItem.ImageIndex = list_view_.SmallImageList.Images.Add(C4System.Instance.FileManager.LoadImage("locations_sm\\group.gif", false, ""), System.Drawing.Color.Transparent);
			list_view_.Items.Add(groupsItem);

			Cursor.Current = Cursors.Default;
		}

		private void list_view_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so the count is 0 or 1. Deselecting gives 0 and raises nothing.
			if (list_view_.SelectedItems.Count == 1)
			{
				agent_.FireSelectionChanged(list_view_.SelectedItems[0].Text);
			}
		}
	}
}
