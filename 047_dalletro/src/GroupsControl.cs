using Quasario;
using Quasario.Client;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using dalletro.Properties;

namespace dalletro
{
    /// <summary>
    /// Page for creating and editing one media group: a name plus a set of rooms checked in a site,
    /// building, floor and room tree. Save is enabled only through the Dirty property.
    /// </summary>
    public class GroupsControl : UserControl
    {
        const string ROOM_SEPARATOR = ",";

        public GroupsControl()
        {
            InitializeComponent();
        }

        public GroupsControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;

            // The designer sets OwnerDrawText; switching back to Normal here means DrawRoomsNode
            // runs only if it is wired up and the mode is changed elsewhere.
            this.m_roomsView.DrawMode = TreeViewDrawMode.Normal;

            // Load the image resources.
            m_imgAudioRoom = (Image)Resources.ResourceManager.GetObject("AudioRoom");
            m_imgVideoRoom = (Image)Resources.ResourceManager.GetObject("VideoRoom");

            // Load the page help from a resource.
            string helpTextRtf = Resources.GroupsHelpRTF;
            m_rtfHelp.Rtf = helpTextRtf;
        }

        /// <summary>
        /// Creating and editing are mutually exclusive: setting either to true clears the other,
        /// while setting it to false leaves the other alone.
        /// </summary>
        private bool CreatingGroup
        {
            get
            {
                return m_bCreatingGroup;
            }
            set
            {
                m_bCreatingGroup = value;
                if (m_bCreatingGroup)
                    m_bEditingGroup = false;
            }
        }

        private bool EditingGroup
        {
            get
            {
                return m_bEditingGroup;
            }
            set
            {
                m_bEditingGroup = value;
                if (m_bEditingGroup)
                    m_bCreatingGroup = false;
            }
        }

        public MediaGroup ActiveGroup
        {
            get
            {
                return m_activeGroup;
            }
            set
            {
                m_activeGroup = value;
                InitForActiveGroup();
            }
        }

        /// <summary>
        /// Setting true enables Save only on a false-to-true transition. Setting false also clears
        /// NameChanged and RoomsChanged and disables Save, so every clean state starts both change
        /// flags over.
        /// </summary>
        private bool Dirty
        {
            get
            {
                return m_dirty;
            }
            set
            {
                if (value)
                {
                    if (value != m_dirty)
                    {
                        m_btnSave.Enabled = true;
                    }
                }
                else
                {
                    NameChanged = false;
                    RoomsChanged = false;
                    m_btnSave.Enabled = false;
                }
                m_dirty = value;
            }
        }

        private bool NameChanged
        {
            get
            {
                return m_nameChanged;
            }
            set
            {
                // The flag is stored even when it does not change Dirty, so a later room change
                // during creation can still see that the name changed.
                if (value != NameChanged)
                {
                    // The name is considered dirty (different from what is saved in the database) only when the edit control changes
                    // while a group is already being edited or created.
                    if (value == true)
                    {
                        // A new group needs both a name and rooms, so during creation Save waits
                        // for the second of the two changes. During an edit, either change alone
                        // is enough.
                        if (CreatingGroup)
                        {
                            // We don't want a change in state here to cause the Save button to become enabled unless a sufficient number of
                            // other controls have changed as well to allow it to be saved.
                            if (RoomsChanged)
                                Dirty = true;
                        }
                        else if (EditingGroup)
                        {
                            Dirty = true;
                        }
                    }
                }
                m_nameChanged = value;
            }
        }

        private bool RoomsChanged
        {
            get
            {
                return m_roomsChanged;
            }
            set
            {
                // This mirrors NameChanged: during creation Dirty is set only once the name has
                // changed too.
                if (value != RoomsChanged)
                {
                    // The rooms list is considered dirty (different from what is saved in the database) only when the tree changes
                    // while a group is already being edited or created.
                    if (value == true)
                    {
                        if (CreatingGroup)
                        {
                            // We don't want a change in state here to cause the Save button to become enabled unless a sufficient number of
                            // other controls have changed as well to allow it to be saved.
                            if (NameChanged)
                                Dirty = true;
                        }
                        else if (EditingGroup)
                        {
                            Dirty = true;
                        }
                    }
                }
                m_roomsChanged = value;
            }
        }

        /// <summary>
        /// Clears the dirty state first, then suppresses the TextChanged and AfterCheck handlers
        /// while the controls are refilled, so loading a group never counts as an edit.
        /// </summary>
        void InitForActiveGroup()
        {
            Dirty = false;
            m_bInitializingGroup = true;

            if (ActiveGroup != null)
            {
                // A non-null active group always means edit mode. This also clears CreatingGroup.
                EditingGroup = true;
                m_tbName.Text = m_activeGroup.Name;
                FillRoomsView();
            }
            else
            {
                // If there is no active group, blow away the edit controls; in create mode the tree
                // is refilled with every possible room unchecked.
                m_roomsView.Nodes.Clear();
                m_tbName.Text = "";
                if (CreatingGroup)
                    FillRoomsView();
            }

            // The flag is reset only on normal exit. An exception while filling the tree would
            // leave the change handlers muted.
            m_bInitializingGroup = false;
        }

        public void ShowGroup(MediaGroup group)
        {
            ActiveGroup = group;
        }

        /// <summary>
        /// Always returns null; the group is only built on Save. CreatingGroup must be set before
        /// ActiveGroup = null, because InitForActiveGroup does not touch the mode flags when there
        /// is no group.
        /// </summary>
        public MediaGroup CreateGroup()
        {
            CreatingGroup = true;
            ActiveGroup = null;

            m_tbName.Text = "";

            Dirty = false;
            // InitForActiveGroup cleared the tree for a null group; this refills it with every
            // possible room unchecked. The handlers are not muted here, but nothing is checked and
            // Dirty was just cleared.
            FillRoomsView();

            return null;
        }

        private void FillRoomsView()
        {
            // For the tree control of all possible rooms, start by building a dictionary of all possible rooms in the driver,
            // setting the state of each room based on whether it is in the group or not.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            m_roomsView.BeginUpdate();
            m_roomsView.Nodes.Clear();

            // Add a Director entry acting as a parent for the whole tree.
            TreeNode systemRootNode;
            TreeNode site_node;
            TreeNode building_node;
            TreeNode floor_node;
            TreeNode room_node;

            ImageList imageList = new ImageList();
            // Keyed by room ID. Only rooms found in this dictionary get a tree node, so location
            // rooms outside it are hidden entirely.
            Dictionary<int, MediaRoom> possibleRoomsDict = m_agent.GetPossibleGroupRoomsDict();

            float maxLabelWidth = 0;

            // Set all possible rooms to unchecked.
            foreach (MediaRoom room in possibleRoomsDict.Values)
                room.Checked = false;

            // Then set the rooms that are in the group to checked.
            if (ActiveGroup != null)
            {
                foreach (MediaRoom room in ActiveGroup.Rooms)
                {
                    MediaRoom possible_room = null;
                    // Group rooms missing from the possible set are dropped silently and will be
                    // lost on the next Save.
                    if (possibleRoomsDict.TryGetValue(room.ID, out possible_room))
                        possible_room.Checked = true;
                }
            }

            systemRootNode = CreateRoomsViewNode(C4System.Instance.SystemRoot, imageList, null);

            foreach (Site site in C4System.Instance.SystemRoot.Sites)
            {
                site_node = CreateRoomsViewNode(site, imageList, systemRootNode);

                foreach (Building building in site.Buildings)
                {
                    building_node = CreateRoomsViewNode(building, imageList, site_node);

                    foreach (Floor floor in building.Floors)
                    {
                        floor_node = CreateRoomsViewNode(floor, imageList, building_node);

                        foreach (Room room in floor.Rooms)
                        {
                            // Matched on DeviceID against keys that come from MediaRoom.ID.
                            if (possibleRoomsDict.TryGetValue(room.DeviceID, out var possibleRoom))
                            {
                                room_node = CreateRoomsViewNode(room, imageList, floor_node);
                                // Only room nodes carry a MediaRoom Tag; GetCheckedRooms and
                                // DrawRoomsNode use a non-null Tag to tell rooms apart from
                                // location nodes.
                                room_node.Tag = possibleRoom;
                                room_node.Checked = possibleRoom.Checked;
                            }

                        }


                    }

                }

            }

            // maxLabelWidth is never raised above 0 here, so the label column width is always 0.
            m_maxNodeLabelWidth = (int)(maxLabelWidth + 0.5);
            m_roomsView.ImageList = imageList;
            m_roomsView.Nodes.Add(systemRootNode);
            m_roomsView.ExpandAll();
            m_roomsView.EndUpdate();

            Cursor.Current = cursor;
        }

        public void DrawRoomsNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The tree can raise draw events with empty bounds, for example for collapsed or
            // off-screen nodes; drawing into them is skipped.
            if (m_bIgnoreNodeDrawing || e.Bounds.Width <= 0 || e.Bounds.Height <= 0)
                return;

            // Set up to draw based on the new draw mode.
            Font f = ((TreeView)sender).Font;
            int height = e.Bounds.Height;
            // Layout per row: a half-height gap, the label column, a gap, a square audio icon, a
            // gap, then the video icon. For a 16 px row the gaps are 8 px and the icons are 16x16.
            int imageWidth = height / 2;
            int x = e.Bounds.Left + imageWidth;
            int y = e.Bounds.Top;

            SolidBrush blackBrush = new SolidBrush(m_roomsView.ForeColor);

            // Draw the room name label.
            e.Graphics.DrawString(e.Node.Text, f, blackBrush, new Rectangle(x, y, m_maxNodeLabelWidth, height));

            // For actual rooms (with tags), draw the graphics for room type.
            if (e.Node.Tag != null)
            {
                MediaRoom room = e.Node.Tag as MediaRoom;
                x = x + m_maxNodeLabelWidth + imageWidth;

                if (room.HasAudio)
                    e.Graphics.DrawImage(m_imgAudioRoom, x, y, height, height);
                // The video icon slot moves right even when there is no audio icon, so icons stay
                // aligned in columns.
                x = x + height + imageWidth;

                if (room.HasVideo)
                    e.Graphics.DrawImage(m_imgVideoRoom, x, y, height, height);
            }

            // Not reached if a draw call throws; the brush is then left for the finalizer.
            blackBrush.Dispose();
        }

        /// <summary>
        /// Adds the node under parent when one is given. Each item with an image appends one new
        /// entry to the shared ImageList, so image indices grow with the node count and are never
        /// shared.
        /// </summary>
        private TreeNode CreateRoomsViewNode(LocationItem item, ImageList images, TreeNode parent)
        {
            TreeNode node = null;
            bool bAddedImage = false;

            // If we want to track images to update the ImageList, generate a key and add a mapping for this node as well.
            if (images != null)
            {
                // The small image is preferred; the large image is used only as a fallback.
                if (item.SmallImage != null)
                {
                    images.Images.Add(item.SmallImage);
                    bAddedImage = true;
                }
                else if (item.LargeImage != null)
                {
                    images.Images.Add(item.LargeImage);
                    bAddedImage = true;
                }

            }

            if (bAddedImage)
            {
                // With the way that we added images, the last added image will be this location item's image.
                int imageIndex = images.Images.Count - 1;
                node = new TreeNode(item.Name, imageIndex, imageIndex);
            }
            else
            {
                node = new TreeNode(item.Name);
            }

            // Initially set the location nodes to null data.
            node.Tag = null;
            node.BackColor = Color.Transparent;

            // Only add a valid parent.
            if (parent != null)
                parent.Nodes.Add(node);

            return node;
        }

        private void m_tbName_TextChanged(object sender, EventArgs e)
        {
            // Ignore during initialization; only worry about if changed from that state.
            if (m_bInitializingGroup)
                return;

            NameChanged = true;
        }

        private void m_roomsView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ignore during initialization; only worry about if changed from that state.
            if (m_bInitializingGroup)
                return;

            RoomsChanged = true;
        }

        /// <summary>
        /// Returns a comma-separated list of checked room IDs in tree order, for example
        /// "12,15,40", or null when the tree is empty or nothing is checked.
        /// </summary>
        string GetRoomsList()
        {
            string rooms = null;

            if (m_roomsView.Nodes.Count > 0)
                rooms = GetCheckedRooms(m_roomsView.Nodes[0]);

            return rooms;
        }

        /// <summary>
        /// Depth-first traversal: a node's own ID comes before those of its descendants, and empty
        /// sub-results add no stray separators.
        /// </summary>
        private string GetCheckedRooms(TreeNode node)
        {
            string roomlist = "";

            // Check each node in the rooms list and if checked, add the room to the list.
            if (node.Tag != null && node.Checked)
                roomlist = (node.Tag as MediaRoom).ID.ToString();

            foreach (TreeNode child_node in node.Nodes)
            {
                string childList = GetCheckedRooms(child_node);
                if (!String.IsNullOrEmpty(childList))
                {
                    if (!String.IsNullOrEmpty(roomlist))
                        roomlist = roomlist + ROOM_SEPARATOR;
                    roomlist = roomlist + childList;
                }
            }

            if (!String.IsNullOrEmpty(roomlist))
                return roomlist;

            return null;
        }

        private void m_btnSave_Click(object sender, EventArgs e)
        {
            string rooms = GetRoomsList();

            if (CreatingGroup)
            {
                // A new group is created only with both a name and at least one room. Otherwise
                // the click does nothing and the page stays in create mode.
                if (!String.IsNullOrEmpty(rooms) && !String.IsNullOrEmpty(m_tbName.Text))
                {
                    MediaGroup newGroup = m_agent.CreateGroup(m_tbName.Text, rooms);
                    // On failure (no group in the reply, or one without a valid ID) the page stays
                    // in create mode so the user can retry.
                    if (newGroup != null && newGroup.Valid)
                    {
                        CreatingGroup = false;

                        // Refresh the group list with the new group highlighted.
                        m_agent.RefreshGroupList(newGroup.ID);
                    }
                }
            }
            else if (EditingGroup)
            {
                // Edit mode is left before the result of ModifyGroup is known, and that result is
                // discarded.
                EditingGroup = false;
                m_agent.ModifyGroup(ActiveGroup.ID, m_tbName.Text, rooms, out _);

                // Refresh the group list with the new group highlighted.
                m_agent.RefreshGroupList(ActiveGroup.ID);
            }
        }

        #region Item Manager handlers

        /// <summary>
        /// May be called from a non-UI thread; the UI reload is marshalled onto the control's
        /// thread. This requires the handle to exist.
        /// </summary>
        public void HandleItemsChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => HandleItemsChanged()));
                return;
            }
            InitForActiveGroup();
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupsControl));
            this.label1 = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.m_rtfHelp = new System.Windows.Forms.RichTextBox();
            this.lineLabel1 = new System.Windows.Forms.Label();
            this.m_roomsView = new dalletro.AutoCheckTreeView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group Name:";
            // 
            // m_tbName
            // 
            this.m_tbName.Location = new System.Drawing.Point(107, 121);
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(455, 20);
            this.m_tbName.TabIndex = 1;
            this.m_tbName.TextChanged += new System.EventHandler(this.m_tbName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Rooms:";
            // 
            // m_roomsView
            // 
            this.m_roomsView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_roomsView.CheckBoxes = true;
            this.m_roomsView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.m_roomsView.Location = new System.Drawing.Point(107, 160);
            this.m_roomsView.Margin = new System.Windows.Forms.Padding(2);
            this.m_roomsView.Name = "m_roomsView";
            this.m_roomsView.Size = new System.Drawing.Size(454, 213);
            this.m_roomsView.TabIndex = 3;
            this.m_roomsView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.m_roomsView_AfterCheck);
            // 
            // m_btnSave
            // 
            this.m_btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSave.AutoSize = true;
            this.m_btnSave.Location = new System.Drawing.Point(107, 379);
            this.m_btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(50, 23);
            this.m_btnSave.TabIndex = 4;
            this.m_btnSave.Text = "Save";
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            // 
            // m_rtfHelp
            // 
            this.m_rtfHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rtfHelp.BackColor = System.Drawing.SystemColors.Control;
            this.m_rtfHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_rtfHelp.Location = new System.Drawing.Point(20, 11);
            this.m_rtfHelp.Name = "m_rtfHelp";
            this.m_rtfHelp.ReadOnly = true;
            this.m_rtfHelp.Size = new System.Drawing.Size(541, 84);
            this.m_rtfHelp.TabIndex = 5;
            this.m_rtfHelp.Text = resources.GetString("m_rtfHelp.Text");
            // 
            // lineLabel1
            // 
            this.lineLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lineLabel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lineLabel1.Location = new System.Drawing.Point(20, 103);
            this.lineLabel1.Name = "lineLabel1";
            this.lineLabel1.Size = new System.Drawing.Size(542, 2);
            this.lineLabel1.TabIndex = 6;
            // 
            // GroupsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.lineLabel1);
            this.Controls.Add(this.m_rtfHelp);
            this.Controls.Add(this.m_btnSave);
            this.Controls.Add(this.m_roomsView);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_tbName);
            this.Controls.Add(this.label1);
            this.Name = "GroupsControl";
            this.Size = new System.Drawing.Size(578, 418);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Agent m_agent;
        private MediaGroup m_activeGroup;
        private bool m_bCreatingGroup;
        private bool m_bEditingGroup;
        private Image m_imgAudioRoom;
        private Image m_imgVideoRoom;
        private int m_maxNodeLabelWidth;
        private bool m_bIgnoreNodeDrawing;
        private bool m_dirty;
        private bool m_nameChanged;
        private bool m_roomsChanged;
        private bool m_bInitializingGroup;
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.Label label2;
        private AutoCheckTreeView m_roomsView;
        private System.Windows.Forms.Button m_btnSave;
        private System.Windows.Forms.RichTextBox m_rtfHelp;
        private System.Windows.Forms.Label lineLabel1;
    }
}
