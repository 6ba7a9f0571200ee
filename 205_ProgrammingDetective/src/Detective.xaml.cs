/*
 * Shows a controller's programming as a searchable, expandable tree and can save it as text.
 * Activate connects to the director through C4System, then GetProgramming fills a set of
 * ID-to-name Hashtables from variables, devices, agents and the site/building/floor/room
 * hierarchy, and only then builds one top-level tree item per code item, describing its triggering
 * event and nesting its actions. The hashtables, the tree, the adorner layer and the ignore flags
 * are state shared by the search, expand, scroll and save handlers. Typing in the search box
 * restarts a 250 ms one-shot timer, and its expiry reruns highlighting on the UI thread.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using System.Windows.Input;
using System.Timers;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using LibDetectiveSuite;

namespace ProgrammingDetective
{
    /// <summary>
    /// Interaction logic for Detective.xaml
    /// </summary>
    public partial class Detective : UserControl, IDetectiveSuiteTool
    {
        #region IDetectiveSuiteTool Implementation

        public virtual String DetectiveName
        {
            get { return "Programming"; }
        }
        /// <summary>
        /// Tells the host that Save is supported; Save opens a file dialog and writes the tree as
        /// text.
        /// </summary>
        public virtual bool CanSaveFile
        {
            get { return true; }
        }
        /// <summary>
        /// Returns the control itself, so the host displays this same instance.
        /// </summary>
        public virtual UserControl UI
        {
            get { return this; }
        }
        /// <summary>
        /// Stores the connection details that Activate uses and resets every lookup table and the
        /// tree. The next Activate then connects if needed and reloads the programming from
        /// scratch.
        /// </summary>
        public virtual void Initialize(String DirectorIP, String DirectorName, String SystemPassword)
        {
            m_DirectorIP = DirectorIP;
            m_DirectorName = DirectorName;
            m_SystemPassword = SystemPassword;

            CleanupAndInit();
        }
        public virtual void Destroy()
        {
        }
        public virtual void Activate()
        {
            KeyDown += Keyhandler;
            TextBoxSearch.Focus();

            Boolean EncryptionOn = true;
            Int32 PortNumber = 5021;

            try
            {
                if (!C4System.Instance.Connected)
                {
                    Cursor = Cursors.Wait;
                    if (m_DirectorIP == "127.0.0.1")
                    {
                        EncryptionOn = false;
                        PortNumber = 5020;
                    }
                    // A failed connect is torn down before the exception is thrown. The catch
                    // below matches on its message text to show a dialog instead of rethrowing.
                    if (!C4System.Instance.ConnectToController(m_DirectorIP, PortNumber, null, EncryptionOn, m_SystemPassword))
                    {
                        C4System.Instance.Disconnect();
                        throw new Exception(String.Format("Could not connect to director at {0}", m_DirectorIP));
                    }
                    Cursor = Cursors.Arrow;
                }
                if (needToGetProgramming)
                {
                    Cursor = Cursors.Wait;
                    GetProgramming();
                    Cursor = Cursors.Arrow;
                }

            }
            catch (Exception ex)
            {
                // The match is on message text. The connect failure above shows a dialog and goes
                // no further, while any other error is logged and rethrown to the host.
                if (ex.Message.Contains("Could not connect"))
                {
                    MessageBox.Show(ex.Message, "Could not connect...", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                }
                else
                {
                    Logger.Instance.LogException(ex);
                    throw ex;
                }
            }
            finally
            {
                // Restores the arrow cursor on every exit path, including after a thrown
                // exception.
                Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Removes the handler added in Activate, so key presses are ignored while the tool is
        /// inactive.
        /// </summary>
        public virtual void Deactivate()
        {
            KeyDown -= Keyhandler;
        }
        public virtual void Save()
        {
            this.SaveFile();
        }

        #endregion

        #region Private Member Data

        /// <summary>
        /// ID-to-name lookups filled by FillOutDeviceToNameHash. The Hashtable indexer returns null
        /// for a missing key, and several checks below rely on that instead of calling ContainsKey.
        /// </summary>
        private Hashtable DeviceIdToNameHT;
        private Hashtable DeviceIdToRoomHT;
        private Hashtable DeviceIdToAgentNameHT;
        /// <summary>
        /// Holds the SystemAgent objects themselves, which are used to fetch an agent's event list.
        /// </summary>
        private Hashtable DeviceIdToAgentHT;
        private Hashtable RoomDeviceIdToRoomNameHT;
        private Hashtable DeviceIdToVariableNameHT;
        /// <summary>
        /// Maps reserved IDs that no device owns to names; FillOutHardCodedStuff fills it.
        /// </summary>
        private Hashtable HardCodedProgrammingEventsToNameHT;
        /// <summary>
        /// Devices, agents and rooms share this one table keyed by ID. Their ToString supplies the
        /// text for NAME placeholders and for variable owners.
        /// </summary>
        private Hashtable DeviceIdToSystemItem;
        private String m_DirectorIP = "";
        private String m_DirectorName = "";
        private String m_SystemPassword = "";
        private String ProjectName = "";
        /// <summary>
        /// CleanupAndInit sets this and a full load clears it, so Activate fetches programming only
        /// once per Initialize.
        /// </summary>
        private bool needToGetProgramming = true;
        /// <summary>
        /// Adorner layer of the first top-level tree item, found lazily in PerformAdornments. It
        /// stays null until the tree has items and a search has run.
        /// </summary>
        private AdornerLayer al;
        private KeyEventHandler Keyhandler;
        /// <summary>
        /// One-shot debounce timer. Each keystroke restarts it, so the search runs only after 250
        /// ms without typing.
        /// </summary>
        private Timer textChangedTimeoutTimer = new Timer(250);
        /// <summary>
        /// Set during bulk expand and collapse so that the per-item Expanded/Collapsed and scroll
        /// handlers don't redo the search once per item.
        /// </summary>
        private bool ignoreTreeEvents = false;
        private bool ignoreScrollChangedEvents = false;
        #endregion

        #region Constructor

        /// <summary>
        /// CleanupAndInit must come after InitializeComponent because it clears
        /// TreeViewProgramming, which exists only once the XAML has loaded.
        /// </summary>
        public Detective()
        {
            InitializeComponent();
            CleanupAndInit();
            C4System.Instance.Initialize();
            // Kept in a field so that Activate and Deactivate add and remove the same delegate.
            Keyhandler = new KeyEventHandler(ProgrammingPage_KeyDown);

            // With AutoReset off, the timer fires once per restart instead of repeatedly.
            textChangedTimeoutTimer.AutoReset = false;
            textChangedTimeoutTimer.Elapsed += new ElapsedEventHandler(textChangedTimeoutTimer_Elapsed);

            // Wheel events anywhere in the control are forwarded to the outer scroller; see
            // Detective_PreviewMouseWheel.
            this.PreviewMouseWheel += new MouseWheelEventHandler(Detective_PreviewMouseWheel);
            this.TreeViewScroller.ScrollChanged += new ScrollChangedEventHandler(TreeViewScroller_ScrollChanged);
		}

        #endregion

        #region Private Methods
        #region Text Search Implementation
        private delegate void PerformSeachDelegate();
        /// <summary>
        /// Runs on a thread-pool thread, because System.Timers.Timer raises Elapsed there.
        /// PerformAdornments moves the work back to the UI thread itself.
        /// </summary>
        private void textChangedTimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            PerformAdornments();
        }
        /// <summary>
        /// Reapplies highlighting only when the view has moved down and the search text is not
        /// empty. The event is marked handled so that enclosing scroll viewers don't also react to
        /// it.
        /// </summary>
        private void TreeViewScroller_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (ignoreScrollChangedEvents)
                return;
            #region Perform live adornments
            if (e.VerticalChange > 0 && al != null && this.TextBoxSearch.Text.Length > 0)
            {
                TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewProgramming, TextBoxSearch.Text, false, this);
            }
            #endregion
            e.Handled = true;
        }


        /// <summary>
        /// Applies or clears search highlights across the whole tree, then sets the expand button.
        /// Called off the UI thread (from the timer), it queues itself on the Dispatcher and
        /// returns, because WPF elements may only be touched by their owning thread.
        /// </summary>
        private void PerformAdornments()
        {
            if (!this.CheckAccess())
            {
                PerformSeachDelegate d = new PerformSeachDelegate(PerformAdornments);
                this.Dispatcher.BeginInvoke(d);
                return;
            }

            // Suppresses the tree and scroll handlers while the search itself expands and
            // collapses items; otherwise each change would trigger another search.
            ignoreTreeEvents = true;
            ignoreScrollChangedEvents = true;

            if (al == null && TreeViewProgramming.Items.Count > 0)
            {
                al = AdornerLayer.GetAdornerLayer(TreeViewProgramming.Items[0] as TreeViewItem);
            }

            // An empty search removes every highlight and collapses everything, which restores the
            // unsearched view.
            if (TextBoxSearch.Text == "")
            {
                SetExpandButtonStatus(false);
                foreach (TreeViewItem tvi in TreeViewProgramming.Items)
                {
                    TextSearchAdornmentHelper.RecursivelyRemoveAllAdornmentsFromTreeViewItem(al, tvi);
                    TreeViewHelpers.CollapseAllChildren(tvi);
                }
            }
            else
            {
                TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewProgramming, TextBoxSearch.Text, true, this);
            }

            ignoreTreeEvents = false;
            ignoreScrollChangedEvents = false;

            #region Update the expand button status
            // The button shows "-" if any top-level item ended up expanded and "+" otherwise. For
            // example, a search that expanded one match leaves "-".
            Boolean SomeOpen = false;
            foreach (TreeViewItem tvi in TreeViewProgramming.Items)
            {
                if (tvi.IsExpanded)
                {
                    SetExpandButtonStatus(false);
                    SomeOpen = true;
                    break;
                }
            }

            if (!SomeOpen)
            {
                SetExpandButtonStatus(true);
            }
            #endregion
        }
        /// <summary>
        /// Expands top-level items that lie near the visible area and whose text contains the
        /// search (case-insensitive), and collapses the rest. The visibility test uses screen
        /// coordinates and probes 10 pixels above and below each item. Once a visible run has been
        /// found, the first item outside it ends the loop.
        /// </summary>
        private void ExpandVisibleSearchItems()
        {
            Boolean found = false;
            if (ignoreTreeEvents)
                return;
            foreach (TreeViewItem tvi in TreeViewProgramming.Items)
            {
                #region Expand visible range match
                Rect TreeViewRect = new Rect(
                    TreeViewProgramming.PointToScreen(new Point(0, 0)),
                    TreeViewProgramming.PointToScreen(new Point(TreeViewProgramming.RenderSize.Width, TreeViewProgramming.RenderSize.Height)));
                if (TreeViewRect.Contains(tvi.PointToScreen(new Point(1, -10))) ||
                    TreeViewRect.Contains(tvi.PointToScreen(new Point(1, tvi.RenderSize.Height + 10))))
                {
                    found = true;
                    String tvistring = TreeViewHelpers.TreeViewItemToString(tvi, 0).ToLower();
                    if (tvistring.Contains(TextBoxSearch.Text.ToLower()))
                        tvi.IsExpanded = true;
                }
                else
                {
                    tvi.IsExpanded = false;
                    if (found)
                        break;
                }
                #endregion
            }
        }
        /// <summary>
        /// Re-raises an unhandled wheel event as MouseWheel on TreeViewScroller, so scrolling over
        /// any part of the control moves that scroller. The original event is not marked handled.
        /// </summary>
        private void Detective_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;


                TreeViewScroller.RaiseEvent(eventArg);

            }
        }
        /// <summary>
        /// Stop followed by Start resets the 250 ms interval. Typing "abc" quickly therefore yields
        /// one search, after the last key.
        /// </summary>
        private void TextBoxSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textChangedTimeoutTimer.Enabled)
            {
                textChangedTimeoutTimer.Stop();
            }

            textChangedTimeoutTimer.Start();
        }
        /// <summary>
        /// The button's current text is its state: "+" fully expands every item, "-" collapses them
        /// all and drops their highlights. The text is flipped before the loop, and highlights are
        /// reapplied afterwards if there is search text.
        /// </summary>
        private void ButtonExpand_Click(object sender, RoutedEventArgs e)
        {
            Boolean Expand = false;
            ignoreTreeEvents = true;
            ignoreScrollChangedEvents = true;

            Cursor = Cursors.Wait;
            if (ButtonExpand.Content.ToString() == "+")
            {
                Expand = true;
                SetExpandButtonStatus(false);
            }
            else
            {
                Expand = false;
                SetExpandButtonStatus(true);
            }
            foreach (TreeViewItem tvi in TreeViewProgramming.Items)
            {
                if (Expand)
                {
                    TreeViewHelpers.ExpandAllChildred(tvi);
                }
                else
                {
                    TreeViewHelpers.CollapseAllChildren(tvi);
                }
                tvi.IsExpanded = Expand;
                if (!Expand && al != null)
                    TextSearchAdornmentHelper.RemoveHighlightAdornmentsFromTreeViewItem(al, tvi);
            }
            if (al != null && TextBoxSearch.Text.Length > 0)
            {
                TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewProgramming, TextBoxSearch.Text, false, this);
            }
            Cursor = Cursors.Arrow;

            ignoreTreeEvents = false;
            ignoreScrollChangedEvents = false;
        }
        #endregion

        /// <summary>
        /// Empties the tree and replaces every lookup table, so a reload starts without stale
        /// entries. Hashtable.Add would throw on any keys left over from a previous load.
        /// </summary>
        private void CleanupAndInit()
        {
            if (TreeViewProgramming.Items.Count > 0)
            {
                TreeViewProgramming.Items.Clear();
            }
            DeviceIdToNameHT = new System.Collections.Hashtable();
            DeviceIdToRoomHT = new System.Collections.Hashtable();
            DeviceIdToAgentNameHT = new System.Collections.Hashtable();
            RoomDeviceIdToRoomNameHT = new System.Collections.Hashtable();
            DeviceIdToVariableNameHT = new System.Collections.Hashtable();
            HardCodedProgrammingEventsToNameHT = new System.Collections.Hashtable();
            DeviceIdToSystemItem = new System.Collections.Hashtable();
            DeviceIdToAgentHT = new Hashtable();
            needToGetProgramming = true;
        }
        /// <summary>
        /// Loads everything once per reset. The order matters: the hard-coded entries and the
        /// lookup tables must be filled before FillOutTreeView, whose name and action lookups read
        /// them.
        /// </summary>
        private void GetProgramming()
        {
            if (!needToGetProgramming)
		{
			return;
		}
		ProjectName = C4System.Instance.SystemRoot.Name;
		FillOutHardCodedStuff();
		FillOutDeviceToNameHash();
		FillOutTreeView();
		needToGetProgramming = false;
        }
        /// <summary>
        /// Reserved ID 1 names the project-load source. The variable agent ID is named "Variables",
        /// which routes it to the agent path in GetProgrammingActionFromDeviceIdAndEvent.
        /// </summary>
        private void FillOutHardCodedStuff()
        {
            HardCodedProgrammingEventsToNameHT.Add(1, "Project Loaded");
            DeviceIdToAgentNameHT.Add(VariableManager.VariableAgentID, "Variables");
        }
        /// <summary>
        /// Fills the lookup tables from the controller. Hashtable.Add throws ArgumentException on a
        /// duplicate key, so an ID that appears twice in one table aborts the load. Examples are a
        /// device and an agent sharing an ID in DeviceIdToSystemItem, or an agent whose ID equals
        /// VariableManager.VariableAgentID. Entries with ID -1 are logged and skipped for
        /// variables, devices, agents and room devices. Sites, buildings, floors and rooms are
        /// added without that check.
        /// </summary>
        private void FillOutDeviceToNameHash()
        {
		ArrayList arrVars = C4System.Instance.VariableManager.GetVariables(true);
		ArrayList arrDevices = C4System.Instance.ItemManager.GetAllDevices();
		SystemAgentList arrAgents = C4System.Instance.ItemManager.Agents;
            SiteList sites = C4System.Instance.SystemRoot.Sites;

		foreach(Variable v in arrVars)
		{
			if(v.VariableID == -1)
			{
				LibDetectiveSuite.Logger.Instance.LogDebug(String.Format("ProgrammingDetective : Item With ID == -1 : {0}",v.Name));
				continue;
			}
			DeviceIdToVariableNameHT.Add(v.VariableID, v.Name);
		}
		foreach(SystemItem d in arrDevices)
		{
			if(d.ID == -1)
			{
				LibDetectiveSuite.Logger.Instance.LogDebug(String.Format("ProgrammingDetective : Item With ID == -1 : {0}",d.Name));
				continue;
			}
			DeviceIdToNameHT.Add(d.ID, d.Name);
			DeviceIdToSystemItem.Add(d.ID, d);
 		}
		foreach(SystemAgent a in arrAgents)
		{
			if(a.ID == -1)
			{
				LibDetectiveSuite.Logger.Instance.LogDebug(String.Format("ProgrammingDetective : Agent With ID == -1 : {0}",a.Name));
				continue;
			}
			DeviceIdToAgentNameHT.Add(a.ID, a.Name);
			DeviceIdToSystemItem.Add(a.ID, a);
			DeviceIdToAgentHT.Add(a.ID, a);
		}
		// Sites, buildings, floors and rooms all share RoomDeviceIdToRoomNameHT, so any ID from
		// the location tree resolves to a name. Only rooms also go into DeviceIdToSystemItem.
		foreach(Site site in sites)
		{
			RoomDeviceIdToRoomNameHT.Add(site.ID, site.Name);
			foreach(Building building in site.Buildings)
			{
				RoomDeviceIdToRoomNameHT.Add(building.ID, building.Name);
				foreach(Floor floor in building.Floors)
				{
					RoomDeviceIdToRoomNameHT.Add(floor.ID, floor.Name);
					foreach(Room room in floor.Rooms)	
					{
						RoomDeviceIdToRoomNameHT.Add(room.ID, room.Name);	
						DeviceIdToSystemItem.Add(room.ID, room);

                                    foreach (SystemItem item in room.Devices)
                                    {
                                        if (item.ID == -1)
                                            continue;
                                        // Each device maps to the name of the room that lists it,
                                        // and that name becomes the room part of the device's
                                        // event header.
                                        DeviceIdToRoomHT.Add(item.ID, room.Name);
                                    }
                                }
                            }
                        }
                    }
        }
        /// <summary>
        /// A placeholder item marks an empty project; otherwise each code item becomes one
        /// top-level entry.
        /// </summary>
        private void FillOutTreeView()
        {
            ArrayList arrCodeItems = C4System.Instance.CodeItemManager.GetAllCodeItems();

		if(arrCodeItems.Count == 0)
		{
			TreeViewItem tvi = new TreeViewItem();
			tvi.Header = "No Programming Found";
			TreeViewProgramming.Items.Add(tvi);
		}

		foreach(CodeItem ci in arrCodeItems)
		{
			HandleCodeItem(ci);
		}
        }
        /// <summary>
        /// Builds the top-level entry for one code item. Its header describes the triggering event
        /// from the source name, room and action text, and its children come from
        /// GetProgrammingStringFromCodeItemNode. The room stays empty for sources that are not
        /// devices listed in a room.
        /// </summary>
        private void HandleCodeItem(CodeItem ci)
        {
            int ev_device_id = ci.EventSource;
		int ev_event_id  = ci.EventID;

		string devicename = GetDeviceNameWithRoomFromDeviceId(ev_device_id);
		string roomname = "";
		string programmingAction = GetProgrammingActionFromDeviceIdAndEvent(ev_device_id,ev_event_id);
		programmingAction = C4System.Instance.ItemManager.ReplaceText(ev_device_id,programmingAction);
		if(DeviceIdToRoomHT.Contains(ev_device_id)) roomname = (string)DeviceIdToRoomHT[ev_device_id];
		ProgrammingItem pi;
		pi = new ProgrammingItem(devicename,roomname,programmingAction);

            TreeViewItem tvi = new TreeViewItem();
            // Each item subscribes to Expanded and Collapsed, so toggling it by hand reruns
            // highlighting.
            tvi.Collapsed +=new RoutedEventHandler(TreeViewItem_Collapsed);
            tvi.Expanded +=new RoutedEventHandler(TreeViewItem_Expanded);
            tvi.Header = pi.FormattedActionString;
            GetProgrammingStringFromCodeItemNode(ci, ref tvi);
            TreeViewProgramming.Items.Add(tvi);
        }
        /// <summary>
        /// Returns only the name, checking the tables in a fixed order: devices, variables, agents,
        /// location tree, then hard-coded IDs. An ID found in several tables takes the first match,
        /// so a device with ID 1 masks "Project Loaded". Unmatched IDs give "UNKNOWN DEVICE".
        /// </summary>
        private string GetDeviceNameWithRoomFromDeviceId(int deviceid)
        {
            string sRet = "";

		if(DeviceIdToNameHT.ContainsKey(deviceid))
		{
			sRet = (string)DeviceIdToNameHT[deviceid];
		}
		else if(DeviceIdToVariableNameHT.ContainsKey(deviceid))
		{
			sRet = (string)DeviceIdToVariableNameHT[deviceid];
		}
		else if(DeviceIdToAgentNameHT.ContainsKey(deviceid))
		{
			sRet = (string)DeviceIdToAgentNameHT[deviceid];
		}
		else if(RoomDeviceIdToRoomNameHT.ContainsKey(deviceid))
		{
			sRet = (string)RoomDeviceIdToRoomNameHT[deviceid];
		}
		else if(HardCodedProgrammingEventsToNameHT.ContainsKey(deviceid))
		{
			sRet = (string)HardCodedProgrammingEventsToNameHT[deviceid];
		}
		else
		{
			sRet = "UNKNOWN DEVICE";
		}
		return sRet;	
        }
        /// <summary>
        /// Turns an event source and an event ID into readable text. It tries, in turn, a variable,
        /// a device or room driver, an agent and the hard-coded table, and the first match returns.
        /// The fallbacks are the NO EVENT, UNKNOWN AGENT EVENT, UNKNOWN HARD CODED EVENT and
        /// UNKNOWN EVENT strings.
        /// </summary>
        private string GetProgrammingActionFromDeviceIdAndEvent(int deviceid, int eventid)
        {
            #region Get programming from variables
            Variable variable = C4System.Instance.VariableManager.GetVariable(deviceid, eventid);
            if (variable != null)
            {
                string varFullName = variable.ToString();
                // Text starting with "->" lacks its owner, so the owning item's or agent's name is
                // put in front. The Hashtable indexer gives null for a missing key, so neither
                // check throws.
                if (varFullName.StartsWith("->"))
                {
                    if (DeviceIdToSystemItem[deviceid] != null)
                    {
                        varFullName = DeviceIdToSystemItem[deviceid].ToString() + varFullName;

                    }
                    else if (DeviceIdToAgentNameHT[deviceid] != null)
                    {
                        varFullName = DeviceIdToAgentNameHT[deviceid].ToString() + varFullName;
                    }
                }
                return string.Format("When variable  {0}  changes", varFullName);
            }
            #endregion
            #region Get driver programming
            Device d = C4System.Instance.ItemManager.DeviceFromID(deviceid);
            Room r = C4System.Instance.ItemManager.RoomFromID(deviceid);
            // The live ItemManager decides whether the source is a device or a room, but the
            // object actually used comes from DeviceIdToSystemItem. If that table lacks the ID,
            // both locals stay null and the "Cant Get driver object" exception is thrown.
            if (d != null || r != null)//its a device or a room with devices
            {
                object driver = null;
                Device device = null;
                Room room = null;
                if (d != null)
                {
                    device = DeviceIdToSystemItem[deviceid] as Device;

                }
                else if (r != null)
                {
                    room = DeviceIdToSystemItem[deviceid] as Room;
                }
                else
                {
                    throw new Exception("Cant Get device or room from deviceid: " + deviceid);
                }

                if (device != null)
                {
                    driver = device.Driver;
                }
                else if (room != null)
                {
                    driver = room.Driver;
                }
                else
                {
                    throw new Exception("Cant Get driver object from deviceid: " + deviceid);
                }
                DriverBase db = driver as DriverBase;
                if (db != null)
                {
                    #region Logic to get programming from driver
                    // Event IDs are decoded differently for each driver type. An empty event list
                    // falls through to the NO EVENT text.
                    DriverEventList arrDeviceEvents = db.Events;
                    if (arrDeviceEvents.Count > 0)
                    {
                        #region KEYPAD
                        if (driver is keypad_proxy.Driver)
                        {
                            // Keypad IDs count from 5000: the hundreds digit gives the button, the
                            // ones digit the event index, and the tens digit marks tracking. For
                            // example, 5303 gives BTN_ID=3, tens digit 0 and index 3, so BTN_ID in
                            // the description becomes "BTN_ID=3".
                            uint BTN_ID = (uint)((eventid - 5000) / 100);
                            DriverEvent de = arrDeviceEvents[eventid % 100 % 10];
                            if (de == null)
                                return string.Format("DriverEventList[{0}] is invalid for driver {1}", eventid, deviceid);
                            if (de != null)
                            {
                                String descr;
                                // A tens digit of 1 or 2 marks the tracking events; 5321 has
                                // ((5321 - 5000) / 10) % 10 = 2 and reports BTN_ID=5, while 5312
                                // reports BTN_ID=6.
                                if (((((eventid - 5000) / 10) % 10) == 1) || ((((eventid - 5000) / 10) % 10) == 2))
                                {
                                    bool primary = ((((eventid - 5000) / 10) % 10) == 2);
                                    descr = de.RawDescription.Replace("BTN_ID", "BTN_ID=" + (primary ? "5" : "6") + " (when tracking BTN_ID=" + BTN_ID + ")");
                                }
                                else
                                {

                                    descr = de.RawDescription.Replace("BTN_ID", "BTN_ID=" + BTN_ID);
                                }
                                return descr;
                            }
                        }
                        #endregion
                        #region LIGHT
                        else if (driver is light_v2.Driver)
                        {
                            int button;
                            // Light IDs count from 5000 in groups of five per button, and an exact
                            // multiple of five belongs to the previous button. For example, 5007
                            // gives 7/5=1 with remainder 2, so button 1 "Bottom". 5010 gives
                            // 10/5=2 with remainder 0, so also button 1. Any other button number
                            // replaces BTN_NAME with an empty string.
                            button = (eventid - 5000) / 5;
                            button = (((eventid - 5000) % 5) == 0) ? button - 1 : button;

                            // The ones digit picks the event. A digit past the end of the list is
                            // pulled back by Count-1, and 0 picks the last entry. With 4 events,
                            // 5010 gives digit 0 and index 3, 5006 gives 6-3 = 3, and 5002 gives
                            // 2.
                            int de_index = ((eventid % 10) < (arrDeviceEvents.Count)) ? (eventid % 10) : (eventid % 10) - (arrDeviceEvents.Count - 1);
                            de_index = (de_index == 0) ? arrDeviceEvents.Count - 1 : de_index;
                            DriverEvent de = arrDeviceEvents[de_index];


                            if (de == null)
                                return string.Format("DriverEventList[{0}] is invalid for driver {1}", eventid, deviceid);
                            else
                            {
                                String buttonname = "";
                                switch (button)
                                {
                                    case 0:
                                        buttonname = "Top";
                                        break;
                                    case 1:
                                        buttonname = "Bottom";
                                        break;
                                    case 2:
                                        buttonname = "Toggle";
                                        break;
                                    default:
                                        break;
                                }
                                String descr = de.RawDescription.Replace("BTN_NAME", buttonname);
                                return descr;
                            }
                        }
                        #endregion
                        #region Generic
                        else
                        {
                            // Other drivers index their event list with the raw event ID. For a
                            // room source, the room name is spliced in after every "When ", so
                            // "When On" in room Den reads "When Den->On".
                            DriverEvent de = arrDeviceEvents[eventid];
                            if (de != null)
                            {
                                string atext = de.RawDescription;
                                if (r != null)
                                {
                                    atext = atext.Replace("When ", String.Format("When {0}->", r.Name));
                                }
                                return atext;
                            }
                        }
                        #endregion
                    }

                    #endregion
                }
                return string.Format("NO EVENT: {0} FOR DRIVER: {1}", eventid, deviceid);
            }
            #endregion
            #region Get agent programming
            else if (DeviceIdToAgentNameHT.ContainsKey(deviceid))
            {
                // The ID is passed as text and parsed back inside the agent method.
                string retval = GetProgrammingActionForAgentFromIdAndEvent(deviceid.ToString(), eventid);
                return retval;
            }
            #endregion
            #region Check for hard coded stuff
            else if (HardCodedProgrammingEventsToNameHT.ContainsKey(deviceid))
            {
                return GetHardCodedAction(deviceid, eventid);
            }
            #endregion
            return String.Format("UNKNOWN EVENT: {0}",eventid);
        }
        /// <summary>
        /// Parses the ID back to an int; a non-numeric string gives the UNKNOWN AGENT EVENT text.
        /// The variable agent reports by variable name, using the event ID as the variable key.
        /// From the caller above, every other ID that reaches here was added to DeviceIdToAgentHT
        /// together with its name, so the agent object is present.
        /// </summary>
        private string GetProgrammingActionForAgentFromIdAndEvent(string deviceid, int eventid)
        {
            int id = 0;
		if(Int32.TryParse(deviceid, out id))
		{
			if(id == VariableManager.VariableAgentID) // special case for variables
			{
				return string.Format("When the variable  {0}  changes",DeviceIdToVariableNameHT[eventid]); 
			}
			object object2id = DeviceIdToAgentHT[id];
			SystemAgent systemAgentObject = object2id as SystemAgent;
			AgentBase agent = systemAgentObject.Agent as AgentBase;
			DriverEventList headEvents = agent.GetEvents();
			if(headEvents.Count > 0)
			{
				DriverEvent rootEventNode = headEvents[eventid];
				if(rootEventNode != null)
				{
					string retval = rootEventNode.RawDescription;
					return retval;
				}
			}
		}
		return String.Format("UNKNOWN AGENT EVENT: {0}",eventid);
        }
        /// <summary>
        /// Only source 1 has texts: event 1 names the loaded project, and events 2 and 3 are media
        /// scanning starting and completing. Any other pair gives UNKNOWN HARD CODED EVENT.
        /// </summary>
        private string GetHardCodedAction(int deviceid, int eventid)
        {
            switch (deviceid)
            {
                case 1:
                    {
                        switch (eventid)
                        {
                            case 1:
                                {
                                    return String.Format("When the project \"{0}\" loads", ProjectName);
                                }
                            case 2:
                                {
                                    return String.Format("When media scanning starts", ProjectName);
                                }
                            case 3:
                                {
                                    return String.Format("When media scanning completes", ProjectName);
                                }
                            default:
                                break;
                        }
                        break;
                    }
                default:
                    break;
            }

            return "UNKNOWN HARD CODED EVENT";
        }
        /// <summary>
        /// Adds Ci's actions under Parent. Ci's description, with NAME replaced by the owning
        /// item's or agent's name (or UNKNOWN), becomes a node. Its direct children are built
        /// inline and their children by recursion. When Ci has no description, its node is dropped
        /// and its children attach straight to Parent, which removes one level. Ci's own text is
        /// used as stored, while child texts first pass through ItemManager.ReplaceText.
        /// </summary>
        private void GetProgrammingStringFromCodeItemNode(CodeItem Ci, ref TreeViewItem Parent)
        {
            string stritemtext = "";
		// A null description and an empty one both leave empty text, which triggers the flattening
		// below.
		if(Ci.Description != null && Ci.Description.Length > 0)
		{
			stritemtext = Ci.Description;
		}
		if (stritemtext.Contains("NAME"))
		{
			if( DeviceIdToSystemItem[Ci.DeviceID] == null)
			{
				if(DeviceIdToAgentNameHT[Ci.DeviceID] != null)
				{
					stritemtext = stritemtext.Replace("NAME", (string)DeviceIdToAgentNameHT[Ci.DeviceID]);
				}
				else
				{
					stritemtext = stritemtext.Replace("NAME", "UNKNOWN");
				}
			}
			else
			{
				stritemtext = stritemtext.Replace("NAME", DeviceIdToSystemItem[Ci.DeviceID].ToString());			
			}
		}
		TreeViewItem node = new TreeViewItem();
        node.Collapsed +=new RoutedEventHandler(TreeViewItem_Collapsed);
        node.Expanded +=new RoutedEventHandler(TreeViewItem_Expanded);
        node.Header = stritemtext;
		foreach(CodeItem ChildCi in Ci.CodeItems)
		{
			stritemtext = C4System.Instance.ItemManager.ReplaceText(ChildCi.DeviceID, ChildCi.Description);

			if (stritemtext.Contains("NAME"))
			{
				if( DeviceIdToSystemItem[ChildCi.DeviceID] == null)
				{
					if(DeviceIdToAgentNameHT[ChildCi.DeviceID] != null)
					{
						stritemtext = stritemtext.Replace("NAME", (string)DeviceIdToAgentNameHT[ChildCi.DeviceID]);
					}
					else
					{
						LibDetectiveSuite.Logger.Instance.LogError(String.Format("Unable to get name of item with id ({0})", ChildCi.DeviceID));
						stritemtext = stritemtext.Replace("NAME", "UNKNOWN");
					}
				}
				else
				{
					stritemtext = stritemtext.Replace("NAME", DeviceIdToSystemItem[ChildCi.DeviceID].ToString());			
				}
			}
			TreeViewItem childItem = new TreeViewItem();
            childItem.Collapsed +=new RoutedEventHandler(TreeViewItem_Collapsed);
            childItem.Expanded +=new RoutedEventHandler(TreeViewItem_Expanded);
            childItem.Header = stritemtext;
			// Grandchildren are built by recursion with childItem as the parent, so nesting depth
			// follows the code items.
			foreach(CodeItem childNode in ChildCi.CodeItems)
			{
				GetProgrammingStringFromCodeItemNode(childNode,ref childItem);
			}
			// An empty header means Ci had no description, so the child goes straight to Parent.
			if((string)node.Header == "")
			{
				Parent.Items.Add(childItem);
			}
			else
			{				
				node.Items.Add(childItem);
			}
		}

		// The node is added only after its children, and only if it has text.
		if((string)node.Header != "")
		{
			Parent.Items.Add(node);
		}

        }
        /// <summary>
        /// Prompts for a .txt path, and ShowDialog returns true only when the dialog is confirmed.
        /// Any write error is reported in a message box instead of being thrown.
        /// </summary>
        private void SaveFile()
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.DefaultExt = ".txt";
            dlg.Filter = "Text File (.txt)|*.txt";

            Nullable<bool> result = dlg.ShowDialog();

            if (result == true)
            {
                try
                {
                    SaveFile(dlg.FileName);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(String.Format("Error Saving File: \r\n{0}", ex.Message), "Error Saving File", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }
        /// <summary>
        /// Deletes any existing file first, then writes the tree as flattened by
        /// TreeViewHelpers.TreeViewToString.
        /// </summary>
        private void SaveFile(String PathToSave)
        {
            FileInfo fi = new FileInfo(PathToSave);


            if (fi.Exists)
            {
                fi.Delete();
            }


            String textToSave = "";

            textToSave = TreeViewHelpers.TreeViewToString(TreeViewProgramming);

            System.IO.File.WriteAllText(PathToSave, textToSave);

        }

        /// <summary>
        /// ButtonExpand_Click reads this text back, so "+" and "-" are the button's state as well
        /// as its label.
        /// </summary>
        private void SetExpandButtonStatus(bool SetToPlus)
        {
            if (SetToPlus)
            {
                ButtonExpand.Content = "+";
                ButtonExpand.ToolTip = "Expand All";
            }
            else
            {
                ButtonExpand.Content = "-";
                ButtonExpand.ToolTip = "Contract All";
            }
        }
        /// <summary>
        /// Checks the live keyboard state rather than e.Key, so a shortcut fires whenever Ctrl is
        /// held together with C or S. Ctrl+C copies the selected item's header and, if the item has
        /// children, its first child on an indented second line.
        /// </summary>
        private void ProgrammingPage_KeyDown(object sender, KeyEventArgs e)
        {
            #region COPY (ctrl + c)
            if (Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                if (Keyboard.IsKeyDown(Key.C) && TreeViewProgramming.SelectedItem is TreeViewItem)
                {
                    String Selectedtext = "";
                    Selectedtext += (TreeViewProgramming.SelectedItem as TreeViewItem).Header;
                    if ((TreeViewProgramming.SelectedItem as TreeViewItem).Items.Count > 0)
                        Selectedtext += "\r\n     " + (TreeViewProgramming.SelectedItem as TreeViewItem).Items[0];
                    Clipboard.SetText(Selectedtext);
                }
            }
            #endregion
            #region SAVE (ctrl + s)
            if (Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                if (Keyboard.IsKeyDown(Key.S))
                {
                    SaveFileDelegate sxf = new SaveFileDelegate(SaveFile);
                    // Queued on the Dispatcher so the modal save dialog opens after this key
                    // handler returns.
                    this.Dispatcher.BeginInvoke(sxf);
                }
            }
            #endregion
        }
        private delegate void SaveFileDelegate();
        #region TreeView Events
        /// <summary>
        /// Expanded bubbles up through the parent items, each of which is also subscribed. Marking
        /// it handled stops the ancestors from repeating the search. The handler is skipped during
        /// bulk operations.
        /// </summary>
        private void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
        {
            if (ignoreTreeEvents)
                return;
            TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewProgramming, TextBoxSearch.Text, false, this);
            SetExpandButtonStatus(false);
            e.Handled = true;
        }
        /// <summary>
        /// Drops highlights from the collapsed item and reruns the search highlighting. When no
        /// top-level item is still expanded, the button goes back to "+". The event is marked
        /// handled for the same bubbling reason as in TreeViewItem_Expanded.
        /// </summary>
        private void TreeViewItem_Collapsed(object sender, RoutedEventArgs e)
        {
            if (ignoreTreeEvents)
                return;
            TreeViewItem tvi = sender as TreeViewItem;
            if (!tvi.IsExpanded && al != null)
            {
                TextSearchAdornmentHelper.RemoveHighlightAdornmentsFromTreeViewItem(al, tvi);
                TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewProgramming, TextBoxSearch.Text, false, this);
            }
            Boolean AllCollapsed = true;
            foreach (TreeViewItem child in TreeViewProgramming.Items)
            {
                if (child.IsExpanded)
                {
                    AllCollapsed = false;
                    break;
                }
            }
            if (AllCollapsed)
            {
                SetExpandButtonStatus(true);
            }
            e.Handled = true;
        }
        #endregion
        #endregion



        public event EventHandler UpdateStatus;

    }
}
