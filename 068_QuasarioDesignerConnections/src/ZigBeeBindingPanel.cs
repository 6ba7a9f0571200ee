/*
 * Shows two linked views of a Zigbee network. The left view lists Zigbee network bindings, either
 * flat or grouped by room. The right view is a routing tree of servers, their ZAPs and the nodes
 * routed through them. System events can arrive on any thread; they are moved to the UI thread,
 * and then they either rebuild the binding list or merge node, ZAP and mesh data into
 * m_zserverList, whose entries are the routing tree's roots. Routing-tree redraws run only while
 * Activate or UpdatePanelSettings has marked the panel visible, and each redraw restarts a refresh
 * timer. When that timer fires, it clears the tree and asks the manager for fresh data, which
 * comes back through the same events. Both views draw icons by returning string keys from their
 * column image getters, and OnLoad seeds those keys into the image list the two views share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using BrightIdeasSoftware;
using Quasario.Client;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;
using Quasario.Common;
using Quasario.Designer.Connections.Properties;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Telemetry;
using System.Threading.Tasks;
using System.Threading;
using Quasario.Designer.Controls.Zigbee;
using InputUtils = Quasario.Designer.Controls.InputUtils;
using Timer = System.Windows.Forms.Timer;

namespace Quasario.Designer.Connections
{
    /// <summary>
    /// User control that hosts both views. Activate and Deactivate bracket the time it is on
    /// screen. Deactivate writes the view mode and the list layout into the connections settings,
    /// and UpdatePanelSettings reads them back.
    /// </summary>
    public class ZigBeeBindingPanel : UserControl
    {
        /// <summary>
        /// Image keys for signal levels 0 to 4. The signal image getters return them, and OnLoad
        /// binds each key to a bitmap in the shared image list.
        /// </summary>
        private const string SIGNAL_0 = "Signal 0";
        private const string SIGNAL_1 = "Signal 1";
        private const string SIGNAL_2 = "Signal 2";
        private const string SIGNAL_3 = "Signal 3";
        private const string SIGNAL_4 = "Signal 4";
        /// <summary>
        /// Image keys for route failure percentages. A value from 10 up to under 25 maps to YELLOW,
        /// and 25 or more maps to RED.
        /// </summary>
        private const string YELLOW = "yellow";
        private const string RED = "red";

        /// <summary>
        /// Refresh-timer intervals in milliseconds, chosen by UpdateRoutingTree: 60000 is one
        /// minute for a local controller, and 300000 is five minutes when the system reports a
        /// remote controller. LOCAL_INTERVAL is also the factor that turns the signal-strength
        /// timeout from minutes into milliseconds.
        /// </summary>
        const int LOCAL_INTERVAL = 60000;
        const int REMOTE_INTERVAL = 300000;

        /// <summary>
        /// Each of these is used both as status cell text and as an image key, so the status
        /// columns show a matching LED icon without a separate mapping table.
        /// </summary>
        public const string NOTADDRESSED = "Not Addressed";
        public const string ONLINE = "Online";
        public const string OFFLINE = "Offline";

        /// <summary>
        /// Dispatcher that ThrottledUpdateRoutingTree hands each routing tree redraw to, with a
        /// 1000 argument, instead of redrawing directly on every node, ZAP or mesh event.
        /// </summary>
        private readonly InputUtils.ThrottleDispatcher throttleTimer = new InputUtils.ThrottleDispatcher();
        /// <summary>
        /// Gate for event-driven routing tree redraws. ThrottledUpdateRoutingTree does nothing
        /// while it is false. Activate and UpdatePanelSettings set it, and Deactivate clears it.
        /// </summary>
        bool m_controlVisible = false;
        /// <summary>
        /// True when the binding list groups bindings under RoomObject roots, false for a flat list
        /// of MyNetworkBinding rows. Every getter and handler that walks zigbeeTreeListView.Objects
        /// casts its rows according to this flag, so the flag must change only together with a
        /// rebuild of the list.
        /// </summary>
        bool m_treeMode = true;
        /// <summary>
        /// Cached result of AnyZServersOnline. It is refreshed on mesh and server events and on
        /// Activate. Identify and the selection handler read it instead of querying every server.
        /// </summary>
        private bool m_anyZServersOnline;
        /// <summary>
        /// One properties window, reused for every routing tree selection. It is shown modeless and
        /// closed on Deactivate.
        /// </summary>
        readonly PropertiesForm m_Properties = new PropertiesForm();
        /// <summary>
        /// Root objects of the routing tree, one ZServerNode per server device ID. The event
        /// handlers merge into it, and RefreshRoutingTree with cleanup and the disconnect path
        /// clear it.
        /// </summary>
        readonly List<ZServerNode> m_zserverList = new List<ZServerNode>();
        /// <summary>
        /// Previous join selection. The combo box handler uses it to call AllowZigBeeJoin with 0
        /// for devices the new selection drops.
        /// </summary>
        private ZServerComboBoxItem m_oldItem = new ZServerComboBoxItem();

        private System.ComponentModel.IContainer components;
        private GradientPanel m_networkHeader;
        private GradientPanel m_deviceHeader;
        private GradientPanel m_deviceSubHeader;
        private System.Windows.Forms.Button m_identifyButton;
        private System.Windows.Forms.Button m_disconnectButton;
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;
        private System.Windows.Forms.ToolStripMenuItem m_identifyItem;
        private System.Windows.Forms.ToolStripMenuItem m_disconnectItem;
        private System.Windows.Forms.Button m_disconnectZigbeeButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private TreeListView zigbeeTreeListView;
        private OLVColumn deviceColumn;
        private OLVColumn roomColumn;
        private OLVColumn typeColumn;
        private OLVColumn addresstypeColumn;
        private OLVColumn addressColumn;
        private System.Windows.Forms.ImageList smallImageList;
        private System.Windows.Forms.ToolStripMenuItem disconnectAllToolStripMenuItem;
        private System.Windows.Forms.RadioButton listRadioButton;
        private System.Windows.Forms.RadioButton treeRadioButton;
        private System.Windows.Forms.Label label1;
        private GradientPanel m_deviceSubHeader1;
        private TreeListView routingTreeView;
        private OLVColumn versionColumn;
        private OLVColumn statusColumn;
        private OLVColumn signalColumn;
        private System.Windows.Forms.CheckBox showsignalLEDindicatorsCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown timeoutUpDown;
        private System.Windows.Forms.ContextMenuStrip routingtreeCcontextMenuStrip;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox joinusingDeviceComboBox;
        private System.Windows.Forms.Button showpropertiesButton;
        private Timer signalstrengthTimer;
        private Timer joinTimer;
        private SimpleItemStyle simpleItemStyle1;
        private OLVColumn routestatusColumn;
        private OLVColumn routesignalColumn;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private Timer refreshTimer;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel zigbeeStatusLabel;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.ToolStripStatusLabel routingStatusLabel;
        private OLVColumn routedeviceColumn;
        private WatermarkTextBox searchTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem collapseToRoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem1;
        private OLVColumn routeinboundColumn;
        private OLVColumn routeoutboundColumn;
        private System.Windows.Forms.LinkLabel bestPracticesLink;
        private System.Windows.Forms.LinkLabel migrateLink;

        /// <summary>
        /// Designer layout. The left pane holds the binding list with its headers and status strip.
        /// The right pane holds the search box, the routing tree and its status strip. The join,
        /// timeout and signal controls sit below both panes. Both tree list views share
        /// smallImageList, so an image key added for one also resolves in the other.
        /// addresstypeColumn is registered in AllColumns but not in Columns and is marked
        /// invisible, so it starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_deviceSubHeader = new GradientPanel();
            this.m_disconnectZigbeeButton = new System.Windows.Forms.Button();
            this.m_disconnectButton = new System.Windows.Forms.Button();
            this.m_identifyButton = new System.Windows.Forms.Button();
            this.listRadioButton = new System.Windows.Forms.RadioButton();
            this.treeRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.m_deviceHeader = new GradientPanel();
            this.m_networkHeader = new GradientPanel();
            this.m_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_identifyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_disconnectItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.collapseToRoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expandAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.zigbeeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_deviceSubHeader1 = new GradientPanel();
            this.zigbeeTreeListView = new TreeListView();
            this.deviceColumn = new OLVColumn();
            this.roomColumn = new OLVColumn();
            this.typeColumn = new OLVColumn();
            this.addresstypeColumn = new OLVColumn();
            this.addressColumn = new OLVColumn();
            this.versionColumn = new OLVColumn();
            this.statusColumn = new OLVColumn();
            this.signalColumn = new OLVColumn();
            this.simpleItemStyle1 = new SimpleItemStyle();
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.searchTextBox = new WatermarkTextBox();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.routingStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.routingTreeView = new TreeListView();
            this.routedeviceColumn = new OLVColumn();
            this.routeinboundColumn = new OLVColumn();
            this.routeoutboundColumn = new OLVColumn();
            this.routestatusColumn = new OLVColumn();
            this.routesignalColumn = new OLVColumn();
            this.routingtreeCcontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.goToItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.joinusingDeviceComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.timeoutUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.showsignalLEDindicatorsCheckBox = new System.Windows.Forms.CheckBox();
            this.showpropertiesButton = new System.Windows.Forms.Button();
            this.signalstrengthTimer = new Timer(this.components);
            this.joinTimer = new Timer(this.components);
            this.refreshTimer = new Timer(this.components);
            this.bestPracticesLink = new System.Windows.Forms.LinkLabel();
            this.migrateLink = new System.Windows.Forms.LinkLabel();
            this.m_deviceSubHeader.SuspendLayout();
            this.m_contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.m_deviceSubHeader1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zigbeeTreeListView)).BeginInit();
            this.statusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.routingTreeView)).BeginInit();
            this.routingtreeCcontextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_deviceSubHeader
            // 
            this.m_deviceSubHeader.Controls.Add(this.m_disconnectZigbeeButton);
            this.m_deviceSubHeader.Controls.Add(this.m_disconnectButton);
            this.m_deviceSubHeader.Controls.Add(this.m_identifyButton);
            this.m_deviceSubHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_deviceSubHeader.HasBottomBorder = true;
            this.m_deviceSubHeader.HasTopBorder = false;
            this.m_deviceSubHeader.Location = new System.Drawing.Point(0, 23);
            this.m_deviceSubHeader.Name = "m_deviceSubHeader";
            this.m_deviceSubHeader.PanelType = GradientPanelType.SubHeader;
            this.m_deviceSubHeader.Size = new System.Drawing.Size(610, 23);
            this.m_deviceSubHeader.TabIndex = 1;
            // 
            // m_disconnectZigbeeButton
            // 
            this.m_disconnectZigbeeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_disconnectZigbeeButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_disconnectZigbeeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_disconnectZigbeeButton.Location = new System.Drawing.Point(457, 2);
            this.m_disconnectZigbeeButton.Name = "m_disconnectZigbeeButton";
            this.m_disconnectZigbeeButton.Size = new System.Drawing.Size(127, 19);
            this.m_disconnectZigbeeButton.TabIndex = 5;
            this.m_disconnectZigbeeButton.Text = "Disconnect All Zigbee";
            this.m_disconnectZigbeeButton.UseVisualStyleBackColor = false;
            this.m_disconnectZigbeeButton.Click += new System.EventHandler(this.OnClickDisconnectAllZigbee);
            // 
            // m_disconnectButton
            // 
            this.m_disconnectButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_disconnectButton.Enabled = false;
            this.m_disconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_disconnectButton.Location = new System.Drawing.Point(83, 2);
            this.m_disconnectButton.Name = "m_disconnectButton";
            this.m_disconnectButton.Size = new System.Drawing.Size(75, 19);
            this.m_disconnectButton.TabIndex = 3;
            this.m_disconnectButton.Text = "Disconnect";
            this.m_disconnectButton.UseVisualStyleBackColor = false;
            this.m_disconnectButton.Click += new System.EventHandler(this.OnClickDisconnect);
            // 
            // m_identifyButton
            // 
            this.m_identifyButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_identifyButton.Enabled = false;
            this.m_identifyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_identifyButton.Location = new System.Drawing.Point(3, 2);
            this.m_identifyButton.Name = "m_identifyButton";
            this.m_identifyButton.Size = new System.Drawing.Size(75, 19);
            this.m_identifyButton.TabIndex = 2;
            this.m_identifyButton.Text = "Identify";
            this.m_identifyButton.UseVisualStyleBackColor = false;
            this.m_identifyButton.Click += new System.EventHandler(this.OnClickIdentify);
            // 
            // listRadioButton
            // 
            this.listRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.listRadioButton.AutoSize = true;
            this.listRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.listRadioButton.Location = new System.Drawing.Point(560, 2);
            this.listRadioButton.Name = "listRadioButton";
            this.listRadioButton.Size = new System.Drawing.Size(41, 17);
            this.listRadioButton.TabIndex = 7;
            this.listRadioButton.TabStop = true;
            this.listRadioButton.Text = "List";
            this.listRadioButton.UseVisualStyleBackColor = false;
            this.listRadioButton.CheckedChanged += new System.EventHandler(this.viewRadioButtons_CheckedChanged);
            // 
            // treeRadioButton
            // 
            this.treeRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.treeRadioButton.AutoSize = true;
            this.treeRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.treeRadioButton.Location = new System.Drawing.Point(507, 2);
            this.treeRadioButton.Name = "treeRadioButton";
            this.treeRadioButton.Size = new System.Drawing.Size(47, 17);
            this.treeRadioButton.TabIndex = 6;
            this.treeRadioButton.TabStop = true;
            this.treeRadioButton.Text = "Tree";
            this.treeRadioButton.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(460, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "View as: ";
            // 
            // m_deviceHeader
            // 
            this.m_deviceHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_deviceHeader.HasBottomBorder = true;
            this.m_deviceHeader.HasTopBorder = false;
            this.m_deviceHeader.Location = new System.Drawing.Point(0, 0);
            this.m_deviceHeader.Name = "m_deviceHeader";
            this.m_deviceHeader.PanelType = GradientPanelType.Header;
            this.m_deviceHeader.Size = new System.Drawing.Size(610, 23);
            this.m_deviceHeader.TabIndex = 0;
            this.m_deviceHeader.Text = "Zigbee Network Connections";
            // 
            // m_networkHeader
            // 
            this.m_networkHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_networkHeader.HasBottomBorder = true;
            this.m_networkHeader.HasTopBorder = false;
            this.m_networkHeader.Location = new System.Drawing.Point(0, 0);
            this.m_networkHeader.Name = "m_networkHeader";
            this.m_networkHeader.PanelType = GradientPanelType.Header;
            this.m_networkHeader.Size = new System.Drawing.Size(292, 23);
            this.m_networkHeader.TabIndex = 0;
            this.m_networkHeader.Text = "Zigbee Mesh Routing Tree";
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.m_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_identifyItem,
            this.m_disconnectItem,
            this.disconnectAllToolStripMenuItem,
            this.toolStripSeparator1,
            this.collapseToRoomToolStripMenuItem,
            this.expandAllToolStripMenuItem1});
            this.m_contextMenu.Name = "m_contextMenu";
            this.m_contextMenu.Size = new System.Drawing.Size(151, 120);
            this.m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.m_contextMenu_Opening);
            // 
            // m_identifyItem
            // 
            this.m_identifyItem.MergeIndex = 0;
            this.m_identifyItem.Name = "m_identifyItem";
            this.m_identifyItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.m_identifyItem.ShowShortcutKeys = false;
            this.m_identifyItem.Size = new System.Drawing.Size(150, 22);
            this.m_identifyItem.Text = "&Identify";
            this.m_identifyItem.Click += new System.EventHandler(this.OnClickIdentify);
            // 
            // m_disconnectItem
            // 
            this.m_disconnectItem.MergeIndex = 1;
            this.m_disconnectItem.Name = "m_disconnectItem";
            this.m_disconnectItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_disconnectItem.ShowShortcutKeys = false;
            this.m_disconnectItem.Size = new System.Drawing.Size(150, 22);
            this.m_disconnectItem.Text = "&Disconnect";
            this.m_disconnectItem.Click += new System.EventHandler(this.OnClickDisconnect);
            // 
            // disconnectAllToolStripMenuItem
            // 
            this.disconnectAllToolStripMenuItem.Name = "disconnectAllToolStripMenuItem";
            this.disconnectAllToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.disconnectAllToolStripMenuItem.Text = "Disconnect All";
            this.disconnectAllToolStripMenuItem.Visible = true;
            this.disconnectAllToolStripMenuItem.Click += new System.EventHandler(this.OnClickDisconnectAllZigbee);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(147, 6);
            // 
            // collapseToRoomToolStripMenuItem
            // 
            this.collapseToRoomToolStripMenuItem.Name = "collapseToRoomToolStripMenuItem";
            this.collapseToRoomToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.collapseToRoomToolStripMenuItem.Text = "Collapse All";
            this.collapseToRoomToolStripMenuItem.Click += new System.EventHandler(this.collapseToRoomToolStripMenuItem_Click);
            // 
            // expandAllToolStripMenuItem1
            // 
            this.expandAllToolStripMenuItem1.Name = "expandAllToolStripMenuItem1";
            this.expandAllToolStripMenuItem1.Size = new System.Drawing.Size(150, 22);
            this.expandAllToolStripMenuItem1.Text = "Expand All";
            this.expandAllToolStripMenuItem1.Click += new System.EventHandler(this.expandAllToolStripMenuItem1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.m_deviceSubHeader1);
            this.splitContainer1.Panel1.Controls.Add(this.m_deviceSubHeader);
            this.splitContainer1.Panel1.Controls.Add(this.m_deviceHeader);
            this.splitContainer1.Panel1.Controls.Add(this.zigbeeTreeListView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.searchTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip2);
            this.splitContainer1.Panel2.Controls.Add(this.routingTreeView);
            this.splitContainer1.Panel2.Controls.Add(this.m_networkHeader);
            this.splitContainer1.Size = new System.Drawing.Size(906, 424);
            this.splitContainer1.SplitterDistance = 610;
            this.splitContainer1.TabIndex = 3;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zigbeeStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 402);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(610, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // zigbeeStatusLabel
            // 
            this.zigbeeStatusLabel.Name = "zigbeeStatusLabel";
            this.zigbeeStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // m_deviceSubHeader1
            // 
            this.m_deviceSubHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_deviceSubHeader1.Controls.Add(this.listRadioButton);
            this.m_deviceSubHeader1.Controls.Add(this.treeRadioButton);
            this.m_deviceSubHeader1.Controls.Add(this.label1);
            this.m_deviceSubHeader1.HasBottomBorder = true;
            this.m_deviceSubHeader1.HasTopBorder = false;
            this.m_deviceSubHeader1.Location = new System.Drawing.Point(0, 46);
            this.m_deviceSubHeader1.Name = "m_deviceSubHeader1";
            this.m_deviceSubHeader1.PanelType = GradientPanelType.SubHeader;
            this.m_deviceSubHeader1.Size = new System.Drawing.Size(610, 23);
            this.m_deviceSubHeader1.TabIndex = 8;
            // 
            // zigbeeTreeListView
            // 
            this.zigbeeTreeListView.AllColumns.Add(this.deviceColumn);
            this.zigbeeTreeListView.AllColumns.Add(this.roomColumn);
            this.zigbeeTreeListView.AllColumns.Add(this.typeColumn);
            this.zigbeeTreeListView.AllColumns.Add(this.addresstypeColumn);
            this.zigbeeTreeListView.AllColumns.Add(this.addressColumn);
            this.zigbeeTreeListView.AllColumns.Add(this.versionColumn);
            this.zigbeeTreeListView.AllColumns.Add(this.statusColumn);
            this.zigbeeTreeListView.AllColumns.Add(this.signalColumn);
            this.zigbeeTreeListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zigbeeTreeListView.CellEditUseWholeCell = false;
            this.zigbeeTreeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.deviceColumn,
            this.roomColumn,
            this.typeColumn,
            this.addressColumn,
            this.versionColumn,
            this.statusColumn,
            this.signalColumn});
            this.zigbeeTreeListView.ContextMenuStrip = this.m_contextMenu;
            this.zigbeeTreeListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.zigbeeTreeListView.DisabledItemStyle = this.simpleItemStyle1;
            this.zigbeeTreeListView.FullRowSelect = true;
            this.zigbeeTreeListView.HideSelection = false;
            this.zigbeeTreeListView.Location = new System.Drawing.Point(0, 68);
            this.zigbeeTreeListView.MultiSelect = false;
            this.zigbeeTreeListView.Name = "zigbeeTreeListView";
            this.zigbeeTreeListView.ShowGroups = false;
            this.zigbeeTreeListView.ShowImagesOnSubItems = true;
            this.zigbeeTreeListView.Size = new System.Drawing.Size(610, 334);
            this.zigbeeTreeListView.SmallImageList = this.smallImageList;
            this.zigbeeTreeListView.TabIndex = 2;
            this.zigbeeTreeListView.UseCompatibleStateImageBehavior = false;
            this.zigbeeTreeListView.UseFilterIndicator = true;
            this.zigbeeTreeListView.UseFiltering = true;
            this.zigbeeTreeListView.View = System.Windows.Forms.View.Details;
            this.zigbeeTreeListView.VirtualMode = true;
            this.zigbeeTreeListView.SelectedIndexChanged += new System.EventHandler(this.OnDeviceListSelectedIndexChanged);
            this.zigbeeTreeListView.DoubleClick += new System.EventHandler(this.OnClickIdentify);
            // 
            // deviceColumn
            // 
            this.deviceColumn.Groupable = false;
            this.deviceColumn.IsEditable = false;
            this.deviceColumn.Text = "Device";
            this.deviceColumn.Width = 178;
            // 
            // roomColumn
            // 
            this.roomColumn.Groupable = false;
            this.roomColumn.IsEditable = false;
            this.roomColumn.Text = "Room";
            this.roomColumn.Width = 112;
            // 
            // typeColumn
            // 
            this.typeColumn.Groupable = false;
            this.typeColumn.IsEditable = false;
            this.typeColumn.Text = "Type";
            this.typeColumn.Width = 140;
            // 
            // addresstypeColumn
            // 
            this.addresstypeColumn.DisplayIndex = 3;
            this.addresstypeColumn.Groupable = false;
            this.addresstypeColumn.IsEditable = false;
            this.addresstypeColumn.IsVisible = false;
            this.addresstypeColumn.Text = "Address Type";
            this.addresstypeColumn.Width = 155;
            // 
            // addressColumn
            // 
            this.addressColumn.Groupable = false;
            this.addressColumn.IsEditable = false;
            this.addressColumn.Text = "Address";
            this.addressColumn.Width = 113;
            // 
            // versionColumn
            // 
            this.versionColumn.Groupable = false;
            this.versionColumn.IsEditable = false;
            this.versionColumn.Text = "Version";
            // 
            // statusColumn
            // 
            this.statusColumn.Groupable = false;
            this.statusColumn.Text = "Status";
            this.statusColumn.Width = 100;
            // 
            // signalColumn
            // 
            this.signalColumn.Groupable = false;
            this.signalColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.signalColumn.IsEditable = false;
            this.signalColumn.Text = "Signal";
            this.signalColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // simpleItemStyle1
            // 
            this.simpleItemStyle1.BackColor = System.Drawing.SystemColors.Window;
            this.simpleItemStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // smallImageList
            // 
            this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTextBox.Cue = "Search text...";
            this.searchTextBox.Location = new System.Drawing.Point(0, 23);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(292, 20);
            this.searchTextBox.TabIndex = 3;
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
            // 
            // statusStrip2
            // 
            this.statusStrip2.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.routingStatusLabel});
            this.statusStrip2.Location = new System.Drawing.Point(0, 402);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(292, 22);
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 2;
            this.statusStrip2.Text = "statusStrip2";
            // 
            // routingStatusLabel
            // 
            this.routingStatusLabel.Name = "routingStatusLabel";
            this.routingStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // routingTreeView
            // 
            this.routingTreeView.AllColumns.Add(this.routedeviceColumn);
            this.routingTreeView.AllColumns.Add(this.routeinboundColumn);
            this.routingTreeView.AllColumns.Add(this.routeoutboundColumn);
            this.routingTreeView.AllColumns.Add(this.routestatusColumn);
            this.routingTreeView.AllColumns.Add(this.routesignalColumn);
            this.routingTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.routingTreeView.CellEditUseWholeCell = false;
            this.routingTreeView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.routedeviceColumn,
            this.routeinboundColumn,
            this.routeoutboundColumn,
            this.routestatusColumn,
            this.routesignalColumn});
            this.routingTreeView.ContextMenuStrip = this.routingtreeCcontextMenuStrip;
            this.routingTreeView.CopySelectionOnControlC = false;
            this.routingTreeView.CopySelectionOnControlCUsesDragSource = false;
            this.routingTreeView.FullRowSelect = true;
            this.routingTreeView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.routingTreeView.Location = new System.Drawing.Point(0, 43);
            this.routingTreeView.MultiSelect = false;
            this.routingTreeView.Name = "routingTreeView";
            this.routingTreeView.SelectAllOnControlA = false;
            this.routingTreeView.SelectColumnsMenuStaysOpen = false;
            this.routingTreeView.SelectColumnsOnRightClick = false;
            this.routingTreeView.SelectColumnsOnRightClickBehaviour = ObjectListView.ColumnSelectBehaviour.None;
            this.routingTreeView.ShowFilterMenuOnRightClick = false;
            this.routingTreeView.ShowGroups = false;
            this.routingTreeView.ShowHeaderInAllViews = false;
            this.routingTreeView.ShowItemToolTips = true;
            this.routingTreeView.ShowSortIndicators = false;
            this.routingTreeView.Size = new System.Drawing.Size(288, 359);
            this.routingTreeView.SmallImageList = this.smallImageList;
            this.routingTreeView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.routingTreeView.TabIndex = 1;
            this.routingTreeView.TriggerCellOverEventsWhenOverHeader = false;
            this.routingTreeView.UseCompatibleStateImageBehavior = false;
            this.routingTreeView.UseFiltering = true;
            this.routingTreeView.UseOverlays = false;
            this.routingTreeView.View = System.Windows.Forms.View.Details;
            this.routingTreeView.VirtualMode = true;
            this.routingTreeView.CellToolTipShowing += new System.EventHandler<ToolTipShowingEventArgs>(this.routingTreeView_CellToolTipShowing);
            this.routingTreeView.SelectedIndexChanged += new System.EventHandler(this.routingTreeView_SelectedIndexChanged);
            this.routingTreeView.DoubleClick += new System.EventHandler(this.showpropertiesButton_Click);
            this.routingTreeView.Leave += new System.EventHandler(this.routingTreeView_Leave);
            // 
            // routedeviceColumn
            // 
            this.routedeviceColumn.FillsFreeSpace = true;
            this.routedeviceColumn.Groupable = false;
            this.routedeviceColumn.Hideable = false;
            this.routedeviceColumn.IsEditable = false;
            this.routedeviceColumn.ShowTextInHeader = false;
            this.routedeviceColumn.Sortable = false;
            this.routedeviceColumn.Text = "Devices";
            this.routedeviceColumn.UseFiltering = false;
            this.routedeviceColumn.Width = 150;
            // 
            // routeinboundColumn
            // 
            this.routeinboundColumn.Groupable = false;
            this.routeinboundColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.routeinboundColumn.Hideable = false;
            this.routeinboundColumn.IsEditable = false;
            this.routeinboundColumn.MaximumWidth = 20;
            this.routeinboundColumn.MinimumWidth = 20;
            this.routeinboundColumn.Searchable = false;
            this.routeinboundColumn.ShowTextInHeader = false;
            this.routeinboundColumn.Sortable = false;
            this.routeinboundColumn.UseFiltering = false;
            this.routeinboundColumn.Width = 20;
            // 
            // routeoutboundColumn
            // 
            this.routeoutboundColumn.Groupable = false;
            this.routeoutboundColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.routeoutboundColumn.Hideable = false;
            this.routeoutboundColumn.IsEditable = false;
            this.routeoutboundColumn.MaximumWidth = 20;
            this.routeoutboundColumn.MinimumWidth = 20;
            this.routeoutboundColumn.Searchable = false;
            this.routeoutboundColumn.ShowTextInHeader = false;
            this.routeoutboundColumn.Sortable = false;
            this.routeoutboundColumn.UseFiltering = false;
            this.routeoutboundColumn.Width = 20;
            // 
            // routestatusColumn
            // 
            this.routestatusColumn.Groupable = false;
            this.routestatusColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.routestatusColumn.Hideable = false;
            this.routestatusColumn.IsEditable = false;
            this.routestatusColumn.MaximumWidth = 20;
            this.routestatusColumn.MinimumWidth = 20;
            this.routestatusColumn.Searchable = false;
            this.routestatusColumn.ShowTextInHeader = false;
            this.routestatusColumn.Sortable = false;
            this.routestatusColumn.Text = "";
            this.routestatusColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.routestatusColumn.UseFiltering = false;
            this.routestatusColumn.Width = 20;
            // 
            // routesignalColumn
            // 
            this.routesignalColumn.Groupable = false;
            this.routesignalColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.routesignalColumn.Hideable = false;
            this.routesignalColumn.IsEditable = false;
            this.routesignalColumn.MaximumWidth = 20;
            this.routesignalColumn.MinimumWidth = 20;
            this.routesignalColumn.Searchable = false;
            this.routesignalColumn.ShowTextInHeader = false;
            this.routesignalColumn.Sortable = false;
            this.routesignalColumn.Text = "";
            this.routesignalColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.routesignalColumn.UseFiltering = false;
            this.routesignalColumn.Width = 20;
            // 
            // routingtreeCcontextMenuStrip
            // 
            this.routingtreeCcontextMenuStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.routingtreeCcontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.goToItemToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.toolStripMenuItem1,
            this.collapseAllToolStripMenuItem,
            this.expandAllToolStripMenuItem});
            this.routingtreeCcontextMenuStrip.Name = "contextMenuStrip1";
            this.routingtreeCcontextMenuStrip.Size = new System.Drawing.Size(137, 98);
            this.routingtreeCcontextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.routingtreeCcontextMenuStrip_Opening);
            // 
            // goToItemToolStripMenuItem
            // 
            this.goToItemToolStripMenuItem.Name = "goToItemToolStripMenuItem";
            this.goToItemToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.goToItemToolStripMenuItem.Text = "Go to item";
            this.goToItemToolStripMenuItem.Click += new System.EventHandler(this.goToItemToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // collapseAllToolStripMenuItem
            // 
            this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
            this.collapseAllToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.collapseAllToolStripMenuItem.Text = "Collapse All";
            this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.collapseAllToolStripMenuItem_Click);
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.expandAllToolStripMenuItem.Text = "Expand All";
            this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.expandAllToolStripMenuItem_Click);
            // 
            // joinusingDeviceComboBox
            // 
            this.joinusingDeviceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.joinusingDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.joinusingDeviceComboBox.FormattingEnabled = true;
            this.joinusingDeviceComboBox.ItemHeight = 13;
            this.joinusingDeviceComboBox.Location = new System.Drawing.Point(125, 456);
            this.joinusingDeviceComboBox.Name = "joinusingDeviceComboBox";
            this.joinusingDeviceComboBox.Size = new System.Drawing.Size(194, 21);
            this.joinusingDeviceComboBox.TabIndex = 9;
            this.joinusingDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.joinusingDeviceComboBox_SelectedIndexChanged);
            this.joinusingDeviceComboBox.Resize += new System.EventHandler(this.joinusingDeviceComboBox_Resize);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-1, 459);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(127, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Join Zigbee Mesh Using: ";
            // 
            // timeoutUpDown
            // 
            this.timeoutUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.timeoutUpDown.Location = new System.Drawing.Point(357, 430);
            this.timeoutUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeoutUpDown.Name = "timeoutUpDown";
            this.timeoutUpDown.Size = new System.Drawing.Size(68, 20);
            this.timeoutUpDown.TabIndex = 6;
            this.timeoutUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(255, 432);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Timeout (minutes): ";
            // 
            // showsignalLEDindicatorsCheckBox
            // 
            this.showsignalLEDindicatorsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.showsignalLEDindicatorsCheckBox.AutoSize = true;
            this.showsignalLEDindicatorsCheckBox.Location = new System.Drawing.Point(2, 431);
            this.showsignalLEDindicatorsCheckBox.Name = "showsignalLEDindicatorsCheckBox";
            this.showsignalLEDindicatorsCheckBox.Size = new System.Drawing.Size(237, 17);
            this.showsignalLEDindicatorsCheckBox.TabIndex = 4;
            this.showsignalLEDindicatorsCheckBox.Text = "Show Zigbee Signal Strength LED Indicators";
            this.showsignalLEDindicatorsCheckBox.UseVisualStyleBackColor = true;
            this.showsignalLEDindicatorsCheckBox.CheckedChanged += new System.EventHandler(this.showsignalLEDindicatorsCheckBox_CheckedChanged);
            // 
            // showpropertiesButton
            // 
            this.showpropertiesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.showpropertiesButton.Enabled = false;
            this.showpropertiesButton.Location = new System.Drawing.Point(799, 454);
            this.showpropertiesButton.Name = "showpropertiesButton";
            this.showpropertiesButton.Size = new System.Drawing.Size(104, 23);
            this.showpropertiesButton.TabIndex = 10;
            this.showpropertiesButton.Text = "Show Properties";
            this.showpropertiesButton.UseVisualStyleBackColor = true;
            this.showpropertiesButton.Click += new System.EventHandler(this.showpropertiesButton_Click);
            // 
            // joinTimer
            // 
            this.joinTimer.Interval = 240000;
            this.joinTimer.Tick += new System.EventHandler(this.joinTimer_Tick);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 60000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // bestPracticesLink
            // 
            this.bestPracticesLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bestPracticesLink.AutoSize = true;
            this.bestPracticesLink.LinkArea = new System.Windows.Forms.LinkArea(39, 66);
            this.bestPracticesLink.Location = new System.Drawing.Point(435, 444);
            this.bestPracticesLink.Name = "bestPracticesLink";
            this.bestPracticesLink.Size = new System.Drawing.Size(354, 17);
            this.bestPracticesLink.TabIndex = 11;
            this.bestPracticesLink.TabStop = true;
            this.bestPracticesLink.Text = "Recommended mesh limit is <70 devices. View Zigbee best practices.";
            this.bestPracticesLink.UseCompatibleTextRendering = true;
            this.bestPracticesLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bestPractices_LinkClicked);
            // 
            // migrateLink
            // 
            this.migrateLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.migrateLink.AutoSize = true;
            this.migrateLink.LinkArea = new System.Windows.Forms.LinkArea(46, 66);
            this.migrateLink.Location = new System.Drawing.Point(435, 463);
            this.migrateLink.Name = "migrateLink";
            this.migrateLink.Size = new System.Drawing.Size(347, 17);
            this.migrateLink.TabIndex = 12;
            this.migrateLink.TabStop = true;
            this.migrateLink.Text = "How to migrate a node to another Zigbee Mesh: See documentation.";
            this.migrateLink.UseCompatibleTextRendering = true;
            this.migrateLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.migrateLink_LinkClicked);
            // 
            // ZigBeeBindingPanel
            // 
            this.Controls.Add(this.migrateLink);
            this.Controls.Add(this.bestPracticesLink);
            this.Controls.Add(this.joinusingDeviceComboBox);
            this.Controls.Add(this.showpropertiesButton);
            this.Controls.Add(this.timeoutUpDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.showsignalLEDindicatorsCheckBox);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ZigBeeBindingPanel";
            this.Size = new System.Drawing.Size(906, 480);
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_deviceSubHeader.ResumeLayout(false);
            this.m_contextMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.m_deviceSubHeader1.ResumeLayout(false);
            this.m_deviceSubHeader1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zigbeeTreeListView)).EndInit();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.routingTreeView)).EndInit();
            this.routingtreeCcontextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeoutUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets up the binding list and gives every column of both views its value and image
        /// getter. ObjectListView calls these per row whenever it draws, so each getter must cope
        /// with room rows, binding rows, routing node types or null.
        /// </summary>
        public ZigBeeBindingPanel()
        {
            InitializeComponent();

            // The radio button starts unchecked, so checking it raises CheckedChanged. That runs
            // viewRadioButtons_CheckedChanged, which sets m_treeMode to false and builds the list
            // as a flat list.
            listRadioButton.Checked = true;
            // Clears any roots before the getters below are installed.
            zigbeeTreeListView.Roots = null;
            zigbeeTreeListView.TreeColumnRenderer.IsShowLines = false;
            // Row drop sink set to accept drags, including ones from other controls, onto whole
            // rows and single cells, with auto-scrolling while dragging.
            var d = new OLVRowDropSink();
            zigbeeTreeListView.DropSink = d;

            d.AcceptableLocations = DropTargetLocation.Item | DropTargetLocation.SubItem;
            d.AcceptExternal = true;
            d.AutoScroll = true;
            d.CanDropOnItem = true;
            d.CanDropOnSubItem = true;

            // Room rows show the room name and binding rows show the device name. A binding whose
            // Binding or Device is null yields empty text instead of throwing.
            deviceColumn.AspectGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                if (x is RoomObject)
                {
                    return ((RoomObject)x).Name;
                }
                
                if (x is MyNetworkBinding)
                {
                    if (((MyNetworkBinding)x).Binding == null || ((MyNetworkBinding)x).Binding.Device == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return ((MyNetworkBinding)x).Binding.Device.Name;
                    }
                }
                
                return string.Empty;
            };
            // Returns an image-list key rather than an image. Room keys are the image file name.
            // Device keys put the device ID first, so each device gets its own entry: device 17
            // with an icon file light.png gets key 17-light. Each bitmap is added once, the first
            // time a row needs its key.
            deviceColumn.ImageGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string image = string.Empty;
                if (x is RoomObject)
                {
                    if (((RoomObject)x).Room != null)
                    {
                        image = Path.GetFileNameWithoutExtension(((RoomObject)x).Room.SmallImagePath);
                        if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(image)) { zigbeeTreeListView.SmallImageList.Images.Add(image, ((RoomObject)x).Room.SmallImage); }
                    }
                }
                else if (x is MyNetworkBinding
                         && ((MyNetworkBinding)x).Binding != null
                         && ((MyNetworkBinding)x).Binding.Device != null)
                {
                    image = String.Format("{0}-{1}", ((MyNetworkBinding)x).Binding.DeviceID.ToString(), Path.GetFileNameWithoutExtension(((MyNetworkBinding)x).Binding.Device.SmallImagePath));
                    if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(image)) { zigbeeTreeListView.SmallImageList.Images.Add(image, ((MyNetworkBinding)x).Binding.Device.SmallImage); }
                }
                return image;
            };

            // In list mode the Room column shows the device's parent name. In tree mode the column
            // is hidden, because the room is the parent row. Any null along Binding, Device or
            // Parent is caught and shown as empty text.
            roomColumn.AspectGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                if (x is RoomObject)
                {
                    return string.Empty;
                }
                
                if (x is MyNetworkBinding)
                {
                    try
                    {
                        return ((MyNetworkBinding)x).Binding.Device.Parent.Name;
                    }
                    catch (NullReferenceException)
                    {
                        return string.Empty;
                    }
                }
                return string.Empty;
            };

            // Only rooms with at least one binding can expand, and only in tree mode. In list mode
            // no row has children.
            zigbeeTreeListView.CanExpandGetter = delegate(object x)
            {
                if (x == null)
                {
                    return false;
                }
                if (m_treeMode)
                {
                    if (x is RoomObject)
                    {
                        return (((RoomObject)x).Devices.Count > 0);
                    }
                    return false;
                }
                return false;
            };
            // Hands back the room's own Devices list, so adding to that list and calling
            // UpdateObject on the room changes the children shown.
            zigbeeTreeListView.ChildrenGetter = delegate(object x)
            {
                if (x == null)
                {
                    return new List<object>();
                }
                if (x is RoomObject)
                {
                    return ((RoomObject)x).Devices;
                }
                return new List<object>();
            };

            // Shows the first entry of the device's DeviceType array. A null or empty array, or a
            // null anywhere along the chain, gives empty text.
            typeColumn.AspectGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                if (x is RoomObject)
                {
                    return string.Empty;
                }
                if (x is MyNetworkBinding)
                {
                    try
                    {
                        if (((MyNetworkBinding)x).Binding.Device.DeviceType != null && ((MyNetworkBinding)x).Binding.Device.DeviceType.Length > 0)
                        {
                            return ((MyNetworkBinding)x).Binding.Device.DeviceType[0];
                        }
                    }
                    catch (NullReferenceException)
                    {
                        return string.Empty;
                    }
                }
                return string.Empty;
            };

            // Backs the hidden Address Type column with the enum name of the binding's address
            // type. A null binding is caught and shown as empty.
            addresstypeColumn.AspectGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                if (x is RoomObject)
                {
                    return string.Empty;
                }
                if (x is MyNetworkBinding)
                {
                    try
                    {
                        AddressType b = ((MyNetworkBinding)x).Binding.AddressType;
                        return b.ToString();
                    }
                    catch (NullReferenceException)
                    {
                        return string.Empty;
                    }
                }
                return string.Empty;
            };
            // Shows the binding's address text, which is empty for unidentified devices. A null
            // Binding is caught and shown as empty.
            addressColumn.AspectGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                if (x is RoomObject)
                {
                    return string.Empty;
                }
                if (x is MyNetworkBinding)
                {
                    try
                    {
                        return ((MyNetworkBinding)x).Binding.Address;
                    }
                    catch (NullReferenceException)
                    {
                        return string.Empty;
                    }
                }
                return string.Empty;
            };
            // Firmware version appears only for addressed bindings that UpdateBindingList has
            // matched to a ZigbeeNode. Every other row shows an empty cell.
            versionColumn.AspectGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                if (x is RoomObject)
                {
                    return string.Empty;
                }
                if (x is MyNetworkBinding)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(((MyNetworkBinding)x).Binding.Address))
                        {
                            return string.Empty;
                        }
                        if (((MyNetworkBinding)x).ZigbeeNode != null)
                        {
                            return ((MyNetworkBinding)x).ZigbeeNode.FirmwareVersion;
                        }
                    }
                    catch (NullReferenceException)
                    {
                        return string.Empty;
                    }
                }
                return string.Empty;
            };

            // Picks one status text by priority. No address or no matched node gives empty text.
            // An update in progress shows its percentage, a failed update shows Update Failed, and
            // otherwise the text is Online or Offline. Example: IsUpdating with UpdatePercentage
            // 40 reads Progress: 40%.
            statusColumn.AspectGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string status = string.Empty;
                if (x is RoomObject)
                {
                    return status;
                }
                if (x is MyNetworkBinding)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(((MyNetworkBinding)x).Binding.Address))
                        {
                            return status;
                        }
                        if (((MyNetworkBinding)x).ZigbeeNode != null)
                        {
                            if (((MyNetworkBinding)x).ZigbeeNode.IsUpdating)
                            {
                                status = string.Format("Progress: {0}%", ((MyNetworkBinding)x).ZigbeeNode.UpdatePercentage.ToString());
                            }
                            else
                            {
                                if (((MyNetworkBinding)x).ZigbeeNode.UpdateFailed)
                                {
                                    status = "Update Failed";
                                }
                                else
                                {
                                    status = ((MyNetworkBinding)x).ZigbeeNode.IsOnline ? ONLINE : OFFLINE;
                                }
                            }
                        }
                    }
                    catch (NullReferenceException)
                    {
                        return string.Empty;
                    }
                }
                return status;
            };

            // Returns ONLINE or OFFLINE as the LED image key only when the matched node is neither
            // updating nor failed. The updating and failed states show their text without an icon.
            statusColumn.ImageGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string status = string.Empty;
                if (x is RoomObject)
                {
                    return status;
                }

                if (x is MyNetworkBinding)
                {
                    if (string.IsNullOrEmpty(((MyNetworkBinding)x).Binding.Address))
                    {
                        status = string.Empty; ;
                    }
                    if (((MyNetworkBinding)x).ZigbeeNode != null)
                    {
                        if (((MyNetworkBinding)x).ZigbeeNode.IsUpdating)
                        {
                            status = string.Empty; ;
                        }
                        else
                        {
                            if (((MyNetworkBinding)x).ZigbeeNode.UpdateFailed)
                            {
                                status = string.Empty; ;
                            }
                            else
                            {
                                status = ((MyNetworkBinding)x).ZigbeeNode.IsOnline ? ONLINE : OFFLINE;
                            }
                        }
                    }
                }
                return status;
            };

            // Yields the raw signal level as the cell value. The converter below blanks the
            // displayed text, so the cell shows only the icon while the value stays with the row.
            signalColumn.AspectGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string signal = string.Empty;
                if (x is RoomObject)
                {
                    return signal;
                }

                if (x is MyNetworkBinding)
                {
                    if (string.IsNullOrEmpty(((MyNetworkBinding)x).Binding.Address))
                    {
                        return signal;
                    }
                    if (((MyNetworkBinding)x).ZigbeeNode != null)
                    {
                        signal = ((MyNetworkBinding)x).ZigbeeNode.Signal.ToString();
                    }
                }
                return signal;
            };
            // Blanks the signal cell text so that only the bar image is drawn.
            signalColumn.AspectToStringConverter = delegate(object x)
            {
                return string.Empty;
            };
            // Maps signal levels 0 to 4 to the SIGNAL_ image keys. Any other level leaves the key
            // empty, and no icon is drawn. Example: Signal 3 gives the key Signal 3, which OnLoad
            // binds to Resources.Signal_3.
            signalColumn.ImageGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string signal = string.Empty;
                if (x is RoomObject)
                {
                    return signal;
                }

                if (x is MyNetworkBinding)
                {
                    if (string.IsNullOrEmpty(((MyNetworkBinding)x).Binding.Address))
                    {
                        return signal;
                    }
                    if (((MyNetworkBinding)x).ZigbeeNode != null)
                    {
                        switch (((MyNetworkBinding)x).ZigbeeNode.Signal)
                        {
                            case 0:
                                signal = SIGNAL_0;
                                break;
                            case 1:
                                signal = SIGNAL_1;
                                break;
                            case 2:
                                signal = SIGNAL_2;
                                break;
                            case 3:
                                signal = SIGNAL_3;
                                break;
                            case 4:
                                signal = SIGNAL_4;
                                break;
                        }
                    }
                }
                return signal;
            };
            
            // The routing tree has three row kinds. A ZServerNode root holds ZapDeviceNode
            // children, and each ZAP holds ZigBeeDeviceNode rows, which can nest further device
            // rows routed through them. A row expands when its child collection is not empty; for
            // ZAPs the test reads TotalChildren.
            routingTreeView.CanExpandGetter = delegate(object x) 
            {
                if (x == null)
                { 
                    return false;
                }
                if (x is ZServerNode)
                {
                    return ((ZServerNode)x).Zaps.Count > 0;
                }
                if (x is ZapDeviceNode)
                {
                    return ((ZapDeviceNode)x).TotalChildren > 0;
                }
                if (x is ZigBeeDeviceNode)
                {
                    return ((ZigBeeDeviceNode)x).Devices.Count > 0;
                }
                return false;
            };
            // Returns the live child collections, so merges done by the node and ZAP handlers
            // appear on the next UpdateObjects.
            routingTreeView.ChildrenGetter = delegate(object x) 
            {
                if (x == null)
                {
                    return new ArrayList();
                }
                if (x is ZServerNode)
                {
                    return ((ZServerNode)x).Zaps;
                }
                if (x is ZapDeviceNode)
                {
                    return ((ZapDeviceNode)x).ChildNodes;
                }
                if (x is ZigBeeDeviceNode)
                {
                    return ((ZigBeeDeviceNode)x).Devices;
                }
                return new ArrayList();
            };
            // Rows whose device has not been matched are labelled Unknown ZServer, Unknown ZAP or
            // Unknown Zigbee Device. The tooltip handler looks for the word Unknown to append an
            // explanation.
            routedeviceColumn.AspectGetter = delegate(object x) 
            {
                if (x == null)
                {
                    return "Unknown Zigbee Device";
                }
                if (x is ZServerNode)
                {
                    return ((ZServerNode)x).Device == null ? "Unknown ZServer" : ((ZServerNode)x).Device.DisplayItem.Name;
                }
                if (x is ZapDeviceNode)
                {
                    return ((ZapDeviceNode)x).Device == null ? "Unknown ZAP" : ((ZapDeviceNode)x).Device.DisplayItem.Name;
                }
                if (x is ZigBeeDeviceNode)
                {
                    return ((ZigBeeDeviceNode)x).Name;
                }
                return "Unknown Zigbee Device";
            };
            // Uses the same ID-plus-file-name key scheme as the binding list and adds each bitmap
            // once to the shared image list. For a device row, a null Node is caught and the row
            // is left without an image.
            routedeviceColumn.ImageGetter = delegate(object x) 
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string image = string.Empty;
                if (x is ZServerNode)
                {
                    if (((ZServerNode)x).Device != null)
                    {
                        image = String.Format("{0}-{1}", ((ZServerNode)x).Device.ID.ToString(), Path.GetFileNameWithoutExtension(((ZServerNode)x).Device.SmallImagePath));
                        if (!routingTreeView.SmallImageList.Images.ContainsKey(image)) { routingTreeView.SmallImageList.Images.Add(image, ((ZServerNode)x).Device.SmallImage); }
                    }
                }
                else if (x is ZapDeviceNode)
                {
                    if (((ZapDeviceNode)x).Device != null)
                    {
                        image = String.Format("{0}-{1}", ((ZapDeviceNode)x).Device.ID.ToString(), Path.GetFileNameWithoutExtension(((ZapDeviceNode)x).Device.SmallImagePath));
                        if (!routingTreeView.SmallImageList.Images.ContainsKey(image)) { routingTreeView.SmallImageList.Images.Add(image, ((ZapDeviceNode)x).Device.SmallImage); }
                    }
                }
                else if (x is ZigBeeDeviceNode)
                {
                    try
                    {
                        if (((ZigBeeDeviceNode)x).Node.Device != null)
                        {
                            image = String.Format("{0}-{1}", ((ZigBeeDeviceNode)x).Node.Device.ID.ToString(), Path.GetFileNameWithoutExtension(((ZigBeeDeviceNode)x).Node.Device.SmallImagePath));
                            if (!routingTreeView.SmallImageList.Images.ContainsKey(image)) { routingTreeView.SmallImageList.Images.Add(image, ((ZigBeeDeviceNode)x).Node.Device.SmallImage); }
                        }
                    }
                    catch (NullReferenceException)
                    {
                    }
                }
                return image;
            };
            
            // Text is always empty; the column exists only for its icon.
            routeinboundColumn.AspectGetter = delegate(object x) 
            {
                return string.Empty;
            };
            // Maps the inbound failure percentage to an icon. From 0 up to under 10 shows nothing,
            // from 10 up to under 25 shows YELLOW, and 25 or more shows RED. So 12 gives YELLOW
            // and 30 gives RED. A negative value matches no band and also shows nothing. Only
            // device rows carry these figures.
            routeinboundColumn.ImageGetter = delegate(object x) 
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string image = string.Empty;
                if (x is ZigBeeDeviceNode)
                {
                    if (((ZigBeeDeviceNode)x).Node.InboundFailurePercentage >= 0 && ((ZigBeeDeviceNode)x).Node.InboundFailurePercentage < 10)
                    {
                        image = string.Empty;
                    }
                    else if (((ZigBeeDeviceNode)x).Node.InboundFailurePercentage >= 10 && ((ZigBeeDeviceNode)x).Node.InboundFailurePercentage < 25)
                    {
                        image = YELLOW;
                    }
                    else if (((ZigBeeDeviceNode)x).Node.InboundFailurePercentage >= 25)
                    {
                        image = RED;
                    }
                }
                return image;
            };

            routeoutboundColumn.AspectGetter = delegate(object x) 
            {
                return string.Empty;
            };
            // Same bands as the inbound column, applied to OutboundFailurePercentage.
            routeoutboundColumn.ImageGetter = delegate(object x)
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string image = string.Empty;
                if (x is ZigBeeDeviceNode)
                {
                    if (((ZigBeeDeviceNode)x).Node.OutboundFailurePercentage >= 0 && ((ZigBeeDeviceNode)x).Node.OutboundFailurePercentage < 10)
                    {
                        image = string.Empty;
                    }
                    else if (((ZigBeeDeviceNode)x).Node.OutboundFailurePercentage >= 10 && ((ZigBeeDeviceNode)x).Node.OutboundFailurePercentage < 25)
                    {
                        image = YELLOW;
                    }
                    else if (((ZigBeeDeviceNode)x).Node.OutboundFailurePercentage >= 25)
                    {
                        image = RED;
                    }
                }
                return image;
            };
            
            routestatusColumn.AspectGetter = delegate(object x) 
            {
                return string.Empty;
            };
            // Server and ZAP rows use their StatusText directly as the image key, so only a text
            // equal to a key added in OnLoad gets an icon. Device rows map IsOnline to the ONLINE
            // or OFFLINE LED.
            routestatusColumn.ImageGetter = delegate(object x) 
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string status = string.Empty;
                if (x is ZServerNode)
                {
                    status = ((ZServerNode)x).StatusText;
                }
                else if (x is ZapDeviceNode)
                {
                    status = ((ZapDeviceNode)x).StatusText;
                }
                else if (x is ZigBeeDeviceNode)
                {
                    status = ((ZigBeeDeviceNode)x).Node.IsOnline ? ONLINE : OFFLINE;
                }
                return status;
            };

            routesignalColumn.AspectGetter = delegate(object x) 
            {
                return string.Empty;
            };
            // Signal bars for device rows that have an address. It uses the same 0 to 4 mapping as
            // the binding list, but reads the level from the routing row itself.
            routesignalColumn.ImageGetter = delegate(object x) 
            {
                if (x == null)
                {
                    return string.Empty;
                }
                string signal = string.Empty;
                if (x is ZigBeeDeviceNode)
                {
                    if (string.IsNullOrEmpty(((ZigBeeDeviceNode)x).Address))
                    {
                        return signal;
                    }
                    switch (((ZigBeeDeviceNode)x).Signal)
                    {
                        case 0:
                            signal = SIGNAL_0;
                            break;
                        case 1:
                            signal = SIGNAL_1;
                            break;
                        case 2:
                            signal = SIGNAL_2;
                            break;
                        case 3:
                            signal = SIGNAL_3;
                            break;
                        case 4:
                            signal = SIGNAL_4;
                            break;
                    }
                }
                return signal;
            };

            // Runs the property setter so the disconnect button and menu item start disabled.
            SelectedBinding = null;
        }

        /// <summary>
        /// Merges one server's node report into the routing tree. The nodes are first put in
        /// dependency order. Then each node that has a device replaces any earlier copy of itself
        /// and is placed under its ZAP, either directly or beneath the row for its first route hop.
        /// A throttled redraw follows. Invoke is synchronous, so a thread raising the event waits
        /// until the merge is done.
        /// </summary>
        private void ZigBeeManager_NodesChanged(ZServer zServer, List<ZigBeeNode> nodes)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    ZigBeeManager_NodesChanged(zServer, nodes);
                }));
                return;
            }
            // Resolved nodes keyed by ShortId. ShortIds must be unique within one report, because
            // Dictionary.Add throws on a repeated key.
            var ids = new Dictionary<int, ZigBeeNode>();
            ZServerNode zServerNode = null;
            
            // Ensure that we process the leafs before we process the branches!
            do
            {
                var temp = new List<ZigBeeNode>();
                foreach (var node in nodes)
                {
                    // A node qualifies in a pass when it has no route hop (recorded as -1) or when
                    // its first hop has already been resolved. Nodes are taken in list order, so a
                    // child listed after its parent resolves in the same pass. Example: A with no
                    // route, B routed via A, and C routed via B resolve in one pass when listed A,
                    // B, C, and in three passes when listed C, B, A.
                    var shortId = -1;
                    if (node.SourceRoutes.Count > 0 && node.SourceRoutes[0].Route.Count > 0)
                    {
                        shortId = node.SourceRoutes[0].Route[0];                        
                    }
                    if (shortId.Equals(-1) || ids.ContainsKey(shortId))
                    {
                        ids.Add(node.ShortId, node);                        
                        temp.Add(node);                        
                    }
                }

                // break out if we can not determine which nodes contain deeper routes
                if (temp.Count == 0)
                {
                    // Any node whose first hop never resolves stays in the caller's list. It is
                    // left out of the rebuilt list below, so it is not placed in the tree for this
                    // report.
                    break;
                }

                // remove nodes we have dealt with from the list
                foreach (var tmp in temp)
                {
                    // Removing here changes the list the caller passed in. The loop ends once
                    // every node has resolved.
                    nodes.Remove(tmp);
                }
            } while (nodes.Count > 0);

            // now ensure that the list we are using is ordered correctly
            nodes = new List<ZigBeeNode>(ids.Values);

            // Update master list on zigbee binding panel
            UpdateBindingList(nodes);

            // Finds this server's root by device ID. The block below creates and adds one the
            // first time the server reports.
            foreach (ZServerNode z in m_zserverList)
            {
                if (zServer.Device.ID.Equals(z.Device.ID))
                {
                    zServerNode = z;
                    break;
                }
            }

            if (zServerNode == null)
            {
                zServerNode = new ZServerNode(zServer);
                var isLocked = false;
                Monitor.TryEnter(m_zserverList, 50, ref isLocked);
                m_zserverList.Add(zServerNode);
                if (isLocked)
                {
                    Monitor.Exit(m_zserverList);
                }
            }
            
            foreach (var znode in nodes)
            {
                // Nodes not matched to a device are not shown in the routing tree.
                if (znode.Device == null)
                {
                    continue;
                }

                // Removes any earlier row with this ShortId anywhere under the server, so a node
                // whose route changed appears only at its new place.
                RemoveExistingNodes(zServerNode, znode);

                ZapDeviceNode zapNode = null;

                // An empty route means the node reaches the ZAP named in its first source route
                // directly; that ZAP is found by address or created. Otherwise the ZAP is the one
                // whose subtree holds the node's first hop, which is why parents had to be placed
                // first. A node with no source routes at all matches no ZAP and is skipped.
                if (znode.SourceRoutes.Count > 0 && znode.SourceRoutes[0].Route.Count == 0)
                {
                    // directed to ZAP and logical address is obviously it's own
                    try
                    {
                        // A null on either side of the address comparison is caught and treated as
                        // not found, which leads to creating a new ZAP row.
                        zapNode = zServerNode.Zaps.Find(n => n.Address.Equals(znode.SourceRoutes[0].Zap.Address));
                    }
                    catch (NullReferenceException)
                    {
                        zapNode = null;
                    }
                    if (zapNode == null)
                    {
                        // The new ZAP row is built from the route's Zap data and added to the
                        // server root.
                        zapNode = new ZapDeviceNode(new ZapNode(znode.SourceRoutes[0].Zap));
                        zServerNode.Zaps.Add(zapNode);
                    }
                }
                else
                {
                    // Try to figure out which zap it belongs to (brute force)
                    zapNode = FindRootZap(zServerNode.Zaps, znode);
                }

                if (zapNode != null)
                {
                    // The node goes directly under the ZAP by default. A routed node switches to
                    // the Devices list of its route parent instead.
                    var childNodes = zapNode.ChildNodes;
                    if (znode.SourceRoutes.Count > 0 && znode.SourceRoutes[0].Route.Count > 0)
                    {
                        // Handle Route Node
                        var found = false;
                        // Depth-first search for the row whose logical address equals the node's
                        // first route hop.
                        var routeParent = FindRouteParent(zapNode.ChildNodes, znode);

                        if (routeParent != null)
                        {
                            childNodes = routeParent.Devices;
                            found = true;
                        }
                        if (!found)
                        {
                            // Could not find route parent to insert node so creating a new one
                            var baseNode = FindZigbeeNode(zServerNode, znode.SourceRoutes[0].Route[0]) ??
                                           new ZigBeeNode(znode.SourceRoutes[0].Route[0]);
                            var baseDeviceNode = new ZigBeeDeviceNode(baseNode);
                            // let's try to enhance what we know
                            var networkBinding = FindNetworkBinding(baseDeviceNode);
                            if (networkBinding != null)
                            {
                                baseDeviceNode.UpdateNode(networkBinding.ZigbeeNode);
                            }

                            childNodes.Add(baseDeviceNode);
                            childNodes = baseDeviceNode.Devices;
                        }
                    }
                    
                    // Now Process the node, if nothing found, create a new node
                    var added = false;
                    // If the target list already has a row with this logical address, that row is
                    // updated in place. Otherwise a new ZigBeeDeviceNode is appended.
                    foreach (ZigBeeDeviceNode zb in childNodes)
                    {
                        if (zb.LogicalAddress.Equals(znode.ShortId))
                        {
                            zb.UpdateNode(znode);
                            added = true;
                            break;
                        }
                    }
                    if (!added)
                    {
                        var childDevice = new ZigBeeDeviceNode(znode);
                        childNodes.Add(childDevice);
                    }
                }
            }

            // The redraw is throttled and skipped while the panel is hidden. The merged data stays
            // in m_zserverList until the next UpdateRoutingTree.
            ThrottledUpdateRoutingTree();
        }

        /// <summary>
        /// Returns the first ZAP whose subtree contains the leaf's first route hop, or null when no
        /// ZAP does. Each ZAP costs a full depth-first search.
        /// </summary>
        private ZapDeviceNode FindRootZap(IEnumerable<ZapDeviceNode> zaps, ZigBeeNode leaf)
        {
            foreach (var z in zaps)
            {
                if (FindRouteParent(z.ChildNodes, leaf) != null)
                {
                    return z;
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first search of the rows and their nested Devices for the row whose LogicalAddress
        /// equals the leaf's first route hop; the first match in list order wins. A leaf with no
        /// route matches no row, so the search visits every row and returns null.
        /// </summary>
        private ZigBeeDeviceNode FindRouteParent(List<ZigBeeDeviceNode> nodes, ZigBeeNode leaf)
        {
            ZigBeeDeviceNode parentNode = null;
            foreach (var node in nodes)
            {
                if (leaf.SourceRoutes.Count > 0
                    && leaf.SourceRoutes[0].Route.Count > 0 
                    && leaf.SourceRoutes[0].Route[0] == node.LogicalAddress)
                {
                    parentNode = node;
                }
                else
                {
                    parentNode = FindRouteParent(node.Devices, leaf);
                }

                if (parentNode != null)
                {
                    break;
                }
            }
            return parentNode;
        }

        /// <summary>
        /// Copies a firmware update percentage onto the matching binding's ZigbeeNode and redraws
        /// that row or its room, so the Progress text in the status column advances. Bindings are
        /// matched by comparing their Address with the event's EUID. Bindings with no matched node
        /// are left unchanged.
        /// </summary>
        private void ZigBeeManager_NodeUpdateStatusChanged(ZServer zServer, ZigbeeNodeStatusUpdateEvent node)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    ZigBeeManager_NodeUpdateStatusChanged(zServer, node);
                }));
                return;
            }
            if (m_treeMode)
            {
                foreach (RoomObject ro in zigbeeTreeListView.Objects)
                {
                    MyNetworkBinding fnode = null;
                    try
                    {
                        // A binding with a null address throws inside Find. The exception is
                        // swallowed, and this room yields no match for the event.
                        fnode = ro.Devices.Find(n => n.Binding.Address.Equals(node.EUID));
                    }
                    catch (NullReferenceException)
                    {
                        //Do nothing
                    }
                    if (fnode != null)
                    {
                        if (fnode.ZigbeeNode != null)
                        {
                            fnode.ZigbeeNode.UpdatePercentage = node.UpdatePercentage;
                            zigbeeTreeListView.UpdateObject(ro);
                        }
                    }
                }
            }
            else
            {
                // In list mode, unaddressed bindings are skipped before the comparison, and the
                // loop keeps going after a match.
                foreach (MyNetworkBinding nb in zigbeeTreeListView.Objects)
                {
                    if (!string.IsNullOrEmpty(nb.Binding.Address))
                    {
                        if (nb.Binding.Address.Equals(node.EUID))
                        {
                            if (nb.ZigbeeNode != null)
                            { 
                                nb.ZigbeeNode.UpdatePercentage = node.UpdatePercentage;
                                zigbeeTreeListView.UpdateObject(nb);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches each reported node that has a device to the binding row for the same device ID.
        /// The version, status and signal columns read from that attachment. In tree mode every
        /// room is searched; in list mode the search stops at the first matching row. Nodes with no
        /// matching row change nothing.
        /// </summary>
        private void UpdateBindingList(List<ZigBeeNode> nodes)
        {
            // BeginInvoke only queues the work, so a call from another thread returns before the
            // rows are updated.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    UpdateBindingList(nodes);
                }));
                return;
            }

            foreach (var node in nodes)
            {
                if (node.Device != null)
                {
                    if (m_treeMode)
                    {
                        foreach (RoomObject ro in zigbeeTreeListView.Objects)
                        {
                            MyNetworkBinding f = null;
                            try
                            {
                                f = ro.Devices.Find(n => n.Binding.Device.ID == node.Device.ID);
                            }
                            catch (NullReferenceException)
                            {
                                //Do nothing
                            }
                            if (f != null)
                            {

                                f.ZigbeeNode = node;
                                zigbeeTreeListView.RefreshObject(ro);
                            }
                        }
                        
                    }
                    else
                    {
                        foreach (MyNetworkBinding nb in zigbeeTreeListView.Objects)
                        {
                            if (nb.Binding.Device != null && nb.Binding.Device.ID == node.Device.ID)
                            {
                                nb.ZigbeeNode = node;
                                zigbeeTreeListView.RefreshObject(nb);
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Merges one server's ZAP report into its root. ZAPs that have a device and pass IsRealZap
        /// are matched by device ID, created when missing, and refreshed through UpdateZap. ZAPs
        /// missing from the report are not removed here; only a cleanup refresh or a disconnect
        /// clears them.
        /// </summary>
        private void ZigBeeManager_ZapsChanged(ZServer zServer, List<ZapNode> nodes)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    ZigBeeManager_ZapsChanged(zServer, nodes);
                }));
                return;
            }
            var zServerNode = m_zserverList.Find(n => n.Device.ID.Equals(zServer.Device.ID));
            if (zServerNode == null)
            {
                zServerNode = new ZServerNode(zServer);
                var isLocked = false;
                Monitor.TryEnter(m_zserverList, 50, ref isLocked);
                m_zserverList.Add(zServerNode);
                if (isLocked)
                {
                    Monitor.Exit(m_zserverList);
                }
            }

            foreach (var node in nodes)
            {
                // Reported ZAPs without a device, or whose driver reports no ZAP support, are
                // ignored.
                if (node.Device != null && IsRealZap(node))
                {
                    ZapDeviceNode zap = null;
                    foreach (var n in zServerNode.Zaps)
                    {
                        if (n.Device != null)
                        {
                            if (n.Device.ID.Equals(node.Device.ID))
                            {
                                zap = n;
                                break;
                            }
                        }
                    }
                    if (zap == null)
                    {
                        zap = new ZapDeviceNode(node);
                        zServerNode.Zaps.Add(zap);
                    }
                    zap.UpdateZap(node);
                }
            }
            
            ThrottledUpdateRoutingTree();
        }

        /// <summary>
        /// Determines if this ZapNode is real one (zapping supported)
        /// </summary>
        /// <param name="node">node to check</param>
        /// <returns></returns>
        private static bool IsRealZap(ZapNode node)
        {
            // Returns false when the device is missing or its driver is not an IZServerDriver.
            // Otherwise the driver's ZapEnabled flag decides.
            bool ret = false;
            if (node.Device != null)
            {
                var zs = node.Device.Driver as IZServerDriver;
                if (zs != null)
                {
                    ret = zs.ZapEnabled;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Entry point for event-driven redraws. It drops the request while the panel is hidden,
        /// moves itself to the UI thread, and then passes UpdateRoutingTree to the throttle
        /// dispatcher with a 1000 argument.
        /// </summary>
        private void ThrottledUpdateRoutingTree()
        {
            if (!m_controlVisible)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)ThrottledUpdateRoutingTree);
                return;
            }
            throttleTimer.Throttle(1000, p =>
            {
                UpdateRoutingTree();
            });
        }
        
        /// <summary>
        /// Pushes m_zserverList into the routing tree, expands everything, reapplies the search
        /// text as a filter and restarts the refresh countdown. UpdateObjects adds servers not yet
        /// shown and refreshes the ones already there.
        /// </summary>
        private void UpdateRoutingTree()
        {
            lock (new object())
            {
                // BeginUpdate and EndUpdate bracket the changes so the control repaints once at
                // the end.
                routingTreeView.BeginUpdate();

                var isLocked = false;
                Monitor.TryEnter(m_zserverList, 100, ref isLocked);
                routingTreeView.UpdateObjects(m_zserverList);
                if (isLocked)
                {
                    Monitor.Exit(m_zserverList);
                }
                
                routingTreeView.ExpandAll();
                routingTreeView.UseFiltering = true;
                // The filter is rebuilt after every update, so a search typed earlier still
                // applies to newly merged rows. An empty box removes the filter.
                if (!String.IsNullOrEmpty(searchTextBox.Text))
                {
                    routingTreeView.ModelFilter = TextMatchFilter.Contains(routingTreeView, new[] { searchTextBox.Text });
                }
                else
                {
                    routingTreeView.ModelFilter = null;
                }
                
                routingTreeView.EndUpdate();

                // Turning a WinForms timer off and on restarts its countdown, so each redraw
                // pushes the next cleanup refresh back by a full interval: 300000 ms on a remote
                // controller, 60000 ms locally. A timer that was off keeps its current interval
                // and is simply started.
                if (refreshTimer.Enabled)
                {
                    refreshTimer.Enabled = false;
                    if (C4System.Instance.IsRemoteController)
                    {
                        refreshTimer.Interval = REMOTE_INTERVAL;
                    }
                    else
                    {
                        refreshTimer.Interval = LOCAL_INTERVAL;
                    }
                }
                refreshTimer.Enabled = true;
            }
        }
        
        /// <summary>
        /// Recomputes the any-server-online flag, finds or creates this server's root, stores the
        /// new mesh information on it and requests a throttled redraw.
        /// </summary>
        private void ZigBeeManager_MeshStatusChanged(ZServer zServer, ZigBeeMeshInfo meshInfo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    ZigBeeManager_MeshStatusChanged(zServer, meshInfo);
                }));
                return;
            }
            m_anyZServersOnline = AnyZServersOnline();
            var zServerNode = m_zserverList.Find(n => n.Device.ID.Equals(zServer.Device.ID));
            
            if (zServerNode == null)
            {
                zServerNode = new ZServerNode(zServer);
                var isLocked = false;
                Monitor.TryEnter(m_zserverList, 50, ref isLocked);
                m_zserverList.Add(zServerNode);
                if (isLocked)
                {
                    Monitor.Exit(m_zserverList);
                }
            }

            zServerNode.UpdateMeshInfo((ZServer) zServer, meshInfo);
            
            ThrottledUpdateRoutingTree();
        }

        /// <summary>
        /// Updates the server's root with fresh server information, then reconciles the join combo
        /// box with the manager's current servers. When called off the UI thread, it re-posts
        /// itself through a ZServerChangedHandler delegate carrying both arguments.
        /// </summary>
        void ZigBeeManager_ZServerChanged(ZServer zServer, ZServerInfo zServerInfo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ZServerChangedHandler(ZigBeeManager_ZServerChanged), zServer, zServerInfo);
                return;
            }
            m_anyZServersOnline = AnyZServersOnline();
            ZServerNode zServerNode = null;
            foreach (var zsn in m_zserverList)
            {
                var id = zsn.Device.ID;
                if (id.Equals(zServer.Device.ID))
                {
                    zServerNode = zsn;
                    break;
                }
            }
            if (zServerNode == null)
            {
                zServerNode = new ZServerNode(zServer);
                var isLocked = false;
                Monitor.TryEnter(m_zserverList, 50, ref isLocked);
                m_zserverList.Add(zServerNode);
                if (isLocked)
                {
                    Monitor.Exit(m_zserverList);
                }
            }
            zServerNode.UpdateZServerInfo((ZServer)zServer, zServerInfo);
            ThrottledUpdateRoutingTree();

            // Update Joinable List
            var removeList = new List<object>();
            // Collects join entries whose first device no longer belongs to any server; the entry
            // whose text is None is kept. The entries are removed after the loop rather than
            // during it.
            foreach (ZServerComboBoxItem o in joinusingDeviceComboBox.Items)
            {
                if (!o.ToString().Equals("None"))
                {
                    bool found = false;
                    foreach (ZServer zs in C4System.Instance.ZigBeeManager.ZServers)
                    {
                        if (o.Devices[0].ID == zs.Device.ID)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        removeList.Add(o);
                    }
                }
            }
            foreach (var item in removeList)
            {
                joinusingDeviceComboBox.Items.Remove(item);
            }

            // Keeps at least one entry, so index 0 always exists for the selection reset below and
            // in Identify.
            if (joinusingDeviceComboBox.Items.Count == 0)
            {
                joinusingDeviceComboBox.Items.Add(new ZServerComboBoxItem());
            }

            // Adds an entry for this server only when no single-device entry for it exists yet and
            // its mesh status is 1. A server without that status is offered on a later event that
            // finds it with status 1.
            bool found2 = false;
            foreach (ZServerComboBoxItem o in joinusingDeviceComboBox.Items)
            {
                if (o.Devices.Count == 1 && o.Devices[0].ID == zServer.Device.ID)
                {
                    found2 = true;
                    break;
                }
            }
            if (!found2)
            {
                if (zServer.MeshInfo != null && zServer.MeshInfo.Status == 1)
                {
                    joinusingDeviceComboBox.Items.Add(new ZServerComboBoxItem(zServer));
                }
            }

            // Selecting index 0 raises SelectedIndexChanged, which updates join permissions for
            // the chosen entry.
            if (joinusingDeviceComboBox.SelectedIndex < 0)
            {
                joinusingDeviceComboBox.SelectedIndex = 0;
            }
            // Widens the drop-down to fit the longest server name.
            SetDropDownWidth(joinusingDeviceComboBox);
        }
        
        /// <summary>
        /// Walks every ZAP of the server and removes rows whose logical address equals the node's
        /// ShortId. For rows that do not match, it recurses into their nested Devices.
        /// </summary>
        private void RemoveExistingNodes(ZServerNode zServerNode, ZigBeeNode node)
        {
            foreach (var zap in zServerNode.Zaps)
            {
                for (var n = 0; n < zap.ChildNodes.Count; n++)
                {
                    var zb = zap.ChildNodes[n];
                    if (zb != null)
                    {
                        if (zb.LogicalAddress.Equals(node.ShortId))
                        {
                            zap.ChildNodes.Remove(zb);
                        } 
                        else
                        {
                            if (zb.Devices.Count > 0)
                            {
                                RemoveExistingRouteNodesUnderZigBeeDevice(zb, node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursive part of RemoveExistingNodes for rows nested under a routing device.
        /// </summary>
        private void RemoveExistingRouteNodesUnderZigBeeDevice(ZigBeeDeviceNode deviceNode, ZigBeeNode node)
        {
            for (var d = 0; d < deviceNode.Devices.Count; d++)
            {
                var zb = deviceNode.Devices[d];
                if (zb != null)
                {
                    if (zb.LogicalAddress.Equals(node.ShortId))
                    {
                        deviceNode.Devices.Remove(zb);
                    }
                    else
                    {
                        if (zb.Devices.Count > 0)
                        {
                            RemoveExistingRouteNodesUnderZigBeeDevice(zb, node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search of every ZAP's rows for one with the given logical address. It
        /// returns that row's underlying ZigBeeNode, or null when none matches; the first match in
        /// ZAP order and list order wins.
        /// </summary>
        private ZigBeeNode FindZigbeeNode(ZServerNode zServerNode, int shortId)
        {
            foreach (var zap in zServerNode.Zaps)
            {
                foreach (var zDevice in zap.ChildNodes)
                {
                    if (zDevice.LogicalAddress.Equals(shortId))
                    {
                        return zDevice.Node;
                    }
                    if (zDevice.Devices.Count > 0)
                    {
                        var node = FindZigbeeNodeUnderZigBeeDevice(zDevice, shortId);
                        if (node != null)
                        {
                            return node;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Recursive part of FindZigbeeNode over a row's nested Devices.
        /// </summary>
        private ZigBeeNode FindZigbeeNodeUnderZigBeeDevice(ZigBeeDeviceNode deviceNode, int shortId)
        {
            foreach (var zDevice in deviceNode.Devices)
            {
                if (zDevice.LogicalAddress.Equals(shortId))
                {
                    return zDevice.Node;
                }
                if (zDevice.Devices.Count > 0)
                {
                    var node = FindZigbeeNodeUnderZigBeeDevice(zDevice, shortId);
                    if (node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Subscribes to the system's item, binding and Zigbee events, seeds the shared image list
        /// with the fixed icons under the keys the image getters return, sets up the join combo
        /// box, and starts the first data load.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            C4System.Instance.NetworkBindingChanged += OnNetworkBindingChanged;
            C4System.Instance.SystemChanged += OnSystemChanged;

            C4System.Instance.ItemAdded += OnItemAdded;
            C4System.Instance.ItemRemoved += OnItemRemoved;
            C4System.Instance.ItemChanged += OnItemChanged;
            C4System.Instance.ItemMoved += OnItemMoved;

            C4System.Instance.ZServerChanged += ZigBeeManager_ZServerChanged;
            C4System.Instance.MeshStatusChanged += ZigBeeManager_MeshStatusChanged;
            C4System.Instance.ZapsChanged += ZigBeeManager_ZapsChanged;
            C4System.Instance.NodesChanged += ZigBeeManager_NodesChanged;
            C4System.Instance.ZigbeeNodeUpdateStatusChanged += ZigBeeManager_NodeUpdateStatusChanged;
            
            // The ContainsKey checks leave exactly one bitmap per key even if Load runs again.
            // NOTADDRESSED, ONLINE and OFFLINE map to the led_red, led_green and led_yellow
            // resources.
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(NOTADDRESSED))
            {
                zigbeeTreeListView.SmallImageList.Images.Add(NOTADDRESSED, Resources.led_red);
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(ONLINE))
            {
                zigbeeTreeListView.SmallImageList.Images.Add(ONLINE, Resources.led_green);
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(OFFLINE))
            {
                zigbeeTreeListView.SmallImageList.Images.Add(OFFLINE, Resources.led_yellow);
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(SIGNAL_0)) 
            {
                zigbeeTreeListView.SmallImageList.Images.Add(SIGNAL_0, Resources.Signal_0); 
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(SIGNAL_1)) 
            { 
                zigbeeTreeListView.SmallImageList.Images.Add(SIGNAL_1, Resources.Signal_1); 
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(SIGNAL_2)) 
            { 
                zigbeeTreeListView.SmallImageList.Images.Add(SIGNAL_2, Resources.Signal_2); 
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(SIGNAL_3)) 
            { 
                zigbeeTreeListView.SmallImageList.Images.Add(SIGNAL_3, Resources.Signal_3); 
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(SIGNAL_4)) 
            { 
                zigbeeTreeListView.SmallImageList.Images.Add(SIGNAL_4, Resources.Signal_4); 
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(YELLOW))
            {
                zigbeeTreeListView.SmallImageList.Images.Add(YELLOW, Resources.yellow);
            }
            if (!zigbeeTreeListView.SmallImageList.Images.ContainsKey(RED))
            {
                zigbeeTreeListView.SmallImageList.Images.Add(RED, Resources.red);
            }

            // The default entry is added first so index 0 exists. Selecting it raises
            // SelectedIndexChanged, which records it in m_oldItem.
            joinusingDeviceComboBox.Items.Add(new ZServerComboBoxItem());
            joinusingDeviceComboBox.SelectedIndex = 0;

            // Both calls start on thread-pool tasks. PopulateLists moves itself back to the UI
            // thread, while the connection refresh runs on its task.
            Task.Factory.StartNew(PopulateLists);
            Task.Factory.StartNew(C4System.Instance.ZigBeeManager.RefreshConnectionInfo);
        }

        /// <summary>
        /// Requests node data without clearing the routing tree, then rebuilds the binding list
        /// under a wait cursor. It runs on load and when the system reconnects.
        /// </summary>
        internal void PopulateLists()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(PopulateLists));
                return;
            }
            RefreshRoutingTree(false);
            Cursor.Current = Cursors.WaitCursor;
            BuildDeviceList(false);
            Cursor.Current = Cursors.Default;
        }
        
        /// <summary>
        /// Unsubscribes every handler added in OnLoad. Without that, the system singleton's events
        /// would keep a reference to the disposed panel and keep calling into it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears the routing tree before unsubscribing.
                routingTreeView.ClearObjects();
                C4System.Instance.NetworkBindingChanged -= OnNetworkBindingChanged;
                C4System.Instance.SystemChanged -= OnSystemChanged;

                C4System.Instance.ItemAdded -= OnItemAdded;
                C4System.Instance.ItemRemoved -= OnItemRemoved;
                C4System.Instance.ItemChanged -= OnItemChanged;
                C4System.Instance.ItemMoved -= OnItemMoved;
                C4System.Instance.ZServerChanged -= ZigBeeManager_ZServerChanged;
                C4System.Instance.MeshStatusChanged -= ZigBeeManager_MeshStatusChanged;
                C4System.Instance.ZapsChanged -= ZigBeeManager_ZapsChanged;
                C4System.Instance.NodesChanged -= ZigBeeManager_NodesChanged;
                C4System.Instance.ZigbeeNodeUpdateStatusChanged -= ZigBeeManager_NodeUpdateStatusChanged;
                
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void OnPaintBorder(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            if (panel != null)
            {
                Color borderColor = Scheme.BorderColor;
                ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle, borderColor, 1, ButtonBorderStyle.Solid, borderColor,1, ButtonBorderStyle.Solid, borderColor, 1, ButtonBorderStyle.Solid, borderColor, 1, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Binding behind the current row of the binding list, or null for room rows or when
        /// nothing is selected.
        /// </summary>
        private NetworkBinding m_selectedBinding;
        internal NetworkBinding SelectedBinding
        {
            get
            {
                return m_selectedBinding;
            }
            // Each assignment first disables disconnect, then re-enables it only when the binding
            // has an address, since an unaddressed binding has nothing to disconnect.
            set
            {
                m_selectedBinding = value;
                m_disconnectButton.Enabled = m_disconnectItem.Visible = false;
                if (m_selectedBinding != null && !string.IsNullOrEmpty(m_selectedBinding.Address))
                {
                    m_disconnectButton.Enabled = m_disconnectItem.Visible = true;
                }

            }
        }
        
        /// <summary>
        /// Rebuilds the binding list from the binding manager's Zigbee bindings in the current
        /// mode, then asks the manager for fresh node data and updates the status counts. Every
        /// rebuild makes new MyNetworkBinding wrappers, so matched ZigbeeNode data starts empty.
        /// Only UpdateBindingList fills it in again.
        /// </summary>
        private void BuildDeviceList(bool forceRefresh = false)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => BuildDeviceList(forceRefresh)));
                return;
            }
            zigbeeTreeListView.BeginUpdate();

            // Bindings without a device, or with another address type, are skipped below even
            // though the manager was asked for Zigbee bindings.
            var list = C4System.Instance.BindingManager.GetNetworkBindings(AddressType.ZIGBEE);

            zigbeeTreeListView.ClearObjects();
            foreach (NetworkBinding b in list)
            {
                if (b.Device != null && b.AddressType == AddressType.ZIGBEE)
                {
                    if (!m_treeMode)
                    {
                        zigbeeTreeListView.AddObject(new MyNetworkBinding(b));
                    }
                    else
                    {
                        RoomObject bs = null;
                        // Rooms are matched by the parent's name, so two parents with the same
                        // name share one RoomObject. This agrees with RoomObject equality.
                        foreach (RoomObject r in zigbeeTreeListView.Roots)
                        {
                            if (r.Name.Equals(b.Device.Parent.Name))
                            {
                                bs = r;
                                break;
                            }
                        }
                        // A room seen for the first time gets its Room reference only when the
                        // parent really is a Room. The image getter needs that reference to draw
                        // the room icon.
                        if (bs == null)
                        {
                            bs = new RoomObject(b.Device.Parent.Name);
                            if (b.Device.Parent is Room)
                            {
                                bs.Room = b.Device.Parent as Room;
                            }
                        }

                        var mnb = new MyNetworkBinding(b);
                        // Contains uses MyNetworkBinding equality, which compares device IDs. So a
                        // second binding for the same device in the same room is dropped; two
                        // bindings for device 42 give one row.
                        if (!bs.Devices.Contains(mnb))
                        {
                            bs.Devices.Add(mnb);
                        }
                        // UpdateObject adds the room as a root the first time and refreshes it
                        // afterwards. That is how the Roots lookup above finds the room for the
                        // next binding.
                        zigbeeTreeListView.UpdateObject(bs);
                    }
                }
            }

            // Rooms are disabled so they cannot be selected and the selection always lands on a
            // binding. All rows are then expanded.
            if (m_treeMode)
            {
                foreach (var o in zigbeeTreeListView.Roots)
                {
                    if (o is RoomObject)
                    {
                        zigbeeTreeListView.DisableObject(o);
                        zigbeeTreeListView.Expand(o);
                    }
                }
                zigbeeTreeListView.ExpandAll();
            }
            zigbeeTreeListView.EndUpdate();
            // With forceRefresh, the manager's last-refresh record is reset before RefreshNodes,
            // as happens on a view switch.
            if (forceRefresh)
            {
                C4System.Instance.ZigBeeManager.ResetLastRefresh();
            }
            C4System.Instance.ZigBeeManager.RefreshNodes();
            UpdateStatusLabelInformation();
        }
        
        /// <summary>
        /// On connect, both lists are loaded again. On disconnect, the routing data and tree are
        /// emptied while the binding list keeps its rows.
        /// </summary>
        private void OnSystemChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SystemChangedEventHandler(OnSystemChanged));
                return;
            }
            
            if (C4System.Instance.Connected)
            {
                PopulateLists();
            }
            else
            {
                m_zserverList.Clear();
                routingTreeView.ClearObjects();
            }
        }
        
        /// <summary>
        /// Applies one Zigbee binding change to its row, found by device ID in either view mode. If
        /// the binding lost its address, the row's node data is dropped and the node is removed
        /// from the routing tree in the background. In every case the counts are recomputed, a full
        /// routing refresh is requested and the binding becomes the selected one.
        /// </summary>
        private void OnNetworkBindingChanged(NetworkBinding binding)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new NetworkBindingChangedEventHandler(OnNetworkBindingChanged), binding);
                return;
            }
            if (binding.AddressType != AddressType.ZIGBEE)
            {
                return;
            }
            MyNetworkBinding bs = null;
            foreach (object o in zigbeeTreeListView.Objects)
            {
                if (o is RoomObject)
                {
                    foreach (MyNetworkBinding mnb in ((RoomObject)o).Devices)
                    {
                        if (mnb.Binding.DeviceID.Equals(binding.DeviceID))
                        {
                            bs = mnb;
                            break;
                        }
                    }
                    if (bs != null)
                    {
                        break;
                    }

                }
                else if (o is MyNetworkBinding)
                {
                    if (((MyNetworkBinding)o).Binding.DeviceID.Equals(binding.DeviceID))
                    {
                        bs = o as MyNetworkBinding;
                        break;
                    }
                }
            }
            if (bs != null)
            {
                if (string.IsNullOrEmpty(binding.Address))
                {
                    // Runs before the binding is replaced, because the removal matches on the old
                    // binding's address, which the new binding no longer has.
                    Task.Factory.StartNew(removeNodeFromRoutingTree, bs.Binding);
                }
                bs.Binding = binding;
                if (string.IsNullOrEmpty(binding.Address))
                {
                    bs.ZigbeeNode = null;
                }
                zigbeeTreeListView.RefreshObject(bs);
            }
            UpdateStatusLabelInformation();
            // Same path as the Refresh menu item: clears the routing tree and asks for new data.
            refreshToolStripMenuItem_Click(null, null);
            SelectedBinding = binding;
        }

        /// <summary>
        /// Removes routing rows whose Address equals the binding's address prefixed with 0x, so
        /// address ABC matches rows with Address 0xABC. It searches ZAP rows and their nested
        /// devices. It runs on a thread-pool task, and an ArgumentOutOfRangeException during the
        /// scan ends it silently.
        /// </summary>
        private void removeNodeFromRoutingTree(object binding)
        {
            if (binding == null) return;
            var nb = binding as NetworkBinding;
            if (nb == null) return;
            try
            {
                for (var i = 0; i < m_zserverList.Count; i++)
                {
                    for (var j = 0; j < m_zserverList[i].Zaps.Count; j++)
                    {
                        for (var k = 0; k < m_zserverList[i].Zaps[j].ChildNodes.Count; k++)
                        {
                            var t = m_zserverList[i].Zaps[j].ChildNodes[k];
                            if (t != null)
                            {
                                if (t.Address.Equals(String.Format("0x{0}", nb.Address)))
                                {
                                    m_zserverList[i].Zaps[j].ChildNodes.Remove(t);
                                }
                                if (t.Devices.Count > 0)
                                {
                                    FindChildDevicesToRemove(t, nb);
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Recursive part of removeNodeFromRoutingTree over a row's nested Devices, using the same
        /// 0x-prefixed address match.
        /// </summary>
        private void FindChildDevicesToRemove(ZigBeeDeviceNode zdevice, NetworkBinding nodetoremove)
        {
            for (int d = 0; d < zdevice.Devices.Count; d++)
            {
                if (zdevice.Devices[d].Address.Equals(String.Format("0x{0}", nodetoremove.Address)))
                {
                    zdevice.Devices.Remove(zdevice.Devices[d]);
                }
                if (zdevice.Devices[d].Devices.Count > 0)
                {
                    FindChildDevicesToRemove(zdevice.Devices[d], nodetoremove);
                }
            }
        }
        
        /// <summary>
        /// A change to a proxy device or a room rebuilds the whole binding list, since the rows
        /// show device names and are grouped by room name.
        /// </summary>
        private void OnItemChanged(SystemItem item)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ItemChangedEventHandler(OnItemChanged), item);
                return;
            }
            if (item is ProxyDevice)
            {
                BuildDeviceList();
            }
            else if (item is Room)
            {
                BuildDeviceList();
            }
        }

        /// <summary>
        /// Moving a proxy device can change its parent, which the Room column and the grouping
        /// read, so the list is rebuilt.
        /// </summary>
        private void OnItemMoved(SystemItem item, SystemItem oldParent, SystemItem before)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ItemMovedEventHandler(OnItemMoved), item, oldParent, before);
                return;
            }
            if (item is ProxyDevice)
            {
                BuildDeviceList();
            }
        }

        /// <summary>
        /// A new proxy device may carry a Zigbee binding, so the list is rebuilt.
        /// </summary>
        private void OnItemAdded(SystemItem item)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ItemAddedEventHandler(OnItemAdded), item);
                return;
            }
            if (item is ProxyDevice)
            {
                BuildDeviceList();
            }
        }

        /// <summary>
        /// A removed proxy device takes its row with it on the rebuild.
        /// </summary>
        private void OnItemRemoved(SystemItem item)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ItemRemovedEventHandler(OnItemRemoved), item);
                return;
            }
            if (item is ProxyDevice)
            {
                BuildDeviceList();
            }
        }

        private void OnClickIdentify(object sender, EventArgs e)
        {
            Identify();
        }
        
        /// <summary>
        /// Opens the identification dialog for the selected binding after checking that the
        /// controller is not emulated and that a server is online. The join selection is first
        /// reset to index 0, which calls AllowZigBeeJoin with 0 for the previously chosen server
        /// devices. _identifying stays true while the dialog is open, so timer and menu refreshes
        /// do not clear the routing tree meanwhile.
        /// </summary>
        private void Identify()
        {
            if (SelectedBinding == null)
            {
                return;
            }
            if (C4System.Instance.Controller.Emulated)
            {
                C4System.Instance.ShowMessageBox("Virtual Director does not support identification of Zigbee devices.", "Identification not allowed", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!m_anyZServersOnline)
            {
                C4System.Instance.ShowMessageBox("There are currently no detectable Zigbee Servers online. Please ensure the Zigbee Configuration is correct and the controllers are online.", "No Zigbee Servers online", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            Cursor = Cursors.WaitCursor;
            if (joinusingDeviceComboBox.SelectedIndex > 0)
            {
                joinusingDeviceComboBox.SelectedIndex = 0;
            }
            try
            {
                _identifying = true;
                var frm = new ZigBeeIdentifyForm(this);
                Cursor = Cursors.Default;
                // ShowDialog blocks until the dialog closes. The telemetry event is recorded only
                // after a normal close.
                frm.ShowDialog(this);
                frm.Dispose();
                Collector.RecordEvent("zigbee_identification_closed");
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from creating or showing the dialog ends
                // identification without the telemetry event. The finally block still clears the
                // flag.
                return;
            }
            finally
            {
                _identifying = false;
            }
        }
        
        /// <summary>
        /// After confirmation, removes every Zigbee binding whose device belongs to a node of the
        /// chosen server. The server is looked up by DeviceID, so a null or unknown id matches
        /// nothing and nothing is removed. Bindings of other servers' nodes are untouched.
        /// </summary>
        private void DisconnectAllZigbee(int? zserverId = null)
        {
            if (DialogResult.Yes == MessageBox.Show(this, "This will unidentify all Zigbee devices in your mesh.\n\nAre you sure you want to disconnect all Zigbee devices?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
            {
                var zserver = C4System.Instance.ZigBeeManager.ZServers.Find(z => z.Device.DeviceID == zserverId);

                if (zserver == null)
                {
                    return;
                }

                var nb = C4System.Instance.BindingManager.GetNetworkBindings(AddressType.ZIGBEE).Cast<NetworkBinding>().ToList();

                // The query is lazy and is evaluated again for each binding tested below. It
                // yields the device IDs of the server's nodes that have a device.
                var nodeIds = zserver.Nodes.Where(node => node.Device != null).Select(node => node.Device.DeviceID);

                nb.Where(binding => nodeIds.Contains(binding.DeviceID))
                    .ToList()                    
                    .ForEach(target =>
                    {
                        C4System.Instance.BindingManager.RemoveNetworkBinding(target.DeviceID, target.BindingId);
                    });
            }
        }

        /// <summary>
        /// With exactly one server, that server is used directly. With none or several, a dialog
        /// lets the user pick one, and cancelling does nothing.
        /// </summary>
        private void OnClickDisconnectAllZigbee(object sender, EventArgs e)
        {
            var zservers = C4System.Instance.ZigBeeManager.ZServers;
            if (zservers.Count == 1)
            {
                DisconnectAllZigbee(zservers?.FirstOrDefault()?.Device?.DeviceID);
                return;
            }
            
            using (var takeAction =
                new ZigbeeDisconnectMeshForm(zservers))
            {
                if (takeAction.ShowDialog() == DialogResult.OK)
                {
                    var selectedZServerId = takeAction.SelectedZServerId;
                    DisconnectAllZigbee(selectedZServerId);
                }
            }
        }

        /// <summary>
        /// Removes the selected binding after a confirmation that names its device, or removes
        /// every selected binding after one shared confirmation. A selected binding without an
        /// address ends the call at once.
        /// </summary>
        private void Disconnect()
        {
            if (SelectedBinding != null && string.IsNullOrEmpty(SelectedBinding.Address))
            {
                return;
            }
            if (zigbeeTreeListView.SelectedObjects.Count == 1)
            {
                if (DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to disconnect {0}?", SelectedBinding.Device.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                {
                    C4System.Instance.BindingManager.RemoveNetworkBinding(SelectedBinding.DeviceID, SelectedBinding.BindingId);
                }
            }
            else if (zigbeeTreeListView.SelectedObjects.Count > 1)
            {
                if (DialogResult.Yes == MessageBox.Show(this, "Are you sure you want to disconnect all selected bindings?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                {
                    foreach(object s in zigbeeTreeListView.SelectedObjects)
                    {
                        var m = s as MyNetworkBinding;
                        if (m != null)
                        {
                            if (m.Binding != null)
                            {
                                C4System.Instance.BindingManager.RemoveNetworkBinding(m.Binding.DeviceID, m.Binding.BindingId);
                            }
                        }
                    }
                }
            }
        }
        
        private void OnClickDisconnect(object sender, EventArgs e)
        {
            Disconnect();
        }

        /// <summary>
        /// Resets both actions, then handles any selected row. A binding row sets SelectedBinding,
        /// and a room row leaves it null. Identify is enabled only when a server is online, and
        /// Disconnect is enabled for any selected row; Disconnect itself returns early for a
        /// binding without an address.
        /// </summary>
        private void OnDeviceListSelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedBinding = null;
            m_identifyButton.Enabled = m_identifyItem.Visible = false;
            m_disconnectButton.Enabled = m_disconnectItem.Visible = false;
            if (zigbeeTreeListView.SelectedObject != null)
            {
                if (zigbeeTreeListView.SelectedObject is MyNetworkBinding)
                {
                    if (((MyNetworkBinding)zigbeeTreeListView.SelectedObject).Binding != null)
                    {
                        SelectedBinding = ((MyNetworkBinding) zigbeeTreeListView.SelectedObject).Binding;
                    }
                }
                
                m_identifyButton.Enabled = m_identifyItem.Visible = m_anyZServersOnline;
                m_disconnectButton.Enabled = m_disconnectItem.Visible = true;
            }
            UpdateStatusLabelInformation();
        }

        /// <summary>
        /// True when at least one server's driver is an IZServerDriver that is enabled, reports the
        /// status Running in any letter case, and has mesh status 1. An empty server list gives
        /// false.
        /// </summary>
        private bool AnyZServersOnline()
        {
            return C4System.Instance.ZigBeeManager.ZServers.Any(
                zServer =>
                {
                    var zServerDriver = zServer.Device.Driver as IZServerDriver;
                    return zServerDriver != null
                               ? (zServerDriver.ZServerEnabled && zServerDriver.ZServerStatus.Equals("Running", StringComparison.InvariantCultureIgnoreCase)
                               && zServer.MeshInfo != null && zServer.MeshInfo.Status == 1)
                               : false;
                });
        }

        /// <summary>
        /// Writes the Total and Identified counts; the Identified count, held in noaddr, counts
        /// bindings that have an address. In tree mode both counts come from each room's Devices;
        /// in list mode Total is the row count. Example: rooms with 3 and 2 bindings, 4 of them
        /// addressed, show Total: 5 / Identified: 4.
        /// </summary>
        private void UpdateStatusLabelInformation()
        {
            int count = 0;
            int noaddr = 0;
            if (m_treeMode)
            {
                foreach (RoomObject r in zigbeeTreeListView.Roots)
                {
                    if (r != null)
                    {
                        if (r.Devices.Count == 0)
                        {
                            continue;
                        }
                        count += r.Devices.Count;
                        noaddr += r.Devices.FindAll(myb => !string.IsNullOrEmpty(myb.Binding.Address)).Count;
                    }
                }
            }
            else
            {
                count = zigbeeTreeListView.GetItemCount();
                foreach (MyNetworkBinding myb in zigbeeTreeListView.Objects)
                {
                    if (myb != null)
                    {
                        if (myb.Binding != null)
                        {
                            if (!string.IsNullOrEmpty(myb.Binding.Address))
                            {
                                noaddr++;
                            }
                        }
                    }
                }
            }

            zigbeeStatusLabel.Text = String.Format("Total: {0} / Identified: {1}", count.ToString(), noaddr.ToString());
        }
        
        /// <summary>
        /// Reports whether any row follows the selected one. A room row counts as a following row.
        /// </summary>
        internal bool NextAvailable()
        {
            var found = false;
            if (zigbeeTreeListView.SelectedObject == null)
            {
                return found;
            }
            if (zigbeeTreeListView.GetNextItem(zigbeeTreeListView.SelectedItem) != null)
            {
                found = true;
            }
            return found;
        }

        /// <summary>
        /// Mirror of NextAvailable for the row before the selection.
        /// </summary>
        internal bool PreviousAvailable()
        {
            var found = false;
            if (zigbeeTreeListView.SelectedObject == null)
            {
                return found;
            }
            if (zigbeeTreeListView.GetPreviousItem(zigbeeTreeListView.SelectedItem) != null)
            {
                found = true;
            }
            return found;
        }

        /// <summary>
        /// Moves the selection to the next row, skipping one disabled room row, and sets
        /// SelectedBinding from it. In tree mode this steps from the last binding of one room, past
        /// the next room's header, to that room's first binding.
        /// </summary>
        internal void AdvanceNext()
        {
            if (zigbeeTreeListView.SelectedObject == null)
            {
                return;
            }
            var item = zigbeeTreeListView.GetNextItem(zigbeeTreeListView.SelectedItem);
            if (item != null)
            {
                if (zigbeeTreeListView.IsDisabled(item.RowObject))
                {
                    item = zigbeeTreeListView.GetNextItem(item);
                }
                if (item == null)
                {
                    return;
                }
                // If the row reached is still not a binding, the cast fails, SelectedBinding keeps
                // its old value and the row is selected anyway.
                try
                {
                    SelectedBinding = ((MyNetworkBinding)item.RowObject).Binding;
                }
                catch (InvalidCastException)
                {
                }
                zigbeeTreeListView.SelectedItem = item;
                zigbeeTreeListView.SelectedItem.EnsureVisible();
            }
        }
        
        /// <summary>
        /// Mirror of AdvanceNext that skips one disabled row going backwards. It does not assign
        /// SelectedBinding itself.
        /// </summary>
        internal void AdvancePrevious()
        {
            if (zigbeeTreeListView.SelectedObject == null)
            {
                return;
            }
            var item = zigbeeTreeListView.GetPreviousItem(zigbeeTreeListView.SelectedItem);
            if (item != null)
            {
                if (zigbeeTreeListView.IsDisabled(item.RowObject))
                {
                    item = zigbeeTreeListView.GetPreviousItem(item);
                }
                if (item == null)
                {
                    return;
                }
                zigbeeTreeListView.SelectedItem = item;
                zigbeeTreeListView.SelectedItem.EnsureVisible();
            }
        }

        /// <summary>
        /// Marks the panel visible, rebuilds the routing tree at once from the data gathered so
        /// far, and starts the refresh timer if it is off.
        /// </summary>
        public void Activate()
        {
            m_anyZServersOnline = AnyZServersOnline();
            m_controlVisible = true;
            UpdateRoutingTree();
            if (!refreshTimer.Enabled)
            {
                refreshTimer.Start();
            }
        }
        /// <summary>
        /// Stops refreshing and closes the properties window. It then saves the view mode as True
        /// or False text and the binding list's layout as Base64 in the connections settings, under
        /// the keys UpdatePanelSettings reads. A second call while hidden returns early, so the
        /// state is written once per activation.
        /// </summary>
        public void Deactivate()
        {
            if (!m_controlVisible)
            {
                return;
            }
            m_controlVisible = false;
            refreshTimer.Stop();
            if (m_Properties.Visible)
            {
                m_Properties.Close();
            }
            ConnectionsView.Instance.Settings["ZigbeeTreeMode"] = m_treeMode.ToString();
            ConnectionsView.Instance.Settings["ZigbeeBindingSettings"] = Convert.ToBase64String(zigbeeTreeListView.SaveState());
        }

        /// <summary>
        /// Switches between tree and list mode. Roots are cleared first because the getters and
        /// handlers cast rows according to m_treeMode. The tree lines and Room column are swapped,
        /// and the list is rebuilt with a forced node refresh. The handler is wired only to the
        /// List button, but checking either button unchecks the other, so it still runs.
        /// </summary>
        private void viewRadioButtons_CheckedChanged(object sender, EventArgs e)
        {
            m_treeMode = treeRadioButton.Checked;
            zigbeeTreeListView.BeginUpdate();

            zigbeeTreeListView.Roots = null;
            if (m_treeMode)
            {
                zigbeeTreeListView.TreeColumnRenderer.IsShowLines = true;
                roomColumn.IsVisible = false;
            }
            else
            {
                zigbeeTreeListView.TreeColumnRenderer.IsShowLines = false;
                roomColumn.IsVisible = true;
            }
            zigbeeTreeListView.RebuildColumns();
            zigbeeTreeListView.UpdateColumnFiltering();
            zigbeeTreeListView.EndUpdate();

            BuildDeviceList(true);
            
            if (SelectedBinding != null)
            {
                // Tries to restore the previous selection. A result of -1 leaves the rebuilt list
                // without a selection.
                int i = zigbeeTreeListView.IndexOf(SelectedBinding);
                if (i > -1)
                {
                    zigbeeTreeListView.SelectedIndex = i;
                    zigbeeTreeListView.SelectedItem.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Marks the panel visible and rebuilds the routing tree, then restores the view mode and
        /// binding list layout that Deactivate saved. Setting treeRadioButton.Checked triggers the
        /// mode switch only when the saved mode differs from the current one.
        /// </summary>
        internal void UpdatePanelSettings()
        {
            m_controlVisible = true;
            UpdateRoutingTree();

            string setting = string.Empty;
            if (ConnectionsView.Instance.Settings.TryGetValue("ZigbeeTreeMode", out setting))
            {
                if (!string.IsNullOrEmpty(setting))
                {
                    treeRadioButton.Checked = Convert.ToBoolean(setting);
                }
            }

            string blob = string.Empty;
            if (ConnectionsView.Instance.Settings.TryGetValue("ZigbeeBindingSettings", out blob))
            {
                if (!string.IsNullOrEmpty(blob))
                {
                    // Restoring after the mode switch applies the saved layout to the column set
                    // that the switch produced.
                    zigbeeTreeListView.RestoreState(Convert.FromBase64String(blob));
                }
            }
            Update();
            UpdateStatusLabelInformation();
        }
        
        /// <summary>
        /// While the box is checked, the timeout is fixed: the up-down is disabled and the timer
        /// interval is the minutes times 60000, so 5 minutes gives 300000 ms. The controller is
        /// told to enable signal strength with the same minute value. Unchecking disables it with
        /// 0.
        /// </summary>
        private void showsignalLEDindicatorsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (showsignalLEDindicatorsCheckBox.Checked)
            {
                signalstrengthTimer.Interval = (int)timeoutUpDown.Value * LOCAL_INTERVAL;
                signalstrengthTimer.Enabled = true;
                timeoutUpDown.Enabled = false;
                C4System.Instance.Controller.EnableZigbeeSignalStrength(true, timeoutUpDown.Value);
            }
            else
            {
                signalstrengthTimer.Enabled = false;
                timeoutUpDown.Enabled = true;
                C4System.Instance.Controller.EnableZigbeeSignalStrength(false, 0);
            }
        }

        /// <summary>
        /// Every 240000 ms (four minutes), repeats AllowZigBeeJoin for each device of the selected
        /// join entry. The timer runs only while that entry has devices.
        /// </summary>
        private void joinTimer_Tick(object sender, EventArgs e)
        {
            var zServerComboBoxItem = joinusingDeviceComboBox.SelectedItem as ZServerComboBoxItem;
            if (zServerComboBoxItem != null)
            {
                foreach (var o in zServerComboBoxItem.Devices)
                {
                    C4System.Instance.BindingManager.AllowZigBeeJoin((o).ID);
                }
            }
        }

        /// <summary>
        /// Calls AllowZigBeeJoin with a second argument of 0 for each device of the previous entry
        /// that the new entry lacks, then calls AllowZigBeeJoin for each device of the new entry.
        /// The repeat timer runs only when the new entry has devices. m_oldItem is updated last, so
        /// the next change compares against this entry.
        /// </summary>
        private void joinusingDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var zServerComboBoxItem = joinusingDeviceComboBox.SelectedItem as ZServerComboBoxItem;
            if (zServerComboBoxItem != null)
            {
                foreach (Device d in m_oldItem.Devices)
                {
                    if (!zServerComboBoxItem.Devices.Contains(d))
                    {
                        C4System.Instance.BindingManager.AllowZigBeeJoin(d.ID, 0);
                    }
                }

                foreach (var device in zServerComboBoxItem.Devices)
                {
                    C4System.Instance.BindingManager.AllowZigBeeJoin(device.ID);
                }
                joinTimer.Enabled = zServerComboBoxItem.Devices.Count > 0;
                m_oldItem = zServerComboBoxItem;
            }            
        }
        
        /// <summary>
        /// If the properties window fits on the screen, it opens beside the parent form; otherwise
        /// it opens centred and topmost. If it is already open, it is brought forward. Example: a
        /// parent in normal state whose right edge is at x 1500 and a 400-pixel window give 1900,
        /// which is less than a screen edge at 1920, so the window opens at x 1500, aligned with
        /// the parent's top. A disposed window's ObjectDisposedException is ignored.
        /// </summary>
        private void showpropertiesButton_Click(object sender, EventArgs e)
        {
            if (routingTreeView.SelectedObject == null)
            {
                return;
            }
            try
            {
                if (!m_Properties.Visible)
                {
                    var workingArea = Screen.FromControl(this).Bounds;
                    if (ParentForm.WindowState == FormWindowState.Normal)
                    {

                        if ((ParentForm.Right + m_Properties.Width) < workingArea.Right)
                        {
                            m_Properties.StartPosition = FormStartPosition.Manual;
                            m_Properties.Left = ParentForm.Right;
                            m_Properties.Top = ParentForm.Top;
                        } else
                        {
                            m_Properties.StartPosition = FormStartPosition.CenterParent;
                            m_Properties.TopMost = true;
                        }
                    } else
                    {
                        m_Properties.StartPosition = FormStartPosition.CenterParent;
                        m_Properties.TopMost = true;
                    }
                    m_Properties.Show(ParentForm);
                }
                m_Properties.BringToFront();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Feeds the properties window and the status line from the selected routing row. A server
        /// row passes itself, while ZAP and device rows pass their underlying Node. Server counts
        /// come from the live ZServer; the other rows use TotalChildren.
        /// </summary>
        private void routingTreeView_SelectedIndexChanged(object sender, EventArgs e)
        {
            showpropertiesButton.Enabled = routingTreeView.SelectedObject != null;
            if (routingTreeView.SelectedObject == null)
            {
                routingStatusLabel.Text = string.Empty;
                m_Properties.SelectedObject = null;
                return;
            }
            if (routingTreeView.SelectedObject is ZServerNode)
            {
                m_Properties.SelectedObject = routingTreeView.SelectedObject;
                routingStatusLabel.Text = String.Format("{0}, {1}, Total Nodes: {2}, Total ZAPs: {3}", ((ZServerNode)routingTreeView.SelectedObject).Device != null ? ((ZServerNode)routingTreeView.SelectedObject).Device.DisplayItem.Name : "Unknown ZServer", ((ZServerNode)routingTreeView.SelectedObject).StatusText, ((ZServerNode)routingTreeView.SelectedObject).ZServer.Nodes.Count, ((ZServerNode)routingTreeView.SelectedObject).ZServer.Zaps.Count).ToString();
            }
            else if (routingTreeView.SelectedObject is ZapDeviceNode)
            {
                m_Properties.SelectedObject = ((ZapDeviceNode)routingTreeView.SelectedObject).Node;
                routingStatusLabel.Text = String.Format("{0}, {1}, Total Nodes: {2}", ((ZapDeviceNode)routingTreeView.SelectedObject).Device != null ? ((ZapDeviceNode)routingTreeView.SelectedObject).Device.DisplayItem.Name : "Unknown ZAP", ((ZapDeviceNode)routingTreeView.SelectedObject).StatusText, ((ZapDeviceNode)routingTreeView.SelectedObject).TotalChildren.ToString());
            }
            else if (routingTreeView.SelectedObject is ZigBeeDeviceNode)
            {
                m_Properties.SelectedObject = ((ZigBeeDeviceNode)routingTreeView.SelectedObject).Node;
                routingStatusLabel.Text = String.Format("{0}, {1}, Total Nodes: {2}", ((ZigBeeDeviceNode)routingTreeView.SelectedObject).Name, ((ZigBeeDeviceNode)routingTreeView.SelectedObject).StatusText, ((ZigBeeDeviceNode)routingTreeView.SelectedObject).TotalChildren.ToString());
            }
        }

        /// <summary>
        /// Manual refresh: clears the routing tree and asks for new data.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshRoutingTree(true);
        }

        /// <summary>
        /// Runs at the interval UpdateRoutingTree chose. Because each redraw restarts the timer, it
        /// fires only when a full interval passes without a redraw.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshRoutingTree(true);
        }
        
        /// <summary>
        /// Set while the identification dialog is open; RefreshRoutingTree returns early while it
        /// is true.
        /// </summary>
        private bool _identifying;
        /// <summary>
        /// Resets the Zigbee manager's last-refresh record and then asks it for node data. With
        /// Cleanup, the server list and tree are emptied and connection information is requested
        /// too, so the tree is rebuilt only from what later events report.
        /// </summary>
        private void RefreshRoutingTree(bool Cleanup)
        {
            if (_identifying)
            {
                return;
            }

            C4System.Instance.ZigBeeManager.ResetLastRefresh();

            if (Cleanup)
            {
                m_zserverList.Clear();
                routingTreeView.ClearObjects();
                C4System.Instance.ZigBeeManager.RefreshConnectionInfo();
            }

            C4System.Instance.ZigBeeManager.RefreshNodes();
        }
        
        private void routingTreeView_Leave(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Expands all branches and then filters the routing tree on each text change. Here an
        /// empty box still installs a filter, whereas UpdateRoutingTree removes the filter when the
        /// box is empty.
        /// </summary>
        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            routingTreeView.BeginUpdate();
            routingTreeView.ExpandAll();
            routingTreeView.ModelFilter = TextMatchFilter.Contains(routingTreeView, new[] { searchTextBox.Text });
            routingTreeView.EndUpdate();
        }

        private void expandAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            routingTreeView.ExpandAll();
        }

        private void collapseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            routingTreeView.CollapseAll();
        }

        /// <summary>
        /// Go to item is enabled for device rows or when nothing is selected. For server and ZAP
        /// rows it is disabled, since the click handler acts only on device rows.
        /// </summary>
        private void routingtreeCcontextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (routingTreeView.SelectedObject is ZServerNode || routingTreeView.SelectedObject is ZapDeviceNode)
            {
                goToItemToolStripMenuItem.Enabled = false;
            }
            else
            {
                goToItemToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Jumps from a routing device row to its binding row, matched by logical address, and
        /// focuses the binding list. No match does nothing.
        /// </summary>
        private void goToItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MyNetworkBinding nb = null;
            if (routingTreeView.SelectedObject is ZigBeeDeviceNode)
            {
                nb = FindNetworkBinding(routingTreeView.SelectedObject as ZigBeeDeviceNode);
                if (nb != null)
                {
                    zigbeeTreeListView.SelectedObject = nb;
                    zigbeeTreeListView.EnsureModelVisible(nb);
                    zigbeeTreeListView.Focus();
                }
            }
        }
        
        /// <summary>
        /// Finds the binding row whose matched ZigbeeNode has the routing row's logical address,
        /// searching rooms or flat rows according to the mode. Invoke is used rather than
        /// BeginInvoke because the caller needs the result, so a caller on another thread blocks
        /// until the UI thread answers.
        /// </summary>
        private MyNetworkBinding FindNetworkBinding(ZigBeeDeviceNode zDevice)
        {
            if (zigbeeTreeListView.InvokeRequired)
            {
                return (MyNetworkBinding)zigbeeTreeListView.Invoke(new Func<MyNetworkBinding>(() => FindNetworkBinding(zDevice)));
            }
            if (m_treeMode)
            {
                foreach (RoomObject o in zigbeeTreeListView.Objects)
                {
                    foreach (var d in o.Devices)
                    {
                        if (d.ZigbeeNode != null && d.ZigbeeNode.LogicalAddress.Equals(zDevice.Node.LogicalAddress))
                        {
                            return d;
                        }
                    }
                }
            } else
            {
                foreach (MyNetworkBinding d in zigbeeTreeListView.Objects)
                {
                    if (d.ZigbeeNode != null && d.ZigbeeNode.LogicalAddress.Equals(zDevice.Node.LogicalAddress))
                    {
                        return d;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the routing tree tooltip. The title is the device name or an Unknown fallback,
        /// followed by lines separated by carriage returns for room, maker and model, and
        /// identifiers. For device rows, the content depends on the column under the pointer.
        /// Setting Handled and returning leaves Text unset. AutoPopDelay keeps the tooltip up for
        /// 15000 ms.
        /// </summary>
        private void routingTreeView_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
        {
            var tt = new StringBuilder();
            e.AutoPopDelay = 15000;
            e.StandardIcon = ToolTipControl.StandardIcons.Info;
            e.IsBalloon = false;
            if (e.Model is ZServerNode)
            {
                ZServerNode znode = e.Model as ZServerNode;
                if (znode == null)
                {
                    e.Handled = true;
                    return;
                }
                e.Title = znode.Device != null ? znode.Device.DisplayItem.Name : "Unknown ZServer";
                if (znode.Device != null && znode.Device.Room != null)
                {
                    tt.AppendFormat("Room: {0}\r", znode.Device.Room.DisplayItem.Name);
                }
                // A proxy device shows the maker and model of its protocol device when it has one,
                // and falls back to the device's own values otherwise.
                if (znode.Device is ProxyDevice)
                {
                    var pDevice = ((ProxyDevice) znode.Device).ProtocolDevice;
                    if (pDevice != null)
                    {
                        tt.AppendFormat("{0} {1}\r", pDevice.Manufacturer, pDevice.Model);
                    } else
                    {
                        tt.AppendFormat("{0} {1}\r", znode.Device.Manufacturer, znode.Device.Model);
                    }
                } else
                {
                    tt.AppendFormat("{0} {1}\r", znode.Device.Manufacturer, znode.Device.Model);
                }
                tt.AppendFormat("EUID: {0}\rPan ID: {1}\rChannel: {2}\rTime Started: {3}", znode.Address, znode.PanId, znode.Channel, znode.ZServerTimeStarted);
            }
            else if (e.Model is ZapDeviceNode)
            {
                ZapDeviceNode znode = e.Model as ZapDeviceNode;
                if (znode == null)
                {
                    e.Handled = true;
                    return;
                }
                e.Title = znode.Device != null ? znode.Device.DisplayItem.Name : "Unknown ZAP";

                if (znode.Device != null && znode.Device.Room != null)
                {
                    tt.AppendFormat("Room: {0}\r", znode.Device.Room.DisplayItem.Name);
                }
                if (znode.Device is ProxyDevice)
                {
                    ProtocolDevice pDevice = ((ProxyDevice)znode.Device).ProtocolDevice;
                    if (pDevice != null)
                    {
                        tt.AppendFormat("{0} {1}\r", pDevice.Manufacturer, pDevice.Model);
                    }
                    else
                    {
                        tt.AppendFormat("{0} {1}\r", znode.Device.Manufacturer, znode.Device.Model);
                    }
                }
                else if (znode.Device is ProtocolDevice)
                {
                    tt.AppendFormat("{0} {1}\r", ((ProtocolDevice)znode.Device).Manufacturer, ((ProtocolDevice)znode.Device).Model);
                }
                tt.AppendFormat("EUID: {0}\rCoordinator: {1}\rPan ID: {2}\rTime Started: {3}\rNo Buffer: {4}\rRSSI: {5}", znode.Node.Euid.Address, znode.Node.IsCoordinator.ToString(), znode.Node.PanId, znode.Node.TimeStarted, znode.Node.NoBufferCount, znode.Node.RSSI);
            }
            else if (e.Model is ZigBeeDeviceNode)
            {
                ZigBeeDeviceNode znode = e.Model as ZigBeeDeviceNode;
                if (znode == null)
                {
                    e.Handled = true;
                    return;
                }
                e.Title = znode.Node.Device != null ? znode.Node.Device.DisplayItem.Name : "Unknown Zigbee Node";

                if (znode.Node.Device != null && znode.Node.Device.Room != null)
                {
                    tt.AppendFormat("Room: {0}\r", znode.Node.Device.Room.DisplayItem.Name);
                }
                // The name column gives the full diagnostics. Outbound Failures shows
                // SourceRouteFailures, and Inbound Failures shows ManyToOneRouteFailures.
                if (e.Column == routedeviceColumn)
                {
                    if (znode.Node.Device is ProxyDevice)
                    {
                        ProtocolDevice pDevice = ((ProxyDevice)znode.Node.Device).ProtocolDevice;
                        if (pDevice != null)
                        {
                            tt.AppendFormat("{0} {1}\r", pDevice.Manufacturer, pDevice.Model);
                        }
                        else
                        {
                            tt.AppendFormat("{0} {1}\r", znode.Node.Device.Manufacturer, znode.Node.Device.Model);
                        }
                    }
                    else if (znode.Node.Device is ProtocolDevice)
                    {
                        tt.AppendFormat("{0} {1}\r", ((ProtocolDevice)znode.Node.Device).Manufacturer, ((ProtocolDevice)znode.Node.Device).Model);
                    }
                    tt.AppendFormat("\rEUID: {0}\rLogical Address: {1}\rLast Contacted: {2}\rOutbound Failures: {3}\rInbound Failures: {4}\rRSSI: {5}\rRx Quality: {6}", znode.Node.Euid.Address, znode.Node.LogicalAddress, znode.Node.LastContactTime, znode.Node.SourceRouteFailures, znode.Node.ManyToOneRouteFailures, znode.Node.Rssi, znode.Node.Signal);
                }
                else if (e.Column == routeinboundColumn)
                {
                    // Below 10 percent the column shows no icon, so no tooltip is given either.
                    // The threshold matches the image getter's first band.
                    if (znode.Node.InboundFailurePercentage < 10)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        tt.AppendFormat("\rInbound Route Failure(%): {0}", znode.Node.InboundFailurePercentage);
                    }
                }
                else if (e.Column == routeoutboundColumn)
                {
                    if (znode.Node.OutboundFailurePercentage < 10)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        tt.AppendFormat("\rOutbound Route Failure(%): {0}", znode.Node.OutboundFailurePercentage);
                    }
                }
                else if (e.Column == routesignalColumn)
                {
                    tt.AppendFormat("\rSignal Strength: {0}", znode.Node.Rssi);
                }
                else if (e.Column == routestatusColumn)
                {
                    tt.AppendFormat("\rStatus: {0}", znode.StatusText);
                }
            } 
            else
            {
                e.Handled = true;
                return;
            }
            // Any title starting with Unknown, from any of the three row kinds, gets an
            // explanatory note appended.
            if (e.Title.StartsWith("Unknown", StringComparison.InvariantCultureIgnoreCase))
            {
                tt.Append("\r\rAn unknown node indicates that the Zigbee device,\r(temporarily), has not been matched at the time of display.\rIt can be matched upon the next refresh.");
            }
            e.Text = tt.ToString();
        }

        /// <summary>
        /// Collapses every row of the binding list. In tree mode that leaves only the room headers
        /// visible.
        /// </summary>
        private void collapseToRoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zigbeeTreeListView.BeginUpdate();
            zigbeeTreeListView.CollapseAll();
            zigbeeTreeListView.EndUpdate();
        }

        /// <summary>
        /// In list mode the menu does not open without a selection. In tree mode it always opens,
        /// with the collapse and expand items shown and the separator visible only when a row is
        /// selected.
        /// </summary>
        private void m_contextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (zigbeeTreeListView.SelectedObject == null)
            {
                if (!m_treeMode)
                {
                    e.Cancel = true;
                }
            }
            toolStripSeparator1.Visible = (m_treeMode && zigbeeTreeListView.SelectedItem != null);
            collapseToRoomToolStripMenuItem.Visible = expandAllToolStripMenuItem1.Visible = m_treeMode;
        }

        private void expandAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            zigbeeTreeListView.BeginUpdate();
            zigbeeTreeListView.ExpandAll();
            zigbeeTreeListView.EndUpdate();
        }

        /// <summary>
        /// Room grouping row for tree mode. Equality and hash use only Name, so rooms with the same
        /// name become one row. The room icon comes from Room when it is set.
        /// </summary>
        private class RoomObject
        {
            public Room Room { get; set; }
            public List<MyNetworkBinding> Devices = new List<MyNetworkBinding>();
            public string Name = string.Empty;
            public RoomObject()
            { }
            public RoomObject(string name)
            {
                Name = name;
            }
            public override string ToString()
            {
                return Name;
            }
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (obj.GetType() != typeof(RoomObject))
                {
                    return false;
                }
                return Name.Equals(((RoomObject)obj).Name);
            }
            public override int GetHashCode()
            {
                return Name.GetHashCode();
            }
        }
        /// <summary>
        /// Binding-list row that wraps a NetworkBinding together with the ZigbeeNode that
        /// UpdateBindingList matched to it. Equality and hash use the binding's DeviceID, which
        /// BuildDeviceList relies on to skip repeats within a room.
        /// </summary>
        private class MyNetworkBinding
        {
            public NetworkBinding Binding { get; set; }
            public ZigBeeNode ZigbeeNode { get; set; }

            public MyNetworkBinding()
            { }
            public MyNetworkBinding(NetworkBinding binding)
            {
                Binding = binding;
            }
            public override string ToString()
            {
                if (Binding == null)
                {
                    return "Unknown";
                }
                return Binding.Device.Name;
            }
            public override int GetHashCode()
            {
                return Binding.DeviceID.GetHashCode();
            }
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (Binding == null)
                {
                    return false;
                }
                // A raw NetworkBinding never equals a wrapper.
                if (obj is NetworkBinding)
                {
                    return false;
                }
                return Binding.DeviceID.Equals(((MyNetworkBinding) obj).Binding.DeviceID);
            }
        }

        /// <summary>
        /// Sets the drop-down width to the box width or, if wider, the widest server name narrower
        /// than the whole panel, plus 20 pixels. Example: a 194-pixel box, a 250-pixel widest name
        /// and a 906-pixel panel give 270.
        /// </summary>
        private void SetDropDownWidth(System.Windows.Forms.ComboBox box)
        {
            var maxWidth = box.Width;

            foreach (var z in C4System.Instance.ZigBeeManager.ZServers)
            {
                var size = TextRenderer.MeasureText(z.Device.ToString(), box.Font);

                if (size.Width > maxWidth && size.Width < this.Width)
                {
                    maxWidth = size.Width;
                }
            }

            box.DropDownWidth = maxWidth + 20;
        }

        private void joinusingDeviceComboBox_Resize(object sender, EventArgs e)
        {
            SetDropDownWidth(joinusingDeviceComboBox);
        }

        /// <summary>
        /// Any exception from launching the documentation page is ignored.
        /// </summary>
        private void bestPractices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ShowZigbeeBestPractices();
            }
            catch (System.Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Opens the best-practices documentation page through Process.Start.
        /// </summary>
        private void ShowZigbeeBestPractices()
        {
            System.Diagnostics.Process.Start("http://docs.example/zigbee-bp-70nodes");
        }

        /// <summary>
        /// Same as the best-practices link, for the migration guide page.
        /// </summary>
        private void migrateLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ShowMigrationGuide();
            }
            catch (System.Exception)
            {
                // do nothing
            }
        }

        private void ShowMigrationGuide()
        {
            System.Diagnostics.Process.Start("http://docs.example/cpro-migrate-zigbee-device");
        }
    }
}
