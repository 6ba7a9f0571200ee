/*
 * Runs a find-and-replace dialog over the code tree of a CodeItemsControl, moving code items from
 * one device to another. On load the search list is filled from one dictionary, and the entry for
 * the tree's current node is preselected. Choosing a search entry refills the replace list with
 * items of the same ProxyType but a different DeviceID. The tree's SelectedNode is the only cursor
 * shared by Find Next, Replace and Replace All, and findNext moves it through the flattened tree.
 * do_replace carries out each change through the global CodeItemManager and also rewrites the
 * item's description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Programming
{
    public class CodeSearchReplace : SizeManagedForm
    {
        private Label label1;
        private Label label2;
        private Button buttonSearch;
        private Button buttonReplace;
        private Button buttonReplaceAll;
        private Button buttonClose;
        private ComboBox cb_search;
        private ComboBox cb_replace;
        private CodeItemsControl m_parent;
        /// <summary>
        /// Both dictionaries hold SystemItem values, which are cast without checks. The replace
        /// handlers index m_replace by the chosen item's ID, so its keys have to match those IDs.
        /// </summary>
        private Dictionary<int, object> m_search;
        private Dictionary<int, object> m_replace;

        public CodeSearchReplace( CodeItemsControl ci, Dictionary<int, object> s, Dictionary<int, object> r)
        {
            InitializeComponent();
            m_parent = ci;
            m_search = s;
            m_replace = r;
        }

        /// <summary>
        /// Every action button starts disabled and is switched on only by the combo selection
        /// handlers. Both combos are sorted drop-down lists, so their order follows the display
        /// text rather than the dictionary order. Close is also the CancelButton, so Esc closes the
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeSearchReplace));
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonReplace = new System.Windows.Forms.Button();
            this.buttonReplaceAll = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.cb_search = new System.Windows.Forms.ComboBox();
            this.cb_replace = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Enabled = false;
            this.buttonSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSearch.Location = new System.Drawing.Point(470, 14);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(104, 23);
            this.buttonSearch.TabIndex = 0;
            this.buttonSearch.Text = "Find Next";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonReplace
            // 
            this.buttonReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReplace.Enabled = false;
            this.buttonReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonReplace.Location = new System.Drawing.Point(470, 46);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new System.Drawing.Size(104, 23);
            this.buttonReplace.TabIndex = 1;
            this.buttonReplace.Text = "Replace";
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // buttonReplaceAll
            // 
            this.buttonReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReplaceAll.Enabled = false;
            this.buttonReplaceAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonReplaceAll.Location = new System.Drawing.Point(470, 78);
            this.buttonReplaceAll.Name = "buttonReplaceAll";
            this.buttonReplaceAll.Size = new System.Drawing.Size(104, 23);
            this.buttonReplaceAll.TabIndex = 2;
            this.buttonReplaceAll.Text = "Replace All";
            this.buttonReplaceAll.Click += new System.EventHandler(this.buttonReplaceAll_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonClose.Location = new System.Drawing.Point(470, 118);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(104, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // cb_search
            // 
            this.cb_search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_search.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_search.Location = new System.Drawing.Point(96, 16);
            this.cb_search.Name = "cb_search";
            this.cb_search.Size = new System.Drawing.Size(358, 21);
            this.cb_search.Sorted = true;
            this.cb_search.TabIndex = 4;
            this.cb_search.SelectedIndexChanged += new System.EventHandler(this.cb_search_SelectedIndexChanged);
            // 
            // cb_replace
            // 
            this.cb_replace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_replace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_replace.Enabled = false;
            this.cb_replace.Location = new System.Drawing.Point(96, 48);
            this.cb_replace.Name = "cb_replace";
            this.cb_replace.Size = new System.Drawing.Size(358, 21);
            this.cb_replace.Sorted = true;
            this.cb_replace.TabIndex = 5;
            this.cb_replace.SelectedIndexChanged += new System.EventHandler(this.cb_replace_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 24);
            this.label1.TabIndex = 6;
            this.label1.Text = "Find what:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 24);
            this.label2.TabIndex = 7;
            this.label2.Text = "Replace with:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSearchReplace
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonClose;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(587, 149);
            this.Controls.Add(this.cb_replace);
            this.Controls.Add(this.cb_search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonReplaceAll);
            this.Controls.Add(this.buttonReplace);
            this.Controls.Add(this.buttonSearch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(982, 188);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(472, 188);
            this.Name = "CodeSearchReplace";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find and Replace";
            this.Load += new System.EventHandler(this.CodeSearchReplace_Load);
            this.ResumeLayout(false);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CodeSearchReplace_Load(object sender, EventArgs e)
        {
            cb_search.Items.Clear();
            cb_replace.Items.Clear();
            
            foreach ( KeyValuePair<int, object> s in m_search)
            {
                cb_search.Items.Add(s.Value);
            }

            // Preselects the search entry for the device used by the selected code item. Setting
            // SelectedItem fires cb_search_SelectedIndexChanged, which fills the replace list.
            TreeNode start = m_parent.SelectedNode;
            if (start != null)
            {
                CodeItem ci = start.Tag as CodeItem;
                if (ci != null)
                {
                    foreach (SystemItem si in cb_search.Items)
                    {
                        // Only IDs below 100000 are compared, so entries with higher IDs are never
                        // preselected.
                        if (si.ID < 100000)
                        {
                            if (si.ID.Equals(ci.DeviceID))
                            {
                                cb_search.SelectedItem = si;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entries whose DeviceID equals the search item's DeviceID are left out, and so are
        /// entries of another ProxyType. If none remain, every replace control stays disabled.
        /// </summary>
        private void cb_search_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_search.SelectedIndex >= 0)
            {
                Cursor = Cursors.WaitCursor;

                buttonSearch.Enabled = true;
                buttonSearch.Focus();

                cb_replace.Enabled = true;
                cb_replace.Items.Clear();
                
                SystemItem left = cb_search.SelectedItem as SystemItem;
                int search_devID = left.DeviceID;
                string search_type = m_parent.ProxyType(left);

                foreach (KeyValuePair<int, object> r in m_replace)
                {
                    var replr = r.Value as SystemItem;
                    if (!replr.DeviceID.Equals(search_devID))
                    {
                        SystemItem item = m_replace[r.Key] as SystemItem;
                        if (m_parent.ProxyType(item) == search_type)
                        {
                            cb_replace.Items.Add(r.Value);
                        }
                    }
                }

                // This is a chained assignment, so all three controls take the result of the count
                // test. With an empty list, the replace combo enabled above is disabled again.
                buttonReplaceAll.Enabled = buttonReplace.Enabled = cb_replace.Enabled = cb_replace.Items.Count > 0;

                Cursor = Cursors.Default;
            }
            else
                buttonSearch.Enabled = false;
        }

        /// <summary>
        /// Returns the next node after the selected one, in depth-first order, whose code item or
        /// one of its conditional expression items has a DeviceID equal to searchid. It returns
        /// null when no such node follows and does not wrap. With nothing selected, the first root
        /// is returned if it matches; otherwise the search proceeds from it.
        /// </summary>
        private TreeNode findNext(int searchid)
        {
            TreeNode start = m_parent.SelectedNode;

            if (start == null)
            {
                if (m_parent.Nodes.Count == 0)
                    return null;
                start = m_parent.Nodes[0];
                if (start != null)
                {
                    CodeItem first_ci = start.Tag as CodeItem;
                    int compid = first_ci.DeviceID;
                    if (compid.Equals(searchid))
                    {
                        return start;
                    }

                    if (first_ci.IsConditional &&
                        first_ci.ExpressionCodeItems.Count > 0)
                    {
                        foreach (CodeItem ci in first_ci.ExpressionCodeItems)
                        {
                            compid = ci.DeviceID;
                            if (compid.Equals(searchid))
                            {
                                return start;
                            }
                        }
                    }
                }
            }

            // Pre-order flattening of every root and its descendants, so a parent comes before its
            // children and the first root comes first.
            var allNodes = m_parent.Nodes.Cast<TreeNode>().SelectMany(GetAllNodes);

            bool started = false;
            var startid = ((CodeItem)start.Tag).ID;
            foreach (TreeNode tn in allNodes)
            {
                CodeItem m = tn.Tag as CodeItem;
                int compid = m.ID;
                // Nodes are located by CodeItem.ID, so only nodes after the one with the start's
                // ID are tested.
                if (compid.Equals(startid))
                {
                    started = true;
                }
                else if (started)
                {
                    compid = m.DeviceID;
                    if (compid.Equals(searchid))
                    {
                        compid = m.ID;
                        // A match carrying the start's own ID is not returned, which keeps the
                        // current node from being found again.
                        if (!compid.Equals(startid))
                            return tn;
                    }

                    if (m.IsConditional &&
                        m.ExpressionCodeItems.Count > 0)
                    {
                        foreach (CodeItem ci in m.ExpressionCodeItems)
                        {
                            compid = ci.DeviceID;
                            if (compid.Equals(searchid))
                            {
                                compid = ci.ID;
                                if (!compid.Equals(startid))
                                    return tn;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Recursive iterator that yields a node before its children; the recursion is as deep as
        /// the tree.
        /// </summary>
        private IEnumerable<TreeNode> GetAllNodes(TreeNode node)
        {
            yield return node;
            foreach (TreeNode child in node.Nodes)
            {
                foreach (TreeNode tn in GetAllNodes(child))
                {
                    yield return tn;
                }
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (cb_search.SelectedIndex <= -1)
                return;
            var searchid = ((SystemItem)cb_search.Items[cb_search.SelectedIndex]).ID;

            // If no match follows the current node, the selection becomes null, and the second
            // call then starts from the first root, which gives wrap-around. Example: with the
            // last match selected, the first call returns null and the second returns the first
            // match from the top.
            m_parent.SelectedNode = findNext(searchid);
            if (m_parent.SelectedNode == null)
            {
                m_parent.SelectedNode = findNext(searchid);
            }
        }

        /// <summary>
        /// Changes one code item only when its current device and the replacement share a
        /// ProxyType, and returns false otherwise. The old item's display text in the description
        /// is swapped for the new one's, or failing that its name is swapped. If neither occurs,
        /// the description is kept as is. XmlData is passed through unchanged.
        /// </summary>
        private bool do_replace(CodeItem originalCI, SystemItem replace)
        {
            bool replaced = false;

            var originalItem = C4System.Instance.ItemManager.ItemFromID(originalCI.DeviceID);

            if (m_parent.ProxyType(originalItem).Equals(m_parent.ProxyType(replace)))
            {
                string description = originalCI.Description;

                if (originalCI.Description.Contains( originalItem.DisplayItem.ToString()))
                {               
                    description = originalCI.Description.Replace(originalItem.DisplayItem.ToString(), replace.DisplayItem.ToString());
                }
                else if (originalCI.Description.Contains(originalItem.DisplayItem.Name))
                {
                    description = originalCI.Description.Replace(originalItem.DisplayItem.Name, replace.DisplayItem.Name);
                }
                C4System.Instance.CodeItemManager.UpdateCodeItemCommand(originalCI, replace.ID, description, originalCI.XmlData);

                replaced = true;
            }
            return replaced;
        }


        /// <summary>
        /// Works on the selected node only, changing its own device reference and each non-operator
        /// expression item that uses searchid, then moves the selection to the next match.
        /// </summary>
        private void buttonReplace_Click(object sender, EventArgs e)
        {
            if (cb_search.SelectedIndex < 0 || cb_replace.SelectedIndex < 0)
                return;
            var searchid = ((SystemItem)cb_search.Items[cb_search.SelectedIndex]).ID;
            var replaceid = ((SystemItem)cb_replace.Items[cb_replace.SelectedIndex]).ID;
            if (searchid == replaceid)
                return;

            var rep = m_replace[replaceid] as SystemItem;

            if (m_parent.SelectedNode == null)
                m_parent.SelectedNode = findNext(searchid);
            if (m_parent.SelectedNode == null)
                return;

            CodeItem m = m_parent.SelectedNode.Tag as CodeItem;

            int replacecount = 0;

            if ( m.DeviceID.Equals(searchid) && do_replace(m, rep) )
                replacecount++;

            if (m.IsConditional &&
                m.ExpressionCodeItems.Count > 0)
            {
                foreach (CodeItem ci in m.ExpressionCodeItems)
                {
                    if (!ci.IsOperator)
                    {
                        if (ci.DeviceID.Equals(searchid))
                        {
                            if (do_replace(ci, rep))
                                replacecount++;
                        }
                    }
                }
            }

            // Zero replacements shows the type warning, more than one reports the count, and
            // exactly one shows nothing. A selected node that does not use searchid also counts as
            // zero.
            if (replacecount < 1)
            {
                MessageBox.Show(this, "Cannot replace code item since the target differs in type.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (replacecount > 1)
            {
                string message = string.Format("Replaced {0} code items.", replacecount.ToString());
                C4System.Instance.ShowMessageBox(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

            // When no match follows, the selection becomes null, so the next Replace starts again
            // from the top through findNext.
            m_parent.SelectedNode = findNext(searchid);
        }

        /// <summary>
        /// Each visited node is handled as in Replace, with operator expression items skipped. When
        /// findNext finds nothing further, the selection returns to the first root, a summary is
        /// shown and the dialog closes.
        /// </summary>
        private void buttonReplaceAll_Click(object sender, EventArgs e)
        {
            if (cb_search.SelectedIndex < 0 || cb_replace.SelectedIndex < 0)
                return;
            var searchid = ((SystemItem)cb_search.Items[cb_search.SelectedIndex]).ID;
            var replaceid = ((SystemItem)cb_replace.Items[cb_replace.SelectedIndex]).ID;
            if (searchid == replaceid)
                return;
            var rep = m_replace[replaceid] as SystemItem;

            int replacecount = 0;
            // Starts at the first root and goes step by step with findNext. The first node is
            // checked like the others, so only a step that uses searchid is retargeted, and
            // do_replace still requires a matching ProxyType.
            m_parent.SelectedNode = m_parent.Nodes[0];

            do
            {
                CodeItem m = m_parent.SelectedNode.Tag as CodeItem;
                if (m != null)
                {
                    if (m.DeviceID.Equals(searchid) && do_replace(m, rep))
                        replacecount++;

                    if (m.IsConditional && m.ExpressionCodeItems.Count > 0)
                    {
                        foreach (CodeItem ci in m.ExpressionCodeItems)
                        {
                            if (!ci.IsOperator && ci.DeviceID.Equals(searchid) && do_replace(ci, rep))
                                replacecount++;
                        }
                    }
                }

                // Advancing from the node just processed means each matching node is visited once,
                // since findNext only looks past the current node.
                m_parent.SelectedNode = findNext(searchid);
            } while (m_parent.SelectedNode != null);

            m_parent.SelectedNode = m_parent.Nodes[0];

            string message = "Failed to replace any code items.";
            if (replacecount > 0)
            {
                message = string.Format("Replaced {0} code items.", replacecount.ToString());
            }

            C4System.Instance.ShowMessageBox(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            buttonClose_Click(sender, e);
        }

        /// <summary>
        /// Both replace buttons follow whether a target is selected.
        /// </summary>
        private void cb_replace_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_replace.SelectedIndex > -1)
            {
                buttonReplace.Enabled = true;
                buttonReplaceAll.Enabled = true;
                buttonReplace.Focus();
            }
            else
            {
                buttonReplace.Enabled = false;
                buttonReplaceAll.Enabled = false;
            }
        }
    }
}
