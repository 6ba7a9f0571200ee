/*
 * Hosts the system-design page of the designer: Initialize builds a navigation tree and a tabbed
 * client view with Properties, Summary and List View tabs, and must run before the other members,
 * because the tree, view and tabs are created only there. The item selected in the tree is stored
 * and handed only to the tab currently shown; switching tabs hands it to the newly shown tab and
 * records a navigation telemetry event. Settings and expansion changes from the tree are re-raised
 * unchanged to outside listeners. The AddItem overloads take new data, climb from the selected
 * item to the ancestor at the data's level, then descend through first children, creating missing
 * sites, buildings, floors or rooms on the way. A device add can also copy a pending physical
 * device's network address onto the new devices' bindings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Telemetry;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// Summary description for DesignView.
	/// </summary>
	public class DesignView : DesignerView
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region Fields

        /// <summary>
        /// Last item reported by the tree. OnSelectedTabChanged passes it to the shown tab, and
        /// AddItem(ItemData) adds nothing while it is null.
        /// </summary>
        private SystemItem m_selectedItem;

        private SystemTree m_systemTree;
		private PropertiesTab m_propertiesTab;
        private DetailTab m_summaryTab;
        private DeviceListTab m_listTab;
        private SystemView m_systemView;
        /// <summary>
        /// Physical device whose address goes onto the bindings of the next devices added.
        /// AddAndBindDevice sets it, and it is cleared when a device add reaches a room, including
        /// when the driver dialog is cancelled.
        /// </summary>
        private PhysicalDevice m_deviceToBind;
        /// <summary>
        /// Last constructed instance, exposed through Instance; each new DesignView replaces it.
        /// </summary>
        private static DesignView m_this = null;
        public event SettingsChangedEventHandler SettingsChanged;
        public event ExpandedObjectsChangedEventHandler ExpandedObjectsChanged;

        #endregion
        #region Public Interface

        public DesignView()
		{
            // The name becomes the tree's title and the first part of every navigation telemetry
            // event name.
            Name = "System Design";
			m_this = this;
		}

        internal static DesignView Instance { get { return m_this; } }

        #region Properties

        /// <summary>
        /// Write-only pass-through to the tree, so it can only be set after Initialize has created
        /// the tree.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> DeviceTreeSearchSettings
        {
            set
            {
                m_systemTree.DeviceTreeSearchSettings = value;
            }
        }

        /// <summary>
        /// Pass-through to the Summary tab; like the other properties it needs Initialize to have
        /// run first.
        /// </summary>
        public Form ComposerForm
        {
            set
            {
                m_summaryTab.ComposerForm = value;
            }
        }

        /// <summary>
        /// Read from the Summary tab, which exists only after Initialize.
        /// </summary>
        public DSControl Programming
        {
            get
            {
                return m_summaryTab.Programming;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Builds the navigation tree and client view, hooks their events and sets them as this
        /// view's NavControl and ClientControl, then loads the view's images.
        /// </summary>
        public override void Initialize(int flags)
        {
            m_systemView = new SystemView();
            
            m_systemTree = new SystemTree(this.Name);
            // These three tree events are the only way the view learns about selection, settings
            // and expansion changes.
            m_systemTree.SelectedItemChanged += new SelectedItemChangedEventHandler(m_systemTree_SelectedItemChanged);
            m_systemTree.SettingsChanged += new SettingsChangedEventHandler(m_systemTree_SettingsChanged);
            m_systemTree.ExpandedObjectsChanged += new ExpandedObjectsChangedEventHandler(m_systemTree_ExpandedObjectsChanged);
            m_systemView.TabControl.SelectedTabChanged += new SelectedTabChangedEventHandler(OnSelectedTabChanged);

            m_propertiesTab = new PropertiesTab();
            m_summaryTab = new DetailTab();
            m_listTab = new DeviceListTab();
            // The three tab controls created here are compared by reference in both selection
            // handlers, so a tab added here needs a matching branch in each handler.
            m_systemView.TabControl.Tabs.Add(new Quasario.Designer.Controls.TabPage("Properties", m_propertiesTab));
            m_systemView.TabControl.Tabs.Add(new Quasario.Designer.Controls.TabPage("Summary", m_summaryTab));
            m_systemView.TabControl.Tabs.Add(new Quasario.Designer.Controls.TabPage("List View", m_listTab));

            this.NavControl = m_systemTree;
            this.ClientControl = m_systemView;

            // A Bitmap built from a stream needs that stream for its whole life. Copying it into a
            // second Bitmap lets the stream be closed right after, and the same embedded image is
            // loaded twice this way, once for each size property.
            Stream stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.icon-system-design.png");
            using (Bitmap bmp = new Bitmap(stream)) this.LargeImage = new Bitmap(bmp);
            stream.Close();

            stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.icon-system-design.png");
            using (Bitmap bmp = new Bitmap(stream)) this.SmallImage = new Bitmap(bmp);
            stream.Close();
        }
		
		/// <summary>
		/// Only the tree is told; m_selectedItem and the tabs change when the tree reports the
		/// change back through m_systemTree_SelectedItemChanged.
		/// </summary>
		public override void SelectObject(object selectObject)
		{
			m_systemTree.SelectedObject = selectObject;
		}

		/// <summary>
		/// Restores which tree nodes are expanded; changes the user makes later come back through
		/// ExpandedObjectsChanged.
		/// </summary>
		public override void SetExpandedObjects(System.Collections.ArrayList expandedObjects)
		{
			m_systemTree.ExpandedObjects = expandedObjects;
		}

        public void ClearFiltering()
        {
            m_systemTree.ClearFiltering();
        }
        public void ClearSearches()
        {
            m_systemTree.ClearSearches();
        }

        #endregion
        #endregion
        #region Event Handlers

        /// <summary>
        /// Shows the tab's text as the tab control's caption and gives the stored selection to the
        /// tab just opened. Together with the selection handler, this keeps a tab up to date only
        /// while it is visible.
        /// </summary>
        private void OnSelectedTabChanged(Quasario.Designer.Controls.TabPage tab)
        {
            m_systemView.TabControl.Text = tab.Text;

            if (tab.Control == m_propertiesTab)
            {
                m_propertiesTab.SystemItem = m_selectedItem;
            }
            else if (tab.Control == m_summaryTab)
            {
                m_summaryTab.SystemItem = m_selectedItem;
            }
            else if (tab.Control == m_listTab)
            {
                m_listTab.SystemItem = m_selectedItem;
            }

            // Telemetry is best effort: a failure is logged and the tab switch still completes.
            // The event name is "navigation_", the view name, "_to_" and the tab text, each part
            // passed through Util.ToUnderscoreCase.
            try
            {
                Collector.RecordEvent(
                    "navigation_" + Util.ToUnderscoreCase(this.Name) + "_to_" + Util.ToUnderscoreCase(tab.Text));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Stores the new selection and updates only the tab now shown. Hidden tabs receive it when
        /// they are opened, and the IsDisposed checks keep a disposed tab from being written to.
        /// </summary>
        private void m_systemTree_SelectedItemChanged(SystemItem item)
        {
            m_selectedItem = item;
            // Also publishes the selection through the base view's SelectedObject.
            SelectedObject = item;

            if (!m_propertiesTab.IsDisposed && m_systemView.TabControl.SelectedTab.Control == m_propertiesTab)
            {
                m_propertiesTab.SystemItem = m_selectedItem;
            }
            else if (!m_summaryTab.IsDisposed && m_systemView.TabControl.SelectedTab.Control == m_summaryTab)
            {
                m_summaryTab.SystemItem = m_selectedItem;
            }
            else if (!m_listTab.IsDisposed && m_systemView.TabControl.SelectedTab.Control == m_listTab)
            {
                m_listTab.SystemItem = m_selectedItem;
            }

            // Updates the telemetry context with the item's ID and device type string, so this
            // handler needs a non-null item.
            Collector.UpdateItemContext(item.ID, item.GetDeviceTypeString());
        }

        /// <summary>
        /// Re-raises the tree's settings unchanged; with no subscriber the change goes nowhere.
        /// </summary>
        private void m_systemTree_SettingsChanged(Dictionary<string, Dictionary<string, string>> settings)
        {
            if (this.SettingsChanged != null)
                this.SettingsChanged(settings);
        }

        /// <summary>
        /// Re-raises the tree's expanded-object list unchanged; with no subscriber it is dropped.
        /// </summary>
        private void m_systemTree_ExpandedObjectsChanged(System.Collections.ArrayList expandedObjects)
        {
            if (this.ExpandedObjectsChanged != null)
                this.ExpandedObjectsChanged(expandedObjects);
        }

        /// <summary>
        /// Adds data beneath parent in the hierarchy root, site, building, floor, room. If parent
        /// sits above the level the data needs, the call recurses into parent's first child at the
        /// next level. If there is no such child, a child is created with no arguments and the call
        /// retries with the same parent. Example: RoomData under a root with no sites adds a site,
        /// retries on the root, goes into Sites[0], then into its first building or a new one, and
        /// so on until a floor receives the room. A parent that matches no branch adds nothing.
        /// </summary>
        internal void AddItem(SystemItem parent, ItemData data)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Keeps the text of the last exception caught while adding a device; it replaces the
            // generic error text when no device was made.
            string message = string.Empty;
            if (data is SiteData)
            {
                if (parent is SystemRoot)
                {
                    // A site is only ever added under the root; SiteData with any other parent
                    // falls through and is ignored.
                    C4System.Instance.ItemManager.AddSite(data.Name, data.LargeImagePath, data.SmallImagePath);
                }
            }
            else if (data is BuildingData)
            {
                if (parent is SystemRoot)
                {
                    SystemRoot root = parent as SystemRoot;

                    if (root.Sites.Count > 0)
                    {
                        AddItem(root.Sites[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddSite())
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Site)
                {
                    Site site = parent as Site;

                    C4System.Instance.ItemManager.AddBuilding(site, data.Name, data.LargeImagePath, data.SmallImagePath);
                }
            }
            else if (data is FloorData)
            {
                if (parent is SystemRoot)
                {
                    SystemRoot root = parent as SystemRoot;

                    if (root.Sites.Count > 0)
                    {
                        AddItem(root.Sites[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddSite())
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Site)
                {
                    Site site = parent as Site;

                    if (site.Buildings.Count > 0)
                    {
                        // Lower-level data always goes into the first building, floor or room,
                        // never into one chosen by the user.
                        AddItem(site.Buildings[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddBuilding(site))
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Building)
                {
                    Building building = parent as Building;

                    C4System.Instance.ItemManager.AddFloor(building, data.Name, data.LargeImagePath, data.SmallImagePath);
                }
            }
            else if (data is RoomData)
            {
                if (parent is SystemRoot)
                {
                    SystemRoot root = parent as SystemRoot;

                    if (root.Sites.Count > 0)
                    {
                        AddItem(root.Sites[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddSite())
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Site)
                {
                    Site site = parent as Site;

                    if (site.Buildings.Count > 0)
                    {
                        AddItem(site.Buildings[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddBuilding(site))
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Building)
                {
                    Building building = parent as Building;

                    if (building.Floors.Count > 0)
                    {
                        AddItem(building.Floors[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddFloor(building))
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Floor)
                {
                    Floor floor = parent as Floor;

                    C4System.Instance.ItemManager.AddRoom(floor, data.Name, data.LargeImagePath, data.SmallImagePath);
                }
            }
            else if (data is DeviceData)
            {
                if (parent is SystemRoot)
                {
                    SystemRoot root = parent as SystemRoot;

                    if (root.Sites.Count > 0)
                    {
                        AddItem(root.Sites[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddSite())
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Site)
                {
                    Site site = parent as Site;

                    if (site.Buildings.Count > 0)
                    {
                        AddItem(site.Buildings[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddBuilding(site))
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Building)
                {
                    Building building = parent as Building;

                    if (building.Floors.Count > 0)
                    {
                        AddItem(building.Floors[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddFloor(building))
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Floor)
                {
                    Floor floor = parent as Floor;

                    if (floor.Rooms.Count > 0)
                    {
                        AddItem(floor.Rooms[0], data);
                    }
                    else if (null != C4System.Instance.ItemManager.AddRoom(floor))
                    {
                        AddItem(parent, data);
                    }
                }
                else if (parent is Room)
                {
                    // A room is the only parent that receives devices; the config type decides how
                    // they are created.
                    Room room = parent as Room;
                    DeviceData deviceData = data as DeviceData;

                    // Goes false only when the driver dialog is cancelled. That skips binding,
                    // error reporting, the engraving prompt and the WizardRunning reset.
                    bool keepMaking = true;
                    // Gathers every device created, since a combo config can create several.
                    var devices = new List<Device>();
                    // Only a true result here leads to StopThreadSafeEngravingCheck at the end of
                    // this branch.
                    bool startedEngraving = C4System.Instance.ItemManager.StartThreadSafeEngravingCheck();

                    if (deviceData.ConfigInfo is ProxyConfigInfo)
                    {
                        // The user picks a driver, and the dialog's resulting config, not the
                        // proxy, is what gets added.
                        ChooseDriverDialog dlg = new ChooseDriverDialog(deviceData.ConfigInfo as ProxyConfigInfo);
                        if (DialogResult.OK == dlg.ShowDialog(ClientControl))
                        {
                            // Repaints the client area left by the closed dialog and sets the wait
                            // cursor again before the add.
                            ClientControl.Update();
                            Cursor.Current = Cursors.WaitCursor;

                            Device device = null;
                            try
                            {
                                device = C4System.Instance.ItemManager.AddDevice(room, dlg.ConfigInfo as ProtocolConfigInfo);
                            }
                            catch (Exception ex)
                            {
                                // A failed add is logged and its message kept. devices stays
                                // empty, which later brings up the error box with this message.
                                log.Error(ex.Message);
                                message = ex.Message;
                            }
                            if (null != device)
                            {
                                devices.Add(device);
                            }
                        }
                        else
                        {
                            keepMaking = false;
                            m_deviceToBind = null;
                        }
                        dlg.Dispose();
                    }
                    else if (deviceData.ConfigInfo is ComboConfigInfo)
                    {
                        try
                        {
                            // This overload fills devices itself, so nothing is added to the list
                            // here.
                            C4System.Instance.ItemManager.AddDevice(room, deviceData.ConfigInfo, ref devices);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message);
                            message = ex.Message;
                        }
                    }
                    else if (deviceData.ConfigInfo is ProtocolConfigInfo)
                    {
                        Device device = null;
                        try
                        {
                            device = C4System.Instance.ItemManager.AddDevice(room, deviceData.ConfigInfo as ProtocolConfigInfo);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message);
                            message = ex.Message;
                        }
                        if (null != device)
                        {
                            devices.Add(device);
                        }
                    }

                    if (keepMaking)
                    {
                        // Binding runs only when a physical device is pending and at least one
                        // device was created.
                        if (devices.Count > 0 && m_deviceToBind != null)
                        {
                            // Collects the network bindings of all new devices, keeping a pair
                            // with the same DeviceID and BindingId only once.
                            List<NetworkBinding> bindings = new List<NetworkBinding>();
                            foreach (Device dev in devices)
                            {
                                foreach (NetworkBinding binding in
                                    C4System.Instance.BindingManager.GetNetworkBindingsByDevice(dev))
                                {
                                    bool alreadyExists = false;
                                    foreach (NetworkBinding existingBinding in bindings)
                                    {
                                        if (binding.DeviceID == existingBinding.DeviceID &&
                                            binding.BindingId == existingBinding.BindingId)
                                        {
                                            alreadyExists = true;
                                            break;
                                        }
                                    }
                                    if (!alreadyExists)
                                    {
                                        bindings.Add(binding);
                                    }
                                }
                            }

                            if (bindings.Count == 1)
                            {
                                // A single binding takes the physical device's address exactly as
                                // it is.
                                C4System.Instance.BindingManager.AddNetworkBinding( bindings[0].Device, bindings[0].BindingId, m_deviceToBind.AddressType, m_deviceToBind.Address);
                            }
                            else if (bindings.Count > 1)
                            {
                                // With several bindings, the address text after the first
                                // DeviceType.Length characters becomes a suffix, and each binding
                                // gets its own device type's first character in front of it.
                                // Example: DeviceType "ab" and Address "ab123" give suffix "123",
                                // and a binding whose device type starts with 'x' gets "x123".
                                string oldSuffix = m_deviceToBind.Address.Substring(m_deviceToBind.DeviceType.Length);
                                foreach (NetworkBinding binding in bindings)
                                {
                                    // A char plus a string concatenates, so this builds text
                                    // rather than adding numbers.
                                    string ip = binding.Device.DeviceType[0] + oldSuffix;
                                    C4System.Instance.BindingManager.AddNetworkBinding(binding.Device, binding.BindingId, m_deviceToBind.AddressType, ip);
                                }
                            }
                        }

                        // The pending device is cleared whether or not binding ran, so that a
                        // later plain add never binds to a stale address. A cancelled driver
                        // dialog clears it in its own branch.
                        m_deviceToBind = null;

                        // When no device was made and no wizard is running, this shows the caught
                        // exception text, or a generic message naming the device and room, then
                        // asks for the discovered-device list to refresh.
                        if (devices.Count == 0 && !C4System.Instance.ItemManager.WizardRunning)
                        {
                            if (string.IsNullOrEmpty(message))
                            {
                                C4System.Instance.ShowMessageBox(
                                    "Unable to add " + 
                                    deviceData.Name + " to " + 
                                    ((Room)parent).Name,
                                    "Add Item Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                C4System.Instance.ShowMessageBox(
                                    message,
                                    "Add Item Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                            }

                            C4System.Instance.SendInternalMessage("RefreshDiscoveredDevices", null);
                        }
                        else if (C4System.Instance.ItemManager.IsFirstEngraving(startedEngraving))
                        {
                            // Show confirm project engraving dialog on first engraving of project --
                            // project engraving is set by default, attempting to ask other devices
                            // how they're engraved
                            try
                            {
                                // Tree selection is held back while the modal form is open and
                                // resumed in finally, even when the form throws.
                                m_systemTree.DelaySelection();
                                new ConfirmProjectEngravingForm().ShowDialog(ClientControl);
                            }
                            catch (Exception ex)
                            {
                                log.ErrorFormat("Error confirming default lighting settings: {0}", ex);
                            }
                            finally
                            {
                                m_systemTree.ResumeSelection();
                            }
                        }

                        // Cleared after every room-level device add that was not cancelled,
                        // whatever the outcome.
                        C4System.Instance.ItemManager.WizardRunning = false;
                    }

                    // Ends the check only if this call began it.
                    if (startedEngraving)
                    {
                        C4System.Instance.ItemManager.StopThreadSafeEngravingCheck();
                    }
                }
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Takes any object and passes on only ConfigInfo instances; anything else, null included,
        /// is ignored.
        /// </summary>
        internal void AddItem(object info)
        {
            if (info is ConfigInfo && null != info)
            {
                AddItem(info as ConfigInfo);
            }
        }

        /// <summary>
        /// Wraps the config in a new DeviceData and places it relative to the current selection.
        /// </summary>
        internal void AddItem(ConfigInfo info)
        {
            DeviceData data = new DeviceData();
            data.ConfigInfo = info;
            
            // The cast makes it explicit that the ItemData overload is called, not this one.
            AddItem((ItemData)data);
        }

        /// <summary>
        /// The physical device is stored first so that the room-level add can copy its address onto
        /// the new devices' bindings.
        /// </summary>
        internal void AddAndBindDevice(ConfigInfo info, PhysicalDevice device)
        {
            m_deviceToBind = device;
            AddItem(info);
        }

        /// <summary>
        /// Sends data to the ancestor of the selection at the data's level, climbing one Parent per
        /// level. For a selected Room, SiteData goes up four parents to the root, RoomData up one
        /// to the floor, and DeviceData to the room itself. Data below the selection's level, such
        /// as FloorData with a Site selected, goes to the selection, and the recursive overload
        /// descends from there. With no selection nothing is added.
        /// </summary>
        internal void AddItem(ItemData data)
        {
            // Marks the project as being changed by this view for the duration of the add; it is
            // reset at the end.
            C4System.Instance.ComposerModifyingProject = true;
            Cursor.Current = Cursors.WaitCursor;

            // if selected item is null, it cannot be ok to add to it
            if (null != m_selectedItem)
            {
                // if selected item is system root, add to it
                if (m_selectedItem is SystemRoot)
                {
                    AddItem(m_selectedItem as SystemRoot, data);
                }
                // if selected item is site, if site data, add to root, otherwise add to site
                else if (m_selectedItem is Site)
                {
                    if (data is SiteData)
                    {
                        AddItem(m_selectedItem.Parent as SystemRoot, data);
                    }
                    else
                    {
                        AddItem(m_selectedItem as Site, data);
                    }
                }
                // if selected item is building, if site data, add to root...yadda yadda
                else if (m_selectedItem is Building)
                {
                    if (data is SiteData)
                    {
                        AddItem(m_selectedItem.Parent.Parent as SystemRoot, data);
                    }
                    else if (data is BuildingData)
                    {
                        AddItem(m_selectedItem.Parent as Site, data);
                    }
                    else
                    {
                        AddItem(m_selectedItem as Building, data);
                    }
                }
                // if selected item is floor, if site data, add to root...yadda yadda
                else if (m_selectedItem is Floor)
                {
                    if (data is SiteData)
                    {
                        AddItem(m_selectedItem.Parent.Parent.Parent as SystemRoot, data);
                    }
                    else if (data is BuildingData)
                    {
                        AddItem(m_selectedItem.Parent.Parent as Site, data);
                    }
                    else if (data is FloorData)
                    {
                        AddItem(m_selectedItem.Parent as Building, data);
                    }
                    else
                    {
                        AddItem(m_selectedItem as Floor, data);
                    }
                }
                // if selected item is room, if site data, add to root...yadda yadda
                else if (m_selectedItem is Room)
                {
                    if (data is SiteData)
                    {
                        AddItem(m_selectedItem.Parent.Parent.Parent.Parent as SystemRoot, data);
                    }
                    else if (data is BuildingData)
                    {
                        AddItem(m_selectedItem.Parent.Parent.Parent as Site, data);
                    }
                    else if (data is FloorData)
                    {
                        AddItem(m_selectedItem.Parent.Parent as Building, data);
                    }
                    else if (data is RoomData)
                    {
                        AddItem(m_selectedItem.Parent as Floor, data);
                    }
                    else if (data is DeviceData)
                    {
                        // Device data is only routed from a room or device selection; other data
                        // types with these selections are ignored.
                        AddItem(m_selectedItem as Room, data as DeviceData);
                    }
                }
                // if selected item is device, if site data, add to root...yadda yadda
                else if (m_selectedItem is Device)
                {
                    if (data is SiteData)
                    {
                        AddItem(m_selectedItem.Parent.Parent.Parent.Parent.Parent as SystemRoot, data);
                    }
                    else if (data is BuildingData)
                    {
                        AddItem(m_selectedItem.Parent.Parent.Parent.Parent as Site, data);
                    }
                    else if (data is FloorData)
                    {
                        AddItem(m_selectedItem.Parent.Parent.Parent as Building, data);
                    }
                    else if (data is RoomData)
                    {
                        AddItem(m_selectedItem.Parent.Parent as Floor, data);
                    }
                    else if (data is DeviceData)
                    {
                        AddItem(m_selectedItem.Parent as Room, data as DeviceData);
                    }
                }
            }

            Cursor.Current = Cursors.Default;
            C4System.Instance.ComposerModifyingProject = false;
        }

        #endregion
        public override void Dispose()
        {

        }
    }
}
