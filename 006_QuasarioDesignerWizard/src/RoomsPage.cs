/*
 * A wizard page where the user builds a list of rooms from a fixed set of room types and names
 * each new room in place. The right-hand list holds the types, each row tagged with its name and
 * two image paths. The left-hand list mirrors the rooms under the system root and is rebuilt each
 * time the page is shown. Adding a room goes through AddRoom, which asks the item manager for the
 * room and then opens a floating text box over the new row. Leaving that box, or pressing Return
 * in it, writes the typed name to both the row and the item manager.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Summary description for RoomsPage.
	/// </summary>
	public class RoomsPage : WizardPage
	{
		ArrowAddButton m_addButton;
		DeleteButton m_removeButton;
		Label label1;
		Label label2;
		EditButton button1;
		PictureBox pictureBox1;
		ListView m_roomList;
		ColumnHeader columnHeader1;
		ListView m_templateList;
		ColumnHeader columnHeader2;
        /// <summary>
        /// One room type: the name given to new rooms, plus paths to a small and a large image. The
        /// small path is loaded for the template icon, and both paths are passed to the item
        /// manager when a room is created.
        /// </summary>
        private class ItemData
        {
            public string Name;
            public string SmallImage;
            public string LargeImage;

            public ItemData(string name, string smallImage, string largeImage)
            {
                this.Name = name;
                this.SmallImage = smallImage;
                this.LargeImage = largeImage;
            }
        }
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public RoomsPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ListViewAPI.SetLabelTips(m_roomList);
			ListViewAPI.SetLabelTips(m_templateList);

			// Each list gets its own 16x16 image list. A row's ImageIndex is the index returned
			// when its icon is appended, so rows and icons are paired by position.
			m_roomList.SmallImageList = new ImageList();
			m_roomList.SmallImageList.ImageSize = new System.Drawing.Size(16,16);
			m_templateList.SmallImageList = new ImageList();
			m_templateList.SmallImageList.ImageSize = new System.Drawing.Size(16,16);

            // "Master" and "Bedroom" use the same icon files, so two template rows show the same
            // picture but create rooms with different names.
            ItemData[] roomTypes = {new ItemData("Room"		,@"locations_sm\room.gif",@"locations_lg\room.gif"),
                                   new ItemData("Theater"	,@"locations_sm\home_theater.gif",@"locations_lg\home_theater.gif"),
                                   new ItemData("Foyer"		,@"locations_sm\foyer_entry.gif",@"locations_lg\foyer_entry.gif"),
                                   new ItemData("Living"	,@"locations_sm\living_room.gif",@"locations_lg\living_room.gif"),
                                   new ItemData("Dining"	,@"locations_sm\dining_room.gif",@"locations_lg\dining_room.gif"),
                                   new ItemData("Kitchen"	,@"locations_sm\kitchen.gif",@"locations_lg\kitchen.gif"),
                                   new ItemData("Laundry"	,@"locations_sm\laundry.gif",@"locations_lg\laundry.gif"),
                                   new ItemData("Bathroom"	,@"locations_sm\bathroom.gif",@"locations_lg\bathroom.gif"),
                                   new ItemData("Master"	,@"locations_sm\bedroom.gif",@"locations_lg\bedroom.gif"),
                                   new ItemData("Bedroom"	,@"locations_sm\bedroom.gif",@"locations_lg\bedroom.gif"),
                                   new ItemData("Front"	    ,@"locations_sm\frontyard2.gif",@"locations_lg\frontyard2.gif"),
                                   new ItemData("Garage"	,@"locations_sm\garage.gif",@"locations_lg\garage.gif")};

            // The template's ItemData travels in the row's Tag, which the double-click and add
            // handlers read back before calling AddRoom.
            foreach (ItemData room in roomTypes)
			{
				ListViewItem item = new ListViewItem(new string[]{room.Name});
				item.ImageIndex = m_templateList.SmallImageList.Images.Add(C4System.Instance.FileManager.LoadImage(room.SmallImage),System.Drawing.Color.Transparent);
				item.Tag = room;
				m_templateList.Items.Add(item);
			}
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

		#region Windows Form Designer generated code
		private System.Windows.Forms.TextBox m_editBox;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RoomsPage));
            this.m_addButton = new Quasario.Designer.Controls.ArrowAddButton();
            this.m_removeButton = new Quasario.Designer.Controls.DeleteButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new Quasario.Designer.Controls.EditButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_roomList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_templateList = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.m_editBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_addButton
            // 
            this.m_addButton.Location = new System.Drawing.Point(228, 221);
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Size = new System.Drawing.Size(77, 33);
            this.m_addButton.TabIndex = 5;
            this.m_addButton.Text = "<<";
            this.m_addButton.Click += new System.EventHandler(this.OnClickAdd);
            // 
            // m_removeButton
            // 
            this.m_removeButton.Location = new System.Drawing.Point(152, 354);
            this.m_removeButton.Name = "m_removeButton";
            this.m_removeButton.Size = new System.Drawing.Size(68, 23);
            this.m_removeButton.TabIndex = 7;
            this.m_removeButton.Text = "&Delete";
            this.m_removeButton.Click += new System.EventHandler(this.OnClickRemove);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(120)))), ((int)(((byte)(152)))));
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(24, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Your Rooms:";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(120)))), ((int)(((byte)(152)))));
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(320, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Room Types:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(82, 354);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(68, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "&Edit";
            this.button1.Click += new System.EventHandler(this.OnClickEdit);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 96);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(497, 285);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // m_roomList
            // 
            this.m_roomList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_roomList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_roomList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_roomList.HideSelection = false;
            this.m_roomList.Location = new System.Drawing.Point(20, 138);
            this.m_roomList.MultiSelect = false;
            this.m_roomList.Name = "m_roomList";
            this.m_roomList.Size = new System.Drawing.Size(192, 206);
            this.m_roomList.TabIndex = 2;
            this.m_roomList.View = System.Windows.Forms.View.Details;
            this.m_roomList.DoubleClick += new System.EventHandler(this.OnDoubleClickRoom);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 168;
            // 
            // m_templateList
            // 
            this.m_templateList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_templateList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.m_templateList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_templateList.HideSelection = false;
            this.m_templateList.Location = new System.Drawing.Point(318, 138);
            this.m_templateList.MultiSelect = false;
            this.m_templateList.Name = "m_templateList";
            this.m_templateList.Size = new System.Drawing.Size(192, 238);
            this.m_templateList.TabIndex = 4;
            this.m_templateList.View = System.Windows.Forms.View.Details;
            this.m_templateList.DoubleClick += new System.EventHandler(this.OnDoubleClickTemplate);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 167;
            // 
            // m_editBox
            // 
            this.m_editBox.AcceptsReturn = true;
            this.m_editBox.Font = new System.Drawing.Font("Arial", 9.75F);
            this.m_editBox.Location = new System.Drawing.Point(224, 384);
            this.m_editBox.Name = "m_editBox";
            this.m_editBox.Size = new System.Drawing.Size(0, 22);
            this.m_editBox.TabIndex = 0;
            this.m_editBox.TabStop = false;
            this.m_editBox.Text = "";
            this.m_editBox.Visible = false;
            this.m_editBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEditKeyDown);
            this.m_editBox.Leave += new System.EventHandler(this.OnLeaveEdit);
            // 
            // RoomsPage
            // 
            this.Controls.Add(this.m_editBox);
            this.Controls.Add(this.m_templateList);
            this.Controls.Add(this.m_roomList);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_removeButton);
            this.Controls.Add(this.m_addButton);
            this.Controls.Add(this.pictureBox1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Heading = "What rooms are in your home?";
            this.Name = "RoomsPage";
            this.Size = new System.Drawing.Size(528, 423);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.m_addButton, 0);
            this.Controls.SetChildIndex(this.m_removeButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.m_roomList, 0);
            this.Controls.SetChildIndex(this.m_templateList, 0);
            this.Controls.SetChildIndex(this.m_editBox, 0);
            this.ResumeLayout(false);

        }
		#endregion
		#region Page implementation

		public override void OnBeforePageDisplayed() 
		{
			// Icons are cleared along with rows, so the image list does not keep icons from
			// earlier visits to the page.
			m_roomList.Items.Clear();
			m_roomList.SmallImageList.Images.Clear();
			// Each row is tagged with its Room so that the remove and rename handlers can reach
			// the underlying item.
			ArrayList rooms = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
			foreach (Room room in rooms)
			{
				ListViewItem item = new ListViewItem(new string[] {room.Name});
				item.ImageIndex = m_roomList.SmallImageList.Images.Add(room.SmallImage, System.Drawing.Color.Transparent); 
				item.Tag = room;
				m_roomList.Items.Add(item);
			}

			base.OnBeforePageDisplayed ();
		}

		protected override void OnAfterAnimationComplete ()
		{
			m_editBox.Hide();
		}

		/// <summary>
		/// Nothing on this page blocks moving on, so it accepts whatever the value of exiting.
		/// </summary>
		public override bool OnValidateArguments(bool exiting) 
		{
			return true;
		}
		#endregion
		#region Room Manipulation

		/// <summary>
		/// Creates a room of the given type and appends its row; when edit is true it scrolls the
		/// row into view and opens the rename box. The floor comes from the first listed room. With
		/// an empty list, it walks the first site, building and floor of the system root, creating
		/// each level that is missing. If no floor results, or the item manager returns no room,
		/// nothing changes.
		/// </summary>
		private void AddRoom (ItemData roomData, bool edit)
		{
			// Save off the Item
			Floor floor = null;
			if (m_roomList.Items.Count > 0)
			{
                Room room = m_roomList.Items[0].Tag as Room;
                if (room != null)
                {
                    floor = room.Floor;
                }
			}
			else
			{
				Site site;
				if (C4System.Instance.SystemRoot.Sites.Count>0)
				{
					site = C4System.Instance.SystemRoot.Sites[0];
				}
				else
				{
					site = C4System.Instance.ItemManager.AddSite();
				}

				Building building;
				if (site.Buildings.Count>0)
				{
					building = site.Buildings[0];
				}
				else
				{
					building = C4System.Instance.ItemManager.AddBuilding(site);
				}

				if (building.Floors.Count>0)
				{
					floor = building.Floors[0];
				}
				else
				{
					floor = C4System.Instance.ItemManager.AddFloor(building);
				}
			}
			
			if (floor != null)
			{
				// The new room takes the template's name, for example "Kitchen", until the user
				// renames it.
				Room room = C4System.Instance.ItemManager.AddRoom(floor, roomData.Name, roomData.LargeImage, roomData.SmallImage);
				if (room != null)
				{
					ListViewItem item = new ListViewItem(new string[] {room.Name});
					item.ImageIndex = m_roomList.SmallImageList.Images.Add(room.SmallImage,System.Drawing.Color.Transparent);
					item.Tag = room;
					m_roomList.Items.Add(item);
					m_roomList.Refresh();

					// EditItemName places the box from the row's Bounds, so the row must already
					// be in the list and scrolled into view.
					if (edit)
					{
						m_roomList.EnsureVisible(item.Index);
						EditItemName(item);
					}
				}
			}
		}

		/// <summary>
		/// Finds the template row under the cursor's current position, converted to list
		/// coordinates. A double-click on empty space does nothing.
		/// </summary>
		private void OnDoubleClickTemplate(object sender, EventArgs e)
		{
			System.Drawing.Point clientPt = m_templateList.PointToClient(Cursor.Position);  
			ListViewItem item = m_templateList.GetItemAt(clientPt.X,clientPt.Y);
			if (item != null)
			{
				ItemData roomData = item.Tag as ItemData;
				if (roomData != null)
				{
					AddRoom(roomData, true);
				}
			}
		}

		/// <summary>
		/// Uses the first selected template; the list allows one selection, and with none nothing
		/// happens.
		/// </summary>
		private void OnClickAdd(object sender, EventArgs e)
		{
			if (m_templateList.SelectedItems.Count>0)
			{
				ListViewItem item = m_templateList.SelectedItems[0];
				if (item != null)
				{
					ItemData roomData = item.Tag as ItemData;
					if (roomData != null)
					{
						AddRoom(roomData, true);
					}
				}
			}
		}

		/// <summary>
		/// Removes the selected room from the item manager before dropping its row from the list.
		/// </summary>
		private void OnClickRemove(object sender, EventArgs e)
		{
			if (m_roomList.SelectedItems.Count>0)
			{
				ListViewItem item = m_roomList.SelectedItems[0];
				if (item != null)
				{
					Room room = item.Tag as Room;
					if (room != null)
					{
						// Remove the underlying DLL room object
						C4System.Instance.ItemManager.RemoveItem(room);

						// Remove the list item
						item.Remove();
					}
				}
			}
		}

		/// <summary>
		/// Copies the row text into the box and keeps the row in the box's Tag for the commit
		/// handlers. The box is placed 22 pixels in from the row's left and 2 pixels above its top,
		/// converted from list to page coordinates. For a row at Y=40 that is 168 wide, the box
		/// sits at list point (22,38) and is 146 wide. The text is selected so typing replaces it.
		/// </summary>
		void EditItemName(ListViewItem item)
		{
			if (item != null && item != null)
			{
				m_editBox.Text = item.SubItems[0].Text;
				m_editBox.Tag = item;
				m_editBox.Location = PointToClient( m_roomList.PointToScreen(new System.Drawing.Point(22,item.Bounds.Location.Y-2)));
				m_editBox.Width = item.Bounds.Width - 22;
				m_editBox.SelectAll();
				m_editBox.Show();
				m_editBox.Focus();
			}
		}

		/// <summary>
		/// Commits the rename when focus leaves the box. Empty text keeps the old name; otherwise
		/// the row text and the item manager's name for the tagged item both change.
		/// </summary>
		void OnLeaveEdit (object sender, EventArgs e)
		{
			m_editBox.Hide();
			ListViewItem item = m_editBox.Tag as ListViewItem;
			if (item != null && m_editBox.Text.Length>0)
			{
				item.SubItems[0].Text = m_editBox.Text;
				SystemItem devItem = item.Tag as SystemItem;
				if (item != null)
				{
					C4System.Instance.ItemManager.RenameItem(devItem,m_editBox.Text);
				}
			}
		}

		/// <summary>
		/// Return commits the name by the same rule as OnLeaveEdit; other keys go to normal
		/// editing.
		/// </summary>
		void OnEditKeyDown (object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return )
			{
				m_editBox.Capture = false;
				m_editBox.Hide();
				ListViewItem item = m_editBox.Tag as ListViewItem;
				if (item != null && m_editBox.Text.Length>0)
				{
					item.SubItems[0].Text = m_editBox.Text;
					SystemItem devItem = item.Tag as SystemItem;
					if (item != null)
					{
						C4System.Instance.ItemManager.RenameItem(devItem,m_editBox.Text);
					}
				}
			}
		}

		#endregion

		void OnClickEdit (object sender, EventArgs e)
		{
			if (m_roomList.SelectedItems.Count>0)
			{
				ListViewItem item = m_roomList.SelectedItems[0];
				if (item != null)
				{
					EditItemName(item);
				}
			}
		}
		
		/// <summary>
		/// A double-click on empty space gives a null item, which EditItemName ignores.
		/// </summary>
		void OnDoubleClickRoom(object sender, EventArgs e)
		{
			System.Drawing.Point clientPt = m_roomList.PointToClient(Cursor.Position);
			ListViewItem item = m_roomList.GetItemAt(clientPt.X,clientPt.Y);
			EditItemName(item);
		}
	}
}
