/*
 * Lists the bindings of one binding class that sit on the side opposite a chosen binding, filters
 * them, and lets the user connect a dragged binding onto a listed one or disconnect a listed one.
 * RefreshBottomList(info) fixes the class and which side is fetched; the parameterless
 * RefreshBottomList rebuilds every row from currentBindings_ through the shared filter state, the
 * check boxes and each binding's BindingInfo XML. System-wide item and binding change events are
 * marshalled to the UI thread, then refetch and rebuild. The drop handler reads wattage, arc fault
 * and circuit values from both bindings' XML, runs capacity and compatibility checks, and only
 * then calls Bind. OnSelectedItem must have stored an item before a refresh finds bindings,
 * because the refresh reads that item's ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Connections
{
    /// <summary>
    /// A list view of connectable bindings with a filter check box panel beside it. Every row's Tag
    /// holds a BindingInfo, and the drag, disconnect and change handlers all depend on that.
    /// </summary>
    public class DestPanelModuleConnectionsControl : BaseConnectionsControl
	{
		private Quasario.Designer.Controls.ConnectionImages connectionImages_ = new Quasario.Designer.Controls.ConnectionImages();
        /// <summary>
        /// Taken from BindingFilterState.Instance, so the filter applied here is whatever that
        /// shared instance holds, not a per-control setting.
        /// </summary>
        private BindingFilterState bindingFilterState_ = BindingFilterState.Instance;

        /// <summary>
        /// Set only by OnSelectedItem. RefreshBottomList reads its ID to skip the selected device's
        /// own bindings, so it must be non-null once currentBindings_ holds anything.
        /// </summary>
        SystemItem m_selectedItem;
        private BindingFilterControl m_bindingFilterControl;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Quasario.Designer.Controls.ListViewEx moduleListView_;
        private ColumnHeader columnHeaderDevice;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderLocation;
        private ColumnHeader columnHeaderWatts;
        /// <summary>
        /// Class name fixed by RefreshBottomList(info). It is used to fetch bindings, to match a
        /// row's class, and again by OnBindingChanged when it refetches.
        /// </summary>
        private string currentBindingClass = "";
        private ColumnHeader columnHeaderConnections;
        /// <summary>
        /// Bindings of the opposite side for currentBindingClass. It stays null until
        /// RefreshBottomList(info) is called with a consumer or provider binding, and the rebuild
        /// shows an empty list while it is null.
        /// </summary>
        private ArrayList currentBindings_;
        private Quasario.Designer.Controls.GradientPanel bottomHeader_;
        /// <summary>
        /// Runs only between DragEnter and DragLeave or DragDrop. Each 300 ms tick scrolls the list
        /// when the cursor is near its top or bottom edge.
        /// </summary>
        private System.Windows.Forms.Timer scrollTimer_;
        /// <summary>
        /// When false, the Available Dimming column is removed and each row gets one fewer
        /// sub-item, so the two stay aligned.
        /// </summary>
        private bool supportsDimming_;
        /// <summary>
        /// When false, the dimming and relay check boxes are hidden. They keep their designer
        /// default of checked, so that part of the row filter always passes.
        /// </summary>
        private bool showModuleFilter_;
        private SplitContainer splitContainerListOptions;
        private GroupBox groupBoxFilterOptions;
        private CheckBox checkBoxShowUnbound;
        private CheckBox checkBoxShowBound;
        private CheckBox checkBoxShowRelayModules;
        private CheckBox checkBoxShowDimmingModules;
        private MenuItem disconnectItem_;
        private ContextMenu contextMenu_;
        private ColumnHeader columnHeaderAvailableWatts;
        private ColumnHeader columnHeaderAvailableDimmingWatts;
        private ColumnHeader columnHeaderArcFault;
        private CheckBox checkBoxShowNonArchFault;
        private CheckBox checkBoxShowArcFault;
        /// <summary>
        /// -1 means no column has been sorted yet, so the first click on any column sorts
        /// ascending.
        /// </summary>
        private int bottomSortColumn_ = -1;
        /// <summary>
        /// True when the list holds consumer bindings. OnBindingChanged uses it to refetch the same
        /// side the list currently shows.
        /// </summary>
        private bool showingConsumers_ = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public DestPanelModuleConnectionsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Defaults for the designer path. The two-argument constructor overwrites them after
            // this body runs.
            supportsDimming_ = false;
            showModuleFilter_ = false;

            // Each row adds its device image here, and the full refresh clears the list, so image
            // indices restart at 0 on every rebuild.
            moduleListView_.SmallImageList = new ImageList();
            moduleListView_.SmallImageList.ImageSize = new Size(16, 16);

            // These events may be raised off the UI thread, which is why both handlers check
            // InvokeRequired. Dispose removes both subscriptions.
            C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
            C4System.Instance.BindingChanged += new BindingChangedEventHandler(OnBindingChanged);
        }

        /// <summary>
        /// Chains to this() so InitializeComponent and the event subscriptions run first, and only
        /// then sets the two flags.
        /// </summary>
        public DestPanelModuleConnectionsControl(bool supportsDimming, bool showModuleFilter) : this()
        {
            supportsDimming_ = supportsDimming;
            showModuleFilter_ = showModuleFilter;
        }

        /// <summary>
        /// BaseConnectionsControl.OnSelectedItem intercepter.
        /// </summary>
        /// <param name="item">The selected item on the dest panel.</param>
        protected override void OnSelectedItem(SystemItem item)
        {
            // Only stores the item and does not refresh. The next RefreshBottomList call uses it
            // to exclude that device.
            m_selectedItem = item;
        }

        /// <summary>
        /// Refresh the bottom filtered list.
        /// </summary>
        public void RefreshBottomList(BaseConnectionsControl.BindingInfo info)
        {
            // The parameterless overload called at the end restores the default cursor.
            Cursor.Current = Cursors.WaitCursor;
            this.currentBindingClass = info.BindingClass;

            // Hiding the boxes does not uncheck them, so dimming and relay modules both stay
            // visible.
            if (!showModuleFilter_)
            {
                checkBoxShowDimmingModules.Hide();
                checkBoxShowRelayModules.Hide();
            }

            if (!supportsDimming_)
            {
                // Runs on every call. The column is dropped before the first row is built, so
                // sub-item positions match the remaining headers.
                moduleListView_.Columns.Remove(columnHeaderAvailableDimmingWatts);
            }

            // A consumer selection shows providers of the same class as output devices, and a
            // provider selection shows consumers as input devices. For any other binding type,
            // only the class name changes and the previous list and side are kept.
            if (info.Binding is ConsumerBinding)
            {
                bottomHeader_.Text = String.Format("{0} Output Devices", currentBindingClass);                
                currentBindings_ = C4System.Instance.BindingManager.GetProviderBindingsByClass(currentBindingClass);
                showingConsumers_ = false;
            }
            else if (info.Binding is ProviderBinding)
            {
                bottomHeader_.Text = String.Format("{0} Input Devices", currentBindingClass);                
                currentBindings_ = C4System.Instance.BindingManager.GetConsumerBindingsByClass(currentBindingClass);
                showingConsumers_ = true;
            }

            this.RefreshBottomList();
        }

        private void BindingFilterControl_FilterChanged(object sender, EventArgs e)
        {
            this.RefreshBottomList();
        }

        /// <summary>
        /// Rebuilds every row from currentBindings_. A binding becomes a row only if it passes the
        /// shared filter, is not on the selected device, carries currentBindingClass, and passes
        /// all three check box tests.
        /// </summary>
        public void RefreshBottomList()
        {
            if (Cursor.Current != Cursors.WaitCursor)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            // Paired with EndUpdate below, so clearing and re-adding the rows does not repaint
            // once per row.
            moduleListView_.BeginUpdate();

            m_bindingFilterControl.SetColor();

            List<ListViewItem> items = new List<ListViewItem>();

            // Rows and images are cleared together because SetItemText appends one image per row
            // and stores its index.
            moduleListView_.Items.Clear();
            moduleListView_.SmallImageList.Images.Clear();
            if (this.currentBindings_ != null)
            {
                // Cast throws InvalidCastException if any element of the ArrayList is not a
                // Binding.
                foreach (Quasario.Client.Binding binding in bindingFilterState_.FilterBindings(this.currentBindings_.Cast<Quasario.Client.Binding>().ToList()))
                {
                    // Skips bindings that belong to the device selected on the other panel.
                    if (binding.DeviceID != this.m_selectedItem.ID)
                    {
                        // The break after the first match means a binding yields at most one row,
                        // even if its class list repeats the class.
                        foreach (string bindingClass in binding.Classes)
                        {
                            if (bindingClass == this.currentBindingClass)
                            {
                                bool bDimmingModule = false;
                                string arcFaultString = "";
                                // With an empty BindingInfo, the binding counts as a relay module
                                // and gets an empty arc fault string, so the arc fault test passes
                                // whatever those boxes say. A non-empty document without a
                                // dimming_module node throws NullReferenceException at the next
                                // Parse.
                                if (binding.BindingInfo.Length > 0)
                                {
                                    XmlDocument doc = new XmlDocument();
                                    doc.LoadXml(binding.BindingInfo);
                                    // The root is taken as the document's first child, so the XML
                                    // must begin with its root element.
                                    XmlNode info = doc.FirstChild;
                                    bDimmingModule = Boolean.Parse(info.SelectSingleNode("dimming_module").InnerXml);
                                    if (info.SelectSingleNode("arc_fault") != null)
                                        arcFaultString = Boolean.Parse(info.SelectSingleNode("arc_fault").InnerXml) ? "Yes" : "No";
                                }

                                // All three tests must hold. Example: a bound dimming module with
                                // arc_fault true needs Show Dimming Modules, Show Bound Items and
                                // Show Arc Fault Modules all checked, and unchecking any one of
                                // them hides the row.
                                if (((checkBoxShowDimmingModules.Checked && bDimmingModule) || 
                                    (checkBoxShowRelayModules.Checked && !bDimmingModule)) &&
                                    ((checkBoxShowBound.Checked && binding.Bound) ||
                                    (checkBoxShowUnbound.Checked && !binding.Bound)) &&
                                    (arcFaultString == "" || ((checkBoxShowArcFault.Checked && arcFaultString == "Yes") || (checkBoxShowNonArchFault.Checked && arcFaultString == "No"))))
                                {
                                    ListViewItem item = new ListViewItem();
                                    // A new BindingInfo per row records the matched class.
                                    // SetItemText, the drop handler and the disconnect logic all
                                    // read it from the row's Tag.
                                    BaseConnectionsControl.BindingInfo info = new BaseConnectionsControl.BindingInfo();

                                    info.Binding = binding;
                                    info.BindingClass = bindingClass;
                                    info.BindingType = binding.BindingType;
                                    item.Tag = info;

                                    this.SetItemText(item);

                                    items.Add(item);
                                }

                                break;
                            }
                        }
                    }
                }
            }

            // Rows are added in one AddRange so the list view takes them in a single batch.
            if (items.Count > 0)
            {
                moduleListView_.Items.AddRange(items.ToArray());
            }
            moduleListView_.EndUpdate();
            // Forces the repaint before the cursor is reset.
            this.Update();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fills the row's text and sub-items from the Tag's binding. Rows without a BindingInfo
        /// tag are left unchanged, and it can be called again on an existing row.
        /// </summary>
        private void SetItemText(ListViewItem item)
        {
            BaseConnectionsControl.BindingInfo info = item.Tag as BaseConnectionsControl.BindingInfo;
            if (info != null)
            {
                ConsumerBinding cBinding = info.Binding as ConsumerBinding;
                ProviderBinding pBinding = info.Binding as ProviderBinding;

                string bindingName = info.Binding.Name;
                string bindingType = info.Binding.BindingType.ToString();
                string bindingClass = info.BindingClass;
                string bindingInfo = info.Binding.BindingInfo;
                string boundDeviceName = "";
                string wattsString = "";
                string availableWattsString = "";
              
                string availableDimmingWattsString = "";
                string arcFaultString = "";

                // An empty BindingInfo leaves the Watts, Available Watts, Available Dimming and
                // Arc Fault cells blank.
                if (bindingInfo.Length > 0)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(bindingInfo);
                    XmlNode info_node = doc.FirstChild;

                    // Bindings carrying the PANEL_0-10V_LIGHT class also show no wattage or arc
                    // fault values, even when their XML has them.
                    if (! info.Binding.Classes.Contains("PANEL_0-10V_LIGHT"))
                    {
                        XmlNode wattsNode = info_node.SelectSingleNode("watts");
                        if (wattsNode != null)
                            wattsString = wattsNode.InnerXml;

                        wattsNode = info_node.SelectSingleNode("available_watts");
                        if (wattsNode != null)
                            availableWattsString = wattsNode.InnerXml;

                        wattsNode = info_node.SelectSingleNode("available_dimming_watts");
                        if (wattsNode != null)
                            availableDimmingWattsString = wattsNode.InnerXml;

                        XmlNode arcFaultNode = info_node.SelectSingleNode("arc_fault");
                        if (arcFaultNode != null)
                            arcFaultString = Boolean.Parse(arcFaultNode.InnerXml) ? "Yes" : "No";
                    }
                }

                // For a consumer, the cell shows its provider as "Device->Binding". Example: a
                // provider named Out1 on device Panel gives "Panel->Out1". If the provider has no
                // device, the cell starts with "->".
                if (cBinding != null)
                {
                    if (cBinding.Provider != null)
                    {
                        foreach (string class_ in cBinding.Provider.BoundClasses)
                        {
                            if (class_ == info.BindingClass)
                            {
                                string providerBindingName = (cBinding.Provider.Device != null) ? cBinding.Provider.Device.Name : "";
                                boundDeviceName = String.Format("{0}->{1}", providerBindingName, cBinding.Provider.Name);
                            }
                        }
                    }
                }
                else if (pBinding != null)
                {
                    // For a provider, every consumer is appended, separated by ", ". Example: two
                    // consumers give "D1->L1, D2->L2".
                    if (pBinding.Consumers != null)
                    {
                        foreach (BoundBinding consumer in pBinding.Consumers)
                        {
                            string consumerDeviceName = (consumer.Device != null) ? consumer.Device.Name : "";
                            boundDeviceName += String.Format("{0}{1}->{2}", (boundDeviceName.Length > 0) ? ", " : "", consumerDeviceName, consumer.Name);
                        }
                    }
                }

                // Clearing first keeps repeated calls from appending a second set of columns.
                // Setting Text afterwards fills the first column.
                item.SubItems.Clear();

                string deviceName = "";
                string locationName = "";

                if (info.Binding.Device != null)
                {
                    deviceName = info.Binding.Device.Name;

                    if (info.Binding.Device.Parent != null)
                    {
                        locationName = info.Binding.Device.Parent.Name;
                    }

                    // Each call appends the device's image and keeps its index. Only the full
                    // refresh empties the image list.
                    item.ImageIndex = moduleListView_.SmallImageList.Images.Add(info.Binding.Device.SmallImage, Color.Transparent);
                }

                item.Text = deviceName;
                
                // The order must match the column headers: Name, Location, Watts, Arc Fault,
                // Connections, Available Watts, then Available Dimming only when that column was
                // kept.
                if (supportsDimming_)
                {
                    item.SubItems.AddRange(new string[] { bindingName, locationName, wattsString, arcFaultString, boundDeviceName, availableWattsString, availableDimmingWattsString });
                }
                else
                {
                    item.SubItems.AddRange(new string[] { bindingName, locationName, wattsString, arcFaultString, boundDeviceName, availableWattsString });
                }           
            }
        }

        /// <summary>
        /// Acts on the first selected row. It asks for confirmation per bound class and calls
        /// UnBind for each Yes. It does not rebuild the list itself.
        /// </summary>
        private void DisconnectSelectedItem()
        {
            ListView listView = null;

            listView = moduleListView_;

            if (listView != null && listView.SelectedItems.Count > 0)
            {
                BaseConnectionsControl.BindingInfo info = listView.SelectedItems[0].Tag as BaseConnectionsControl.BindingInfo;
                if (info != null)
                {
                    ConsumerBinding cBinding = info.Binding as ConsumerBinding;
                    ProviderBinding pBinding = info.Binding as ProviderBinding;

                    if (cBinding != null)
                    {
                        if (cBinding.Provider != null)
                        {
                            foreach (string class_ in cBinding.Provider.BoundClasses)
                            {
                                // One dialog per class the provider is bound in, so a provider
                                // bound in two classes asks twice. Each confirmed class is unbound
                                // using the consumer's own device and binding IDs.
                                if (DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to disconnect {0} from {1}?", cBinding.Device.Name, (cBinding.Provider.Device != null) ? cBinding.Provider.Device.Name : ""), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    C4System.Instance.BindingManager.UnBind(cBinding.DeviceID, cBinding.ID, class_);
                                }
                            }
                        }
                    }
                    else if (pBinding != null)
                    {
                        if (pBinding.Consumers != null)
                        {
                            // For a provider row, each consumer is asked about separately and
                            // unbound by its own device and binding IDs. Declining one does not
                            // stop the others.
                            foreach (BoundBinding consumer in pBinding.Consumers)
                            {
                                foreach (string class_ in consumer.BoundClasses)
                                {
                                    if (DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to disconnect {0} from {1}?", pBinding.Device.Name, (consumer.Device != null) ? consumer.Device.Name : ""), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                    {
                                        C4System.Instance.BindingManager.UnBind(consumer.DeviceID, consumer.ID, class_);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void OnItemChanged(SystemItem item)
        {
            // BeginInvoke re-posts the same call to the UI thread without waiting, and the early
            // return keeps the off-thread call from touching the controls.
            if (InvokeRequired)
            {
                BeginInvoke(new ItemChangedEventHandler(OnItemChanged), new object[] { item });
                return;
            }

            // Only proxy devices matter here. A matching row gets its Device cell renamed, then
            // the whole list is rebuilt.
            if (item is ProxyDevice)
            {
                foreach (ListViewItem lvi in moduleListView_.Items)
                {
                    BaseConnectionsControl.BindingInfo info = lvi.Tag as BaseConnectionsControl.BindingInfo;
                    // Every row has a BindingInfo tag because RefreshBottomList creates them all
                    // that way.
                    if (info.Binding.Device != null && info.Binding.Device.ID == item.ID)
                    {
                        lvi.SubItems[0].Text = item.Name;
                        this.RefreshBottomList();
                    }
                }
            }
        }

        private void OnBindingChanged(Quasario.Client.Binding binding)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new BindingChangedEventHandler(OnBindingChanged), new object[] { binding });
                return;
            }

            // Refetches the same side the list shows, so the following rebuild sees added or
            // removed bindings.
            this.currentBindings_ = this.showingConsumers_ ? C4System.Instance.BindingManager.GetConsumerBindingsByClass(this.currentBindingClass) : C4System.Instance.BindingManager.GetProviderBindingsByClass(this.currentBindingClass);
            foreach (ListViewItem lvi in moduleListView_.Items)
            {
                BaseConnectionsControl.BindingInfo info = lvi.Tag as BaseConnectionsControl.BindingInfo;
                // The row is matched on both device ID and binding ID. Its binding is replaced
                // with the changed one before the row text and the list are rebuilt.
                if (info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
                {
                    info.Binding = binding;
                    this.SetItemText(lvi);
                    this.RefreshBottomList();
                }
            }
        }

        private void OnColumnClickLightList(object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Clicking a new column sorts it ascending, and clicking the same column again toggles
            // the direction. Example: two clicks on Watts give ascending, then descending.
            if (e.Column != bottomSortColumn_)
            {
                bottomSortColumn_ = e.Column;
                moduleListView_.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                if (moduleListView_.Sorting == SortOrder.Ascending)
                {
                    moduleListView_.Sorting = SortOrder.Descending;
                }
                else
                {
                    moduleListView_.Sorting = SortOrder.Ascending;
                }
            }

            // Assigning ListViewItemSorter makes the list view sort immediately with the new
            // comparer.
            moduleListView_.ListViewItemSorter = new ListViewItemComparer(e.Column, moduleListView_.Sorting);

            Cursor.Current = Cursors.Default;
        }

        private void OnLightListView_DragDrop(object sender, DragEventArgs e)
        {
            // Stops edge scrolling, since the drag has ended.
            this.scrollTimer_.Enabled = false;

            // The target is the selected row rather than the row under the drop point. DragOver
            // keeps the hovered row selected, so the two normally coincide.
            BaseConnectionsControl.BindingInfo sourceInfo = e.Data.GetData(typeof(BaseConnectionsControl.BindingInfo)) as BaseConnectionsControl.BindingInfo;
            BaseConnectionsControl.BindingInfo targetInfo = null;

            if (moduleListView_.SelectedItems.Count > 0)
            {
                targetInfo = moduleListView_.SelectedItems[0].Tag as BaseConnectionsControl.BindingInfo;
            }

            if (sourceInfo != null && targetInfo != null)
            {
                Quasario.Client.Binding sourceBinding = sourceInfo.Binding;
                Quasario.Client.Binding targetBinding = targetInfo.Binding;

                // The source XML is parsed without checks, so an empty BindingInfo or a missing
                // dimmable node throws.
                XmlDocument sourceDoc = new XmlDocument();
                sourceDoc.LoadXml(sourceBinding.BindingInfo);
                XmlNode sourceInfoNode = sourceDoc.FirstChild;

                bool bSourceArcFault = false;
                int sourceWatts = 0;
                bool bSourceDimmable = Boolean.Parse(sourceInfoNode.SelectSingleNode("dimmable").InnerXml);

                // Watts and arc fault are read only for the three light classes. Any other source
                // counts as 0 W and non-arc-fault.
                if (sourceBinding.Classes.Contains("PANEL_DIM_LIGHT") || sourceBinding.Classes.Contains("PANEL_NONDIM_LIGHT") || sourceBinding.Classes.Contains("PANEL_0-10V_ON/OFF"))
                {
                    sourceWatts = Int32.Parse(sourceInfoNode.SelectSingleNode("watts").InnerXml);

                    if (sourceInfoNode.SelectSingleNode("arc_fault") != null)
                        bSourceArcFault = Boolean.Parse(sourceInfoNode.SelectSingleNode("arc_fault").InnerXml);
                }

                int targetWatts = 0;
                int channel = 0;
                int numCircuits = 0;
                int numLights = 0;
                bool bDimmingModule = false;
                bool bTargetDimmable = false;
                bool bTargetArcFault = false;
                int targetAvailWatts = 0;
                int targetDimmingAvailWatts = 0;

                // A target with no BindingInfo gets int.MaxValue available watts, so the wattage
                // check cannot fail for it, and all its other values stay 0 or false.
                if (targetBinding.BindingInfo.Length > 0)
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(targetBinding.BindingInfo);
                    XmlNode xnode = xdoc.FirstChild;

                    if (targetBinding.Classes.Contains("PANEL_DIM_LIGHT") || sourceBinding.Classes.Contains("PANEL_NONDIM_LIGHT") || sourceBinding.Classes.Contains("PANEL_0-10V_ON/OFF"))
                    {
                        targetWatts = Int32.Parse(xnode.SelectSingleNode("watts").InnerXml);
                        if (xnode.SelectSingleNode("arc_fault") != null)
                            bTargetArcFault = Boolean.Parse(xnode.SelectSingleNode("arc_fault").InnerXml);
                        targetAvailWatts = Int32.Parse(xnode.SelectSingleNode("available_watts").InnerXml);
                    }
                    
                    channel = Int32.Parse(xnode.SelectSingleNode("channel").InnerXml);
                    channel = Int32.Parse(xnode.SelectSingleNode("circuit").InnerXml);
                    numCircuits = Int32.Parse(xnode.SelectSingleNode("num_circuits").InnerXml);
                    numLights = Int32.Parse(xnode.SelectSingleNode("num_lights").InnerXml);
                    bDimmingModule = Boolean.Parse(xnode.SelectSingleNode("dimming_module").InnerXml);

                    // Dimming capacity and the dimmable flag are read only for dimming modules, so
                    // a relay module never reaches the dimming wattage check.
                    if (bDimmingModule)
                    {
                        targetDimmingAvailWatts = Int32.Parse(xnode.SelectSingleNode("available_dimming_watts").InnerXml);
                        bTargetDimmable = Boolean.Parse(xnode.SelectSingleNode("dimmable").InnerXml);
                    }
                }
                else
                {
                    targetAvailWatts = Int32.MaxValue;
                }

                // These hold load already counted on the target circuit. It is added back in the
                // capacity checks, so re-dropping a light already on this circuit is not counted
                // twice.
                int sourceTargetBindingWatts = 0;
                int sourceTargetBindingAvailWatts = 0;

                // Checks and binding run only for a consumer source. Dropping a provider binding
                // does nothing.
                if (sourceBinding is ConsumerBinding)
                {
                    if (sourceBinding.Bound)
                    {
                        bool boundMatch = false;
                        ConsumerBinding consumerBinding = sourceBinding as ConsumerBinding;
                        if (targetBinding.DeviceID == consumerBinding.Provider.DeviceID)
                        {
                            int targetChannel = 1;                            
                            // Circuit number is the provider ID modulo 100, plus one. Example: ID
                            // 205 gives circuit 6. A two-circuit dimming module with 8 lights puts
                            // it on channel 2 because 6 > 4. A relay module puts it on channel
                            // (6+1)/2 = 3.
                            int circuit = (consumerBinding.Provider.ID % 100) + 1;

                            if (bDimmingModule)
                            {
                                if (numCircuits == 2)
                                {
                                    if (circuit > (numLights / 2))
                                        targetChannel = 2;
                                }
                                else
                                {
                                    boundMatch = true;
                                }
                            }
                            else
                            {
                                targetChannel = (circuit + 1) / 2;
                            }

                            boundMatch = targetChannel == channel;
                        }

                        if (boundMatch)
                        {
                            // The source's own watts are credited back when it already sits on
                            // this circuit. For an arc fault target with a dimmable source, they
                            // are credited to dimming capacity too.
                            sourceTargetBindingWatts = sourceWatts;

                            if (bTargetArcFault && bSourceDimmable)
                            {
                                sourceTargetBindingAvailWatts = sourceWatts;
                            }
                        }
                    }

                    // A target that is already bound adds its own watts to the credit.
                    if (targetBinding.Bound)
                    {
                        sourceTargetBindingWatts += targetWatts;

                        if (bDimmingModule && bTargetArcFault && bTargetDimmable)
                            sourceTargetBindingAvailWatts = targetWatts;
                    }


                    // The checks run in order: single connection, wattage, arc fault match,
                    // dimming wattage. The first failure shows a warning and abandons the drop.
                    if (sourceBinding.Bound && !sourceBinding.OneToMany)
                    {
                        string message = String.Format("Only one device can be connected to the {0} {1} connection.", sourceBinding.Device.Name, sourceBinding.Name);
                        MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Example: 600 available minus a 150 W source plus 0 credit leaves 450, so the
                    // drop is allowed. With 100 available, the result is -50 and the drop is
                    // refused.
                    if ((targetAvailWatts - sourceWatts + sourceTargetBindingWatts) < 0)
                    {
                        string message = String.Format("Circuit {0} is over max wattage.", channel);
                        MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Refused only when an arc fault light goes onto a non-arc-fault target. A
                    // non-arc-fault light may go onto an arc fault target.
                    if ((sourceBinding.Classes.Contains("PANEL_DIM_LIGHT") || sourceBinding.Classes.Contains("PANEL_NONDIM_LIGHT") || sourceBinding.Classes.Contains("PANEL_0-10V_ON/OFF")) && 
                        (!bTargetArcFault && bSourceArcFault))
                    {
                        string message = String.Format("Circuit {0} Arc Fault types do not match.", channel);
                        MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (bDimmingModule && bTargetArcFault && bTargetDimmable && ((targetDimmingAvailWatts - sourceWatts + sourceTargetBindingAvailWatts) < 0))
                    {
                        string message = String.Format("Circuit {0} is over max dimming wattage.", channel);
                        MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Takes the first class common to both bindings, in the source's class order.
                    // If none is shared, null is passed to Bind, which DragOver normally prevents
                    // by refusing the drop.
                    string bindingClass = null;
                    foreach (string cls in sourceBinding.Classes)
                    {
                        foreach (string tCls in targetBinding.Classes)
                        {
                            if (cls == tCls)
                            {
                                bindingClass = cls;
                                break;
                            }
                        }

                        if (bindingClass != null)
                            break;
                    }

                    C4System.Instance.BindingManager.Bind(targetBinding.DeviceID, targetBinding.ID, sourceBinding.DeviceID, sourceBinding.ID, bindingClass);
                }
            }
        }

        private void OnLightListView_DragEnter(object sender, DragEventArgs e)
        {
            // Edge scrolling starts when the drag enters the list.
            this.scrollTimer_.Enabled = true;
        }

        private void OnLightListView_DragLeave(object sender, EventArgs e)
        {
            this.scrollTimer_.Enabled = false;
        }

        private void OnLightListView_DragOver(object sender, DragEventArgs e)
        {
            Point p = this.moduleListView_.PointToClient(new Point(e.X, e.Y));
            this.moduleListView_.Focus();
            // The default refuses the drop, and it is switched to Copy only when a class match is
            // found below.
            e.Effect = DragDropEffects.None;
            BaseConnectionsControl.BindingInfo sourceInfo = e.Data.GetData(typeof(BaseConnectionsControl.BindingInfo)) as BaseConnectionsControl.BindingInfo;
            
            if (sourceInfo != null)
            {
                ListViewItem selected = this.moduleListView_.GetItemAt(p.X, p.Y);
                if (selected != null)
                {
                    // Selecting the hovered row is what lets DragDrop find its target.
                    selected.Selected = true;

                    BaseConnectionsControl.BindingInfo targetInfo = selected.Tag as BaseConnectionsControl.BindingInfo;
                    if (targetInfo != null)
                    {
                        foreach (string targetClass in targetInfo.Binding.Classes)
                        {
                            // One class shared by source and target is enough to allow the drop.
                            if (sourceInfo.ContainsBindingClass(targetClass))
                            {
                                e.Effect = DragDropEffects.Copy;
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void OnLightListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete disconnects the selected row, the same as the menu item.
            if (e.KeyCode == Keys.Delete)
            {
                if (sender is ListView)
                {
                    this.DisconnectSelectedItem();
                }
            }
        }

        private void OnLightListView_MouseUp(object sender, MouseEventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView != null)
            {
                listView.Focus();

                if (e.Button == MouseButtons.Right)
                {
                    // The menu is disabled first, so a click on empty space or on an untagged row
                    // still shows the menu with Disconnect greyed out.
                    this.disconnectItem_.Enabled = false;

                    ListViewItem item = listView.GetItemAt(e.X, e.Y);
                    if (item != null)
                    {
                        item.Selected = true;

                        BaseConnectionsControl.BindingInfo info = item.Tag as BaseConnectionsControl.BindingInfo;

                        if (info != null)
                        {
                            ConsumerBinding cBinding = info.Binding as ConsumerBinding;
                            ProviderBinding pBinding = info.Binding as ProviderBinding;

                            if (cBinding != null)
                            {
                                // Enabled when there is a bound side. A provider with an empty,
                                // non-null consumer list still enables it.
                                this.disconnectItem_.Enabled = cBinding.Provider != null;
                            }
                            else if (pBinding != null)
                            {
                                this.disconnectItem_.Enabled = pBinding.Consumers != null;
                            }
                        }
                    }

                    this.contextMenu_.Show(listView, new Point(e.X, e.Y));
                }
            }
        }

        private void OnClickDisconnect(object sender, EventArgs e)
        {
            this.DisconnectSelectedItem();
        }

        private void OnScrollTimer(object sender, EventArgs e)
        {
            // Reads the live mouse position, since timer ticks carry no coordinates. Nothing
            // happens unless the cursor is over a row.
            Point p = moduleListView_.PointToClient(Control.MousePosition);
            ListViewItem item = moduleListView_.GetItemAt(p.X, p.Y);
            if (item != null)
            {
                Rectangle bounds = item.GetBounds(ItemBoundsPortion.Entire);
                // Example with 17-pixel rows: y < 34 scrolls up one row, and y greater than the
                // list height minus 17 scrolls down one row. The hovered row is deselected, and
                // DragOver reselects whatever row is under the cursor next.
                if (p.Y < bounds.Height * 2)
                {
                    if (item.Index > 0)
                    {
                        item.Selected = false;
                        moduleListView_.Items[item.Index - 1].EnsureVisible();
                    }
                }
                else if (p.Y > moduleListView_.Size.Height - bounds.Height)
                {
                    if (moduleListView_.Items.Count > (item.Index + 1))
                    {
                        item.Selected = false;
                        moduleListView_.Items[item.Index + 1].EnsureVisible();
                    }
                }
            }
        }

        private void OnCheckBoxShowBound_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshBottomList();
        }

        private void OnCheckBoxShowUnbound_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshBottomList();
        }

        /// <summary>
        /// Wired to the Show Dimming Modules box. Like the other check box handlers, it simply
        /// rebuilds the list with the new filter.
        /// </summary>
        private void OnCheckBoxShowDimmable_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshBottomList();
        }

        private void OnCheckBoxShowNonDimmable_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshBottomList();
        }

        private void checkBoxShowArcFault_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshBottomList();
        }

        private void checkBoxShowNonArchFault_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshBottomList();
        }

        /// <summary>
        /// Removing the handlers matters because the C4System.Instance events would otherwise keep
        /// this control reachable and keep calling it after disposal. Removal with new delegates
        /// works because delegates compare by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
                C4System.Instance.BindingChanged -= new BindingChangedEventHandler(OnBindingChanged);
                m_bindingFilterControl.FilterChanged -= new EventHandler(BindingFilterControl_FilterChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class releases its own resources after the subscriptions and components are
            // cleaned up.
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
            this.scrollTimer_ = new System.Windows.Forms.Timer(this.components);
            this.splitContainerListOptions = new System.Windows.Forms.SplitContainer();
            this.moduleListView_ = new Quasario.Designer.Controls.ListViewEx();
            this.columnHeaderDevice = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLocation = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWatts = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderArcFault = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderConnections = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAvailableWatts = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAvailableDimmingWatts = new System.Windows.Forms.ColumnHeader();
            this.groupBoxFilterOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxShowNonArchFault = new System.Windows.Forms.CheckBox();
            this.checkBoxShowArcFault = new System.Windows.Forms.CheckBox();
            this.checkBoxShowRelayModules = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDimmingModules = new System.Windows.Forms.CheckBox();
            this.checkBoxShowUnbound = new System.Windows.Forms.CheckBox();
            this.checkBoxShowBound = new System.Windows.Forms.CheckBox();
            this.m_bindingFilterControl = new Quasario.Designer.Connections.BindingFilterControl();
            this.bottomHeader_ = new Quasario.Designer.Controls.GradientPanel();
            this.disconnectItem_ = new System.Windows.Forms.MenuItem();
            this.contextMenu_ = new System.Windows.Forms.ContextMenu();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerListOptions)).BeginInit();
            this.splitContainerListOptions.Panel1.SuspendLayout();
            this.splitContainerListOptions.Panel2.SuspendLayout();
            this.splitContainerListOptions.SuspendLayout();
            this.groupBoxFilterOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollTimer_
            // 
            this.scrollTimer_.Interval = 300;
            this.scrollTimer_.Tick += new System.EventHandler(this.OnScrollTimer);
            // 
            // splitContainerListOptions
            // 
            this.splitContainerListOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerListOptions.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerListOptions.IsSplitterFixed = true;
            this.splitContainerListOptions.Location = new System.Drawing.Point(0, 23);
            this.splitContainerListOptions.Name = "splitContainerListOptions";
            // 
            // splitContainerListOptions.Panel1
            // 
            this.splitContainerListOptions.Panel1.Controls.Add(this.moduleListView_);
            // 
            // splitContainerListOptions.Panel2
            // 
            this.splitContainerListOptions.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerListOptions.Panel2.Controls.Add(this.groupBoxFilterOptions);
            this.splitContainerListOptions.Size = new System.Drawing.Size(845, 219);
            this.splitContainerListOptions.SplitterDistance = 657;
            this.splitContainerListOptions.TabIndex = 10;
            // 
            // moduleListView_
            // 
            this.moduleListView_.AllowDrop = true;
            this.moduleListView_.AlternateRows = false;
            this.moduleListView_.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.moduleListView_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDevice,
            this.columnHeaderName,
            this.columnHeaderLocation,
            this.columnHeaderWatts,
            this.columnHeaderArcFault,
            this.columnHeaderConnections,
            this.columnHeaderAvailableWatts,
            this.columnHeaderAvailableDimmingWatts});
            this.moduleListView_.CustomHighlight = false;
            this.moduleListView_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleListView_.FullRowSelect = true;
            this.moduleListView_.HideSelection = false;
            this.moduleListView_.HighlightColor = System.Drawing.SystemColors.Highlight;
            this.moduleListView_.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            this.moduleListView_.Location = new System.Drawing.Point(0, 0);
            this.moduleListView_.MultiSelect = false;
            this.moduleListView_.Name = "moduleListView_";
            this.moduleListView_.Size = new System.Drawing.Size(657, 219);
            this.moduleListView_.TabIndex = 8;
            this.moduleListView_.UseCompatibleStateImageBehavior = false;
            this.moduleListView_.View = System.Windows.Forms.View.Details;
            this.moduleListView_.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickLightList);
            this.moduleListView_.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnLightListView_DragDrop);
            this.moduleListView_.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnLightListView_DragEnter);
            this.moduleListView_.DragOver += new System.Windows.Forms.DragEventHandler(this.OnLightListView_DragOver);
            this.moduleListView_.DragLeave += new System.EventHandler(this.OnLightListView_DragLeave);
            this.moduleListView_.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnLightListView_KeyDown);
            this.moduleListView_.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnLightListView_MouseUp);
            // 
            // columnHeaderDevice
            // 
            this.columnHeaderDevice.Text = "Device";
            this.columnHeaderDevice.Width = 165;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 107;
            // 
            // columnHeaderLocation
            // 
            this.columnHeaderLocation.Text = "Location";
            this.columnHeaderLocation.Width = 92;
            // 
            // columnHeaderWatts
            // 
            this.columnHeaderWatts.Text = "Watts";
            // 
            // columnHeaderArcFault
            // 
            this.columnHeaderArcFault.Text = "Arc Fault";
            // 
            // columnHeaderConnections
            // 
            this.columnHeaderConnections.Text = "Connections";
            this.columnHeaderConnections.Width = 278;
            // 
            // columnHeaderAvailableWatts
            // 
            this.columnHeaderAvailableWatts.Text = "Available Watts";
            this.columnHeaderAvailableWatts.Width = 100;
            // 
            // columnHeaderAvailableDimmingWatts
            // 
            this.columnHeaderAvailableDimmingWatts.Text = "Available Dimming";
            this.columnHeaderAvailableDimmingWatts.Width = 100;
            // 
            // groupBoxFilterOptions
            // 
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowNonArchFault);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowArcFault);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowRelayModules);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowDimmingModules);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowUnbound);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowBound);
            this.groupBoxFilterOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFilterOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxFilterOptions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            this.groupBoxFilterOptions.Size = new System.Drawing.Size(184, 160);
            this.groupBoxFilterOptions.TabIndex = 7;
            this.groupBoxFilterOptions.TabStop = false;
            this.groupBoxFilterOptions.Text = "Filter Options";
            // 
            // checkBoxShowNonArchFault
            // 
            this.checkBoxShowNonArchFault.AutoSize = true;
            this.checkBoxShowNonArchFault.Checked = true;
            this.checkBoxShowNonArchFault.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowNonArchFault.Location = new System.Drawing.Point(21, 136);
            this.checkBoxShowNonArchFault.Name = "checkBoxShowNonArchFault";
            this.checkBoxShowNonArchFault.Size = new System.Drawing.Size(164, 17);
            this.checkBoxShowNonArchFault.TabIndex = 9;
            this.checkBoxShowNonArchFault.Text = "Show Non-Arc Fault Modules";
            this.checkBoxShowNonArchFault.UseVisualStyleBackColor = true;
            this.checkBoxShowNonArchFault.CheckedChanged += new System.EventHandler(this.checkBoxShowNonArchFault_CheckedChanged);
            // 
            // checkBoxShowArcFault
            // 
            this.checkBoxShowArcFault.AutoSize = true;
            this.checkBoxShowArcFault.Checked = true;
            this.checkBoxShowArcFault.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowArcFault.Location = new System.Drawing.Point(21, 113);
            this.checkBoxShowArcFault.Name = "checkBoxShowArcFault";
            this.checkBoxShowArcFault.Size = new System.Drawing.Size(141, 17);
            this.checkBoxShowArcFault.TabIndex = 8;
            this.checkBoxShowArcFault.Text = "Show Arc Fault Modules";
            this.checkBoxShowArcFault.UseVisualStyleBackColor = true;
            this.checkBoxShowArcFault.CheckedChanged += new System.EventHandler(this.checkBoxShowArcFault_CheckedChanged);
            // 
            // checkBoxShowRelayModules
            // 
            this.checkBoxShowRelayModules.AutoSize = true;
            this.checkBoxShowRelayModules.Checked = true;
            this.checkBoxShowRelayModules.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowRelayModules.Location = new System.Drawing.Point(21, 90);
            this.checkBoxShowRelayModules.Name = "checkBoxShowRelayModules";
            this.checkBoxShowRelayModules.Size = new System.Drawing.Size(126, 17);
            this.checkBoxShowRelayModules.TabIndex = 7;
            this.checkBoxShowRelayModules.Text = "Show Relay Modules";
            this.checkBoxShowRelayModules.UseVisualStyleBackColor = true;
            this.checkBoxShowRelayModules.CheckedChanged += new System.EventHandler(this.OnCheckBoxShowNonDimmable_CheckedChanged);
            // 
            // checkBoxShowDimmingModules
            // 
            this.checkBoxShowDimmingModules.AutoSize = true;
            this.checkBoxShowDimmingModules.Checked = true;
            this.checkBoxShowDimmingModules.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowDimmingModules.Location = new System.Drawing.Point(21, 67);
            this.checkBoxShowDimmingModules.Name = "checkBoxShowDimmingModules";
            this.checkBoxShowDimmingModules.Size = new System.Drawing.Size(139, 17);
            this.checkBoxShowDimmingModules.TabIndex = 6;
            this.checkBoxShowDimmingModules.Text = "Show Dimming Modules";
            this.checkBoxShowDimmingModules.UseVisualStyleBackColor = true;
            this.checkBoxShowDimmingModules.CheckedChanged += new System.EventHandler(this.OnCheckBoxShowDimmable_CheckedChanged);
            // 
            // checkBoxShowUnbound
            // 
            this.checkBoxShowUnbound.AutoSize = true;
            this.checkBoxShowUnbound.Checked = true;
            this.checkBoxShowUnbound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowUnbound.Location = new System.Drawing.Point(21, 21);
            this.checkBoxShowUnbound.Name = "checkBoxShowUnbound";
            this.checkBoxShowUnbound.Size = new System.Drawing.Size(128, 17);
            this.checkBoxShowUnbound.TabIndex = 5;
            this.checkBoxShowUnbound.Text = "Show Unbound Items";
            this.checkBoxShowUnbound.UseVisualStyleBackColor = true;
            this.checkBoxShowUnbound.CheckedChanged += new System.EventHandler(this.OnCheckBoxShowUnbound_CheckedChanged);
            // 
            // checkBoxShowBound
            // 
            this.checkBoxShowBound.AutoSize = true;
            this.checkBoxShowBound.Checked = true;
            this.checkBoxShowBound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowBound.Location = new System.Drawing.Point(21, 44);
            this.checkBoxShowBound.Name = "checkBoxShowBound";
            this.checkBoxShowBound.Size = new System.Drawing.Size(115, 17);
            this.checkBoxShowBound.TabIndex = 4;
            this.checkBoxShowBound.Text = "Show Bound Items";
            this.checkBoxShowBound.UseVisualStyleBackColor = true;
            this.checkBoxShowBound.CheckedChanged += new System.EventHandler(this.OnCheckBoxShowBound_CheckedChanged);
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
            // bottomHeader_
            // 
            this.bottomHeader_.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomHeader_.HasBottomBorder = true;
            this.bottomHeader_.HasTopBorder = false;
            this.bottomHeader_.Location = new System.Drawing.Point(0, 0);
            this.bottomHeader_.Name = "bottomHeader_";
            this.bottomHeader_.PanelType = Quasario.Designer.Controls.GradientPanelType.HeaderPrimary;
            this.bottomHeader_.Size = new System.Drawing.Size(845, 23);
            this.bottomHeader_.TabIndex = 7;
            this.bottomHeader_.Text = "Output Devices";
            // 
            // disconnectItem_
            // 
            this.disconnectItem_.Index = 0;
            this.disconnectItem_.Text = "Disconnect";
            this.disconnectItem_.Click += new System.EventHandler(this.OnClickDisconnect);
            // 
            // contextMenu_
            // 
            this.contextMenu_.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.disconnectItem_});
            // 
            // DestPanelModuleConnectionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerListOptions);
            this.Controls.Add(this.m_bindingFilterControl);
            this.Controls.Add(this.bottomHeader_);
            this.Name = "DestPanelModuleConnectionsControl";
            this.Size = new System.Drawing.Size(845, 242);
            this.splitContainerListOptions.Panel1.ResumeLayout(false);
            this.splitContainerListOptions.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerListOptions)).EndInit();
            this.splitContainerListOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
