/*
 * Lists consumer bindings of light, relay and 0-10V classes that belong to devices other than the
 * current driver, and lets the user connect them to the driver's channels or disconnect them.
 * RefreshList picks binding classes by the driver's mode (0-10V, dimming or relay) and passes them
 * through the shared BindingFilterState. It then applies the bound/unbound and arc-fault
 * checkboxes and fills each row through SetItemText. A BindingInfo dragged from another control is
 * dropped on the row that DragOver selected; DragDrop checks one-to-many, circuit wattage,
 * arc-fault and dimming-wattage limits before calling Bind. The Delete key or the context menu
 * calls UnBind after a confirmation, and system-wide item and binding events are marshalled to the
 * UI thread to update rows in place. driver_ is dereferenced by RefreshList and DragDrop, so the
 * driver constructor must be used before either runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using Quasario;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;
using System.Linq;

using Binding = Quasario.Client.Binding;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;


namespace din_rail_module
{
    public class LightConnectionsControl : BaseConnectionsControl
    {
        ConnectionImages connectionImages_ = new ConnectionImages();
        /// <summary>
        /// Source of the mode flags (Is0To10Volt, DimmingModule), the device ID excluded from the
        /// list and the per-circuit wattage arrays; it stays null when only the parameterless
        /// constructor runs.
        /// </summary>
        private Driver driver_;
        /// <summary>
        /// Static, so every instance of this control shares it; it holds the index of the first
        /// visible row so that RefreshList can restore the scroll position after rebuilding the
        /// items.
        /// </summary>
        private static int topItemIndex = 0;
        private IContainer components;
        private ListViewEx lightListView_;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader8;
        /// <summary>
        /// Singleton filter state; RefreshList passes the collected bindings through it before the
        /// checkbox filters are applied.
        /// </summary>
        BindingFilterState m_bindingFilterState = BindingFilterState.Instance;
        private GradientPanel bottomHeader_;
        /// <summary>
        /// Column of the last sort; -1 means nothing is sorted yet, so the first click on any
        /// column sorts ascending.
        /// </summary>
        private int bottomSortColumn_ = -1;
        private ContextMenu contextMenu_;
        private MenuItem disconnectItem_;
        /// <summary>
        /// Enabled only while a drag is over the list; each 300 ms tick may scroll one row, see
        /// OnScrollTimer.
        /// </summary>
        private Timer scrollTimer_;
        private SplitContainer splitContainerListOptions;
        private GroupBox groupBoxFilterOptions;
        private CheckBox checkBoxShowUnbound;
        private CheckBox checkBoxShowBound;
        private CheckBox checkBoxShowNonDimmable_Relays;
        private CheckBox checkBoxShowDimmable_Lights;
        private ColumnHeader columnHeaderArcFault;
        private CheckBox checkBoxShowNonArchFault;
        private CheckBox checkBoxShowArcFault;
        private BindingFilterControl m_bindingFilterControl;

        #region --- constructors --------------------------------------------------------
        /// <summary>
        /// Creates the designer controls, then gives the list an empty 16x16 image list that
        /// RefreshList clears and SetItemText fills with one image per row. It also subscribes to
        /// the system-wide item and binding events, which Dispose removes again.
        /// </summary>
        public LightConnectionsControl()
            : base()
        {
            this.InitializeComponent();

            this.lightListView_.SmallImageList = new ImageList();
            this.lightListView_.SmallImageList.ImageSize = new System.Drawing.Size(16, 16);

            C4System.Instance.ItemChanged += new ItemChangedEventHandler(this.OnItemChanged);
            C4System.Instance.BindingChanged += new BindingChangedEventHandler(this.OnBindingChanged);
        }
        /// <summary>
        /// Chains to the parameterless constructor so that controls and event subscriptions exist
        /// before the driver is stored.
        /// </summary>
        public LightConnectionsControl(Driver driver)
            : this()
        {
            this.driver_ = driver;
        }
        #endregion

        #region --- properties ----------------------------------------------------------
        #endregion

        #region --- methods -------------------------------------------------------------

        /// <summary>
        /// Reads the "dimmable" element under the first node of the binding XML and returns true
        /// when the element is absent. LoadXml throws on malformed XML, and bool.Parse throws on
        /// text other than true or false, so bad data surfaces as an exception.
        /// </summary>
        private bool isDimmable(string xml)
        {
            bool bDimmable = true;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode node = doc.FirstChild.SelectSingleNode("dimmable");
            if (node != null)
            {
                bDimmable = bool.Parse( node.InnerXml);
            }
            return bDimmable;
        }
        private void BindingFilterControl_FilterChanged(object sender, EventArgs e)
        {
            this.RefreshList();
        }
        /// <summary>
        /// Rebuilds the whole list from the binding manager. Call it after any checkbox or filter
        /// change; binding updates alone only rewrite existing rows.
        /// </summary>
        public void RefreshList()
        {
            this.m_bindingFilterControl.SetColor();

            // Saves the scroll position before Items.Clear resets it; it is restored at the end,
            // clamped to the new row count.
            if (this.lightListView_.TopItem != null)
                topItemIndex = this.lightListView_.TopItem.Index;
            this.lightListView_.BeginUpdate();
            this.lightListView_.Items.Clear();
            // SetItemText appends one image per row and stores its index. Clearing here keeps the
            // image indexes in step with the rebuilt rows.
            this.lightListView_.SmallImageList.Images.Clear();

            this.bottomHeader_.Text = "";

            ArrayList bindingList = new ArrayList();

            // The three modes are exclusive and tested in this order, so a driver flagged both
            // 0-10V and dimming is treated as 0-10V. In 0-10V mode the two type checkboxes are
            // hidden and ignored, and only PANEL_0-10V_LIGHT bindings are listed.
            if (driver_.Is0To10Volt)
            {
                this.bottomHeader_.Text = "0-10v Module Channel Devices";
                this.checkBoxShowDimmable_Lights.Visible = false;
                this.checkBoxShowNonDimmable_Relays.Visible = false;
                bindingList.AddRange(C4System.Instance.BindingManager.GetConsumerBindingsByClass("PANEL_0-10V_LIGHT"));
            }
            else if (driver_.DimmingModule)
            {
                // In dimming mode each type checkbox maps to one class: the first to
                // PANEL_DIM_LIGHT, the second to PANEL_NONDIM_LIGHT.
                this.bottomHeader_.Text = "Dimming Module Channel Devices (PANEL_DIM_LIGHT, PANEL_NONDIM_LIGHT)";
                this.checkBoxShowDimmable_Lights.Text = "Show Dimmable Lights";
                this.checkBoxShowNonDimmable_Relays.Text = "Show Non-Dimmable Lights";
                if (this.checkBoxShowDimmable_Lights.Checked)
                {
                    bindingList.AddRange(C4System.Instance.BindingManager.GetConsumerBindingsByClass("PANEL_DIM_LIGHT"));
                }
                if (this.checkBoxShowNonDimmable_Relays.Checked)
                {
                    bindingList.AddRange(C4System.Instance.BindingManager.GetConsumerBindingsByClass("PANEL_NONDIM_LIGHT"));
                }
            }
            else
            {
                // In relay mode the first checkbox pulls in two classes (PANEL_NONDIM_LIGHT and
                // PANEL_0-10V_ON/OFF) and the second pulls in RELAY; the labels are rewritten to
                // match.
                this.bottomHeader_.Text = "Relay Module Channel Devices (PANEL_NONDIM_LIGHT, RELAY, PANEL_0-10V_ON/OFF)";
                this.checkBoxShowDimmable_Lights.Text = "Show Lights";
                this.checkBoxShowNonDimmable_Relays.Text = "Show Relays";
                if (this.checkBoxShowDimmable_Lights.Checked)
                {
                    bindingList.AddRange(C4System.Instance.BindingManager.GetConsumerBindingsByClass("PANEL_NONDIM_LIGHT"));
                    bindingList.AddRange(C4System.Instance.BindingManager.GetConsumerBindingsByClass("PANEL_0-10V_ON/OFF"));
                }
                if (this.checkBoxShowNonDimmable_Relays.Checked)
                {
                    bindingList.AddRange(C4System.Instance.BindingManager.GetConsumerBindingsByClass("RELAY"));
                }
            }
            if (bindingList != null)
            {
                // Narrows the collected bindings through the shared filter state before the
                // checkbox tests below; the ArrayList is cast to Binding for that call.
                IList<Binding> filteredBindings = this.m_bindingFilterState.FilterBindings(bindingList.Cast<Binding>().ToList());

                // Bindings whose DeviceID equals the driver's own device are skipped, so the list
                // never offers the module's own connections.
                foreach (Binding consumerBinding_ in filteredBindings)
                {
                    // load binding information
                    if (consumerBinding_.DeviceID != driver_.DeviceID)
                    {
                        // The bound and arc-fault test below does not depend on bindingClass, and
                        // the loop breaks after the first hit. Each binding therefore yields at
                        // most one row, tagged with its first class, and a binding with no classes
                        // yields none.
                        foreach (string bindingClass in consumerBinding_.Classes)
                        {
                            // Defaults to false when BindingInfo is empty or has no arc_fault
                            // element, so such bindings count as non-arc-fault.
                            Boolean bArcFault = false;
                            if (consumerBinding_.BindingInfo.Length > 0)
                            {
                                XmlDocument doc = new XmlDocument();
                                doc.LoadXml(consumerBinding_.BindingInfo);
                                XmlNode node = doc.FirstChild;
                                if (node.SelectSingleNode("arc_fault") != null)
                                {
                                    bArcFault = bool.Parse(node.SelectSingleNode("arc_fault").InnerXml);
                                }
                            }

                            // Both pairs must pass. A bound binding with arc_fault true shows only
                            // when Show Bound and Show Arc Fault are both checked, and unchecking
                            // both Bound and Unbound empties the list.
                            if (((this.checkBoxShowBound.Checked && consumerBinding_.Bound) || (this.checkBoxShowUnbound.Checked && !consumerBinding_.Bound)) &&
                                ((this.checkBoxShowArcFault.Checked && bArcFault) || (this.checkBoxShowNonArchFault.Checked && !bArcFault)))
                            {
                                ListViewItem item = new ListViewItem();
                                BindingInfo bindingInfo = new BindingInfo();
                                bindingInfo.Binding = consumerBinding_;
                                bindingInfo.BindingClass = bindingClass;
                                bindingInfo.BindingType = consumerBinding_.BindingType;
                                item.Tag = bindingInfo;
                                this.SetItemText(item);
                                this.lightListView_.Items.Add(item);
                                break;
                            }
                        }
                    }
                }
            }
            // Clamps the saved index to the new row count: a saved 12 with 5 rows left becomes 4,
            // and an empty list gives -1, so no top item is set.
            if (topItemIndex >= this.lightListView_.Items.Count)
                topItemIndex = this.lightListView_.Items.Count - 1;

            if (topItemIndex >= 0)
            {
                this.lightListView_.TopItem = this.lightListView_.Items[topItemIndex];
                this.lightListView_.TopItem = this.lightListView_.Items[topItemIndex];
            }

            this.lightListView_.EndUpdate();
            this.lightListView_.Refresh();
        }

        /// <summary>
        /// Fills one row from the BindingInfo in its Tag. The columns are Device, Name, Location
        /// (the parent device), Watts, Arc Fault and Connections, in the order the headers were
        /// added in InitializeComponent. Rows whose Tag is not a BindingInfo are left untouched.
        /// </summary>
        private void SetItemText(ListViewItem item)
        {
            BindingInfo info = item.Tag as BindingInfo;

            if (info != null)
            {
                ConsumerBinding consumers = info.Binding as ConsumerBinding;
                ProviderBinding providers = info.Binding as ProviderBinding;

                string itemName = info.Binding.Name;
                BindingType bindingType = info.Binding.BindingType;
                string bindingClass = info.BindingClass;
                string bInfo = info.Binding.BindingInfo;

                string eIDs = "";
                string wattage = "";
                string strArcFault = "";

                // Watts and arc fault are read only for these three light classes; RELAY and
                // PANEL_0-10V_LIGHT rows leave both columns blank. An arc_fault element renders as
                // "Yes" or "No", and no element leaves the cell empty.
                if (info.BindingClass == "PANEL_DIM_LIGHT" ||
                    info.BindingClass == "PANEL_NONDIM_LIGHT" ||
                    info.BindingClass == "PANEL_0-10V_ON/OFF")
                {
                    if (bInfo.Length > 0)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(bInfo);
                        XmlNode node = doc.FirstChild;
                        XmlNode wattsNode = node.SelectSingleNode("watts");
                        if (wattsNode != null)
                        {
                            wattage = wattsNode.InnerXml;
                        }
                        if (node.SelectSingleNode("arc_fault") != null)
                        {
                            strArcFault = bool.Parse(node.SelectSingleNode("arc_fault").InnerXml) ? "Yes" : "No";
                        }

                    }
                }
                if (consumers != null)
                {
                    // A consumer row shows its single provider as "device->name" when the
                    // provider's bound classes include the row's class. A missing provider device
                    // gives "->name", and a null provider leaves the cell empty.
                    ProviderBinding provider = consumers.Provider;

                    if(provider != null)
                    {
                        // find the first intersecting binding class
                        foreach (string bindingClass_ in provider.BoundClasses)
                        {
                            if (bindingClass_ == info.BindingClass)
                            {
                                string deviceName = provider.Device != null ? provider.Device.Name : "";
                                eIDs = String.Format("{0}->{1}", deviceName, provider.Name);
                            }
                        }
                    }
                }
                else if (providers != null && providers.Consumers != null)
                {
                    // find the first intersecting binding class
                    // for each consumer
                    foreach (BoundBinding consumer in providers.Consumers)
                    {
                        // A provider row joins every consumer bound on the row's class with ", ",
                        // for example "Panel A->Light 1, Panel B->Light 2".
                        foreach (string bindingClass_ in consumer.BoundClasses)
                        {
                            if (bindingClass_ == info.BindingClass)
                            {
                                string deviceName = consumer.Device != null ? consumer.Device.Name : "";
                                eIDs += String.Format("{0}{1}->{2}", eIDs.Length > 0 ? ", " : "", deviceName, consumer.Name);
                            }
                        }
                    }
                }

                // Removes the old cells so that rewriting a row from OnBindingChanged does not
                // append a second set of columns.
                item.SubItems.Clear();

                string deviceName_ = "";
                string parentName_ = "";
                if (info.Binding.Device != null)
                {
                    deviceName_ = info.Binding.Device.Name;
                    if (info.Binding.Device.Parent != null)
                        parentName_ = info.Binding.Device.Parent.Name;
                    // Appends the device's small image and keeps its index. Each call adds an
                    // image, so repeated updates from OnBindingChanged grow the image list until
                    // the next RefreshList clears it.
                    item.ImageIndex = this.lightListView_.SmallImageList.Images.Add(info.Binding.Device.SmallImage, System.Drawing.Color.Transparent);
                }
                item.Text = deviceName_;
                item.SubItems.AddRange(new string[] { itemName, parentName_, wattage, strArcFault, eIDs });
            }
        }

        /// <summary>
        /// Acts on the first selected row only; MultiSelect is off, so at most one is selected. A
        /// consumer row unbinds itself from its provider, while a provider row unbinds each
        /// consumer bound on the row's class. Each unbind needs a Yes in its own confirmation box,
        /// and nothing happens without a selection or a BindingInfo tag.
        /// </summary>
        private void DisconnectSelectedItem()
        {
            ListView view = null;

            view = this.lightListView_;

            if (view != null && view.SelectedItems.Count > 0)
            {
                BindingInfo info = view.SelectedItems[0].Tag as BindingInfo;
                if (info != null)
                {
                    ConsumerBinding consumers = info.Binding as ConsumerBinding;
                    ProviderBinding providers = info.Binding as ProviderBinding;

                    if (consumers != null)
                    {
                        ProviderBinding provider = consumers.Provider;

                        if(provider != null)
                        {
                            // find the first intersecting binding class
                            foreach (string bindingClass in provider.BoundClasses)
                            {
                                if (bindingClass == info.BindingClass)
                                {
                                    if (DialogResult.Yes == MessageBox.Show(this,
                                        String.Format("Are you sure you want to disconnect {0} from {1}?", consumers.Device.Name, provider.Device != null ? provider.Device.Name : ""),
                                        Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                    {
                                        // Unbinds from the consumer side using the row's class,
                                        // the same class that matched the provider's BoundClasses.
                                        C4System.Instance.BindingManager.UnBind(consumers.DeviceID, consumers.ID, info.BindingClass);
                                    }
                                }
                            }
                        }
                    }
                    else if (providers != null && providers.Consumers != null)
                    {
                        // find the first intersecting binding class
                        // for each consumer
                        foreach (BoundBinding consumer in providers.Consumers)
                        {
                            foreach (string bindingClass in consumer.BoundClasses)
                            {
                                if (bindingClass == info.BindingClass)
                                {
                                    if (DialogResult.Yes == MessageBox.Show(this,
                                        String.Format("Are you sure you want to disconnect {0} from {1}?", providers.Device.Name, consumer.Device != null ? consumer.Device.Name : ""),
                                        Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                    {
                                        // Unbinds the consumer, not the provider row itself; one
                                        // provider can therefore prompt once per matching
                                        // consumer.
                                        C4System.Instance.BindingManager.UnBind(consumer.DeviceID, consumer.ID, info.BindingClass);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region --- event handlers ------------------------------------------------------
        /// <summary>
        /// Events may arrive on a non-UI thread; BeginInvoke re-enters this handler on the
        /// control's thread asynchronously and the current call returns.
        /// </summary>
        private void OnItemChanged(SystemItem item)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new ItemChangedEventHandler(this.OnItemChanged), new object[] { item });
                return;
            }

            if (item is ProxyDevice)
            {
                foreach (ListViewItem lvitem in this.lightListView_.Items)
                {
                    BindingInfo info = lvitem.Tag as BindingInfo;

                    // check to see if one of the devices in our connection list was changed
                    if (info.Binding.Device != null && info.Binding.Device.ID == item.ID)
                    {
                        // SubItems[0] is the item's own text, the Device column, so only the
                        // displayed device name changes for rows whose binding belongs to the
                        // changed proxy device.
                        lvitem.SubItems[0].Text = item.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Matches rows by the DeviceID and ID pair, swaps in the new binding object and rewrites
        /// the row's text. Filters are not re-run here, so a row whose bound state changed stays
        /// visible until the next RefreshList.
        /// </summary>
        private void OnBindingChanged(Binding binding)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BindingChangedEventHandler(this.OnBindingChanged), new object[] { binding });
                return;
            }

            foreach (ListViewItem item in this.lightListView_.Items)
            {
                BindingInfo info = (item.Tag as BindingInfo);

                if(info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
                {
                    info.Binding = binding;
                    this.SetItemText(item);
                }
            }
        }
        #region Attribute ListView event handlers
        private void OnColumnClickLightList(object sender, ColumnClickEventArgs e)
        {
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            // object. Setting this property immediately sorts the
            // ListView using the ListViewItemComparer object.
            Cursor.Current = Cursors.WaitCursor;
            // bottomSortColumn_ starts at -1, so the first click on any column always takes this
            // branch.
            if (e.Column != bottomSortColumn_)
            {
                // Set the sort column to the new column.
                bottomSortColumn_ = e.Column;
                // Set the sort order to ascending by default.
                this.lightListView_.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (this.lightListView_.Sorting == SortOrder.Ascending)
                    this.lightListView_.Sorting = SortOrder.Descending;
                else
                    this.lightListView_.Sorting = SortOrder.Ascending;
            }

            // Call the sort method to manually sort.
            this.lightListView_.ListViewItemSorter = new ListViewItemComparer(e.Column, this.lightListView_.Sorting);
            // Assigning ListViewItemSorter above already sorts the list, so the wait cursor only
            // covers that call.
            Cursor.Current = Cursors.Default;
        }
        #endregion Attribute ListView event handlers

        #region Drag and Motion Scroll event handlers
        /// <summary>
        /// Completes a drag onto the row that DragOver last selected. The scroll timer stops first,
        /// and only a ProviderBinding source goes on to the checks and the Bind call. Source XML
        /// must carry channel and circuit elements, and in dimming mode a dimmable element; a
        /// missing element or unparsable text throws.
        /// </summary>
        private void OnLightListView_DragDrop(object sender, DragEventArgs e)
        {
            this.scrollTimer_.Enabled = false;

            // determine if the drag data can be connected to what was dropped onto
            BindingInfo sourceInfo = e.Data.GetData(typeof(BindingInfo)) as BindingInfo;
            // The destination is the selected row rather than the row under the drop point;
            // DragOver keeps the two the same by selecting the hovered row.
            BindingInfo destInfo = null;

            if(this.lightListView_.SelectedItems.Count > 0)
            {
                destInfo = this.lightListView_.SelectedItems[0].Tag as BindingInfo;
            }

            if (sourceInfo != null && destInfo != null)
            {
                bool srcDimmableLight = false;
                Binding srcBinding = sourceInfo.Binding;
                Binding destBinding = destInfo.Binding;

                string destArcFaultLight = "";
                int destLightWatts = 0;
                int destCircuit = 0;
                bool destDimmableLight = false;

                string strXmlSrcBinding = srcBinding.BindingInfo;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strXmlSrcBinding);
                XmlNode node = doc.FirstChild;
                int src_watts = 0;

                int iChannel = int.Parse(node.SelectSingleNode("channel").InnerXml);
                string strArcFaultLight = "";
                int circuit = int.Parse(node.SelectSingleNode("circuit").InnerXml);
                if (this.driver_.DimmingModule)
                {
                    srcDimmableLight = bool.Parse(node.SelectSingleNode("dimmable").InnerXml);
                }
                if (srcBinding.Classes.Contains("PANEL_DIM_LIGHT") ||
                    srcBinding.Classes.Contains("PANEL_NONDIM_LIGHT") ||
                    srcBinding.Classes.Contains("PANEL_0-10V_ON/OFF"))
                {
                    src_watts = int.Parse(node.SelectSingleNode("watts").InnerXml);
                    if (node.SelectSingleNode("arc_fault") != null)
                    {
                        strArcFaultLight = bool.Parse(node.SelectSingleNode("arc_fault").InnerXml) ? "Yes" : "No";
                    }
                }

                if (destInfo.Binding.BindingInfo.Length > 0)
                {
                    XmlDocument doc_ = new XmlDocument();
                    doc_.LoadXml(destBinding.BindingInfo);
                    XmlNode node_ = doc_.FirstChild;
                    if (this.driver_.DimmingModule)
                    {
                        destDimmableLight = bool.Parse(node_.SelectSingleNode("dimmable").InnerXml);
                    }
                    if (destInfo.Binding.Classes.Contains("PANEL_DIM_LIGHT") ||
                        destInfo.Binding.Classes.Contains("PANEL_NONDIM_LIGHT") ||
                        destInfo.Binding.Classes.Contains("PANEL_0-10V_ON/OFF"))
                    {
                        destLightWatts = int.Parse(node_.SelectSingleNode("watts").InnerXml);
                        if (node_.SelectSingleNode("arc_fault") != null)
                        {
                            destArcFaultLight = bool.Parse(node_.SelectSingleNode("arc_fault").InnerXml) ? "Yes" : "No";
                        }
                    }
                }

                // Remaining watts on the source's circuit; circuit is 1-based, so circuit 2 uses
                // index 1. With AllowedWatts[1] = 1500 and UsedWatts[1] = 1200, allow is 300.
                int allow = this.driver_.AllowedWatts[circuit - 1] - this.driver_.UsedWatts[circuit - 1];
                int allowDim = 0;
                if (this.driver_.DimmingModule)
                {
                    allowDim = this.driver_.AllowedDimmingWatts[circuit - 1] - this.driver_.UsedDimmingWatts[circuit - 1];
                }

                // allow_ and allowDim_ are watts added back to the budget: the source's own watts
                // when it is already bound, and the destination's watts when it is already bound
                // to a channel on this same circuit.
                int allow_ = 0;
                int allowDim_ = 0;
                if (sourceInfo.Binding is ProviderBinding)
                {
                    if (srcBinding.Bound == true)
                    {
                        allow_ = src_watts;
                        if (strArcFaultLight == "Yes" && srcDimmableLight == true)
                        {
                            allowDim_ = src_watts;
                        }
                    }
                    if (destBinding.Bound == true)
                    {
                        bool isOnCircuit = false;
                        ConsumerBinding bb = destBinding as ConsumerBinding;
                        // Works out the circuit of the destination's current provider when that
                        // provider is on the same device as the source. light is the provider ID
                        // modulo 100 plus 1. On a two-circuit dimming module, with NumberLights 8
                        // and ID 105, light 6 is above 4, so the circuit is 2. On a relay module,
                        // ID 102 gives light 3, and (3 + 1) / 2 is circuit 2.
                        if(srcBinding.DeviceID == bb.Provider.DeviceID)
                        {
                            int newCircuit = 1;
                            int light = (bb.Provider.ID % 100) + 1;
                            if (this.driver_.DimmingModule)
                            {
                                if (this.driver_.NumberCircuits == 2)
                                {
                                    if (light > (this.driver_.NumberLights/2))
                                        newCircuit = 2;
                                }
                                else
                                    isOnCircuit = true;
                            }
                            else
                            {
                                newCircuit = ((light + 1) / 2);
                            }

                            isOnCircuit = (newCircuit == circuit); 
                        }
                        if(isOnCircuit)
                        {
                            // The destination already draws these watts on this circuit, so
                            // rebinding it within the circuit adds no net load.
                            allow_ += destLightWatts;
                            if(this.driver_.DimmingModule &&
                                strArcFaultLight == "Yes" &&
                                destDimmableLight == true)
                            {
                                allowDim_ += destLightWatts;
                            }
                        }
                    }
                    // Checks run in this order and the first failure shows its message and aborts
                    // without binding. For the wattage test, allow 300 with a 400 W destination
                    // and nothing added back gives -100 and fails; if that destination already sat
                    // on this circuit, allow_ is 400 and 300 passes. The wattage test is skipped
                    // for 0-10V modules.
                    if (srcBinding.Bound == true && srcBinding.OneToMany == false)
                    {
                        string strError = String.Format("Only one device can be connected to the {0} {1} connection.", srcBinding.Device.Name, srcBinding.Name);
                        MessageBox.Show(this, strError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else if (this.driver_.Is0To10Volt == false && (allow - destLightWatts + allow_) < 0)
                    {
                        string strError = String.Format("Circuit {0} is over max wattage.", circuit);
                        MessageBox.Show(this, strError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else if (destArcFaultLight == "Yes" && strArcFaultLight == "No")
                    {
                        string strError = String.Format("Circuit {0} Arc Fault types do not match.", circuit);
                        MessageBox.Show(this, strError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else if (this.driver_.DimmingModule &&
                        strArcFaultLight == "Yes" &&
                        destDimmableLight == true &&
                        (allowDim - destLightWatts + allowDim_ ) < 0)
                    {
                        string strError = String.Format("Circuit {0} is over max dimming wattage.", circuit);
                        MessageBox.Show(this, strError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Binds on the destination's first class.
                    C4System.Instance.BindingManager.Bind(srcBinding.DeviceID, srcBinding.ID, destBinding.DeviceID, destBinding.ID, destBinding.Classes[0]);
                }
            }
        }
        /// <summary>
        /// Starts edge scrolling for the duration of the drag; DragLeave and DragDrop stop it
        /// again.
        /// </summary>
        private void OnLightListView_DragEnter(object sender, DragEventArgs e)
        {
            this.scrollTimer_.Enabled = true;

        }

        private void OnLightListView_DragLeave(object sender, EventArgs e)
        {
            this.scrollTimer_.Enabled = false;
        }
        /// <summary>
        /// Effect starts as None, so a drop is refused unless the row under the cursor has a class
        /// the dragged binding contains. The hovered row is selected because DragDrop takes its
        /// destination from the selection.
        /// </summary>
        private void OnLightListView_DragOver(object sender, DragEventArgs e)
        {
            Point client = this.lightListView_.PointToClient(new Point(e.X, e.Y));
            this.lightListView_.Focus();
            e.Effect = DragDropEffects.None;

            BindingInfo sourceInfo = e.Data.GetData(typeof(BindingInfo)) as BindingInfo;

            // set effect based on the classes the source is bound to
            if (sourceInfo != null)
            {
                ListViewItem dest = this.lightListView_.GetItemAt(client.X, client.Y);
                if (dest != null)
                {
                    dest.Selected = true;
                    BindingInfo destInfo = dest.Tag as BindingInfo;
                    if (destInfo != null)
                    {
                        foreach (string bindingClass in destInfo.Binding.Classes)
                        {
                            if (sourceInfo.ContainsBindingClass(bindingClass))
                            {
                                e.Effect = DragDropEffects.Copy;
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion Drag and Motion Scroll event handlers

        #region List Controls event handlers
        private void OnLightListView_KeyDown(object sender, KeyEventArgs e)
        {
            // handle deletion of selected items
            if (e.KeyCode == Keys.Delete && sender is ListView)
            {
                // Delete on the list disconnects the selected row, after the same confirmation as
                // the context menu.
                this.DisconnectSelectedItem();
            }
        }

        private void OnLightListView_MouseUp(object sender, MouseEventArgs e)
        {
            ListView view = sender as ListView;

            if (view != null)
            {
                view.Focus();
                // bring up the context menu
                if (e.Button == MouseButtons.Right)
                {
                    // Disconnect starts disabled and is enabled only for a consumer with a
                    // provider or a provider with a Consumers list. A right click on empty space
                    // still shows the menu, with the item disabled.
                    this.disconnectItem_.Enabled = false;

                    ListViewItem dest = view.GetItemAt(e.X, e.Y);
                    if (dest != null)
                    {
                        dest.Selected = true;
                        BindingInfo destInfo = dest.Tag as BindingInfo;
                        if (destInfo != null)
                        {
                            ConsumerBinding consumer = destInfo.Binding as ConsumerBinding;
                            ProviderBinding provider = destInfo.Binding as ProviderBinding;

                            if (consumer != null)
                            {
                                this.disconnectItem_.Enabled = consumer.Provider != null;
                            }
                            else if (provider != null)
                            {
                                this.disconnectItem_.Enabled = provider.Consumers != null;
                            }
                        }
                    }
                    this.contextMenu_.Show(view, new Point(e.X, e.Y));
                }
            }
        }
        #endregion
        private void OnClickDisconnect(object sender, EventArgs e)
        {
            this.DisconnectSelectedItem();
        }

        /// <summary>
        /// Runs every 300 ms during a drag and finds the row under the cursor. Within two row
        /// heights of the top, the previous row is scrolled into view; within one row height of the
        /// bottom, the next row is. With 17-pixel rows, y &lt; 34 scrolls up. The hovered row is
        /// deselected so DragOver can select the row that moves under the cursor.
        /// </summary>
        private void OnScrollTimer(object sender, EventArgs e)
        {
            Point client = this.lightListView_.PointToClient(Control.MousePosition);
            ListViewItem dest = this.lightListView_.GetItemAt(client.X, client.Y);
            if (dest != null)
            {
                Rectangle rect = dest.GetBounds(ItemBoundsPortion.Entire);
                if (client.Y < rect.Height * 2)
                {
                    if (dest.Index > 0)
                    {
                        dest.Selected = false;
                        this.lightListView_.Items[dest.Index - 1].EnsureVisible();
                    }
                }
                else if (client.Y > this.lightListView_.Size.Height - rect.Height)
                {
                    if (this.lightListView_.Items.Count > dest.Index + 1)
                    {
                        dest.Selected = false;
                        this.lightListView_.Items[dest.Index + 1].EnsureVisible();
                    }
                }
            }
        }

        /// <summary>
        /// Each filter checkbox rebuilds the whole list, since filtering happens only in
        /// RefreshList.
        /// </summary>
        private void OnCheckBoxShowBound_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        private void OnCheckBoxShowUnbound_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        private void OnCheckBoxShowDimmable_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        private void OnCheckBoxShowNonDimmable_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        private void checkBoxShowArcFault_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        private void checkBoxShowNonArchFault_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        /// <summary>
        /// Saves the scroll position whenever the mouse leaves the list; because topItemIndex is
        /// static, another instance's refresh may use this value.
        /// </summary>
        private void lightListView__MouseLeave(object sender, EventArgs e)
        {
            if (this.lightListView_.TopItem != null)
                topItemIndex = this.lightListView_.TopItem.Index;
        }
        #endregion


        /// <summary>
        /// Unsubscribes from the singleton's events and the filter control before disposing
        /// components; new delegates built from the same target and method compare equal, so the
        /// removal matches the original subscription.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                C4System.Instance.ItemChanged -= new ItemChangedEventHandler(this.OnItemChanged);
                C4System.Instance.BindingChanged -= new BindingChangedEventHandler(this.OnBindingChanged);

                this.m_bindingFilterControl.FilterChanged -= new EventHandler(this.BindingFilterControl_FilterChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a header panel and the filter control docked at the top, with a split container
        /// filling the rest: the list on the left and the fixed-width filter checkboxes on the
        /// right. Every checkbox starts checked, so the first refresh hides nothing, and the list,
        /// menu, timer and checkbox events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenu_ = new System.Windows.Forms.ContextMenu();
            this.disconnectItem_ = new System.Windows.Forms.MenuItem();
            this.scrollTimer_ = new System.Windows.Forms.Timer(this.components);
            this.splitContainerListOptions = new System.Windows.Forms.SplitContainer();
            this.lightListView_ = new Quasario.Designer.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderArcFault = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxFilterOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxShowNonArchFault = new System.Windows.Forms.CheckBox();
            this.checkBoxShowArcFault = new System.Windows.Forms.CheckBox();
            this.checkBoxShowNonDimmable_Relays = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDimmable_Lights = new System.Windows.Forms.CheckBox();
            this.checkBoxShowUnbound = new System.Windows.Forms.CheckBox();
            this.checkBoxShowBound = new System.Windows.Forms.CheckBox();
            this.m_bindingFilterControl = new Quasario.Designer.Connections.BindingFilterControl();
            this.bottomHeader_ = new Quasario.Designer.Controls.GradientPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerListOptions)).BeginInit();
            this.splitContainerListOptions.Panel1.SuspendLayout();
            this.splitContainerListOptions.Panel2.SuspendLayout();
            this.splitContainerListOptions.SuspendLayout();
            this.groupBoxFilterOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu_
            // 
            this.contextMenu_.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.disconnectItem_});
            // 
            // disconnectItem_
            // 
            this.disconnectItem_.Index = 0;
            this.disconnectItem_.Text = "Disconnect";
            this.disconnectItem_.Click += new System.EventHandler(this.OnClickDisconnect);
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
            this.splitContainerListOptions.Panel1.Controls.Add(this.lightListView_);
            // 
            // splitContainerListOptions.Panel2
            // 
            this.splitContainerListOptions.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerListOptions.Panel2.Controls.Add(this.groupBoxFilterOptions);
            this.splitContainerListOptions.Size = new System.Drawing.Size(845, 219);
            this.splitContainerListOptions.SplitterDistance = 657;
            this.splitContainerListOptions.TabIndex = 10;
            // 
            // lightListView_
            // 
            this.lightListView_.AllowDrop = true;
            this.lightListView_.AlternateRows = false;
            this.lightListView_.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lightListView_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader11,
            this.columnHeaderArcFault,
            this.columnHeader8});
            this.lightListView_.CustomHighlight = false;
            this.lightListView_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lightListView_.FullRowSelect = true;
            this.lightListView_.HideSelection = false;
            this.lightListView_.HighlightColor = System.Drawing.SystemColors.Highlight;
            this.lightListView_.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            this.lightListView_.Location = new System.Drawing.Point(0, 0);
            this.lightListView_.MultiSelect = false;
            this.lightListView_.Name = "lightListView_";
            this.lightListView_.Size = new System.Drawing.Size(657, 219);
            this.lightListView_.TabIndex = 8;
            this.lightListView_.UseCompatibleStateImageBehavior = false;
            this.lightListView_.View = System.Windows.Forms.View.Details;
            this.lightListView_.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickLightList);
            this.lightListView_.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnLightListView_DragDrop);
            this.lightListView_.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnLightListView_DragEnter);
            this.lightListView_.DragOver += new System.Windows.Forms.DragEventHandler(this.OnLightListView_DragOver);
            this.lightListView_.DragLeave += new System.EventHandler(this.OnLightListView_DragLeave);
            this.lightListView_.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnLightListView_KeyDown);
            this.lightListView_.MouseLeave += new System.EventHandler(this.lightListView__MouseLeave);
            this.lightListView_.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnLightListView_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Device";
            this.columnHeader1.Width = 154;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Name";
            this.columnHeader6.Width = 107;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Location";
            this.columnHeader7.Width = 92;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Watts";
            // 
            // columnHeaderArcFault
            // 
            this.columnHeaderArcFault.Text = "Arc Fault";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Connections";
            this.columnHeader8.Width = 244;
            // 
            // groupBoxFilterOptions
            // 
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowNonArchFault);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowArcFault);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowNonDimmable_Relays);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowDimmable_Lights);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowUnbound);
            this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowBound);
            this.groupBoxFilterOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFilterOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxFilterOptions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            this.groupBoxFilterOptions.Size = new System.Drawing.Size(184, 162);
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
            this.checkBoxShowNonArchFault.Size = new System.Drawing.Size(152, 17);
            this.checkBoxShowNonArchFault.TabIndex = 11;
            this.checkBoxShowNonArchFault.Text = "Show Non-Arc Fault Lights";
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
            this.checkBoxShowArcFault.Size = new System.Drawing.Size(129, 17);
            this.checkBoxShowArcFault.TabIndex = 10;
            this.checkBoxShowArcFault.Text = "Show Arc Fault Lights";
            this.checkBoxShowArcFault.UseVisualStyleBackColor = true;
            this.checkBoxShowArcFault.CheckedChanged += new System.EventHandler(this.checkBoxShowArcFault_CheckedChanged);
            // 
            // checkBoxShowNonDimmable_Relays
            // 
            this.checkBoxShowNonDimmable_Relays.AutoSize = true;
            this.checkBoxShowNonDimmable_Relays.Checked = true;
            this.checkBoxShowNonDimmable_Relays.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowNonDimmable_Relays.Location = new System.Drawing.Point(21, 90);
            this.checkBoxShowNonDimmable_Relays.Name = "checkBoxShowNonDimmable_Relays";
            this.checkBoxShowNonDimmable_Relays.Size = new System.Drawing.Size(125, 17);
            this.checkBoxShowNonDimmable_Relays.TabIndex = 7;
            this.checkBoxShowNonDimmable_Relays.Text = "Show Non-Dimmable";
            this.checkBoxShowNonDimmable_Relays.UseVisualStyleBackColor = true;
            this.checkBoxShowNonDimmable_Relays.CheckedChanged += new System.EventHandler(this.OnCheckBoxShowNonDimmable_CheckedChanged);
            // 
            // checkBoxShowDimmable_Lights
            // 
            this.checkBoxShowDimmable_Lights.AutoSize = true;
            this.checkBoxShowDimmable_Lights.Checked = true;
            this.checkBoxShowDimmable_Lights.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowDimmable_Lights.Location = new System.Drawing.Point(21, 67);
            this.checkBoxShowDimmable_Lights.Name = "checkBoxShowDimmable_Lights";
            this.checkBoxShowDimmable_Lights.Size = new System.Drawing.Size(102, 17);
            this.checkBoxShowDimmable_Lights.TabIndex = 6;
            this.checkBoxShowDimmable_Lights.Text = "Show Dimmable";
            this.checkBoxShowDimmable_Lights.UseVisualStyleBackColor = true;
            this.checkBoxShowDimmable_Lights.CheckedChanged += new System.EventHandler(this.OnCheckBoxShowDimmable_CheckedChanged);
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
            this.bottomHeader_.PanelType = Quasario.Designer.Controls.GradientPanelType.Standard;
            this.bottomHeader_.Size = new System.Drawing.Size(845, 23);
            this.bottomHeader_.TabIndex = 7;
            this.bottomHeader_.Text = "Output Devices";
            // 
            // LightConnectionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerListOptions);
            this.Controls.Add(this.m_bindingFilterControl);
            this.Controls.Add(this.bottomHeader_);
            this.Name = "LightConnectionsControl";
            this.Size = new System.Drawing.Size(845, 242);
            this.splitContainerListOptions.Panel1.ResumeLayout(false);
            this.splitContainerListOptions.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerListOptions)).EndInit();
            this.splitContainerListOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
