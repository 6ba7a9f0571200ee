/*
 * Models the scenes of a video wall driver and passes them between the driver and the designer's
 * controls. UpdateSceneList sends a GET_SCENE_LIST command through the base class and parses the
 * XML reply into Scene objects, each holding media ids and SceneItem entries, and it drops the
 * current scene. A navigation control calls FireSelectionChanged, which makes the chosen scene
 * current and notifies subscribers. Edits go through the current scene's members, and SaveCurScene
 * sends the scene back in an EDIT_SCENE command. Scene and SceneItem write the same element names
 * they read, so GetAsXml output can be parsed again by their XmlNode constructors.
 */
namespace selnevex_videowall
{
    using System;
    using Quasario.Common;
    using Quasario.Common.Driver;
    using System.Windows.Forms;
    using Quasario.Designer.Interfaces;
    using System.Collections;
    using System.Xml;
    
    /// <summary>
    /// Handlers receive the newly selected object, which is null when nothing is selected.
    /// </summary>
    public delegate void NavSelectionChangedHandler(object item);
    /// <summary>
    /// Raised by FireListItemsChanged once the navigation list has been rebuilt.
    /// </summary>
    public delegate void NavlistItemsChanged();

    public class Agent : AgentBase
    {
        /// <summary>
        /// Backing field for SelectedItemChanged; it is null while no handler is attached.
        /// </summary>
        private NavSelectionChangedHandler selectionChanged;
        internal event NavSelectionChangedHandler SelectedItemChanged
        {
            // Adds the handler without a lock. It builds a combined delegate from a snapshot and
            // swaps it in only if the field still holds that snapshot. If another thread changed
            // the field in between, it retries, so no concurrent add or remove is lost.
            add
            {
                NavSelectionChangedHandler expected;
                NavSelectionChangedHandler current = this.selectionChanged;
                do
                {
                    expected = current;
                    NavSelectionChangedHandler updated = (NavSelectionChangedHandler) Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<NavSelectionChangedHandler>(ref this.selectionChanged, updated, expected);
                }
                while (current != expected);
            }
            // Uses the same compare-and-swap loop as add, but removes the handler; removing a
            // handler that was never added leaves the field unchanged.
            remove
            {
                NavSelectionChangedHandler expected;
                NavSelectionChangedHandler current = this.selectionChanged;
                do
                {
                    expected = current;
                    NavSelectionChangedHandler updated = (NavSelectionChangedHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<NavSelectionChangedHandler>(ref this.selectionChanged, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Backing field for ItemsChanged, updated with the same retry loop as selectionChanged.
        /// </summary>
        private NavlistItemsChanged itemsChanged;
        internal event NavlistItemsChanged ItemsChanged
        {
            add
            {
                NavlistItemsChanged expected;
                NavlistItemsChanged current = this.itemsChanged;
                do
                {
                    expected = current;
                    NavlistItemsChanged updated = (NavlistItemsChanged) Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<NavlistItemsChanged>(ref this.itemsChanged, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                NavlistItemsChanged expected;
                NavlistItemsChanged current = this.itemsChanged;
                do
                {
                    expected = current;
                    NavlistItemsChanged updated = (NavlistItemsChanged)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<NavlistItemsChanged>(ref this.itemsChanged, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// One entry of a scene: a room id with the source id and media id to start.
        /// </summary>
        public class SceneItem
        {
            int m_RoomID;
            int m_StartSourceID;
            int m_StartMediaID;
    
            public SceneItem(int roomID, int startSourceID, int startMediaID)
            {
                m_RoomID = roomID;
                m_StartSourceID = startSourceID;
                m_StartMediaID = startMediaID;
            }
    
            /// <summary>
            /// Reads the room_id, start_source_id and start_media_id children. A missing child
            /// leaves that field at 0, and text that is not an integer makes Convert.ToInt32 throw.
            /// </summary>
            public SceneItem(XmlNode n)
            {
                XmlNode roomID = n.SelectSingleNode("room_id");
                if (roomID != null)
                    m_RoomID = Convert.ToInt32(roomID.InnerText);
    
                XmlNode startSourceID = n.SelectSingleNode("start_source_id");
                if (startSourceID != null)
                    m_StartSourceID = Convert.ToInt32(startSourceID.InnerText);
    
                XmlNode startMediaID = n.SelectSingleNode("start_media_id");
                if (startMediaID != null)
                    m_StartMediaID = Convert.ToInt32(startMediaID.InnerText);
            }
    
            /// <summary>
            /// Builds the item element that the XmlNode constructor reads back; all three values
            /// are integers, so nothing needs escaping.
            /// </summary>
            public string GetAsXml()
            {
                string xml = "";
                xml += "<item>";
                xml += "<room_id>"; xml += Convert.ToString(m_RoomID); xml += "</room_id>";
                xml += "<start_source_id>"; xml += Convert.ToString(m_StartSourceID); xml += "</start_source_id>";
                xml += "<start_media_id>"; xml += Convert.ToString(m_StartMediaID); xml += "</start_media_id>";
                xml += "</item>";
    
                return xml;
            }
    
            public int RoomID { get { return m_RoomID; } set { m_RoomID = value; } }
            public int StartSourceID { get { return m_StartSourceID; } set { m_StartSourceID = value; } }
            public int StartMediaID { get { return m_StartMediaID; } set { m_StartMediaID = value; } }
        }
    
        /// <summary>
        /// A named scene with an id, a replay pulse count, a list of media ids and a list of
        /// SceneItem entries. Both lists are untyped ArrayLists exposed directly by Channels and
        /// Items, and GetAsXml casts their elements to int and SceneItem, so callers must add only
        /// those types.
        /// </summary>
        public class Scene
        {
            string m_Name;
            uint m_SceneID;
            uint m_ReplayPulseCount;
            ArrayList m_ChannelList = new ArrayList();
            ArrayList m_ItemList = new ArrayList();
    
            public Scene(string name, uint id, uint replayPulseCount)
            {
                m_Name = name;
                m_SceneID = id;
                m_ReplayPulseCount = replayPulseCount;
            }
    
            /// <summary>
            /// Reads sceneid, name and replay_pulse, then every media_id under channels and every
            /// item under items, in document order. Missing elements leave the defaults: 0, a null
            /// name and empty lists.
            /// </summary>
            public Scene(XmlNode n)
            {
                XmlNode sceneID = n.SelectSingleNode("sceneid");
                if (sceneID != null) {
                    m_SceneID = Convert.ToUInt32(sceneID.InnerText);
                }
    
                XmlNode name = n.SelectSingleNode("name");
                if (name != null) {
                    m_Name = name.InnerText;
                }
    
                XmlNode replayPulse = n.SelectSingleNode("replay_pulse");
                if (replayPulse != null) {
                    m_ReplayPulseCount = Convert.ToUInt32(replayPulse.InnerText);
                }
    
                XmlNode channels = n.SelectSingleNode("channels");
                if (channels != null) {
                    foreach (XmlNode channel in channels.SelectNodes("media_id")) {
                        m_ChannelList.Add(Convert.ToInt32(channel.InnerText));
                    }
                }
    
                XmlNode items = n.SelectSingleNode("items");
                if (items != null) {
                    foreach (XmlNode item in items.SelectNodes("item")) {
                        m_ItemList.Add(new SceneItem(item));
                    }
                }
            }

            /// <summary>
            /// The navigation ListBox displays scenes through this, so each list row shows the
            /// scene name.
            /// </summary>
            public override string ToString()
            {
                return this.Name;
            }
    
            /// <summary>
            /// Produces the scene element that the XmlNode constructor expects. Only the name is
            /// free text, so only the name goes through SecurityElement.Escape, which keeps
            /// characters such as &lt; or &amp; from breaking the markup.
            /// </summary>
            public string GetAsXml()
            {
                string xml = "";
                xml += "<scene>";
                xml += "<sceneid>"; xml += Convert.ToString(m_SceneID); xml += "</sceneid>";
                xml += "<name>"; xml += System.Security.SecurityElement.Escape(m_Name); xml += "</name>";
                xml += "<replay_pulse>"; xml += Convert.ToString(m_ReplayPulseCount); xml += "</replay_pulse>";
                xml += "<channels>";
                foreach (int ch in m_ChannelList) {
                    xml += "<media_id>"; xml += Convert.ToString(ch); xml += "</media_id>";
                }
                xml += "</channels>";
                xml += "<items>";
                foreach (SceneItem item in m_ItemList) {
                    xml += item.GetAsXml();
                }
                xml += "</items>";
                xml += "</scene>";
    
                return xml;
            }
    
            /// <summary>
            /// Sets the item at a zero-based index and pads with SceneItem(0, 0, 0) entries when
            /// the index lies past the end. Example: with 1 item and index 3, delta is 2, two
            /// blanks bring the count to 3, and since 3 &lt; 4 the new item is appended at index 3.
            /// With 2 items and index 0, delta is negative, nothing is padded and index 0 is
            /// replaced.
            /// </summary>
            public void SetItem(int index, int locID, int vidSrcID, int startChanID)
            {
                int delta = index - m_ItemList.Count;
                for (int i = 0; i < delta; ++i) {
                    m_ItemList.Add(new SceneItem(0, 0, 0));
                }
    
                // After padding, Count is at least index, so this branch appends exactly at index.
                // A negative index skips this branch and reaches the ArrayList indexer, which
                // throws.
                if (m_ItemList.Count < index + 1) {
                    m_ItemList.Add(new SceneItem(locID, vidSrcID, startChanID));
                } else {
                    m_ItemList[index] = new SceneItem(locID, vidSrcID, startChanID);
                }
            }
    
            public void ClearChannels()
            {
                m_ChannelList.Clear();
            }
    
            public void AddChannel(int chanID)
            {
                m_ChannelList.Add(chanID);
            }
    
            public uint SceneID { get { return m_SceneID; } set { m_SceneID = value; } }
            public string Name { get { return m_Name; } set { m_Name = value; } }
            public uint ReplayPulseCount { get { return m_ReplayPulseCount; } set { m_ReplayPulseCount = value; } }
    
            /// <summary>
            /// Returns the live list, so changes made through it alter what GetAsXml writes.
            /// </summary>
            public ArrayList Channels { get { return m_ChannelList; } }
    
            public ArrayList Items { get { return m_ItemList; } }
        }

        public Agent () : base ("110", "Video Wall", "selnevex_videowall")
        {
        }

        /// <summary>
        /// Reports no driver events: the list is created empty and returned.
        /// </summary>
        public override Quasario.Common.Driver.Collections.DriverEventList GetEvents()
        {
            Quasario.Common.Driver.Collections.DriverEventList eventList = new Quasario.Common.Driver.Collections.DriverEventList();
            return eventList;
        }

        /// <summary>
        /// The scene selected in the navigation list; it is set by FireSelectionChanged and reset
        /// to null by UpdateSceneList.
        /// </summary>
        Scene m_CurScene = null;
        public Scene CurScene
        {
            get
            {
                return m_CurScene;
            }
        }

        /// <summary>
        /// Empties the current scene in memory: its id and name stay, the replay pulse count goes
        /// back to 1, and the channels and items are cleared. The driver sees nothing until
        /// SaveCurScene runs, and with no current scene this does nothing.
        /// </summary>
        public void ClearCurScene()
        {
            if (m_CurScene != null) {
                m_CurScene.ReplayPulseCount = 1;
                m_CurScene.ClearChannels();
                m_CurScene.Items.Clear();
            }
        }

        /// <summary>
        /// Sends the current scene as XML in an EDIT_SCENE command keyed by its id. A current scene
        /// must be selected first; if CurScene is null, this throws NullReferenceException.
        /// </summary>
        public void SaveCurScene()
        {
            DriverCommand cmd = new DriverCommand(0, "EDIT_SCENE", "");
            cmd.AddStaticParameter("SCENE_ID", "STRING", Convert.ToString(this.CurScene.SceneID));
            cmd.AddStaticParameter("SCENE_DATA", "XML", this.CurScene.GetAsXml());
            base.DataToDriverEx(cmd.Data);
        }

        ArrayList m_Scenes = new ArrayList();
        public ArrayList Scenes
        {
            get
            {
                return m_Scenes;
            }
        }

        /// <summary>
        /// Rebuilds Scenes from the driver. The current scene is dropped first because the old
        /// Scene objects are discarded, so a selection must be fired again to get a current scene.
        /// A null or empty reply leaves the list empty, and a reply that is not well-formed XML
        /// makes LoadXml throw.
        /// </summary>
        public void UpdateSceneList()
        {
            m_CurScene = null;
            m_Scenes.Clear();
            DriverCommand cmd = new DriverCommand(0, "GET_SCENE_LIST", "");
            string listData = base.DataToDriverEx(cmd.Data);
            if (!string.IsNullOrEmpty(listData))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(listData);
                // Matches scene elements whose parent is a scenes element at any depth, in
                // document order.
                XmlNodeList sceneNodes = xmlDoc.SelectNodes("//scenes/scene");

                foreach (XmlNode sceneNode in sceneNodes)
                {
                    m_Scenes.Add(new Scene(sceneNode));
                }
            }
        }

        /// <summary>
        /// Stores the selection before notifying, so handlers already see the new CurScene. An
        /// object that is not a Scene leaves CurScene null but is still passed to the handlers.
        /// </summary>
        internal void FireSelectionChanged(object item)
        {
            if (item != null) {
                m_CurScene = item as Scene;
            } else {
                m_CurScene = null;
            }

            if (selectionChanged != null)
                selectionChanged(item);
        }

        internal void FireListItemsChanged()
        {
            if (itemsChanged != null)
                itemsChanged();
        }

        public override void OnDataFromDriver(string xml)
        {
        }

        /// <summary>
        /// Returns true for the navigation, view, commands and events types, the same four that
        /// CreateControl builds; any other type yields false.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            bool hasControl = false;
            switch (controlType)
            {
                case DriverControlType.AgentNavigation:
                    hasControl = true;
                    break;
                case DriverControlType.AgentView:
                    hasControl = true;
                    break;
                case DriverControlType.Commands:
                    hasControl = true;
                    break;
                case DriverControlType.Events:
                    hasControl = true;
                    break;
                default:
                    hasControl = false;
                    break;
            }
            return hasControl;
        }

        /// <summary>
        /// Each control receives this agent, through which it shares the scene list, the current
        /// scene and both events; any other type returns null.
        /// </summary>
        public override Control CreateControl(DriverControlType controlType)
        {
            Control control = null;
            switch (controlType)
            {
                case DriverControlType.AgentNavigation:
                    control = new NavigationControl(this);
                    break;
                case DriverControlType.AgentView:
                    control = new ViewControl(this);
                    break;
                case DriverControlType.Commands:
                    control = new CommandsControl(this);
                    break;
                case DriverControlType.Events:
                    control = new EventsControl(this);
                    break;
                default:
                    control = null;
                    break;
            }
            return control;
        }

        /// <summary>
        /// The small and large images return the same relative path.
        /// </summary>
        public override string SmallImage
        {
            get { return "devices_sm\\c4.gif"; }
        }

        public override string LargeImage
        {
            get { return "devices_sm\\c4.gif"; }
        }
    }
}
