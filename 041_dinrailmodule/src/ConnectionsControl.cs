/*
 * Shows the bindings of the selected device in a grouped list view, with watt totals per circuit
 * beside the list and a detail control below it for the selected row. OnSelectedItem, Load and the
 * driver's change events all call RefreshTopList, which only enables a one-second timer. The timer
 * tick clears the list, refreshes the watt boxes, builds one row per binding through SetItemText
 * and then assigns groups with RegroupItems. Selecting a row swaps the lower panel between two
 * reused child controls, but only when the pair of binding class and direction changes, which is
 * tracked in prevBindingClass and prevBindingType. Events that can arrive off the UI thread
 * re-post themselves with BeginInvoke. Disconnecting through the Delete key or the context menu
 * asks for confirmation and then calls BindingManager.UnBind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Quasario.Client;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System.Xml;

namespace din_rail_module
{
    /// <summary>
    /// Summary description for ConnectionsControl.
    /// </summary>
    public class ConnectionsControl : Quasario.Designer.Connections.BaseConnectionsControl
    {
        /// <summary>
        /// Group IDs passed to ListViewAPI. Circuit1 starts at 1, so the values run 1 to 6 with
        /// Unknown last. Inside this class the nested enum hides the Windows Forms ListViewGroup
        /// type of the same name.
        /// </summary>
        private enum ListViewGroup { Circuit1 = 1, Circuit2, Circuit3, Circuit4, Panel, Unknown };

        /// <summary>
        /// Assigned only by the Driver constructor. Load, SetItemText, RegroupItems and
        /// RefreshProperties read it, so the control must be built through that constructor before
        /// it is shown.
        /// </summary>
        private Driver driver_;
        /// <summary>
        /// Device whose bindings are listed. A null value makes the timer tick leave the list empty
        /// and keep the no-connections label hidden.
        /// </summary>
        private Quasario.Client.SystemItem m_selectedItem = null;
        /// <summary>
        /// Reused for every light-class row. It is moved in and out of the lower panel, not
        /// recreated, and it is disposed in Dispose.
        /// </summary>
        private LightConnectionsControl m_lightControl = null;
        /// <summary>
        /// Reused lower-panel control for every binding class that is not a light class.
        /// </summary>
        private Quasario.Designer.Connections.DestConnectionsControl m_panelControl = null;
        /// <summary>
        /// Binding class and "Input"/"Output" direction for which the lower panel was last rebuilt.
        /// OnSelectedItem resets both so that the first row picked on a new device always rebuilds
        /// the panel.
        /// </summary>
        private string prevBindingClass = "";
        private string prevBindingType = "";

        /// <summary>
        /// Index of the column the list is currently sorted by. -1 means no sort yet, so the first
        /// click on any column starts ascending.
        /// </summary>
        private int m_topSortColumn = -1;

        /// <summary>
        /// Supplies the small images for the list rows. GetIndexByType maps a connected class and
        /// binding type to an icon index.
        /// </summary>
        private Quasario.Designer.Controls.ConnectionImages m_connectionImages =
            new Quasario.Designer.Controls.ConnectionImages();

        /// <summary>
        /// Runs the designer setup, turns on custom double-buffered painting for the border drawn
        /// in OnPaint, and subscribes to the system-wide BindingChanged event. Dispose removes that
        /// subscription.
        /// </summary>
        public ConnectionsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //set up image list for drag and drop
            m_topListView.SmallImageList = m_connectionImages.ImageList;

            // Set up to render the background
            SetStyle(ControlStyles.ResizeRedraw, true);
            // AllPaintingInWmPaint together with DoubleBuffer draws the background and the border
            // in one buffered pass, so a resize with ResizeRedraw repaints the whole control.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Register for binding changed notifications
            Quasario.Client.C4System.Instance.BindingChanged += new Quasario.Client.BindingChangedEventHandler(OnBindingChanged);
        }

        // Connections Control - Important inits
        // Set up comunication with device driver and other controls
        public ConnectionsControl(Driver driver) : this()
        {
            // The parameterless constructor has already run through this(), so the designer
            // controls exist before the labels below are changed.
            driver_ = driver;

            //init library
            m_lightControl = new LightConnectionsControl(driver);

            //create dest control to handle the other connections
            m_panelControl = new Quasario.Designer.Connections.DestConnectionsControl();

            // Set the title to display the name of the driver
            m_topHeader.Text = driver_.Name;

            // A dimming module shows two circuits, and each has a plain watts box and a dimming
            // watts box. Boxes 1 and 2 belong to circuit 1, and boxes 3 and 4 belong to circuit 2.
            if (driver_.DimmingModule == true)
            {
                circuitGroupBox1.Text = "Circuit 1 - Watts";
                circuitGroupBox2.Text = "Circuit 1 - Dimming Watts";
                circuitGroupBox3.Text = "Circuit 2 - Watts";
                circuitGroupBox4.Text = "Circuit 2 - Dimming Watts";
                if (driver_.Is0To10Volt == true)
                {
                    // For the 0-10 V variant the whole right panel is collapsed and disabled, so
                    // no circuit or module watt box is visible, whatever SetItemText or
                    // RefreshProperties write to them later.
                    splitContainer2.Panel2Collapsed = true;
                    splitContainer2.Panel2.Enabled = false;
                    moduleWattsGB.Visible = false;
                }
            }
            else
            {
                // A non-dimming module maps each group box to one of four circuits and has no
                // module-wide total.
                circuitGroupBox1.Text = "Circuit 1 - Watts";
                circuitGroupBox2.Text = "Circuit 2 - Watts";
                circuitGroupBox3.Text = "Circuit 3 - Watts";
                circuitGroupBox4.Text = "Circuit 4 - Watts";
                moduleWattsGB.Hide();
            }
            // Get driver callbacks
            driver_.channelChanged += new Driver.ChannelDelegate(channelChanged);
            // These handlers may be called on a driver thread. Each one checks InvokeRequired and
            // re-posts itself before touching controls.
            driver_.integerChanged += new Driver.IntegerDelegate(integerChanged);
            driver_.circuitChanged += new Driver.CircuitDelegate(circuitChanged);

        }//===== CONSTRUCTOR END ======//

        /// <summary>
        /// Properties are requested first so that the driver's change events can trigger refreshes.
        /// RefreshTopList only arms the timer, so the list fills one tick (1000 ms) later.
        /// </summary>
        private void ConnectionsControl_Load(object sender, System.EventArgs e)
        {
            // Get the current library settings
            driver_.GetProperties();

            // Refresh the displayed bindings
            RefreshTopList();
        }

        // Create the Connections and Connected values
        private void SetItemText(ListViewItem item)
        {
            // Rows without a BindingInfo tag are left untouched. The timer tick always sets a tag
            // on the rows it creates.
            Quasario.Designer.Connections.BaseConnectionsControl.BindingInfo info = item.Tag as Quasario.Designer.Connections.BaseConnectionsControl.BindingInfo;
            if (info != null)
            {
                // At most one of these casts succeeds. If the binding is neither kind, the
                // connection columns stay empty.
                Quasario.Client.ConsumerBinding consumer = info.Binding as Quasario.Client.ConsumerBinding;
                Quasario.Client.ProviderBinding provider = info.Binding as Quasario.Client.ProviderBinding;

                string name = info.Binding.Name;
                string classes = "";
                string connectedClass = "";
                string connectedTo = "";
                // BindingInfo must hold well-formed XML. LoadXml throws otherwise, and nothing in
                // this method catches the exception.
                string bindingInfo = info.Binding.BindingInfo;
                string watts = "";
                string arc_fault = "";

                XmlNode xNode;

                // Build binding class string
                foreach (string str in info.Binding.Classes)
                {
                    // Joins the class names with " / ", for example the classes "A" and "B" give
                    // "A / B". A binding with no classes gives an empty column.
                    classes += string.Format("{0}{1}", (classes.Length > 0) ? " / " : "", str);
                }

                // Get watts and arc fault from binding info XML so the connections columns
                // can reflect the current values for this binding.
                XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(bindingInfo);
                // The "watts" and "arc_fault" lookups are relative paths from this first node, so
                // they expect it to be the element that directly contains those children.
                xNode = doc.FirstChild;

                // Only these three panel light classes fill the Watts and Arc Fault columns. Every
                // other class leaves both blank.
                if (info.BindingClass == "PANEL_DIM_LIGHT" ||
                    info.BindingClass == "PANEL_NONDIM_LIGHT" || info.BindingClass == "PANEL_0-10V_ON/OFF")
                {
                    XmlNode node = xNode.SelectSingleNode("watts");
                    if (node != null)
                    {
                        watts = node.InnerXml;
                    }

                    // A binding info without an arc_fault node gives an empty Arc Fault column
                    // rather than "No".
                    if (xNode.SelectSingleNode("arc_fault") != null) // just in case xml doesn't have that yet
                    {
                        // bool.Parse accepts "true" or "false" in any letter case and throws on
                        // any other text, including surrounding whitespace.
                        arc_fault = bool.Parse(xNode.SelectSingleNode("arc_fault").InnerXml) == true ? "Yes" : "No";
                    }
                }



                // Build connection string
                if (consumer != null)
                {
                    // A consumer row is shown as connected only when its provider has bound this
                    // row's own class. If the provider has other classes bound, the row stays
                    // unconnected.
                    if (consumer.Provider != null)
                    {
                        foreach (string s in consumer.Provider.BoundClasses)
                        {
                            if (s == info.BindingClass)
                            {
                                connectedClass = s;

                                // A provider without a device still gives text such as
                                // "->Output1", with an empty device part.
                                string deviceName = (consumer.Provider.Device != null) ? consumer.Provider.Device.Name : "";
                                connectedTo = string.Format("{0}->{1}",
                                    deviceName,
                                    consumer.Provider.Name);
                            }
                        }
                    }
                }
                else if (provider != null)
                {
                    // A provider row lists every consumer as "room->device->binding", separated by
                    // ", ". For example, two consumers give "Kitchen->Lamp->Light,
                    // Hall->Spot->Light".
                    if (provider.Consumers != null)
                    {
                        foreach (BoundBinding binding in provider.Consumers)
                        {
                            foreach (string s in binding.BoundClasses)
                            {
                                // connectedClass ends up holding the first bound class of the last
                                // consumer visited. That value decides whether watts are shown and
                                // which icon is used.
                                connectedClass = s;

                                // Get device name if device is connected
                                string deviceName = "";
                                string deviceRoomName = "";
                                if (binding.Device != null)
                                {
                                    deviceName = binding.Device.Name;
                                    // The device's Parent is read as the room name and is expected
                                    // to be non-null whenever Device is set.
                                    deviceRoomName = binding.Device.Parent.Name;
                                }

                                connectedTo += string.Format("{0}{1}->{2}->{3}",
                                   (connectedTo.Length > 0) ? ", " : "",
                                    deviceRoomName,
                                    deviceName,
                                    binding.Name);

                                // Only the first bound class of each consumer is used, so a
                                // consumer bound under several classes appears once.
                                break; // continue to the next binding
                            }
                        }
                    }
                }

                // Create the subitems
                item.SubItems.Clear();

                // Now place all item property values in listview subitems
                if (driver_.DimmingModule == true && driver_.Is0To10Volt == false)
                {
                    // This visibility logic runs for every row, but it depends only on driver
                    // state, so each row gives the same result. It shows the module box and shows
                    // or hides each dimming watts box according to that circuit's arc-fault flag.
                    moduleWattsGB.Show();

                    if (driver_.ArcFaultCircuit1 == true)
                    {
                        circuitGroupBox2.Show();
                    }
                    else
                    {
                        circuitGroupBox2.Hide();
                    }

                    // The second circuit's boxes (3 and 4) are shown only when the driver reports
                    // exactly two circuits.
                    if (driver_.NumberCircuits == 2)
                    {
                        circuitGroupBox3.Show();
                        if (driver_.ArcFaultCircuit2 == true)
                        {
                            circuitGroupBox4.Show();
                        }
                        else
                        {
                            circuitGroupBox4.Hide();
                        }
                    }
                    else
                    {
                        circuitGroupBox3.Hide();
                        circuitGroupBox4.Hide();
                    }
                }

                // The sub-item order must match the designer column order: Name, Connections,
                // Connected Connection, Watts, Arc Fault, Connected To. Watts appears only when a
                // connected class was found.
                item.Text = name;
                item.SubItems.AddRange(new string[] { classes, connectedClass, (connectedClass.Length > 0) ? watts : "", arc_fault, connectedTo });
                // The icon follows the connected class, so a row that is not connected gets
                // whatever index the image helper returns for an empty class.
                item.ImageIndex = m_connectionImages.GetIndexByType(connectedClass, info.BindingType);
            }
        }//===== SETITEMTEXT END ======//

        /// <summary>
        /// Refresh all the connection lists
        /// </summary>
        private void RefreshTopList()
        {
            // Fetch bindings from service on a timer
            m_refreshTimer.Enabled = true;
        }//===== REFRESHTOPLIST END ======//

        /// <summary>
        /// Group Connections into Circuits
        /// </summary>
        private void RegroupItems()
        {
            // Dummy lParam required by the SendMessage signature. Its value is not meaningful for
            // enabling group view.
            int value = 0;

            // Clear list view groups
            ListViewAPI.ClearListViewGroup(m_topListView);

            // Enable groups in List View
            ListViewAPI.SendMessage(m_topListView.Handle, (int)ListViewAPI.LVMessages.LVM_ENABLEGROUPVIEW, 1, ref value);

            // Add the List View groups for circuits
            ListViewAPI.AddListViewGroup(m_topListView, "Circuit 1", (int)ListViewGroup.Circuit1);
            // Groups are created in display order. Clearing them first lets this method be called
            // again after each rebuild or sort without creating duplicates.
            ListViewAPI.AddListViewGroup(m_topListView, "Circuit 2", (int)ListViewGroup.Circuit2);

            // A dimming module only has two circuits, so groups 3 and 4 are never created for it.
            if (driver_.DimmingModule == false)
            {
                ListViewAPI.AddListViewGroup(m_topListView, "Circuit 3", (int)ListViewGroup.Circuit3);
                ListViewAPI.AddListViewGroup(m_topListView, "Circuit 4", (int)ListViewGroup.Circuit4);
            }

            // Create additional list view groups after the circuits
            ListViewAPI.AddListViewGroup(m_topListView, "Panel", (int)ListViewGroup.Panel);
            // Unknown is created last so that rows which match no rule collect at the bottom.
            ListViewAPI.AddListViewGroup(m_topListView, "Unknown", (int)ListViewGroup.Unknown);

            // Every row gets exactly one group. Rows without a BindingInfo tag are skipped and get
            // no group.
            foreach (ListViewItem item in m_topListView.Items)
            {
                BindingInfo info = item.Tag as BindingInfo;
                if (info != null)
                {
                    // Any row whose class and ID match none of the rules below stays in this
                    // group.
                    ListViewGroup group = ListViewGroup.Unknown;  // Default group to add item to

                    // Light and relay classes are sorted into circuits by their binding ID. The ID
                    // is the only key used here.
                    if (info.BindingClass == "PANEL_DIM_LIGHT" || info.BindingClass == "PANEL_NONDIM_LIGHT" ||
                        info.BindingClass == "RELAY" || info.BindingClass == "PANEL_0-10V_LIGHT")
                    {
                        Quasario.Client.Binding b = info.Binding;
                        if (driver_.DimmingModule == true)
                        {
                            // With two circuits, the cut-off is at ID 103. For example, ID 103
                            // goes to Circuit1 and ID 104 goes to Circuit2. With any other circuit
                            // count, every such row goes to Circuit1.
                            if (driver_.NumberCircuits == 2)
                            {
                                if (b.ID > 103)
                                {
                                    group = ListViewGroup.Circuit2;
                                }
                                else
                                {
                                    group = ListViewGroup.Circuit1;
                                }
                            }
                            else
                            {
                                group = ListViewGroup.Circuit1;
                            }
                        }
                        else
                        {
                            // Non-dimming modules take IDs in pairs. For example, IDs 100 and 101
                            // go to Circuit1, 102 and 103 to Circuit2, 104 and 105 to Circuit3,
                            // and 106 or more to Circuit4. An ID below 100 stays Unknown.
                            if (b.ID == 100 || b.ID == 101)
                            {
                                group = ListViewGroup.Circuit1;
                            }
                            else if (b.ID == 102 || b.ID == 103)
                            {
                                group = ListViewGroup.Circuit2;
                            }
                            else if (b.ID == 104 || b.ID == 105)
                            {
                                group = ListViewGroup.Circuit3;
                            }
                            else if (b.ID >= 106)
                            {
                                group = ListViewGroup.Circuit4;
                            }
                        }
                    }
                    else if (info.BindingClass == "DIN_RAIL_FULL_SLOT" || info.BindingClass == "DIN_RAIL_HALF_SLOT")
                    {
                        // Slot bindings go to Panel whatever their ID.
                        group = ListViewGroup.Panel;
                    }

                    // Items that end up as Unknown go into the Unknown group like the others.
                    ListViewAPI.AddItemToGroup(m_topListView, item.Index, (int)group);
                }
            }
        }//===== REGROUPITEMS END ======//

        /// <summary>
        /// Swaps the lower panel to the control that fits the selected row's class and lets that
        /// control reload. With no single selection, the panel keeps its current content.
        /// </summary>
        private void RefreshBottomList()
        {
            // Paints pending updates before the wait cursor is shown and the lower panel is
            // rebuilt.
            this.Update();

            // Set cursor look
            Cursor.Current = Cursors.WaitCursor;

            // Now update based on first selected item
            if (m_topListView.SelectedItems.Count == 1)
            {
                // MultiSelect is off in the designer, so this is the only selected row.
                BindingInfo info = m_topListView.SelectedItems[0].Tag as BindingInfo;

                // Remove any controls in the bottom panel
                while (this.splitContainer1.Panel2.Controls.Count > 0)
                {
                    // Controls are removed, not disposed, because the same two child controls are
                    // put back on later selections.
                    Control ctrl = this.splitContainer1.Panel2.Controls[0];
                    this.splitContainer1.Panel2.Controls.Remove(ctrl);
                }

                string bindingClass = info.BindingClass;
                // Light classes go to the light control, which reloads its own list. Every other
                // class goes to the destination control.
                if (bindingClass == "PANEL_DIM_LIGHT" || bindingClass == "PANEL_NONDIM_LIGHT" || bindingClass == "PANEL_0-10V_LIGHT")
                {
                    m_lightControl.Dock = DockStyle.Fill;
                    this.splitContainer1.Panel2.Controls.Add(m_lightControl);
                    m_lightControl.RefreshList();
                }
                else
                {
                    m_panelControl.Dock = DockStyle.Fill;
                    this.splitContainer1.Panel2.Controls.Add(m_panelControl);
                    // The destination control is told both the class and whether this row is a
                    // consumer, so it can list matching connections in the other direction.
                    m_panelControl.RefreshBottomList(info.BindingClass, info.Binding is ConsumerBinding);
                }
            }

            // Set cursor look
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Update the displayed bindings when the selected device changes
        /// </summary>
        /// <param name="item"></param>
        protected override void OnSelectedItem(Quasario.Client.SystemItem item)
        {
            // Set the selected item
            m_selectedItem = item;

            // Inform our sub-controls of the new selection
            m_panelControl.SelectedItem = m_selectedItem;
            // The selected item is passed on before the refresh, so the lower control works on the
            // same device as the top list.
            m_panelControl.AllowLoopback = false;

            // Clear prev binding strings on each selection change
            prevBindingClass = "";
            // Clearing these makes the next row selection rebuild the lower panel even if it has
            // the same class and direction as before.
            prevBindingType = "";

            // The header shows the device name, or a placeholder when the selection is cleared.
            if (m_selectedItem != null)
            {
                // Set the title to display the name of the device
                m_topHeader.Text = m_selectedItem.Name;
            }
            else
            {
                // Indicate that no device is selected
                m_topHeader.Text = "No device selected.";
            }
            // Refresh the displayed bindings
            RefreshTopList();
        }

        /// <summary>
        /// Draws a one-pixel border on all four sides. The control's Padding of 1 keeps the child
        /// controls from covering it.
        /// </summary>
        private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Create border color
            Color border = Quasario.Designer.Controls.Scheme.BorderColor;

            // Draw the control border
            ControlPaint.DrawBorder(
                e.Graphics,
                this.ClientRectangle,
                border, 1, ButtonBorderStyle.Solid, // Left
                border, 1, ButtonBorderStyle.Solid, // Top
                border, 1, ButtonBorderStyle.Solid, // Right
                border, 1, ButtonBorderStyle.Solid // Bottom
                );
        }

        /// <summary>
        /// Only the top and bottom edges of the splitter bar are drawn, because the left and right
        /// widths are 0.
        /// </summary>
        private void OnPaintSplitContainer1(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Create border color
            Color border = Quasario.Designer.Controls.Scheme.BorderColor;

            // Draw split container border
            ControlPaint.DrawBorder(
                e.Graphics,
                this.splitContainer1.SplitterRectangle,
                border, 0, ButtonBorderStyle.Solid, // Left
                border, 1, ButtonBorderStyle.Solid, // Top
                border, 0, ButtonBorderStyle.Solid, // Right
                border, 1, ButtonBorderStyle.Solid // Bottom
                );
        }

        /// <summary>
        /// Called by the system-wide event for any binding change on any device. Only rows with the
        /// same device ID and binding ID are updated.
        /// </summary>
        private void OnBindingChanged(Quasario.Client.Binding binding)
        {
            // Ensure we are on the correct thread
            if (this.InvokeRequired)
            {
                // Use BeginInvoke like an asynchronous method call to invoke this method on correct thread
                BeginInvoke(new BindingChangedEventHandler(OnBindingChanged), new object[] { binding });
                // The call is re-posted to the UI thread and this invocation ends, so the work
                // below always runs on the control's own thread.
                return;
            }

            // Refresh the bottom list
            RefreshBottomList();

            // Update the top list
            foreach (ListViewItem item in this.m_topListView.Items)
            {
                // Every row built by the timer tick carries a BindingInfo, so info is expected to
                // be non-null here.
                BindingInfo info = item.Tag as BindingInfo;

                // Update the binding
                if (info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
                {
                    // The stored binding is replaced and the row text rebuilt. The row's group is
                    // not recomputed until the next rebuild or column sort.
                    info.Binding = binding;
                    SetItemText(item);
                }
            }
        }//===== ONBINDING CHANGED END ======//

        /// <summary>
        /// The row's BindingInfo object itself is the drag payload, with Copy as the only allowed
        /// effect.
        /// </summary>
        private void OnDragTopItem(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            ListViewItem item = e.Item as ListViewItem;
            DoDragDrop(item.Tag, DragDropEffects.Copy);
        }

        /// <summary>
        /// SelectedIndexChanged also fires when the selection is cleared. A count of 0 leaves the
        /// lower panel as it is.
        /// </summary>
        private void OnTopSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_topListView.SelectedItems.Count > 0)
            {
                BindingInfo info = m_topListView.SelectedItems[0].Tag as BindingInfo;

                // We only want to refresh the bottom list if the binding type changes
                string bindingClass = info.BindingClass;
                // For example, moving between two consumer rows of the same class keeps the lower
                // panel. Moving to a provider row of that class rebuilds it because the direction
                // changes.
                string bindingType = (info.Binding is ConsumerBinding) ? "Input" : "Output";
                // prevBindingClass and prevBindingType are updated only after a rebuild, so they
                // always describe what the lower panel currently shows.
                if (bindingClass != prevBindingClass || bindingType != prevBindingType)
                {
                    RefreshBottomList();

                    // Remember what the previous binding string was so we can check for changes
                    prevBindingClass = bindingClass;
                    prevBindingType = bindingType;
                }
            }

        }

        /// <summary>
        /// Performs disconnect operation
        /// </summary>
        private void DisconnectSelectedItem()
        {
            // Only the top list is considered. If it does not have focus, nothing is disconnected.
            // OnMouseUp focuses the list before showing the menu, so the menu path passes this
            // check.
            ListView listView = null;

            // Which list is focused?
            if (m_topListView.Focused)
            {
                listView = m_topListView;
            }

            // MultiSelect is off, so only the first selected row is acted on.
            if (listView != null && listView.SelectedItems.Count > 0)
            {
                // Which item is selected?
                BindingInfo info = listView.SelectedItems[0].Tag as BindingInfo;
                if (info != null)
                {
                    // The direction of the binding decides which side's IDs are passed to UnBind.
                    ConsumerBinding consumer = info.Binding as ConsumerBinding;
                    ProviderBinding provider = info.Binding as ProviderBinding;

                    // Disconnect item based on type of binding
                    if (consumer != null)
                    {
                        // Disconnect consumer
                        if (consumer.Provider != null)
                        {
                            // The user is asked once for each provider class that equals this
                            // row's class. Each Yes unbinds this consumer's device ID and binding
                            // ID under that class.
                            foreach (string s in consumer.Provider.BoundClasses)
                            {
                                if (s == info.BindingClass && DialogResult.Yes == MessageBox.Show(
                                   this,
                                   string.Format("Are you sure you want to disconnect {0} from {1}?",
                                   consumer.Device.Name,
                                   (consumer.Provider.Device != null) ? consumer.Provider.Device.Name : ""),
                                   Application.ProductName,
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Warning))
                                {
                                    Quasario.Client.C4System.Instance.BindingManager.UnBind(consumer.DeviceID, consumer.ID, info.BindingClass);
                                }
                            }
                        }
                    }
                    else if (provider != null)
                    {
                        // Disconnect provider
                        if (provider.Consumers != null)
                        {
                            // For a provider, every bound class of every consumer gets its own
                            // confirmation. Each Yes unbinds the consumer side with that class.
                            foreach (BoundBinding binding in provider.Consumers)
                            {
                                foreach (string s in binding.BoundClasses)
                                {
                                    if (DialogResult.Yes == MessageBox.Show(
                                       this,
                                       string.Format("Are you sure you want to disconnect {0} from {1}?",
                                       provider.Device.Name,
                                       (binding.Device != null) ? binding.Device.Name : ""),
                                       Application.ProductName,
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Warning))
                                    {
                                        // The unbind is issued with the consumer's IDs, not the
                                        // provider's. The display updates later through the
                                        // BindingChanged event.
                                        Quasario.Client.C4System.Instance.BindingManager.UnBind(binding.DeviceID, binding.ID, s);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Look for a delete key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Who sent us this event?
            ListView listView = sender as ListView;
            // The sender check limits this handler to list views.
            if (listView != null)
            {
                // If delete key pressed, go ahead and disconnect item
                if (e.KeyCode == Keys.Delete)
                {
                    // Delete acts on the focused list's selection. Because this handler was raised
                    // by the list, that list has focus.
                    DisconnectSelectedItem();
                }
            }
        }

        /// <summary>
        /// Disconnect when context menu invoked
        /// </summary>
        /// <param name="e"></param>
        private void OnClickDisconnect(object sender, System.EventArgs e)
        {
            // The menu item's Enabled state set in OnMouseUp decides whether this can be reached.
            DisconnectSelectedItem();
        }

        /// <summary>
        /// Right-click to perform disconnection
        /// </summary>
        /// <param name="e"></param>
        private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Who sent us this event?
            ListView listView = sender as ListView;
            // Focus is taken on any mouse button so that DisconnectSelectedItem later sees this
            // list as focused.
            if (listView != null)
            {
                // This sets the focus to the right list(top or bottom) based on the last item right-clicked
                listView.Focus();

                // RIGHT-CLICK?
                if (e.Button == MouseButtons.Right)
                {
                    // The menu still opens after a right-click on empty space, but with Disconnect
                    // disabled.
                    m_disconnectItem.Enabled = false; // default, context menu appears disabled

                    // Select the nearest item to the clicked point
                    ListViewItem item = listView.GetItemAt(e.X, e.Y);
                    if (item != null)
                    {
                        // Selecting the clicked row raises OnTopSelectedIndexChanged, so the lower
                        // panel may switch before the menu appears.
                        item.Selected = true;

                        BindingInfo info = item.Tag as BindingInfo;
                        if (info != null)
                        {
                            ConsumerBinding consumer = info.Binding as ConsumerBinding;
                            ProviderBinding provider = info.Binding as ProviderBinding;

                            if (consumer != null)
                            {
                                // A consumer can be disconnected only when it has a provider.
                                m_disconnectItem.Enabled = (consumer.Provider != null);
                            }
                            else if (provider != null)
                            {
                                // Disconnect is enabled whenever the Consumers collection exists,
                                // whatever its count.
                                m_disconnectItem.Enabled = (provider.Consumers != null);
                            }
                        }
                    }

                    // Bring up context menu
                    m_contextMenu.Show(listView, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// The rows are taken out, the sort order is set, and the rows are added back so that the
        /// new comparer orders all of them. Groups are then rebuilt because the rows were removed.
        /// </summary>
        private void OnColumnClickTopList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Set cursor look
            Cursor.Current = Cursors.WaitCursor;

            // Set top list redraw
            ListViewAPI.SetRedraw(m_topListView, false);

            // Copy the list into a temporary structure
            ListViewItem[] items = new ListViewItem[m_topListView.Items.Count];
            // The array keeps the ListViewItem objects, and their BindingInfo tags, alive while
            // the list is empty.
            m_topListView.Items.CopyTo(items, 0);
            m_topListView.Items.Clear();

            // Determine if we are requesting a new sort column or a change in sort order
            if (e.Column != m_topSortColumn)
            {
                // Get which column was clicked
                m_topSortColumn = e.Column;

                // Always sort by ascending first
                m_topListView.Sorting = SortOrder.Ascending;
            }
            else if (m_topListView.Sorting == SortOrder.Ascending)
            {
                // A click on the current sort column toggles the order. For example, clicking
                // column 2 gives ascending, a second click descending, a third ascending again,
                // and then clicking column 3 starts ascending.
                m_topListView.Sorting = SortOrder.Descending;
            }
            else
            {
                m_topListView.Sorting = SortOrder.Ascending;
            }

            // Sort the list
            m_topListView.ListViewItemSorter = new ListViewItemComparer(e.Column, m_topListView.Sorting);

            // Add the items back in
            m_topListView.Items.AddRange(items);

            // Regroup items
            RegroupItems();

            // Reset top list redraw
            ListViewAPI.SetRedraw(m_topListView, true);

            // Set cursor look
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Only the four properties listed below cause a rebuild. Any other property change is
        /// ignored here.
        /// </summary>
        private void integerChanged(DinRailProperties name, int value)
        {
            if (this.InvokeRequired)
            {
                // The same arguments are re-posted to the UI thread, and this call ends.
                BeginInvoke(new Driver.IntegerDelegate(integerChanged), new object[] { name, value });
                return;
            }

            // While the list is still empty, no refresh is armed. The first fill comes from Load
            // or from a selection change.
            if (m_topListView.Items.Count > 0)
            {
                switch (name)
                {
                    case DinRailProperties.VOLTAGE:
                    case DinRailProperties.NUM_CIRCUITS:
                    case DinRailProperties.NOMINAL_VOLTAGE:
                    case DinRailProperties.MAX_MODULE_WATTS:
                        RefreshTopList();
                        break;
                }
            }
        }

        /// <summary>
        /// Any change on a channel with a non-negative index rebuilds the whole list. The fault,
        /// voltage and other values are only passed along when the call is re-posted.
        /// </summary>
        private void channelChanged(int index, string name, Fault newFaultShortCircuit, Fault newFaultOverWattage,
                                    Fault newFaultOverTemperature, Fault newFaultGeneral, Fault newFaultMosfet,
                                    Fault newFaultRelayMosfet, Fault newFaultOverVoltage,
                                    bool bound, bool arcFault, float newVoltage, float newFrequency, float newTemperature)
        {
            // A negative index is dropped before the thread check, so it is never re-posted.
            if (index < 0) return;

            if (this.InvokeRequired)
            {
                BeginInvoke(new Driver.ChannelDelegate(channelChanged), new object[] {index, name, newFaultShortCircuit,
                                                                             newFaultOverWattage, newFaultOverTemperature,
                                                                             newFaultGeneral, newFaultMosfet,
                                                                             newFaultRelayMosfet, newFaultOverVoltage,
                                                                             bound, arcFault, newVoltage, newFrequency, newTemperature});
                return;
            }

            // As with the other driver events, nothing is refreshed until the list has rows.
            if (m_topListView.Items.Count > 0)
            {
                RefreshTopList();
            }
        }

        /// <summary>
        /// Current changes on any circuit rebuild the whole list once the timer fires.
        /// </summary>
        private void circuitChanged(int index, int amps, bool arc)
        {
            // Negative circuit indexes are ignored before marshalling.
            if (index < 0) return;

            if (this.InvokeRequired)
            {
                BeginInvoke(new Driver.CircuitDelegate(circuitChanged), new object[] { index, amps, arc });
                return;
            }

            // when amps are updated for any of the circuits refresh the binding list
            if (m_topListView.Items.Count > 0)
            {
                RefreshTopList();
            }
        }


        // get all of the driver properties that the connections page is concerned with.
        private void RefreshProperties()
        {
            // Copies the driver's watt figures into the read-only boxes. Each available value is
            // the allowed value minus the used value and can be negative.
            if (driver_ != null)
            {
                int no = driver_.NumberCircuits;
                int[] al = driver_.AllowedWatts;
                int[] us = driver_.UsedWatts;

                // If either array's length differs from the circuit count, every box keeps its
                // previous text. For example, 2 circuits with three allowed values updates
                // nothing.
                if (al.Length != no || us.Length != no)
                {
                    return;
                }

                if (driver_.DimmingModule == true)
                {
                    // The dimming arrays are not length-checked. They are read at index 0, and at
                    // index 1 only when there are two circuits.
                    int[] del = driver_.AllowedDimmingWatts;
                    int[] ded = driver_.UsedDimmingWatts;

                    // For example, 1200 allowed and 450 used gives 750 available.
                    textBoxGroup1AllowedWatts.Text = al[0].ToString();
                    textBoxGroup1UsedWatts.Text = us[0].ToString();
                    textBoxGroup1AvailableWatts.Text = (al[0] - us[0]).ToString();

                    if (driver_.ArcFaultCircuit1 == true)
                    {
                        textBoxGroup2AllowedWatts.Text = del[0].ToString();
                        textBoxGroup2UsedWatts.Text = ded[0].ToString();
                        textBoxGroup2AvailableWatts.Text = (del[0] - ded[0]).ToString();
                    }

                    // The second circuit goes into box 3, and its dimming watts go into box 4.
                    if (no == 2)
                    {
                        textBoxGroup3AllowedWatts.Text = al[1].ToString();
                        textBoxGroup3UsedWatts.Text = us[1].ToString();
                        textBoxGroup3AvailableWatts.Text = (al[1] - us[1]).ToString();

                        if (driver_.ArcFaultCircuit2 == true)
                        {
                            textBoxGroup4AllowedWatts.Text = del[1].ToString();
                            textBoxGroup4UsedWatts.Text = ded[1].ToString();
                            textBoxGroup4AvailableWatts.Text = (del[1] - ded[1]).ToString();
                        }
                    }

                    // The module total adds only the plain used watts of each circuit. For
                    // example, used values of 300 and 500 with a maximum of 2000 show 800 used and
                    // 1200 available.
                    allowedTB.Text = driver_.MaxModuleWatts.ToString();
                    int usageTotal = 0;
                    for (int i = 0; i < no; i++)
                    {
                        usageTotal += us[i];
                    }
                    usedTB.Text = usageTotal.ToString();
                    availTB.Text = (driver_.MaxModuleWatts - usageTotal).ToString();
                }
                else
                {
                    // All four boxes are filled in order. With fewer than four circuits, the
                    // out-of-range read ends the filling early. For example, with 2 circuits boxes
                    // 1 and 2 are updated and boxes 3 and 4 keep their old text.
                    try
                    {
                        textBoxGroup1AllowedWatts.Text = al[0].ToString();
                        textBoxGroup1UsedWatts.Text = us[0].ToString();
                        textBoxGroup1AvailableWatts.Text = (al[0] - us[0]).ToString();

                        textBoxGroup2AllowedWatts.Text = al[1].ToString();
                        textBoxGroup2UsedWatts.Text = us[1].ToString();
                        textBoxGroup2AvailableWatts.Text = (al[1] - us[1]).ToString();

                        textBoxGroup3AllowedWatts.Text = al[2].ToString();
                        textBoxGroup3UsedWatts.Text = us[2].ToString();
                        textBoxGroup3AvailableWatts.Text = (al[2] - us[2]).ToString();

                        textBoxGroup4AllowedWatts.Text = al[3].ToString();
                        textBoxGroup4UsedWatts.Text = us[3].ToString();
                        textBoxGroup4AvailableWatts.Text = (al[3] - us[3]).ToString();
                    }
                    catch (System.IndexOutOfRangeException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Does the list rebuild that RefreshTopList schedules. Every refresh request made before
        /// the tick ends up as this one rebuild.
        /// </summary>
        private void OnRefreshTimer(object sender, System.EventArgs e)
        {
            // Disable the timer since we are effectively working on the timer event
            m_refreshTimer.Enabled = false;

            // Pending paints are finished before the wait cursor appears and drawing of the list
            // is suspended.
            this.Update();

            // Set cursor look
            Cursor.Current = Cursors.WaitCursor;

            // Set top list redraw
            ListViewAPI.SetRedraw(m_topListView, false);

            // Remove all device bindings
            m_topListView.Items.Clear();

            // Populate top list with selected bindings
            if (m_selectedItem != null)
            {
                //refresh the top info about the driver section
                RefreshProperties();
                // Fetch bindings from Service
                foreach (Quasario.Client.Binding b in Quasario.Client.C4System.Instance.BindingManager.GetVisibleDeviceBindings(m_selectedItem))
                {
                    // Add only the first consumer or provider class for display in this view

                    // Add a list view item
                    BindingInfo info = new BindingInfo();
                    // A new BindingInfo is made for each binding, so rows never share a tag
                    // object.
                    info.Binding = b;

                    // Add only the first class
                    foreach (string s in b.Classes)
                    {

                        // Only the first class of each binding becomes a row. A binding with no
                        // classes adds no row.
                        info.BindingClass = s;
                        info.BindingType = b.BindingType;

                        ListViewItem item = new ListViewItem();
                        item.Tag = info;
                        SetItemText(item);
                        m_topListView.Items.Add(item);

                        // The break stops after the first class, so each binding gives at most one
                        // row.
                        break;
                    }

                }
                // Regroup items
                RegroupItems();
            }

            // hide/show label if there are no bindings
            m_noConnectionsLabel.Visible = (m_selectedItem != null) && (m_topListView.Items.Count == 0);

            // Reset top list redraw
            ListViewAPI.SetRedraw(m_topListView, true);

            // Set cursor look
            Cursor.Current = Cursors.Default;

        }//===== ON REFRESH TIMER END ======//

        /// <summary>
        /// Undoes the constructor's event subscription and disposes the two reused lower-panel
        /// controls, which may not be in the control tree at that moment.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unregister binding changed notifications
                Quasario.Client.C4System.Instance.BindingChanged -= new Quasario.Client.BindingChangedEventHandler(OnBindingChanged);

                // The null-conditional calls cover a control built with the parameterless
                // constructor, where neither child control was created.
                m_lightControl?.Dispose();
                m_panelControl?.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs last, after the event unsubscription and the child controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.m_noConnectionsLabel = new System.Windows.Forms.Label();
            this.m_topListView = new Quasario.Designer.Controls.ListViewEx();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderConnections = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderConnected = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWatts = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderConnectedTo = new System.Windows.Forms.ColumnHeader();
            this.moduleWattsGB = new System.Windows.Forms.GroupBox();
            this.allowedTB = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.availTB = new System.Windows.Forms.TextBox();
            this.usedTB = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.circuitGroupBox4 = new System.Windows.Forms.GroupBox();
            this.textBoxGroup4AllowedWatts = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxGroup4AvailableWatts = new System.Windows.Forms.TextBox();
            this.textBoxGroup4UsedWatts = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.circuitGroupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxGroup3AvailableWatts = new System.Windows.Forms.TextBox();
            this.textBoxGroup3UsedWatts = new System.Windows.Forms.TextBox();
            this.textBoxGroup3AllowedWatts = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.circuitGroupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxGroup2AllowedWatts = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxGroup2AvailableWatts = new System.Windows.Forms.TextBox();
            this.textBoxGroup2UsedWatts = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.circuitGroupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxGroup1AvailableWatts = new System.Windows.Forms.TextBox();
            this.textBoxGroup1UsedWatts = new System.Windows.Forms.TextBox();
            this.textBoxGroup1AllowedWatts = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_topHeader = new Quasario.Designer.Controls.GradientPanel();
            this.m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.m_disconnectItem = new System.Windows.Forms.MenuItem();
            this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
            this.m_refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.columnHeaderArcFault = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.moduleWattsGB.SuspendLayout();
            this.circuitGroupBox4.SuspendLayout();
            this.circuitGroupBox3.SuspendLayout();
            this.circuitGroupBox2.SuspendLayout();
            this.circuitGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(1, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Controls.Add(this.m_topHeader);
            this.splitContainer1.Size = new System.Drawing.Size(845, 714);
            this.splitContainer1.SplitterDistance = 501;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintSplitContainer1);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 23);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.m_noConnectionsLabel);
            this.splitContainer2.Panel1.Controls.Add(this.m_topListView);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel2.Controls.Add(this.moduleWattsGB);
            this.splitContainer2.Panel2.Controls.Add(this.circuitGroupBox4);
            this.splitContainer2.Panel2.Controls.Add(this.circuitGroupBox3);
            this.splitContainer2.Panel2.Controls.Add(this.circuitGroupBox2);
            this.splitContainer2.Panel2.Controls.Add(this.circuitGroupBox1);
            this.splitContainer2.Size = new System.Drawing.Size(845, 478);
            this.splitContainer2.SplitterDistance = 670;
            this.splitContainer2.TabIndex = 4;
            // 
            // m_noConnectionsLabel
            // 
            this.m_noConnectionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_noConnectionsLabel.BackColor = System.Drawing.Color.White;
            this.m_noConnectionsLabel.Location = new System.Drawing.Point(3, 26);
            this.m_noConnectionsLabel.Name = "m_noConnectionsLabel";
            this.m_noConnectionsLabel.Size = new System.Drawing.Size(664, 24);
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
            this.columnHeaderConnections,
            this.columnHeaderConnected,
            this.columnHeaderWatts,
            this.columnHeaderArcFault,
            this.columnHeaderConnectedTo});
            this.m_topListView.CustomHighlight = false;
            this.m_topListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_topListView.FullRowSelect = true;
            this.m_topListView.HideSelection = false;
            this.m_topListView.HighlightColor = System.Drawing.SystemColors.Highlight;
            this.m_topListView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            this.m_topListView.Location = new System.Drawing.Point(0, 0);
            this.m_topListView.MultiSelect = false;
            this.m_topListView.Name = "m_topListView";
            this.m_topListView.Size = new System.Drawing.Size(670, 478);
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
            this.columnHeaderName.Width = 105;
            // 
            // columnHeaderConnections
            // 
            this.columnHeaderConnections.Text = "Connections";
            this.columnHeaderConnections.Width = 250;
            // 
            // columnHeaderConnected
            // 
            this.columnHeaderConnected.Text = "Connected Connection";
            this.columnHeaderConnected.Width = 135;
            // 
            // columnHeaderWatts
            // 
            this.columnHeaderWatts.Text = "Watts";
            // 
            // columnHeaderConnectedTo
            // 
            this.columnHeaderConnectedTo.Text = "Connected To";
            this.columnHeaderConnectedTo.Width = 203;
            // 
            // moduleWattsGB
            // 
            this.moduleWattsGB.Controls.Add(this.allowedTB);
            this.moduleWattsGB.Controls.Add(this.label13);
            this.moduleWattsGB.Controls.Add(this.availTB);
            this.moduleWattsGB.Controls.Add(this.usedTB);
            this.moduleWattsGB.Controls.Add(this.label14);
            this.moduleWattsGB.Controls.Add(this.label15);
            this.moduleWattsGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.moduleWattsGB.Location = new System.Drawing.Point(0, 408);
            this.moduleWattsGB.Name = "moduleWattsGB";
            this.moduleWattsGB.Size = new System.Drawing.Size(171, 102);
            this.moduleWattsGB.TabIndex = 12;
            this.moduleWattsGB.TabStop = false;
            this.moduleWattsGB.Text = "Module Watts";
            // 
            // allowedTB
            // 
            this.allowedTB.Location = new System.Drawing.Point(68, 21);
            this.allowedTB.Name = "allowedTB";
            this.allowedTB.ReadOnly = true;
            this.allowedTB.Size = new System.Drawing.Size(60, 20);
            this.allowedTB.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Allowed:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // availTB
            // 
            this.availTB.Location = new System.Drawing.Point(68, 75);
            this.availTB.Name = "availTB";
            this.availTB.ReadOnly = true;
            this.availTB.Size = new System.Drawing.Size(60, 20);
            this.availTB.TabIndex = 9;
            // 
            // usedTB
            // 
            this.usedTB.Location = new System.Drawing.Point(68, 48);
            this.usedTB.Name = "usedTB";
            this.usedTB.ReadOnly = true;
            this.usedTB.Size = new System.Drawing.Size(60, 20);
            this.usedTB.TabIndex = 8;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(27, 52);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "Used:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 79);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 13);
            this.label15.TabIndex = 7;
            this.label15.Text = "Available:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // circuitGroupBox4
            // 
            this.circuitGroupBox4.Controls.Add(this.textBoxGroup4AllowedWatts);
            this.circuitGroupBox4.Controls.Add(this.label10);
            this.circuitGroupBox4.Controls.Add(this.textBoxGroup4AvailableWatts);
            this.circuitGroupBox4.Controls.Add(this.textBoxGroup4UsedWatts);
            this.circuitGroupBox4.Controls.Add(this.label11);
            this.circuitGroupBox4.Controls.Add(this.label12);
            this.circuitGroupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.circuitGroupBox4.Location = new System.Drawing.Point(0, 306);
            this.circuitGroupBox4.Name = "circuitGroupBox4";
            this.circuitGroupBox4.Size = new System.Drawing.Size(171, 102);
            this.circuitGroupBox4.TabIndex = 3;
            this.circuitGroupBox4.TabStop = false;
            this.circuitGroupBox4.Text = "Group 4 - Watts";
            // 
            // textBoxGroup4AllowedWatts
            // 
            this.textBoxGroup4AllowedWatts.Location = new System.Drawing.Point(68, 21);
            this.textBoxGroup4AllowedWatts.Name = "textBoxGroup4AllowedWatts";
            this.textBoxGroup4AllowedWatts.ReadOnly = true;
            this.textBoxGroup4AllowedWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup4AllowedWatts.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Allowed:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxGroup4AvailableWatts
            // 
            this.textBoxGroup4AvailableWatts.Location = new System.Drawing.Point(68, 75);
            this.textBoxGroup4AvailableWatts.Name = "textBoxGroup4AvailableWatts";
            this.textBoxGroup4AvailableWatts.ReadOnly = true;
            this.textBoxGroup4AvailableWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup4AvailableWatts.TabIndex = 9;
            // 
            // textBoxGroup4UsedWatts
            // 
            this.textBoxGroup4UsedWatts.Location = new System.Drawing.Point(68, 48);
            this.textBoxGroup4UsedWatts.Name = "textBoxGroup4UsedWatts";
            this.textBoxGroup4UsedWatts.ReadOnly = true;
            this.textBoxGroup4UsedWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup4UsedWatts.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(27, 52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Used:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 79);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "Available:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // circuitGroupBox3
            // 
            this.circuitGroupBox3.Controls.Add(this.textBoxGroup3AvailableWatts);
            this.circuitGroupBox3.Controls.Add(this.textBoxGroup3UsedWatts);
            this.circuitGroupBox3.Controls.Add(this.textBoxGroup3AllowedWatts);
            this.circuitGroupBox3.Controls.Add(this.label4);
            this.circuitGroupBox3.Controls.Add(this.label5);
            this.circuitGroupBox3.Controls.Add(this.label6);
            this.circuitGroupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.circuitGroupBox3.Location = new System.Drawing.Point(0, 204);
            this.circuitGroupBox3.Name = "circuitGroupBox3";
            this.circuitGroupBox3.Size = new System.Drawing.Size(171, 102);
            this.circuitGroupBox3.TabIndex = 1;
            this.circuitGroupBox3.TabStop = false;
            this.circuitGroupBox3.Text = "Group 3 - Watts";
            // 
            // textBoxGroup3AvailableWatts
            // 
            this.textBoxGroup3AvailableWatts.Location = new System.Drawing.Point(68, 74);
            this.textBoxGroup3AvailableWatts.Name = "textBoxGroup3AvailableWatts";
            this.textBoxGroup3AvailableWatts.ReadOnly = true;
            this.textBoxGroup3AvailableWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup3AvailableWatts.TabIndex = 5;
            // 
            // textBoxGroup3UsedWatts
            // 
            this.textBoxGroup3UsedWatts.Location = new System.Drawing.Point(68, 45);
            this.textBoxGroup3UsedWatts.Name = "textBoxGroup3UsedWatts";
            this.textBoxGroup3UsedWatts.ReadOnly = true;
            this.textBoxGroup3UsedWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup3UsedWatts.TabIndex = 4;
            // 
            // textBoxGroup3AllowedWatts
            // 
            this.textBoxGroup3AllowedWatts.Location = new System.Drawing.Point(68, 16);
            this.textBoxGroup3AllowedWatts.Name = "textBoxGroup3AllowedWatts";
            this.textBoxGroup3AllowedWatts.ReadOnly = true;
            this.textBoxGroup3AllowedWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup3AllowedWatts.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Available:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Used:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Allowed:";
            // 
            // circuitGroupBox2
            // 
            this.circuitGroupBox2.Controls.Add(this.textBoxGroup2AllowedWatts);
            this.circuitGroupBox2.Controls.Add(this.label9);
            this.circuitGroupBox2.Controls.Add(this.textBoxGroup2AvailableWatts);
            this.circuitGroupBox2.Controls.Add(this.textBoxGroup2UsedWatts);
            this.circuitGroupBox2.Controls.Add(this.label8);
            this.circuitGroupBox2.Controls.Add(this.label7);
            this.circuitGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.circuitGroupBox2.Location = new System.Drawing.Point(0, 102);
            this.circuitGroupBox2.Name = "circuitGroupBox2";
            this.circuitGroupBox2.Size = new System.Drawing.Size(171, 102);
            this.circuitGroupBox2.TabIndex = 2;
            this.circuitGroupBox2.TabStop = false;
            this.circuitGroupBox2.Text = "Group 2 - Watts";
            // 
            // textBoxGroup2AllowedWatts
            // 
            this.textBoxGroup2AllowedWatts.Location = new System.Drawing.Point(68, 21);
            this.textBoxGroup2AllowedWatts.Name = "textBoxGroup2AllowedWatts";
            this.textBoxGroup2AllowedWatts.ReadOnly = true;
            this.textBoxGroup2AllowedWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup2AllowedWatts.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Allowed:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxGroup2AvailableWatts
            // 
            this.textBoxGroup2AvailableWatts.Location = new System.Drawing.Point(68, 75);
            this.textBoxGroup2AvailableWatts.Name = "textBoxGroup2AvailableWatts";
            this.textBoxGroup2AvailableWatts.ReadOnly = true;
            this.textBoxGroup2AvailableWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup2AvailableWatts.TabIndex = 9;
            // 
            // textBoxGroup2UsedWatts
            // 
            this.textBoxGroup2UsedWatts.Location = new System.Drawing.Point(68, 48);
            this.textBoxGroup2UsedWatts.Name = "textBoxGroup2UsedWatts";
            this.textBoxGroup2UsedWatts.ReadOnly = true;
            this.textBoxGroup2UsedWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup2UsedWatts.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Used:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Available:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // circuitGroupBox1
            // 
            this.circuitGroupBox1.Controls.Add(this.textBoxGroup1AvailableWatts);
            this.circuitGroupBox1.Controls.Add(this.textBoxGroup1UsedWatts);
            this.circuitGroupBox1.Controls.Add(this.textBoxGroup1AllowedWatts);
            this.circuitGroupBox1.Controls.Add(this.label3);
            this.circuitGroupBox1.Controls.Add(this.label2);
            this.circuitGroupBox1.Controls.Add(this.label1);
            this.circuitGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.circuitGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.circuitGroupBox1.Name = "circuitGroupBox1";
            this.circuitGroupBox1.Size = new System.Drawing.Size(171, 102);
            this.circuitGroupBox1.TabIndex = 0;
            this.circuitGroupBox1.TabStop = false;
            this.circuitGroupBox1.Text = "Group 1 - Watts";
            // 
            // textBoxGroup1AvailableWatts
            // 
            this.textBoxGroup1AvailableWatts.Location = new System.Drawing.Point(68, 70);
            this.textBoxGroup1AvailableWatts.Name = "textBoxGroup1AvailableWatts";
            this.textBoxGroup1AvailableWatts.ReadOnly = true;
            this.textBoxGroup1AvailableWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup1AvailableWatts.TabIndex = 5;
            // 
            // textBoxGroup1UsedWatts
            // 
            this.textBoxGroup1UsedWatts.Location = new System.Drawing.Point(68, 45);
            this.textBoxGroup1UsedWatts.Name = "textBoxGroup1UsedWatts";
            this.textBoxGroup1UsedWatts.ReadOnly = true;
            this.textBoxGroup1UsedWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup1UsedWatts.TabIndex = 4;
            // 
            // textBoxGroup1AllowedWatts
            // 
            this.textBoxGroup1AllowedWatts.Location = new System.Drawing.Point(68, 20);
            this.textBoxGroup1AllowedWatts.Name = "textBoxGroup1AllowedWatts";
            this.textBoxGroup1AllowedWatts.ReadOnly = true;
            this.textBoxGroup1AllowedWatts.Size = new System.Drawing.Size(60, 20);
            this.textBoxGroup1AllowedWatts.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Available:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Used:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Allowed:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_topHeader
            // 
            this.m_topHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_topHeader.HasBottomBorder = true;
            this.m_topHeader.HasTopBorder = false;
            this.m_topHeader.Location = new System.Drawing.Point(0, 0);
            this.m_topHeader.Name = "m_topHeader";
            this.m_topHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Blue;
            this.m_topHeader.Size = new System.Drawing.Size(845, 23);
            this.m_topHeader.TabIndex = 3;
            this.m_topHeader.Text = "No device selected";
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
            // m_headerPanel
            // 
            this.m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_headerPanel.HasBottomBorder = true;
            this.m_headerPanel.HasTopBorder = false;
            this.m_headerPanel.Location = new System.Drawing.Point(1, 1);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Dark;
            this.m_headerPanel.Size = new System.Drawing.Size(845, 23);
            this.m_headerPanel.TabIndex = 1;
            this.m_headerPanel.Text = "Control & Audio Video Connections";
            // 
            // m_refreshTimer
            // 
            this.m_refreshTimer.Interval = 1000;
            this.m_refreshTimer.Tick += new System.EventHandler(this.OnRefreshTimer);
            // 
            // columnHeaderArcFault
            // 
            this.columnHeaderArcFault.Text = "Arc Fault";
            // 
            // ConnectionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.m_headerPanel);
            this.Name = "ConnectionsControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(847, 739);
            this.Load += new System.EventHandler(this.ConnectionsControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.moduleWattsGB.ResumeLayout(false);
            this.moduleWattsGB.PerformLayout();
            this.circuitGroupBox4.ResumeLayout(false);
            this.circuitGroupBox4.PerformLayout();
            this.circuitGroupBox3.ResumeLayout(false);
            this.circuitGroupBox3.PerformLayout();
            this.circuitGroupBox2.ResumeLayout(false);
            this.circuitGroupBox2.PerformLayout();
            this.circuitGroupBox1.ResumeLayout(false);
            this.circuitGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Quasario.Designer.Controls.GradientPanel m_headerPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Quasario.Designer.Controls.GradientPanel m_topHeader;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Extended list view whose native group view is driven through ListViewAPI calls in
        /// RegroupItems.
        /// </summary>
        private Quasario.Designer.Controls.ListViewEx m_topListView;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderConnections;
        private System.Windows.Forms.ColumnHeader columnHeaderConnected;
        private System.Windows.Forms.ColumnHeader columnHeaderConnectedTo;
        /// <summary>
        /// Group boxes 1 to 4 change meaning by module type. They show four circuits for a
        /// non-dimming module, or circuit and dimming watts for two circuits on a dimming module.
        /// </summary>
        private System.Windows.Forms.GroupBox circuitGroupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxGroup1AvailableWatts;
        private System.Windows.Forms.TextBox textBoxGroup1UsedWatts;
        private System.Windows.Forms.TextBox textBoxGroup1AllowedWatts;
        private System.Windows.Forms.ColumnHeader columnHeaderWatts;
        private System.Windows.Forms.GroupBox circuitGroupBox3;
        private System.Windows.Forms.TextBox textBoxGroup3AvailableWatts;
        private System.Windows.Forms.TextBox textBoxGroup3UsedWatts;
        private System.Windows.Forms.TextBox textBoxGroup3AllowedWatts;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Shown by the timer tick only when a device is selected and it has no listed bindings.
        /// </summary>
        private System.Windows.Forms.Label m_noConnectionsLabel;
        private System.Windows.Forms.ContextMenu m_contextMenu;
        /// <summary>
        /// Enabled or disabled in OnMouseUp before the context menu is shown.
        /// </summary>
        private System.Windows.Forms.MenuItem m_disconnectItem;
        private System.Windows.Forms.TextBox textBoxGroup2AvailableWatts;
        private System.Windows.Forms.TextBox textBoxGroup2UsedWatts;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox circuitGroupBox2;
        private System.Windows.Forms.TextBox textBoxGroup2AllowedWatts;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox circuitGroupBox4;
        private System.Windows.Forms.TextBox textBoxGroup4AllowedWatts;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxGroup4AvailableWatts;
        private System.Windows.Forms.TextBox textBoxGroup4UsedWatts;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Runs at 1000 ms, but each tick disables it, so it fires once per RefreshTopList call.
        /// </summary>
        private System.Windows.Forms.Timer m_refreshTimer;
        /// <summary>
        /// Module-wide allowed, used and available watts. SetItemText shows this box for dimming
        /// modules that are not 0-10 V.
        /// </summary>
        private System.Windows.Forms.GroupBox moduleWattsGB;
        private System.Windows.Forms.TextBox allowedTB;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox availTB;
        private System.Windows.Forms.TextBox usedTB;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private ColumnHeader columnHeaderArcFault;



    }
}
