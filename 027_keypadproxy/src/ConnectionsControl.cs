/*
 * Shows the bindings of the selected system item in a grouped, sortable list and, when one row is
 * selected, a connection target control below it. OnSelectedItem stores the item and rebuilds the
 * top list, then the bottom one; binding-changed events from the system instance redraw matching
 * rows, and track-mode events from the driver rebuild the whole list. Each row's Tag holds a
 * BindingInfo for one binding class, and text, grouping, dragging and disconnecting all read it.
 * Group names and the mapping of some control bindings to buttons come from the driver. The
 * constructor subscribes to two events, and Dispose removes both subscriptions.
 */
using Quasario.Client;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Binding = Quasario.Client.Binding;

namespace keypad_proxy
{
    public class ConnectionsControl : BaseConnectionsControl
    {
        /// <summary>
        /// List-view message that switches group view on; RegroupItems sends it with a wParam of 1
        /// before adding groups.
        /// </summary>
        private const int LVM_ENABLEGROUPVIEW = 0x109D;

        private Driver m_driver;

        private Quasario.Designer.Connections.DestConnectionsControl m_keypadControl;
        /// <summary>
        /// These two fields record the class and the Input/Output direction of the last selection
        /// that refreshed the bottom list, so picking another row with the same pair skips the
        /// refresh.
        /// </summary>
        private string prevBindingClass;
        private string prevBindingType;
        /// <summary>
        /// Null means no device is selected; RefreshTopList then leaves the list empty and keeps
        /// the no-connections label hidden.
        /// </summary>
        private SystemItem selectedItem;
        private ConnectionImages m_connectionImages = new ConnectionImages();
        private IContainer components;

        private GradientPanel m_bottomHeader;
        private ContextMenu m_contextMenu;
        private MenuItem m_disconnectItem;
        private GradientPanel m_headerPanel;
        private Label m_noConnectionsLabel;
        private SplitContainer splitContainerMain;
        private GradientPanel m_topHeader;
        private ListViewEx m_topListView;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderConnection;
        private ColumnHeader columnHeaderIO;
        private ColumnHeader columnHeaderConnectedTo;
        /// <summary>
        /// -1 means no column has been sorted yet, so the first click on any column sorts
        /// ascending.
        /// </summary>
        private int m_topSortColumn = -1;

        /// <summary>
        /// Button1..Button5 take ids 1 to 5, the same ids RegroupItems gives the groups for the
        /// driver's first five buttons; ControlInput, ControlOutput and Unknown follow as 6, 7 and
        /// 8.
        /// </summary>
        private enum ListViewGroup
        {
            Button1 = 1, Button2, Button3, Button4, Button5,
            ControlInput, ControlOutput,
            Unknown
        }


        /// <summary>
        /// Both events subscribed here are unsubscribed in Dispose; the top header shows the driver
        /// name until a device is selected.
        /// </summary>
        public ConnectionsControl(Driver driver)
        {
            InitializeComponent();

            prevBindingType = "";
            prevBindingClass = "";
            m_topListView.SmallImageList = m_connectionImages.ImageList;

            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);

            // listen for any binding changed events
            C4System.Instance.BindingChanged += OnBindingChanged;

            // Listen for Track Mode Changed events
            driver.TrackModeEvent += OnTrackModeChanged;

            m_driver = driver;
            m_keypadControl = new DestConnectionsControl();


            m_topHeader.Text = m_driver.Name;

        }

        private void OnTrackModeChanged()
        {
            RefreshTopList();
        }

        /// <summary>
        /// Fills a row's columns from its BindingInfo tag; rows without one are left unchanged. A
        /// consumer shows "Device-&gt;Provider" for a provider bound with the row's class. A
        /// provider lists every consumer bound with that class, joined by commas: consumers A/X and
        /// B/Y give "A-&gt;X, B-&gt;Y". A missing device leaves the part before the arrow empty.
        /// </summary>
        private void SetItemText(ListViewItem item)
        {
            BindingInfo info = item.Tag as BindingInfo;
            if (info != null)
            {
                ConsumerBinding cBinding = info.Binding as ConsumerBinding;
                ProviderBinding pBinding = info.Binding as ProviderBinding;

                string name = info.Binding.Name;
                string type;
                string connection;
                string IO;
                string connectedTo;

                BindingType bt = info.Binding.BindingType;
                type = bt.ToString();

                connection = info.BindingClass;
                // Any binding that is not a ConsumerBinding is labelled Output.
                IO = cBinding != null ? "Input" : "Output";
                connectedTo = "";

                if (cBinding != null)
                {
                    if (cBinding.Provider != null)
                    {
                        foreach (string bClass in cBinding.Provider.BoundClasses)
                        {
                            if (bClass == info.BindingClass)
                            {
                                string deviceName = cBinding.Provider.Device != null
                                                        ? cBinding.Provider.Device.Name
                                                        : "";
                                connectedTo = string.Format("{0}->{1}", deviceName, cBinding.Provider.Name);
                            }
                        }
                    }
                }
                else if (pBinding != null)
                {
                    if (pBinding.Consumers != null)
                    {
                        foreach (BoundBinding binder in pBinding.Consumers)
                        {
                            foreach (string bClass in binder.BoundClasses)
                            {
                                if (bClass == info.BindingClass)
                                {
                                    string deviceName = binder.Device != null ? binder.Device.Name : "";
                                    connectedTo += string.Format("{0}{1}->{2}",
                                                                 (connectedTo.Length > 0 ? ", " : ""),
                                                                 deviceName, binder.Name);
                                }
                            }
                        }
                    }
                }

                // Clearing first lets this run again on an existing row, as OnBindingChanged does,
                // without adding a second set of columns.
                item.SubItems.Clear();

                item.Text = name;
                item.SubItems.AddRange(new string[] { type, connection, IO, connectedTo });
                // The icon is chosen from the binding class and binding type together.
                item.ImageIndex = m_connectionImages.GetIndexByType(info.BindingClass, info.BindingType);
            }
        }

        /// <summary>
        /// Rebuilds the list with one row per binding and class pair, so a binding with two classes
        /// gives two rows. Update paints pending changes before the wait cursor shows, and redraw
        /// is off while rows are added.
        /// </summary>
        private void RefreshTopList()
        {
            Update();
            Cursor.Current = Cursors.WaitCursor;
            ListViewAPI.SetRedraw(m_topListView, false);

            m_topListView.Items.Clear();
            ListViewItem item;
            BindingInfo info;

            if (selectedItem != null)
            {
                foreach (Binding binding in C4System.Instance.BindingManager.GetVisibleDeviceBindings(selectedItem))
                {
                    foreach (string BindingClass in binding.Classes)
                    {
                        // make a new binding info for the current binding class
                        info = new BindingInfo();
                        info.Binding = binding;
                        info.BindingClass = BindingClass;
                        info.BindingType = binding.BindingType;

                        // make a list view item for the new binding
                        item = new ListViewItem();
                        item.Tag = info;
                        SetItemText(item);

                        m_topListView.Items.Add(item);
                    }
                }
                // Groups are built only when a device is selected, since there are no rows
                // otherwise.
                RegroupItems();
            }

            // The label shows only when a device is selected but has no bindings.
            m_noConnectionsLabel.Visible = selectedItem != null && m_topListView.Items.Count == 0;

            ListViewAPI.SetRedraw(m_topListView, true);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Creates groups 1 to 5 named after the driver's buttons 0 to 4, skipping any button the
        /// driver returns as null, then the input, output and unknown groups, and assigns each row
        /// to one of them.
        /// </summary>
        private void RegroupItems()
        {

            ListViewAPI.ClearListViewGroup(m_topListView);
            int DefaultGroupID = 0;
            // The default group id is passed by reference as the message's lParam.
            ListViewAPI.SendMessage(m_topListView.Handle, LVM_ENABLEGROUPVIEW, 1, ref DefaultGroupID);

            for (int i = 1; i <= 5; i++)
            {
                ButtonInfo bInfo = m_driver.GetButtonInfo(i - 1);
                if (bInfo != null)
                {
                    ListViewAPI.AddListViewGroup(m_topListView, bInfo.Name, i);
                }
            }

            ListViewAPI.AddListViewGroup(m_topListView, "Control Inputs", (int)ListViewGroup.ControlInput);
            ListViewAPI.AddListViewGroup(m_topListView, "Control Outputs", (int)ListViewGroup.ControlOutput);
            ListViewAPI.AddListViewGroup(m_topListView, "Unknown", (int)ListViewGroup.Unknown);

            foreach (ListViewItem item in m_topListView.Items)
            {
                BindingInfo info = item.Tag as BindingInfo;

                if (info != null)
                {
                    Binding binding = info.Binding;

                    int group = (int)ListViewGroup.Unknown;

                    if (binding.BindingType == BindingType.Control)
                    {
                        // In TRACK_PREV mode, control bindings 300 and up map three per button:
                        // IDs 300 to 302 go to group 1, 303 to 305 to group 2, 312 to 314 to group
                        // 5.
                        if (binding.ID >= 300 && binding.ID < 400 && m_driver.UpDownBehave == UpDownBehavior.TRACK_PREV)
                            group = ((binding.ID - 300) / 3) + 1;
                        else if (binding is ProviderBinding)
                            group = (int)ListViewGroup.ControlOutput;
                        else if (binding is ConsumerBinding)
                            group = (int)ListViewGroup.ControlInput;
                    }

                    // Every item is assigned explicitly, including those left in Unknown, so that
                    // each one appears in a group.
                    ListViewAPI.AddItemToGroup(this.m_topListView, item.Index, group);

                }
            }
        }

        /// <summary>
        /// Acts only when exactly one row is selected. It replaces all of the lower panel's
        /// controls, including the bottom header, with the target control and tells it the row's
        /// class and whether the row is an input.
        /// </summary>
        private void RefreshBottomList()
        {
            Update();
            Cursor.Current = Cursors.WaitCursor;

            if (m_topListView.SelectedItems.Count == 1)
            {
                BindingInfo info = m_topListView.SelectedItems[0].Tag as BindingInfo;

                this.splitContainerMain.Panel2.Controls.Clear();
                this.m_keypadControl.Dock = DockStyle.Fill;
                this.splitContainerMain.Panel2.Controls.Add(m_keypadControl);

                bool targetIsInput = info.Binding is ConsumerBinding;
                m_keypadControl.RefreshBottomList(info.BindingClass, targetIsInput);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The target control receives the item with loopback turned off before both lists are
        /// refreshed.
        /// </summary>
        protected override void OnSelectedItem(SystemItem item)
        {
            selectedItem = item;
            m_keypadControl.SelectedItem = item;
            m_keypadControl.AllowLoopback = false;
            if (item != null)
            {
                m_topHeader.Text = item.Name;
            }
            else
            {
                m_topHeader.Text = "No device selected.";
            }

            RefreshTopList();
            RefreshBottomList();
        }

        /// <summary>
        /// The event may be raised off the UI thread, so the handler reposts itself with
        /// BeginInvoke and returns at once. On the UI thread every row with the same device ID and
        /// binding ID, one per class, gets the new binding and redrawn text; groups are not
        /// recalculated.
        /// </summary>
        private void OnBindingChanged(Binding binding)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BindingChangedEventHandler(OnBindingChanged), new object[] { binding });
            }
            else
            {
                foreach (ListViewItem item in m_topListView.Items)
                {
                    BindingInfo info = item.Tag as BindingInfo;
                    if (info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
                    {
                        info.Binding = binding;
                        SetItemText(item);
                    }
                }
            }
        }

        private void OnTopSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_topListView.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so the first selected item is the only one.
                BindingInfo info = m_topListView.SelectedItems[0].Tag as BindingInfo;
                string IO = info.Binding is ConsumerBinding ? "Input" : "Output";

                // The previous pair is recorded after the refresh, so it reflects the bottom list
                // now shown.
                if ((info.BindingClass != prevBindingClass || IO != prevBindingType))
                {
                    RefreshBottomList();
                    prevBindingClass = info.BindingClass;
                    prevBindingType = IO;
                }
            }
        }

        #region drag and drop
        private void OnDragTopItem(object sender, ItemDragEventArgs e)
        {
            // The dragged data is the row's BindingInfo, offered as a copy.
            ListViewItem item = e.Item as ListViewItem;

            DoDragDrop(item.Tag, DragDropEffects.Copy);
        }
        #endregion

        /// <summary>
        /// Works only when the top list has focus; OnMouseUp gives it focus so the context menu
        /// path passes this check. Each matching binding class gets its own confirmation, and only
        /// a Yes answer unbinds that link.
        /// </summary>
        private void DisconnectSelectedItem()
        {
            ListView listView = null;

            if (m_topListView.Focused)
            {
                listView = m_topListView;
            }
            
            if (listView != null && listView.SelectedItems.Count > 0)
            {
                BindingInfo info = listView.SelectedItems[0].Tag as BindingInfo;
                if (info != null)
                {
                    ConsumerBinding cBinding = info.Binding as ConsumerBinding;

                    // For an input, the link removed is the consumer's own device and binding ID
                    // under the row's class.
                    if (cBinding != null && cBinding.Provider != null)
                    {
                        string message;
                        foreach (string bClass in cBinding.Provider.BoundClasses)
                        {
                            if (bClass == info.BindingClass)
                            {
                                message = string.Format("Are you sure you want to disconnect {0} from {1}?",
                                                        cBinding.Device.Name,
                                                        cBinding.Provider.Device != null ? cBinding.Provider.Device.Name : "");

                                if (DialogResult.Yes == MessageBox.Show(this, message,
                                                                        Application.ProductName,
                                                                        MessageBoxButtons.YesNo,
                                                                        MessageBoxIcon.Warning))
                                {
                                    C4System.Instance.BindingManager.UnBind(cBinding.DeviceID, cBinding.ID,
                                                                            info.BindingClass);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For an output, each bound consumer is asked about separately and is
                        // unbound by the consumer's device and binding ID.
                        ProviderBinding pBinding = info.Binding as ProviderBinding;
                        if (pBinding != null && pBinding.Consumers != null)
                        {
                            string message;
                            foreach (BoundBinding binder in pBinding.Consumers)
                            {
                                foreach (string bClass in binder.BoundClasses)
                                {
                                    if (bClass == info.BindingClass)
                                    {
                                        message = string.Format("Are you sure you want to disconnect {0} from {1}?",
                                                                pBinding.Device.Name,
                                                                binder.Device != null ? binder.Device.Name : "");

                                        if (DialogResult.Yes == MessageBox.Show(this, message,
                                                                                Application.ProductName,
                                                                                MessageBoxButtons.YesNo,
                                                                                MessageBoxIcon.Warning))
                                        {
                                            C4System.Instance.BindingManager.UnBind(binder.DeviceID, binder.ID,
                                                                                    info.BindingClass);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Delete disconnects the selected row the same way as the menu item.
            if (e.KeyCode == Keys.Delete && sender is ListView)
            {
                DisconnectSelectedItem();
            }
        }

        private void OnClickDisconnect(object sender, EventArgs e)
        {
            DisconnectSelectedItem();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            ListView listView = sender as ListView;

            if (listView != null)
            {
                // Focus comes first so that DisconnectSelectedItem accepts this list.
                listView.Focus();
                if (e.Button == MouseButtons.Right)
                {
                    // Disconnect starts disabled and is enabled only when the right-clicked row is
                    // an input with a provider or an output with a consumer collection; the menu
                    // opens even over empty space.
                    m_disconnectItem.Enabled = false;
                    ListViewItem item = listView.GetItemAt(e.X, e.Y);
                    if (item != null)
                    {
                        // Right-clicking selects the row under the cursor, so the menu acts on
                        // that row.
                        item.Selected = true;
                        BindingInfo info = item.Tag as BindingInfo;
                        if (info != null)
                        {
                            ConsumerBinding cBinding = info.Binding as ConsumerBinding;
                            if (cBinding != null)
                            {
                                m_disconnectItem.Enabled = cBinding.Provider != null;
                            }
                            else
                            {
                                ProviderBinding pBinding = info.Binding as ProviderBinding;
                                if (pBinding != null)
                                {
                                    m_disconnectItem.Enabled = pBinding.Consumers != null;
                                }
                            }
                        }
                    }
                    m_contextMenu.Show(listView, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Items are taken out and put back so the new comparer sorts them. Clicking a new column
        /// sorts it ascending; clicking the same column again flips the order, for example
        /// ascending, then descending, then ascending.
        /// </summary>
        private void OnColumnClickTopList(object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ListViewAPI.SetRedraw(m_topListView, false);

            // Get all the current entries and remove this sub items
            ListViewItem[] currItems = new ListViewItem[m_topListView.Items.Count];
            m_topListView.Items.CopyTo(currItems, 0);
            m_topListView.Items.Clear();

            // if this is the same column as we sorted before
            // then we just revert our sorting
            if (e.Column != m_topSortColumn)
            {
                m_topSortColumn = e.Column;
                m_topListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (m_topListView.Sorting == SortOrder.Ascending)
                    m_topListView.Sorting = SortOrder.Descending;
                else
                    m_topListView.Sorting = SortOrder.Ascending;
            }


            // Resort the items using out custom comparer class
            m_topListView.ListViewItemSorter = new ListViewItemComparer(e.Column, m_topListView.Sorting);

            // Add the updated list to our tracklist
            m_topListView.Items.AddRange(currItems);

            // Sorting changes row positions, and groups are assigned by index, so they are
            // reassigned.
            RegroupItems();
            ListViewAPI.SetRedraw(m_topListView, true);
            Cursor.Current = Cursors.Default;
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing both handlers stops the system instance and the driver from calling
                // into a disposed control.
                C4System.Instance.BindingChanged -= OnBindingChanged;
                m_driver.TrackModeEvent -= OnTrackModeChanged;

                // The target control is disposed here directly, since it is only placed in the
                // lower panel once a row is selected.
                if (m_keypadControl != null)
                    m_keypadControl.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Until RefreshBottomList runs, the lower panel holds only the bottom header.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainerMain = new System.Windows.Forms.SplitContainer();
            m_noConnectionsLabel = new System.Windows.Forms.Label();
            m_topListView = new Quasario.Designer.Controls.ListViewEx();
            columnHeaderName = new System.Windows.Forms.ColumnHeader();
            columnHeaderType = new System.Windows.Forms.ColumnHeader();
            columnHeaderConnection = new System.Windows.Forms.ColumnHeader();
            columnHeaderIO = new System.Windows.Forms.ColumnHeader();
            columnHeaderConnectedTo = new System.Windows.Forms.ColumnHeader();
            m_topHeader = new Quasario.Designer.Controls.GradientPanel();
            m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
            m_bottomHeader = new Quasario.Designer.Controls.GradientPanel();
            m_contextMenu = new System.Windows.Forms.ContextMenu();
            m_disconnectItem = new System.Windows.Forms.MenuItem();
            splitContainerMain.Panel1.SuspendLayout();
            splitContainerMain.Panel2.SuspendLayout();
            splitContainerMain.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainerMain
            // 
            splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerMain.Location = new System.Drawing.Point(0, 0);
            splitContainerMain.Name = "splitContainerMain";
            splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            splitContainerMain.Panel1.Controls.Add(m_noConnectionsLabel);
            splitContainerMain.Panel1.Controls.Add(m_topListView);
            splitContainerMain.Panel1.Controls.Add(m_topHeader);
            splitContainerMain.Panel1.Controls.Add(m_headerPanel);
            // 
            // splitContainerMain.Panel2
            // 
            splitContainerMain.Panel2.Controls.Add(m_bottomHeader);
            splitContainerMain.Size = new System.Drawing.Size(769, 600);
            splitContainerMain.SplitterDistance = 365;
            splitContainerMain.TabIndex = 0;
            // 
            // m_noConnectionsLabel
            // 
            m_noConnectionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            m_noConnectionsLabel.BackColor = System.Drawing.Color.White;
            m_noConnectionsLabel.Location = new System.Drawing.Point(4, 71);
            m_noConnectionsLabel.Name = "m_noConnectionsLabel";
            m_noConnectionsLabel.Size = new System.Drawing.Size(765, 24);
            m_noConnectionsLabel.TabIndex = 15;
            m_noConnectionsLabel.Text = "There are no connections for the selected item";
            m_noConnectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_topListView
            // 
            m_topListView.AlternateRows = false;
            m_topListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_topListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeaderName, columnHeaderType, columnHeaderConnection, columnHeaderIO, columnHeaderConnectedTo });
            m_topListView.CustomHighlight = false;
            m_topListView.Dock = System.Windows.Forms.DockStyle.Fill;
            m_topListView.FullRowSelect = true;
            m_topListView.HideSelection = false;
            m_topListView.HighlightColor = System.Drawing.SystemColors.Highlight;
            m_topListView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            m_topListView.Location = new System.Drawing.Point(0, 46);
            m_topListView.MultiSelect = false;
            m_topListView.Name = "m_topListView";
            m_topListView.Size = new System.Drawing.Size(769, 319);
            m_topListView.TabIndex = 7;
            m_topListView.UseCompatibleStateImageBehavior = false;
            m_topListView.View = System.Windows.Forms.View.Details;
            m_topListView.SelectedIndexChanged += OnTopSelectedIndexChanged;
            m_topListView.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMouseUp);
            m_topListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(OnColumnClickTopList);
            m_topListView.KeyDown += OnKeyDown;
            m_topListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(OnDragTopItem);
            // 
            // columnHeaderName
            // 
            columnHeaderName.Text = "Name";
            columnHeaderName.Width = 154;
            // 
            // columnHeaderType
            // 
            columnHeaderType.Text = "Type";
            columnHeaderType.Width = 97;
            // 
            // columnHeaderConnection
            // 
            columnHeaderConnection.Text = "Connection";
            columnHeaderConnection.Width = 134;
            // 
            // columnHeaderIO
            // 
            columnHeaderIO.Text = "Input/Output";
            columnHeaderIO.Width = 84;
            // 
            // columnHeaderConnectedTo
            // 
            columnHeaderConnectedTo.Text = "Connected To";
            columnHeaderConnectedTo.Width = 274;
            // 
            // m_topHeader
            // 
            m_topHeader.Dock = System.Windows.Forms.DockStyle.Top;
            m_topHeader.HasBottomBorder = true;
            m_topHeader.HasTopBorder = false;
            m_topHeader.Location = new System.Drawing.Point(0, 23);
            m_topHeader.Name = "m_topHeader";
            m_topHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.MediumBlue;
            m_topHeader.Size = new System.Drawing.Size(769, 23);
            m_topHeader.TabIndex = 6;
            m_topHeader.Text = "No device selected";
            // 
            // m_headerPanel
            // 
            m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            m_headerPanel.HasBottomBorder = true;
            m_headerPanel.HasTopBorder = false;
            m_headerPanel.Location = new System.Drawing.Point(0, 0);
            m_headerPanel.Name = "m_headerPanel";
            m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.DarkBlue;
            m_headerPanel.Size = new System.Drawing.Size(769, 23);
            m_headerPanel.TabIndex = 5;
            m_headerPanel.Text = "Control & Audio Video Connections";
            // 
            // m_bottomHeader
            // 
            m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
            m_bottomHeader.HasBottomBorder = true;
            m_bottomHeader.HasTopBorder = false;
            m_bottomHeader.Location = new System.Drawing.Point(0, 0);
            m_bottomHeader.Name = "m_bottomHeader";
            m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.MediumBlue;
            m_bottomHeader.Size = new System.Drawing.Size(769, 23);
            m_bottomHeader.TabIndex = 6;
            m_bottomHeader.Text = "Output Devices";
            // 
            // m_contextMenu
            // 
            m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { m_disconnectItem });

            m_disconnectItem.Index = 0;
            m_disconnectItem.Text = "Disconnect";
            m_disconnectItem.Click += OnClickDisconnect;
            // 
            // ConnectionsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitContainerMain);
            Name = "ConnectionsControl";
            Size = new System.Drawing.Size(769, 600);
            splitContainerMain.Panel1.ResumeLayout(false);
            splitContainerMain.Panel2.ResumeLayout(false);
            splitContainerMain.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

    }
}
