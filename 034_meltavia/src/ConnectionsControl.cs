/*
 * A WinForms control that lists every binding class of the selected device in a grouped, sortable
 * list, and below it hosts a connection editor for the chosen row. When a selection arrives
 * through OnSelectedItem, the control hands the device to both child editors and then rebuilds the
 * top list. RefreshTopList wraps each binding class in a BindingInfo, SetItemText fills its
 * columns and RegroupItems files it into a group. BindingChanged events from C4System.Instance
 * update the matching rows in place. Disconnecting goes through a confirmation prompt before
 * BindingManager.UnBind, and Dispose removes the event subscription made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;

using Binding = Quasario.Client.Binding;

namespace meltavia
{
    public class ConnectionsControl : BaseConnectionsControl
    {
        #region Attributes
        private IContainer components;

        private SplitContainer splitContainerMain;
        private GradientPanel m_topHeader;
        private GradientPanel m_headerPanel;
        private ListViewEx m_topListView;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderConnection;
        private ColumnHeader columnHeaderIO;
        private ColumnHeader columnHeaderConnectedTo;
        private GradientPanel m_bottomHeader;
        private ContextMenu m_contextMenu;
        private MenuItem m_disconnectItem;
        private Label m_noConnectionsLabel;

        /// <summary>
        /// Assigned only by the Driver constructor. SetItemText reads its Watts and ArcFault
        /// values, and the module editor is built from its Dimmable flag.
        /// </summary>
        private Driver m_driver;
        /// <summary>
        /// The device whose bindings fill the top list. Null leaves the list empty and the "no
        /// connections" label hidden.
        /// </summary>
        private SystemItem m_selectedItem;
        /// <summary>
        /// Supplies the list's small images, and GetIndexByType picks one for each row.
        /// </summary>
        private ConnectionImages m_connectionImages = new ConnectionImages();
        /// <summary>
        /// Index of the column last used for sorting. It starts at -1, which matches no column, so
        /// the first header click always sorts ascending.
        /// </summary>
        private int m_topSortColumn = -1;

        // The connection control for modules
        private DestPanelModuleConnectionsControl m_moduleControl;

        // The connections control for keypads.  Uses
        // the standard one that won't let you have a loopback.
        private DestConnectionsControl m_keypadControl;
        private ColumnHeader columnHeaderWatts;
        private ColumnHeader columnHeaderArcFault;
        /// <summary>
        /// Designer-placed in the bottom panel. RefreshBottomList removes every control from that
        /// panel before adding an editor, this one included.
        /// </summary>
        private BindingFilterControl m_bindingFilterControl;
        #endregion
        #region Constructors
        /// <summary>
        /// The image list is attached before any rows exist so that ImageIndex values resolve. The
        /// subscription to the shared BindingChanged event lasts until Dispose removes it.
        /// </summary>
        public ConnectionsControl()
        {
            InitializeComponent();
            m_topListView.SmallImageList = m_connectionImages.ImageList;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.DoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint,
                true);

            C4System.Instance.BindingChanged += new BindingChangedEventHandler(OnBindingChanged);
          
       }
       /// <summary>
       /// Chaining to this() builds the designer controls before the header text is set. Both child
       /// editors are created only here, and OnSelectedItem dereferences them, so this constructor
       /// must run before any selection arrives.
       /// </summary>
       public ConnectionsControl(Driver driver) : this()
       {
            m_driver = driver;
            m_moduleControl = new DestPanelModuleConnectionsControl(m_driver.Dimmable, !m_driver.Dimmable);
            m_keypadControl = new DestConnectionsControl();
  
            // Shows the driver name until the first selection replaces it.
            m_topHeader.Text = m_driver.Name;
            
        }
            #endregion
        #region Private Methods
        /// <summary>
        /// Works only on items whose Tag is a BindingInfo and leaves other items unchanged. It
        /// reads the bound peers live from the Binding objects, so calling it again after the
        /// binding is replaced refreshes the row.
        /// </summary>
        private void SetItemText(ListViewItem item, bool top)
        {
            BindingInfo bindingInfo = item.Tag as BindingInfo;

            if (bindingInfo != null)
            {
                ConsumerBinding consBinding = bindingInfo.Binding as ConsumerBinding;
                ProviderBinding provBinding = bindingInfo.Binding as ProviderBinding;

                string name = bindingInfo.Binding.Name;
                string type = bindingInfo.Binding.BindingType.ToString();
                string bindingClasses = bindingInfo.BindingClass;
                // Any binding that is not a consumer, a provider included, is labelled "Output".
                string inout = consBinding != null ? "Input" : "Output";
                string connections = "";
                string watts = "";
                string arcFault = "";

                // Set the wattage if it's a panel light binding class.
                if ((bindingInfo.BindingClass == "PANEL_DIM_LIGHT") ||
                     (bindingInfo.BindingClass == "PANEL_NONDIM_LIGHT") ||
                     (bindingInfo.BindingClass == "PANEL_0-10V_ON/OFF"))
                {
                    // For example, class "PANEL_DIM_LIGHT" with a driver at Watts 60 and ArcFault
                    // true gives "60" and "Yes". Only these three classes fill the two columns;
                    // every other class leaves them blank.
                    watts = m_driver.Watts.ToString();
                    arcFault = (m_driver.ArcFault == true) ? "Yes" : "No";
                }

                // A consumer has at most one provider. It is shown as "Device->Binding" only when
                // the provider's bound classes include this row's class. If the provider has no
                // device, the device part is empty, as in "->Out".
                if (consBinding != null)
                {
                    if (consBinding.Provider != null)
                    {
                        foreach (string s in consBinding.Provider.BoundClasses)
                        {
                            if (s == bindingInfo.BindingClass)
                            {
                                // there was a match in the classes from the device's provider and the connections binding class.
                                string deviceName = consBinding.Provider.Device != null ? consBinding.Provider.Device.Name : "";
                                connections = string.Format("{0}->{1}", deviceName, consBinding.Provider.Name);
                            }
                        }
                    }
                }
                else if (provBinding != null && provBinding.Consumers != null)
                {
                    // A provider can feed many consumers. Each consumer bound under this row's
                    // class is appended with a comma separator, giving for example "Keypad->Button
                    // 1, Dimmer->Load".
                    foreach (BoundBinding boundBinding in provBinding.Consumers)
                    {
                        foreach (string s in boundBinding.BoundClasses)
                        {
                            if (s == bindingInfo.BindingClass)
                            {
                                // there was a match in the classes from the device's provider and the connections binding class.
                                string deviceName = boundBinding.Device != null ? boundBinding.Device.Name : "";
                                connections += string.Format("{0}{1}->{2}", connections.Length > 0 ? ", " : "", deviceName, boundBinding.Name);
                            }
                        }
                    }
                }

                // Text is set after Clear so the name becomes the first sub-item again. AddRange
                // then fills the remaining six columns in the same order the headers were added in
                // InitializeComponent.
                item.SubItems.Clear();
                item.Text = name;
                item.SubItems.AddRange(new string[] {type, bindingClasses, inout, watts, arcFault, connections });
                item.ImageIndex = m_connectionImages.GetIndexByType(bindingInfo.BindingClass, bindingInfo.BindingType);
            }
        }
        /// <summary>
        /// Rebuilds the list from BindingManager with one row per binding class, so a binding with
        /// two classes gives two rows that share one Binding object. Redraw is switched off around
        /// the rebuild to avoid flicker.
        /// </summary>
        private void RefreshTopList()
        {
            // Paints any pending invalidation before the wait cursor goes up and the list is torn
            // down.
            this.Update();
            Cursor.Current = Cursors.WaitCursor;

            ListViewAPI.SetRedraw(m_topListView, false);

            m_topListView.Items.Clear();

            // Get the list of device bindings and use them to fill the list
            if (m_selectedItem != null)
            {
                foreach (Binding binding in C4System.Instance.BindingManager.GetVisibleDeviceBindings(m_selectedItem))
                {
                    // Go through the classes for the device's binding
                    foreach (string bindingClass in binding.Classes)
                    {
                        // Create a binding info struct to represent this binding class, and create
                        // an item in the list view to put it in
                        BindingInfo bindingInfo = new BindingInfo();
                        bindingInfo.Binding = binding;
                        bindingInfo.BindingClass = bindingClass;
                        bindingInfo.BindingType = binding.BindingType;
                        ListViewItem item = new ListViewItem();
                        item.Tag = bindingInfo;
                        SetItemText(item, true);
                        m_topListView.Items.Add(item);
                    }
                }

                // Regroup the items
                RegroupItems();
            }

            // The label appears only when a device is selected and it produced no rows. With
            // nothing selected, the header text carries the message instead.
            m_noConnectionsLabel.Visible = (m_selectedItem != null && m_topListView.Items.Count == 0);

            ListViewAPI.SetRedraw(m_topListView, true);
            Cursor.Current = Cursors.Default;
        }
     /// <summary>
     /// Moves the items in the listview to the individual groups they've been assigned to
     /// </summary>
     private void RegroupItems()
        {
            // First, clear the current groups from the list view.
            ListViewAPI.ClearListViewGroup(m_topListView);

            // Set the group view on (Windows XP Style).
            int enable = 0;
            // Group view and the groups themselves are recreated on every call. Item membership is
            // set with the native item index, so this must run after the items are in the list.
            ListViewAPI.SendMessage(m_topListView.Handle, ListViewAPI.LVM_ENABLEGROUPVIEW, 1, ref enable);
            ListViewAPI.AddListViewGroup(m_topListView, "Control Inputs", (int)ListViewGroup.ControlInput);
            // The group IDs are the values of the private ListViewGroup enum cast to int: 1, 2 and
            // 3.
            ListViewAPI.AddListViewGroup(m_topListView, "Control Outputs", (int)ListViewGroup.ControlOutput);
            ListViewAPI.AddListViewGroup(m_topListView, "Unknown", (int)ListViewGroup.Unknown);

            // Now, go through and look at the items in the listview and move them to their new locations
            foreach (ListViewItem item in m_topListView.Items)
            {
                BindingInfo info = item.Tag as BindingInfo;
                if (info != null)
                {
                    // Only Control-type bindings get a real group. A ProviderBinding of type
                    // Control goes to Control Outputs (ID 2), a ConsumerBinding of type Control
                    // goes to Control Inputs (ID 1), and every other case falls to Unknown (ID 3).
                    Binding binding = info.Binding;
                    ListViewGroup group = ListViewGroup.Unknown;

                    if (binding is ProviderBinding)
                    {
                        if (info.BindingType == BindingType.Control)
                            group = ListViewGroup.ControlOutput;
                    }
                    else if (binding is ConsumerBinding) 
                    {
                        if (info.BindingType == BindingType.Control)
                            group = ListViewGroup.ControlInput;
                    }


                    // Move the item to its new group
                    ListViewAPI.AddItemToGroup(m_topListView, item.Index, (int)group);
                }
            }
        }
        /// <summary>
        /// Acts only when exactly one row is selected. With no selection, the bottom panel keeps
        /// whatever editor it already had.
        /// </summary>
        private void RefreshBottomList()
        {
            this.Update();
            Cursor.Current = Cursors.WaitCursor;

            if (m_topListView.SelectedItems.Count == 1)
            {
                BindingInfo info = m_topListView.SelectedItems[0].Tag as BindingInfo;

                // Clear the bottom panel so we can put a new user control in it
                while (splitContainerMain.Panel2.Controls.Count > 0)
                {
                    Control control = splitContainerMain.Panel2.Controls[0];
                    // Controls are removed but not disposed, so the two cached editors can be
                    // re-added on later calls. Dispose frees them.
                    splitContainerMain.Panel2.Controls.Remove(control);
                }

                // These four panel classes open the module editor. This list holds one more class
                // than the wattage check in SetItemText. Every other class opens the keypad
                // editor, which is told whether the row is an input.
                switch (info.BindingClass)
                {
                    case "PANEL_DIM_LIGHT":
                    case "PANEL_NONDIM_LIGHT":
                    case "PANEL_0-10V_ON/OFF":
                    case "PANEL_0-10V_LIGHT":
                        {
                            // We're working with a module here
                            m_moduleControl.Dock = DockStyle.Fill;
                            splitContainerMain.Panel2.Controls.Add(m_moduleControl);
                            m_moduleControl.RefreshBottomList(info);
                            break;
                        }
                    default:
                        {
                            // We're working with a keypad here
                            m_keypadControl.Dock = DockStyle.Fill;
                            splitContainerMain.Panel2.Controls.Add(m_keypadControl);
                            m_keypadControl.RefreshBottomList(info.BindingClass, info.Binding is ConsumerBinding);
                            break;
                        }
                }
            }

            Cursor.Current = Cursors.Default;
        }
#endregion
        #region Overrides
        /// <summary>
        /// The new device is pushed into both editors before the lists are rebuilt, so they already
        /// see it when RefreshBottomList runs.
        /// </summary>
        protected override void OnSelectedItem(Quasario.Client.SystemItem item)
        {
            m_selectedItem = item;
            m_keypadControl.SelectedItem = m_selectedItem;
            // This is reset on every selection, so a loopback setting made elsewhere does not
            // carry over.
            m_keypadControl.AllowLoopback = false; // Don't allow connections to self
            m_moduleControl.SelectedItem = m_selectedItem;
            if (m_selectedItem != null)
            {
                // We have a device, set the header to show it
                m_topHeader.Text = m_selectedItem.Name;
            }
            else
            {
                m_topHeader.Text = "No device selected.";
            }

            RefreshTopList();
            RefreshBottomList();
        }
#endregion
        #region Event Handlers
        /// <summary>
        /// Runs on whatever thread raised the event. Off the UI thread, BeginInvoke re-posts the
        /// same call asynchronously and returns at once.
        /// </summary>
        private void OnBindingChanged(Binding binding)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BindingChangedEventHandler(OnBindingChanged), binding);
            }
            else
            {
                foreach (ListViewItem item in m_topListView.Items)
                {
                    BindingInfo info = item.Tag as BindingInfo;
                    // A binding is identified by the pair of DeviceID and ID. Every row sharing
                    // it, one per class, gets the new object, so later disconnects and
                    // re-rendering use current data.
                    if (info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
                    {
                        info.Binding = binding;
                        SetItemText(item, true);
                    }
                }
            }
        }
        private void OnTopSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshBottomList();
        }
        /// <summary>
        /// The drag data is the row's BindingInfo, offered as a copy, which lets a drop target read
        /// the binding and class directly.
        /// </summary>
        private void OnDragTopItem(object sender, ItemDragEventArgs e)
        {
            ListViewItem item = e.Item as ListViewItem;
            DoDragDrop(item.Tag, DragDropEffects.Copy);
        }
        /// <summary>
        /// Only the top list can be the source, and it must have focus. OnMouseUp gives it focus
        /// before the context menu opens, so the menu path meets this condition.
        /// </summary>
        private void DisconnectSelectedItem()
        {
            ListView selectedList = null;

            // Figure out which listview has the focus
            if (m_topListView.Focused)
            {
                selectedList = m_topListView;
            }

            // Do the disconnect if we have a listview
            if (selectedList != null && selectedList.SelectedItems.Count > 0)
            {
                BindingInfo info = selectedList.SelectedItems[0].Tag as BindingInfo;

                if (info != null)
                {
                    ConsumerBinding cons = info.Binding as ConsumerBinding;
                    ProviderBinding prov = info.Binding as ProviderBinding;

                    if (cons != null)
                    {
                        if (cons.Provider != null)
                        {
                            // A separate confirmation is shown for each bound-class entry that
                            // matches this row's class.
                            foreach (string s in cons.Provider.BoundClasses)
                            {
                                if (s == info.BindingClass)
                                {
                                    if (DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to disconnect {0} from {1}?",
                                        cons.Device.Name, cons.Provider.Device != null ? cons.Provider.Device.Name : ""), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                    {
                                        // Unbinding is addressed by the consumer's device, binding
                                        // ID and class, here and in the provider branch alike.
                                        C4System.Instance.BindingManager.UnBind(cons.DeviceID, cons.ID, info.BindingClass);
                                    }
                                }
                            }
                        }
                    }
                    else if (prov != null)
                    {
                        if (prov.Consumers != null)
                        {
                            // Each consumer bound under this class is offered separately. A
                            // provider feeding three consumers asks three times, and each "Yes"
                            // unbinds only that consumer.
                            foreach (BoundBinding boundBinding in prov.Consumers)
                            {
                                foreach (string s in boundBinding.BoundClasses)
                                {
                                    if (s == info.BindingClass)
                                    {
                                        if (DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to disconnect {0} from {1}?",
                                            prov.Device.Name, boundBinding.Device != null ? boundBinding.Device.Name : ""), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                        {
                                            C4System.Instance.BindingManager.UnBind(boundBinding.DeviceID, boundBinding.ID, info.BindingClass);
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
            // Delete acts only when the event comes from a ListView.
            if (e.KeyCode == Keys.Delete && sender is ListView)
            {
                // Disconnect the selected item
                DisconnectSelectedItem();
            }
        }
        private void OnClickDisconnect(object sender, EventArgs e)
        {
            DisconnectSelectedItem();
        }
        /// <summary>
        /// Focus is moved first so that DisconnectSelectedItem, which checks focus, sees the list
        /// as active when the menu item is clicked.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            ListView listView = sender as ListView;

            if (listView != null)
            {
                listView.Focus();

                // Check for right mouse click for menu
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // The menu item starts disabled, so right-clicking empty space or a row with
                    // no peer shows a greyed-out Disconnect.
                    this.m_disconnectItem.Enabled = false;

                    // Select the item under the mouse
                    ListViewItem item = listView.GetItemAt(e.X, e.Y);
                    if (item != null)
                    {
                        item.Selected = true;

                        BindingInfo info = item.Tag as BindingInfo;
                        if (info != null)
                        {
                            ConsumerBinding inputBinding = info.Binding as ConsumerBinding;
                            ProviderBinding outputBinding = info.Binding as ProviderBinding;
                            if (inputBinding != null)
                            {
                                this.m_disconnectItem.Enabled = (inputBinding.Provider != null);
                            }
                            else if (outputBinding != null)
                            {
                                this.m_disconnectItem.Enabled = (outputBinding.Consumers != null);
                            }
                        }
                    }

                    // Show the context menu
                    m_contextMenu.Show(listView, new Point(e.X, e.Y));
                }
            }
        }
        /// <summary>
        /// Sorting works by removing every item, setting a new comparer and re-adding the items so
        /// they go in sorted. For example, clicking column 2 sorts ascending, clicking it again
        /// sorts descending, and then clicking column 4 sorts ascending.
        /// </summary>
        private void OnColumnClickTopList(object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Disable drawing while this is going on
            ListViewAPI.SetRedraw(m_topListView, false);

            // Store all the items in an array
            ListViewItem[] items = new ListViewItem[m_topListView.Items.Count];
            m_topListView.Items.CopyTo(items, 0);

            // Clear the items from the list view
            m_topListView.Items.Clear();

            if (e.Column != m_topSortColumn)
            {
                // Set the sort column to the new column
                m_topSortColumn = e.Column;

                // Set the sort order to ascending by default
                m_topListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it
                if (m_topListView.Sorting == SortOrder.Ascending)
                    m_topListView.Sorting = SortOrder.Descending;
                else
                    m_topListView.Sorting = SortOrder.Ascending;
            }

            // Sort it, put it back in the list view
            m_topListView.ListViewItemSorter = new ListViewItemComparer(e.Column, m_topListView.Sorting);
            // Re-adding resets the items' group membership and changes their indices, so
            // RegroupItems must follow.
            m_topListView.Items.AddRange(items);

            // Regroup the items (since the indices have changed)
            RegroupItems();

            // Enabled drawing again and redraw
            ListViewAPI.SetRedraw(m_topListView, true);

            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region Dispose and InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing the event handler with a new delegate instance works because delegate
            // equality compares target and method. The child editors are disposed explicitly
            // because they may not be in the Controls collection at this point.
            if (disposing)
            {

                C4System.Instance.BindingChanged -= new BindingChangedEventHandler(OnBindingChanged);
                m_moduleControl?.Dispose();
                m_keypadControl?.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// Designer-generated layout. The header is added to the top list in the same order that
        /// SetItemText fills the sub-items, and all list events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.m_noConnectionsLabel = new System.Windows.Forms.Label();
            this.m_topListView = new Quasario.Designer.Controls.ListViewEx();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderConnection = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIO = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWatts = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderConnectedTo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderArcFault = new System.Windows.Forms.ColumnHeader();
            this.m_topHeader = new Quasario.Designer.Controls.GradientPanel();
            this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
            this.m_bindingFilterControl = new Quasario.Designer.Connections.BindingFilterControl();
            this.m_bottomHeader = new Quasario.Designer.Controls.GradientPanel();
            this.m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.m_disconnectItem = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.m_noConnectionsLabel);
            this.splitContainerMain.Panel1.Controls.Add(this.m_topListView);
            this.splitContainerMain.Panel1.Controls.Add(this.m_topHeader);
            this.splitContainerMain.Panel1.Controls.Add(this.m_headerPanel);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.m_bindingFilterControl);
            this.splitContainerMain.Panel2.Controls.Add(this.m_bottomHeader);
            this.splitContainerMain.Size = new System.Drawing.Size(769, 600);
            this.splitContainerMain.SplitterDistance = 365;
            this.splitContainerMain.TabIndex = 0;
            // 
            // m_noConnectionsLabel
            // 
            this.m_noConnectionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_noConnectionsLabel.BackColor = System.Drawing.Color.White;
            this.m_noConnectionsLabel.Location = new System.Drawing.Point(4, 71);
            this.m_noConnectionsLabel.Name = "m_noConnectionsLabel";
            this.m_noConnectionsLabel.Size = new System.Drawing.Size(765, 24);
            this.m_noConnectionsLabel.TabIndex = 15;
            this.m_noConnectionsLabel.Text = "There are no connections for the selected item";
            this.m_noConnectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_topListView
            // 
            this.m_topListView.AlternateRows = false;
            this.m_topListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_topListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderType,
            this.columnHeaderConnection,
            this.columnHeaderIO,
            this.columnHeaderWatts,
            this.columnHeaderArcFault,
            this.columnHeaderConnectedTo});
            this.m_topListView.CustomHighlight = false;
            this.m_topListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_topListView.FullRowSelect = true;
            this.m_topListView.HideSelection = false;
            this.m_topListView.HighlightColor = System.Drawing.SystemColors.Highlight;
            this.m_topListView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            this.m_topListView.Location = new System.Drawing.Point(0, 46);
            this.m_topListView.MultiSelect = false;
            this.m_topListView.Name = "m_topListView";
            this.m_topListView.Size = new System.Drawing.Size(769, 319);
            this.m_topListView.TabIndex = 7;
            this.m_topListView.UseCompatibleStateImageBehavior = false;
            this.m_topListView.View = System.Windows.Forms.View.Details;
            this.m_topListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickTopList);
            this.m_topListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTopItem);
            this.m_topListView.SelectedIndexChanged += new System.EventHandler(this.OnTopSelectedIndexChanged);
            this.m_topListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.m_topListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 154;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.Width = 97;
            // 
            // columnHeaderConnection
            // 
            this.columnHeaderConnection.Text = "Connection";
            this.columnHeaderConnection.Width = 134;
            // 
            // columnHeaderIO
            // 
            this.columnHeaderIO.Text = "Input/Output";
            this.columnHeaderIO.Width = 84;
            // 
            // columnHeaderWatts
            // 
            this.columnHeaderWatts.Text = "Watts";
            this.columnHeaderWatts.Width = 64;
            // 
            // columnHeaderConnectedTo
            // 
            this.columnHeaderConnectedTo.Text = "Connected To";
            this.columnHeaderConnectedTo.Width = 274;
            // 
            // columnHeaderArcFault
            // 
            this.columnHeaderArcFault.Text = "Arc Fault";
            // 
            // m_topHeader
            // 
            this.m_topHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_topHeader.HasBottomBorder = true;
            this.m_topHeader.HasTopBorder = false;
            this.m_topHeader.Location = new System.Drawing.Point(0, 23);
            this.m_topHeader.Name = "m_topHeader";
            this.m_topHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.MediumToWhite;
            this.m_topHeader.Size = new System.Drawing.Size(769, 23);
            this.m_topHeader.TabIndex = 6;
            this.m_topHeader.Text = "No device selected";
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_headerPanel.HasBottomBorder = true;
            this.m_headerPanel.HasTopBorder = false;
            this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.WhiteToBlue;
            this.m_headerPanel.Size = new System.Drawing.Size(769, 23);
            this.m_headerPanel.TabIndex = 5;
            this.m_headerPanel.Text = "Control & Audio Video Connections";
            // 
            // m_bindingFilterControl
            // 
            this.m_bindingFilterControl.BackColor = System.Drawing.SystemColors.Control;
            this.m_bindingFilterControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bindingFilterControl.Location = new System.Drawing.Point(0, 59);
            this.m_bindingFilterControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_bindingFilterControl.Name = "bindingFilterControl1";
            this.m_bindingFilterControl.Size = new System.Drawing.Size(502, 36);
            this.m_bindingFilterControl.TabIndex = 7;
            // 
            // m_bottomHeader
            // 
            this.m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bottomHeader.HasBottomBorder = true;
            this.m_bottomHeader.HasTopBorder = false;
            this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
            this.m_bottomHeader.Name = "m_bottomHeader";
            this.m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.MediumToWhite;
            this.m_bottomHeader.Size = new System.Drawing.Size(769, 23);
            this.m_bottomHeader.TabIndex = 6;
            this.m_bottomHeader.Text = "Output Devices";
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_disconnectItem});
            // 
            // m_disconnectItem
            // 
            this.m_disconnectItem.Index = 0;
            this.m_disconnectItem.Text = "Disconnect";
            this.m_disconnectItem.Click += new System.EventHandler(this.OnClickDisconnect);
            // 
            // ConnectionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "ConnectionsControl";
            this.Size = new System.Drawing.Size(769, 600);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Public classes/enums/structs
        /// <summary>
        /// Inside this class, this private enum hides the WinForms ListViewGroup type. Its values
        /// start at 1 and serve as the native group IDs used by RegroupItems.
        /// </summary>
        private enum ListViewGroup
        {
            ControlInput = 1,
            ControlOutput,
            Unknown
        };
        #endregion
    }
}
