/*
 * Builds and keeps two trees for the form's two tabs: connection bindings grouped under their
 * room, device, agent or an unknown-device node, and programming grouped under project, agent,
 * room and device nodes. The programming tree can show code by the event that triggers it, by
 * every item the code acts on, or both at once, with "Events" and "Actions" groups. On load the
 * form subscribes to C4System change events and queues full rebuilds. The two DSControl instances
 * raise refresh, show-hidden and mode events that trigger full rebuilds, while code-item changes
 * either patch a single event in place or mark the list as out of date. Each root list is
 * reassigned to its control's Items after a change, and event names are resolved from driver,
 * agent or variable data through a per-source cache of event lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

using Binding = Quasario.Client.Binding;

namespace Quasario.Designer.DetectiveSuite
{
    public partial class DetectiveSuiteForm : SizeManagedForm
    {
        /// <summary>
        /// The boundary of the mapped events.  This assumes we have
        /// less than 5000 generic events.  The light driver currently
        /// has around 180 events, so this is a pretty safe assumption.
        /// </summary>
        private static int LIGHTV2_MAPPED_BOUNDARY = 5000;

        /// <summary>
        /// Shared by both tabs: either control's show-hidden toggle sets it, so a choice made on
        /// one tab also applies the next time the other tab's tree is rebuilt. In the connections
        /// tree it lets unbound bindings be listed; in the programming tree it lets event roots
        /// with no child code items be built.
        /// </summary>
        private bool m_showHidden;
        /// <summary>
        /// Loaded from the "Connections" config section and not changed anywhere else in this form;
        /// while false, bindings flagged IsHidden are dropped in ProcessBinding before any node is
        /// looked up or created.
        /// </summary>
        private bool m_showHiddenConnections;
        /// <summary>
        /// Together with m_showEventProgramming this picks the programming layout: events only,
        /// actions only, or both. With both set, each owner node gets an "Events" and an "Actions"
        /// group node instead of holding event nodes directly.
        /// </summary>
        private bool m_showActionProgramming;

        /// <summary>
        /// Because some busy projects can have a fairly large number of
        /// devices with huge numbers of generic events we need to cache
        /// the events list, so that we don't keep querying the event list
        /// for each event as we are building the programming list.
        /// </summary>
        private Dictionary<int, DriverEventList> m_DriverEventListCache;

        /// <summary>
        /// Root nodes of the connections tree. ProcessBinding adds to and prunes this list in
        /// place, and this same list object is handed to the connections control each time.
        /// </summary>
        private List<DSItem> m_bindings = new List<DSItem>();
        /// <summary>
        /// Root nodes of the programming tree, used the same way for the programming control;
        /// HandleProject inserts the project node at index 0 so it heads the list.
        /// </summary>
        private List<DSItem> m_codeItems = new List<DSItem>();
        /// <summary>
        /// Starts true, so with no "Programming" config section the tab opens in events-only mode,
        /// the one mode in which code-item changes are applied incrementally.
        /// </summary>
        private bool m_showEventProgramming = true;
        /// <summary>
        /// Maps project event IDs 1, 2 and 3 to display text; only entry 1 has a {0} placeholder,
        /// which is filled with the project name.
        /// </summary>
        private Hashtable projectEvents = new Hashtable();
        /// <summary>
        /// Small icons keyed by name; MakeNode and both unknown-device nodes fetch images from it
        /// by these keys.
        /// </summary>
        private ImageList m_codeItemImages = new ImageList();
        private object lockme = new object();

        #region Properties

        /// <summary>
        /// Gives code outside the form access to the connections tab's control.
        /// </summary>
        public DSControl Connections
        {
            get
            {
                return m_connectionsDSControl;
            }
        }

        /// <summary>
        /// Gives code outside the form access to the programming tab's control.
        /// </summary>
        public DSControl Programming
        {
            get
            {
                return m_programmingDSControl;
            }
        }
        #endregion Properties

        /// <summary>
        /// Reads the saved display flags from the application config, then wires both controls'
        /// events to the rebuild handlers. The argument is kept as each control's ComposerForm only
        /// when it is a Form; otherwise ComposerForm is null. No data is loaded here: the first
        /// build is queued from the Load handler.
        /// </summary>
        public DetectiveSuiteForm(object o)
        {
            InitializeComponent();

            // Read the saved settings.
            NameValueCollection connectionsSettings = (NameValueCollection)ConfigurationManager.GetSection("Connections");
            NameValueCollection programmingSettings = (NameValueCollection)ConfigurationManager.GetSection("Programming");

            // A missing section keeps the field defaults. Convert.ToBoolean on a missing key (a
            // null string) gives false, while any text other than a true/false value throws
            // FormatException.
            if (connectionsSettings != null)
            {
                m_showHiddenConnections = Convert.ToBoolean(connectionsSettings["ShowHiddenConnections"]);
            }

            if (programmingSettings != null)
            {
                m_showEventProgramming = Convert.ToBoolean(programmingSettings["ShowEventProgramming"]);
                m_showActionProgramming = Convert.ToBoolean(programmingSettings["ShowActionProgramming"]);
            }

            // Set up the connections control.
            m_connectionsDSControl.ComposerForm = o as Form;
            m_connectionsDSControl.DSControlType = DSControlType.Connections;
            m_connectionsDSControl.DisplayEmptiesToolTip = "Show All check will display bound and unbound connections.";
            // The event/action mode buttons only apply to the programming tree, so the connections
            // control hides them.
            m_connectionsDSControl.DisplayShowProgrammmingRodioButtons = false;
            m_connectionsDSControl.ShowHidden += M_connectionsDSControl_ShowHidden;
            m_connectionsDSControl.RefreshList += M_connectionsDSControl_RefreshList;

            // Set up the programming control.
            m_programmingDSControl.ComposerForm = o as Form;
            m_programmingDSControl.DSControlType = DSControlType.Programming;
            m_programmingDSControl.DisplayEmpties = false;
            // These three handlers, and the two on the connections control above, are removed
            // again in DetectiveSuiteForm_FormClosing.
            m_programmingDSControl.ShowHidden += M_programmingDSControl_ShowHidden;
            m_programmingDSControl.RefreshList += M_programmingDSControl_RefreshList;
            m_programmingDSControl.ShowEvents += M_programmingDSControl_ShowEvents;

            // Project events.
            projectEvents.Add(1, "When the project '{0}' is loaded");
            projectEvents.Add(2, "When media scanning starts");
            projectEvents.Add(3, "When media scanning completes");

            // Code item images.
            m_codeItemImages.ImageSize = new Size(16, 16);
            // ImageSize is set before any image is added, so every icon is stored at 16 by 16
            // pixels.
            m_codeItemImages.Images.Add("command", Properties.Resources.command);
            m_codeItemImages.Images.Add("conditional", Properties.Resources.conditional);
            m_codeItemImages.Images.Add("loop", Properties.Resources.loop);
            m_codeItemImages.Images.Add("else", Properties.Resources._else);
            m_codeItemImages.Images.Add("comment", Properties.Resources.hashtag);
            m_codeItemImages.Images.Add("Unknown", Properties.Resources.Unknown);

            // Keyed by event source ID and filled lazily by GetDeviceEventDescription for both
            // devices and agents. Only UpdateProgramming clears it, so a full rebuild reuses lists
            // fetched earlier.
            m_DriverEventListCache = new Dictionary<int, DriverEventList>();
        }

        #region Event Handlers
        /// <summary>
        /// A refresh request from the programming control always does a full rebuild of the
        /// code-item tree.
        /// </summary>
        private void M_programmingDSControl_RefreshList()
        {
            // Call to rebuild the code items.
            RebuildCodeItems();
        }

        /// <summary>
        /// A refresh request from the connections control always does a full rebuild of the
        /// bindings tree.
        /// </summary>
        private void M_connectionsDSControl_RefreshList()
        {
            // Call to rebuild the bindings.
            RebuildBindings();
        }

        /// <summary>
        /// Writes the flag shared with the connections tab, then rebuilds only the programming
        /// tree.
        /// </summary>
        private void M_programmingDSControl_ShowHidden(bool b)
        {
            m_showHidden = b;

            // Call to rebuild the code items.
            RebuildCodeItems();
        }

        /// <summary>
        /// The two flags give three useful layouts; with both false, RebuildCodeItems builds
        /// nothing and the control shows its empty message.
        /// </summary>
        private void M_programmingDSControl_ShowEvents(bool showEvents, bool showActions)
        {
            m_showEventProgramming = showEvents;
            m_showActionProgramming = showActions;

            // Call to rebuild the code items.
            RebuildCodeItems();
        }

        /// <summary>
        /// Writes the flag shared with the programming tab, then rebuilds only the bindings tree.
        /// </summary>
        private void M_connectionsDSControl_ShowHidden(bool b)
        {
            m_showHidden = b;

            // Call to rebuild the bindings.
            RebuildBindings();
        }

        /// <summary>
        /// Brings the form to the top of the z-order and focuses it whenever it is activated.
        /// </summary>
        private void DetectiveSuiteForm_Activated(object sender, EventArgs e)
        {
            // Bring the form to the front and give it focus.
            this.BringToFront();
            this.Focus();
        }

        /// <summary>
        /// The subscriptions made here are undone in DetectiveSuiteForm_FormClosing. The two
        /// rebuilds are queued with BeginInvoke so they run after Load returns and the form is on
        /// screen; they are posted in this order, so bindings are built before code items.
        /// </summary>
        private void DetectiveSuiteForm_Load(object sender, EventArgs e)
        {
            // Subscribe to system events.
            C4System.Instance.BindingChanged += Instance_BindingChanged;
            C4System.Instance.CodeItemAdded += Instance_CodeItemAdded;
            C4System.Instance.CodeItemRemoved += Instance_CodeItemRemoved;
            C4System.Instance.CodeItemMoved += Instance_CodeItemMoved;
            C4System.Instance.CodeItemEnabled += Instance_CodeItemEnabled;
            C4System.Instance.CodeItemCommandUpdated += Instance_CodeItemCommandUpdated;
            C4System.Instance.CodeItemAddedToExpression += Instance_CodeItemAddedToExpression;

            // Build bindings on the UI thread, after the form has loaded.
            this.BeginInvoke(new MethodInvoker(this.RebuildBindings));

            // Build code items on the UI thread, after the form has loaded.
            this.BeginInvoke(new MethodInvoker(this.RebuildCodeItems));
        }

        /// <summary>
        /// If an earlier handler has already cancelled the close, the form stays open and keeps all
        /// its subscriptions. Otherwise every handler added in Load and in the constructor is
        /// removed, so the long-lived C4System.Instance no longer holds delegates that call into
        /// this form.
        /// </summary>
        private void DetectiveSuiteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            // Unsubscribe from system events.
            C4System.Instance.BindingChanged -= Instance_BindingChanged;
            C4System.Instance.CodeItemAdded -= Instance_CodeItemAdded;
            C4System.Instance.CodeItemRemoved -= Instance_CodeItemRemoved;
            C4System.Instance.CodeItemMoved -= Instance_CodeItemMoved;
            C4System.Instance.CodeItemEnabled -= Instance_CodeItemEnabled;
            C4System.Instance.CodeItemCommandUpdated -= Instance_CodeItemCommandUpdated;
            C4System.Instance.CodeItemAddedToExpression -= Instance_CodeItemAddedToExpression;

            m_connectionsDSControl.ShowHidden -= M_connectionsDSControl_ShowHidden;
            m_connectionsDSControl.RefreshList -= M_connectionsDSControl_RefreshList;
            m_programmingDSControl.ShowHidden -= M_programmingDSControl_ShowHidden;
            m_programmingDSControl.RefreshList -= M_programmingDSControl_RefreshList;
            m_programmingDSControl.ShowEvents -= M_programmingDSControl_ShowEvents;
        }

        /// <summary>
        /// One changed binding is merged into the existing tree by ProcessBinding rather than
        /// triggering a full rebuild; reassigning the root list makes the control redisplay it.
        /// </summary>
        private void Instance_BindingChanged(Binding binding)
        {
            // Process binding that changed.
            this.ProcessBinding(binding);

            // Update the UI.
            m_connectionsDSControl.Items = m_bindings;
        }

        /// <summary>
        /// Rebuilds only the subtree of one event. It returns without changing the tree if the
        /// event source no longer resolves to an item or that item has no code root for the event;
        /// otherwise BuildCodeItem replaces the event node's children and prunes empty nodes.
        /// </summary>
        private void RebuildEventItem(int eventSourceID, int eventID)
        {
            // get system item
            SystemItem si = C4System.Instance.ItemManager.ItemFromID (eventSourceID);
            if (si == null) 
            {
                return;
            }

            // get code item (event item)
            CodeItem ci = C4System.Instance.CodeItemManager.GetCodeItems (si, eventID);
            if (ci == null) 
            {
                return;
            }

            // build it
            this.BuildCodeItem (ci);

            // update the UI
            m_programmingDSControl.Items = m_codeItems;
        }

        /// <summary>
        /// In events-only mode an event's code sits under one owner node found from its event
        /// source, so only that event is rebuilt; the cache is cleared first so its name is read
        /// from the driver again. In action or combined modes the same code may appear under every
        /// item it references, which a single-event rebuild does not reach, so the control is only
        /// flagged unsynced until RebuildCodeItems sets it synced again.
        /// </summary>
        private void UpdateProgramming(int eventSourceID, int eventID)
        {
            if (m_showEventProgramming == true && m_showActionProgramming == false) 
            {
                m_DriverEventListCache.Clear ();
                this.RebuildEventItem (eventSourceID, eventID);
            } 
            else 
            {
                // otherwise, just set the flag. it will get refreshed before being shown
                m_programmingDSControl.ProgrammingSynced = false;
            }
        }

        /// <summary>
        /// All code-item handlers follow this pattern: when raised off the UI thread, the same
        /// handler is re-posted to the UI thread with the same arguments via BeginInvoke and this
        /// call returns; the posted call then finds InvokeRequired false and updates. Only the
        /// event source and event IDs are used.
        /// </summary>
        private void Instance_CodeItemAdded(int eventSourceID, int eventID, int parentID, int beforeID, CodeItem codeItem)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CodeItemAddedEventHandler(Instance_CodeItemAdded), new object[] { eventSourceID, eventID, parentID, beforeID, codeItem });
                return;
            }

            // Process code item that was added.
            this.UpdateProgramming (eventSourceID, eventID);
        }

        /// <summary>
        /// Same UI-thread marshalling as Instance_CodeItemAdded; only the event source and event
        /// IDs are passed on.
        /// </summary>
        private void Instance_CodeItemAddedToExpression(int eventSourceID, int eventID, int parentID, int beforeID, int beforeExpID, CodeItem codeItem)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CodeItemAddedToExpEventHandler(Instance_CodeItemAddedToExpression), new object[] { eventSourceID, eventID, parentID, beforeID, beforeExpID, codeItem });
                return;
            }

            // Process code item that was added.
            this.UpdateProgramming (eventSourceID, eventID);
        }

        /// <summary>
        /// Same UI-thread marshalling; a move is treated like any other change to the event's code.
        /// </summary>
        private void Instance_CodeItemMoved(int eventSourceID, int eventID, int parentID, int beforeID, int codeItemID, int elseItemID, int creatorID, string creatorState)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CodeItemMovedEventHandler(Instance_CodeItemMoved), new object[] { eventSourceID, eventID, parentID, beforeID, codeItemID, elseItemID, creatorID, creatorState });
                return;
            }

            this.UpdateProgramming (eventSourceID, eventID);
        }

        /// <summary>
        /// Same UI-thread marshalling; after a removal the rebuilt event may have no children and
        /// be pruned from the tree.
        /// </summary>
        private void Instance_CodeItemRemoved(int eventSourceID, int eventID, int codeItemID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CodeItemRemovedEventHandler(Instance_CodeItemRemoved), new object[] { eventSourceID, eventID, codeItemID });
                return;
            }

            this.UpdateProgramming (eventSourceID, eventID);
        }

        /// <summary>
        /// Same UI-thread marshalling; the new description and condition text arrive as arguments
        /// but are re-read from the code item during the rebuild.
        /// </summary>
        private void Instance_CodeItemCommandUpdated(int eventSourceID, int eventID, int codeItemID, int codeItemDeviceId, int codeItemCreatorId, string description, string cmdCond)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CodeItemCommandUpdatedEventHandler(Instance_CodeItemCommandUpdated), new object[] { eventSourceID, eventID, codeItemID, codeItemDeviceId, codeItemCreatorId, description, cmdCond });
                return;
            }

            this.UpdateProgramming (eventSourceID, eventID);
        }

        /// <summary>
        /// Same UI-thread marshalling; the enabled state is read again from the code items during
        /// the rebuild.
        /// </summary>
        private void Instance_CodeItemEnabled(int eventSourceID, int eventID, int codeItemID, bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CodeItemEnabledEventHandler(Instance_CodeItemEnabled), new object[] { eventSourceID, eventID, codeItemID, enabled });
                return;
            }

            this.UpdateProgramming (eventSourceID, eventID);
        }


        #endregion Event Handlers

        #region Bindings

        /// <summary>
        /// Builds the list of bindings.
        /// </summary>
        public void RebuildBindings()
        {
            // Full rebuild of the connections tree. The loading message is set first; when the
            // system is not connected the method returns right after clearing the list, before the
            // control's Items is reassigned.
            m_connectionsDSControl.EmptyMessage = "Loading Connection Bindings...";

            // Clear existing bindings.
            m_bindings.Clear();

            if (!C4System.Instance.Connected)
            {
                return;
            }

            // Process each binding in the system.
            foreach (Binding binding in C4System.Instance.BindingManager.GetAllBindings())
            {
                this.ProcessBinding(binding);
            }

            m_connectionsDSControl.Items = m_bindings;

            // The empty message changes only when no root node was produced; otherwise the tree
            // itself is shown.
            if (m_bindings.Count == 0)
            {
                m_connectionsDSControl.EmptyMessage = "No Connection Bindings found.";
            }
        }

        /// <summary>
        /// Finds or creates the owner path for one binding, then adds, updates or removes its leaf,
        /// which is keyed by the pair of device ID and binding ID. This makes it usable for both a
        /// full rebuild and a single-binding update. The owner is chosen by the bound item's
        /// runtime type: a room gets a "Room Bindings" group, a device sits under its room, an
        /// agent is a root node, and anything else goes under an unknown-device root node.
        /// </summary>
        private void ProcessBinding(Binding binding)
        {
            // Don't process if it is hidden.
            if (binding.IsHidden && !m_showHiddenConnections)
            {
                return;
            }

            // Get its' corresponding system item.
            SystemItem si = binding.Device;

            // Room bindings are grouped in a child named "Room Bindings" so they stay apart from
            // the device nodes listed under the same room.
            if (si is Room)
            {
                // Get Room.
                DSItem roomItem = this.GetFirstRoom(si as Room, m_bindings);

                // Get Room Bindings.
                DSItem roomBindingsItem = roomItem.Children.Cast<DSItem>().Where(d => d.Name.Equals("Room Bindings")).FirstOrDefault();

                // Create Room Bindings if it does not exist.
                if (roomBindingsItem == null)
                {
                    roomBindingsItem = new DSItem();
                    roomBindingsItem.Name = "Room Bindings";
                    roomBindingsItem.ToolTip = string.Format("Room binding for '{0}'", roomItem.Name);
                    roomBindingsItem.DeviceID = ((SystemItem)si as Room).DeviceID;
                    roomBindingsItem.ItemType = DSItemType.RoomBindings;

                    roomItem.Children.Add(roomBindingsItem);
                }

                // Get binding.
                DSItem dsItemBinding = roomBindingsItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(binding.DeviceID) && d.EventOrBindingID.Equals(binding.ID)).FirstOrDefault();

                // A new leaf is added only when hidden items are shown or the binding is bound;
                // otherwise the node is built but discarded, so unbound bindings leave no leaf.
                if (dsItemBinding == null)
                {
                    dsItemBinding = new DSItem(binding.DeviceID, binding.ID);
                    dsItemBinding.ItemType = DSItemType.Binding;
                    dsItemBinding.CodeItem = binding;

                    if (m_showHidden)
                    {
                        roomBindingsItem.Children.Add(dsItemBinding);
                    }
                    else if (binding.Bound)
                    {
                        roomBindingsItem.Children.Add(dsItemBinding);
                    }
                }
                else
                {
                    // An existing node is refreshed while it is still to be listed (hidden items
                    // shown or the binding bound); an unbound binding is removed otherwise.
                    if (m_showHidden || binding.Bound)
                    {
                        dsItemBinding.CodeItem = binding;
                    }
                    else
                    {
                        roomBindingsItem.Children.Remove(dsItemBinding);
                    }
                }
            }
            else if (si is Device)
            {
                // Get Room.
                DSItem roomItem = this.GetFirstRoom(((Device)si).Room, m_bindings);

                DSItem deviceItem = null;

                // Proxy devices are placed in one of three ways. A primary proxy sits directly
                // under the room, keyed by its DeviceID. A non-primary proxy with a protocol
                // device nests under a protocol node keyed by that protocol device's DeviceID. Any
                // other proxy is handled like a plain device.
                if (((Device)si) is ProxyDevice)
                {
                    ProxyDevice pdevice = ((Device)si) as ProxyDevice;

                    if (pdevice != null)
                    {
                        if (pdevice.IsPrimaryProxy)
                        {
                            deviceItem = roomItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(pdevice.DeviceID)).FirstOrDefault();

                            if (deviceItem == null)
                            {
                                deviceItem = this.CreateItem((SystemItem)pdevice);
                                roomItem.Children.Add(deviceItem);
                            }
                        }
                        else if (pdevice.ProtocolDevice != null)
                        {
                            DSItem protocolDSItem = roomItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(pdevice.ProtocolDevice.DeviceID)).FirstOrDefault();

                            if (protocolDSItem == null)
                            {
                                protocolDSItem = this.CreateItem(pdevice.ProtocolDevice, true);
                                roomItem.Children.Add(protocolDSItem);
                            }

                            deviceItem = protocolDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(pdevice.ID)).FirstOrDefault();

                            if (deviceItem == null)
                            {
                                // Created with useProtocolDeviceID false, so the node's DeviceID
                                // is the proxy's own ID, which is the key the lookup above
                                // searches for.
                                deviceItem = this.CreateItem(pdevice, false);
                                protocolDSItem.Children.Add(deviceItem);
                            }
                        }
                        else
                        {
                            deviceItem = roomItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(si.DeviceID)).FirstOrDefault();

                            if (deviceItem == null)
                            {
                                deviceItem = this.CreateItem(si);
                                roomItem.Children.Add(deviceItem);
                            }
                        }
                    }
                }
                else
                {
                    deviceItem = roomItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(si.DeviceID)).FirstOrDefault();

                    if (deviceItem == null)
                    {
                        deviceItem = this.CreateItem(si);
                        roomItem.Children.Add(deviceItem);
                    }
                }

                if (deviceItem != null)
                {
                    // Same leaf rule as for rooms: an existing leaf is refreshed while it is still
                    // listed and removed once the binding is unbound and hidden items are not
                    // shown.
                    DSItem dsItemEvent = deviceItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(binding.DeviceID) && d.EventOrBindingID.Equals(binding.ID)).FirstOrDefault();

                    if (dsItemEvent == null)
                    {
                        dsItemEvent = new DSItem(binding.DeviceID, binding.ID);
                        dsItemEvent.ItemType = DSItemType.Binding;
                        dsItemEvent.CodeItem = binding;

                        if (m_showHidden)
                        {
                            deviceItem.Children.Add(dsItemEvent);
                        }
                        else if (binding.Bound)
                        {
                            deviceItem.Children.Add(dsItemEvent);
                        }
                    }
                    else
                    {
                        if (m_showHidden || binding.Bound)
                        {
                            dsItemEvent.CodeItem = binding;
                        }
                        else
                        {
                            deviceItem.Children.Remove(dsItemEvent);
                        }
                    }
                }
            }
            else if (si is SystemAgent)
            {
                // Agents that are not loaded, or are not flagged for display in connections, are
                // skipped entirely and no node is created for them.
                if (((SystemAgent)si).Loaded && ((SystemAgent)si).DisplayInConnections)
                {
                    // Get system agent.
                    DSItem saDSItem = m_bindings.Cast<DSItem>().Where(d => d.DeviceID.Equals(((SystemAgent)si).DeviceID)).FirstOrDefault();

                    // Create system agent, if it does not exist.
                    if (saDSItem == null)
                    {
                        saDSItem = this.CreateItem((SystemItem)(si as SystemAgent));
                        m_bindings.Add(saDSItem);
                    }

                    // Get binding.
                    DSItem dsItemBinding = saDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(binding.DeviceID) && d.EventOrBindingID.Equals(binding.ID)).FirstOrDefault();

                    // Add binding to system agent, if it does not exist.
                    if (dsItemBinding == null)
                    {
                        dsItemBinding = new DSItem(binding.DeviceID, binding.ID);
                        dsItemBinding.ItemType = DSItemType.Binding;
                        dsItemBinding.CodeItem = binding;

                        if (m_showHidden)
                        {
                            saDSItem.Children.Add(dsItemBinding);
                        }
                        else if (binding.Bound)
                        {
                            saDSItem.Children.Add(dsItemBinding);
                        }
                    }
                    else
                    {
                        if (m_showHidden || binding.Bound)
                        {
                            dsItemBinding.CodeItem = binding;
                        }
                        else
                        {
                            saDSItem.Children.Remove(dsItemBinding);
                        }
                    }
                }
            }
            else
            {
                // Create \ Get unknown device.
                DSItem unknownDSItem = m_bindings.Cast<DSItem>().Where(d => d.DeviceID.Equals(binding.DeviceID) && d.ItemType == DSItemType.UnknownDevice).FirstOrDefault();

                // Bindings whose item is not a room, device or agent go under a root node matched
                // on both DeviceID and the UnknownDevice type, so a real item node with the same
                // DeviceID is never reused for them.
                if (unknownDSItem == null)
                {
                    unknownDSItem = new DSItem();
                    unknownDSItem.Name = string.Format("Unknown Device ({0})", binding.DeviceID.ToString());
                    unknownDSItem.ToolTip = "The original device for the ID is not found in the project.";
                    unknownDSItem.SmallImage = m_codeItemImages.Images["Unknown"];
                    unknownDSItem.SmallImageName = "Unknown";
                    unknownDSItem.DeviceID = binding.DeviceID;
                    unknownDSItem.ItemType = DSItemType.UnknownDevice;
                    m_bindings.Add(unknownDSItem);
                }

                DSItem dsItemEvent = unknownDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(binding.DeviceID) && d.EventOrBindingID.Equals(binding.ID)).FirstOrDefault();

                if (dsItemEvent == null)
                {
                    dsItemEvent = new DSItem(binding.DeviceID, binding.ID);
                    dsItemEvent.ItemType = DSItemType.Binding;
                    dsItemEvent.CodeItem = binding;

                    if (m_showHidden)
                    {
                        unknownDSItem.Children.Add(dsItemEvent);
                    }
                    else if (binding.Bound)
                    {
                        unknownDSItem.Children.Add(dsItemEvent);
                    }
                }
                else
                {
                    if (m_showHidden || binding.Bound)
                    {
                        dsItemEvent.CodeItem = binding;
                    }
                    else
                    {
                        unknownDSItem.Children.Remove(dsItemEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the path of parent names for the item, not including the project.
        /// </summary>
        /// <param name="si">The system item.</param>
        /// <returns></returns>
        private string GetAllParentsNames(SystemItem si)
        {
            // Recurses up the parent chain and joins the names with "->" from the top down. For an
            // item X whose parent is B, and B's parent is A under the project root, this gives
            // "A->B->X". The project itself is left out; the check is an exact type match on
            // SystemRoot, not a subclass test.
            if (si.Parent == null || si.Parent.GetType() == typeof(SystemRoot))
            {
                return string.Format("{0}", si.DisplayItem.Name);
            }

            return string.Format("{0}->{1}", this.GetAllParentsNames(si.Parent), si.DisplayItem.Name);
        }

        /// <summary>
        /// Gets all of the rooms in the project.
        /// </summary>
        /// <returns></returns>
        private ArrayList GetRooms()
        {
            // Walks sites, buildings, floors and rooms in nested order, so rooms come back in
            // project order as a flat list.
            ArrayList rooms = new ArrayList();

            foreach (Site site in C4System.Instance.SystemRoot.Sites)
            {
                foreach (Building building in site.Buildings)
                {
                    foreach (Floor floor in building.Floors)
                    {
                        foreach (Room room in floor.Rooms)
                        {
                            rooms.Add(room);
                        }
                    }
                }
            }

            return rooms;
        }
        #endregion Bindings

        #region Code Items

        /// <summary>
        /// Builds the list of code items.
        /// </summary>
        private void RebuildCodeItems()
        {
            // The control is marked synced and emptied before the data is read. When the system is
            // not connected the method returns with the loading message still set and the list
            // empty.
            m_programmingDSControl.ProgrammingSynced = true;
            m_programmingDSControl.EmptyMessage = "Loading Programming...";
            m_programmingDSControl.ClearObjects();
            // Clear existing code items.
            m_codeItems.Clear();

            if (!C4System.Instance.Connected)
            {
                return;
            }

            // Get all code items in the system.
            ArrayList systemCodeItems = C4System.Instance.CodeItemManager.GetAllCodeItems();

            // In events mode each root from GetAllCodeItems is one event's code. Roots with no
            // child code items are skipped unless hidden items are shown.
            if (m_showEventProgramming)
            {
                // Process each code item.
                foreach (CodeItem codeItem in systemCodeItems)
                {
                    if (m_showHidden || codeItem.CodeItems.Count > 0)
                    {
                        // Build mew code item for this code item
                        BuildCodeItem (codeItem);
                    }
                }
            }

            // Actions mode: for every system item, it collects each code root whose tree mentions
            // that item's ID anywhere. The dictionary keeps only the first match list if an item
            // ID repeats. This checks every item against every code tree, so its cost grows with
            // both counts.
            if (m_showActionProgramming) 
            { 
                // now collect the action items
                Dictionary<int, object> itemCollector = new Dictionary<int, object> ();
                // for each item in the system
                foreach (SystemItem item in C4System.Instance.ItemManager.GetAllItems ()) 
                {
                    // create a collection for matching code items
                    List<CodeItem> matches = new List<CodeItem> ();
                    // examine each code item
                    foreach (CodeItem ci in systemCodeItems) 
                    {
                        // if the code item references the device
                        if (CodeItemContainsDevice (item.ID, ci) == true) 
                        {
                            // add it to the match collection
                            matches.Add (ci);
                        }
                    }
                    // if the match collection is not empty, and the item isn't already in the collector
                    if (matches.Count > 0 && !itemCollector.ContainsKey (item.ID)) 
                    {
                            itemCollector.Add (item.ID, matches);
                    }
                }
                // For each device in the collection
                foreach (int deviceId in itemCollector.Keys) 
                {
                    // get the SystemItem
                    SystemItem si = C4System.Instance.ItemManager.ItemFromID (deviceId);
                    // Item IDs that no longer resolve are skipped. A code tree that mentions
                    // several items is built once under each of them.
                    if (si != null) 
                    {
                        // iterate over the matching CodeItems
                        foreach (CodeItem ci in itemCollector [deviceId] as List<CodeItem>) 
                        {
                            this.BuildCodeItemByAction (si, ci);
                        }
                    }
                } 
            }

            // Update the UI.
            m_programmingDSControl.Items = m_codeItems;

            // Set after the tree is assigned; the control shows this text only when the list is
            // empty.
            m_programmingDSControl.EmptyMessage = "No Programming found.";
        }

        // check the codeItem and its codeItems collection for the specified deviceId
        private bool CodeItemContainsDevice (int deviceId, CodeItem ci) 
        {
            // Depth-first search. The item's own DeviceID is compared first, then each child is
            // searched recursively, stopping at the first match. For a root with DeviceID 10 whose
            // child has a child with DeviceID 30, asking for 30 returns true two levels down,
            // while a leaf with a different DeviceID returns false.
            bool result = false;
            // if the codeItem's deviceID matches the specified deviceID
            if (ci.DeviceID == deviceId) 
            {
                // return true
                result = true;
            } 
            else 
            {
                // otherwise, check each of its child code items.
                foreach (CodeItem cItem in ci.CodeItems) 
                {
                    if (CodeItemContainsDevice (deviceId, cItem)) 
                    {
                        // if one' a match, return true
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Event view: the owner is the event source. Source 1 is the project; otherwise agent,
        /// room and device lookups by that ID are tried in this order and the first hit wins. A
        /// source matching none of them is listed under an unknown-device node.
        /// </summary>
        private void BuildCodeItem (CodeItem ci) 
        {
            String dsItemName = "Events";
            String dsItemTooltip = "All programming events for this item.";

            if (ci.EventSource.Equals(1))
            {
                HandleProject(ci);
                return;
            }

            SystemAgent sa = C4System.Instance.ItemManager.AgentFromID(ci.EventSource);

            if (sa != null)
            {
                this.HandleAgent(sa, ci, dsItemName, dsItemTooltip);
                return;
            }

            Room room = C4System.Instance.ItemManager.RoomFromID(ci.EventSource);
            if (room != null)
            {
                this.HandleRoom(room, ci, dsItemName, dsItemTooltip);
                return;
            }

            Device device = C4System.Instance.ItemManager.DeviceFromID (ci.EventSource);
            if (device != null) 
            {
                this.HandleDevice (device, ci, dsItemName, dsItemTooltip);
                return;
            }

            this.HandleUnknown(ci);
        }

        /// <summary>
        /// Build a code item for the specified item of the specified codeItem.
        /// </summary>
        /// <param name="si">The item to build the code items for.</param>
        /// <param name="ci">The code item to build</param>
        private void BuildCodeItemByAction(SystemItem si, CodeItem ci)
        {
            // Action view: the owner is the item the code acts on, chosen by runtime type, with
            // agents tested before rooms and devices. The groups are named "Actions" where the
            // event view uses "Events".
            String dsItemName = "Actions";
            String dsItemTooltip = "All programming this item is involved in.";

            if (si is SystemRoot)
            {
                HandleProject(ci);
                return;
            }

            if (si is SystemAgent)
            {
                SystemAgent sa = si as SystemAgent;
                if (sa != null)
                {
                    this.HandleAgent(sa, ci, dsItemName, dsItemTooltip);
                    return;
                }
            }

            if (si is Room)
            {
                Room room = si as Room;
                if (room != null)
                {
                    this.HandleRoom(room, ci, dsItemName, dsItemTooltip);
                    return;
                }
            }

            if (si is Device)
            {
                Device device = si as Device;
                if (device != null)
                {
                    this.HandleDevice(device, ci, dsItemName, dsItemTooltip);
                    return;
                }
            }

            this.HandleUnknown(ci);
        }

        /// <summary>
        /// Gets the topmost room. If room is not in list, add it.
        /// </summary>
        /// <param name="room">Room.</param>
        /// <param name="list">List.</param>
        /// <returns></returns>
        private DSItem GetFirstRoom(Room room, List<DSItem> list)
        {
            // Finds a root node by DeviceID and creates one if none exists; the Contains check
            // appends only a new node. The node returned is then always in the list. This works on
            // either tree's root list.
            DSItem roomItem = list.Cast<DSItem>().Where(r => r.DeviceID.Equals(room.DeviceID)).FirstOrDefault();

            if (roomItem == null)
            {
                roomItem = this.CreateItem(room);
            }

            if (!list.Contains(roomItem))
            {
                list.Add(roomItem);
            }

            return roomItem;
        }

        /// <summary>
        /// Turns a system item into a display node; its type decides the name, tooltip, icon and
        /// DSItemType. Project and agent nodes use the form's own icon.
        /// </summary>
        private DSItem CreateItem(SystemItem si, bool useProtocolDeviceID = true)
        {
            DSItem dsItem = new DSItem();

            if (si is SystemRoot)
            {
                dsItem.Name = string.Format("Project: {0}", si.DisplayItem.Name);
                dsItem.ToolTip = string.Empty;
                dsItem.SmallImage = this.Icon.ToBitmap();
                dsItem.SmallImageName = "Quasario";
                dsItem.DeviceID = si.DeviceID;
                dsItem.ItemType = DSItemType.Project;
            }
            else if (si is Room)
            {
                dsItem.Name = si.DisplayItem.Name;
                // The room tooltip has two lines: the parent path from GetAllParentsNames, then
                // "Room Id:" and the room's ID.
                dsItem.ToolTip = string.Format("{0}\nRoom Id: {1}", this.GetAllParentsNames(si), si.ID);
                dsItem.SmallImage = si.SmallImage;
                dsItem.SmallImageName = Path.GetFileNameWithoutExtension(si.SmallImagePath);
                dsItem.DeviceID = si.DeviceID;
                dsItem.ItemType = DSItemType.Room;
            }
            else if (si is SystemAgent)
            {
                dsItem.Name = string.Format("{0} Agent", si.DisplayItem.Name);
                dsItem.ToolTip = string.Empty;
                dsItem.SmallImage = this.Icon.ToBitmap();
                dsItem.SmallImageName = "Quasario";
                dsItem.DeviceID = si.DeviceID;
                dsItem.ItemType = DSItemType.Agent;
            }
            else
            {
                dsItem.Name = si.DisplayItem.Name;
                dsItem.ToolTip = this.GetAllParentsNames(si);
                dsItem.SmallImage = si.SmallImage;
                // The image name starts with the item's ID, so two items sharing an image file
                // still get distinct keys: item 42 whose image file is named light gets
                // "42-light".
                dsItem.SmallImageName = String.Format("{0}-{1}", si.ID, Path.GetFileNameWithoutExtension(si.SmallImagePath));
				// Nodes nested under a protocol device pass false, so they store the item's ID;
				// the lookups for those nodes search by ID rather than DeviceID.
				if (useProtocolDeviceID)
				{
					dsItem.DeviceID = si.DeviceID;
				}
				else
				{
					dsItem.DeviceID = si.ID;
				}
                dsItem.ItemType = DSItemType.Item;
            }

            return dsItem;
        }

        /// <summary>
        /// Grouping-node helper: returns the parent's child whose name matches exactly, or adds a
        /// new one. Repeated calls with the same name therefore reuse one group node. The node is
        /// typed UnknownDevice and gets no DeviceID.
        /// </summary>
        private DSItem CreateItem(string name, string tooltip, DSItem parentDSItem)
        {
            DSItem dsItem = null;

            dsItem = parentDSItem.Children.Cast<DSItem>().Where(d => d.Name.Equals(name)).FirstOrDefault();

            if (dsItem == null)
            {
                dsItem = new DSItem();
                dsItem.Name = name;
                dsItem.ToolTip = tooltip;
                dsItem.ItemType = DSItemType.UnknownDevice;
                parentDSItem.Children.Add(dsItem);
            }

            return dsItem;
        }

        /// <summary>
        /// The project root is found by DeviceID 1 and inserted at the front of the list; its event
        /// nodes are matched by event ID alone. The event's children are rebuilt from the code
        /// item's children, and then empty nodes are pruned bottom-up: first the event node, then
        /// the project node.
        /// </summary>
        private void HandleProject(CodeItem ci)
        {
            DSItem projectDSItem = m_codeItems.Cast<DSItem>().Where(p => p.DeviceID.Equals(1)).FirstOrDefault();
            if (projectDSItem == null)
            {
                projectDSItem = this.CreateItem(C4System.Instance.SystemRoot);
                m_codeItems.Insert(0, projectDSItem);
            }

            DSItem eventDSItem = projectDSItem.Children.Cast<DSItem>().Where(d => d.EventOrBindingID.Equals(ci.EventID)).FirstOrDefault();
            if (eventDSItem == null)
            {
                eventDSItem = new DSItem(ci.EventSource, ci.EventID);
                eventDSItem.ItemType = DSItemType.Event;

                // An event of another item, whose actions use the project, is named from its own
                // source.
                if (!ci.EventSource.Equals(1))
                {
                    eventDSItem.Name = GetDeviceEventDescription(ci);
                }
                // Project loaded.
                else if (ci.EventID.Equals(1))
                {
                    // Event 1 fills the project name into its template. Other project IDs use the
                    // plain text, which is null for IDs other than 1 to 3.
                    eventDSItem.Name = string.Format((projectEvents[ci.EventID] as string), C4System.Instance.SystemRoot.Name);
                }
                else
                {
                    eventDSItem.Name = projectEvents[ci.EventID] as string;
                }
                projectDSItem.Children.Add(eventDSItem);
            }

            eventDSItem.Children.Clear();
            eventDSItem.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);

            if (eventDSItem.Children.Count == 0)
            {
                projectDSItem.Children.Remove(eventDSItem);
            }

            if (projectDSItem.Children.Count == 0)
            {
                m_codeItems.Remove(projectDSItem);
            }
        }

        /// <summary>
        /// Each agent has one root node matched by DeviceID. With both views on, a new event node
        /// is added under the "Events" or "Actions" group on every call. In a single-view mode an
        /// earlier node with the same source and event directly under the agent is removed and a
        /// new one appended, so a rebuilt event moves to the end of the list. Pruning then drops
        /// the event node from the agent's direct children, and drops the agent root once it has no
        /// children.
        /// </summary>
        private void HandleAgent(SystemAgent agent, CodeItem ci, string dsItemName, string dsItemTooltip)
        {
            DSItem agentDSItem = m_codeItems.Cast<DSItem>().Where(a => a.DeviceID.Equals(agent.DeviceID)).FirstOrDefault();

            if (agentDSItem == null)
            {
                agentDSItem = this.CreateItem(agent);
                m_codeItems.Add(agentDSItem);
            }

            DSItem eventDSItem = null;

            if (m_showEventProgramming && m_showActionProgramming) 
            {
                DSItem eventsDSItem = CreateItem (dsItemName, dsItemTooltip, agentDSItem);

                if (eventDSItem == null)
                {
                    eventDSItem = new DSItem(ci.EventSource, ci.EventID);
                    eventDSItem.ItemType = DSItemType.Event;
                    eventDSItem.ToolTip = agent.Name + " Agent";
                    eventDSItem.Name = GetDeviceEventDescription (ci);
                    eventsDSItem.Children.Add(eventDSItem);
                }
            } 
            else 
            {
                // Matching on both event source and event ID means an event from another source
                // that acts on this agent keeps its own node.
                DSItem oldEventDSItem = agentDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(ci.EventSource) && d.EventOrBindingID.Equals(ci.EventID)).FirstOrDefault();
                if (oldEventDSItem != null) 
                {
                    agentDSItem.Children.Remove (oldEventDSItem);
                }

                // Handle Agent event.
                if (eventDSItem == null)
                {
                    eventDSItem = new DSItem(ci.EventSource, ci.EventID);
                    eventDSItem.ItemType = DSItemType.Event;
                    eventDSItem.ToolTip = agent.Name + " Agent";
                    eventDSItem.Name = GetDeviceEventDescription (ci);

                    agentDSItem.Children.Add(eventDSItem);
                }
            }
            eventDSItem.Children.Clear();
            eventDSItem.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);

            if (eventDSItem.Children.Count == 0)
            {
                agentDSItem.Children.Remove(eventDSItem);
            }

            if (agentDSItem.Children.Count == 0)
            {
                m_codeItems.Remove(agentDSItem);
            }
        }

        /// <summary>
        /// The room root comes from GetFirstRoom. With both views on, the path is room, then
        /// "Room's Programming", then "Events" or "Actions", then the event. Otherwise events sit
        /// directly under the room. In both cases the event node is matched by event ID and reused,
        /// and its children are replaced.
        /// </summary>
        private void HandleRoom(Room room, CodeItem ci, String dsItemName, String dsItemTooltip)
        {
            // Get Room.
            DSItem roomDSItem = this.GetFirstRoom(room, m_codeItems);

            // Add Room Events \ Actions dsItem.
            DSItem eventDSItem = null; 

            if (m_showEventProgramming && m_showActionProgramming)
            {
                DSItem roomProgramming = this.CreateItem ("Room's Programming", "Room Programming", roomDSItem);

                DSItem actTypeDSItem = CreateItem (dsItemName, dsItemTooltip, roomProgramming);

                eventDSItem = actTypeDSItem.Children.Cast<DSItem>().Where(d => d.EventOrBindingID.Equals(ci.EventID)).FirstOrDefault();
                if (eventDSItem == null)
                {
                    eventDSItem = new DSItem(ci.EventSource, ci.EventID);
                    eventDSItem.ItemType = DSItemType.Event;
                    eventDSItem.ToolTip = string.Format("Room:    {0}\nRoom Id: {1}", room.Name, room.DeviceID);
                    eventDSItem.Name = this.GetDeviceEventDescription(ci);
                    actTypeDSItem.Children.Add(eventDSItem);
                }
            } 
            else 
            {
                eventDSItem = roomDSItem.Children.Cast<DSItem>().Where(d => d.EventOrBindingID.Equals(ci.EventID)).FirstOrDefault();

                if (eventDSItem == null)
                {
                    eventDSItem = new DSItem(ci.EventSource, ci.EventID);
                    eventDSItem.ItemType = DSItemType.Event;
                    eventDSItem.ToolTip = string.Format("Room:    {0}\nRoom Id: {1}", room.Name, room.DeviceID);
                    eventDSItem.Name = this.GetDeviceEventDescription(ci);
                    roomDSItem.Children.Add(eventDSItem);
                }
            }

            eventDSItem.Children.Clear();
            eventDSItem.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);

            if (eventDSItem.Children.Count == 0)
            {
                roomDSItem.Children.Remove(eventDSItem);
            }

            if (roomDSItem.Children.Count == 0)
            {
                m_codeItems.Remove(roomDSItem);
            }
        }

        /// <summary>
        /// The room comes first, then the device node, placed as for bindings. Here, though,
        /// protocol nodes are matched by the protocol device's ID and created with
        /// useProtocolDeviceID false, so the stored key is that ID. A plain protocol device takes
        /// the icon of its first primary proxy.
        /// </summary>
        private void HandleDevice(Device device, CodeItem ci, String dsItemName, String dsItemTooltip)
        {
            // Get Room.
            DSItem roomDSItem = this.GetFirstRoom(device.Room, m_codeItems);

            DSItem deviceDSItem = null;

            if (device is ProxyDevice)
            {
                ProxyDevice pdevice = device as ProxyDevice;
                if (pdevice != null)
                {
                    if (pdevice.IsPrimaryProxy)
                    {
                        deviceDSItem = roomDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(device.DeviceID)).FirstOrDefault();

                        if (deviceDSItem == null)
                        {
                            deviceDSItem = this.CreateItem((SystemItem)pdevice);
                            roomDSItem.Children.Add(deviceDSItem);
                        }
                    }
                    else if (pdevice.ProtocolDevice != null)
                    {
                        DSItem protocolDSItem = roomDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(pdevice.ProtocolDevice.ID)).FirstOrDefault();                           

                        if (protocolDSItem == null)
                        {
                            protocolDSItem = this.CreateItem(pdevice.ProtocolDevice, useProtocolDeviceID:false);
                            roomDSItem.Children.Add(protocolDSItem);
                        }

                        deviceDSItem = protocolDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(pdevice.ID)).FirstOrDefault();                           

                        if (deviceDSItem == null)
                        {
                            deviceDSItem = this.CreateItem((SystemItem)pdevice, useProtocolDeviceID:false);
                            protocolDSItem.Children.Add(deviceDSItem);
                        }
                    }
                    else
                    {
                        deviceDSItem = roomDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(device.DeviceID)).FirstOrDefault();

                        if (deviceDSItem == null)
                        {
                            deviceDSItem = this.CreateItem((SystemItem)pdevice);
                            roomDSItem.Children.Add(deviceDSItem);
                        }
                    }
                }
            }
            else
            {
                deviceDSItem = roomDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(device.DeviceID)).FirstOrDefault();

                if (deviceDSItem == null)
                {
                    deviceDSItem = this.CreateItem(device);

                    // Could be protocol device.
                    if (device is ProtocolDevice)
                    {
                        foreach (ProxyDevice pd in ((ProtocolDevice)device).Proxies)
                        {
                            if (pd.IsPrimaryProxy)
                            {
                                deviceDSItem.SmallImage = pd.SmallImage;
                                break;
                            }
                        }
                    }

                    roomDSItem.Children.Add(deviceDSItem);
                }
            }

            DSItem eventDSItem = null;
            // Event placement follows HandleAgent: with both views on, a new node goes under the
            // named group; otherwise any node with the same source and event is replaced and the
            // new one is appended.
            if (m_showEventProgramming && m_showActionProgramming) 
            {
                DSItem eventsDSItem = CreateItem (dsItemName, dsItemTooltip, deviceDSItem);

                eventDSItem = new DSItem(ci.EventSource, ci.EventID);
                eventDSItem.ItemType = DSItemType.Event;
                eventDSItem.ToolTip = string.Format("Device:    {0}\nDevice Id: {1}", device.Name, device.DeviceID);
                eventDSItem.Name = this.GetDeviceEventDescription(ci);
                eventsDSItem.Children.Add(eventDSItem);
            } 
            else 
            {
                DSItem oldEventDSItem = deviceDSItem.Children.Cast<DSItem>().Where(d => d.DeviceID.Equals(ci.EventSource) && d.EventOrBindingID.Equals(ci.EventID)).FirstOrDefault();
                if (oldEventDSItem != null) 
                {
                    deviceDSItem.Children.Remove(oldEventDSItem);
                }

                // Handle Device event.
                eventDSItem = new DSItem(ci.EventSource, ci.EventID);
                eventDSItem.ItemType = DSItemType.Event;
                eventDSItem.ToolTip = string.Format("Device:    {0}\nDevice Id: {1}", device.Name, device.DeviceID);
                eventDSItem.Name = this.GetDeviceEventDescription(ci);
                deviceDSItem.Children.Add(eventDSItem);
            }

            eventDSItem.Children.Clear();
            eventDSItem.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);

            // Pruning runs bottom-up: an empty event is removed from its device, an empty device
            // from its room, and an empty room from the root list.
            if (eventDSItem.Children.Count == 0)
            {
                deviceDSItem.Children.Remove(eventDSItem);
            }

            if (deviceDSItem.Children.Count == 0)
            {
                roomDSItem.Children.Remove(deviceDSItem);
            }

            if (roomDSItem.Children.Count == 0)
            {
                m_codeItems.Remove(roomDSItem);
            }
        }

        private void HandleUnknown(CodeItem ci)
        {
            // The unknown root is matched on the code item's DeviceID and the UnknownDevice type.
            DSItem unknownDSItem = m_codeItems.Cast<DSItem>().Where(d => d.DeviceID.Equals(ci.DeviceID) && d.ItemType == DSItemType.UnknownDevice).FirstOrDefault();

            if (unknownDSItem == null)
            {
                unknownDSItem = new DSItem();
                unknownDSItem.Name = string.Format("Unknown Device ({0})", ci.DeviceID.ToString());
                unknownDSItem.ToolTip = "The original device for the ID is no found in the project.";
                unknownDSItem.SmallImage = m_codeItemImages.Images["Unknown"];
                unknownDSItem.SmallImageName = "Unknown";
                unknownDSItem.DeviceID = ci.DeviceID;
                unknownDSItem.ItemType = DSItemType.UnknownDevice;

                if (!m_codeItems.Contains(unknownDSItem))
                {
                    m_codeItems.Add(unknownDSItem);
                }
            }

            DSItem eventDSItem = m_codeItems.Cast<DSItem>().Where(d => d.EventOrBindingID.Equals(ci.EventID)).FirstOrDefault();

            if (eventDSItem == null)
            {
                eventDSItem = new DSItem(ci.EventSource, ci.EventID);
                eventDSItem.ItemType = DSItemType.Event;
                eventDSItem.Name = this.GetDeviceEventDescription(ci);
                unknownDSItem.Children.Add(eventDSItem);
            }

            eventDSItem.Children.Clear();
            eventDSItem.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);

            if (eventDSItem.Children.Count == 0)
            {
                unknownDSItem.Children.Remove(eventDSItem);
            }

            if (unknownDSItem.Children.Count == 0)
            {
                m_codeItems.Remove(unknownDSItem);
            }
        }
			
		/// <summary>
		/// Decodes light events numbered from the 5000 boundary upward; the offset past 5000
		/// encodes a button and a base event.
		/// </summary>
		private string FindLightV2MappedEventString(CodeItem ci, DriverBase driverbase, DriverEventList del)
		{
			int eventId = ci.EventID - LIGHTV2_MAPPED_BOUNDARY;
			
			// Offsets above 99 are looked up directly in the driver's list, so EventID 5150 reads
			// entry 150.
			if (eventId > 99)
			{
				DriverEvent de = del[eventId];
				if (de == null)
				{
					return this.UnknownDeviceEventString (ci);
				}
				return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
			}
			
			string btnName = "";
			// Offsets 1 to 5 give index 0 (Top), 6 to 10 give 1 (Bottom), 11 to 15 give 2
			// (Toggle); anything else leaves the name empty. For offset 7, 7 / 5 = 1 and the
			// remainder is 2, so the index stays 1. For offset 10, 10 / 5 = 2 and the remainder is
			// 0, so the index drops to 1.
			int buttonIndex = eventId / 5;
			buttonIndex = eventId % 5 == 0 ? buttonIndex - 1 : buttonIndex;
			
			switch (buttonIndex)
			{
			case 0:
				btnName = "Top";
				break;
			case 1:
				btnName = "Bottom";
				break;
			case 2:
				btnName = "Toggle";
				break;
			default:
				break;
			}
			
			// Folds the offset back to a base event in the range 1 to 5: offset 7 gives 2, offset
			// 12 gives 2, offset 3 stays 3. Offset 0 is left as 0, and offset 16 gives 6, since at
			// most 10 is subtracted.
			int mappedEventId = eventId;
			
			if (mappedEventId > 0)
			{
				if (eventId < 6)
				{
					mappedEventId = eventId;
				}
				else if (eventId < 11)
				{
					mappedEventId = eventId - 5;
				}
				else //11+
				{
					mappedEventId = eventId - 10;
				}
			}
			
			DriverEvent mappedMe = del[mappedEventId];
			if (mappedMe == null)
			{
				return UnknownDeviceEventString(ci);
			}
			// The base event's text has its BTN_NAME placeholder replaced, so offset 7 reads entry
			// 2 with "Bottom" filled in; the result then goes through ReplaceText for the event
			// source.
			string eventDescription = mappedMe.RawDescription.Replace("BTN_NAME", btnName);			
			return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, eventDescription);
		}

        /// <summary>
        /// Fallback text that shows only the raw event ID.
        /// </summary>
        private string UnknownDeviceEventString (CodeItem ci) 
        {
            return string.Format("UNKNOWN EVENT [{0}]", ci.EventID.ToString ());
        }
		
		/// <summary>
		/// IDs at or above the boundary take the mapped path; lower IDs are looked up as plain
		/// events, and the unknown text is used when that lookup finds nothing.
		/// </summary>
		private string FindLightV2EventString(CodeItem ci, DriverBase driverbase, DriverEventList del)
		{
			if (ci.EventID >= LIGHTV2_MAPPED_BOUNDARY)
			{
				return this.FindLightV2MappedEventString(ci, driverbase, del);
			}
			
			string gen = this.GetGenericEventString(ci, del);
			if (gen != "")
			{
				return gen;
			}
			return this.UnknownDeviceEventString(ci);
		}
		
		/// <summary>
		/// An empty string means no entry was found; callers compare against it to decide on a
		/// fallback.
		/// </summary>
		private string GetGenericEventString(CodeItem ci, DriverEventList del)
		{
			// may be a generic event -- try the event list
			DriverEvent de = del[ci.EventID];
			if (de != null)
			{
				return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
			}
			return "";
		}
		/// <summary>
		/// Resolves display text for an event by checking, in order, the project, a room, a device,
		/// then an agent or variable; the first branch that applies returns. The unknown text names
		/// the item when its ID resolves and uses the numeric source ID otherwise.
		/// </summary>
		private string GetDeviceEventDescription(CodeItem ci)
		{
			SystemItem si = C4System.Instance.ItemManager.ItemFromID(ci.EventSource);
			string itemNameForUnknownMsg = ci.EventSource.ToString ();
			if (si != null) 
			{
				itemNameForUnknownMsg = si.Name;
			}
			string unknownMsg = string.Format("UNKNOWN ITEM EVENT: [{0}] / {1}", itemNameForUnknownMsg, ci.EventID.ToString());
			// first check for System item
			if (si != null && si is SystemRoot) 
			{
				// Project events are formatted with the project name; only event 1 has a
				// placeholder, and events 2 and 3 pass through unchanged. Other IDs are unknown.
				string projectTemplate = projectEvents[ci.EventID] as string;
				// Project IDs with no entry in the table get the generic unknown text.
				if (projectTemplate == null)
					return unknownMsg;
				return string.Format(projectTemplate, C4System.Instance.SystemRoot.Name);
			}

			// if it's not the project, maybe it's a Room
			Room room = C4System.Instance.ItemManager.RoomFromID(ci.EventSource);
			// A room is used only when its driver has static events; otherwise the search goes on
			// to the device lookup below.
			if (room != null)
			{
                DriverBase driverbase = room.Driver as DriverBase;
				if (driverbase != null)
				{
					DriverEventList del = driverbase.Events;
					if (del.Count > 0)
					{
						DriverEvent de = del[ci.EventID];
						if (de != null)
						{
							return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
						}
						return string.Format("UNKNOWN EVENT [{0}] For {1} Room", ci.EventID.ToString(), driverbase.Name);
					}
				}
			}
			
			// check for Device or Protocol events
			Device device = C4System.Instance.ItemManager.DeviceFromID(ci.EventSource);
			if (device != null)
			{
				DriverBase driverbase = device.Driver as DriverBase;
				if (driverbase != null)
				{
					// get the generic events
					DriverEventList del;
					// Lists are fetched from the driver on the first miss and cached by source ID;
					// the cache is shared with the agent branch because both are keyed by source
					// ID.
					m_DriverEventListCache.TryGetValue (ci.EventSource, out del);
					if (del == null) {
						del = driverbase.Events;
						m_DriverEventListCache [ci.EventSource] = del;
					}

					if (del.Count > 0)
					{
                        // Handle keypads.
						if (device.ConfigDataFile.Equals("keypad_proxy.c4i", StringComparison.InvariantCultureIgnoreCase))
						{
							// Keypad IDs are split by digits after removing 5000. For 5431 the
							// offset is 431, so buttonId is 4 and remainder is 31; the event text
							// comes from entry 1, the last digit. The tens digit 3 takes the else
							// branch, giving "BTN_ID=4".
							uint buttonId = (uint)((ci.EventID - 5000) / 100);
							int 		remainder = ci.EventID % 100;
							DriverEvent def = del[remainder % 10];
							
							if (def != null)
							{
								string eventDescription;
								
								// EventIDs whose tens digit is 1 or 2 take this branch; the tens
								// digit chooses button 5 or 6 and the hundreds give the tracked
								// button.
								if (((((ci.EventID - 5000) / 10) % 10) == 1) || ((((ci.EventID - 5000) / 10) % 10) == 2))
								{
                                    // The tens digit is 2 for 5325, so ((5325 - 5000) / 10) % 10 =
                                    // 2 gives button 5, while 5315 gives button 6.
                                    bool cond = ((ci.EventID - 5000) / 10) % 10 == 2;
									eventDescription = def.RawDescription.Replace("BTN_ID", "BTN_ID=" + (cond ? 5 : 6) + " (when tracking BTN_ID=" + buttonId + ")");
								}
								else
								{
									eventDescription = def.RawDescription.Replace("BTN_ID", "BTN_ID=" + buttonId);
								}
								
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, eventDescription);
							}
						}
						// Handle lights.
						else if (device.ConfigDataFile.Equals("light_v2.c4i", StringComparison.InvariantCultureIgnoreCase))
						{
							return this.FindLightV2EventString(ci, driverbase, del);
						}
						else
						{
						string gen = this.GetGenericEventString(ci, del);
						if (gen != "")
						{
							return gen;
						}
						}
					}
					
					// may be a dynamic event -- try the devices dynamic event list
					DriverEventList del2 = null;
					// Reached when the static list is empty, or when the keypad or generic lookup
					// finds nothing; the light branch always returns before this point.
					del2 = driverbase.DynamicEvents;
					
					if (del2.Count > 0)
					{
						DriverEvent de = del2[ci.EventID];
						if (de != null)
						{
							return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
						}	
					}
					// A device with a DriverBase driver always returns here or earlier, so the
					// agent and variable checks below run only for sources that are not such
					// devices.
					return string.Format("UNKNOWN EVENT [{0}] For {1} Driver", ci.EventID.ToString(), driverbase.Name);
				}
			}
			
			// Handle agents.
			if (!ci.EventSource.Equals(100001))
			{
				// For agent sources the list comes from the cache, or else from a child agent's
				// GetEvents, or else from the agent's driver's dynamic events; only a non-null
				// list is cached. Agent descriptions are returned without ReplaceText.
				SystemAgent agent = C4System.Instance.ItemManager.AgentFromID(ci.EventSource);
				if (agent != null)
				{
					DriverEventList del;
					m_DriverEventListCache.TryGetValue (ci.EventSource, out del);
					if (del == null) {
						// could be a child agent
						AgentBase childAgent = agent.Agent as AgentBase;
						if (childAgent != null) 
						{
							del = childAgent.GetEvents ();
						} 
						else 
						{
							// could be a agent from driver
							DriverBase agentdriver = agent.Driver as DriverBase;
							if (agentdriver != null) 
							{
								del = agentdriver.DynamicEvents;
							}
						}
						// if it's not null
						if (del != null) 
						{
							// cache it
							m_DriverEventListCache [ci.EventSource] = del;
						}
					}
					// A null list makes the null-conditional comparison false, so the method falls
					// through to the generic unknown text.
					if (del?.Count > 0)
					{
						DriverEvent de = del[ci.EventID];
						if (de != null)
						{
							return de.RawDescription;
						}
						return string.Format("UNKNOWN EVENT [{0}] For {1} Agent", ci.EventID.ToString(), agent.Name);
					}
				}
			}
			else
			{
				// May be a variable
				foreach (Variable var in C4System.Instance.VariableManager.GetVariables(false))
				{
					// For source 100001 the variable list is scanned for a variable whose DeviceID
					// and VariableID match the event. Text starting with "->" gets its owner's
					// name in front, so "->Level" becomes the owner name followed by "->Level".
					if (var.DeviceID == ci.EventSource && var.VariableID == ci.EventID)
					{
						string s = var.ToString();
						if (s.StartsWith("->"))
						{
							if (si != null)
							{
								s = string.Format("{0}{1}", si.ToString(), s);
							}
							else
							{
								SystemAgent sa = C4System.Instance.ItemManager.AgentFromID(ci.EventSource);
								if (sa != null)
								{
									s = string.Format("{0}{1}", sa.Name, s);
								}
							}
						}
						
						return string.Format("When variable {0} changes", s);
					}
				}
			}

			return unknownMsg;
		}

		/// <summary>
		/// Gets all of the child items for the specified parent item.
		/// </summary>
		/// <param name="codeItems">The child code items.</param>
		/// <returns></returns>
		private ArrayList ProcessCodeItems(ArrayList codeItems, bool parentenabled)
		{
			// Recursively converts code items into nodes in their original order, each node's
			// children built from that item's own children; a null list gives an empty list. The
			// parentenabled value is passed down unchanged, so every depth receives the event
			// root's Enabled value.
			ArrayList dsItems = new ArrayList();

			if (codeItems != null)
			{
				foreach (CodeItem ci in codeItems)
				{
					DSItem dsCodeItem = this.MakeNode(ci, parentenabled);
					dsCodeItem.Children = this.ProcessCodeItems(ci.CodeItems, parentenabled);
					dsItems.Add(dsCodeItem);
				}
			}

			return dsItems;
		}

		/// <summary>
		/// Creates a code item.
		/// </summary>
		/// <param name="ci">The code item.</param>
		/// <returns></returns>
		private DSItem MakeNode(CodeItem ci, bool parentenabled)
		{
			DSItem dsCodeItem;
            // For items whose event source is 100001, a description starting with "#!" is used as
            // it is; any other description is rebuilt by BuildVariableDescription, with the raw
            // description kept if that returns nothing. No tooltip is set on this branch.
            if (ci.EventSource.Equals(100001))
            {
                // Is it a snippet or variable.
                string name = ci.Description;

                if (!name.StartsWith("#!"))
                {
                    name = CodeItemCommon.BuildVariableDescription(ci);
					if (string.IsNullOrEmpty(name))
					{
						name = ci.Description;
					}
                }

                dsCodeItem = new DSItem(ci.DeviceID, ci.EventID, C4System.Instance.ItemManager.ReplaceText(ci.DeviceID, CodeItemCommon.processCodeItemDescription(name)));
            }
            else
            {
                string name = string.Empty;

                // A conditional with expression items gets a combined name: its own description,
                // then each operator after three spaces and each nested condition after four. "A",
                // operator "AND", condition "B" gives "A   AND    B". Expression items that are
                // neither operators nor conditions are skipped, and newlines in device condition
                // text become spaces.
                if (ci.IsConditional && ci.ExpressionCodeItems.Count > 0)
                {
                    name = C4System.Instance.ItemManager.ReplaceText(ci.DeviceID, CodeItemCommon.processCodeItemDescription(ci.Description));

                    foreach (CodeItem ici in ci.ExpressionCodeItems)
                    {
                        if (ici.IsOperator)
                        {
                            // When the own description is empty, the first operator is taken as
                            // the name without leading spaces.
                            if (name.Length == 0)
                            {
                                name = ici.Description;
                            }
                            else
                            {
                                name = string.Format("{0}   {1}", name, ici.Description);
                            }
                        }
                        else if (ici.IsConditional)
                        {
                            string iciName = string.Empty;

                            if (ici.DeviceID == 100001)
                            {
                                iciName = ici.Description;

                                if (!iciName.StartsWith("#!"))
                                {
                                    iciName = CodeItemCommon.BuildVariableDescription(ici);
                                    if (string.IsNullOrEmpty(iciName))
                                    {
                                        iciName = ici.Description;
                                    }
                                }

                                iciName = CodeItemCommon.processCodeItemDescription(iciName);
                            }
                            else
                            {
                                iciName = C4System.Instance.ItemManager.ReplaceText(ici.DeviceID, CodeItemCommon.processCodeItemDescription(ici.Description.Replace("\n", " ")));
                            }

                            name = string.Format("{0}    {1}", name, iciName);
                        }
                    }
                }
                else
                {
                    name = C4System.Instance.ItemManager.ReplaceText(ci.DeviceID, CodeItemCommon.processCodeItemDescription(ci.Description));
                }

                dsCodeItem = new DSItem(ci.DeviceID, ci.EventID, name);
                dsCodeItem.ToolTip = CodeItemCommon.FormatCodeItemTooltip(ci);
            }

            // Add image if necessary.
            switch (ci.Type)
            {
                // Code item types not listed in this switch get no image.
                case CodeItemType.Command:
                    dsCodeItem.SmallImage = m_codeItemImages.Images["command"];
                    dsCodeItem.SmallImageName = "command";
                    break;
                case CodeItemType.Conditional:
                    dsCodeItem.SmallImage = m_codeItemImages.Images["conditional"];
                    dsCodeItem.SmallImageName = "conditional";
                    break;
                case CodeItemType.Loop:
                    dsCodeItem.SmallImage = m_codeItemImages.Images["loop"];
                    dsCodeItem.SmallImageName = "loop";
                    break;
                case CodeItemType.Else:
                    dsCodeItem.SmallImage = m_codeItemImages.Images["else"];
                    dsCodeItem.SmallImageName = "else";
                    break;
                case CodeItemType.Comment:
                    dsCodeItem.SmallImage = m_codeItemImages.Images["comment"];
                    dsCodeItem.SmallImageName = "comment";
                    break;
            }

            // Every node built here is typed CodeItem and keeps a reference to its source code
            // item for the control.
            dsCodeItem.ItemType = DSItemType.CodeItem;
            dsCodeItem.CodeItem = ci;

            return dsCodeItem;
		}
		#endregion Code Items

        /// <summary>
        /// Escape hides the form instead of closing it, so FormClosing is not raised and the form
        /// keeps its subscriptions while hidden; KeyPreview, set in InitializeComponent, lets the
        /// form see the key before the focused child control does.
        /// </summary>
        private void DetectiveSuiteForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Hide();
            }
        }
    }
}
