/*
 * Serves as the room's driver for the designer. It exposes the room's device categories, media,
 * volume, visibility and selection bindings to the designer's controls, and turns each request
 * into a DriverCommand. Queries go out through DataToDriverEx, and their XML replies are parsed
 * into devices, named ids, media info or flags. Setters go out through DataToDriver and read
 * nothing back. The constructor builds the category groups, registers the room's event catalogue
 * and hooks DataFromDevice, so XML pushed from the device can raise OnPropertyChange or show an
 * alert. Shared state is small: the resolved room is cached on first successful lookup, and
 * snapshot replies pile up in a list for the driver's lifetime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

#pragma warning disable 1591

namespace roomdevice
{
    // driver class
    public class Driver : DriverBase
    {
        //device lists for the various categories
        DeviceGroupList m_RadioDeviceList;
        /// <summary>
        /// Each group below pairs a menu label with the SET_*_ORDER command name passed in the
        /// constructor. The same labels are the case strings that SetOrderedDeviceList switches on,
        /// so a renamed label must be renamed in both places.
        /// </summary>
        DeviceGroupList m_MusicDeviceList;
        DeviceGroupList m_TVDeviceList;
        DeviceGroupList m_VideoDeviceList;
        DeviceGroupList m_LightsDeviceList;
        DeviceGroupList m_LightingScenesList;
        DeviceGroupList m_IPCameraDeviceList;
        DeviceGroupList m_ThermostatDeviceList;
        DeviceGroupList m_PoolDeviceList;
        DeviceGroupList m_WatchDeviceList;
        DeviceGroupList m_ListenDeviceList;
        DeviceGroupList m_BlindDeviceList;
        DeviceGroupList m_ContactRelayDeviceList;
        DeviceGroupList m_ComfortDeviceList;
        DeviceGroupList m_SecurityDeviceList;
        DeviceGroupList m_MediaWallDeviceList;


        // This is a list of device categories shown in the menus.
        // It's sorted alphabetically so it can be put in the menus.
        ArrayList m_allMenusList;

        /// <summary>
        /// Holds every reply returned by MWCreateSnapshot, in creation order. Nothing in this class
        /// removes entries, so the list only grows.
        /// </summary>
        ArrayList MW_PresetBlobs;
        /// <summary>
        /// Room cache filled lazily by GetMyRoom. It stays null until a room whose ID equals this
        /// driver's DeviceID is found.
        /// </summary>
        Room m_room;
        /// <summary>
        /// Raised from Driver_DataFromDevice when pushed XML carries an announcement_disabled
        /// element. It is raised only when a subscriber exists.
        /// </summary>
        public event EventHandlerPropertiesDelegate OnPropertyChange;

        /// <summary>
        /// constructor
        /// </summary>
        public Driver()
            : base("100000", "roomdevice", "roomdevice")
        {

            // The handler is attached here and detached again in the finalizer, so pushed device
            // data reaches Driver_DataFromDevice for the life of the instance.
            base.DataFromDevice += new DataFromDeviceEventHandler(Driver_DataFromDevice);
            // The second argument is the label shown in menus and used for name sorting. The third
            // is the order command that group sends.
            m_RadioDeviceList = new DeviceGroupList(this, "Stations", "SET_RADIO_DEVICE_ORDER");
            m_MusicDeviceList = new DeviceGroupList(this, "Music", "SET_MUSIC_DEVICE_ORDER");
            m_TVDeviceList = new DeviceGroupList(this, "Channels", "SET_TV_DEVICE_ORDER");
            m_VideoDeviceList = new DeviceGroupList(this, "Movies", "SET_MOVIE_DEVICE_ORDER");
            m_LightsDeviceList = new DeviceGroupList(this, "Lights", "SET_LIGHT_DEVICE_ORDER");
            m_LightingScenesList = new DeviceGroupList(this, "Lighting Scenes", "SET_LIGHT_SCENE_ORDER");
            m_IPCameraDeviceList = new DeviceGroupList(this, "Cameras", "SET_CAMERA_DEVICE_ORDER");
            m_ThermostatDeviceList = new DeviceGroupList(this, "Thermostats", "SET_THERMOSTAT_DEVICE_ORDER");
            m_PoolDeviceList = new DeviceGroupList(this, "Pools", "SET_POOL_DEVICE_ORDER");
            m_WatchDeviceList = new DeviceGroupList(this, "Watch", "SET_WATCH_DEVICE_ORDER");
            m_ListenDeviceList = new DeviceGroupList(this, "Listen", "SET_LISTEN_DEVICE_ORDER");
            m_BlindDeviceList = new DeviceGroupList(this, "Shades", "SET_BLIND_DEVICE_ORDER");
            m_ContactRelayDeviceList = new DeviceGroupList(this, "Locks & Sensors", "SET_CONTACTRELAY_DEVICE_ORDER");
            m_ComfortDeviceList = new DeviceGroupList(this, "Comfort", "SET_COMFORT_DEVICE_ORDER");
            m_SecurityDeviceList = new DeviceGroupList(this, "Security", "SET_SECURITY_DEVICE_ORDER");
            m_MediaWallDeviceList = new DeviceGroupList(this, "MultiDisplay Manager", "SET_MEDIAWALL_DEVICE_ORDER");
            // The same name comparer is used here and in GetAllFilterList, so menu lists and
            // filter lists sort by one rule.
            var compareName = new CompareDeviceGroupListByName();

            // Only six groups go into the menu list. The remaining groups are offered through
            // GetAllFilterList instead, and Thermostats is in neither list. The list is built once
            // and shared by DeviceMenuLists.
            m_allMenusList = new ArrayList();
            m_allMenusList.Add(m_WatchDeviceList);
            m_allMenusList.Add(m_ListenDeviceList);
            m_allMenusList.Add(m_ComfortDeviceList);
            m_allMenusList.Add(m_SecurityDeviceList);
            m_allMenusList.Add(m_LightsDeviceList);
            m_allMenusList.Add(m_BlindDeviceList);
            m_allMenusList.Sort(compareName);

            // Starts empty for each driver instance. It is filled by MWCreateSnapshot.
            MW_PresetBlobs = new ArrayList();

            // Fixed events take ids 1 to 3. Command events and custom IR events get their ids from
            // the translation below and from an offset of 2200.
            m_events.Add(new DriverEvent(1, "When the room turns off"));
            m_events.Add(new DriverEvent(2,
                                         "When the audio selection changes"));
            m_events.Add(new DriverEvent(3,
                                         "When the video selection changes"));

            // Dynamically create events based on simple string commands
            foreach (string cmd in m_Commands)
            {
                // Each command name is translated under four button kinds. A kind only yields an
                // event when its eventId is positive.
                var p1 = new TranslatedUserToRoomCommand(CommandButtonId.Commands, cmd);
                var p2 = new TranslatedUserToRoomCommand(CommandButtonId.Pulse, cmd);
                var p3 = new TranslatedUserToRoomCommand(CommandButtonId.Start, cmd);
                var p4 = new TranslatedUserToRoomCommand(CommandButtonId.Stop, cmd);

                // each command can appear on 'commands'
                if (p1.eventId > 0)
                {
                    // The plain command event is registered first. The pulse, start and stop
                    // variants below are each compared only against this id, so a variant that
                    // maps to the same id as the plain command is not registered twice.
                    string description = String.Format("When command '{0}' is received", cmd);
                    m_events.Add(new DriverEvent((int)(p1.eventId), String.Format("rommEventCommand{0}", p1.eventId),
                                                 description));
                }

                // or can be pulsable, or have start|stop
                if (p2.eventId > 0 && p2.eventId != p1.eventId)
                {
                    // Registered only when the pulse translation gives its own positive id. A
                    // pulse id equal to the plain command's id is skipped.
                    string description = String.Format("When command 'Pulse {0}' received", cmd);
                    m_events.Add(new DriverEvent((int)(p2.eventId), String.Format("rommEventCommand{0}", p2.eventId),
                                                 description));
                }
                // Start gets a separate event only when its id is positive and differs from the
                // plain command's id.
                if (p3.eventId > 0 && p3.eventId != p1.eventId)
                {
                    string description = String.Format("When command 'Start {0}' is received", cmd);
                    m_events.Add(new DriverEvent((int)(p3.eventId), String.Format("rommEventCommand{0}", p3.eventId),
                                                 description));
                }
                // Stop follows the same rule as Start: it must have a positive id that differs
                // from the plain command's id.
                if (p4.eventId > 0 && p4.eventId != p1.eventId)
                {
                    string description = String.Format("When command 'Stop {0}' is received", cmd);
                    m_events.Add(new DriverEvent((int)(p4.eventId), String.Format("rommEventCommand{0}", p4.eventId),
                                                 description));
                }
            }

            // A bunch of Event Names for custom ir codes
            for (int i = 0; i <= 4000; i++)
            {
                // The loop runs 4001 times for codes 0 through 4000, giving event ids 2200 through
                // 6200. For example, code 15 becomes event 2215, named roomEventIrCode15.
                string description = String.Format("When custom ir code '{0}' is received", i);
                m_events.Add(new DriverEvent(i + 2200, String.Format("roomEventIrCode{0}", i), description));
            }

        }

        /// <summary>
        /// Builds a fresh, name-sorted list on every call, so the filter set follows the current
        /// agent state. The media wall group is included only while the agent check succeeds.
        /// </summary>
        ArrayList GetAllFilterList()
        {
            var compareName = new CompareDeviceGroupListByName();

            var allMenusList = new ArrayList();
            allMenusList.Add(m_RadioDeviceList);
            allMenusList.Add(m_MusicDeviceList);
            allMenusList.Add(m_TVDeviceList);
            allMenusList.Add(m_VideoDeviceList);
            allMenusList.Add(m_LightingScenesList);
            allMenusList.Add(m_IPCameraDeviceList);
            // The media wall group joins the list only when a loaded agent is named exactly
            // "MultiDisplay Manager". Otherwise the filter list has eight groups instead of nine.
            if (IsMediaWallAgentPresent())
            {
                allMenusList.Add(m_MediaWallDeviceList);
            }
            allMenusList.Add(m_PoolDeviceList);
            allMenusList.Add(m_ContactRelayDeviceList);
            // Sorting happens after the optional add, so the media wall group lands in its
            // alphabetical place rather than at the end.
            allMenusList.Sort(compareName);
            return allMenusList;
        }

        /// <summary>
        /// Looks up a loaded agent by exact, case-sensitive name. Any exception thrown while
        /// reaching or searching the agent list is swallowed and reported as false.
        /// </summary>
        static bool IsMediaWallAgentPresent()
        {
            try
            {
                var mw = C4System.Instance.ItemManager.LoadedAgents.Find(a => a.Name.Equals("MultiDisplay Manager"));
                if (mw != null)
                    return true;
            }
            catch
            {
                //hide the exception
            }

            return false;
        }

        /// <summary>
        /// Detaches the DataFromDevice handler that the constructor attached. This runs only when
        /// the instance is finalized.
        /// </summary>
        ~Driver()
        {
            base.DataFromDevice -= new DataFromDeviceEventHandler(Driver_DataFromDevice);
        }
        /// <summary>
        /// Receives XML pushed from the device. Two independent checks run on the same document:
        /// one for the announcement flag and one for a binding-denied notice. Both can fire for a
        /// single message.
        /// </summary>
        public void Driver_DataFromDevice(string data)
        {
            var doc = new XmlDocument();
            // LoadXml throws on text that is not well-formed XML, so no handler logic runs for
            // such data.
            doc.LoadXml(data);
            var node = doc.SelectSingleNode("//announcement_disabled");
            if (node != null && OnPropertyChange != null)
            {
                // Only the exact text "1" means disabled. Any other content, including an empty
                // element, is reported as enabled.
                if (node.InnerText == "1")
                {
                    OnPropertyChange(WhichPropetyItemChanged.ANNOUNCEMENT_DISABLED);
                }
                else
                {
                    OnPropertyChange(WhichPropetyItemChanged.ANNOUNCEMENT_ENABLED);
                }
            }

            //Display an alert on attempting to bind a device already associated with a room video endpoint
            var vNode = doc.SelectSingleNode("//dyamic_binding_denied");
            // Only the element's presence matters; its content is not read.
            if (vNode != null)
            {
                Quasario.Client.AutoClosingMessageBox.Show("Device already bound to room video endpoint.", "Device already bound", 5000, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Answers true for exactly five control types: collapsible, button, list, label and
        /// textbox. Every other type returns false.
        /// </summary>
        public override bool HasControl(DriverControlType type)
        {
            var ret = false;

            switch (type)
            {
                // we allow the designer to add these controls
                case DriverControlType.COLLAPSIBLE:
                case DriverControlType.BUTTON:
                case DriverControlType.LIST:
                case DriverControlType.LABEL:
                case DriverControlType.TEXTBOX:
                    ret = true;
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Each property access builds a new control instance, so callers get a separate control
        /// every time they read it.
        /// </summary>
        public override Control EventsControl => new EventsControl();

        public override Control CommandsControl => new CommandsControl(this);

        public override Control PropertiesControl => new PropertiesControl(this);

        /// <summary>
        /// Conditionals and loops share one control class. The CodeItemType argument decides which
        /// mode it runs in.
        /// </summary>
        public override Control ConditionalsControl => new ConditionalsControl(this, CodeItemType.CONDITIONAL);

        public override Control LoopsControl => new ConditionalsControl(this, CodeItemType.LOOP);

        /// <summary>
        /// Rebuilds and re-sorts on every access through GetAllFilterList, so a caller that stores
        /// the result will not see later agent changes.
        /// </summary>
        public ArrayList DeviceFiltersLists => GetAllFilterList();

        /// <summary>
        /// Returns the shared list built in the constructor, not a copy. Changes made by a caller
        /// affect every other user of this property.
        /// </summary>
        public ArrayList DeviceMenuLists => m_allMenusList;

        /// <summary>
        /// Each binding property reads and writes one binding slot of this room through the
        /// BindingManager, keyed by DeviceID and a slot number from 1 to 6. Setters also pass a
        /// type string with the device.
        /// </summary>
        public Device VideoSelectionDevice
        {
            get { return C4System.Instance.BindingManager.GetRoomDeviceBindingByID(DeviceID, 1); }
            set { C4System.Instance.BindingManager.SetRoomDeviceBinding(DeviceID, 1, value, "VIDEO_SELECTION"); }
        }

        public Device AudioSelectionDevice
        {
            get { return C4System.Instance.BindingManager.GetRoomDeviceBindingByID(DeviceID, 2); }
            set { C4System.Instance.BindingManager.SetRoomDeviceBinding(DeviceID, 2, value, "AUDIO_SELECTION"); }
        }

        public Device VideoAudioSelectionDevice
        {
            get { return C4System.Instance.BindingManager.GetRoomDeviceBindingByID(DeviceID, 3); }
            set { C4System.Instance.BindingManager.SetRoomDeviceBinding(DeviceID, 3, value, "AUDIO_SELECTION"); }
        }

        public Device VideoAudioVolumeDevice
        {
            get { return C4System.Instance.BindingManager.GetRoomDeviceBindingByID(DeviceID, 4); }
            set { C4System.Instance.BindingManager.SetRoomDeviceBinding(DeviceID, 4, value, "AUDIO_VOLUME"); }
        }

        public Device AudioVolumeDevice
        {
            get { return C4System.Instance.BindingManager.GetRoomDeviceBindingByID(DeviceID, 5); }
            set { C4System.Instance.BindingManager.SetRoomDeviceBinding(DeviceID, 5, value, "AUDIO_VOLUME"); }
        }

        public Device OnScreenSelectionDevice
        {
            get { return C4System.Instance.BindingManager.GetRoomDeviceBindingByID(DeviceID, 6); }
            set { C4System.Instance.BindingManager.SetRoomDeviceBinding(DeviceID, 6, value, "ONSCREEN_SELECTION"); }
        }

        /// <summary>
        /// Unwraps the command to its Data string and goes through the string overload, so both
        /// overloads parse replies the same way.
        /// </summary>
        ArrayList GetDevicesHelper(DriverCommand cmd)
        {
            return GetDevicesHelper(cmd.Data);
        }

        /// <summary>
        /// Scans every room under the system root and picks the one whose ID equals this driver's
        /// DeviceID. The loop does not stop at the first match, so the last match wins. A failed
        /// search leaves the cache null, and the scan repeats on the next call.
        /// </summary>
        Room GetMyRoom()
        {
            if (m_room == null)
            {
                var rooms = new List<Room>(C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot));
                foreach(var r in rooms)
                {
                    if( r.ID == DeviceID)
                    {
                        m_room = r;
                    }
                }
            }
            return m_room;
        }

        /// <summary>
        /// Unlike GetMyRoom, nothing is cached. Each call rescans all rooms and returns null when
        /// no room has the given id.
        /// </summary>
        public Room GetTargetRoom(int roomId)
        {
            var rooms = new List<Room>(C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot));
            foreach (var r in rooms)
            {
                if (r.ID == roomId)
                {
                    return r;
                }
            }
            return null;
        }


        /// <summary>
        /// Sends the command, then reads every id element anywhere in the reply. Each id becomes a
        /// special device, a media wall or a system device, depending on its range. An empty or
        /// null reply gives an empty list.
        /// </summary>
        ArrayList GetDevicesHelper(string command)
        {
            var result = new ArrayList();
            var xml = DataToDriverEx(command);
            if (xml != null && xml.Length > 0)
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var nodes = doc.SelectNodes("//id");
                foreach (XmlNode node in nodes)
                {
                    // Convert.ToUInt32 throws on text that is not an unsigned number, which aborts
                    // the whole list.
                    uint id = Convert.ToUInt32(node.InnerText.Trim());

                    // skip invalid ids
                    if (id != uint.MaxValue)
                    {
                        // built in device support
                        if (SpecialDevice.IsSpecialId(id))
                        {
                            // Special ids become a SpecialDevice tied to this room rather than
                            // being looked up in the item manager.
                            var alwaysNullDevice = new SpecialDevice(id, GetMyRoom());
                            result.Add(alwaysNullDevice);
                        }
                        else if (MediaWallDevice.IsMediaWallId(id))
                        {
                            // A media wall is built from the id element itself, so any extra data
                            // it reads must sit on that node.
                            var wall = new MediaWallDevice();
                            wall.FromXml(node, GetMyRoom());
                            result.Add(wall);
                        }
                        else
                        {
                            // Ids that the item manager does not know resolve to null and are
                            // silently left out, so the result can be shorter than the number of
                            // id elements.
                            var device = C4System.Instance.ItemManager.DeviceFromID((int)id);
                            if (device != null)
                            {
                                result.Add(device);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects item elements that have both an id child and a name child. Items missing either
        /// child are skipped, and an id that is not an integer makes Int32.Parse throw.
        /// </summary>
        ArrayList GetNamedIdHelper(DriverCommand cmd)
        {
            var result = new ArrayList();
            var xml = DataToDriverEx(cmd.Data);

            if (xml != null && xml.Length > 0)
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var nodes = doc.SelectNodes("//item");
                foreach (XmlNode node in nodes)
                {
                    XmlNode idNode = node["id"];
                    XmlNode nameNode = node["name"];
                    if (idNode != null && nameNode != null)
                    {
                        int id = Int32.Parse(idNode.InnerText);
                        string name = nameNode.InnerText;
                        var namedId = new NamedId(id, name);
                        result.Add(namedId);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// These four queries send the bare command with no hidden or storage parameters.
        /// </summary>
        internal ArrayList GetVideoDevices()
        {
            DriverCommand cmd = new DriverCommand("GET_VIDEO_DEVICES");
            return GetDevicesHelper(cmd.Data);
        }

        internal ArrayList GetVideoWallDevices()
        {
            DriverCommand cmd = new DriverCommand("GET_VIDEOWALL_DEVICES");
            return GetDevicesHelper(cmd.Data);
        }

        internal ArrayList GetAudioDevices()
        {
            DriverCommand cmd = new DriverCommand("GET_AUDIO_DEVICES");
            return GetDevicesHelper(cmd.Data);
        }

        internal ArrayList GetVideoAudioDevices()
        {
            DriverCommand cmd = new DriverCommand("GET_VIDEO_AUDIO_DEVICES");
            return GetDevicesHelper(cmd.Data);
        }

        /// <summary>
        /// Adds storage=1 on top of the optional hidden flag. Watch, Listen, TV, Music and Movies
        /// do the same.
        /// </summary>
        internal ArrayList GetRadioDevices(bool getHidden)
        {
            var cmd = MakeCommandWithHidden("GET_RADIO_DEVICES", getHidden);
            cmd.AddStaticParameter("storage", "INT", "1");

            ArrayList list = GetDevicesHelper(cmd);
            return list;
        }

        /// <summary>
        /// The hidden parameter is added only when getHidden is true. For false it is omitted
        /// entirely rather than sent as 0.
        /// </summary>
        DriverCommand MakeCommandWithHidden(string commandName, bool getHidden)
        {
            var cmd = new DriverCommand(commandName);
            if (getHidden)
            {
                cmd.AddStaticParameter("hidden", "INT", "1");
            }
            return cmd;
        }

        internal ArrayList GetLightDevices(bool getHidden)
        {
            return GetDevicesHelper(MakeCommandWithHidden("GET_LIGHT_DEVICES", getHidden));
        }

        internal ArrayList GetLightScenes(bool getHidden)
        {
            return GetNamedIdHelper(MakeCommandWithHidden("GET_LIGHT_SCENES", getHidden));
        }

        internal ArrayList GetCameraDevices(bool getHidden)
        {
            return GetDevicesHelper(MakeCommandWithHidden("GET_CAMERA_DEVICES", getHidden));
        }

        internal ArrayList GetThermostatDevices(bool getHidden)
        {
            return GetDevicesHelper(MakeCommandWithHidden("GET_THERMOSTAT_DEVICES", getHidden));
        }

        internal ArrayList GetPoolDevices(bool getHidden)
        {
            return GetDevicesHelper(MakeCommandWithHidden("GET_POOL_DEVICES", getHidden));
        }

        internal ArrayList GetTVDevices(bool getHidden)
        {
            var cmd = MakeCommandWithHidden("GET_TV_DEVICES", getHidden);
            cmd.AddStaticParameter("storage", "INT", "1");

            return GetDevicesHelper(cmd);
        }

        /// <summary>
        /// Passes cmd.Data instead of the command, but both GetDevicesHelper overloads end in the
        /// same string path.
        /// </summary>
        internal ArrayList GetMusicDevices(bool getHidden)
        {
            var cmd = MakeCommandWithHidden("GET_MUSIC_DEVICES", getHidden);
            cmd.AddStaticParameter("storage", "INT", "1");
            return GetDevicesHelper(cmd.Data);
        }

        internal ArrayList GetMovieDevices(bool getHidden)
        {
            var cmd = MakeCommandWithHidden("GET_MOVIE_DEVICES", getHidden);
            cmd.AddStaticParameter("storage", "INT", "1");
            return GetDevicesHelper(cmd);
        }

        internal ArrayList GetWatchDevices(bool getHidden)
        {
            var cmd = MakeCommandWithHidden("GET_WATCH_DEVICES", getHidden);
            cmd.AddStaticParameter("storage", "INT", "1");
            return GetDevicesHelper(cmd);
        }

        internal ArrayList GetListenDevices(bool getHidden)
        {
            var cmd = MakeCommandWithHidden("GET_LISTEN_DEVICES", getHidden);
            cmd.AddStaticParameter("storage", "INT", "1");
            return GetDevicesHelper(cmd);
        }

        internal ArrayList GetBlindDevices(bool getHidden)
        {
            return GetDevicesHelper(MakeCommandWithHidden("GET_BLIND_DEVICES", getHidden));
        }

        internal ArrayList GetContactRelayDevices(bool getHidden)
        {
            return GetDevicesHelper(MakeCommandWithHidden("GET_CONTACTRELAY_DEVICES", getHidden));
        }

        internal ArrayList GetComfortDevices(bool getHidden)
        {
            return GetDevicesHelper(MakeCommandWithHidden("GET_COMFORT_DEVICES", getHidden));
        }

        internal ArrayList GetSecurityDevices(bool getHidden)
        {
            return GetDevicesHelper(MakeCommandWithHidden("GET_SECURITY_DEVICES", getHidden));
        }

        /// <summary>
        /// Builds walls from wall elements instead of id elements. Only walls whose IsHidden equals
        /// getHidden are kept, so true returns just the hidden walls and false just the visible
        /// ones.
        /// </summary>
        internal ArrayList GetMediaWalls(bool getHidden)
        {
            var result = new ArrayList();
            var cmd = new DriverCommand("GET_MEDIAWALL_DEVICES");
            if (getHidden)
            {
                cmd.AddStaticParameter("hidden", "INT", "1");
            }

            var xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml.Length > 0)
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var nodes = doc.SelectNodes("//wall");
                foreach (XmlNode node in nodes)
                {
                    var wall = new MediaWallDevice();
                    wall.FromXml(node, GetMyRoom());
                    // A wall is added only when its own hidden state agrees with the request,
                    // whatever the reply contained.
                    if (getHidden == wall.IsHidden)
                    {
                        result.Add(wall);
                    }
                }
            }
            // ArrayList.Sort with no comparer uses the elements' own comparison, so
            // MediaWallDevice ordering decides the result.
            result.Sort();
            return result;
        }

        /// <summary>
        /// Reads the id from whichever of the four known types the object is, checked in this
        /// order. Any other object, including null, yields 0.
        /// </summary>
        int GetId(object obj)
        {
            var device = obj as Device;
            if (device != null)
            {
                return device.ID;
            }
            var special = obj as SpecialDevice;
            if (special != null)
            {
                return special.ID;
            }
            var wall = obj as MediaWallDevice;
            if (wall != null)
            {
                return wall.ID;
            }
            var namedId = obj as NamedId;
            if (namedId != null)
            {
                return namedId.Id;
            }
            return 0;
        }

        /// <summary>
        /// Visible entries are written first and hidden entries after them, with one running order
        /// counter across both lists. An unknown menu label leaves the command null, so the XML is
        /// built but never sent.
        /// </summary>
        internal void SetOrderedDeviceList(string menu,
                                           ArrayList visible,
                                           ArrayList hidden)
        {
            DriverCommand command = null;

            switch (menu)
            {
                case "Stations":
                    command = new DriverCommand("SET_RADIO_DEVICE_ORDER");
                    break;

                case "Music":
                    command = new DriverCommand("SET_MUSIC_DEVICE_ORDER");
                    break;

                case "Channels":
                    command = new DriverCommand("SET_TV_DEVICE_ORDER");
                    break;

                case "Movies":
                    command = new DriverCommand("SET_MOVIE_DEVICE_ORDER");
                    break;

                case "Lights":
                    command = new DriverCommand("SET_LIGHT_DEVICE_ORDER");
                    break;

                case "Lighting Scenes":
                    command = new DriverCommand("SET_LIGHT_SCENE_ORDER");
                    break;

                case "Cameras":
                    command = new DriverCommand("SET_CAMERA_DEVICE_ORDER");
                    break;

                case "Pools":
                    command = new DriverCommand("SET_POOL_DEVICE_ORDER");
                    break;

                case "Watch":
                    command = new DriverCommand("SET_WATCH_DEVICE_ORDER");
                    break;

                case "Listen":
                    command = new DriverCommand("SET_LISTEN_DEVICE_ORDER");
                    break;

                case "Shades":
                    command = new DriverCommand("SET_BLIND_DEVICE_ORDER");
                    break;

                case "Locks & Sensors":
                    command = new DriverCommand("SET_CONTACTRELAY_DEVICE_ORDER");
                    break;

                case "Comfort":
                    command = new DriverCommand("SET_COMFORT_DEVICE_ORDER");
                    break;

                case "Security":
                    command = new DriverCommand("SET_SECURITY_DEVICE_ORDER");
                    break;

                case "MultiDisplay Manager":
                    command = new DriverCommand("SET_MEDIAWALL_DEVICE_ORDER");
                    break;
            }

            // For example, one visible device 12 and one hidden device 40 produce a devicedata
            // element holding two device entries. Device 12 gets order 1 and hidden 0; device 40
            // gets order 2 and hidden 1.
            var builder = new StringWriter();
            var writer = new XmlTextWriter(builder);

            writer.WriteStartElement("devicedata");
            // Numbering starts at 1 and is not reset between the two loops. Hidden devices
            // therefore always sort after every visible one.
            int order = 1;
            foreach (var obj in visible)
            {
                writer.WriteStartElement("device");
                writer.WriteElementString("deviceid", GetId(obj).ToString());
                writer.WriteElementString("order", order.ToString());
                writer.WriteElementString("hidden", "0");
                writer.WriteEndElement();
                order++;
            }
            // Hidden devices continue the count. With three visible devices, the first hidden one
            // gets order 4.
            foreach (var obj in hidden)
            {
                writer.WriteStartElement("device");
                writer.WriteElementString("deviceid", GetId(obj).ToString());
                writer.WriteElementString("order", order.ToString());
                writer.WriteElementString("hidden", "1");
                writer.WriteEndElement();
                order++;
            }
            writer.WriteEndElement();
            writer.Close();

            // The XML is sent as a static DEVICE_DATA_XML parameter of type XML only when the menu
            // label was recognised.
            if (command != null)
            {
                string value = builder.ToString();
                command.AddStaticParameter("DEVICE_DATA_XML", "XML", value);
                DataToDriver(command.Data);
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the reply is empty, so callers must check for
        /// null. The same holds for the other media queries below.
        /// </summary>
        internal ArrayList GetBroadcastVideoMedia()
        {
            ArrayList media = null;
            DriverCommand cmd = new DriverCommand("GET_VIDEO_MEDIA");
            cmd.AddStaticParameter("type", "STRING", "BROADCAST_VIDEO");
            string xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml != "")
            {
                media = new ArrayList();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNodeList nodes = doc.SelectNodes("//broadcast");
                foreach (XmlNode node in nodes)
                {
                    BroadcastInfo item = new BroadcastInfo();
                    item.FromXml(node);
                    media.Add(item);
                }
            }
            return media;
        }

        /// <summary>
        /// Same request shape as the video query but for audio, reading broadcast elements into
        /// BroadcastInfo.
        /// </summary>
        internal ArrayList GetBroadcastAudioMedia()
        {
            ArrayList media = null;
            DriverCommand cmd = new DriverCommand("GET_AUDIO_MEDIA");
            cmd.AddStaticParameter("type", "STRING", "BROADCAST_AUDIO");
            string xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml != "")
            {
                media = new ArrayList();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNodeList nodes = doc.SelectNodes("//broadcast");
                foreach (XmlNode node in nodes)
                {
                    BroadcastInfo item = new BroadcastInfo();
                    item.FromXml(node);
                    media.Add(item);
                }
            }
            return media;
        }

        /// <summary>
        /// The type value MOVIE selects stored titles, and the reply is read from movie elements
        /// into MovieInfo.
        /// </summary>
        internal ArrayList GetStoredVideoMedia()
        {
            ArrayList media = null;
            DriverCommand cmd = new DriverCommand("GET_VIDEO_MEDIA");
            cmd.AddStaticParameter("type", "STRING", "MOVIE");
            string xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml != "")
            {
                media = new ArrayList();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNodeList nodes = doc.SelectNodes("//movie");
                foreach (XmlNode node in nodes)
                {
                    MovieInfo item = new MovieInfo();
                    item.FromXml(node);
                    media.Add(item);
                }
            }
            return media;
        }

        /// <summary>
        /// The type value ALBUM selects albums, parsed from album elements into AlbumInfo.
        /// </summary>
        internal ArrayList GetStoredAudioMedia()
        {
            ArrayList media = null;
            DriverCommand cmd = new DriverCommand("GET_AUDIO_MEDIA");
            cmd.AddStaticParameter("type", "STRING", "ALBUM");
            string xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml != "")
            {
                media = new ArrayList();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNodeList nodes = doc.SelectNodes("//album");
                foreach (XmlNode node in nodes)
                {
                    AlbumInfo item = new AlbumInfo();
                    item.FromXml(node);
                    media.Add(item);
                }
            }
            return media;
        }

        /// <summary>
        /// Playlists come back typed as List&lt;PlaylistInfo&gt;. Like the ArrayList queries, the
        /// result is null when the reply is empty.
        /// </summary>
        internal List<PlaylistInfo> GetPlaylists()
        {
            List<PlaylistInfo> media = null;
            DriverCommand cmd = new DriverCommand("GET_AUDIO_MEDIA");
            cmd.AddStaticParameter("type", "STRING", "PLAYLIST");
            string xml = DataToDriverEx(cmd.Data);
            if (!String.IsNullOrEmpty(xml))
            {
                media = new List<PlaylistInfo>();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNodeList nodes = doc.SelectNodes("//playlist");
                foreach (XmlNode node in nodes)
                {
                    PlaylistInfo item = new PlaylistInfo();
                    item.FromXml(node);
                    media.Add(item);
                }
            }
            return media;
        }

        /// <summary>
        /// The flag is sent as the text "1" or "0" in a BOOL parameter. Nothing from the device is
        /// read back.
        /// </summary>
        internal void EnableDefaultVolume(bool enable)
        {
            DriverCommand cmd = new DriverCommand("SET_USE_DEFAULT_VOLUMES");
            cmd.AddStaticParameter("USE_DEFAULTS", "BOOL", (enable ? "1" : "0"));
            DataToDriver(cmd.Data);
        }

        internal void MuteWhenPaused(bool enable)
        {
            DriverCommand cmd = new DriverCommand("SET_MUTE_WHEN_PAUSED");
            cmd.AddStaticParameter("ENABLED", "BOOL", (enable ? "1" : "0"));
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Starts from a default DefaultVolInfo. Each field is overwritten only when its element is
        /// present, so a missing element keeps the default value.
        /// </summary>
        internal DefaultVolInfo GetDefaultVolumeInfo()
        {
            DefaultVolInfo info = new DefaultVolInfo();
            string xml;
            XmlNode node;
            XmlDocument doc;
            DriverCommand cmd = new DriverCommand("GET_DEFAULT_VOLUME_INFO");
            xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml != "")
            {
                doc = new XmlDocument();
                doc.LoadXml(xml);
                // use_defaults
                node = doc.SelectSingleNode("//UseDefaultVolumes");
                if (node != null)
                {
                    // Only the exact trimmed text "True" counts as true. Values such as "true" or
                    // "1" read as false.
                    if (node.InnerText.Trim() == "True")
                        info.UseDefaultVols = true;
                    else
                        info.UseDefaultVols = false;
                }
                // audio default
                node = doc.SelectSingleNode("//DefaultAudioVolume");
                // Convert.ToInt32 throws when the element's text is not an integer.
                if (node != null)
                    info.DefaultAudioVolume = Convert.ToInt32(node.InnerText.Trim());
                // video default
                node = doc.SelectSingleNode("//DefaultVideoVolume");
                if (node != null)
                    info.DefaultVideoVolume = Convert.ToInt32(node.InnerText.Trim());
                // mute when paused
                node = doc.SelectSingleNode("//MuteWhenPaused");
                if (node != null)
                {
                    if (node.InnerText.Trim() == "True")
                        info.MuteWhenPaused = true;
                    else
                        info.MuteWhenPaused = false;
                }
            }
            return info;
        }

        internal void SetDefaultAudioVolume(int volume)
        {
            DriverCommand cmd = new DriverCommand("SET_DEFAULT_AUDIO_VOLUME");
            cmd.AddStaticParameter("DEFAULT_VAL", "INTEGER", volume.ToString());
            DataToDriver(cmd.Data);
        }

        internal void SetDefaultVideoVolume(int volume)
        {
            DriverCommand cmd = new DriverCommand("SET_DEFAULT_VIDEO_VOLUME");
            cmd.AddStaticParameter("DEFAULT_VAL", "INTEGER", volume.ToString());
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Looks for the substring "&gt;1&lt;" past the first character rather than parsing the
        /// XML. For example, "&lt;hidden&gt;1&lt;/hidden&gt;" matches at index 7 and returns true.
        /// </summary>
        internal bool IsRoomHidden()
        {
            bool rVal = false;
            DriverCommand cmd = new DriverCommand("IS_ROOM_HIDDEN");
            string xml = DataToDriverEx(cmd.Data);
            if (!String.IsNullOrEmpty(xml))
            {
                if (xml.LastIndexOf(">1<") > 0)
                    rVal = true;
            }
            return rVal;
        }

        internal void SetRoomHidden(bool hidden)
        {
            DriverCommand cmd = new DriverCommand("SET_HIDE_ROOM");
            cmd.AddStaticParameter("HIDDEN", "BOOL", (hidden ? "1" : "0"));
            DataToDriver(cmd.Data);
        }

        internal void SetTempHidden(bool hidden)
        {
            DriverCommand cmd = new DriverCommand("SET_TEMP_HIDDEN");
            cmd.AddStaticParameter("HIDDEN", "BOOL", (hidden ? "1" : "0"));
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Exact string comparison: any whitespace, attribute or other wrapper in the reply makes
        /// this return false.
        /// </summary>
        internal bool IsTempHidden()
        {
            DriverCommand cmd = new DriverCommand("IS_TEMP_HIDDEN");
            string xml = DataToDriverEx(cmd.Data);
            if (xml == "<temp_hidden>1</temp_hidden>")
                return true;
            return false;
        }

        internal void SetEqHidden(bool hidden)
        {
            DriverCommand cmd = new DriverCommand("SET_EQ_HIDDEN");
            cmd.AddStaticParameter("HIDDEN", "BOOL", (hidden ? "1" : "0"));
            DataToDriver(cmd.Data);
        }

        internal bool IsEqHidden()
        {
            DriverCommand cmd = new DriverCommand("IS_EQ_HIDDEN");
            string xml = DataToDriverEx(cmd.Data);
            if (xml == "<eq_hidden>1</eq_hidden>")
                return true;
            return false;
        }

        /// <summary>
        /// Sends the devices' driver ids as one space-separated string. For example, drivers 12 and
        /// 40 give "12 40". TrimEnd(null) strips the trailing space, and an empty list sends "".
        /// </summary>
        public void SetVideoFocusDevices(List<Device> devices)
        {
            DriverCommand cmd = new DriverCommand("SET_VIDEO_FOCUS_DEVICES");
            string value = "";
            foreach (Device device in devices)
            {
                value = value + device.Driver.DeviceID.ToString() + " ";
            }
            value = value.TrimEnd(null);
            cmd.AddStaticParameter("VIDEOFOCUSDEVICES", "DEVICE", value);
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Builds the same space-separated id string as SetVideoFocusDevices, but sends it under
        /// the VIDEO_DEVICES parameter.
        /// </summary>
        public void DeselectVideoDevices(List<Device> devices)
        {
            DriverCommand cmd = new DriverCommand("MEDIA_WALL_DESELECT");
            string value = "";
            foreach (Device device in devices)
            {
                value = value + device.Driver.DeviceID.ToString() + " ";
            }
            value = value.TrimEnd(null);
            cmd.AddStaticParameter("VIDEO_DEVICES", "DEVICE", value);
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Sends the device ids and shows the raw reply text in a message box. Nothing is returned
        /// to the caller. The clouds and channels queries below work the same way.
        /// </summary>
        public void MWGetSources(List<Device> devices)
        {
            DriverCommand cmd = new DriverCommand("GET_MEDIAWALL_SOURCES");
            string value = "";
            foreach (Device device in devices)
            {
                value = value + device.Driver.DeviceID.ToString() + " ";
            }
            value = value.TrimEnd(null);
            cmd.AddStaticParameter("VIDEO_DEVICES", "DEVICE", value);
            MessageBox.Show(DataToDriverEx(cmd.Data));
        }

        public void MWGetClouds(List<Device> devices)
        {
            DriverCommand cmd = new DriverCommand("GET_MEDIAWALL_CLOUDS");
            string value = "";
            foreach (Device device in devices)
            {
                value = value + device.Driver.DeviceID.ToString() + " ";
            }
            value = value.TrimEnd(null);
            cmd.AddStaticParameter("VIDEO_DEVICES", "DEVICE", value);
            MessageBox.Show(DataToDriverEx(cmd.Data));
        }

        public void MWGetChannels(List<Device> devices)
        {
            DriverCommand cmd = new DriverCommand("GET_MEDIAWALL_CHANNELS");
            string value = "";
            foreach (Device device in devices)
            {
                value = value + device.Driver.DeviceID.ToString() + " ";
            }
            value = value.TrimEnd(null);
            cmd.AddStaticParameter("VIDEO_DEVICES", "DEVICE", value);
            MessageBox.Show(DataToDriverEx(cmd.Data));
        }

        public void LogMediaWallDebugInfo()
        {
            var cmd = new DriverCommand("MEDIA_WALL_LOGDEBUGINFO");
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Reads the space-separated id list back out of the VIDEOFOCUSDEVICES element. An empty
        /// reply gives an empty list.
        /// </summary>
        public List<int> GetVideoFocusDevices()
        {
            List<int> devices = new List<int>();

            DriverCommand cmd = new DriverCommand("GET_VIDEO_FOCUS_DEVICES");
            string xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode node = doc.SelectSingleNode("//VIDEOFOCUSDEVICES");
                string value = node.InnerText.Trim();
                // Splitting on single spaces can leave empty pieces, for example "12  40". These
                // are skipped, and that input yields 12 and 40.
                string[] sDevices = value.Split(' ');
                foreach (string sDevice in sDevices)
                {
                    if (!String.IsNullOrEmpty(sDevice))
                    {
                        devices.Add(Int32.Parse(sDevice));
                    }
                }
            }

            return devices;
        }

        /// <summary>
        /// Hands out the internal list itself, so additions made by MWCreateSnapshot show up in any
        /// reference a caller already holds.
        /// </summary>
        public ArrayList MWGetPresetBlobs()
        {
            return MW_PresetBlobs;
        }

        /// <summary>
        /// Builds the space-separated id string and returns the raw reply. It also keeps the reply
        /// in MW_PresetBlobs.
        /// </summary>
        public string MWCreateSnapshot(List<Device> devices)
        {
            DriverCommand cmd = new DriverCommand("MEDIAWALL_SNAPSHOT_CREATE");
            
            string value = "";
            foreach (Device device in devices)
            {
                value = value + device.Driver.DeviceID.ToString() + " ";
            }
            value = value.TrimEnd(null);

            cmd.AddStaticParameter("VIDEO_DEVICES", "DEVICE", value);
            var xmlBlob = DataToDriverEx(cmd.Data);
            // Every reply is appended, including null or empty ones, and duplicates are kept.
            MW_PresetBlobs.Add(xmlBlob);
            return xmlBlob;
        }

        /// <summary>
        /// Sends back a blob as a STRING parameter, for example one returned by MWCreateSnapshot.
        /// </summary>
        public void MWSelectSnapshot(string blob)
        {
            DriverCommand cmd = new DriverCommand("MEDIAWALL_SNAPSHOT_SELECT");
            cmd.AddStaticParameter("SnapshotState", "STRING", blob);
            DataToDriver(cmd.Data);
        }

        public void SetVideoSelectionOnly(bool videoOnly)
        {
            DriverCommand cmd = new DriverCommand("SET_VIDEO_SELECTION_ONLY");
            cmd.AddStaticParameter("VIDONLY", "BOOL", (videoOnly ? "1" : "0"));
            DataToDriver(cmd.Data);

        }

        /// <summary>
        /// Returns true only when the VIDONLY element's trimmed text is "1". An empty reply returns
        /// false.
        /// </summary>
        public bool GetVideoSelectionOnly()
        {
            DriverCommand cmd = new DriverCommand("GET_VIDEO_SELECTION_ONLY");
            string xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode node = doc.SelectSingleNode("//VIDONLY");
                string value = node.InnerText.Trim();
                return value == "1";
            }

            return false;
        }

        public void SetRokuNoPass(bool noPass)
        {
            DriverCommand cmd = new DriverCommand("SET_ROKU_NOT_PASSTHROUGH");
            cmd.AddStaticParameter("NOPASS", "BOOL", (noPass ? "1" : "0"));
            DataToDriver(cmd.Data);

        }

        /// <summary>
        /// Reads the NOPASS element the same way GetVideoSelectionOnly reads VIDONLY: trimmed text
        /// "1" is true.
        /// </summary>
        public bool GetRokuNoPass()
        {
            DriverCommand cmd = new DriverCommand("GET_ROKU_NOT_PASSTHROUGH");
            string xml = DataToDriverEx(cmd.Data);
            if (xml != null && xml.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode node = doc.SelectSingleNode("//NOPASS");
                string value = node.InnerText.Trim();
                return value == "1";
            }

            return false;
        }

        /// <summary>
        /// Passing true sends disabled=1, which turns announcements off. The name refers to
        /// enabling do-not-disturb, not enabling announcements.
        /// </summary>
        internal void SetAnnouncementDND(bool enable)
        {
            DriverCommand cmd = new DriverCommand("SET_ANNOUNCEMENT_DISABLED");
            cmd.AddStaticParameter("disabled", "BOOL", (enable ? "1" : "0"));
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Exact comparison against the full reply text, as in IsTempHidden. Any other formatting
        /// reads as false.
        /// </summary>
        internal bool IsAnnouncementDisabled()
        {
            bool rVal = false;
            DriverCommand cmd = new DriverCommand("IS_ANNOUNCEMENT_DISABLED");
            string xml = DataToDriverEx(cmd.Data);
            if (xml == "<announcement_disabled>1</announcement_disabled>")
                rVal = true;
            return rVal;
        }

        /// <summary>
        /// Parameters are numbered from zero per kind. For example, categories Watch and Listen
        /// with rooms 5 and 9 send category0, category1, roomId0 and roomId1.
        /// </summary>
        public void SyncDeviceOrderToOtherRooms(List<string> catList, List<int> roomList)
        {
            int i = 0;
            DriverCommand cmd = new DriverCommand("SYNC_DEVICE_ORDER_TO_OTHER_ROOMS");
            foreach (string cat in catList)
            {
                cmd.AddStaticParameter("category" + (i++), cat);
            }
            // The counter is reset so room parameters start at roomId0 rather than continuing
            // after the last category index.
            i = 0;
            foreach (int roomId in roomList)
            {
                cmd.AddStaticParameter("roomId" + (i++), roomId);
            }
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Every element of roomList is cast to Room. Each one contributes its DeviceID as roomId0,
        /// roomId1 and so on.
        /// </summary>
        public void SyncHideEqToOtherRooms(ArrayList roomList)
        {
            int i = 0;
            DriverCommand cmd = new DriverCommand("SYNC_HIDE_EQ_TO_OTHER_ROOMS");
            foreach (Room room in roomList)
            {
                cmd.AddStaticParameter("roomId" + (i++), room.DeviceID);
            }
            DataToDriver(cmd.Data);
        }

        public void TestUpdateBindings()
        {
            C4System.Instance.UpdateDirectorInformation(true);
        }

        /// <summary>
        /// The constructor turns each entry into command events, so adding or removing a name here
        /// changes the registered event list. Static initialization runs before any instance
        /// constructor, so the array is ready when the loop reads it.
        /// </summary>
        static string[] m_Commands = {"-", "#", "*", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9",
                                     "Back", "Blue Button", "Cancel",
                                     "Channel down", "Channel up", "Closed Captioned",
                                     "QUASARIO", "DVR",
                                     "Eject", "Exit",
                                     "Forward", "Function",
                                     "Green Button", "Guide",
                                     "Info",
                                     "Listen Button",
                                     "Menu", "Mute off", "Mute on", "Mute toggle",
                                     "Navigate down", "Navigate left", "Navigate right", "Navigate up",
                                     "Open Close", "Order", "Page down", "Page up", "Pause", "PIP", "Play", "Power",
                                     "Recall", "Record", "Red Button", "Rewind",
                                     "Select", "Skip back", "Skip forward", "Stop",
                                     "TV Off",
                                     "Volume down", "Volume up",
                                     "Watch Button",
                                     "Yellow Button",
                                     "Custom 1", "Custom 2", "Custom 3" };
    }
}
