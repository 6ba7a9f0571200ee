/*
 * Shows the ZigBee devices reported by C4System's ZigBee manager in one tree control that can
 * switch between three models: a room tree, a routing tree and a flat list. The manager's four
 * change events feed all three models, and each handler is reposted to the UI thread first. The
 * nodes handler also attaches a sorted model to the tree whenever none is set, so changing the
 * view clears the model and the next nodes event rebuilds it. RefreshTab, called often by the
 * host, polls for nodes unless refresh is paused and fills the join combo box; the selected
 * entry's devices get join permission, which a timer repeats. Tools menu items pause refresh and
 * save or load XML snapshots, a checkbox turns on LED signal-strength mode for a number of
 * minutes, and Dispose removes the event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;

using Aga.Controls.Tree;

namespace Quasario.NetworkTools
{
    public class ZigbeeNetworkControl : NetworkToolsControl
    {
        /// <summary>
        /// Routing-tree model keyed by ZServer; it alone receives ZServer info and mesh info, and
        /// it is swept after each nodes update.
        /// </summary>
        private ZigBeeNodeTreeModel m_zigbeeNodeTreeModel = new ZigBeeNodeTreeModel();
        /// <summary>
        /// Room-tree model; live nodes reach it with true, and entries built only from bindings
        /// reach it with false.
        /// </summary>
        private ZigBeeRoomTreeModel m_zigbeeRoomTreeModel = new ZigBeeRoomTreeModel();
        ZigBeeListModel m_zigbeeListModel = new ZigBeeListModel();
        /// <summary>
        /// One properties window, created once and reused for every selection; the selection
        /// handler updates it while it is visible.
        /// </summary>
        private PropertiesForm m_propertiesForm = new PropertiesForm();

        /// <summary>
        /// When false, RefreshTab does nothing, so no RefreshNodes calls are made; the tools item
        /// toggles it, and loading a snapshot sets it false.
        /// </summary>
        bool m_refresh = true;

        /// <summary>
        /// Bindings of the IP, Trunk and Composite address types, gathered once in the constructor
        /// and scanned on every zaps event to add Zap-capable controllers.
        /// </summary>
        private System.Collections.ArrayList m_ipBindings = new System.Collections.ArrayList();
        /// <summary>
        /// The previously selected combo entry; a selection change compares against it to withdraw
        /// join permission from devices that are no longer selected.
        /// </summary>
        private ZServerComboBoxItem m_oldItem = new ZServerComboBoxItem();

        /// <summary>
        /// Sizes of the latest nodes and zaps lists; their sum is the total shown when a ZServer
        /// row is selected.
        /// </summary>
        private int m_totalNodes = 0;
        private int m_totalZaps = 0;

        private ToolStripMenuItem m_loadSnapshotToolItem;
        private ToolStripMenuItem m_saveSnapshotToolItem;
        private ToolStripMenuItem m_toggleRefreshToolItem;

        public ZigbeeNetworkControl()
        {
            // Runs first because the event handlers and menu items below use the designer-created
            // controls.
            InitializeComponent();

            //Refresh the bindings, since we may have
            //removed a broken link before doing an open
            C4System.Instance.ZigBeeManager.RefreshConnectionInfo();
            
            //Build a list of Network Bindings for IP, Trunk, and Composite
            //to generate a nice consolidated list
            m_ipBindings.AddRange(C4System.Instance.BindingManager.GetNetworkBindings(AddressType.IPAddress));
            m_ipBindings.AddRange(C4System.Instance.BindingManager.GetNetworkBindings(AddressType.Trunk));
            m_ipBindings.AddRange(C4System.Instance.BindingManager.GetNetworkBindings(AddressType.Composite));

            // The manager keeps a reference to this control through these four handlers until
            // Dispose removes them.
            C4System.Instance.ZigBeeManager.ZServerChanged += 
                new ZigBeeManager.ZServerChangedHandler(m_zigbeeManager_ZServerChanged);
            C4System.Instance.ZigBeeManager.MeshStatusChanged += 
                new ZigBeeManager.MeshStatusChangedHandler(m_zigbeeManager_MeshStatusChanged);
            C4System.Instance.ZigBeeManager.ZapsChanged += 
                new ZigBeeManager.ZapsChangedHandler(m_zigbeeManager_ZapsChanged);
            C4System.Instance.ZigBeeManager.NodesChanged +=
                new ZigBeeManager.NodesChangedHandler(m_zigbeeManager_NodesChanged);

            // The three items go into m_toolsItems in this order: pause, save, load.
            m_toggleRefreshToolItem = new ToolStripMenuItem();
            m_toggleRefreshToolItem.Text = "Pause Refresh";
            m_toggleRefreshToolItem.Click += m_toggleRefreshToolItem_Click;
            m_toolsItems.Add(m_toggleRefreshToolItem);

            m_saveSnapshotToolItem = new ToolStripMenuItem();
            m_saveSnapshotToolItem.Text = "Save Snapshot...";
            m_saveSnapshotToolItem.Click += m_saveSnapshotToolItem_Click;
            m_toolsItems.Add(m_saveSnapshotToolItem);

            m_loadSnapshotToolItem = new ToolStripMenuItem();
            m_loadSnapshotToolItem.Text = "Load Snapshot...";
            m_loadSnapshotToolItem.Click += m_loadSnapshotToolItem_Click;
            m_toolsItems.Add(m_loadSnapshotToolItem);
        }

        void m_toggleRefreshToolItem_Click(object sender, EventArgs e)
        {
            m_refresh = !m_refresh;
            // The caption always names the action the next click performs.
            m_toggleRefreshToolItem.Text = (m_refresh) ? "Pause Refresh" : "Restart Refresh";
        }

        void m_saveSnapshotToolItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();

            fileDialog.Title = "Save Snapshot...";
            fileDialog.Filter = "XML Files (*.xml)|*.xml";
            fileDialog.DefaultExt = "xml";

            string baseFileName = "Snapshot";
            // Suffix for the suggested file name; it starts at 1 and rises until no file exists.
            int x = 1;

            // Sets the dialog's default name while it searches: if Snapshot1.xml and Snapshot2.xml
            // exist, Snapshot3.xml is offered. Relative names are checked against the current
            // directory.
            while (System.IO.File.Exists(fileDialog.FileName = baseFileName + x.ToString() + ".xml"))
            {
                x++;
            }

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // File.CreateText replaces any existing file of that name.
                using (System.IO.StreamWriter writer = System.IO.File.CreateText(fileDialog.FileName))
                {
                    // The snapshot text is fetched only after the user confirms, so it reflects
                    // the state at that moment.
                    string snapshot = C4System.Instance.ZigBeeManager.GetSnapshot();
                    writer.Write(snapshot);
                    writer.Close();
                }
            }
        }

        void m_loadSnapshotToolItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Title = "Load Snapshot...";
            fileDialog.Filter = "XML Files (*.xml)|*.xml";
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string xmlText = null;
                try
                {
                    // A read failure or an ApplySnapshot failure both land in the catch below.
                    xmlText = System.IO.File.ReadAllText(fileDialog.FileName);
                    C4System.Instance.ZigBeeManager.ApplySnapshot(xmlText);
                    // Pauses polling after a snapshot is applied, so RefreshTab stops calling
                    // RefreshNodes while the loaded data is shown. The caption becomes Restart
                    // Refresh; an already paused state is left alone.
                    if (m_refresh) m_toggleRefreshToolItem_Click(null, null);
                }
                catch (Exception ex)
                {
                    // Refresh is not paused on this path, because the toggle comes after
                    // ApplySnapshot.
                    MessageBox.Show("Error opening snapshot file " + fileDialog.FileName + "\n\nError was: " + ex.Message,
                        "Error opening snapshot file",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        void m_zigbeeManager_ZServerChanged(ZServer zServer, ZServerInfo zServerInfo)
        {
            // Manager events may arrive on another thread. BeginInvoke queues this same handler
            // with the same arguments on the UI thread and returns at once. Before the handle
            // exists, the update runs on the calling thread.
            if (IsHandleCreated && InvokeRequired)
            {
                ZigBeeManager.ZServerChangedHandler eventHandler =
                    new ZigBeeManager.ZServerChangedHandler(m_zigbeeManager_ZServerChanged);
                object[] args = { zServer, zServerInfo };
                BeginInvoke(eventHandler, args);
                return;
            }

            // ZServer status goes only to the routing-tree model.
            m_zigbeeNodeTreeModel.UpdateZServerInfo(zServer, zServerInfo);
        }

        void m_zigbeeManager_MeshStatusChanged(ZServer zServer, ZigBeeMeshInfo meshInfo)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                ZigBeeManager.MeshStatusChangedHandler eventHandler =
                    new ZigBeeManager.MeshStatusChangedHandler(m_zigbeeManager_MeshStatusChanged);
                object[] args = { zServer, meshInfo };
                BeginInvoke(eventHandler, args);
                return;
            }

            m_zigbeeNodeTreeModel.UpdateMeshInfo(zServer, meshInfo);
        }

        void m_zigbeeManager_ZapsChanged(ZServer zServer, List<ZapNode> nodes)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                ZigBeeManager.ZapsChangedHandler eventHandler =
                    new ZigBeeManager.ZapsChangedHandler(m_zigbeeManager_ZapsChanged);
                object[] args = { zServer, nodes };
                BeginInvoke(eventHandler, args);
                return;
            }

            // Holds the size of the most recent list only; it is not a sum across events or
            // ZServers.
            m_totalZaps = nodes.Count;
            foreach (ZapNode node in nodes)
            {
                m_zigbeeNodeTreeModel.UpdateZap(zServer, node);
                m_zigbeeRoomTreeModel.UpdateZap(node, true);
                m_zigbeeListModel.UpdateZap(node, true);
            }

            // Any binding with an address, a Device, and an IController driver whose SupportsZap
            // is true is added to the room and list models with false. The routing model is not
            // updated from bindings.
            foreach (NetworkBinding binding in m_ipBindings)
            {
                if (!string.IsNullOrEmpty(binding.Address))
                {
                    Device device = binding.Device as Device;
                    if (device != null)
                    {
                        Quasario.Designer.Interfaces.IController controller = device.Driver as Quasario.Designer.Interfaces.IController;

                        if (controller != null && controller.SupportsZap)
                        {
                            ZapNode node = new ZapNode(binding);
                            m_zigbeeRoomTreeModel.UpdateZap(node, false);
                            m_zigbeeListModel.UpdateZap(node, false);
                        }
                    }
                }
            }
        }

        void m_zigbeeManager_NodesChanged(ZServer zServer, List<ZigBeeNode> nodes)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                ZigBeeManager.NodesChangedHandler eventHandler =
                    new ZigBeeManager.NodesChangedHandler(m_zigbeeManager_NodesChanged);
                object[] args = { zServer, nodes };
                BeginInvoke(eventHandler, args);
                return;
            }

                // Same thread check as above, then every node updates all three models with true.
                m_totalNodes = nodes.Count;
                foreach (ZigBeeNode node in nodes)
                {
                    m_zigbeeNodeTreeModel.UpdateZigBeeNode(zServer, node);
                    m_zigbeeRoomTreeModel.UpdateZigBeeNode(node, true);
                    m_zigbeeListModel.UpdateZigBeeNode(node, true);
                }

                // Called after all nodes of this event are applied to the routing model, and
                // before binding-only entries are added elsewhere.
                m_zigbeeNodeTreeModel.Sweep();

                // Only bindings of the ZigBee address type with a non-empty address become
                // placeholder nodes, passed with false.
                foreach (NetworkBinding binding in C4System.Instance.ZigBeeManager.Bindings)
                {
                    if ((binding.AddressType == AddressType.ZigBee) && !string.IsNullOrEmpty(binding.Address))
                    {
                        ZigBeeNode node = new ZigBeeNode(binding);
                        m_zigbeeRoomTreeModel.UpdateZigBeeNode(node, false);
                        m_zigbeeListModel.UpdateZigBeeNode(node, false);
                    }
                }

                // A model is set only when the tree has none and is visible. OnViewChanged clears
                // it, so a view change takes effect on the next nodes event. Each branch wraps a
                // new SortedTreeModel, so any comparer set by a column click is dropped.
                if (m_zigbeeTree.Model == null && m_zigbeeTree.Visible)
                {
                    if (m_viewAsRoomTreeRadioButton.Checked)
                    {
                        m_zigbeeTree.ShowLines = true;
                        m_zigbeeTree.ShowPlusMinus = true;
                        m_zigbeeTree.Model = new SortedTreeModel(m_zigbeeRoomTreeModel);
                        m_zigbeeTree.ExpandAll();
                    }
                    else if (m_viewAsRoutingTreeRadioButton.Checked)
                    {
                        m_zigbeeTree.ShowLines = true;
                        m_zigbeeTree.ShowPlusMinus = true;
                        m_zigbeeTree.Model = new SortedTreeModel(m_zigbeeNodeTreeModel);
                        m_zigbeeTree.ExpandAll();
                    }
                    else
                    {
                        // The list view is flat, so lines and plus/minus boxes are hidden.
                        m_zigbeeTree.ShowLines = false;
                        m_zigbeeTree.ShowPlusMinus = false;
                        m_zigbeeTree.Model = new SortedTreeModel(m_zigbeeListModel);
                        m_zigbeeTree.ExpandAll();
                    }
                }

                // Re-runs the selection handler so an open properties window and the status text
                // show the updated node.
                if (m_propertiesForm.Visible) m_zigbeeTree_SelectionChanged(null, null);
        }

        /// <summary>
        /// Frequenty called to refresh any time sensitive diagnostic information
        /// </summary>
        public override void RefreshTab()
        {
            if (m_refresh)
            {
                // Triggers the nodes events handled above; only runs while refresh is not paused.
                C4System.Instance.ZigBeeManager.RefreshNodes();

                Dictionary<Device, bool> miniUpgradingStatus =
                    C4System.Instance.Controller.GetMiniAppUpgradeStatus();
                bool upgradingStatus = false;
                // True if any device reports an upgrade in progress; an empty dictionary gives
                // false.
                foreach (bool b in miniUpgradingStatus.Values)
                    upgradingStatus = upgradingStatus || b;
                if (upgradingStatus)
                {
                    // The join list stays empty and disabled while any upgrade runs.
                    m_zserverComboBox.Items.Clear();
                    m_zserverComboBox.Enabled = false;
                }
                else
                {
                    // The list is rebuilt only when empty, that is, on the first poll or after an
                    // upgrade ends. Index 0 is the default item. An all-ZServers item follows if
                    // there is at least one ZServer, and then one item per ZServer only if there
                    // are two or more. For example, one ZServer gives 2 items and three give 5.
                    if (m_zserverComboBox.Items.Count == 0)
                    {
                        m_zserverComboBox.Enabled = true;
                        m_zserverComboBox.Items.Add(new ZServerComboBoxItem());
                        if (C4System.Instance.ZigBeeManager.ZServers.Count > 0)
                            m_zserverComboBox.Items.Add(new ZServerComboBoxItem(C4System.Instance.ZigBeeManager.ZServers));
                        if (C4System.Instance.ZigBeeManager.ZServers.Count > 1)
                        {
                            foreach (ZServer zServer in C4System.Instance.ZigBeeManager.ZServers)
                            {
                                m_zserverComboBox.Items.Add(new ZServerComboBoxItem(zServer));
                            }
                        }
                        // Raises SelectedIndexChanged, which applies join settings for the default
                        // item.
                        m_zserverComboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The name of the tab e.g. "IP Network"
        /// </summary>
        public override string TabName
        {
            get { return "ZigBee Network"; }
        }

        void m_zigbeeTree_SelectionChanged(object sender, EventArgs e)
        {
            // Show Properties is usable only while a row is selected.
            m_button.Enabled = m_zigbeeTree.SelectedNode != null;

            if (m_zigbeeTree.SelectedNode == null)
            {
                return;
            }

            // The row's tag is checked against four node types; the first match in the order
            // ZServer, Zap, ZigBee device, room decides the display.
            ZServerNode zServerNode = m_zigbeeTree.SelectedNode.Tag as ZServerNode;
            ZigBeeDeviceNode zigBeeDeviceNode = m_zigbeeTree.SelectedNode.Tag as ZigBeeDeviceNode;
            ZapDeviceNode zapDeviceNode = m_zigbeeTree.SelectedNode.Tag as ZapDeviceNode;
            ZigBeeRoomNode zigBeeRoomNode = m_zigbeeTree.SelectedNode.Tag as ZigBeeRoomNode;

            if (zServerNode != null)
            {
                m_propertiesForm.SelectedObject = zServerNode;
                // A ZServer row shows the sum of both latest counts; device and room rows show
                // their own child totals.
                Status = zServerNode.Name + ", " + zServerNode.StatusText + ", Total Nodes: " +
                    (m_totalZaps + m_totalNodes).ToString();
            }
            else if (zapDeviceNode != null && zapDeviceNode.Node != null)
            {
                m_propertiesForm.SelectedObject = zapDeviceNode.Node;
                Status = zapDeviceNode.Name + ", " + zapDeviceNode.StatusText + ", Total Nodes: " +
                    zapDeviceNode.TotalChildren.ToString();
            }
            else if (zigBeeDeviceNode != null && zigBeeDeviceNode.Node != null)
            {
                m_propertiesForm.SelectedObject = zigBeeDeviceNode.Node;
                Status = zigBeeDeviceNode.Name + ", " + zigBeeDeviceNode.StatusText + ", Total Nodes: " +
                    zigBeeDeviceNode.TotalChildren.ToString();
            }
            else if (zigBeeRoomNode != null)
            {
                m_propertiesForm.SelectedObject = zigBeeRoomNode;
                Status = zigBeeRoomNode.Name + ", Total Nodes: " + zigBeeRoomNode.TotalChildren.ToString();
            }
        }

        /// <summary>
        /// Used by both the tree's double-click and the Show Properties button; nothing happens
        /// without a selection.
        /// </summary>
        private void OnShowProperties(object sender, EventArgs e)
        {
            if (m_zigbeeTree.SelectedNode == null)
                return;

            if (!m_propertiesForm.Visible)
            {
                // With the parent window in its normal state, the properties window opens flush
                // against the parent's right edge; otherwise it is centred on the parent.
                if (this.ParentForm.WindowState == FormWindowState.Normal)
                {
                    m_propertiesForm.StartPosition = FormStartPosition.Manual;
                    m_propertiesForm.Left = this.ParentForm.Right;
                    m_propertiesForm.Top = this.ParentForm.Top;
                }
                else
                {
                    m_propertiesForm.StartPosition = FormStartPosition.CenterParent;
                }
                m_propertiesForm.Show(ParentForm);
            }
            // Also brings forward a window that was already open.
            m_propertiesForm.BringToFront();
        }

        private void m_zigbeeTree_ColumnClicked(object sender, TreeColumnEventArgs e)
        {
            TreeColumn column = e.Column;

            // Any order other than Ascending, including the initial None, becomes Ascending, so
            // the first click sorts ascending.
            if (column.SortOrder == SortOrder.Ascending)
                column.SortOrder = SortOrder.Descending;
            else
                column.SortOrder = SortOrder.Ascending;

            // The sorter takes the column header text and the new order; it is replaced on every
            // click.
            SortedTreeModel sortedTreeModel = m_zigbeeTree.Model as SortedTreeModel;
            if (sortedTreeModel != null)
                sortedTreeModel.Comparer = new ZigBeeDeviceTreeSorter(column.Header, column.SortOrder);
        }

        private void OnViewChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            // CheckedChanged fires on both the button losing the check and the one gaining it;
            // only the newly checked one continues.
            if (sender == null || !radioButton.Checked) return;

            // Clearing the model lets the next NodesChanged event install the model for the chosen
            // view; RefreshTab asks for that event when refresh is not paused.
            m_zigbeeTree.Model = null;
            RefreshTab();
        }

        private void m_joinTimer_Tick(object sender, EventArgs e)
        {
            // Fires every 240000 ms (four minutes) while enabled and re-grants join permission to
            // each device of the selected entry.
            ZServerComboBoxItem item = m_zserverComboBox.SelectedItem as ZServerComboBoxItem;
            if (item != null)
            {
                foreach (Device d in item.Devices)
                {
                    C4System.Instance.BindingManager.AllowZigBeeJoin(d.ID);
                }
            }
        }

        private void m_zserverComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ZServerComboBoxItem item = m_zserverComboBox.SelectedItem as ZServerComboBoxItem;
            if (item != null)
            {
                // Devices of the previous entry that are missing from the new one get
                // AllowZigBeeJoin with 0.
                foreach (Device d in m_oldItem.Devices)
                {
                    if (!item.Devices.Contains(d))
                    {
                        C4System.Instance.BindingManager.AllowZigBeeJoin(d.ID, 0);
                    }
                }

                foreach (Device d in item.Devices)
                {
                    C4System.Instance.BindingManager.AllowZigBeeJoin(d.ID);
                }

                // The repeat timer runs only when the selected entry has at least one device.
                m_joinTimer.Enabled = (item.Devices.Count > 0);

                m_oldItem = item;
            }
        }

        private void m_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_checkBox.Checked)
            {
                // Minutes to milliseconds: a value of 5 gives 300000 ms. The minimum is 1, and the
                // spinner is locked while the mode is on.
                m_zigbeeCheckBoxTimer.Interval = (int) m_numericUpDown.Value * 60000;
                m_zigbeeCheckBoxTimer.Enabled = true;
                m_numericUpDown.Enabled = false;
                C4System.Instance.Controller.EnableZigbeeSignalStrength(true, m_numericUpDown.Value);
            }
            else
            {
                m_zigbeeCheckBoxTimer.Enabled = false;
                m_numericUpDown.Enabled = true;
                // Turning the mode off sends false with a zero timeout.
                C4System.Instance.Controller.EnableZigbeeSignalStrength(false, 0m);
            }
        }

        /// <summary>
        /// Fires once after the chosen number of minutes. It stops itself and unchecks the box,
        /// which raises CheckedChanged and sends the disable request.
        /// </summary>
        private void m_zigbeeCheckBoxTimer_Tick(object sender, EventArgs e)
        {
            m_zigbeeCheckBoxTimer.Enabled = false;
            m_checkBox.Checked = false;
            m_numericUpDown.Enabled = true;
        }

        #region Designer Code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private Aga.Controls.Tree.TreeViewAdv m_zigbeeTree;
        private Aga.Controls.Tree.TreeColumn treeColumn1;
        private Aga.Controls.Tree.TreeColumn treeColumn2;
        private Aga.Controls.Tree.TreeColumn treeColumn3;
        private Aga.Controls.Tree.TreeColumn treeColumn4;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIcon1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox2;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox3;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIcon2;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox4;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIcon3;
        private System.Windows.Forms.Button m_button;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton m_viewAsListRadioButton;
        private System.Windows.Forms.RadioButton m_viewAsRoomTreeRadioButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton m_viewAsRoutingTreeRadioButton;
        private System.Windows.Forms.Timer m_joinTimer;
        private System.Windows.Forms.ComboBox m_zserverComboBox;
        private Aga.Controls.Tree.TreeColumn treeColumn5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown m_numericUpDown;
        private System.Windows.Forms.CheckBox m_checkBox;
        private System.Windows.Forms.Timer m_zigbeeCheckBoxTimer;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Unsubscribes with new delegates; these remove the earlier subscriptions because
        /// delegates with the same target and method compare equal. This runs whatever the value of
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            C4System.Instance.ZigBeeManager.ZServerChanged -=
                new ZigBeeManager.ZServerChangedHandler(m_zigbeeManager_ZServerChanged);
            C4System.Instance.ZigBeeManager.MeshStatusChanged -=
                new ZigBeeManager.MeshStatusChangedHandler(m_zigbeeManager_MeshStatusChanged);
            C4System.Instance.ZigBeeManager.ZapsChanged -=
                new ZigBeeManager.ZapsChangedHandler(m_zigbeeManager_ZapsChanged);
            C4System.Instance.ZigBeeManager.NodesChanged -=
                new ZigBeeManager.NodesChangedHandler(m_zigbeeManager_NodesChanged);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Node controls bind by DataPropertyName to the Icon, Name, Address,
        /// Version, StatusIcon, StatusText and SignalIcon properties of the tree's node objects.
        /// Column headers are the names given to the sorter. Room Tree starts checked, and the join
        /// timer's interval is 240000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.m_zigbeeTree = new Aga.Controls.Tree.TreeViewAdv();
            this.treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            this.treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            this.treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            this.treeColumn4 = new Aga.Controls.Tree.TreeColumn();
            this.treeColumn5 = new Aga.Controls.Tree.TreeColumn();
            this.nodeIcon1 = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox3 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeIcon2 = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeTextBox4 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeIcon3 = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.m_button = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_viewAsListRadioButton = new System.Windows.Forms.RadioButton();
            this.m_viewAsRoomTreeRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.m_viewAsRoutingTreeRadioButton = new System.Windows.Forms.RadioButton();
            this.m_joinTimer = new System.Windows.Forms.Timer(this.components);
            this.m_zserverComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_checkBox = new System.Windows.Forms.CheckBox();
            this.m_zigbeeCheckBoxTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "ZigBee Devices";
            // 
            // m_zigbeeTree
            // 
            this.m_zigbeeTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_zigbeeTree.AutoRowHeight = true;
            this.m_zigbeeTree.BackColor = System.Drawing.SystemColors.Window;
            this.m_zigbeeTree.Columns.Add(this.treeColumn1);
            this.m_zigbeeTree.Columns.Add(this.treeColumn2);
            this.m_zigbeeTree.Columns.Add(this.treeColumn3);
            this.m_zigbeeTree.Columns.Add(this.treeColumn4);
            this.m_zigbeeTree.Columns.Add(this.treeColumn5);
            this.m_zigbeeTree.DefaultToolTipProvider = null;
            this.m_zigbeeTree.DragDropMarkColor = System.Drawing.Color.Black;
            this.m_zigbeeTree.FullRowSelect = true;
            this.m_zigbeeTree.HideSelection = true;
            this.m_zigbeeTree.LineColor = System.Drawing.SystemColors.ControlDark;
            this.m_zigbeeTree.Location = new System.Drawing.Point(3, 22);
            this.m_zigbeeTree.Model = null;
            this.m_zigbeeTree.Name = "m_zigbeeTree";
            this.m_zigbeeTree.NodeControls.Add(this.nodeIcon1);
            this.m_zigbeeTree.NodeControls.Add(this.nodeTextBox1);
            this.m_zigbeeTree.NodeControls.Add(this.nodeTextBox2);
            this.m_zigbeeTree.NodeControls.Add(this.nodeTextBox3);
            this.m_zigbeeTree.NodeControls.Add(this.nodeIcon2);
            this.m_zigbeeTree.NodeControls.Add(this.nodeTextBox4);
            this.m_zigbeeTree.NodeControls.Add(this.nodeIcon3);
            this.m_zigbeeTree.SelectedNode = null;
            this.m_zigbeeTree.Size = new System.Drawing.Size(624, 455);
            this.m_zigbeeTree.TabIndex = 5;
            this.m_zigbeeTree.Text = "m_ipTreeView";
            this.m_zigbeeTree.UseColumns = true;
            this.m_zigbeeTree.SelectionChanged += new System.EventHandler(this.m_zigbeeTree_SelectionChanged);
            this.m_zigbeeTree.ColumnClicked += new System.EventHandler<Aga.Controls.Tree.TreeColumnEventArgs>(this.m_zigbeeTree_ColumnClicked);
            this.m_zigbeeTree.DoubleClick += new System.EventHandler(this.OnShowProperties);
            // 
            // treeColumn1
            // 
            this.treeColumn1.Header = "Device Name";
            this.treeColumn1.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn1.TooltipText = null;
            this.treeColumn1.Width = 260;
            // 
            // treeColumn2
            // 
            this.treeColumn2.Header = "Address";
            this.treeColumn2.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn2.TooltipText = null;
            this.treeColumn2.Width = 120;
            // 
            // treeColumn3
            // 
            this.treeColumn3.Header = "Version";
            this.treeColumn3.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn3.TooltipText = null;
            this.treeColumn3.Width = 60;
            // 
            // treeColumn4
            // 
            this.treeColumn4.Header = "Status";
            this.treeColumn4.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn4.TooltipText = null;
            this.treeColumn4.Width = 100;
            // 
            // treeColumn5
            // 
            this.treeColumn5.Header = "Signal";
            this.treeColumn5.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn5.TooltipText = null;
            this.treeColumn5.Width = 60;
            // 
            // nodeIcon1
            // 
            this.nodeIcon1.DataPropertyName = "Icon";
            this.nodeIcon1.LeftMargin = 1;
            this.nodeIcon1.ParentColumn = this.treeColumn1;
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.DataPropertyName = "Name";
            this.nodeTextBox1.EditEnabled = false;
            this.nodeTextBox1.IncrementalSearchEnabled = true;
            this.nodeTextBox1.LeftMargin = 3;
            this.nodeTextBox1.ParentColumn = this.treeColumn1;
            // 
            // nodeTextBox2
            // 
            this.nodeTextBox2.DataPropertyName = "Address";
            this.nodeTextBox2.EditEnabled = false;
            this.nodeTextBox2.IncrementalSearchEnabled = true;
            this.nodeTextBox2.LeftMargin = 3;
            this.nodeTextBox2.ParentColumn = this.treeColumn2;
            // 
            // nodeTextBox3
            // 
            this.nodeTextBox3.DataPropertyName = "Version";
            this.nodeTextBox3.EditEnabled = false;
            this.nodeTextBox3.IncrementalSearchEnabled = true;
            this.nodeTextBox3.LeftMargin = 3;
            this.nodeTextBox3.ParentColumn = this.treeColumn3;
            // 
            // nodeIcon2
            // 
            this.nodeIcon2.DataPropertyName = "StatusIcon";
            this.nodeIcon2.LeftMargin = 1;
            this.nodeIcon2.ParentColumn = this.treeColumn4;
            // 
            // nodeTextBox4
            // 
            this.nodeTextBox4.DataPropertyName = "StatusText";
            this.nodeTextBox4.EditEnabled = false;
            this.nodeTextBox4.IncrementalSearchEnabled = true;
            this.nodeTextBox4.LeftMargin = 3;
            this.nodeTextBox4.ParentColumn = this.treeColumn4;
            // 
            // nodeIcon3
            // 
            this.nodeIcon3.DataPropertyName = "SignalIcon";
            this.nodeIcon3.LeftMargin = 1;
            this.nodeIcon3.ParentColumn = this.treeColumn5;
            // 
            // m_button
            // 
            this.m_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_button.Enabled = false;
            this.m_button.Location = new System.Drawing.Point(525, 518);
            this.m_button.Name = "m_button";
            this.m_button.Size = new System.Drawing.Size(102, 23);
            this.m_button.TabIndex = 10;
            this.m_button.Text = "Show Properties";
            this.m_button.UseVisualStyleBackColor = true;
            this.m_button.Click += new System.EventHandler(this.OnShowProperties);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 523);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Join Using:";
            // 
            // m_viewAsListRadioButton
            // 
            this.m_viewAsListRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_viewAsListRadioButton.AutoSize = true;
            this.m_viewAsListRadioButton.Location = new System.Drawing.Point(586, 3);
            this.m_viewAsListRadioButton.Name = "m_viewAsListRadioButton";
            this.m_viewAsListRadioButton.Size = new System.Drawing.Size(41, 17);
            this.m_viewAsListRadioButton.TabIndex = 15;
            this.m_viewAsListRadioButton.Text = "List";
            this.m_viewAsListRadioButton.UseVisualStyleBackColor = true;
            this.m_viewAsListRadioButton.CheckedChanged += new System.EventHandler(this.OnViewChanged);
            // 
            // m_viewAsRoomTreeRadioButton
            // 
            this.m_viewAsRoomTreeRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_viewAsRoomTreeRadioButton.AutoSize = true;
            this.m_viewAsRoomTreeRadioButton.Checked = true;
            this.m_viewAsRoomTreeRadioButton.Location = new System.Drawing.Point(409, 3);
            this.m_viewAsRoomTreeRadioButton.Name = "m_viewAsRoomTreeRadioButton";
            this.m_viewAsRoomTreeRadioButton.Size = new System.Drawing.Size(78, 17);
            this.m_viewAsRoomTreeRadioButton.TabIndex = 14;
            this.m_viewAsRoomTreeRadioButton.TabStop = true;
            this.m_viewAsRoomTreeRadioButton.Text = "Room Tree";
            this.m_viewAsRoomTreeRadioButton.UseVisualStyleBackColor = true;
            this.m_viewAsRoomTreeRadioButton.CheckedChanged += new System.EventHandler(this.OnViewChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(356, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "View as:";
            // 
            // m_viewAsRoutingTreeRadioButton
            // 
            this.m_viewAsRoutingTreeRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_viewAsRoutingTreeRadioButton.AutoSize = true;
            this.m_viewAsRoutingTreeRadioButton.Location = new System.Drawing.Point(493, 3);
            this.m_viewAsRoutingTreeRadioButton.Name = "m_viewAsRoutingTreeRadioButton";
            this.m_viewAsRoutingTreeRadioButton.Size = new System.Drawing.Size(87, 17);
            this.m_viewAsRoutingTreeRadioButton.TabIndex = 16;
            this.m_viewAsRoutingTreeRadioButton.Text = "Routing Tree";
            this.m_viewAsRoutingTreeRadioButton.UseVisualStyleBackColor = true;
            this.m_viewAsRoutingTreeRadioButton.CheckedChanged += new System.EventHandler(this.OnViewChanged);
            // 
            // m_joinTimer
            // 
            this.m_joinTimer.Interval = 240000;
            this.m_joinTimer.Tick += new System.EventHandler(this.m_joinTimer_Tick);
            // 
            // m_zserverComboBox
            // 
            this.m_zserverComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_zserverComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_zserverComboBox.FormattingEnabled = true;
            this.m_zserverComboBox.Location = new System.Drawing.Point(68, 519);
            this.m_zserverComboBox.Name = "m_zserverComboBox";
            this.m_zserverComboBox.Size = new System.Drawing.Size(217, 21);
            this.m_zserverComboBox.TabIndex = 17;
            this.m_zserverComboBox.SelectedIndexChanged += new System.EventHandler(this.m_zserverComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(260, 494);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Timeout (minutes):";
            // 
            // m_numericUpDown
            // 
            this.m_numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_numericUpDown.Location = new System.Drawing.Point(359, 492);
            this.m_numericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_numericUpDown.Name = "m_numericUpDown";
            this.m_numericUpDown.Size = new System.Drawing.Size(120, 20);
            this.m_numericUpDown.TabIndex = 23;
            this.toolTip.SetToolTip(this.m_numericUpDown, "Timeout of signal strength mode");
            this.m_numericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // m_checkBox
            // 
            this.m_checkBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_checkBox.AutoSize = true;
            this.m_checkBox.Location = new System.Drawing.Point(6, 493);
            this.m_checkBox.Name = "m_checkBox";
            this.m_checkBox.Size = new System.Drawing.Size(238, 17);
            this.m_checkBox.TabIndex = 21;
            this.m_checkBox.Text = "Show ZigBee Signal Strength LED Indicators";
            this.toolTip.SetToolTip(this.m_checkBox, "Devices will display signal strength using their LEDs");
            this.m_checkBox.UseVisualStyleBackColor = true;
            this.m_checkBox.CheckedChanged += new System.EventHandler(this.m_checkBox_CheckedChanged);
            // 
            // m_zigbeeCheckBoxTimer
            // 
            this.m_zigbeeCheckBoxTimer.Interval = 1;
            this.m_zigbeeCheckBoxTimer.Tick += new System.EventHandler(this.m_zigbeeCheckBoxTimer_Tick);
            // 
            // ZigbeeNetworkControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_checkBox);
            this.Controls.Add(this.m_numericUpDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_zserverComboBox);
            this.Controls.Add(this.m_viewAsRoutingTreeRadioButton);
            this.Controls.Add(this.m_viewAsListRadioButton);
            this.Controls.Add(this.m_viewAsRoomTreeRadioButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_button);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_zigbeeTree);
            this.Name = "ZigbeeNetworkControl";
            this.Size = new System.Drawing.Size(630, 544);
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
