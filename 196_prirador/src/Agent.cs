/*
 * Reads and edits announcements held by a controller driver. Agent builds DriverCommand requests
 * and sends them through the base class's DataToDriverEx. It then parses the XML reply for a
 * success or fail element, or, for reads, for announcement elements. Announcement and its
 * AnnouncementRoom, AnnouncementNavigator and AnnouncementTouchScreen entries convert to and from
 * XML: each write serializes with ToXml, and each read builds objects with FromXml. After a
 * successful write, Agent raises AnnouncementChanged or AnnouncementListChanged so its controls
 * can refresh. Loading resolves room and device ids through C4System.Instance.ItemManager, so that
 * lookup must be ready before FromXml runs.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace prirador
{
    /// <summary>
    /// Agent is the driver-side entry point. It reports which controls and events exist, and wraps
    /// each announcement operation as a command round trip to the driver.
    /// </summary>
    public class Agent : AgentBase
    {
        // Constants
        public const int MAX_AUDIO_BYTES = 100000000;
        public const int MAX_IMAGE_BYTES = 100000000;
        /// <summary>
        /// Event ids are built from these bases. Each announcement's execute event uses its own ID
        /// and its complete event uses ID plus COMPLETE_BASE_ID. The two bases themselves are the
        /// catch-all events for any announcement.
        /// </summary>
        public const int EXECUTE_BASE_ID = 0;
        public const int COMPLETE_BASE_ID = 50000;

        // Variables
        private const string ANNOUNCEMENT_MANAGER_ID = "118";

        // Events
        internal event AnnouncementSelectionChangedHandler AnnouncementSelectionChanged;
        /// <summary>
        /// Raised with the edited announcement after a successful modify, or after adding or
        /// removing a room or navigator. The list of announcements is unchanged in those cases.
        /// </summary>
        internal event AnnouncementChangedHandler AnnouncementChanged;
        /// <summary>
        /// Raised with no argument after an add or remove, which changes the set of announcements
        /// rather than one announcement's contents.
        /// </summary>
        internal event AnnouncementListChangedHandler AnnouncementListChanged;

        /// <summary>
        /// Driver constructor.
        /// </summary>
        public Agent()
            : base(ANNOUNCEMENT_MANAGER_ID, "Announcements", "prirador")
        {
        }

        /// <summary>
        /// Returns the events that this agent provides
        /// </summary>
        /// <returns></returns>
        public override DriverEventList GetEvents()
        {
            // Builds the event list on demand, so it reflects the announcements the driver holds
            // at the moment of the call.
            DriverEventList events = new DriverEventList();

            // Each call makes a full driver round trip. If the driver gives no reply, the list is
            // empty and only the two catch-all events are returned.
            List<Announcement> announcements = GetAnnouncements();
            foreach(Announcement announcement in announcements)
            {
                // Worked example: an announcement with ID 7 named "Doorbell" gives event 7
                // "Event7" (executes) and event 50007 "Event50007" (completes).
                events.Add(new DriverEvent(announcement.ID, string.Format("Event{0}", announcement.ID), string.Format("When Announcement '{0}' executes", announcement.Name)));
                events.Add(new DriverEvent(announcement.ID + COMPLETE_BASE_ID, string.Format("Event{0}", (announcement.ID + COMPLETE_BASE_ID)), string.Format("When Announcement '{0}' completes", announcement.Name)));
            }

            // These two events are added after the loop, so they always appear last, whatever the
            // number of announcements.
            events.Add(new DriverEvent(EXECUTE_BASE_ID, string.Format("Event{0}", EXECUTE_BASE_ID), "When any announcement executes"));
            events.Add(new DriverEvent(COMPLETE_BASE_ID, string.Format("Event{0}", COMPLETE_BASE_ID), "When any announcement completes"));

            return events;
        }

        /// <summary>
        /// Process data returned from the driver
        /// </summary>
        /// <param name="xml"></param>
        public override void OnDataFromDriver(string xml)
        {
        }

        /// <summary>
        /// Fires the selected announcement changed event.
        /// </summary>
        /// <param name="announcement"></param>
        internal void FireSelectedAnnouncementChanged(Announcement announcement)
        {
            // Checking for subscribers first avoids a NullReferenceException when no control has
            // attached a handler.
            if (this.AnnouncementSelectionChanged != null)
            {
                // fire the event
                AnnouncementSelectionChanged(announcement);
            }
        }

        public override string SmallImage
        {
            // Relative image paths with backslash separators. The host resolves them against its
            // own image folders.
            get { return "devices_sm\\c4.gif"; }
        }

        public override string LargeImage
        {
            get { return "devices_lg\\c4.gif"; }
        }

        /// <summary>
        /// Return true if this driver has a control of the specified type.
        /// </summary>
        /// <param name="controlType"></param>
        /// <returns></returns>
        public override bool HasControl(DriverControlType controlType)
        {
            // This list must stay in step with the cases in CreateControl. A type reported true
            // here but missing there would yield a null control.
            switch (controlType)
            {
                case DriverControlType.View: // Left Nav, Control
                case DriverControlType.Commands: // Left Nav, Commands
                case DriverControlType.Navigation: // Left Nav, Navigate
                case DriverControlType.Events: // Left Nav, Events
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Create the control requested.
        /// </summary>
        /// <param name="controlType"></param>
        /// <returns></returns>
        public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
        {
            // Every control receives this agent, so it can call the command methods below and
            // subscribe to the announcement events.
            switch (controlType)
            {
                case DriverControlType.Navigation: // 9:
                    return new NavigationControl(this);

                case DriverControlType.View: // 8: //Main Control
                    return new ViewControl(this);

                case DriverControlType.Commands: // 4:
                    return new CommandsControl(this);

                case DriverControlType.Events://3:
                    return new EventsControl(this);

                default:
                    // Control types that HasControl reports as false fall through to null.
                    return null;
            }
        }

        /// <summary>
        /// Gets all of the announcements in the system.
        /// </summary>
        /// <returns></returns>
        internal List<Announcement> GetAnnouncements()
        {
            // create the driver command
            DriverCommand cmd = new DriverCommand("get_announcements");

            // get the data from the driver
            string xml = DataToDriverEx(cmd.Data);

            // create the announcements list
            List<Announcement> announcements = new List<Announcement>();

            // A null or empty reply is treated as "no announcements" rather than an error. A reply
            // that is not well-formed XML makes LoadXml throw XmlException, which is not caught
            // here.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // get the list of announcement elements
                XmlNodeList nodelist = xmldoc.SelectNodes("//announcements/announcement");
                // The "//" XPath matches announcement elements under any announcements element
                // anywhere in the reply. Each match is loaded independently through
                // Announcement.FromXml.
                foreach (XmlNode node in nodelist)
                {
                    // create a new announcement
                    Announcement announcement = new Announcement();

                    // load it from the node
                    announcement.FromXml(node);

                    // add it to the list
                    announcements.Add(announcement);
                }
            }

            // return the collection
            return announcements;
        }

        /// <summary>
        /// Gets the announcement with the specified id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal Announcement GetAnnouncement(int id)
        {
            // create a driver command
            DriverCommand cmd = new DriverCommand("get_announcement");

            // add parameters
            cmd.AddStaticParameter("id", id);

            // get the data from the driver
            string xml = DataToDriverEx(cmd.Data);
            // A null or empty reply, or a reply without a usable announcement node, ends in the
            // null return at the bottom.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // find the announcement node
                XmlNode node = xmldoc.SelectSingleNode("//announcement");
                // An announcement element without an id attribute is rejected, so callers get null
                // rather than an object with the default ID of 0.
                if (node != null && node.Attributes["id"] != null)
                {
                    // create an announcement object
                    Announcement announcement = new Announcement();

                    // load the announcement
                    announcement.FromXml(node);

                    // return the object
                    return announcement;
                }
            }

            // return null
            return null;
        }

        /// <summary>
        /// Adds an announcement to the controller
        /// </summary>
        /// <param name="announcement"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        internal int AddAnnouncement(Announcement announcement, out string error)
        {
            // add an announcement
            DriverCommand cmd = new DriverCommand("add_announcement");
            // The whole announcement, including its rooms, navigators and touchscreens, travels as
            // one XML parameter built by ToXml.
            cmd.AddStaticParameter("announcement", "XML", announcement.ToXml());

            // send the command to the driver
            string xml = DataToDriverEx(cmd.Data);
            // Three outcomes are possible. A success node gives the new id and an empty error. A
            // fail node gives 0 and its text. No reply gives 0 and a fixed message.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // look for success node
                XmlNode node = xmldoc.SelectSingleNode("//success");
                // The success node is searched anywhere in the reply and checked before the fail
                // node. A reply containing both therefore counts as success.
                if (node != null)
                {
                    // fire the list changed event
                    if (this.AnnouncementListChanged != null) AnnouncementListChanged();

                    // return success
                    error = "";
                    // The success text is the id the controller assigned; for example,
                    // "<success>12</success>" returns 12. Non-numeric text makes Convert.ToInt32
                    // throw FormatException. Because 0 means failure, callers test the result
                    // against 0.
                    return Convert.ToInt32(node.InnerText);
                }
                else
                {
                    // look for fail node
                    node = xmldoc.SelectSingleNode("//fail");

                    // set the error
                    error = (node != null ? node.InnerText : "");
                }
            }
            else
            {
                // return error
                error = "The controller did not respond.";
            }

            // return failure
            return 0;
        }

        /// <summary>
        /// Modifies properties of an existing announcement.
        /// </summary>
        /// <param name="announcement"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        internal bool ModifyAnnouncement(Announcement announcement, out string error)
        {
            // modify an announcement
            DriverCommand cmd = new DriverCommand("modify_announcement");
            // The announcement's ID inside the serialized XML tells the controller which stored
            // announcement to overwrite.
            cmd.AddStaticParameter("announcement", "XML", announcement.ToXml());

            // send the command to the driver
            string xml = DataToDriverEx(cmd.Data);
            // Same reply handling as AddAnnouncement, except success is reported as true instead
            // of an id.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // look for success node
                XmlNode node = xmldoc.SelectSingleNode("//success");
                // AnnouncementChanged receives the caller's object, not a fresh copy from the
                // controller. Listeners see the values just sent.
                if (node != null)
                {
                    // fire the changed event
                    if (this.AnnouncementChanged != null) AnnouncementChanged(announcement);

                    // return success
                    error = "";
                    // The error out value is set on every path, as the compiler requires for out
                    // parameters. Success always pairs with an empty string.
                    return true;
                }
                else
                {
                    // look for fail node
                    node = xmldoc.SelectSingleNode("//fail");

                    // set the error
                    error = (node != null ? node.InnerText : "");
                }
            }
            else
            {
                // return error
                error = "The controller did not respond.";
            }

            // return failure
            return false;
        }

        /// <summary>
        /// Deletes the specified announcement.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        internal bool RemoveAnnouncement(int id, out string error)
        {
            // remove an existing announcement
            DriverCommand cmd = new DriverCommand("remove_announcement");
            // Only the id is sent; the controller is expected to find the announcement by that
            // value.
            cmd.AddStaticParameter("id", id);

            // send the command to the driver
            string xml = DataToDriverEx(cmd.Data);
            // With no reply, the method returns false with the fixed "did not respond" message,
            // and no event fires.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // look for success node
                XmlNode node = xmldoc.SelectSingleNode("//success");
                // A removal changes the set of announcements, so the list-changed event is raised
                // rather than AnnouncementChanged.
                if (node != null)
                {
                    // fire the list changed event
                    if (this.AnnouncementListChanged != null) AnnouncementListChanged();

                    // return success
                    error = "";
                    return true;
                }
                else
                {
                    // look for fail node
                    node = xmldoc.SelectSingleNode("//fail");

                    // set the error
                    error = (node != null ? node.InnerText : "");
                }
            }
            else
            {
                // return error
                error = "The controller did not respond.";
            }

            // return failure
            return false;
        }

        /// <summary>
        /// Excecutes the specified announcement.
        /// </summary>
        /// <param name="id"></param>
        internal void ExecuteAnnouncement(int id)
        {
            // execute an existing announcement
            DriverCommand cmd = new DriverCommand("execute_announcement");
            // Uses DataToDriver rather than DataToDriverEx. Its return value is not examined, no
            // error is reported, and no event is raised here.
            cmd.AddStaticParameter("id", id);

            // send the command to the driver
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Adds a room to the specified announcement.
        /// </summary>
        /// <param name="room"></param>
        /// <returns></returns>
        internal bool AddRoom(Announcement announcement, AnnouncementRoom room, out string error)
        {
            // add announcement to a room
            DriverCommand cmd = new DriverCommand("add_room");
            // The owning announcement's ID and the room's XML are sent together. Both the
            // announcement and the room must therefore be set before this call.
            cmd.AddStaticParameter("id", announcement.ID);
            // The room XML carries the room id and volume, for example <room id="5" volume="40"
            // />.
            cmd.AddStaticParameter("room", "XML", room.ToXml());

            // send the command to the driver
            string xml = DataToDriverEx(cmd.Data);
            // Reply handling matches the other write methods: a success node means true, a fail
            // node supplies the error text, and no reply gives a fixed message.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // look for success node
                XmlNode node = xmldoc.SelectSingleNode("//success");
                // The local Announcement object is not updated here; callers add the room to it
                // separately. The event only tells listeners to refresh.
                if (node != null)
                {
                    // fire the changed event
                    if (this.AnnouncementChanged != null) AnnouncementChanged(announcement);

                    // return success
                    error = "";
                    return true;
                }
                else
                {
                    // look for fail node
                    node = xmldoc.SelectSingleNode("//fail");

                    // set the error
                    error = (node != null ? node.InnerText : "");
                }
            }
            else
            {
                // return error
                error = "The controller did not respond.";
            }

            // return failure
            return false;
        }

        /// <summary>
        /// Modifies properties of an existing room.
        /// </summary>
        /// <param name="announcement"></param>
        /// <param name="room"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        internal bool ModifyRoom(Announcement announcement, AnnouncementRoom room, out string error)
        {
            // modify an existing room
            DriverCommand cmd = new DriverCommand("modify_room");
            // The same id and room pair as add_room. The controller uses the room id inside the
            // XML to pick which entry to change, for example its volume.
            cmd.AddStaticParameter("id", announcement.ID);
            cmd.AddStaticParameter("room", "XML", room.ToXml());

            // send the command to the driver
            string xml = DataToDriverEx(cmd.Data);
            // An empty or null reply takes the "did not respond" branch, and the method returns
            // false.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // look for success node
                XmlNode node = xmldoc.SelectSingleNode("//success");
                // AnnouncementChanged is raised only on success, so listeners never refresh after
                // a rejected change.
                if (node != null)
                {
                    // fire the changed event
                    if (this.AnnouncementChanged != null) AnnouncementChanged(announcement);

                    // return success
                    error = "";
                    return true;
                }
                else
                {
                    // look for fail node
                    node = xmldoc.SelectSingleNode("//fail");

                    // set the error
                    error = (node != null ? node.InnerText : "");
                }
            }
            else
            {
                // return error
                error = "The controller did not respond.";
            }

            // return failure
            return false;
        }

        /// <summary>
        /// Removes the specified room from the specified announcement.
        /// </summary>
        /// <param name="announcement"></param>
        /// <param name="roomId"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        internal bool RemoveRoom(Announcement announcement, int roomId, out string error)
        {
            // remove announcement from a room
            DriverCommand cmd = new DriverCommand("remove_room");
            // Removal sends only ids: the announcement's ID and the room id, not the room's XML.
            cmd.AddStaticParameter("id", announcement.ID);
            // The room id is the Room's ID, the same value AnnouncementRoom.ID returns, or 0 when
            // no room is set.
            cmd.AddStaticParameter("room_id", roomId);

            // send the command to the driver
            string xml = DataToDriverEx(cmd.Data);
            // Same three-way reply handling as the other write methods.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // look for success node
                XmlNode node = xmldoc.SelectSingleNode("//success");
                // On success only the event fires. Dropping the room from the local list is left
                // to the caller, for example through Announcement.RemoveRoom.
                if (node != null)
                {
                    // fire the changed event
                    if (this.AnnouncementChanged != null) AnnouncementChanged(announcement);

                    // return success
                    error = "";
                    return true;
                }
                else
                {
                    // look for fail node
                    node = xmldoc.SelectSingleNode("//fail");

                    // set the error
                    error = (node != null ? node.InnerText : "");
                }
            }
            else
            {
                // return error
                error = "The controller did not respond.";
            }

            // return failure
            return false;
        }

        /// <summary>
        /// Adds a navigator to the specified announcement.
        /// </summary>
        /// <param name="announcement"></param>
        /// <param name="navigator"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        internal bool AddNavigator(Announcement announcement, AnnouncementNavigator navigator, out string error)
        {
            // add announcement to a navigator
            DriverCommand cmd = new DriverCommand("add_navigator");
            // The navigator XML built here includes the device id, its room id and an onscreen
            // flag recomputed at serialize time.
            cmd.AddStaticParameter("id", announcement.ID);
            // navigator.ToXml reads m_device.Room.ID when a device is set, so that device must
            // have a Room.
            cmd.AddStaticParameter("navigator", "XML", navigator.ToXml());

            // send the command to the driver
            string xml = DataToDriverEx(cmd.Data);
            // Reply handling matches AddRoom: a success node means true, a fail node supplies the
            // error text.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // look for success node
                XmlNode node = xmldoc.SelectSingleNode("//success");
                // The event carries the caller's announcement object after a successful add.
                if (node != null)
                {
                    // fire the changed event
                    if (this.AnnouncementChanged != null) AnnouncementChanged(announcement);

                    // return success
                    error = "";
                    return true;
                }
                else
                {
                    // look for fail node
                    node = xmldoc.SelectSingleNode("//fail");

                    // set the error
                    error = (node != null ? node.InnerText : "");
                }
            }
            else
            {
                // return error
                error = "The controller did not respond.";
            }

            // return failure
            return false;
        }

        /// <summary>
        /// Removes the specified navigator from the specified announcement.
        /// </summary>
        /// <param name="announcement"></param>
        /// <param name="navigatorId"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        internal bool RemoveNavigator(Announcement announcement, int navigatorId, out string error)
        {
            // remove announcement from a navigator
            DriverCommand cmd = new DriverCommand("remove_navigator");
            // Like RemoveRoom, only ids are sent. The navigator id is the device id from
            // AnnouncementNavigator.ID.
            cmd.AddStaticParameter("id", announcement.ID);
            // A navigator with no device has ID 0, which would be sent as-is.
            cmd.AddStaticParameter("navigator_id", navigatorId);

            // send the command to the driver
            string xml = DataToDriverEx(cmd.Data);
            // No reply leads to false with the fixed error message.
            if (!string.IsNullOrEmpty(xml))
            {
                // create and load the xml document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);

                // look for success node
                XmlNode node = xmldoc.SelectSingleNode("//success");
                // Success raises AnnouncementChanged. The local Navigators list is left for the
                // caller to update.
                if (node != null)
                {
                    // fire the changed event
                    if (this.AnnouncementChanged != null) AnnouncementChanged(announcement);

                    // return success
                    error = "";
                    return true;
                }
                else
                {
                    // look for fail node
                    node = xmldoc.SelectSingleNode("//fail");

                    // set the error
                    error = (node != null ? node.InnerText : "");
                }
            }
            else
            {
                // return error
                error = "The controller did not respond.";
            }

            // return failure
            return false;
        }
    }

    /// <summary>
    /// An announcement room.
    /// </summary>
    public class AnnouncementRoom
    {
        // Variables
        private Room m_room;
        /// <summary>
        /// A volume of -1 marks "not set". Both constructors without a volume and FromXml start
        /// from this value.
        /// </summary>
        private int m_volumeLevel;

        /// <summary>
        /// Starts empty, ready for FromXml to fill in the room and volume.
        /// </summary>
        public AnnouncementRoom()
        {
            m_room = null;
            m_volumeLevel = -1;
        }

        /// <summary>
        /// Used when the room is already known, so no id lookup is needed.
        /// </summary>
        public AnnouncementRoom(Room room, int volume)
        {
            m_room = room;
            m_volumeLevel = volume;
        }

        /// <summary>
        /// Returns the room's name, or an empty string when no room is set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public int RoomVolume
        {
            get { return m_volumeLevel; }
            set { m_volumeLevel = value; }
        }

        public int ID
        {
            // Returns 0 when no room is set. GetRoom and RemoveRoom compare against this value, so
            // entries without a room all share id 0.
            get { if (m_room != null) { return m_room.ID; } return 0; }
        }

        public string Name
        {
            // An empty string rather than null keeps ToString safe for display when the room is
            // missing.
            get { if (m_room != null) { return m_room.Name; } return ""; }
        }

        public Room Room
        {
            get { return m_room; }
        }

        /// <summary>
        /// Loads the room and volume from a &lt;room&gt; element's attributes. Children of the
        /// element are ignored.
        /// </summary>
        public void FromXml(XmlNode node)
        {
            // variables
            int id = -1;

            // reset to defaults
            m_room = null;
            // Fields are reset before reading, so an element without attributes leaves the object
            // empty instead of keeping older values.
            m_volumeLevel = -1;

            // load room id
            if (node.Attributes["id"] != null)
            {
                // Convert.ToInt32 throws FormatException when the id text is not numeric. That
                // exception propagates out of FromXml.
                id = Convert.ToInt32(node.Attributes["id"].Value);
            }
            // Without an id attribute, id stays at -1 and no room lookup happens. An explicit id
            // of "0" is still looked up.
            if (id != -1)
            {
                m_room = C4System.Instance.ItemManager.RoomFromID(id);
            }

            // load volume
            if (node.Attributes["volume"] != null)
            {
                // Without a volume attribute, the volume stays at -1.
                m_volumeLevel = Convert.ToInt32(node.Attributes["volume"].Value);
            }
        }

        /// <summary>
        /// Produces a standalone &lt;room&gt; element string. Announcement.ToXml and the room
        /// commands embed this string.
        /// </summary>
        public string ToXml()
        {
            // create xml document
            XmlDocument xdoc = new XmlDocument();

            // create room element
            XmlElement roomElement = xdoc.CreateElement("room");
            xdoc.AppendChild(roomElement);

            // create attributes
            roomElement.SetAttribute("id", m_room != null ? m_room.ID.ToString() : "0");
            // The unset volume of -1 is written as "-1"; a missing room is written as id "0". For
            // example, an empty entry gives <room id="0" volume="-1" />.
            roomElement.SetAttribute("volume", m_volumeLevel.ToString());

            // return outer xml
            return xdoc.OuterXml;
        }
    }

    /// <summary>
    /// An announcement navigator.
    /// </summary>
    public class AnnouncementNavigator
    {
        // Variables
        private Device m_device;
        /// <summary>
        /// Holds whether the navigator's device can show video. It is recomputed from the device
        /// whenever the object is loaded or serialized.
        /// </summary>
        private bool m_onscreen;

        /// <summary>
        /// The empty state that FromXml fills in.
        /// </summary>
        public AnnouncementNavigator()
        {
            m_device = null;
            m_onscreen = false;
        }

        /// <summary>
        /// The onscreen flag starts false here and is derived from the device once ToXml runs.
        /// </summary>
        public AnnouncementNavigator(Device device)
        {
            m_device = device;
            m_onscreen = false;
        }

        public string Name
        {
            // Returns null without a device, unlike AnnouncementRoom.Name, which returns an empty
            // string. ToString passes that null through.
            get { if (m_device != null) { return m_device.Name; } return null; }
        }

        public override string ToString()
        {
            return Name;
        }

        public Device Device
        {
            get { return m_device; }
        }

        public int ID
        {
            // Returns 0 without a device. GetNavigator and RemoveNavigator match on this value.
            get { if (m_device != null) { return m_device.ID; } return 0; }
        }

        /// <summary>
        /// Read-only from outside. The value changes only through FromXml and ToXml.
        /// </summary>
        public bool IsOnscreen
        {
            get { return m_onscreen; }
        }

        /// <summary>
        /// Returns true if the device's own driver is a controller that supports video, or if it is
        /// a controller proxy whose protocol device's driver does. Otherwise it returns false,
        /// including when no device is set.
        /// </summary>
        public bool DoesDeviceHaveOnscreen()
        {
            // variables
            bool res = false;

            // check for master device with onscreen by checking the driver
            if (m_device != null)
            {
                // The cast to IController relies on IsController being true only for drivers that
                // implement IController. Otherwise the cast throws InvalidCastException.
                if (m_device.Driver.IsController)
                {
                    if (((IController)m_device.Driver).SupportsVideo == true)
                    {
                        res = true;
                    }
                }

                // check to see if it is a connected device
                if (m_device.Driver.IsControllerProxy)
                {
                    // For a proxy, the check follows ProxyDevice.ProtocolDevice to the real
                    // controller's driver. The device object must therefore be a ProxyDevice
                    // whenever IsControllerProxy is true.
                    if (((IController)((ProxyDevice)m_device).ProtocolDevice.Driver).SupportsVideo == true)
                    {
                        res = true;
                    }
                }
            }

            // return the result
            return res;
        }

        /// <summary>
        /// Loads the device id and onscreen attributes from a &lt;navigator&gt; element, then
        /// derives onscreen from the device.
        /// </summary>
        public void FromXml(XmlNode node)
        {
            // variables
            int id = -1;

            // reset to defaults
            m_device = null;
            // Reset first, so a missing attribute cannot leave values from an earlier load.
            m_onscreen = false;

            // load device id
            if (node.Attributes["id"] != null)
            {
                // Non-numeric id text throws FormatException out of this method.
                id = Convert.ToInt32(node.Attributes["id"].Value);
            }
            // An id of -1 means no id attribute was present, and the device stays null.
            if (id != -1)
            {
                // The device is resolved by id through the shared item manager, so that manager
                // must be loaded first.
                m_device = C4System.Instance.ItemManager.DeviceFromID(id);
            }

            // load onscreen
            if (node.Attributes["onscreen"] != null)
            {
                // Convert.ToBoolean accepts "True" or "false" in any case, and throws
                // FormatException for values such as "1".
                m_onscreen = Convert.ToBoolean(node.Attributes["onscreen"].Value);
            }

            // The stored flag ends up as the device's video capability. Whatever value the
            // onscreen attribute held does not remain.
            m_onscreen = DoesDeviceHaveOnscreen();
        }

        /// <summary>
        /// Produces a standalone &lt;navigator&gt; element with the device id, the id of the
        /// device's room, and the onscreen flag.
        /// </summary>
        public string ToXml()
        {
            // create xml document
            XmlDocument xdoc = new XmlDocument();

            // create navigator element
            XmlElement navigatorElement = xdoc.CreateElement("navigator");
            xdoc.AppendChild(navigatorElement);

            // Recomputed before writing, so the sent flag matches the device's current capability.
            // As a side effect, this call also updates IsOnscreen.
            m_onscreen = DoesDeviceHaveOnscreen();

            // create attributes
            navigatorElement.SetAttribute("id", m_device != null ? m_device.ID.ToString() : "0");
            // m_device.Room must be non-null when a device is set, or this line throws
            // NullReferenceException.
            navigatorElement.SetAttribute("room_id", m_device != null ? m_device.Room.ID.ToString() : "0");
            // bool.ToString writes "True" or "False", which Convert.ToBoolean in FromXml reads
            // back.
            navigatorElement.SetAttribute("onscreen", m_onscreen.ToString());

            // return outer xml
            return xdoc.OuterXml;
        }
    }

    /// <summary>
    /// An announcement touchscreen.
    /// </summary>
    public class AnnouncementTouchScreen
    {
        // Variables
        private Device m_device;
        /// <summary>
        /// A volume of -1 means "not set", the same convention as AnnouncementRoom.
        /// </summary>
        private int m_volumeLevel;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AnnouncementTouchScreen()
        {
            // The empty state that FromXml fills in.
            m_device = null;
            m_volumeLevel = -1;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AnnouncementTouchScreen(Device device, int volumeLevel)
        {
            // Stores the device and volume as given, without any range check.
            m_device = device;
            m_volumeLevel = volumeLevel;
        }

        public string Name
        {
            // Returns null without a device, matching AnnouncementNavigator.
            get { if (m_device != null) { return m_device.Name; } return null; }
        }

        public override string ToString()
        {
            return Name;
        }

        public Device Device
        {
            get { return m_device; }
        }

        public int ID
        {
            // Returns 0 without a device. GetTouchScreen, HasTouchScreen and
            // RemoveTouchScreen(int) match on this value.
            get { if (m_device != null) { return m_device.ID; } return 0; }
        }

        public int RoomID
        {
            // Reads the device's Room, so a device without a room throws NullReferenceException
            // here.
            get { if (m_device != null) { return m_device.Room.ID; } return 0; }
        }

        /// <summary>
        /// A settable volume, for example from a control's slider. The new value is written out at
        /// the next ToXml.
        /// </summary>
        public int VolumeLevel
        {
            get { return m_volumeLevel; }
            set { m_volumeLevel = value; }
        }

        /// <summary>
        /// Loads a &lt;touchscreen&gt; element's id and volume. room_id is not read back because
        /// RoomID is derived from the device.
        /// </summary>
        public void FromXml(XmlNode node)
        {
            // variables
            int id = -1;

            // reset to defaults
            m_device = null;
            // Reset before reading, so absent attributes give a null device and a volume of -1.
            m_volumeLevel = -1;

            // load device id
            if (node.Attributes["id"] != null)
            {
                // Non-numeric id text throws FormatException.
                id = Convert.ToInt32(node.Attributes["id"].Value);
            }
            if (id != -1)
            {
                // The device lookup happens only when an id attribute was present, since id
                // otherwise stays -1.
                m_device = C4System.Instance.ItemManager.DeviceFromID(id);
            }

            // load volume
            if (node.Attributes.GetNamedItem("volume") != null)
            {
                // GetNamedItem("volume") and Attributes["volume"] find the same attribute, so the
                // check and the read agree.
                m_volumeLevel = Convert.ToInt32(node.Attributes["volume"].Value);
            }
        }

        /// <summary>
        /// Produces a standalone &lt;touchscreen&gt; element for Announcement.ToXml to embed.
        /// </summary>
        public string ToXml()
        {
            // create xml document
            XmlDocument xdoc = new XmlDocument();

            // create touchscreen element
            XmlElement touchscreenElement = xdoc.CreateElement("touchscreen");
            xdoc.AppendChild(touchscreenElement);

            // create attributes
            touchscreenElement.SetAttribute("id", m_device != null ? m_device.ID.ToString() : "0");
            // room_id is derived from the device's Room at serialize time. A device without a Room
            // throws here.
            touchscreenElement.SetAttribute("room_id", m_device != null ? m_device.Room.ID.ToString() : "0");
            // For example, device 21 in room 5 with volume 60 gives <touchscreen id="21"
            // room_id="5" volume="60" />.
            touchscreenElement.SetAttribute("volume", m_volumeLevel.ToString());

            // return outer xml
            return xdoc.OuterXml;
        }
    }

    /// <summary>
    /// An announcement.
    /// </summary>
    public class Announcement
    {
        // Variables
        private int m_id = 0;
        /// <summary>
        /// The name can be set only through the constructor or FromXml, since Name has no setter.
        /// </summary>
        private string m_name = "";

        // Video
        private string m_imageFile = "";
        private string m_displayText = "";
        /// <summary>
        /// The display device and variable ids stay 0 when the &lt;video&gt; element does not set
        /// them.
        /// </summary>
        private int m_displayID = 0;
        private int m_variableID = 0;
        private string m_variableName = "";
        /// <summary>
        /// The OK button is on by default, both here and in FromXml's reset, so a &lt;video&gt;
        /// element without OKButton keeps it.
        /// </summary>
        private bool m_okButton = true;
        private int m_videoDelay = 0;
        private int m_displayTimeout = 0;

        // Subscriptions
        private bool m_dynamic = false;
        /// <summary>
        /// advanced defaults to true and dynamic to false, here and in FromXml.
        /// </summary>
        private bool m_advanced = true;

        // Audio
        private bool m_isURL = false;
        private string m_audioFile = "";
        /// <summary>
        /// The audio delay default of 500 is repeated in FromXml. An announcement without a delay
        /// attribute therefore gets the same value whether built fresh or loaded.
        /// </summary>
        private int m_audioDelay = 500;
        private int m_audioStopDelay = 0;

        // Rooms, Navigators and Touchscreens
        private List<AnnouncementRoom> m_rooms = new List<AnnouncementRoom>();
        /// <summary>
        /// The three lists are created once per object and returned live by their properties.
        /// Callers share these exact list instances.
        /// </summary>
        private List<AnnouncementNavigator> m_navigators = new List<AnnouncementNavigator>();
        private List<AnnouncementTouchScreen> m_touchScreens = new List<AnnouncementTouchScreen>();

        /// <summary>
        /// A blank announcement with ID 0. AddAnnouncement sends it this way, and the controller's
        /// success reply supplies the real id.
        /// </summary>
        public Announcement()
        {
        }

        /// <summary>
        /// Sets only the name. The ID stays 0 until assigned from AddAnnouncement's return value or
        /// loaded through FromXml.
        /// </summary>
        public Announcement(string name)
        {
            m_name = name;
        }

        /// <summary>
        /// Settable so the id returned by AddAnnouncement can be stored on the object that was
        /// sent.
        /// </summary>
        public int ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public string ImageFile
        {
            get { return m_imageFile; }
            set { m_imageFile = value; }
        }

        public string DisplayText
        {
            get { return m_displayText; }
            set { m_displayText = value; }
        }

        public string VariableName
        {
            get { return m_variableName; }
            set { m_variableName = value; }
        }

        public int DisplayDeviceID
        {
            get { return m_displayID; }
            set { m_displayID = value; }
        }

        public int DisplayVariableID
        {
            get { return m_variableID; }
            set { m_variableID = value; }
        }

        public bool OKButton
        {
            get { return m_okButton; }
            set { m_okButton = value; }
        }

        public int VideoDelay
        {
            get { return m_videoDelay; }
            set { m_videoDelay = value; }
        }

        public int DisplayTimeout
        {
            get { return m_displayTimeout; }
            set { m_displayTimeout = value; }
        }

        public bool Dynamic
        {
            get { return m_dynamic; }
            set { m_dynamic = value; }
        }

        public bool Advanced
        {
            get { return m_advanced; }
            set { m_advanced = value; }
        }

        public bool IsUrl
        {
            get { return m_isURL; }
            set { m_isURL = value; }
        }

        public string AudioFile
        {
            get { return m_audioFile; }
            set { m_audioFile = value; }
        }

        public int AudioDelay
        {
            get { return m_audioDelay; }
            set { m_audioDelay = value; }
        }

        public int AudioStopDelay
        {
            get { return m_audioStopDelay; }
            set
            {
                if (value < 2000)
                {
                    m_audioStopDelay = value;
                }
                else
                {
                    m_audioStopDelay = value;
                }
            }
        }

        /// <summary>
        /// Returns the live list. Adding through it skips AddRoom's duplicate check, and changes
        /// are visible at the next ToXml.
        /// </summary>
        public List<AnnouncementRoom> Rooms
        {
            get { return m_rooms; }
        }

        /// <summary>
        /// Linear search that returns the first entry with a matching room id, or null. Entries
        /// without a room match id 0.
        /// </summary>
        public AnnouncementRoom GetRoom(int id)
        {
            foreach (AnnouncementRoom room in m_rooms)
            {
                if (room.ID == id)
                {
                    return room;
                }
            }
            return null;
        }

        /// <summary>
        /// Contains uses reference equality, since AnnouncementRoom does not override Equals. Two
        /// separate objects for room 5 are both added; only the same instance twice is skipped.
        /// </summary>
        public void AddRoom(AnnouncementRoom room)
        {
            if (m_rooms.Contains(room)) { return; }
            m_rooms.Add(room);
        }

        /// <summary>
        /// Removes only the first entry whose room id matches. Later duplicates stay in the list.
        /// </summary>
        public void RemoveRoom(int id)
        {
            foreach (AnnouncementRoom room in m_rooms)
            {
                if (room.ID == id)
                {
                    // The loop returns right after Remove. Continuing a foreach over a list
                    // changed this way would throw InvalidOperationException.
                    m_rooms.Remove(room);
                    return;
                }
            }
        }

        /// <summary>
        /// The live navigator list, shared with callers like Rooms.
        /// </summary>
        public List<AnnouncementNavigator> Navigators
        {
            get { return m_navigators; }
        }

        /// <summary>
        /// Returns the first navigator whose device id matches, or null.
        /// </summary>
        public AnnouncementNavigator GetNavigator(int id)
        {
            foreach (AnnouncementNavigator navigator in m_navigators)
            {
                if (navigator.ID == id)
                {
                    return navigator;
                }
            }
            return null;
        }

        /// <summary>
        /// The duplicate check is by reference. Two navigator objects for the same device are both
        /// kept.
        /// </summary>
        public void AddNavigator(AnnouncementNavigator navigator)
        {
            if (m_navigators.Contains(navigator)) { return; }
            m_navigators.Add(navigator);
        }

        /// <summary>
        /// Removes the first match only, then returns before the enumerator can see the changed
        /// list.
        /// </summary>
        public void RemoveNavigator(int id)
        {
            foreach (AnnouncementNavigator navigator in m_navigators)
            {
                if (navigator.ID == id)
                {
                    m_navigators.Remove(navigator);
                    return;
                }
            }
        }

        /// <summary>
        /// The live touchscreen list, as with Rooms and Navigators.
        /// </summary>
        public List<AnnouncementTouchScreen> TouchScreens
        {
            get { return m_touchScreens; }
        }

        /// <summary>
        /// Returns the first touchscreen whose device id matches, or null when none does.
        /// </summary>
        public AnnouncementTouchScreen GetTouchScreen(int id)
        {
            foreach (AnnouncementTouchScreen ts in m_touchScreens)
            {
                if (ts.ID == id)
                {
                    return ts;
                }
            }
            return null;
        }

        /// <summary>
        /// determines if the touchscreen is a part of the announcement element
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool HasTouchScreen(int id)
        {
            // The loop stops at the first match. The result is the same as checking
            // GetTouchScreen(id) against null.
            bool t = false;
            foreach (AnnouncementTouchScreen ts in m_touchScreens)
            {
                if (ts.ID == id)
                {
                    t = true;
                    break;
                }
            }
            return t;
        }

        /// <summary>
        /// Skips only the very same instance, by reference. A second object for the same device is
        /// added.
        /// </summary>
        public void AddTouchScreen(AnnouncementTouchScreen ts)
        {
            if (m_touchScreens.Contains(ts)) { return; }
            m_touchScreens.Add(ts);
        }

        /// <summary>
        /// Removes the first touchscreen with the given device id and returns at once, which keeps
        /// the foreach valid.
        /// </summary>
        public void RemoveTouchScreen(int id)
        {
            foreach (AnnouncementTouchScreen ts in m_touchScreens)
            {
                if (ts.ID == id)
                {
                    m_touchScreens.Remove(ts);
                    return;
                }
            }
        }

        /// <summary>
        /// Removes by reference, so an equal-looking but separate object is not removed.
        /// </summary>
        public void RemoveTouchScreen(AnnouncementTouchScreen ts)
        {
            try
            {
                m_touchScreens.Remove(ts);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds this object from an &lt;announcement&gt; element. Scalar fields are reset to
        /// their defaults before each group is read, so attributes left out of the XML fall back to
        /// defaults rather than older values.
        /// </summary>
        public void FromXml(XmlNode node)
        {
            // reset to defaults
            m_rooms.Clear();
            // Rooms and navigators are emptied here so a reload does not append to the entries
            // from an earlier load.
            m_navigators.Clear();

            // The id, name and subscription flags are reset before their attributes are checked.
            m_id = 0;
            m_name = "";
            m_dynamic = false;
            m_advanced = true;

            // load id
            if (node.Attributes["id"] != null)
            {
                // Non-numeric id text throws FormatException and stops the load part way through.
                m_id = Convert.ToInt32(node.Attributes["id"].Value);
            }

            // load name
            if (node.Attributes["name"] != null)
            {
                m_name = node.Attributes["name"].Value;
            }

            // Convert.ToBoolean accepts "True" or "false" in any case. Other text such as "1"
            // throws FormatException.
            if (node.Attributes["dynamic"] != null)
            {
                m_dynamic = Convert.ToBoolean(node.Attributes["dynamic"].Value);
            }

            if (node.Attributes["advanced"] != null)
            {
                m_advanced = Convert.ToBoolean(node.Attributes["advanced"].Value);
            }

            // load video properties
            m_imageFile = "";
            m_displayText = "";
            m_videoDelay = 0;
            m_displayTimeout = 0;
            m_displayID = 0;
            m_variableID = 0;
            m_variableName = "";
            m_okButton = true;

            // SelectSingleNode("video") looks only at direct children. A <video> element nested
            // deeper is not read, and the defaults set just above stay.
            XmlNode videoNode = node.SelectSingleNode("video");
            if (videoNode != null)
            {
                // Each attribute is read separately, so a <video> element with only some
                // attributes keeps the defaults for the rest.
                if (videoNode.Attributes["file"] != null) { m_imageFile = videoNode.Attributes["file"].Value; }
                if (videoNode.Attributes["text"] != null) { m_displayText = videoNode.Attributes["text"].Value; }
                // delay and timeout are parsed as integers. Non-numeric text throws
                // FormatException.
                if (videoNode.Attributes["delay"] != null) { m_videoDelay = Convert.ToInt32(videoNode.Attributes["delay"].Value); }
                if (videoNode.Attributes["timeout"] != null) { m_displayTimeout = Convert.ToInt32(videoNode.Attributes["timeout"].Value); }
                if (videoNode.Attributes["displayID"] != null) { m_displayID = Convert.ToInt32(videoNode.Attributes["displayID"].Value); }
                if (videoNode.Attributes["variableID"] != null) { m_variableID = Convert.ToInt32(videoNode.Attributes["variableID"].Value); }
                if (videoNode.Attributes["variableName"] != null) { m_variableName = videoNode.Attributes["variableName"].Value; }
                // OKButton stays true unless the attribute is present and parses to false.
                if (videoNode.Attributes["OKButton"] != null) { m_okButton = Convert.ToBoolean(videoNode.Attributes["OKButton"].Value); }
            }

            // load audio properties
            m_isURL = false;
            // Audio fields are reset before the element is read, including the 500 default for
            // delay.
            m_audioFile = "";
            m_audioDelay = 500;
            m_audioStopDelay = 0;
            // Like <video>, only a direct <audio> child is read.
            XmlNode audioNode = node.SelectSingleNode("audio");
            if (audioNode != null)
            {
                if (audioNode.Attributes["isurl"] != null) { m_isURL = Convert.ToBoolean(audioNode.Attributes["isurl"].Value); }
                if (audioNode.Attributes["file"] != null) { m_audioFile = audioNode.Attributes["file"].Value; }
                if (audioNode.Attributes["delay"] != null) { m_audioDelay = Convert.ToInt32(audioNode.Attributes["delay"].Value); }
                // The stop delay is read from the "delayStop" attribute, the same name ToXml
                // writes.
                if (audioNode.Attributes["delayStop"] != null) { m_audioStopDelay = Convert.ToInt32(audioNode.Attributes["delayStop"].Value); }

                // A file name with no extension gets ".wav" appended. For example, "chime" becomes
                // "chime.wav", while "chime.mp3" is left unchanged. An empty name stays empty.
                if (!string.IsNullOrEmpty(m_audioFile) && string.IsNullOrEmpty(System.IO.Path.GetExtension(m_audioFile)))
                {
                    m_audioFile += ".wav";
                }
            }

            // load rooms
            {
                // Relative XPath, so only room elements inside this announcement's own rooms child
                // are loaded, not those of other announcements in the same reply.
                XmlNodeList roomNodeList = node.SelectNodes("rooms/room");
                foreach (XmlNode roomNode in roomNodeList)
                {
                    AnnouncementRoom room = new AnnouncementRoom();
                    // Each room resolves its Room through the item manager as it loads.
                    room.FromXml(roomNode);
                    m_rooms.Add(room);
                }
            }

            // load navigators
            {
                // Navigators are loaded in document order. Each navigator's onscreen flag is
                // derived from its device during FromXml.
                XmlNodeList navigatorNodeList = node.SelectNodes("navigators/navigator");
                foreach (XmlNode navigatorNode in navigatorNodeList)
                {
                    AnnouncementNavigator navigator = new AnnouncementNavigator();
                    navigator.FromXml(navigatorNode);
                    m_navigators.Add(navigator);
                }
            }

            // load touchscreens
            {
                // Touchscreen entries are read from the touchscreens child and appended to the
                // current touchscreen list.
                XmlNodeList touchscreenNodeList = node.SelectNodes("touchscreens/touchscreen");
                foreach (XmlNode touchscreenNode in touchscreenNodeList)
                {
                    AnnouncementTouchScreen touchscreen = new AnnouncementTouchScreen();
                    // Each touchscreen resolves its device by id, and its volume stays -1 when the
                    // attribute is absent.
                    touchscreen.FromXml(touchscreenNode);
                    m_touchScreens.Add(touchscreen);
                }
            }
        }

        /// <summary>
        /// Writes the announcement as one &lt;announcement&gt; element with video, audio, rooms,
        /// navigators and touchscreens children. FromXml reads that same layout back.
        /// </summary>
        public string ToXml()
        {
            // create xml document
            XmlDocument xdoc = new XmlDocument();

            // create top element
            XmlElement announcementElement = xdoc.CreateElement("announcement");
            // The announcement element is the document root, so OuterXml returns just this element
            // with no XML declaration.
            xdoc.AppendChild(announcementElement);

            // create attributes
            announcementElement.SetAttribute("id", m_id.ToString());
            // SetAttribute escapes special characters in the name, so quotes or ampersands stay
            // valid XML.
            announcementElement.SetAttribute("name", m_name);
            announcementElement.SetAttribute("dynamic", m_dynamic.ToString());
            announcementElement.SetAttribute("advanced", m_advanced.ToString());

            // create video element
            XmlElement videoElement = xdoc.CreateElement("video");
            // All eight video attributes are written every time, even when they hold defaults.
            videoElement.SetAttribute("file", m_imageFile);
            videoElement.SetAttribute("text", m_displayText);
            videoElement.SetAttribute("delay", m_videoDelay.ToString());
            videoElement.SetAttribute("timeout", m_displayTimeout.ToString());
            videoElement.SetAttribute("displayID", m_displayID.ToString());
            videoElement.SetAttribute("variableID", m_variableID.ToString());
            videoElement.SetAttribute("variableName", m_variableName);
            videoElement.SetAttribute("OKButton", m_okButton.ToString());

            // add video element to announcement element
            announcementElement.AppendChild(videoElement);

            // create audio element
            XmlElement audioElement = xdoc.CreateElement("audio");
            // The audio element is written even with an empty file name. FromXml adds ".wav" only
            // when a name is present.
            audioElement.SetAttribute("isurl", m_isURL.ToString());
            audioElement.SetAttribute("file", m_audioFile);
            audioElement.SetAttribute("delay", m_audioDelay.ToString());
            audioElement.SetAttribute("delayStop", m_audioStopDelay.ToString());
            announcementElement.AppendChild(audioElement);

            // create rooms element
            XmlElement roomsElement = xdoc.CreateElement("rooms");

            // Child entries are collected as text and parsed in one step through InnerXml. Each
            // entry's ToXml must therefore give a well-formed element.
            StringBuilder roomsXML = new StringBuilder();
            foreach (AnnouncementRoom room in m_rooms)
            {
                // The "\r\n" separators become whitespace between the room elements and do not
                // affect the "rooms/room" selection in FromXml.
                roomsXML.Append(room.ToXml() + "\r\n");
            }
            // Setting InnerXml parses the joined text. An empty list gives an empty <rooms />
            // element.
            roomsElement.InnerXml = roomsXML.ToString();
            announcementElement.AppendChild(roomsElement);

            // create navigators element
            XmlElement navigatorsElement = xdoc.CreateElement("navigators");
            StringBuilder navigatorsXML = new StringBuilder();
            foreach (AnnouncementNavigator navigator in m_navigators)
            {
                navigatorsXML.Append(navigator.ToXml() + "\r\n");
            }
            // Building each navigator's XML also recomputes its onscreen flag, as a side effect of
            // serializing.
            navigatorsElement.InnerXml = navigatorsXML.ToString();
            announcementElement.AppendChild(navigatorsElement);

            // create touchscreens element
            XmlElement touchscreensElement = xdoc.CreateElement("touchscreens");
            StringBuilder touchscreensXML = new StringBuilder();
            foreach (AnnouncementTouchScreen touchscreen in m_touchScreens)
            {
                touchscreensXML.Append(touchscreen.ToXml() + "\r\n");
            }
            // Touchscreen entries are parsed the same way. Each entry's room_id is taken from its
            // device's Room while it is written.
            touchscreensElement.InnerXml = touchscreensXML.ToString();
            announcementElement.AppendChild(touchscreensElement);

            // return output
            return xdoc.OuterXml;
        }
    }
}
