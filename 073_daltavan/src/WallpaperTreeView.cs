/*
 * Presents wallpapers in a WinForms TreeView. Each wallpaper is a leaf node under either a
 * "System" root or a room node, and each room node sits under three ancestor levels taken from the
 * room's Parent chain. Nodes are found again by their Name keys, so the setters reuse existing
 * ancestor nodes instead of duplicating them. Selection helpers work from the selected wallpaper
 * leaf and look at its parent: an int Tag on that parent gives a room ID, and the Name "System"
 * marks the system entry. Custom images go into the control's ImageList under the node name, and
 * fixed image indices 1 to 6 serve when there is none.
 */
using Quasario.Client;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace daltavan
{
    public class WallpaperTreeView
    {
        /// <summary>
        /// The caller supplies this control and still holds it; every method reads or changes its
        /// nodes, selection and ImageList directly.
        /// </summary>
        private readonly TreeView wallpaperTreeView;

        public WallpaperTreeView(TreeView treeView)
        {
            wallpaperTreeView = treeView;
        }

        public void resetNodes()
        {
            resetNodes(wallpaperTreeView.Nodes);
        }

        /// <summary>
        /// Clears the colours only on nodes with no children, which are the wallpaper leaves and
        /// any empty ancestors. Branch nodes are recursed into but keep their colours, so a
        /// highlight placed on a room or ancestor node is not undone here.
        /// </summary>
        private void resetNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode treeNode in nodes)
            {
                if (treeNode.Nodes.Count > 0)
                {
                    resetNodes(treeNode.Nodes);
                }
                else
                {
                    treeNode.BackColor = Color.Empty;
                    treeNode.ForeColor = Color.Empty;
                }
            }
        }

        /// <summary>
        /// Each call adds a new "System" root without checking for an existing one. It selects that
        /// root rather than its wallpaper leaf, which differs from selectSystemNode.
        /// </summary>
        public void setSystemWallpaper(string wallpaper)
        {
            TreeNode systemNode = new TreeNode("System");
            systemNode.Name = "System";
            systemNode.SelectedImageIndex = 1;
            systemNode.ImageIndex = 1;

            TreeNode wallpaperNode = new TreeNode(wallpaper);
            wallpaperNode.SelectedImageIndex = 6;
            wallpaperNode.ImageIndex = 6;

            systemNode.Nodes.Add(wallpaperNode);
            wallpaperTreeView.Nodes.Add(systemNode);
            wallpaperTreeView.SelectedNode = systemNode;
        }

        public void setWallpaper(Room room, string wallpaper)
        {
            TreeNode parentNode;
            TreeNode parentParentNode;
            TreeNode parentParentParentNode;
            TreeNode treeViewNode;
            TreeNode wallpaperNode;
            // Precondition: the room needs three ancestor levels. A missing level throws here,
            // before any node is added.
            string parentParentParentName = room.Parent.Parent.Parent.Name;
            string parentParentName = room.Parent.Parent.Name;
            string parentName = room.Parent.Name;

            // Set to a space if empty because key can't be ""
            if (parentParentParentName == "") parentParentParentName = " ";
            if (parentParentName == "") parentParentName = " ";
            if (parentName == "") parentName = " ";

            // The three ancestor blocks follow the same pattern: reuse the node with this key if
            // it exists, otherwise create it with the Parent's image or a fallback index (2, 3 or
            // 4). The name returned by getSelectedLocation reads from the third level.
            if (!wallpaperTreeView.Nodes.ContainsKey(parentParentParentName))
            {
                TreeNode ppp = new TreeNode(parentParentParentName);
                ppp.Name = parentParentParentName;
                if (room.Parent.Parent.Parent.SmallImage != null && wallpaperTreeView.ImageList != null)
                {
                    // The image is stored under the node's name, so nodes with the same name share
                    // an image key.
                    wallpaperTreeView.ImageList.Images.Add(parentParentParentName, room.Parent.Parent.Parent.SmallImage);
                    ppp.SelectedImageKey = parentParentParentName;
                    ppp.ImageKey = parentParentParentName;
                }
                else
                {
                    ppp.ImageIndex = 2;
                    ppp.SelectedImageIndex = 2;
                }
                wallpaperTreeView.Nodes.Add(ppp);
            }
            parentParentParentNode = wallpaperTreeView.Nodes[parentParentParentName];

            if (!parentParentParentNode.Nodes.ContainsKey(parentParentName))
            {
                TreeNode pp = new TreeNode(parentParentName);
                pp.Name = parentParentName;
                if (room.Parent.Parent.SmallImage != null && wallpaperTreeView.ImageList != null)
                {
                    wallpaperTreeView.ImageList.Images.Add(parentParentName, room.Parent.Parent.SmallImage);
                    pp.SelectedImageKey = parentParentName;
                    pp.ImageKey = parentParentName;
                }
                else
                {
                    pp.ImageIndex = 3;
                    pp.SelectedImageIndex = 3;
                }
                parentParentParentNode.Nodes.Add(pp);
            }
            parentParentNode = parentParentParentNode.Nodes[parentParentName];

            if (!parentParentNode.Nodes.ContainsKey(parentName))
            {
                TreeNode p = new TreeNode(parentName);
                p.Name = parentName;
                if (room.Parent.SmallImage != null && wallpaperTreeView.ImageList != null)
                {
                    wallpaperTreeView.ImageList.Images.Add(parentName, room.Parent.SmallImage);
                    p.SelectedImageKey = parentName;
                    p.ImageKey = parentName;
                }
                else
                {
                    p.ImageIndex = 4;
                    p.SelectedImageIndex = 4;
                }
                parentParentNode.Nodes.Add(p);
            }
            parentNode = parentParentNode.Nodes[parentName];


            // The room node is always created new and is not looked up by key, so calling this
            // twice for one room gives two room nodes under the same parent.
            treeViewNode = new TreeNode(room.Name);
            treeViewNode.Name = room.Name;
            if (room.SmallImage != null && wallpaperTreeView.ImageList != null)
            {
                wallpaperTreeView.ImageList.Images.Add(room.Name, room.SmallImage);
                treeViewNode.SelectedImageKey = room.Name;
                treeViewNode.ImageKey = room.Name;
            }
            else
            {
                treeViewNode.ImageIndex = 5;
                treeViewNode.SelectedImageIndex = 5;
            }
            // getSelectedRoomId and getNode only match this Tag when it is a boxed int.
            treeViewNode.Tag = room.ID;

            wallpaperNode = new TreeNode(wallpaper);
            wallpaperNode.SelectedImageIndex = 6;
            wallpaperNode.ImageIndex = 6;

            treeViewNode.Nodes.Add(wallpaperNode);
            parentNode.Nodes.Add(treeViewNode);
        }

        /// <summary>
        /// From the selected node this moves up one level, then reports a name from one level above
        /// that. For a wallpaper leaf under a room, it returns the room's parent name, which is " "
        /// if that name was empty. For the leaf under System it returns "System". If nothing is
        /// selected or a root is selected, it returns "".
        /// </summary>
        public string getSelectedLocation()
        {
            string name = "";
            TreeNode parentNode = wallpaperTreeView.SelectedNode;
            if (parentNode != null && parentNode.Parent != null)
            {
                parentNode = parentNode.Parent;
                if (!parentNode.Name.Equals("System"))
                {
                    name = parentNode.Parent != null ? parentNode.Parent.Name : parentNode.Name;
                }
                else
                {
                    name = "System";
                }
            }

            return name;
        }

        /// <summary>
        /// Returns -1 unless the selected node's parent carries an int Tag, so only a wallpaper
        /// leaf under a room node yields an ID.
        /// </summary>
        public int getSelectedRoomId()
        {
            int ret = -1;
            TreeNode parentNode = wallpaperTreeView.SelectedNode;
            if (parentNode != null && parentNode.Parent != null &&
                parentNode.Parent.Tag != null && parentNode.Parent.Tag is int)
            {
                ret = (int)parentNode.Parent.Tag;
            }

            return ret;
        }

        public TreeNode getNode(int roomId)
        {
            return getNode(roomId, wallpaperTreeView.Nodes);
        }

        /// <summary>
        /// This is a depth-first search for a node whose parent's Tag equals roomId, which is that
        /// room's wallpaper leaf. A match among the direct children ends the loop. A match found
        /// deeper does not end it, so a later sibling subtree that also matches replaces the
        /// earlier result.
        /// </summary>
        private TreeNode getNode(int roomId, TreeNodeCollection nodes)
        {
            TreeNode retNode = null;
            foreach (TreeNode treeNode in nodes)
            {
                if (treeNode.Parent != null &&
                    treeNode.Parent.Tag != null &&
                    treeNode.Parent.Tag is int &&
                    (int)treeNode.Parent.Tag == roomId)
                {
                    retNode = treeNode;
                    break;
                }
                else
                {
                    TreeNode localRetNode = getNode(roomId, treeNode.Nodes);
                    if (localRetNode != null)
                    {
                        retNode = localRetNode;
                    }
                }
            }

            return retNode;
        }

        public TreeNode getSystemNode()
        {
            return getSystemNode(wallpaperTreeView.Nodes);
        }

        /// <summary>
        /// The search follows the same pattern as getNode but matches a child of any node named
        /// "System". Later matches in deeper subtrees likewise overwrite earlier ones.
        /// </summary>
        private TreeNode getSystemNode(TreeNodeCollection nodes)
        {
            TreeNode retNode = null;
            foreach (TreeNode treeNode in nodes)
            {
                if (treeNode.Parent != null && treeNode.Parent.Name !=null &&
                    treeNode.Parent.Name.Equals("System"))
                {
                    retNode = treeNode;
                    break;
                }
                else
                {
                    TreeNode localRetNode = getSystemNode(treeNode.Nodes);
                    if (localRetNode != null)
                    {
                        retNode = localRetNode;
                    }
                }
            }

            return retNode;
        }

        public void setSelectedNode(TreeNode node)
        {
            wallpaperTreeView.SelectedNode = node;
        }

        public TreeNode getSelectedNode()
        {
            return wallpaperTreeView.SelectedNode;
        }

        /// <summary>
        /// Only the displayed Text changes. The node's Name key stays the same, so key-based
        /// lookups still find it by its old name.
        /// </summary>
        public void setSelectedNodeText(string text)
        {
            if (wallpaperTreeView.SelectedNode != null)
            {
                wallpaperTreeView.SelectedNode.Text = text;
            }
        }
        
        /// <summary>
        /// This selects the System wallpaper leaf, not the System root. When there is no such leaf,
        /// the current selection is left unchanged.
        /// </summary>
        public void selectSystemNode()
        {
            TreeNode node = getSystemNode();
            if (node != null)
            {
                wallpaperTreeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// The argument is matched against room node Tags, so it must be a room ID as stored by
        /// setWallpaper. If nothing matches, the selection is left unchanged.
        /// </summary>
        public void selectNode(int selected_location_id)
        {
            TreeNode node = getNode(selected_location_id);
            if (node != null)
            {
                wallpaperTreeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// Only the currently selected node is coloured. resetNodes clears this again only when
        /// that node is a leaf.
        /// </summary>
        public void highlightSelectedNode()
        {
            if (wallpaperTreeView.SelectedNode != null)
            {
                wallpaperTreeView.SelectedNode.BackColor = SystemColors.Highlight;
                wallpaperTreeView.SelectedNode.ForeColor = SystemColors.HighlightText;
            }
        }

        /// <summary>
        /// This removes the nodes only. Images added to the ImageList by setWallpaper stay there
        /// under their keys.
        /// </summary>
        public void clearNodes()
        {
            wallpaperTreeView.Nodes.Clear();
        }

        public void expandAllNodes()
        {
            wallpaperTreeView.ExpandAll();
        }

    }
}
