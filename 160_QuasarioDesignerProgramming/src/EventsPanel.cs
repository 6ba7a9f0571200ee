/*
 * Shows a searchable device tree above a panel that holds the events editor for the tree's current
 * selection. Selection changes from the tree reach the two selection handlers. Each handler
 * removes and disposes the previous editors, stores the new selection in m_currentDevice, then
 * builds and hooks replacement editors. When an editor reports an event choice, OnEventItemChanged
 * or OnAdvancedEventItemChanged turns it into EventSourceChanged, working out the owning system
 * item from m_currentDevice. Settings, expanded-object and selected-item notifications from the
 * tree are passed straight out through this control's own events, and the tree itself is
 * initialized only in OnLoad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Quasario;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Telemetry;

namespace Quasario.Designer.Programming
{
    public class EventsPanel : UserControl
    {
        #region Data

        /// <summary>
        /// Used only in the catch blocks that run when adding an events editor to m_eventsPanel
        /// throws.
        /// </summary>
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private GradientPanel m_headerPanel;

        private Splitter      m_splitter;
        private GradientPanel    m_eventsHeader;

        /// <summary>
        /// Holds the last selection from either tree handler, so it may be a Variable, Room,
        /// SystemAgent, SystemRoot, ProxyDevice, other SystemItem or null. The event-changed
        /// handlers read it to decide which item to report as the event source.
        /// </summary>
        private object       m_currentDevice;

        /// <summary>
        /// UI Panel to house current DeviceEvent/VariableEvent UI pair
        /// </summary>
        private Panel        m_eventsPanel;

        /// <summary>
        /// Device tree view with search capability
        /// </summary>
        private Quasario.Designer.Controls.DeviceTreeSearch m_deviceTreeSearch;
        #endregion

        #region Custom Events

        /// <summary>
        /// Called when the items being displayed by this control need to have the user interface settings saved
        /// </summary>
        /// <param name="settings">The user interface settings for this control</param>
        public event SettingsChangedEventHandler SettingsChanged;

        /// <summary>
        /// Raised with a resolved item, event id and description, or with (null, 0, "") to clear
        /// the source; each selection change clears it before new editors are shown.
        /// </summary>
        public event EventSourceChangedHandler EventSourceChanged;

        /// <summary>
        /// Re-raised from the tree before the editors for the new item are rebuilt.
        /// </summary>
        public event Quasario.Designer.Controls.SelectedItemChangedEventHandler SelectedItemChanged;

        /// <summary>
        /// Passes the tree's expanded-object list through unchanged, so a host can store it and
        /// hand it back through ExpandedObjects.
        /// </summary>
        public event Quasario.Designer.Controls.ExpandedObjectsChangedEventHandler ExpandedObjectsChanged;
        #endregion

        #region Constructor

        /// <summary>
        /// Gives the tree an empty view name; the assignment must follow Initialize because the
        /// tree is created there.
        /// </summary>
        public EventsPanel()
        {
            Initialize();
            m_deviceTreeSearch.ViewName = "";
        }

        /// <summary>
        /// Passes the caller's view name to the tree once InitializeComponent has created it.
        /// </summary>
        public EventsPanel( string viewName )
        {
            Initialize();
            m_deviceTreeSearch.ViewName = viewName;
        }

        private void Initialize()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Unhooks both handlers from any editor still hosted, since either may have been attached.
        /// Removing a delegate that was never added has no effect, so doing both is harmless.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // make sure removed events control is cleaned up properly regarding events.
            if (disposing)
            {
                foreach (System.Windows.Forms.Control control in this.m_eventsPanel.Controls)
                {
                    if (control is IEventControl)
                    {
                        ((IEventControl)control).EventItemChanged -= OnEventItemChanged;
                        ((IEventControl)control).EventItemChanged -= OnAdvancedEventItemChanged;
                    }
                }
            }
            base.Dispose(disposing);
        }

        #region Public Properties

        /// <summary>
        /// These write-only properties hand values straight to the tree, for example to restore a
        /// saved selection, expansion state or search settings.
        /// </summary>
        public object SelectedObject
        {
            set { m_deviceTreeSearch.SelectedObject = value; }
        }

        public ArrayList ExpandedObjects
        {
            set { m_deviceTreeSearch.ExpandedObjects = value; }
        }

        public Dictionary<string, Dictionary<string, string>> DeviceTreeSearchSettings
        {
            set { m_deviceTreeSearch.DeviceTreeSearchSettings = value; }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_splitter = new System.Windows.Forms.Splitter();
            this.m_eventsPanel = new System.Windows.Forms.Panel();
            this.m_eventsHeader = new GradientPanel();
            this.m_deviceTreeSearch = new DeviceTreeSearch();
            this.m_headerPanel = new GradientPanel();
            this.SuspendLayout();
            // 
            // m_splitter
            // 
            this.m_splitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_splitter.Location = new System.Drawing.Point(0, 263);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.Size = new System.Drawing.Size(248, 6);
            this.m_splitter.TabIndex = 2;
            this.m_splitter.TabStop = false;
            this.m_splitter.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintSplitter);
            // 
            // m_eventsPanel
            // 
            this.m_eventsPanel.AutoScroll = true;
            this.m_eventsPanel.BackColor = System.Drawing.SystemColors.Window;
            this.m_eventsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_eventsPanel.Location = new System.Drawing.Point(0, 292);
            this.m_eventsPanel.Name = "m_eventsPanel";
            this.m_eventsPanel.Size = new System.Drawing.Size(248, 116);
            this.m_eventsPanel.TabIndex = 4;
            // 
            // m_eventsHeader
            // 
            this.m_eventsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_eventsHeader.HasBottomBorder = true;
            this.m_eventsHeader.HasTopBorder = false;
            this.m_eventsHeader.Location = new System.Drawing.Point(0, 269);
            this.m_eventsHeader.Name = "m_eventsHeader";
            this.m_eventsHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Path;
            this.m_eventsHeader.Size = new System.Drawing.Size(248, 23);
            this.m_eventsHeader.TabIndex = 5;
            this.m_eventsHeader.Text = "Events";
            // 
            // m_deviceTreeSearch
            // 
            this.m_deviceTreeSearch.AutoEdit = false;
            this.m_deviceTreeSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_deviceTreeSearch.FullRowSelect = true;
            this.m_deviceTreeSearch.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_deviceTreeSearch.HideSelection = false;
            this.m_deviceTreeSearch.Location = new System.Drawing.Point(0, 23);
            this.m_deviceTreeSearch.MultiSelect = false;
            this.m_deviceTreeSearch.Name = "m_deviceTreeSearch";
            this.m_deviceTreeSearch.OwnerDraw = true;
            this.m_deviceTreeSearch.ReadOnly = true;
            this.m_deviceTreeSearch.ShowGroups = false;
            this.m_deviceTreeSearch.Size = new System.Drawing.Size(248, 240);
            this.m_deviceTreeSearch.TabIndex = 6;
            this.m_deviceTreeSearch.UseCellFormatEvents = true;
            this.m_deviceTreeSearch.UseHotItem = true;
            this.m_deviceTreeSearch.View = System.Windows.Forms.View.Details;
            this.m_deviceTreeSearch.SettingsChanged += new Quasario.Designer.Controls.SettingsChangedEventHandler(this.m_deviceTreeSearch_SettingsChanged);
            this.m_deviceTreeSearch.ExpandedObjectsChanged += new Quasario.Designer.Controls.ExpandedObjectsChangedEventHandler(this.m_deviceTreeSearch_ExpandedObjectsChanged);
            this.m_deviceTreeSearch.SelectedItemChanged += new Quasario.Designer.Controls.SelectedItemChangedEventHandler(this.m_deviceTreeSearch_SelectedItemChanged);
            this.m_deviceTreeSearch.SelectedVariableChanged += new Quasario.Designer.Controls.SelectedVariableChangedEventHandler(this.m_deviceTreeSearch_SelectedVariableChanged);
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_headerPanel.HasBottomBorder = true;
            this.m_headerPanel.HasTopBorder = false;
            this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Path;
            this.m_headerPanel.Size = new System.Drawing.Size(248, 23);
            this.m_headerPanel.TabIndex = 0;
            this.m_headerPanel.Text = "Device Events";
            // 
            // EventsPanel
            // 
            this.Controls.Add(this.m_eventsPanel);
            this.Controls.Add(this.m_eventsHeader);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_deviceTreeSearch);
            this.Controls.Add(this.m_headerPanel);
            this.Name = "EventsPanel";
            this.Size = new System.Drawing.Size(248, 408);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Delegates to the tree; this control keeps no filter state of its own.
        /// </summary>
        public void ClearFiltering()
        {
            m_deviceTreeSearch.ClearFiltering();
        }

        public void ClearSearches()
        {
            m_deviceTreeSearch.ClearSearches();
        }
  
        /// <summary>
        /// Sets the tree's item filter at load time. Devices, proxy devices, variables and system
        /// agents are always shown, and globals are added only when HideVariables is absent from
        /// ProgrammingView's InitFlags. If InitFlags holds HidePersist alone, the filter includes
        /// ShowGlobals and UsePersistView is turned off.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Layout and repaint happen before the tree is initialized, so the control is drawn
            // while the wait cursor is showing.
            PerformLayout();                // Update the controls, forces them to draw correctly
            Refresh();

            ItemFilter filter = ItemFilter.ShowDevice | ItemFilter.ShowProxyDevice | ItemFilter.ShowVariable | ItemFilter.ShowSystemAgent;
            if ((ProgrammingView.Instance.InitFlags & ProgrammingView.InitializeFlags.HideVariables) != ProgrammingView.InitializeFlags.HideVariables)
            {
                filter |= ItemFilter.ShowGlobals;
            }
            m_deviceTreeSearch.Initialize(filter);

            if ((ProgrammingView.Instance.InitFlags & ProgrammingView.InitializeFlags.HidePersist) == ProgrammingView.InitializeFlags.HidePersist)
                m_deviceTreeSearch.UsePersistView = false;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        #region Events

        /// <summary>
        /// Draws 1-pixel lines along the top and bottom edges of the splitter in the scheme border
        /// colour, with zero-width left and right sides.
        /// </summary>
        private void OnPaintSplitter(object sender, PaintEventArgs e)
        {
            Color borderColor = Scheme.BorderColor;
            ControlPaint.DrawBorder(e.Graphics, this.m_splitter.ClientRectangle,
                borderColor, 0, ButtonBorderStyle.Solid, // left
                borderColor, 1, ButtonBorderStyle.Solid, // top
                borderColor, 0, ButtonBorderStyle.Solid, // right
                borderColor, 1, ButtonBorderStyle.Solid);// bottom
        }

        /// <summary>
        /// Handler for standard editors. An event id of 0 together with an empty description means
        /// the choice was cleared, and the source is reset. Devices, rooms, system agents and the
        /// project root report themselves. A variable reports the item found by its DeviceID, and
        /// nothing is raised if the lookup returns null. Any other selection resets the source. An
        /// id of 0 with a non-empty description still goes through the type checks.
        /// </summary>
        private void OnEventItemChanged(int eventID, string description)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (EventSourceChanged != null)
            {
                if (eventID == 0 && description == "")
                {
                    EventSourceChanged(null, 0, "");
                }
                else if(m_currentDevice is Device || m_currentDevice is Room || m_currentDevice is SystemAgent || m_currentDevice is SystemRoot)
                {
                    EventSourceChanged(m_currentDevice as SystemItem, eventID, description);
                }
                else if (m_currentDevice is Variable)
                {
                    int deviceId = ((Variable)m_currentDevice).DeviceID;
                    SystemItem item = C4System.Instance.ItemManager.ItemFromID(deviceId);
                    if (item != null)
                        EventSourceChanged(item, eventID, description);
                }
                else
                {
                    EventSourceChanged(null, 0, "");
                }
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        
        /// <summary>
        /// Handler for the advanced editor, which is hooked only for a primary proxy's protocol
        /// device. The reported source is the Device looked up by the protocol device's ID. Unlike
        /// OnEventItemChanged, either a 0 id or an empty description is enough to reset the source,
        /// and a failed lookup resets it as well.
        /// </summary>
        private void OnAdvancedEventItemChanged(int eventID, string description)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (EventSourceChanged != null)
            {
                Device device = null;
                if (eventID != 0 && description != "")
                {
                    ProxyDevice proxyDevice = m_currentDevice as ProxyDevice;
                    if (proxyDevice != null
                        && proxyDevice.ProtocolDevice != null)
                    {
                        int protoID = (proxyDevice.ProtocolDevice as SystemItem).ID;
                        device = C4System.Instance.ItemManager.DeviceFromID(protoID);
                    }
                }

                if (device != null)
                    EventSourceChanged(device, eventID, description);
                else
                    EventSourceChanged(null, 0, "");
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Searches the subtree depth first for the focused control and moves focus to
        /// m_eventsPanel, so focus does not stay on a control that is about to be disposed. Once a
        /// focused control is found, the search does not descend into its children.
        /// </summary>
        private void RemoveFocus(System.Windows.Forms.Control control)
        {
            if (control.Focused == true)
            {
                m_eventsPanel.Focus();
            }
            else
            {
                foreach (System.Windows.Forms.Control child in control.Controls)
                {
                    RemoveFocus(child);
                }
            }
        }

        /// <summary>
        /// Replaces the editors with a VariableEventsControl for the chosen variable. Of the two
        /// selection handlers, only this one moves focus away before removing the old controls.
        /// </summary>
        private void m_deviceTreeSearch_SelectedVariableChanged(Quasario.Client.Variable variable)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Always takes index 0, because each Remove shifts the collection. Each old control is
            // removed, unhooked from both handlers, and then disposed.
            while (m_eventsPanel.Controls.Count > 0)
            {
                System.Windows.Forms.Control control = m_eventsPanel.Controls[0];
                RemoveFocus(control);
                m_eventsPanel.Controls.Remove(control);

                if (control is IEventControl)
                {
                    ((IEventControl)control).EventItemChanged -= OnEventItemChanged;
                    ((IEventControl)control).EventItemChanged -= OnAdvancedEventItemChanged;
                }

                control.Dispose();
            }

            m_currentDevice = variable;

            // The source is cleared before the new editor exists, so listeners do not keep an
            // event tied to the previous selection.
            if (EventSourceChanged != null)
                EventSourceChanged(null, 0, "");
            if (variable != null)
            {
                m_eventsHeader.Text = String.Format("{0} Events", variable.Name);

                System.Windows.Forms.Control control = new VariableEventsControl(variable);
                if (control != null)
                {
                    if (control is IEventControl)
                        ((IEventControl)control).EventItemChanged += new EventItemChangedEventHandler(OnEventItemChanged);

                    control.Dock = DockStyle.Fill;
                    try
                    {
                        // If adding the editor throws, the error is logged, the panel's controls
                        // are dumped, and an ErrorControl naming the variable's device takes its
                        // place.
                        m_eventsPanel.Controls.Add(control);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);

                        Utilities.DumpControls(this.m_eventsPanel);

                        ErrorControl ctl = new ErrorControl(variable.DeviceName + " events control");
                        ctl.Dock = DockStyle.Fill;
                        m_eventsPanel.Controls.Add(ctl);
                    }
                }
            }
            else
            {
                m_eventsHeader.Text = "Events";
            }

            // Record selected device change.
            if (variable != null)
            {
                // The telemetry context is keyed by the owning device id and the variable name.
                Collector.UpdateItemContext(variable.DeviceID, variable.Name);
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Replaces the editors for a tree item. The selection is passed on first, the old editors
        /// are torn down, and up to two new ones are built depending on the item's type. A plain
        /// Device that is not a proxy gets no editor and ends up with the placeholder label.
        /// </summary>
        private void m_deviceTreeSearch_SelectedItemChanged(SystemItem item)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (SelectedItemChanged != null)
                SelectedItemChanged(item);

            while (m_eventsPanel.Controls.Count > 0)
            {
                System.Windows.Forms.Control control = m_eventsPanel.Controls[0];
                m_eventsPanel.Controls.Remove(control);

                if (control is IEventControl)
                {
                    ((IEventControl)control).EventItemChanged -= OnEventItemChanged;
                    ((IEventControl)control).EventItemChanged -= OnAdvancedEventItemChanged;
                }

                control.Dispose();
            }

            m_currentDevice = item;
            ProxyDevice proxyDevice = item as ProxyDevice;
            Room room   = item as Room;
            SystemAgent agent = item as SystemAgent;
            SystemRoot projectRoot = item as SystemRoot;

            if (EventSourceChanged != null)
                EventSourceChanged(null, 0, "");

            if (item != null)
            {
                m_eventsHeader.Text = String.Format("{0} Events", item.Name);
            }
            else
            {
                m_eventsHeader.Text = "Events";
            }

            if (proxyDevice != null || room != null || agent != null || projectRoot != null)
            {
                System.Windows.Forms.Control eventsControl = null;
                System.Windows.Forms.Control advancedEventsControl = null;
                if (proxyDevice != null)
                {
                    eventsControl = proxyDevice.EventsControl;
                    // The advanced editor comes from the protocol device, and only when the proxy
                    // is the primary proxy.
                    if (proxyDevice.ProtocolDevice != null && proxyDevice.IsPrimaryProxy)
                        advancedEventsControl = (proxyDevice.ProtocolDevice as Device).EventsControl;
                }
                else if (agent != null)
                {
                    // An agent with an Agent object builds its own events editor; otherwise its
                    // Driver, if any, builds one.
                    if (agent.Agent != null)
                        eventsControl = agent.CreateControl( DriverControlType.Events );
                    else if ( agent.Driver != null )
                        eventsControl = agent.Driver.CreateControl( DriverControlType.Events );
                }
                else if (projectRoot != null)
                {
                    eventsControl = new ProjectEventsControl(projectRoot);
                }
                else
                {
                    // Reached only for a Room, because the enclosing condition leaves no other
                    // type.
                    eventsControl = room.EventsControl;
                }

                // The advanced editor is added before the standard one. Each add failure is
                // replaced by an ErrorControl named after the item's display item.
                if (advancedEventsControl != null)
                {
                    if (advancedEventsControl is IEventControl)
                        ((IEventControl)advancedEventsControl).EventItemChanged += new EventItemChangedEventHandler(OnAdvancedEventItemChanged);
                    try
                    {
                        m_eventsPanel.Controls.Add(advancedEventsControl);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);

                        Utilities.DumpControls(this.m_eventsPanel);

                        ErrorControl ctl = new ErrorControl(item.DisplayItem.Name + " advanced events control");
                        ctl.Dock = DockStyle.Fill;
                        m_eventsPanel.Controls.Add(ctl);
                    }
                }

                if (eventsControl != null)
                {
                    if (eventsControl is IEventControl)
                        ((IEventControl)eventsControl).EventItemChanged += new EventItemChangedEventHandler(OnEventItemChanged);
                    try
                    {
                        m_eventsPanel.Controls.Add(eventsControl);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);

                        Utilities.DumpControls(this.m_eventsPanel);

                        ErrorControl ctl = new ErrorControl(item.DisplayItem.Name + " events control");
                        ctl.Dock = DockStyle.Fill;
                        m_eventsPanel.Controls.Add(ctl);
                    }
                }

                // With two editors, docking is turned off and they are stacked: the standard
                // editor at the top and the advanced one starting at its Bottom. A 200-pixel-high
                // standard editor puts the advanced one at y = 200, and m_eventsPanel's AutoScroll
                // lets the stack scroll.
                if (eventsControl != null && advancedEventsControl != null)
                {
                    eventsControl.Dock = DockStyle.None;
                    advancedEventsControl.Dock = DockStyle.None;
                    eventsControl.Location = new Point(0, 0);
                    advancedEventsControl.Location = new Point(0, eventsControl.Bottom);
                }
                else if (eventsControl != null && advancedEventsControl == null)
                {
                    // A single editor fills the panel and scrolls itself if it is a
                    // ScrollableControl.
                    eventsControl.Dock = DockStyle.Fill;

                    ScrollableControl scrollableControl = eventsControl as ScrollableControl;
                    if (scrollableControl != null)
                        scrollableControl.AutoScroll = true;
                }
            }

            // Shown when nothing was added, for example when the item is null or a plain Device,
            // or when the build returned null. An ErrorControl counts as a control, so a failed
            // add does not show this label.
            if (m_eventsPanel.Controls.Count == 0)
            {
                Label label = new Label();
                label.Text = "\nThere are no events for the selected item.";
                label.Dock = DockStyle.Fill;
                label.TextAlign = ContentAlignment.TopCenter;
                m_eventsPanel.Controls.Add(label);
            }

            // Record selected device change.
            if (item != null)
            {
                // Records the item id and its device type string as the telemetry context.
                Collector.UpdateItemContext(item.ID, item.GetDeviceTypeString());
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Passes the tree's settings dictionary outward so a host can save it and later restore it
        /// through DeviceTreeSearchSettings.
        /// </summary>
        private void m_deviceTreeSearch_SettingsChanged( Dictionary<string,Dictionary<string,string>> settings )
        {
            if ( SettingsChanged != null )
                SettingsChanged( settings );
        }

        /// <summary>
        /// Re-raised unchanged, with nothing done when no one is subscribed.
        /// </summary>
        private void m_deviceTreeSearch_ExpandedObjectsChanged(ArrayList expandedObjects)
        {
            if ( ExpandedObjectsChanged != null )
                ExpandedObjectsChanged( expandedObjects );
        }
    }

}
