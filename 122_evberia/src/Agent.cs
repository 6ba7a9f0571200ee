/*
 * Acts as the designer-side agent for a list of guest services. It loads the list once from the
 * driver and keeps it as a local cache. Its four controls read that cache and send add, edit,
 * remove and reorder commands. Add, edit and remove commands go out through DataToDriver without
 * touching the cache. The cache changes when the driver pushes service_added, service_removed or
 * service_changed XML to OnDataFromDriver, which then raises the matching event so the controls
 * can refresh. GetAllServices must run before any push, since pushes are dropped while the cache
 * is null. GuestServiceBase holds the shared Id and name and the XML helpers that both service
 * types use.
 */
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace evberia {
    /// <summary>
    /// Guest Services Driver Agent
    /// </summary>
    public class Agent : AgentBase {

        /// <summary>
        /// One logger for the class, used to record failures while parsing driver pushes.
        /// </summary>
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Driver Agent
        public Agent()
            : base("E3D838E8-07BB-4251-9201-18A186DDFBDA", "Guest Services", "evberia") {
        }

        #region shared variables and events
        /// <summary>
        /// The selected service; in this code it is assigned only through SelectedService, so every
        /// change raises the event.
        /// </summary>
        private GuestServiceBase m_selectedService = null;
        /// <summary>
        /// Cache of all services in driver order. It stays null until the first GetAllServices
        /// call, and OnDataFromDriver checks that before applying any push.
        /// </summary>
        private List<GuestServiceBase> m_services = null;

        public event SelectGuestServiceChangedEventHandler SelectedServiceChanged;
        
        public event ServiceAddedEventHandler ServiceAgentAdded;
        public event ServiceRemovedEventhandler ServiceAgentRemoved;
        public event ServiceChangedEventHandler ServiceAgentChanged;

        /// <summary>
        /// Raises SelectedServiceChanged only when a different reference is assigned. Assigning the
        /// same instance again, or null while already null, raises nothing.
        /// </summary>
        public GuestServiceBase SelectedService {
            get {
                return m_selectedService;
            }
            set {
                if (m_selectedService != value) {
                    m_selectedService = value;
                    if (SelectedServiceChanged != null)
                        SelectedServiceChanged(m_selectedService);
                }
            }
        }
        #endregion

        public override string SmallImage {
            get { return @"devices_sm\c4.gif"; }
        }

        public override string LargeImage {
            get { return @"devices_sm\c4.gif"; }
        }

        public override DriverEventList GetEvents() {
            return new DriverEventList();
        }

        /// <summary>
        /// Must stay in step with CreateControl. Each type answered true here has a case there, and
        /// any other type gets null.
        /// </summary>
        public override bool HasControl(DriverControlType controlType) {
            switch (controlType) {
                case DriverControlType.Events:
                case DriverControlType.Commands:
                case DriverControlType.View:
                case DriverControlType.Navigation:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each control receives this agent so it can read the cache and subscribe to the service
        /// events.
        /// </summary>
        public override Control CreateControl(DriverControlType controlType) {
            switch (controlType) {
                case DriverControlType.View:
                    return new ViewControl(this);

                case DriverControlType.Navigation:
                    return new NavigationControl(this);

                case DriverControlType.Commands:
                    return new CommandsControl(this);

                case DriverControlType.Events:
                    return new EventsControl(this);

            }
            return null;
        }

        /// <summary>
        /// Applies driver push notifications to the cache. The root element's name picks the
        /// action, and the payload element may sit at any depth because the lookups use //. Any
        /// parse or conversion failure, such as a non-numeric id, is caught and logged instead of
        /// being thrown to the caller.
        /// </summary>
        public override void OnDataFromDriver(string xml) {
            
            if (!String.IsNullOrEmpty(xml)) {
                try {
                    if (m_services == null)
                        return; // os_invalidate handles the reset back to null
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    string cmdName = doc.FirstChild.Name;

                    // A guest_service element takes precedence over a shortcut element. If neither
                    // is present, the message changes nothing.
                    if (cmdName == "service_added") {
                        XmlNode node = doc.SelectSingleNode("//guest_service");
                        if (node != null) {
                            GuestService service = new GuestService();
                            service.FromXml(node);
                            m_services.Add(service);
                            if (ServiceAgentAdded != null)
                                ServiceAgentAdded(service);
                            return;
                        }
                        node = doc.SelectSingleNode("//shortcut");
                        if (node != null) {
                            ShortcutService service = new ShortcutService();
                            service.FromXml(node);
                            m_services.Add(service);
                            if (ServiceAgentAdded != null)
                                ServiceAgentAdded(service);
                            return;
                        }
                    }

                    else if (cmdName == "service_removed") {
                        // The id comes from an id element's text. For example,
                        // <service_removed><id>7</id></service_removed> removes the cached service
                        // whose Id is 7. An id with no cached match raises no event.
                        XmlNode node = doc.SelectSingleNode("//id");
                        if (node != null) {
                            int id = Convert.ToInt32(node.InnerText);

                            foreach (GuestServiceBase service in m_services) {
                                if (service.Id == id) {
                                    // Breaking right after Remove is required, because continuing
                                    // a foreach over a List that has just been modified would
                                    // throw on the next step.
                                    m_services.Remove(service);
                                    if (ServiceAgentRemoved != null)
                                        ServiceAgentRemoved(service);
                                    break;
                                }
                            }
                        }
                    }

                    else if (cmdName == "service_changed") {
                        // A fresh object is parsed from the message only to carry the new values.
                        // The cached instance is then updated in place through Modify, so anyone
                        // holding that cached reference, such as one obtained from GetAllServices,
                        // sees the change.
                        GuestServiceBase service;

                        XmlNode node = doc.SelectSingleNode("//guest_service");
                        if (node != null) {
                            service = new GuestService();
                            service.FromXml(node);
                        }
                        else {
                            node = doc.SelectSingleNode("//shortcut");
                            if (node != null) {
                                service = new ShortcutService();
                                service.FromXml(node);
                            }
                            else {
                                return;
                            }
                        }

                        foreach (GuestServiceBase details in m_services) {
                            if (details.Id == service.Id) {
                                // ServiceAgentChanged receives the parsed object, not the cached
                                // instance it was copied into. An Id with no cached match changes
                                // nothing and raises no event.
                                details.Modify(service);
                                if (ServiceAgentChanged != null)
                                    ServiceAgentChanged(service);
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    log.Error("Error parsing DataFromDriver", ex);
                }
            }
        }

        /// <summary>
        /// On the first call, sends a synchronous GET_ALL_SERVICES request and caches the reply;
        /// later calls return the cache without asking the driver. Each call returns a new array,
        /// so callers cannot alter the cache through it.
        /// </summary>
        public GuestServiceBase[] GetAllServices() {
            if (m_services == null) {
                // The cache exists before the request is sent. An empty reply therefore leaves an
                // empty list that is never requested again, and driver pushes are applied from
                // then on.
                m_services = new List<GuestServiceBase>();
                DriverCommand cmd = new DriverCommand("GET_ALL_SERVICES");
                string xml = DataToDriverEx(cmd.Data);

                if (!String.IsNullOrEmpty(xml)) {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);

                    // Children of the reply's root are read in order. Elements other than
                    // guest_service and shortcut are skipped by the continue.
                    foreach (XmlNode node in doc.FirstChild.ChildNodes) {
                        GuestServiceBase service = null;
                        switch (node.LocalName) {
                            case "guest_service":
                                service = new GuestService();
                                service.FromXml(node);
                                break;

                            case "shortcut":
                                service = new ShortcutService();
                                service.FromXml(node);
                                break;

                            default:
                                continue;
                        }
                        m_services.Add(service);
                    }
                }
            }
            return m_services.ToArray();
        }

        /// <summary>
        /// Asks the driver to create a service; nothing is added locally, and the cache gains the
        /// entry when the driver answers with service_added. A guest service sends its fields, with
        /// the icon as its integer value. A shortcut sends only its shortcut id. The Id is never
        /// sent, and any other subtype sends nothing.
        /// </summary>
        public void AddService(GuestServiceBase service) {
            DriverCommand cmd = new DriverCommand("ADD_SERVICE");
            if (service is GuestService) {
                GuestService gs = service as GuestService;
                cmd.AddStaticParameter("name", "STRING", gs.Name);
                cmd.AddStaticParameter("description", "STRING", gs.Description);
                cmd.AddStaticParameter("icon", "INTEGER", ((int)gs.Icon).ToString());
                cmd.AddStaticParameter("delay", "INTEGER", gs.ResetDelay.ToString());
                cmd.AddStaticParameter("operarequest", "INTEGER", gs.OperaRequest.ToString());
            } 
            else if(service is ShortcutService) {
                ShortcutService ss = service as ShortcutService;
                cmd.AddStaticParameter("type", "STRING", "shortcut");
                cmd.AddStaticParameter("shortcut_id", "INTEGER", ss.shortcutId.ToString());
            } 
            else {
                return;
            }
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Sends the whole serialized service as one parameter named after its root element.
        /// Anything that is not a GuestService is sent as a shortcut. The cache updates when
        /// service_changed comes back.
        /// </summary>
        public void ModifyService(GuestServiceBase service) {
            DriverCommand cmd = new DriverCommand("EDIT_SERVICE");
            if (service is GuestService) {
                cmd.AddStaticParameter("guest_service", service.ToXml());
            } 
            else {
                cmd.AddStaticParameter("shortcut", service.ToXml());
            }
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Sends only the id, and a null service sends nothing. The cached entry stays until the
        /// driver reports service_removed.
        /// </summary>
        public void RemoveGuestService(GuestServiceBase service) {
            if (service != null) {
                DriverCommand cmd = new DriverCommand("REMOVE_SERVICE");
                cmd.AddStaticParameter("id", "INTEGER", service.Id.ToString());
                DataToDriver(cmd.Data);
            }
        }

        /// <summary>
        /// Moves an entry within the cache, then sends the full new order as comma-separated ids.
        /// The cache must already be loaded, and both indexes must be valid for RemoveAt and
        /// Insert. For ids 5,7,9 and ReorderList(2, 0), the list becomes 9,5,7 and the order sent
        /// is "9,5,7". Unlike the other edits, this one changes the cache before the driver
        /// answers.
        /// </summary>
        public void ReorderList(int oldIndex, int newIndex) {
            GuestServiceBase temp = m_services[oldIndex];
            m_services.RemoveAt(oldIndex);
            m_services.Insert(newIndex, temp);

            // An item was just reinserted, so index 0 always exists here.
            string guid = m_services[0].Id.ToString();
            for (int i = 1; i < this.m_services.Count; i++) {
                guid += "," + m_services[i].Id.ToString();
            }

            // command: REORDER_SERVICES
            // parameter: (STRING) order
            DriverCommand cmd = new DriverCommand("REORDER_SERVICES");
            cmd.AddStaticParameter("order", "STRING", guid);
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Returns the ID of the first SystemItem named Guest Services, or -1 if none matches.
        /// Items of other types are passed over.
        /// </summary>
        public int get_item_id() {
            int result = -1;
            foreach (object item in C4System.Instance.ItemManager.GetAllItems()) {
                if (item is SystemItem) {
                    SystemItem _item = item as SystemItem;
                    if (_item.Name == ("Guest Services")) {
                        result = _item.ID;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion
    }


    /// <summary>
    /// Shared base for the two kinds of service. Id links a cached entry to driver messages, and
    /// the static helpers turn possibly missing XML nodes into values, falling back to defaults.
    /// </summary>
    public abstract class GuestServiceBase {

        public int Id;

        public virtual string Name {
            get { return _name; }
            set { _name = value; }
        }

        protected static string NodeToText(XmlNode node) {
            return NodeToText(node, "");
        }

        /// <summary>
        /// A null node, such as an absent attribute, gives the default; otherwise the node's Value
        /// is trimmed.
        /// </summary>
        protected static string NodeToText(XmlNode node, string defaultValue) {
            string result = defaultValue;
            if (node != null)
                result = node.Value.Trim();
            return result;
        }

        protected static bool NodeToBool(XmlNode node) {
            return NodeToBool(node, false);
        }

        /// <summary>
        /// A number counts as true when it is nonzero, so "2" is true. Other text is true only when
        /// it is "true" in any letter case. Parsing can only move the result to true, so "0" or
        /// "no" return defaultValue. A missing node reads as "", which passes neither test.
        /// </summary>
        protected static bool NodeToBool(XmlNode node, bool defaultValue) {
            bool result = defaultValue; int int_result;
            string val = NodeToText(node);
            if (int.TryParse(val, out int_result)) {
                if (int_result != 0)
                    result = true;
            } 
            else {
                if (String.Compare(val, "true", true) == 0)
                    result = true;
            }
            return result;
        }

        protected static int NodeToInt(XmlNode node) {
            return NodeToInt(node, 0);
        }

        /// <summary>
        /// Missing or non-numeric text, such as "abc" or "", returns defaultValue.
        /// </summary>
        protected static int NodeToInt(XmlNode node, int defaultValue) {
            int result;
            if (!int.TryParse(NodeToText(node), out result))
                result = defaultValue;
            return result;
        }

        /// <summary>
        /// For an enum, new T() is its zero value, and that value is used when the node is missing.
        /// </summary>
        protected static T NodeToEnum<T>(XmlNode node) where T : new() {
            T defaultValue = new T();
            return NodeToEnum<T>(node, defaultValue);
        }

        protected static T NodeToEnum<T>(XmlNode node, T defaultValue) {
            T result = defaultValue;
            if (node != null) {
                // Enum.Parse accepts a member name or a numeric string such as "3". Text that is
                // neither throws, and OnDataFromDriver then logs it.
                result = (T)Enum.Parse(result.GetType(), node.Value);
            }
            return result;
        }

        protected string _name = "";

        /// <summary>
        /// Modify copies another instance's values into this one. FromXml and ToXml read and write
        /// the element that driver messages carry.
        /// </summary>
        public abstract void Modify(GuestServiceBase service);
        public abstract void FromXml(XmlNode node);
        public abstract string ToXml();


    }

}
