/*
 * Shows the connection points (bindings) of the selected system item in a top list, and the
 * partner bindings of the same class in a bottom list. From here the user connects them by
 * dragging a top row onto a bottom row, and disconnects with the Delete key or a context menu. A
 * new selection runs OnSelectedItem, which fills the top list. Selecting a top row runs
 * RefreshBottomList, which loads partner bindings into m_bindings, and RefreshTargetUI turns the
 * filtered bindings into bottom rows. A cache keyed "deviceId:bindingId" is dropped for each new
 * selection and filled by every list load and every change event. C4System events are passed to
 * the UI thread with BeginInvoke before any list is touched; they are subscribed in the
 * constructor and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.DealerAccountService;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;
using Quasario.Features;
using Binding = Quasario.Client.Binding;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;

namespace Quasario.Designer.Connections
{
    /// <summary>
    /// OnSelectedItem is overridden from the base control and is where each new selection enters
    /// this panel.
    /// </summary>
    public class ControlBindingPanel : Connections.BaseConnectionsControl
    {
        private GradientPanel m_headerPanel;
        private Splitter m_splitter;

        /// <summary>
        /// The item whose bindings fill the top list. RefreshTargetUI reads its ID whenever a top
        /// row is selected, to leave out bindings on the same device.
        /// </summary>
        private SystemItem m_selectedItem = null;
        /// <summary>
        /// Candidate partner bindings for the selected top row's class. It is replaced only when
        /// RefreshBottomList sees exactly one selected top row; the filter control re-filters this
        /// same list without querying again.
        /// </summary>
        private List<Binding> m_bindings = new List<Binding>();
        private GradientPanel m_topHeader;
        private Panel m_topPanel;
        private Panel m_bottomPanel;
        private GradientPanel m_bottomHeader;
        private ListViewEx m_bottomListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader8;
        private ListViewEx m_topListView;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ConnectionImages m_connectionImages = new ConnectionImages();
        private ColumnHeader columnHeader7;
        /// <summary>
        /// Scene map passed to ConnectionHelper.GetFilteredBindings; reloaded on each
        /// RefreshBottomList that has a selected top row.
        /// </summary>
        private Dictionary<string, List<SystemItem>> m_scenes = new Dictionary<string, List<SystemItem>>();
        private ContextMenu m_contextMenu;
        private ColumnHeader columnHeader9;
        private MenuItem m_disconnectItem;
        private MenuItem m_hdmi;
        private MenuItem m_hdmiArc;
        private Label m_noConnectionsLabel;

        /// <summary>
        /// Keys have the form "deviceId:bindingId", so binding 3 on device 12 is stored as "12:3".
        /// It stays null until the first UpdateLookupCache call, and OnSelectedItem sets it back to
        /// null; while it is null, LookupBinding returns null without querying.
        /// </summary>
        private Dictionary<string, Binding> m_bindingLookupCache;
        /// <summary>
        /// Info of the selected top row; its BindingClass decides which bottom bindings get a row.
        /// </summary>
        private BindingInfo m_bindingInfo;
        /// <summary>
        /// When false, RefreshTargetUI skips bindings that belong to the selected device itself; a
        /// missing config entry reads as false.
        /// </summary>
        private bool m_allowLoopback;
        private bool m_showHidden;
        private BindingFilterControl m_bindingFilterControl;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Class and direction ("Input"/"Output", not the BindingType) for which the bottom list
        /// was last built. OnTopSelectedIndexChanged skips the rebuild when both still match, and
        /// OnBindingsUpdated uses them to decide whether a rebuild is needed.
        /// </summary>
        private string prevBindingClass = "";
        private BindingFilterState m_bindingFilterState = BindingFilterState.Instance;
        private string prevBindingType = "";

        /// <summary>
        /// Flag name checked together with the dealer account's username to decide whether the
        /// HDMI/ARC menu items may appear.
        /// </summary>
        private static readonly string HDMIPathingEnabledFeatureFlag = "composer-hdmi-pathing";

        /// <summary>
        /// Runs at 300 ms only while a drag is inside the bottom list, and auto-scrolls it near its
        /// edges.
        /// </summary>
        private Timer m_scrollTimer;
        /// <summary>
        /// Evaluated on every access, so each right-click checks the feature again.
        /// </summary>
        public bool HDMIPathingEnabled => Feature.Instance.IsFeatureEnabled(DealerAccountInfo.Username, HDMIPathingEnabledFeatureFlag);

        /// <summary>
        /// Connections-column text of the bottom list's top visible row, captured in
        /// OnBindingChanged before a rebuild. RefreshTargetUI scrolls back to the last rebuilt row
        /// with the same text; while the value is still empty, rows with no connection text match.
        /// </summary>
        private string m_returnItemText = string.Empty;
        /// <summary>
        /// Key "first subitem|Connections text" of the row to select again after a rebuild. The
        /// writer in OnBindingChanged and the reader in RefreshTargetUI format SubItems[0] the same
        /// way, so the two compare consistently.
        /// </summary>
        private string m_reselectText = string.Empty;

        /// <summary>
        /// Numbers start at 1 and are passed as group ids to ListViewAPI in RegroupItems.
        /// </summary>
        private enum ListViewGroup { AudioVideoInput = 1, AudioVideoOutput, ControlInput, ControlOutput, Proxy, RoomControl, Unknown };

        public ControlBindingPanel()
        {
            InitializeComponent();
            // The "Connections" section is optional. Convert.ToBoolean turns a missing key (null)
            // into false, so both switches default to off.
            NameValueCollection connectionsConfig = (NameValueCollection)ConfigurationManager.GetSection("Connections");
            if (connectionsConfig != null)
            {
                m_allowLoopback = Convert.ToBoolean(connectionsConfig["AllowLoopbackConnections"]);
                m_showHidden = Convert.ToBoolean(connectionsConfig["ShowHiddenConnections"]);
            }

            string height;
            // Restores the saved bottom panel height. A value at or above the control's height, or
            // at most 100, falls back to 40% of Height; at the designer height of 600 that gives
            // 240.
            if (ConnectionsView.Instance.Settings.TryGetValue("BottomPanelHeight", out height))
            {
                int h = Convert.ToInt32(height);
                if (h >= Height || h <= 100)
                {
                    m_bottomPanel.Height = (int)(Height * 0.4);
                }
                else
                {
                    m_bottomPanel.Height = h;
                }
            }

            // The top list uses the shared connection-type icons. The bottom list gets its own
            // 16x16 list, which SetItemText fills with one device image per row.
            m_topListView.SmallImageList = m_connectionImages.ImageList;
            m_bottomListView.SmallImageList = new ImageList();
            m_bottomListView.SmallImageList.ImageSize = new Size(16, 16);

            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // These handlers may be raised off the UI thread; each one re-posts itself with
            // BeginInvoke before touching any control.
            C4System.Instance.ItemChanged += OnItemChanged;
            C4System.Instance.BindingChanged += OnBindingChanged;
            C4System.Instance.BindingsUpdated += OnBindingsUpdated;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing the handlers from the C4System singleton stops it from holding on to this
            // disposed panel and calling into it.
            if (disposing)
            {
                m_bindingFilterControl.FilterChanged -= BindingFilterControl_FilterChanged;
                C4System.Instance.ItemChanged -= OnItemChanged;
                C4System.Instance.BindingChanged -= OnBindingChanged;
                C4System.Instance.BindingsUpdated -= OnBindingsUpdated;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_topPanel = new System.Windows.Forms.Panel();
            this.m_noConnectionsLabel = new System.Windows.Forms.Label();
            this.m_topListView = new Quasario.Designer.Controls.ListViewEx();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.m_topHeader = new Quasario.Designer.Controls.GradientPanel();
            this.m_splitter = new System.Windows.Forms.Splitter();
            this.m_bottomPanel = new System.Windows.Forms.Panel();
            this.m_bottomListView = new Quasario.Designer.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.m_bindingFilterControl = new Quasario.Designer.Connections.BindingFilterControl();
            this.m_bottomHeader = new Quasario.Designer.Controls.GradientPanel();
            this.m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.m_disconnectItem = new System.Windows.Forms.MenuItem();
            this.m_hdmi = new System.Windows.Forms.MenuItem();
            this.m_hdmiArc = new System.Windows.Forms.MenuItem();
            this.m_scrollTimer = new System.Windows.Forms.Timer(this.components);
            this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
            this.m_topPanel.SuspendLayout();
            this.m_bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_topPanel
            // 
            this.m_topPanel.Controls.Add(this.m_noConnectionsLabel);
            this.m_topPanel.Controls.Add(this.m_topListView);
            this.m_topPanel.Controls.Add(this.m_topHeader);
            this.m_topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_topPanel.Location = new System.Drawing.Point(1, 24);
            this.m_topPanel.Name = "m_topPanel";
            this.m_topPanel.Size = new System.Drawing.Size(502, 297);
            this.m_topPanel.TabIndex = 6;
            // 
            // m_noConnectionsLabel
            // 
            this.m_noConnectionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_noConnectionsLabel.BackColor = System.Drawing.Color.White;
            this.m_noConnectionsLabel.Location = new System.Drawing.Point(0, 48);
            this.m_noConnectionsLabel.Name = "m_noConnectionsLabel";
            this.m_noConnectionsLabel.Size = new System.Drawing.Size(496, 24);
            this.m_noConnectionsLabel.TabIndex = 14;
            this.m_noConnectionsLabel.Text = "There are no connections for the selected item";
            this.m_noConnectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_topListView
            // 
            this.m_topListView.AlternateRows = false;
            this.m_topListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_topListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader9,
            this.columnHeader4,
            this.columnHeader5});
            this.m_topListView.CustomHighlight = false;
            this.m_topListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_topListView.FullRowSelect = true;
            this.m_topListView.HideSelection = false;
            this.m_topListView.HighlightColor = System.Drawing.SystemColors.Highlight;
            this.m_topListView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            this.m_topListView.Location = new System.Drawing.Point(0, 23);
            this.m_topListView.MultiSelect = false;
            this.m_topListView.Name = "m_topListView";
            this.m_topListView.Size = new System.Drawing.Size(502, 274);
            this.m_topListView.TabIndex = 6;
            this.m_topListView.UseCompatibleStateImageBehavior = false;
            this.m_topListView.View = System.Windows.Forms.View.Details;
            this.m_topListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickTopList);
            this.m_topListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTopItem);
            this.m_topListView.SelectedIndexChanged += new System.EventHandler(this.OnTopSelectedIndexChanged);
            this.m_topListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.m_topListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 154;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Type";
            this.columnHeader3.Width = 97;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Connection";
            this.columnHeader9.Width = 134;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Input/Output";
            this.columnHeader4.Width = 84;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Connected To";
            this.columnHeader5.Width = 274;
            // 
            // m_topHeader
            // 
            this.m_topHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_topHeader.HasBottomBorder = true;
            this.m_topHeader.HasTopBorder = false;
            this.m_topHeader.Location = new System.Drawing.Point(0, 0);
            this.m_topHeader.Name = "m_topHeader";
            this.m_topHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Control;
            this.m_topHeader.Size = new System.Drawing.Size(502, 23);
            this.m_topHeader.TabIndex = 2;
            this.m_topHeader.Text = "No device selected";
            // 
            // m_splitter
            // 
            this.m_splitter.BackColor = System.Drawing.SystemColors.Control;
            this.m_splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitter.Location = new System.Drawing.Point(1, 321);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.Size = new System.Drawing.Size(502, 6);
            this.m_splitter.TabIndex = 7;
            this.m_splitter.TabStop = false;
            this.m_splitter.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintSplitter);
            // 
            // m_bottomPanel
            // 
            this.m_bottomPanel.Controls.Add(this.m_bottomListView);
            this.m_bottomPanel.Controls.Add(this.m_bindingFilterControl);
            this.m_bottomPanel.Controls.Add(this.m_bottomHeader);
            this.m_bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_bottomPanel.Location = new System.Drawing.Point(1, 327);
            this.m_bottomPanel.Name = "m_bottomPanel";
            this.m_bottomPanel.Size = new System.Drawing.Size(502, 272);
            this.m_bottomPanel.TabIndex = 8;
            this.m_bottomPanel.Resize += new System.EventHandler(this.m_bottomPanel_Resize);
            // 
            // m_bottomListView
            // 
            this.m_bottomListView.AllowDrop = true;
            this.m_bottomListView.AlternateRows = false;
            this.m_bottomListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_bottomListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.m_bottomListView.CustomHighlight = false;
            this.m_bottomListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_bottomListView.FullRowSelect = true;
            this.m_bottomListView.HideSelection = false;
            this.m_bottomListView.HighlightColor = System.Drawing.SystemColors.Highlight;
            this.m_bottomListView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            this.m_bottomListView.Location = new System.Drawing.Point(0, 23);
            this.m_bottomListView.MultiSelect = false;
            this.m_bottomListView.Name = "m_bottomListView";
            this.m_bottomListView.Size = new System.Drawing.Size(502, 249);
            this.m_bottomListView.TabIndex = 5;
            this.m_bottomListView.UseCompatibleStateImageBehavior = false;
            this.m_bottomListView.View = System.Windows.Forms.View.Details;
            this.m_bottomListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickBottomList);
            this.m_bottomListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDropBottom);
            this.m_bottomListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.m_bottomListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOverBottom);
            this.m_bottomListView.DragLeave += new System.EventHandler(this.OnDragLeave);
            this.m_bottomListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.m_bottomListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Device";
            this.columnHeader1.Width = 225;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Name";
            this.columnHeader6.Width = 250;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Location";
            this.columnHeader7.Width = 160;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Connections";
            this.columnHeader8.Width = 400;
            // 
            // m_bindingFilterControl
            // 
            this.m_bindingFilterControl.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_bindingFilterControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bindingFilterControl.Location = new System.Drawing.Point(0, 59);
            this.m_bindingFilterControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_bindingFilterControl.Name = "bindingFilterControl1";
            this.m_bindingFilterControl.Size = new System.Drawing.Size(502, 36);
            this.m_bindingFilterControl.TabIndex = 7;
            this.m_bindingFilterControl.FilterChanged += new System.EventHandler(BindingFilterControl_FilterChanged);
            // 
            // m_bottomHeader
            // 
            this.m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bottomHeader.HasBottomBorder = true;
            this.m_bottomHeader.HasTopBorder = false;
            this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
            this.m_bottomHeader.Name = "m_bottomHeader";
            this.m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Control;
            this.m_bottomHeader.Size = new System.Drawing.Size(502, 23);
            this.m_bottomHeader.TabIndex = 2;
            this.m_bottomHeader.Text = "Output Devices";
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_disconnectItem,
            this.m_hdmi,
            this.m_hdmiArc});
            // 
            // m_disconnectItem
            // 
            this.m_disconnectItem.Index = 0;
            this.m_disconnectItem.Text = "Disconnect";
            this.m_disconnectItem.Click += new System.EventHandler(this.OnClickDisconnect);
            // 
            // m_hdmi
            // 
            this.m_hdmi.Index = 1;
            this.m_hdmi.Text = "HDMI";
            this.m_hdmi.Click += new System.EventHandler(this.OnClickHdmi);
            // 
            // m_hdmiArc
            // 
            this.m_hdmiArc.Index = 2;
            this.m_hdmiArc.Text = "HDMI/ARC";
            this.m_hdmiArc.Click += new System.EventHandler(this.OnClickHdmiArc);
            // 
            // m_scrollTimer
            // 
            this.m_scrollTimer.Interval = 300;
            this.m_scrollTimer.Tick += new System.EventHandler(this.OnScrollTimer);
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_headerPanel.HasBottomBorder = true;
            this.m_headerPanel.HasTopBorder = false;
            this.m_headerPanel.Location = new System.Drawing.Point(1, 1);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.m_headerPanel.Size = new System.Drawing.Size(502, 23);
            this.m_headerPanel.TabIndex = 0;
            this.m_headerPanel.Text = "Control & Audio Video Connections";
            // 
            // ControlBindingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.m_topPanel);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_bottomPanel);
            this.Controls.Add(this.m_headerPanel);
            this.Name = "ControlBindingPanel";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(504, 600);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.m_topPanel.ResumeLayout(false);
            this.m_bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private

       

        /// <summary>
        /// A filter change only re-filters the bindings already in m_bindings and rebuilds the
        /// bottom rows.
        /// </summary>
        private void BindingFilterControl_FilterChanged(object sender, EventArgs e)
        {
            RefreshTargetUI();
        }

        /// <summary>
        /// Saves the splitter position; the constructor reads it back under the same key.
        /// </summary>
        private void m_bottomPanel_Resize(object sender, EventArgs e)
        {
            ConnectionsView.Instance.Settings["BottomPanelHeight"] = m_bottomPanel.Height.ToString();
        }

        
        /// <summary>
        /// Fills a row from its BindingInfo tag. Top rows get Name, Type, Connection, Input/Output
        /// and Connected To; bottom rows get Device, Name, Location (the parent's name) and
        /// Connections, so bottom SubItems[3] is the connection text. A consumer shows its provider
        /// as "Device-&gt;Name" when the provider is bound in this row's class. A provider appends
        /// every consumer bound in that class, so two consumers give "TV-&gt;HDMI 1,
        /// Projector-&gt;HDMI In".
        /// </summary>
        private void SetItemText(ListViewItem item, bool top)
        {
            BindingInfo info = item.Tag as BindingInfo;
            if (info == null)
            {
                return;
            }

            ConsumerBinding consumer = info.Binding as ConsumerBinding;
            ProviderBinding provider = info.Binding as ProviderBinding;

            string bindingName = info.Binding.Name;
            string bindingType;
            string bindingClass;
            string bindingIO;
            string bindingCon = string.Empty;

            bindingType = info.Binding.BindingType.ToString();

            bindingClass = info.BindingClass;

            bindingIO = GetBindingIO(info.Binding);

            // Besides setting the text, this records the sharing bindings in info.SharedUse;
            // OnDropBottom reads it to ask before overwriting.
            string shared = GetExistingSharedConnection(info.Binding, info.Binding.Device);
            if (!string.IsNullOrWhiteSpace(shared))
            {
                bindingCon = "In use by " + shared;

                info.SharedUse = shared;
            }

            if (consumer != null)
            {
                if (consumer.Provider != null)
                {
                    // A matching provider replaces any "In use by" text set above, while the
                    // provider branch below appends after it with ", ".
                    foreach (string s in consumer.Provider.BoundClasses)
                    {
                        if (s == info.BindingClass)
                        {
                            bindingCon = (consumer.Provider.Device != null ? consumer.Provider.Device.Name : "") +
                                         "->" + consumer.Provider.Name;
                        }
                    }
                }
            }
            else if (provider != null)
            {
                if (provider.Consumers != null)
                {
                    foreach (BoundBinding bind in provider.Consumers)
                    {
                        foreach (string s in bind.BoundClasses)
                        {
                            if (s == info.BindingClass)
                            {
                                string provName = (bind.Device != null ? bind.Device.Name : "");
                                bindingCon += (bindingCon.Length > 0 ? ", " : "") + provName + "->" + bind.Name;
                            }
                        }
                    }
                }
            }

            // All subitems are rebuilt, so a row can be re-rendered in place after its Binding
            // changes.
            item.SubItems.Clear();

            if (top)
            {
                item.Text = bindingName;
                item.SubItems.AddRange(new string[] { bindingType, bindingClass, bindingIO, bindingCon });

                //check for hdmi/arc & set index accordingly
                if (info.Binding.IsHdmiArc)
                {
                    // An ARC-enabled HDMI binding shows the HDMI/ARC icon instead of its own class
                    // icon.
                    item.ImageIndex = m_connectionImages.GetIndexByType("HDMI/ARC", info.BindingType);
                }
                else
                {
                    item.ImageIndex = m_connectionImages.GetIndexByType(info.BindingClass, info.BindingType);
                }
            }
            else
            {
                string deviceName = string.Empty;
                string parentName = string.Empty;

                if (info.Binding.Device != null)
                {
                    deviceName = info.Binding.Device.Name;
                    if (info.Binding.Device.Parent != null)
                        parentName = info.Binding.Device.Parent.Name;

                    // Every call adds a fresh image and uses the index it returns. RefreshTargetUI
                    // clears the image list together with the rows, so indexes restart at zero on
                    // each rebuild.
                    item.ImageIndex = m_bottomListView.SmallImageList.Images.Add(info.Binding.Device.SmallImage,
                        Color.Transparent);
                }

                item.Text = deviceName;
                item.SubItems.AddRange(new string[] { bindingName, parentName, bindingCon });
            }
        }

        /// <summary>
        /// Returns null unless the binding's device is a proxy; otherwise returns the names of
        /// bound bindings that share this connection, joined with "," and no space, or an empty
        /// string. A binding on another device ID than the proxy's asks the proxy's driver, and one
        /// on the proxy's own ID asks its protocol device's driver, if there is one. If the driver
        /// reports IDs 5 and 7 and only 7 ("IR 2") is bound, the result is "IR 2".
        /// </summary>
        private string GetExistingSharedConnection(Binding binding, SystemItem item)
        {
            if (!(item is ProxyDevice)) return null;
            var proxyDevice = item as ProxyDevice;

            List<int> existing = new List<int>();

            if (binding.DeviceID != proxyDevice.DeviceID)
            {
                // Union with the empty list also drops duplicate IDs reported by the driver.
                existing = existing.Union(proxyDevice.Driver.GetSharedConnections(binding.ID)).ToList();
            }
            else if (proxyDevice.ProtocolDevice?.Driver != null)
            {
                existing = existing.Union(proxyDevice.ProtocolDevice.Driver.GetSharedConnections(binding.ID)).ToList();
            }

            return string.Join(",", existing
                .Select(bindingId => LookupBinding(binding.DeviceID, bindingId))
                .Where(b => b != null && b.Bound)
                .Select(b => b.Name));
        }

        /// <summary>
        /// Looks in the cache first. On a miss it asks BindingManager and caches only non-null
        /// results, so an unknown ID is asked for again on the next call.
        /// </summary>
        private Binding LookupBinding(int deviceId, int bindingId)
        {
            if (m_bindingLookupCache == null) return null;
            string key = string.Format("{0}:{1}", deviceId, bindingId);
            if (m_bindingLookupCache.ContainsKey(key)) return m_bindingLookupCache[key];

            
            Binding b = C4System.Instance.BindingManager.GetBinding(deviceId, bindingId);

            if (b != null) UpdateLookupCache(b);
            return b;

        }

        private void UpdateLookupCache(Binding binding)
        {
            UpdateLookupCache(new Binding[] { binding });
        }

        /// <summary>
        /// Later entries overwrite earlier ones with the same key, so the binding objects from the
        /// most recent load or change event win.
        /// </summary>
        private void UpdateLookupCache(IEnumerable<Binding> bindings)
        {
            if (bindings == null) return;
            if (m_bindingLookupCache == null) m_bindingLookupCache = new Dictionary<string, Binding>();
            foreach (Binding binding in bindings)
            {
                m_bindingLookupCache[string.Format("{0}:{1}", binding.DeviceID, binding.ID)] = binding;
            }
        }

        /// <summary>
        /// Update paints any pending changes before redrawing is switched off, and the wait cursor
        /// is shown while the list rebuilds.
        /// </summary>
        private void RefreshTopList(SystemItem item)
        {
            Update();
            Cursor.Current = Cursors.WaitCursor;

            ListViewAPI.SetRedraw(m_topListView, false);

            m_topListView.Items.Clear();
            if (item != null)
            {
                // Caching every binding of the device first lets the shared-use lookups in
                // SetItemText hit the cache.
                var bindings = C4System.Instance.BindingManager.GetVisibleDeviceBindings(item, m_showHidden).Cast<Binding>().ToList();
                UpdateLookupCache(bindings);
                foreach (Binding binding in bindings)
                {
                    // One row per binding and class, so a binding with both HDMI and HDMI/ARC
                    // classes appears twice, once in each class.
                    foreach (string bindingClass in binding.Classes)
                    {
                        BindingInfo info = new BindingInfo { Binding = binding, BindingClass = bindingClass, BindingType = binding.BindingType };

                        ListViewItem newItem = new ListViewItem { Tag = info };

                        SetItemText(newItem, true);

                        m_topListView.Items.Add(newItem);

                    }
                }

                // Group membership is assigned by item index, so it must run after all rows are
                // added.
                RegroupItems();
            }

            // The empty-state label shows only when an item is selected but has no rows; with no
            // selection the header text says so instead.
            m_noConnectionsLabel.Visible = (item != null && m_topListView.Items.Count == 0);

            ListViewAPI.SetRedraw(m_topListView, true);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Adds the topListView Items to their respective Groups
        /// </summary>
        private void RegroupItems()
        {
            // Groups are cleared and added again on every call, so this method can be called again
            // after any change to the rows, such as a sort.
            ListViewAPI.ClearListViewGroup(m_topListView);
            int param = 0;
            // enable group view
            ListViewAPI.SendMessage(m_topListView.Handle, 4253, 1, ref param);

            //Add groups to the ListView
            ListViewAPI.AddListViewGroup(m_topListView, "Audio/Video Inputs", (int)ListViewGroup.AudioVideoInput);
            ListViewAPI.AddListViewGroup(m_topListView, "Audio/Video Outputs", (int)ListViewGroup.AudioVideoOutput);
            ListViewAPI.AddListViewGroup(m_topListView, "Control Inputs", (int)ListViewGroup.ControlInput);
            ListViewAPI.AddListViewGroup(m_topListView, "Control Outputs", (int)ListViewGroup.ControlOutput);
            ListViewAPI.AddListViewGroup(m_topListView, "Proxy", (int)ListViewGroup.Proxy);
            ListViewAPI.AddListViewGroup(m_topListView, "Room Control", (int)ListViewGroup.RoomControl);
            ListViewAPI.AddListViewGroup(m_topListView, "Unknown", (int)ListViewGroup.Unknown);


            //This Foreach checks all the items in the topListView and assigns them to the proper group
            foreach (ListViewItem item in m_topListView.Items)
            {
                BindingInfo info = item.Tag as BindingInfo;
                if (info != null)
                {
                    Binding binding = info.Binding;

                    ListViewGroup group = ListViewGroup.Unknown;
                    // Provider bindings go to the output groups and consumer bindings to the input
                    // groups; Room and Protocol bindings share one group for both directions.
                    if (binding is ProviderBinding)
                    {
                        if ((binding.BindingType == BindingType.BidirectionalAudio) ||
                            (binding.BindingType == BindingType.BidirectionalVideo))
                        {
                            group = ListViewGroup.AudioVideoOutput;
                        }
                        else if (binding.BindingType == BindingType.Room)
                        {
                            group = ListViewGroup.RoomControl;
                        }
                        else if (binding.BindingType == BindingType.ControlStandard)
                        {
                            group = ListViewGroup.ControlOutput;
                        }
                        else if (binding.BindingType == BindingType.Protocol)
                        {
                            group = ListViewGroup.Proxy;
                        }
                    }
                    else if (binding is ConsumerBinding)
                    {
                        if ((binding.BindingType == BindingType.BidirectionalAudio) ||
                            (binding.BindingType == BindingType.BidirectionalVideo))
                        {
                            group = ListViewGroup.AudioVideoInput;
                        }
                        else if (binding.BindingType == BindingType.Room)
                        {
                            group = ListViewGroup.RoomControl;
                        }
                        else if (binding.BindingType == BindingType.ControlStandard)
                        {
                            group = ListViewGroup.ControlInput;
                        }
                        else if (binding.BindingType == BindingType.Protocol)
                        {
                            group = ListViewGroup.Proxy;
                        }
                    }

                    // Items with a binding type outside the four handled kinds go into "Unknown".
                    ListViewAPI.AddItemToGroup(m_topListView, item.Index, (int)group);

                }
            }


        }




        /// <summary>
        /// A selected consumer row loads the providers of its class (header "HDMI Output Devices"
        /// for class HDMI); a provider row loads the consumers. With no selected top row, the
        /// header is cleared, m_bindings is kept and RefreshTargetUI empties the bottom list.
        /// </summary>
        private void RefreshBottomList()
        {
            Cursor.Current = Cursors.WaitCursor;
            m_bottomHeader.Text = "";

            if (m_topListView.SelectedItems.Count == 1)
            {
                m_scenes = ConnectionHelper.GetAllScenes();
                // Every top row is created with a BindingInfo tag in RefreshTopList, so this cast
                // finds one.
                m_bindingInfo = m_topListView.SelectedItems[0].Tag as BindingInfo;

                if (m_bindingInfo.Binding is ConsumerBinding)
                {
                    m_bottomHeader.Text = string.Format("{0} Output Devices", m_bindingInfo.BindingClass);
                    m_bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(m_bindingInfo.BindingClass, m_showHidden).Cast<Binding>().ToList();
                }
                else if (m_bindingInfo.Binding is ProviderBinding)
                {
                    m_bottomHeader.Text = string.Format("{0} Input Devices", m_bindingInfo.BindingClass);
                    m_bindings =
                        C4System.Instance.BindingManager.GetConsumerBindingsByClass(m_bindingInfo.BindingClass, m_showHidden).Cast<Binding>().ToList();
                }
                // Partner bindings are cached so shared-use lookups for bottom rows can find them.
                UpdateLookupCache(m_bindings);
            }

            RefreshTargetUI();
        }

        /// <summary>
        /// Rebuilds the bottom rows from the filtered m_bindings for the selected top row's class.
        /// While building, it remembers the row to scroll to and the row to select again, from
        /// m_returnItemText and m_reselectText.
        /// </summary>
        private void RefreshTargetUI()
        {
            if (Cursor.Current != Cursors.WaitCursor)
            {
                Cursor.Current = Cursors.WaitCursor;
            }

            ListViewItem topItem = null;
            ListViewItem reselectedItem = null;

            m_bottomListView.BeginUpdate();
            var filteredBindings = ConnectionHelper.GetFilteredBindings(m_bindings, m_bindingFilterState, m_scenes);

            var newItems = new List<ListViewItem>();


            m_bottomListView.Items.Clear();
            // The image list is emptied together with the rows so the indexes SetItemText adds
            // line up from zero.
            m_bottomListView.SmallImageList.Images.Clear();

            if (m_topListView.SelectedItems.Count != 0)
            {
                foreach (Binding binding in filteredBindings)
                {
                    // Bindings on the selected device are left out unless loopback connections are
                    // allowed in config.
                    if (binding.DeviceID != m_selectedItem.ID || m_allowLoopback)
                    {
                        foreach (string bindingClass in binding.Classes)
                        {
                            if (bindingClass == m_bindingInfo?.BindingClass)
                            {
                                ListViewItem newItem = new ListViewItem();
                                BindingInfo info = new BindingInfo
                                {
                                    Binding = binding,
                                    BindingClass = bindingClass,
                                    BindingType = binding.BindingType
                                };

                                newItem.Tag = info;

                                SetItemText(newItem, false);

                                // The last row whose connection text matches becomes the scroll
                                // target.
                                if (newItem.SubItems[3].Text == m_returnItemText)
                                {
                                    topItem = newItem;
                                }

                                string newReselectText = $"{newItem.SubItems[0]}|{newItem.SubItems[3].Text}";
                                if (newReselectText == m_reselectText)
                                {
                                    reselectedItem = newItem;
                                }

                                newItems.Add(newItem);

                                // A binding listing the class more than once still gets only one
                                // row.
                                break;
                            }
                        }
                    }
                }
            }

            m_bottomListView.Items.AddRange(newItems.ToArray());

            m_bottomListView.EndUpdate();
            // The list is repainted before TopItem is set; a NullReferenceException from setting
            // it is caught, and the list keeps its current scroll position.
            Update();

            if (topItem != null)
            {
                try
                {
                    m_bottomListView.TopItem = topItem;
                }
                catch (NullReferenceException)
                { }
            }

            if (reselectedItem != null)
            {
                // Selects the row that matched the remembered key and scrolls it into view after
                // the rebuild.
                reselectedItem.Selected = true;
                m_bottomListView.EnsureVisible(reselectedItem.Index);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clearing the previous class and direction makes the first top-row selection after this
        /// always rebuild the bottom list. The cache is dropped because it belongs to the old
        /// selection.
        /// </summary>
        protected override void OnSelectedItem(SystemItem value)
        {
            prevBindingClass = "";
            prevBindingType = "";
            m_selectedItem = value;
            m_bindingLookupCache = null;

            if (m_selectedItem != null)
            {
                m_topHeader.Text = m_selectedItem.Name;
            }
            else
            {
                m_topHeader.Text = "No device selected.";
            }

            // The top list is rebuilt with no selection first, so RefreshBottomList then leaves
            // the bottom list empty.
            RefreshTopList(m_selectedItem);
            RefreshBottomList();
        }

        /// <summary>
        /// Draws a one-pixel border on all four sides, inside the panel's one-pixel Padding.
        /// </summary>
        private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Color borderColor = Quasario.Designer.Controls.Scheme.BorderColor;
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Widths 0,1,0,1 for left, top, right, bottom draw only the top and bottom lines of the
        /// splitter.
        /// </summary>
        private void OnPaintSplitter(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Color borderColor = Scheme.BorderColor;
            ControlPaint.DrawBorder(e.Graphics, m_splitter.ClientRectangle,
                borderColor, 0, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 0, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// When a proxy device changes, bottom rows on that device get the new name in their first
        /// column, and the bottom list is rebuilt.
        /// </summary>
        private void OnItemChanged(SystemItem item)
        {
            if (this.InvokeRequired)
            {
                ItemChangedEventHandler handler = new ItemChangedEventHandler(OnItemChanged);
                BeginInvoke(handler, new object[] { item });
                return;
            }

            if (item is ProxyDevice)
            {
                foreach (ListViewItem lvItem in m_bottomListView.Items)
                {
                    BindingInfo info = lvItem.Tag as BindingInfo;
                    if (info.Binding.Device != null && info.Binding.Device.ID == item.ID)
                    {
                        lvItem.SubItems[0].Text = item.Name;
                        RefreshBottomList();
                    }
                }
            }
        }

        /// <summary>
        /// Caches the new binding object and puts it into every matching row, so later text and
        /// drops use current data.
        /// </summary>
        private void OnBindingChanged(Binding binding)
        {
            if (this.InvokeRequired)
            {
                BindingChangedEventHandler handler = new BindingChangedEventHandler(OnBindingChanged);
                BeginInvoke(handler, new object[] { binding });
                return;
            }

            UpdateLookupCache(binding);

            foreach (ListViewItem lvItem in m_topListView.Items)
            {
                BindingInfo info = lvItem.Tag as BindingInfo;
                if (info != null && info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
                {
                    info.Binding = binding;
                }
                // Every top row is re-rendered, not only the matching ones, because another row's
                // "In use by" text can depend on this binding through the lookup cache.
                SetItemText(lvItem, true);
            }

            // For a matching bottom row, the scroll position and the row's key are saved before
            // the rebuild, so RefreshTargetUI can restore both.
            foreach (ListViewItem lvItem in m_bottomListView.Items)
            {
                BindingInfo info = lvItem.Tag as BindingInfo;
                if (info != null && info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
                {
                    info.Binding = binding;
                    SetItemText(lvItem, false);

                    m_returnItemText = m_bottomListView.TopItem.SubItems[3].Text;
                    m_reselectText = $"{lvItem.SubItems[0]}|{lvItem.SubItems[3].Text}";
                    RefreshBottomList();
                }
            }
        }

        /// <summary>
        /// Refreshes the cache first. It then rebuilds the top list when any updated binding
        /// belongs to the selected device, and the bottom list when an updated binding could be a
        /// partner of the last viewed class.
        /// </summary>
        void OnBindingsUpdated(Binding[] newBindings)
        {
            if (this.InvokeRequired)
            {
                BindingsUpdatedEventHandler handler = new BindingsUpdatedEventHandler(OnBindingsUpdated);
                BeginInvoke(handler, new object[] { newBindings });
                return;
            }

            UpdateLookupCache(newBindings);

            if (m_selectedItem != null &&
                newBindings.Any(newBinding => newBinding.DeviceID == m_selectedItem.DeviceID)
                )
            {
                RefreshTopList(m_selectedItem);
            }

            if (m_bottomListView.Items.Count > 0)
            {
                foreach (Binding newBinding in newBindings)
                {
                    // A partner has the same class and the opposite direction. With HDMI/Input
                    // last viewed, an updated HDMI provider ("Output") triggers one rebuild, and
                    // the loop stops there.
                    if (newBinding.Classes.Contains(prevBindingClass) && !GetBindingIO(newBinding).Equals(prevBindingType))
                    {
                        RefreshBottomList();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Moving between two rows with the same class and direction, such as two HDMI inputs,
        /// keeps the bottom list as it is. The previous values are saved only after a rebuild.
        /// </summary>
        private void OnTopSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_topListView.SelectedItems.Count > 0)
            {
                var bindingInfo = m_topListView.SelectedItems[0].Tag as BindingInfo;
                string bindingIO = GetBindingIO(bindingInfo.Binding);

                if (bindingInfo.BindingClass != prevBindingClass || bindingIO != prevBindingType)
                {
                    RefreshBottomList();
                    prevBindingClass = bindingInfo.BindingClass;
                    prevBindingType = bindingIO;
                }
            }
        }

        /// <summary>
        /// Any binding that is not a ConsumerBinding counts as "Output", providers included.
        /// </summary>
        private string GetBindingIO(Binding binding)
        {
            return binding is ConsumerBinding ? "Input" : "Output";
        }

        /// <summary>
        /// The row's BindingInfo object is the drag payload. Copy is the only effect offered, which
        /// is the effect OnDragOverBottom grants.
        /// </summary>
        private void OnDragTopItem(object sender, ItemDragEventArgs e)
        {
            ListViewItem item = e.Item as ListViewItem;
            if (item == null) return;

            DoDragDrop(item.Tag, DragDropEffects.Copy);
        }

        /// <summary>
        /// The target is the bottom row selected by OnDragOverBottom during the drag, not a row
        /// found at the drop point. The drop ends auto-scroll, asks before overwriting a shared
        /// connection on either side, and then binds.
        /// </summary>
        private void OnDropBottom(object sender, DragEventArgs e)
        {
            m_scrollTimer.Enabled = false;
            var data = e.Data.GetData(typeof(Connections.BaseConnectionsControl.BindingInfo));
            var sourceInfo = data as Connections.BaseConnectionsControl.BindingInfo;
            Connections.BaseConnectionsControl.BindingInfo destInfo = null;
            if (m_bottomListView.SelectedItems.Count > 0)
            {
                destInfo = m_bottomListView.SelectedItems[0].Tag as Connections.BaseConnectionsControl.BindingInfo;
            }

            if (sourceInfo != null && destInfo != null)
            {
                if (!string.IsNullOrWhiteSpace(sourceInfo.SharedUse) && UserWantsCancel(sourceInfo))
                {
                    return;
                }

                if (!string.IsNullOrWhiteSpace(destInfo.SharedUse) && UserWantsCancel(destInfo))
                {
                    return;
                }

                Binding sourceBinding = sourceInfo.Binding;
                Binding destBinding = destInfo.Binding;

                // Bind always receives the provider's IDs first and the consumer's second,
                // whichever side was dragged. The single-connection check applies to the provider,
                // whether it is the target here or the dragged source below.
                if (sourceBinding is ConsumerBinding)
                {
                    if (destBinding.Bound && !destBinding.OneToMany)
                    {
                        string text = string.Format("Only one device can be connected to the {0} {1} connection.",
                            destBinding.Device.Name, destBinding.Name);
                        MessageBox.Show(this, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    C4System.Instance.BindingManager.Bind(destBinding.DeviceID, destBinding.ID,
                        sourceBinding.DeviceID, sourceBinding.ID, sourceInfo.BindingClass);

                }
                else if (sourceBinding is ProviderBinding)
                {
                    if (sourceBinding.Bound && !sourceBinding.OneToMany)
                    {
                        string text = string.Format("Only one device can be connected to the {0} {1} connection.",
                            sourceBinding.Device.Name, sourceBinding.Name);
                        MessageBox.Show(this, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    C4System.Instance.BindingManager.Bind(sourceBinding.DeviceID, sourceBinding.ID,
                        destBinding.DeviceID, destBinding.ID, sourceInfo.BindingClass);
                }
            }
        }

        /// <summary>
        /// Focuses the list and selects the row under the cursor, because OnDropBottom uses that
        /// selection. Copy is granted only when the target binding lists the dragged class, so
        /// dropping an HDMI row on an IR-only row is refused.
        /// </summary>
        private void OnDragOverBottom(object sender, DragEventArgs e)
        {
            Point p = m_bottomListView.PointToClient(new Point(e.X, e.Y));
            m_bottomListView.Focus();

            e.Effect = DragDropEffects.None;
            var sourceInfo = e.Data.GetData(typeof(Connections.BaseConnectionsControl.BindingInfo)) as Connections.BaseConnectionsControl.BindingInfo;

            if (sourceInfo != null)
            {
                ListViewItem item = m_bottomListView.GetItemAt(p.X, p.Y);
                if (item != null)
                {
                    item.Selected = true;

                    BindingInfo destInfo = item.Tag as BindingInfo;
                    if (destInfo != null)
                    {
                        foreach (string bindClass in destInfo.Binding.Classes)
                        {
                            if (bindClass == sourceInfo.BindingClass)
                            {
                                e.Effect = DragDropEffects.Copy;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Auto-scroll runs only while a drag is inside the bottom list; OnDropBottom and
        /// OnDragLeave stop it.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            m_scrollTimer.Enabled = true;
        }

        private void OnDragLeave(object sender, EventArgs e)
        {
            m_scrollTimer.Enabled = false;
        }

        /// <summary>
        /// Works only when the cursor is over a row. Within two row heights of the top the previous
        /// row is scrolled into view, and within one row height of the bottom the next one is; with
        /// 17-pixel rows that means y below 34, or y above the list height minus 17. The row under
        /// the cursor is deselected so the next drag-over selects afresh.
        /// </summary>
        private void OnScrollTimer(object sender, EventArgs e)
        {
            Point p = m_bottomListView.PointToClient(Cursor.Position);
            ListViewItem item = m_bottomListView.GetItemAt(p.X, p.Y);
            if (item != null)
            {
                Rectangle rc = item.GetBounds(ItemBoundsPortion.Entire);
                if (p.Y < rc.Height * 2)
                {
                    if (item.Index > 0)
                    {
                        item.Selected = false;
                        m_bottomListView.Items[item.Index - 1].EnsureVisible();
                    }
                }
                else if (p.Y > m_bottomListView.Size.Height - rc.Height &&
                    m_bottomListView.Items.Count > item.Index + 1)
                {
                    item.Selected = false;
                    m_bottomListView.Items[item.Index + 1].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Acts on whichever list has focus; OnMouseUp focuses the clicked list, so the context
        /// menu's Disconnect reaches the right one.
        /// </summary>
        private void DisconnectSelectedItem()
        {
            ListView listView = null;
            if (m_topListView.Focused)
            {
                listView = m_topListView;
            }
            else if (m_bottomListView.Focused)
            {
                listView = m_bottomListView;
            }

            if (listView != null && listView.SelectedItems.Count > 0)
            {
                var info = listView.SelectedItems[0].Tag as Connections.BaseConnectionsControl.BindingInfo;
                if (info != null)
                {
                    ConsumerBinding consumer = info.Binding as ConsumerBinding;
                    ProviderBinding provider = info.Binding as ProviderBinding;

                    // A NullReferenceException while building the prompt ends the disconnect
                    // without a message; a partner without a device shows an empty name.
                    try
                    {
                        if (consumer != null)
                        {
                            if (consumer.Provider != null)
                            {
                                // One confirmation is shown per bound class of the provider that
                                // equals this row's class; UnBind is called with the consumer's
                                // IDs.
                                foreach (string s in consumer.Provider.BoundClasses)
                                {
                                    if (s == info.BindingClass)
                                    {
                                        if (DialogResult.Yes == MessageBox.Show(this,
                                            string.Format("Are you sure you want to disconnect {0} from {1}?",
                                            consumer.Device.Name, (consumer.Provider.Device != null ? consumer.Provider.Device.Name : "")),
                                            Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                        {
                                            C4System.Instance.BindingManager.UnBind(consumer.DeviceID, consumer.ID,
                                                info.BindingClass);
                                        }
                                    }
                                }
                            }
                        }
                        else if (provider != null)
                        {
                            if (provider.Consumers != null)
                            {
                                // Each consumer bound in this class gets its own confirmation, and
                                // each confirmed one is unbound separately by the consumer's IDs.
                                foreach (BoundBinding binding in provider.Consumers)
                                {
                                    foreach (string s in binding.BoundClasses)
                                    {
                                        if (s == info.BindingClass)
                                        {
                                            if (DialogResult.Yes == MessageBox.Show(this,
                                                string.Format("Are you sure you want to disconnect {0} from {1}?",
                                                provider.Device.Name, (binding.Device != null ? binding.Device.Name : "")),
                                                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                            {
                                                C4System.Instance.BindingManager.UnBind(binding.DeviceID, binding.ID,
                                                    info.BindingClass);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (NullReferenceException)
                    { }
                }
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Delete on either list disconnects the selected row, the same as the menu item.
            if ((e.KeyCode == Keys.Delete) && (sender is ListView))
            {
                DisconnectSelectedItem();
            }
        }

        private void OnClickDisconnect(object sender, EventArgs e)
        {
            DisconnectSelectedItem();
        }

        private void OnClickHdmi(object sender, EventArgs e)
        {
            // "HDMI" clears ARC on the binding and "HDMI/ARC" below enables it; both go through
            // ToggleArcEnabled.
            ToggleArcEnabled(sender, BindingAttribFlags.Arc_NotEnabled);
        }

        private void OnClickHdmiArc(object sender, EventArgs e)
        {
            ToggleArcEnabled(sender, BindingAttribFlags.Arc_Enabled);
        }

        /// <summary>
        /// The menu item's Tag holds the row that was right-clicked, set in OnMouseUp. The flag is
        /// sent to BindingManager and the row icon is changed at once to match the new state.
        /// </summary>
        private void ToggleArcEnabled(object sender, BindingAttribFlags flags)
        {
            ListViewItem item = (sender as MenuItem).Tag as ListViewItem;
            var info = item.Tag as Connections.BaseConnectionsControl.BindingInfo;

            C4System.Instance.BindingManager.SetBindingFlag(info.Binding.DeviceID, info.Binding.ID, flags);

            if (flags == BindingAttribFlags.Arc_Enabled)
            {
                item.ImageIndex = m_connectionImages.GetIndexByType("HDMI/ARC", info.BindingType);
            }
            else
            {
                item.ImageIndex = m_connectionImages.GetIndexByType(info.BindingClass, info.BindingType);
            }
        }

        /// <summary>
        /// Focus is moved here so Delete and Disconnect act on this list. Each right-click resets
        /// the menu: Disconnect is enabled only when the row has a partner, and the HDMI items
        /// appear only for HDMI-class rows with the feature enabled. The menu opens even over empty
        /// space, with Disconnect disabled.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            var target = sender as ListView;
            if (target != null)
            {
                target.Focus();
                if (e.Button == MouseButtons.Right)
                {
                    m_disconnectItem.Enabled = false;
                    m_hdmi.Visible = false;
                    m_hdmiArc.Visible = false;

                    ListViewItem item = target.GetItemAt(e.X, e.Y);
                    if (item != null)
                    {
                        item.Selected = true;
                        var info = item.Tag as Connections.BaseConnectionsControl.BindingInfo;
                        if (info != null)
                        {
                            ConsumerBinding consumerBinding = info.Binding as ConsumerBinding;
                            ProviderBinding providerBinding = info.Binding as ProviderBinding;

                            if (consumerBinding != null)
                            {
                                m_disconnectItem.Enabled = (consumerBinding.Provider != null);
                            }
                            else if (providerBinding != null)
                            {
                                m_disconnectItem.Enabled = (providerBinding.Consumers != null);
                            }

                            if (HDMIPathingEnabled && (info.BindingClass == "HDMI"
                                || info.BindingClass == "HDMI/ARC" || info.BindingClass == "HDMI/EARC"))
                            {
                                m_hdmi.Visible = true;
                                m_hdmi.Tag = item;

                                m_hdmiArc.Visible = true;
                                m_hdmiArc.Tag = item;
                            }
                        }
                    }

                    m_contextMenu.Show(target, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Returns true only when the user answers No; Yes lets the drop go ahead and overwrite the
        /// shared connection.
        /// </summary>
        private bool UserWantsCancel(Connections.BaseConnectionsControl.BindingInfo info)
        {
            string text = "This connection is used by " + info.SharedUse +
                    ".  Do want to overwrite?";


            var result = MessageBox.Show(this, text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return result == DialogResult.No;
        }

        /// <summary>
        /// Starting at -1 means the first click on any column counts as a new column and sorts
        /// ascending.
        /// </summary>
        private int m_topSortColumn = -1;
        private int m_bottomSortColumn = -1;
        /// <summary>
        /// Rows are removed and added again so the new comparer orders them.
        /// </summary>
        private void OnColumnClickTopList(object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ListViewAPI.SetRedraw(m_topListView, false);

            //copy item collection so we can rebuild it with the sort
            ListViewItem[] items = new ListViewItem[m_topListView.Items.Count];
            m_topListView.Items.CopyTo(items, 0);

            m_topListView.Items.Clear();
            if (e.Column != m_topSortColumn)
            {
                // Set the sort column to the new column.
                m_topSortColumn = e.Column;

                // Set the sort order to ascending by default.
                m_topListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (m_topListView.Sorting == SortOrder.Ascending)
                {
                    m_topListView.Sorting = SortOrder.Descending;
                }
                else
                {
                    m_topListView.Sorting = SortOrder.Ascending;
                }
            }

            m_topListView.ListViewItemSorter = new ListViewItemComparer(e.Column, m_topListView.Sorting);

            m_topListView.Items.AddRange(items);

            // Group membership is tied to item indexes, which change with the new order, so the
            // groups are assigned again.
            RegroupItems();

            ListViewAPI.SetRedraw(m_topListView, true);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// The bottom list has no groups, so setting the comparer is enough and the rows are sorted
        /// in place.
        /// </summary>
        private void OnColumnClickBottomList(object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (e.Column != m_bottomSortColumn)
            {
                // Set the sort column to the new column.
                m_bottomSortColumn = e.Column;
                // Set the sort order to ascending by default.
                m_bottomListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (m_bottomListView.Sorting == SortOrder.Ascending)
                    m_bottomListView.Sorting = SortOrder.Descending;
                else
                    m_bottomListView.Sorting = SortOrder.Ascending;
            }
            //Set the ListViewItemSorter property to a new ListViewItemComparer
            //object. Setting this property immediately sorts the 
            //ListView using the ListViewItemComparer object.
            m_bottomListView.ListViewItemSorter = new ListViewItemComparer(e.Column, m_bottomListView.Sorting);

            Cursor.Current = Cursors.Default;
        }



        #endregion

    }
}
