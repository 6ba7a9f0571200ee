/*
 * A WinForms panel lists the bindings on the opposite side of a connection for one binding class,
 * and lets the user connect, inspect and disconnect them. RefreshBottomList stores the class and
 * direction, fetches the matching bindings and scenes, and hands off to RefreshTargetUI, which
 * filters them and rebuilds the rows through SetItemText. Later rebuilds reuse the stored class
 * and direction: filter changes, scene-list updates, proxy-device changes and binding changes all
 * trigger one, and binding changes also save the scroll position and selection to restore.
 * Dropping a dragged binding onto a row binds the two, while Delete or the context menu unbinds
 * the selected row after confirmation. OnSelectedItem must supply the selected item before any
 * rebuild, because each binding's device is compared against it.
 */
using Quasario.Client;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;
using Quasario.Designer.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Binding = Quasario.Client.Binding;

namespace Quasario.Designer.Connections
{
    public class DestConnectionsControl : BaseConnectionsControl
    {

        #region Private Members

        /// <summary>
        /// Container that owns the scroll timer; Dispose disposes it.
        /// </summary>
        private IContainer components;

        private Controls.ListViewEx m_bottomListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private Controls.GradientPanel m_bottomHeader;
        private ContextMenu m_contextMenu;
        private MenuItem m_disconnectItem;
        private Timer m_scrollTimer;
        private BindingFilterControl m_bindingFilterControl;

        private Controls.ConnectionImages m_connectionImages = new Controls.ConnectionImages();
        private Client.SystemItem m_selectedItem;

        /// <summary>
        /// Filter state shared through a singleton; it is passed with the bindings and scenes to
        /// the filter helper on every rebuild.
        /// </summary>
        private BindingFilterState m_bindingFilterState = BindingFilterState.Instance;

        /// <summary>
        /// When false, bindings whose DeviceID equals the selected item's ID are left out, so a
        /// device is not offered as a connection to itself.
        /// </summary>
        private bool m_allowLoopback;
        /// <summary>
        /// Class and direction from the last RefreshBottomList call; every later rebuild passes
        /// them back in. The class is null until the first call.
        /// </summary>
        private string m_itemBindingClass;
        private bool m_isConsumerBinding;
        /// <summary>
        /// Unfiltered bindings of the opposite direction for the current class; RefreshTargetUI
        /// filters this list on each rebuild instead of fetching again.
        /// </summary>
        private List<Binding> m_bindings = new List<Binding>();
        /// <summary>
        /// Scenes from ConnectionHelper.GetAllScenes, fetched again on each RefreshBottomList and
        /// used only as input to the binding filter.
        /// </summary>
        private Dictionary<string, List<SystemItem>> m_scenes = new Dictionary<string, List<SystemItem>>();

        /// <summary>
        /// Connections-column text of the row at the top of the list before a binding-driven
        /// rebuild; the matching new row is made TopItem again.
        /// </summary>
        private string returnItemText = string.Empty;
        /// <summary>
        /// Key "first subitem|connections text" of the row touched by the last binding change; the
        /// rebuilt row that yields the same key is selected again.
        /// </summary>
        private string reselectText = string.Empty;

        #endregion

        #region Construction / Destruction

        public DestConnectionsControl()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // Setup add images
            this.m_bottomListView.SmallImageList = new ImageList();
            this.m_bottomListView.SmallImageList.ImageSize = new Size(16, 16);

            // Subscribes to the system singleton's events; each handler moves itself onto the UI
            // thread, and Dispose removes these subscriptions again.
            C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
            C4System.Instance.BindingChanged += new BindingChangedEventHandler(OnBindingChanged);
            Client.C4System.Instance.AdvancedLightingScenesListUpdated += new AdvancedLightingSceneUpdateHandler(OnAdvancedLightingScenesListUpdated);
        }
 
        // On advanced lighting scene list updated
        private void OnAdvancedLightingScenesListUpdated()
        {
            if (this.InvokeRequired)
            {
                // Queues the same handler on the UI thread and returns, since the list view may
                // only be touched from that thread.
                this.BeginInvoke(new AdvancedLightingSceneUpdateHandler(OnAdvancedLightingScenesListUpdated));
                return;
            }

            // Reuses the last class and direction; before the first RefreshBottomList call the
            // class is still null, so nothing is rebuilt yet.
            if (m_itemBindingClass == null)
                return;
            RefreshBottomList(m_itemBindingClass, m_isConsumerBinding);
        }

        public bool AllowLoopback
        {
            // Write-only; RefreshTargetUI reads it at the next rebuild, so setting it does not
            // change rows already shown.
            set { this.m_allowLoopback = value; }
        }

        #endregion

        #region overrides

        #region Base Connections Control

        protected override void OnSelectedItem(SystemItem item)
        {
            // Only stored here; RefreshTargetUI reads its ID, so this must run before the list is
            // first built.
            this.m_selectedItem = item;
        }

        #endregion

        #region Binding Filter Control Events

        void BindingFilterControl_FilterChanged(object sender, EventArgs e)
        {
            // A filter change needs no new fetch: the stored bindings are filtered again and the
            // rows rebuilt.
            this.RefreshTargetUI();
        }

        #endregion

        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the list for a binding class as seen from the selected side: for a consumer-side
        /// binding it shows providers of that class, otherwise consumers. Example: ("Audio", true)
        /// sets the header to "Audio Output Devices" and loads the provider bindings of class
        /// Audio. The class and flag are stored first so the event handlers can repeat the same
        /// query later.
        /// </summary>
        public void RefreshBottomList(string itemBindingClass, bool isConsumerBinding)
        {
            this.m_itemBindingClass = itemBindingClass;
            this.m_isConsumerBinding = isConsumerBinding;

            // This can sometimes take a second, depending how many installation services
            // are hooked up, so show a wait cursor
            Cursor.Current = Cursors.WaitCursor;

            // Update the panel text
            this.m_bottomHeader.Text = "";

            // Scenes are fetched here and not in RefreshTargetUI, so filter-only rebuilds reuse
            // the last set.
            this.m_scenes = ConnectionHelper.GetAllScenes();

            if (isConsumerBinding)
            {
                this.m_bottomHeader.Text = String.Format("{0} Output Devices", itemBindingClass);
                // Cast to the base Binding type so that both directions share one list field.
                this.m_bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(itemBindingClass)
                    .Cast<Binding>().ToList();
            }
            else
            {
                this.m_bottomHeader.Text = String.Format("{0} Input Devices", itemBindingClass);
                this.m_bindings = C4System.Instance.BindingManager.GetConsumerBindingsByClass(itemBindingClass)
                    .Cast<Binding>().ToList();
            }
            this.RefreshTargetUI();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds every row from m_bindings. The bindings go through the filter helper, those on
        /// the selected device are dropped unless loopback is allowed, and each remaining binding
        /// gets one row if any of its classes equals the current class. Rows are collected in a
        /// separate list and added with one AddRange between BeginUpdate and EndUpdate, so the view
        /// redraws once.
        /// </summary>
        private void RefreshTargetUI()
        {
            if (Cursor.Current != Cursors.WaitCursor)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            ListViewItem topItem = null;
            ListViewItem reselectItem = null;

            this.m_bottomListView.BeginUpdate();
            this.m_bindingFilterControl.SetColor();
            var filteredBindings = ConnectionHelper.GetFilteredBindings(m_bindings, m_bindingFilterState, m_scenes);

            List<ListViewItem> newItems = new List<ListViewItem>();
            m_bottomListView.Items.Clear();
            // Images are cleared together with the rows because SetItemText appends a fresh image
            // for each new row and stores the returned index.
            m_bottomListView.SmallImageList.Images.Clear();

            foreach (Binding binding in filteredBindings)
            {
                // Reads m_selectedItem, so OnSelectedItem must have run first; a binding on the
                // selected device itself is kept only when loopback is allowed.
                if (binding.DeviceID != this.m_selectedItem.ID || this.m_allowLoopback)
                {
                    foreach (String bindingClass in binding.Classes)
                    {
                        // the consumer's name can be different from the provider's name
                        // so we have to search for it
                        if (bindingClass == this.m_itemBindingClass)
                        {
                            ListViewItem item = new ListViewItem();

                            BindingInfo info = new BindingInfo();
                            info.Binding = binding;
                            info.BindingClass = bindingClass;
                            info.BindingType = binding.BindingType;
                            item.Tag = info;

                            SetItemText(item);

                            // Index 3 is the Connections column written by SetItemText; a row
                            // matching the saved text becomes the row to scroll back to, and if
                            // several match the last one wins.
                            if (item.SubItems[3].Text == returnItemText)
                                topItem = item;
                            // The key is built the same way as in OnBindingChanged, so the row for
                            // the same binding reproduces the saved key.
                            if (string.Format("{0}|{1}", item.SubItems[0], item.SubItems[3].Text) == reselectText)
                                reselectItem = item;

                            newItems.Add(item);

                            // Gives one row per binding even if the class appears more than once
                            // in its class list.
                            break;
                        }
                    }
                }
            }

            m_bottomListView.Items.AddRange(newItems.ToArray());
            m_bottomListView.EndUpdate();
            // Repaints before the top row and the selection are applied.
            this.Update();

            if (topItem != null)
                try
                {
                    // Restoring the scroll position is best effort: a NullReferenceException from
                    // setting TopItem is swallowed so the rebuild still completes.
                    this.m_bottomListView.TopItem = topItem;
                }
                catch (NullReferenceException) { }

            if (reselectItem != null)
            {
                reselectItem.Selected = true;
                // Selecting the row does not scroll to it, so it is also brought into view.
                m_bottomListView.EnsureVisible(reselectItem.Index);
            }

            // Restore old cursor
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rewrites a row from its BindingInfo tag as four columns: device name, binding name, the
        /// name of the device's parent, and connections. A consumer binding shows
        /// "ProviderDevice-&gt;ProviderBinding" when its provider is bound for this class. A
        /// provider binding joins every matching consumer, e.g. "Amp-&gt;Audio In, TV-&gt;Audio
        /// In". Rows without a BindingInfo tag are left unchanged.
        /// </summary>
        private void SetItemText(ListViewItem item)
        {
            BindingInfo info = item.Tag as BindingInfo;
            if (info != null)
            {
                // Consumer binding?
                ConsumerBinding consumerBinding = info.Binding as ConsumerBinding;

                // Provider binding?
                ProviderBinding provBinding = info.Binding as ProviderBinding;

                string connectedDevice = info.Binding.Name;

                string connections = "";
                if (consumerBinding != null)
                {
                    if (consumerBinding.Provider != null)
                    {
                        foreach (string providerClass in consumerBinding.Provider.BoundClasses)
                        {
                            if (providerClass == info.BindingClass)
                            {
                                string providerDeviceName = (consumerBinding.Provider.Device != null) ? consumerBinding.Provider.Device.Name : "";
                                // Assigned rather than appended: if the class is listed more than
                                // once in BoundClasses, each match writes the same string.
                                connections = String.Format("{0}->{1}", providerDeviceName, consumerBinding.Provider.Name);
                            }
                        }
                    }
                }
                else if (provBinding != null && provBinding.Consumers != null)
                {
                    foreach (BoundBinding boundBinding in provBinding.Consumers)
                    {
                        foreach (string consumerClass in boundBinding.BoundClasses)
                        {
                            if (consumerClass == info.BindingClass)
                            {
                                string consumerDeviceName = (boundBinding.Device != null) ? boundBinding.Device.Name : "";
                                // The comma separator is added only once the text already holds an
                                // entry.
                                connections += String.Format("{0}{1}->{2}", connections.Length > 0 ? ", " : "", consumerDeviceName, boundBinding.Name);
                            }
                        }
                    }
                }

                // Reset
                item.SubItems.Clear();

                string device = "";
                string locname = "";
                if (info.Binding.Device != null)
                {
                    device = info.Binding.Device.Name;
                    if (info.Binding.Device.Parent != null)
                    {
                        locname = info.Binding.Device.Parent.Name;
                    }
                    // The returned index is stored, so image and row stay matched only while the
                    // image list is rebuilt together with the rows.
                    item.ImageIndex = m_bottomListView.SmallImageList.Images.Add(info.Binding.Device.SmallImage, Color.Transparent);
                }

                item.Text = device;

                // After the clear, Text fills column 0 and the three added subitems fill columns 1
                // to 3, so index 3 is the connections text that other methods read.
                item.SubItems.AddRange(new string[] { connectedDevice, locname, connections });
            }
        }

        /// <summary>
        /// Unbinds the selected row's connection for its class after a yes/no prompt. For a
        /// consumer row it unbinds the consumer itself. For a provider row it walks each bound
        /// consumer of the same class and prompts for each one separately, so answering No skips
        /// only that consumer. In both cases UnBind receives the consumer side's device and binding
        /// IDs, and the rows are not touched here.
        /// </summary>
        private void DisconnectSelectedItem()
        {
            // Get the list view
            ListView lv = null;
            lv = this.m_bottomListView;

            if (lv != null)
            {
                if (lv.SelectedItems == null)
                    return;

                // Get the selected item
                if (lv.SelectedItems.Count > 0)
                {
                    BindingInfo info = lv.SelectedItems[0].Tag as BindingInfo;
                    if (info != null)
                    {
                        // Consumer binding?
                        ConsumerBinding consumerBinding = info.Binding as ConsumerBinding;

                        // Provider binding?
                        ProviderBinding provBinding = info.Binding as ProviderBinding;

                        if (consumerBinding != null)
                        {
                            if (consumerBinding.Provider != null)
                            {
                                foreach (string providerClass in consumerBinding.Provider.BoundClasses)
                                {
                                    if (providerClass == info.BindingClass)
                                        if (DialogResult.Yes == MessageBox.Show(this, string.Format("Are you sure you want to disconnect {0} from {1}?", consumerBinding.Device.Name, (consumerBinding.Provider.Device != null) ? consumerBinding.Provider.Device.Name : ""), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                            C4System.Instance.BindingManager.UnBind(
                                                consumerBinding.DeviceID, consumerBinding.ID, info.BindingClass);
                                }
                            }
                        }
                        else if (provBinding != null && provBinding.Consumers != null)
                        {
                            foreach (BoundBinding boundBinding in provBinding.Consumers)
                            {
                                foreach (string consumerClass in boundBinding.BoundClasses)
                                {
                                    if (consumerClass == info.BindingClass)
                                        if (DialogResult.Yes == MessageBox.Show(this, string.Format("Are you sure you want to disconnect {0} from {1}?", provBinding.Device.Name, (boundBinding.Device != null) ? boundBinding.Device.Name : ""), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                            C4System.Instance.BindingManager.UnBind(
                                                boundBinding.DeviceID, boundBinding.ID, info.BindingClass);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Only proxy devices matter here. When one of them owns a listed binding, its new name is
        /// written into the Device column and the list is rebuilt with the stored class and
        /// direction.
        /// </summary>
        void OnItemChanged(SystemItem item)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ItemChangedEventHandler(OnItemChanged), item);
                return;
            }

            if (item is ProxyDevice)
            {
                foreach (ListViewItem lvi in m_bottomListView.Items)
                {
                    BindingInfo info = lvi.Tag as BindingInfo;
                    if (info.Binding.Device != null)
                    {
                        if (info.Binding.Device.ID == item.ID)
                        {
                            lvi.SubItems[0].Text = item.Name;
                            RefreshBottomList(m_itemBindingClass, m_isConsumerBinding);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the row whose binding has the same device and binding IDs, swaps in the new
        /// binding and re-renders the row. It then saves the top row's connections text and this
        /// row's key, so the rebuild can restore the scroll position and the selection.
        /// </summary>
        private void OnBindingChanged(Binding binding)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BindingChangedEventHandler(OnBindingChanged), binding);
                return;
            }

            foreach (ListViewItem lvi in m_bottomListView.Items)
            {
                BindingInfo info = lvi.Tag as BindingInfo;
                if (info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
                {
                    info.Binding = binding;
                    SetItemText(lvi);

                    // Saved after SetItemText, so the key reflects the updated connections text
                    // that the rebuilt row will show.
                    returnItemText = m_bottomListView.TopItem.SubItems[3].Text;
                    reselectText = string.Format("{0}|{1}", lvi.SubItems[0], lvi.SubItems[3].Text);

                    RefreshBottomList(m_itemBindingClass, m_isConsumerBinding);
                }
            }
        }
        #endregion

        #region ListView Event Handlers

        /// <summary>
        /// Column of the last sort; -1 means none yet, so the first click on any column sorts it
        /// ascending.
        /// </summary>
        private int m_bottomSortColumn = -1;

        // The event handler for ListView ColumnClickEvents
        private void OnColumnClickBottomList(object sender, ColumnClickEventArgs e)
        {
            // A click on a new column sorts ascending, and a second click on the same column flips
            // the order; e.g. column 2 twice gives ascending, then descending.
            Cursor.Current = Cursors.WaitCursor;
            // Determine whether the column is the same as the last column clicked.
            if (e.Column != m_bottomSortColumn)
            {
                // Set the sort column to the new column.
                m_bottomSortColumn = e.Column;
                // Set the sort order to ascending by default.
                this.m_bottomListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (this.m_bottomListView.Sorting == SortOrder.Ascending)
                    this.m_bottomListView.Sorting = SortOrder.Descending;
                else
                    this.m_bottomListView.Sorting = SortOrder.Ascending;
            }

            // Call the sort method to manually sort.
            this.m_bottomListView.ListViewItemSorter = new ListViewItemComparer(e.Column, this.m_bottomListView.Sorting);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Binds the dragged binding to the selected row, which DragOver selected while the pointer
        /// hovered over it. A target that is already bound and not one-to-many is refused with a
        /// warning. The same check is applied to the dragged binding itself when it is a provider.
        /// </summary>
        private void OnBottomListView_DragDrop(object sender, DragEventArgs e)
        {
            m_scrollTimer.Enabled = false;

            // Get the consumer binding and selected provider binding
            BindingInfo srcInfo = e.Data.GetData(typeof(BindingInfo)) as BindingInfo;

            BindingInfo targetInfo = null;
            if (this.m_bottomListView.SelectedItems.Count > 0)
            {
                targetInfo = this.m_bottomListView.SelectedItems[0].Tag as BindingInfo;
            }

            if (srcInfo != null && targetInfo != null)
            {
                Binding srcBinding = srcInfo.Binding;
                Binding targetBinding = targetInfo.Binding;

                // Bind takes two device/ID pairs, and the branches swap which side comes first: a
                // dragged consumer is passed second, a dragged provider first.
                if (srcBinding is ConsumerBinding)
                {
                    if (targetBinding.Bound && !targetBinding.OneToMany)
                    {
                        string msg = string.Format("Only one device can be connected to the {0} {1} connection.",
                            targetBinding.Device.Name, targetBinding.Name);
                        MessageBox.Show(this, msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                        C4System.Instance.BindingManager.Bind(targetBinding.DeviceID, targetBinding.ID, srcBinding.DeviceID, srcBinding.ID, srcInfo.BindingClass);
                }
                else if (srcBinding is ProviderBinding)
                {
                    if (srcBinding.Bound && !srcBinding.OneToMany)
                    {
                        string msg = string.Format("Only one device can be connected to the {0} {1} connection.",
                            srcBinding.Device.Name, srcBinding.Name);
                        MessageBox.Show(this, msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                        C4System.Instance.BindingManager.Bind(srcBinding.DeviceID, srcBinding.ID, targetBinding.DeviceID, targetBinding.ID, srcInfo.BindingClass);
                }
            }
        }

        private void OnBottomListView_DragEnter(object sender, DragEventArgs e)
        {
            // The timer runs only while a drag is over the list, and drives auto-scroll through
            // OnScrollTimer.
            m_scrollTimer.Enabled = true;
        }

        private void OnBottomListView_DragLeave(object sender, EventArgs e)
        {
            m_scrollTimer.Enabled = false;
        }

        /// <summary>
        /// Accepts a drop only when the dragged data is a BindingInfo and the hovered row's binding
        /// lists the same class. The hovered row is selected on each event, which is how DragDrop
        /// later finds its target.
        /// </summary>
        private void OnBottomListView_DragOver(object sender, DragEventArgs e)
        {
            // Convert to a listview-based point
            Point pt = this.m_bottomListView.PointToClient(new Point(e.X, e.Y));

            this.m_bottomListView.Focus();

            // Default to reject
            e.Effect = DragDropEffects.None;

            // Are we even dragging our item?
            BindingInfo srcInfo = e.Data.GetData(typeof(BindingInfo)) as BindingInfo;
            if (srcInfo != null)
            {
                ListViewItem item = this.m_bottomListView.GetItemAt(pt.X, pt.Y);
                if (item != null)
                {
                    // Mark as selected
                    item.Selected = true;

                    // Get the browser binding
                    BindingInfo info = item.Tag as BindingInfo;
                    if (info != null)
                    {
                        foreach (string bindingClass in info.Binding.Classes)
                        {
                            if (bindingClass == srcInfo.BindingClass)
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
        /// Delete uses the same confirm-and-unbind path as the context menu.
        /// </summary>
        private void OnBottomListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (sender is ListView)
                {
                    DisconnectSelectedItem();
                }
            }
        }

        /// <summary>
        /// A right-click selects the row under the pointer and enables Disconnect only when that
        /// row has a connection: a consumer with a provider, or a provider with a consumer list.
        /// Clicking empty space shows the menu with Disconnect disabled.
        /// </summary>
        private void OnBottomListView_MouseUp(object sender, MouseEventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv != null)
            {
                // Make sure item is focused
                lv.Focus();

                // Show right mouse context menu?
                if (e.Button == MouseButtons.Right)
                {
                    this.m_disconnectItem.Enabled = false;

                    // Get the selected item
                    ListViewItem item = lv.GetItemAt(e.X, e.Y);
                    if (item != null)
                    {
                        item.Selected = true;

                        BindingInfo info = item.Tag as BindingInfo;
                        if (info != null)
                        {
                            // Consumer binding?
                            ConsumerBinding consumerBinding = info.Binding as ConsumerBinding;

                            // Provider binding?
                            ProviderBinding provBinding = info.Binding as ProviderBinding;

                            if (consumerBinding != null)
                            {
                                this.m_disconnectItem.Enabled = (consumerBinding.Provider != null);
                            }
                            else if (provBinding != null)
                            {
                                this.m_disconnectItem.Enabled = (provBinding.Consumers != null);
                            }
                        }
                    }

                    // Show context menu
                    m_contextMenu.Show(lv, new Point(e.X, e.Y));
                }
            }
        }

        private void OnClickDisconnect(object sender, EventArgs e)
        {
            DisconnectSelectedItem();
        }

        /// <summary>
        /// Auto-scrolls during a drag, once per 300 ms tick. If the pointer is within two row
        /// heights of the top, the row above the hovered one is scrolled into view; if it is within
        /// one row height of the bottom, the row below is. Example: with 17-pixel rows in a
        /// 259-pixel list, y below 34 scrolls up and y above 242 scrolls down. Nothing happens when
        /// no row is under the pointer.
        /// </summary>
        private void OnScrollTimer(object sender, EventArgs e)
        {
            // Convert to a listview-based point
            Point pt = this.m_bottomListView.PointToClient(Cursor.Position);

            // Get the hovered item (if any)
            ListViewItem item = m_bottomListView.GetItemAt(pt.X, pt.Y);
            if (item != null)
            {
                // Get bounds for this listview item
                Rectangle bounds = item.GetBounds(ItemBoundsPortion.Entire);
                if (pt.Y < (bounds.Height * 2))
                {
                    if (item.Index > 0)
                    {
                        // Deselects the hovered row; DragOver selects the row under the pointer
                        // again on its next event.
                        item.Selected = false;
                        (this.m_bottomListView.Items[item.Index - 1]).EnsureVisible();
                    }
                }
                else if (pt.Y > (this.m_bottomListView.Size.Height - bounds.Height))
                {
                    if (this.m_bottomListView.Items.Count > (item.Index + 1))
                    {
                        item.Selected = false;
                        (this.m_bottomListView.Items[item.Index + 1]).EnsureVisible();
                    }
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Detaches from the singleton's events and from the filter control; otherwise the
        /// singleton keeps referencing the disposed control and keeps calling its handlers.
        /// Removing with new delegate instances works because delegates compare equal by target and
        /// method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
                C4System.Instance.BindingChanged -= new BindingChangedEventHandler(OnBindingChanged);
                Client.C4System.Instance.AdvancedLightingScenesListUpdated -= new AdvancedLightingSceneUpdateHandler(OnAdvancedLightingScenesListUpdated);
                this.m_bindingFilterControl.FilterChanged -= new EventHandler(BindingFilterControl_FilterChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_bottomListView = new Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.m_bindingFilterControl = new Quasario.Designer.Connections.BindingFilterControl();
            this.m_bottomHeader = new Controls.GradientPanel();
            this.m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.m_disconnectItem = new System.Windows.Forms.MenuItem();
            this.m_scrollTimer = new System.Windows.Forms.Timer(components);
            this.SuspendLayout();
            // 
            // m_panelListView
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
            this.m_bottomListView.Name = "m_panelListView";
            this.m_bottomListView.Size = new System.Drawing.Size(845, 259);
            this.m_bottomListView.TabIndex = 10;
            this.m_bottomListView.UseCompatibleStateImageBehavior = false;
            this.m_bottomListView.View = System.Windows.Forms.View.Details;
            this.m_bottomListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnBottomListView_MouseUp);
            this.m_bottomListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnBottomListView_DragDrop);
            this.m_bottomListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickBottomList);
            this.m_bottomListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnBottomListView_DragEnter);
            this.m_bottomListView.DragLeave += new System.EventHandler(this.OnBottomListView_DragLeave);
            this.m_bottomListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnBottomListView_KeyDown);
            this.m_bottomListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnBottomListView_DragOver);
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
            this.m_bindingFilterControl.BackColor = System.Drawing.SystemColors.Control;
            this.m_bindingFilterControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bindingFilterControl.Location = new System.Drawing.Point(0, 59);
            this.m_bindingFilterControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_bindingFilterControl.Name = "bindingFilterControl1";
            this.m_bindingFilterControl.Size = new System.Drawing.Size(502, 36);
            this.m_bindingFilterControl.TabIndex = 7;
            this.m_bindingFilterControl.FilterChanged += new System.EventHandler(this.BindingFilterControl_FilterChanged);
            // 
            // m_bottomHeader
            // 
            this.m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bottomHeader.HasBottomBorder = true;
            this.m_bottomHeader.HasTopBorder = false;
            this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
            this.m_bottomHeader.Name = "m_bottomHeader";
            this.m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.ToolWindow;
            this.m_bottomHeader.Size = new System.Drawing.Size(845, 23);
            this.m_bottomHeader.TabIndex = 9;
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
            // m_scrollTimer
            // 
            this.m_scrollTimer.Interval = 300;
            this.m_scrollTimer.Tick += new System.EventHandler(this.OnScrollTimer);
            // 
            // PanelConnectionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_bottomListView);
            this.Controls.Add(this.m_bindingFilterControl);
            this.Controls.Add(this.m_bottomHeader);
            this.Name = "PanelConnectionsControl";
            this.Size = new System.Drawing.Size(845, 282);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
