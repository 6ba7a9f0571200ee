/*
 * Turns UI definition XML and driver messages into objects and commands for a media service
 * driver. Child elements are grouped by name into item data, which filters and command parameter
 * sources read. Each parameter source resolves command parameters from one place: system
 * variables, a selected list row, screen data, paging state, a search, a notification context or
 * edited settings. DeviceCmd.Build asks a source for each parameter and serializes the result as
 * an args XML fragment, which Driver.SendDeviceCmd sends with a sequence number and navigator id.
 * Driver.OnDataFromDriver routes each RESPONSE to the completion handler registered for its
 * sequence or to DataReceived, and each EVENT to NavigatorEvent.
 */
namespace media_service
{
    using Quasario.Client;
    using Quasario.Client.Settings;
    using Quasario.Common.Driver;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Maps each child element name to every child node with that name, so repeated elements keep
    /// all occurrences; the readers in this file use only the first node of each list.
    /// </summary>
    public abstract class ItemDataBase : Dictionary<string, List<XmlNode>>
    {
        protected ItemDataBase()
        {
        }

        public bool ApplyFilter(Filter filter)
        {
            // A missing property compares as the empty string, so a filter that lists "" as valid
            // lets items without the property pass.
            string propertyValue = "";
            if (this.ContainsKey(filter.Property))
            {
                propertyValue = this[filter.Property][0].InnerText;
            }
            bool passes = true;
            // Valid values form an allow list: when any are given, the value must equal one of
            // them exactly (ordinal, case-sensitive). An empty list allows every value.
            if (filter.ValidValues.Count > 0)
            {
                passes = false;
                foreach (string validValue in filter.ValidValues)
                {
                    if (propertyValue == validValue)
                    {
                        passes = true;
                        break;
                    }
                }
            }
            // Invalid values are checked only after the allow list passed, so a value in both
            // lists is rejected. Example: valid {"a","b"}, invalid {"b"}: "a" passes, "b" and "c"
            // fail.
            if (passes && (filter.InvalidValues.Count > 0))
            {
                foreach (string invalidValue in filter.InvalidValues)
                {
                    if (propertyValue == invalidValue)
                    {
                        passes = false;
                        break;
                    }
                }
            }
            return passes;
        }

        /// <summary>
        /// Returns the text of the first node stored under key, or "" when the key is absent; an
        /// element with no content also gives "", so callers cannot tell the two apart.
        /// </summary>
        public string get(string key)
        {
            List<XmlNode> list;
            if (base.TryGetValue(key, out list))
            {
                return list[0].InnerText;
            }
            return "";
        }
    }

    public class ScreenData : ItemDataBase
    {
        /// <summary>
        /// A null node gives an empty map. Every child node is grouped, so text or comment children
        /// land under names such as "#text" alongside elements.
        /// </summary>
        public ScreenData(XmlNode node)
        {
            if (node != null)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    List<XmlNode> list;
                    if (!base.TryGetValue(child.Name, out list))
                    {
                        list = new List<XmlNode>();
                        base.Add(child.Name, list);
                    }
                    list.Add(child);
                }
            }
        }
    }

    public class ListItemData : ItemDataBase
    {
        /// <summary>
        /// Built the same way as ScreenData; list view rows carry instances of this type in their
        /// Tag, which ListViewCommandParamSource reads back.
        /// </summary>
        public ListItemData(XmlNode node)
        {
            if (node != null)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    List<XmlNode> list;
                    if (!base.TryGetValue(child.Name, out list))
                    {
                        list = new List<XmlNode>();
                        base.Add(child.Name, list);
                    }
                    list.Add(child);
                }
            }
        }
    }

    /// <summary>
    /// Base resolver for SYSTEM and MENU parameters; subclasses override HandleParam for their own
    /// parameter types and mostly fall back to this one for the rest.
    /// </summary>
    public class CommandParamSource
    {
        private ICommandSystemData m_system;

        public CommandParamSource(ICommandSystemData system)
        {
            this.m_system = system;
        }

        /// <summary>
        /// Reads the item field named by param.Value (not param.Name), first node only; an absent
        /// field gives "".
        /// </summary>
        protected static string BuildCommandParamString(CommandParam param, ItemDataBase item)
        {
            if (item.ContainsKey(param.Value))
            {
                return item[param.Value][0].InnerText;
            }
            return "";
        }

        /// <summary>
        /// Return contract for every source: Handled adds value as an argument, Skip leaves the
        /// parameter out, and Fail makes DeviceCmd.Build abort with null. This base never returns
        /// Fail, and a null Type is skipped.
        /// </summary>
        public virtual HandleParamReturn HandleParam(CommandParam param, out string value)
        {
            value = "";
            string type = param.Type;
            if (type != null)
            {
                if (type != "SYSTEM")
                {
                    // Any type other than SYSTEM and MENU is not resolved here.
                    if (type != "MENU")
                    {
                        return CommandParamSource.HandleParamReturn.Skip;
                    }
                    // MENU ignores param.Value and always reads the system variable "menu"; a
                    // failed lookup or an empty result is a Skip, not a Fail.
                    if ((this.m_system.GetSystemVariable("menu", out value) && !string.IsNullOrEmpty(value)))
                    {
                        return CommandParamSource.HandleParamReturn.Handled;
                    }
                }
                else if ((this.m_system.GetSystemVariable(param.Value, out value) && !string.IsNullOrEmpty(value)))
                {
                    return CommandParamSource.HandleParamReturn.Handled;
                }
                // Reached when a SYSTEM or MENU lookup failed or came back empty; value is not
                // reset, so it keeps whatever GetSystemVariable wrote.
                return CommandParamSource.HandleParamReturn.Skip;
            }
            return CommandParamSource.HandleParamReturn.Skip;
        }

        public enum HandleParamReturn
        {
            Handled,
            Skip,
            Fail
        }
    }

    /// <summary>
    /// Resolves FIRST_SELECTED from a fixed item supplied at construction rather than from a live
    /// selection.
    /// </summary>
    public class ItemDataCommandParamSource : CommandParamSource
    {
        public ItemDataCommandParamSource(ICommandSystemData system, ItemDataBase data) : base(system)
        {
            this.Data = data;
        }

        public override HandleParamReturn HandleParam(CommandParam param, out string value)
        {
            value = "";
            string type = param.Type;
            if (type != null)
            {
                if (type != "FIRST_SELECTED")
                {
                    return base.HandleParam(param, out value);
                }
                // With no data, FIRST_SELECTED falls through to Skip without consulting the base
                // class.
                if (this.Data != null)
                {
                    value = CommandParamSource.BuildCommandParamString(param, this.Data);
                    if (!string.IsNullOrEmpty(value))
                    {
                        return CommandParamSource.HandleParamReturn.Handled;
                    }
                    return CommandParamSource.HandleParamReturn.Skip;
                }
            }
            return CommandParamSource.HandleParamReturn.Skip;
        }

        public ItemDataBase Data { get; private set; }
    }

    /// <summary>
    /// Template for sources whose selection can change: GetSelectedItem is called afresh each time
    /// a FIRST_SELECTED parameter is resolved.
    /// </summary>
    public abstract class SelectableCommandParamSource : CommandParamSource
    {
        public SelectableCommandParamSource(ICommandSystemData system) : base(system)
        {
        }

        public abstract ItemDataBase GetSelectedItem();
        public override HandleParamReturn HandleParam(CommandParam param, out string value)
        {
            value = "";
            string type = param.Type;
            if (type != null)
            {
                if (type != "FIRST_SELECTED")
                {
                    return base.HandleParam(param, out value);
                }
                // A null selection, or a selected item lacking the field, ends in Skip; the SYSTEM
                // and MENU types go to the base instead.
                ItemDataBase selectedItem = this.GetSelectedItem();
                if (selectedItem == null)
                {
                    return CommandParamSource.HandleParamReturn.Skip;
                }
                value = CommandParamSource.BuildCommandParamString(param, selectedItem);
                if (!string.IsNullOrEmpty(value))
                {
                    return CommandParamSource.HandleParamReturn.Handled;
                }
            }
            return CommandParamSource.HandleParamReturn.Skip;
        }
    }

    /// <summary>
    /// Treats the whole screen's data as the selected item, so FIRST_SELECTED reads fields of the
    /// screen itself.
    /// </summary>
    public class ScreenCommandParamSource : SelectableCommandParamSource
    {
        private ScreenData m_data;

        public ScreenCommandParamSource(ICommandSystemData system, ScreenData data) : base(system)
        {
            this.m_data = data;
        }

        public override ItemDataBase GetSelectedItem()
        {
            return this.m_data;
        }
    }

    public class ListViewCommandParamSource : SelectableCommandParamSource
    {
        public ListViewCommandParamSource(ICommandSystemData system, System.Windows.Forms.ListView listView) : base(system)
        {
            this.ListViewControl = listView;
        }

        /// <summary>
        /// Only the first selected row counts; a row whose Tag is not ListItemData yields null from
        /// the cast, which the base turns into Skip.
        /// </summary>
        public override ItemDataBase GetSelectedItem()
        {
            if (this.ListViewControl.SelectedItems.Count == 0)
            {
                return null;
            }
            return (this.ListViewControl.SelectedItems[0].Tag as ListItemData);
        }

        public System.Windows.Forms.ListView ListViewControl { get; private set; }
    }

    /// <summary>
    /// Paging cursor shared by list loading and parameter resolution: Start is the current offset
    /// or page number, Count the page size.
    /// </summary>
    public class PaginableListViewInfo
    {
        public PaginableListViewInfo(ListScreen screen, int count)
        {
            this.Screen = screen;
            // Page style numbers pages from 1; other styles, and a null screen, start at offset 0.
            this.Start = ((screen != null) && (screen.PaginationStyle == PaginationStyle.Page)) ? 1 : 0;
            this.Count = count;
        }

        /// <summary>
        /// Moves to the next page. Example with Count 25: Offset or Alpha goes 0, 25, 50; Page goes
        /// 1, 2, 3. Style None or a null screen leaves Start unchanged.
        /// </summary>
        public void Next()
        {
            if (this.Screen != null)
            {
                switch (this.Screen.PaginationStyle)
                {
                    case PaginationStyle.Offset:
                    case PaginationStyle.Alpha:
                        this.Start += this.Count;
                        break;

                    case PaginationStyle.Page:
                        this.Start++;
                        break;
                }
            }
        }

        public int Count { get; set; }

        public ListScreen Screen { get; private set; }

        public int Start { get; set; }
    }

    public class PaginableListViewCommandParamSource : ListViewCommandParamSource
    {
        public PaginableListViewCommandParamSource(ICommandSystemData system, PaginableListViewInfo info, System.Windows.Forms.ListView listView) : base(system, listView)
        {
            this.Info = info;
        }

        /// <summary>
        /// Paging parameters are answered only when the screen's pagination style supports them;
        /// otherwise, including a null Screen, the call falls back to the list view source so
        /// FIRST_SELECTED, SYSTEM and MENU still resolve.
        /// </summary>
        public override HandleParamReturn HandleParam(CommandParam param, out string value)
        {
            if (this.Info.Screen != null)
            {
                string type = param.Type;
                if (type != null)
                {
                    // DATA_OFFSET reports Start for the Offset and Alpha styles only.
                    if (type != "DATA_OFFSET")
                    {
                        if (type == "DATA_PAGE")
                        {
                            // DATA_PAGE reports Start only for the Page style, e.g. "1" for the
                            // first page.
                            if (this.Info.Screen.PaginationStyle == PaginationStyle.Page)
                            {
                                // Invariant culture keeps the number free of locale-specific
                                // formatting.
                                value = this.Info.Start.ToString(CultureInfo.InvariantCulture);
                                return CommandParamSource.HandleParamReturn.Handled;
                            }
                        }
                        else if (type == "DATA_COUNT")
                        {
                            // Taken together this holds for every style except None.
                            if ((this.Info.Screen.PaginationStyle != PaginationStyle.None) || (this.Info.Screen.PaginationStyle == PaginationStyle.Alpha))
                            {
                                value = this.Info.Count.ToString(CultureInfo.InvariantCulture);
                                return CommandParamSource.HandleParamReturn.Handled;
                            }
                        }
                    }
                    else if ((this.Info.Screen.PaginationStyle == PaginationStyle.Offset) || (this.Info.Screen.PaginationStyle == PaginationStyle.Alpha))
                    {
                        value = this.Info.Start.ToString(CultureInfo.InvariantCulture);
                        return CommandParamSource.HandleParamReturn.Handled;
                    }
                }
            }
            return base.HandleParam(param, out value);
        }

        public PaginableListViewInfo Info { get; private set; }
    }

    public class SearchCommandParamSource : CommandParamSource
    {
        public SearchCommandParamSource(ICommandSystemData system, string query, string filter) : base(system)
        {
            this.SearchQuery = query;
            this.SearchFilter = filter;
        }

        /// <summary>
        /// SEARCH and SEARCH_FILTER are Handled even when the stored string is null or empty; every
        /// other type is skipped with no fallback to the base, so this source does not resolve
        /// SYSTEM or MENU.
        /// </summary>
        public override HandleParamReturn HandleParam(CommandParam param, out string value)
        {
            string type = param.Type;
            if (type != null)
            {
                if (type != "SEARCH")
                {
                    if (type != "SEARCH_FILTER")
                    {
                        value = "";
                        return CommandParamSource.HandleParamReturn.Skip;
                    }
                }
                else
                {
                    value = this.SearchQuery;
                    return CommandParamSource.HandleParamReturn.Handled;
                }
                // Only SEARCH_FILTER reaches here.
                value = this.SearchFilter;
                return CommandParamSource.HandleParamReturn.Handled;
            }
            value = "";
            return CommandParamSource.HandleParamReturn.Skip;
        }

        public string SearchQuery { get; private set; }

        public string SearchFilter { get; private set; }
    }

    public class NotificationCommandParamSource : CommandParamSource
    {
        /// <summary>
        /// The context is wrapped as ListItemData, so a null context gives an empty map and every
        /// FIRST_SELECTED lookup skips.
        /// </summary>
        public NotificationCommandParamSource(ICommandSystemData system, NotificationBase notification, XmlNode context) : base(system)
        {
            this.Notification = notification;
            this.Context = new ListItemData(context);
        }

        private string BuildCommandParamString(CommandParam param)
        {
            if (this.Context.ContainsKey(param.Value))
            {
                return this.Context[param.Value][0].InnerText;
            }
            return "";
        }

        /// <summary>
        /// Supports FIRST_SELECTED only, read from the context field named by param.Value; any
        /// other type, including SYSTEM and MENU, is skipped.
        /// </summary>
        public override CommandParamSource.HandleParamReturn HandleParam(CommandParam param, out string value)
        {
            string type = param.Type;
            if ((type != null) && (type == "FIRST_SELECTED"))
            {
                value = this.BuildCommandParamString(param);
                if (string.IsNullOrEmpty(value))
                {
                    return CommandParamSource.HandleParamReturn.Skip;
                }
            }
            else
            {
                value = "";
                return CommandParamSource.HandleParamReturn.Skip;
            }
            return CommandParamSource.HandleParamReturn.Handled;
        }

        public NotificationBase Notification { get; private set; }

        public ListItemData Context { get; private set; }
    }

    /// <summary>
    /// Resolves FIRST_SELECTED from settings values keyed by settings item, matched through the
    /// item's property name.
    /// </summary>
    public class SettingsItemCommandParamSource : CommandParamSource
    {
        private Dictionary<SettingsItemWithPropertyNameBase, string> m_settingsItemValues;

        public SettingsItemCommandParamSource(ICommandSystemData system) : base(system)
        {
            this.m_settingsItemValues = new Dictionary<SettingsItemWithPropertyNameBase, string>();
        }

        public SettingsItemCommandParamSource(ICommandSystemData system, Dictionary<SettingsItemWithPropertyNameBase, string> settingsItemValues) : base(system)
        {
            // The dictionary is kept by reference, so entries the caller changes later are seen
            // when parameters are resolved.
            this.m_settingsItemValues = settingsItemValues;
        }

        /// <summary>
        /// Linear search by PropertyName; if several items share a name, the first in dictionary
        /// enumeration order wins. No match gives string.Empty.
        /// </summary>
        private string getPropertyValue(string propertyName)
        {
            foreach (SettingsItemWithPropertyNameBase settingsItem in this.m_settingsItemValues.Keys)
            {
                if (settingsItem.PropertyName == propertyName)
                {
                    return this.m_settingsItemValues[settingsItem];
                }
            }
            return string.Empty;
        }

        public override CommandParamSource.HandleParamReturn HandleParam(CommandParam param, out string value)
        {
            string type = param.Type;
            if (type != null)
            {
                if (type != "FIRST_SELECTED")
                {
                    return base.HandleParam(param, out value);
                }
                // Looks up by param.Name rather than param.Value, and reports Handled even for an
                // empty value, so the argument is sent empty instead of left out.
                value = this.getPropertyValue(param.Name);
                return CommandParamSource.HandleParamReturn.Handled;
            }
            return base.HandleParam(param, out value);
        }
    }

    /// <summary>
    /// A command name plus named arguments; the dictionary entries become the args XML sent to the
    /// driver.
    /// </summary>
    public class DeviceCmd : Dictionary<string, string>
    {
        private string m_command;

        public DeviceCmd(string command)
        {
            this.m_command = command;
        }

        /// <summary>
        /// Builds the command name alone; the parameters of cmd are ignored.
        /// </summary>
        public static DeviceCmd Build(Command cmd)
        {
            return new DeviceCmd(cmd.Name);
        }

        public static DeviceCmd Build(Command cmd, CommandParamSource source)
        {
            DeviceCmd deviceCmd = new DeviceCmd(cmd.Name);
            // Only protocol commands get arguments; other command types produce the name alone.
            if (cmd.Type == CommandType.Protocol)
            {
                foreach (CommandParam param in cmd.Params.Values)
                {
                    // DEFAULT parameters use their configured value and are left out when it is
                    // empty; they never reach the source.
                    if (param.Type == "DEFAULT")
                    {
                        if (!string.IsNullOrEmpty(param.Value))
                        {
                            deviceCmd.Add(param.Name, param.Value);
                        }
                    }
                    else if (source != null)
                    {
                        string str;
                        // Skip leaves the argument out, while Fail aborts the whole build and
                        // returns null, so callers must check for null before sending.
                        // Dictionary.Add throws if two parameters share a Name.
                        switch (source.HandleParam(param, out str))
                        {
                            case CommandParamSource.HandleParamReturn.Handled:
                                deviceCmd.Add(param.Name, str);
                                break;

                            case CommandParamSource.HandleParamReturn.Fail:
                                return null;
                        }
                    }
                }
            }
            return deviceCmd;
        }

        /// <summary>
        /// Serializes as an args element holding one arg element per entry, with the name attribute
        /// set and the value written as escaped text. Example: {"id":"7"} gives &lt;args&gt;&lt;arg
        /// name="id"&gt;7&lt;/arg&gt;&lt;/args&gt;; no entries give &lt;args /&gt;.
        /// </summary>
        public string toXml()
        {
            StringWriter w = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(w)
            {
                Namespaces = false
            };
            writer.WriteStartElement("args");
            foreach (KeyValuePair<string, string> pair in this)
            {
                writer.WriteStartElement("arg");
                writer.WriteAttributeString("name", pair.Key);
                writer.WriteValue(pair.Value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.Close();
            return w.ToString();
        }

        public string Command
        {
            get
            {
                return this.m_command;
            }
        }

        /// <summary>
        /// Serialized again on every read.
        /// </summary>
        public string Data
        {
            get
            {
                return this.toXml();
            }
        }
    }

    /// <summary>
    /// Proxy to the media service driver: sends DEVICE_CMD requests and dispatches the responses
    /// and events that come back.
    /// </summary>
    public class Driver : ProxyBase
    {
        /// <summary>
        /// Static, so sequence numbers are shared by all Driver instances in the process; the first
        /// command gets 1.
        /// </summary>
        private static int m_seq = 0;
        /// <summary>
        /// Navigator id made of a fixed prefix and a GUID created once per process; responses are
        /// accepted only when they echo it.
        /// </summary>
        private static string m_navid = ("Composer " + Guid.NewGuid().ToString());
        /// <summary>
        /// Pending callbacks keyed by sequence number; each is removed when its response arrives.
        /// Unlike m_seq this map belongs to each instance.
        /// </summary>
        private Dictionary<int, DeviceCmdCompletionHandler> m_completionHandlers = new Dictionary<int, DeviceCmdCompletionHandler>();

        public Driver() : base("100029", "MediaService", "media_service")
        {
        }

        public int SendDeviceCmd(DeviceCmd cmd, Room room)
        {
            return this.SendDeviceCmd(cmd, room, null);
        }

        /// <summary>
        /// The handler is registered before the command goes out, so it is already in place
        /// whenever the matching response is processed.
        /// </summary>
        public int SendDeviceCmd(DeviceCmd cmd, Room room, DeviceCmdCompletionHandler handler)
        {
            int seq = ++m_seq;
            if (handler != null)
            {
                m_completionHandlers.Add(seq, handler);
            }
            DriverCommand command = new DriverCommand("DEVICE_CMD");
            command.AddStaticParameter("NAVID", m_navid);
            command.AddStaticParameter("SEQ", seq);
            command.AddStaticParameter("CMD", cmd.Command);
            // Without a room, ROOMID is sent as 0.
            command.AddStaticParameter("ROOMID", (room != null) ? room.ID : 0);
            command.AddStaticParameter("CMDARGS", cmd.Data);
            base.DataToDriverEx(command.Data);
            // The sequence number lets callers without a handler match responses raised through
            // DataReceived.
            return seq;
        }

        public UI GetUI()
        {
            return new UI(base.GetCapabilityNode("UI"));
        }

        public string GetTranslationUrl()
        {
            // The capability text is wrapped in a root element so it parses as one document even
            // when it holds several sibling elements. Returns null when no translation_url child
            // exists; malformed XML becomes a UIException.
            string s = "<navigator_display_option>" + base.GetCapability("navigator_display_option") + "</navigator_display_option>";
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(s);
                XmlNode node = document.SelectSingleNode("navigator_display_option/translation_url");
                if (node != null)
                {
                    return node.InnerText;
                }
            }
            catch (XmlException)
            {
                throw new UIException("Error paring navigator_display_option tag");
            }
            return null;
        }

        /// <summary>
        /// The reply returned by DataToDriverEx goes through the same dispatch as data arriving
        /// from the driver later.
        /// </summary>
        public void GetProperties()
        {
            DriverCommand command = new DriverCommand("GET_PROPERTIES");
            string str = base.DataToDriverEx(command.Data);
            this.OnDataFromDriver(str);
        }

        /// <summary>
        /// Handles two message shapes. A RESPONSE is used only when its NAVID matches this
        /// process's id, and is routed by SEQ; an EVENT is accepted when its NAVID is empty or
        /// matches.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);
                XmlNode node = document.SelectSingleNode("/RESPONSE");
                if (node != null)
                {
                    XmlNode child = node.SelectSingleNode("NAVID");
                    if ((child != null) && (child.InnerText == m_navid))
                    {
                        // A missing or unparseable SEQ gives key -1; with no handler registered
                        // under it, the data goes to DataReceived with seq -1.
                        int key = -1;
                        child = node.SelectSingleNode("SEQ");
                        if ((child != null) && !int.TryParse(child.InnerText, out key))
                        {
                            key = -1;
                        }
                        XmlNode dataNode = node.SelectSingleNode("DATA");
                        XmlDocument dataDocument = new XmlDocument();
                        if (dataNode != null)
                        {
                            // The DATA element's text is itself XML; wrapping it in a DATA element
                            // lets it hold several top-level elements. With XmlResolver null,
                            // external references are not resolved.
                            using (XmlTextReader reader = new XmlTextReader(new StringReader("<DATA>" + dataNode.InnerText + "</DATA>"))
                            {
                                Namespaces = false,
                                XmlResolver = null
                            })
                            {
                                dataDocument.Load(reader);
                            }
                        }
                        // Handlers receive the wrapping DATA element, or null when no DATA came
                        // back because the empty document has no FirstChild. The entry is removed
                        // before the call, so each handler runs at most once.
                        if (m_completionHandlers.ContainsKey(key))
                        {
                            DeviceCmdCompletionHandler handler = m_completionHandlers[key];
                            this.m_completionHandlers.Remove(key);
                            handler(dataDocument.FirstChild);
                        }
                        else if (this.DataReceived != null)
                        {
                            // Responses with no registered handler, including those to commands
                            // sent without one, are raised here.
                            this.DataReceived(key, dataDocument.FirstChild);
                        }
                    }
                }
                else
                {
                    XmlNode eventNode = document.SelectSingleNode("/EVENT");
                    if (eventNode != null)
                    {
                        bool accepted = false;
                        int[] rooms = null;
                        XmlNode child = eventNode.SelectSingleNode("NAVID");
                        // An event without a NAVID goes to every navigator. ROOMS is a
                        // comma-separated list: "1,,x,3" gives [1, 3], skipping empty and
                        // non-numeric entries; rooms stays null when ROOMS is missing or empty.
                        if ((child == null) || string.IsNullOrEmpty(child.InnerText))
                        {
                            child = eventNode.SelectSingleNode("ROOMS");
                            if ((child != null) && !string.IsNullOrEmpty(child.InnerText))
                            {
                                List<int> list = new List<int>();
                                foreach (string roomText in child.InnerText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    int item;
                                    if (int.TryParse(roomText, out item))
                                    {
                                        list.Add(item);
                                    }
                                }
                                rooms = list.ToArray();
                            }
                            accepted = true;
                        }
                        else if (child.InnerText == m_navid)
                        {
                            // Events addressed to another navigator id are dropped; events
                            // addressed to this one pass rooms as null.
                            accepted = true;
                        }
                        if (accepted)
                        {
                            child = eventNode.SelectSingleNode("NAME");
                            string name = (child != null) ? child.InnerText : "";
                            XmlNode argsNode = eventNode.SelectSingleNode("ARGS");
                            XmlDocument argsDocument = new XmlDocument();
                            if (argsNode != null)
                            {
                                // ARGS text is wrapped and parsed like DATA, but with LoadXml and
                                // default reader settings.
                                argsDocument.LoadXml("<ARGS>" + argsNode.InnerText + "</ARGS>");
                            }
                            // Events without a NAME are not raised.
                            if (!string.IsNullOrEmpty(name) && (this.NavigatorEvent != null))
                            {
                                this.NavigatorEvent(rooms, name, argsDocument.FirstChild);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception from parsing or from a handler ends processing of this message and
                // is not passed to the caller.
                string message = exception.Message;
            }
        }

        /// <summary>
        /// Every read creates a new control.
        /// </summary>
        public override System.Windows.Forms.Control ControlControl
        {
            get
            {
                return new ControlControl(this);
            }
        }

        public event DataReceivedHandler DataReceived;

        public event NavigatorEventHandler NavigatorEvent;

        /// <summary>
        /// seq is the number returned by SendDeviceCmd, or -1 when the response carried none.
        /// </summary>
        public delegate void DataReceivedHandler(int seq, XmlNode data);

        public delegate void DeviceCmdCompletionHandler(XmlNode data);

        /// <summary>
        /// rooms is null unless a broadcast event listed rooms.
        /// </summary>
        public delegate void NavigatorEventHandler(int[] rooms, string name, XmlNode data);
    }

    /// <summary>
    /// Modal dialog for a driver notification: either closes itself on a timer or offers one button
    /// per notification button, and reports the choice through ShowDialog.
    /// </summary>
    public class DriverNotification : Quasario.Client.Settings.SizeManagedForm
    {
        private NotificationButtonBase m_btnPressed;
        private INavigatorBrowser m_browser;
        private NotificationBase m_notification;
        private IContainer components;
        private Button btnCancel;
        private FlowLayoutPanel flowButtons;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private PictureBox imgImage;
        private Label lbMessage;
        private Timer timerTimeout;

        public DriverNotification(INavigatorBrowser browser, NotificationBase notification, string title, string message, XmlNodeList images)
        {
            this.InitializeComponent();
            this.m_browser = browser;
            this.m_notification = notification;
            // Computed after InitializeComponent, so the label's position and the form's border
            // are known; height 0 leaves height unlimited, so long messages wrap instead of
            // widening the form.
            this.lbMessage.MaximumSize = this.getMaximumSizeForMessage();
            this.Text = this.m_browser.GetText(title);
            this.lbMessage.Text = this.m_browser.GetText(message);
            if (notification is TimeoutNotification)
            {
                // A timeout notification closes itself after TimeoutInSeconds; 5 gives an interval
                // of 5000 ms.
                this.timerTimeout.Interval = (notification as TimeoutNotification).TimeoutInSeconds * 1000;
                this.timerTimeout.Enabled = true;
            }
            else if (notification is ButtonsNotification)
            {
                // Each button's Tag holds its notification button, which btn_Click stores as the
                // result.
                foreach (NotificationButtonBase buttonInfo in (notification as ButtonsNotification).Buttons)
                {
                    Button button = new Button
                    {
                        AutoSize = true,
                        AutoSizeMode = AutoSizeMode.GrowAndShrink,
                        Text = this.m_browser.GetText(buttonInfo.Name),
                        Tag = buttonInfo,
                        UseMnemonic = false
                    };
                    button.Click += new EventHandler(this.btn_Click);
                    this.flowButtons.Controls.Add(button);
                }
            }
            if (notification.CancelButton != null)
            {
                // Presetting the result to the cancel button means closing from the title bar also
                // reports cancel. Its text is used as given, without GetText.
                this.m_btnPressed = notification.CancelButton;
                this.btnCancel.Text = notification.CancelButton.Name;
                this.btnCancel.Tag = notification.CancelButton;
            }
            else
            {
                this.btnCancel.Visible = false;
            }
            if ((images != null) && (images.Count > 0))
            {
                // Asks for an image URL suited to the 150 by 150 picture box; the box stays hidden
                // when none is returned.
                string url = this.m_browser.PickImageUrl(images, this.imgImage.Width, this.imgImage.Height);
                if (!string.IsNullOrEmpty(url))
                {
                    this.imgImage.Image = this.m_browser.LoadImage(url);
                    this.imgImage.Visible = true;
                }
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // A button whose Tag is not a notification button leaves the dialog open.
            NotificationButtonBase tag = (sender as Button).Tag as NotificationButtonBase;
            if (tag != null)
            {
                this.m_btnPressed = tag;
                base.Close();
            }
        }

        /// <summary>
        /// Two thirds of the bounds of the screen showing the form: 1920 by 1080 gives 1280 by 720.
        /// </summary>
        private Size getMaximumSize()
        {
            Size size = System.Windows.Forms.Screen.FromControl(this).Bounds.Size;
            return new Size((size.Width * 2) / 3, (size.Height * 2) / 3);
        }

        private Size getMaximumSizeForMessage()
        {
            Point point = this.lbMessage.FindForm().PointToClient(this.lbMessage.Parent.PointToScreen(this.lbMessage.Location));
            // Width left for the label: maximum form width, minus border width, minus the label's
            // x in form client coordinates, minus its horizontal margins. Example: 1280 - 16 - 200
            // - 60 = 1004 pixels.
            return new Size(((this.getMaximumSize().Width - (base.Width - base.ClientSize.Width)) - point.X) - this.lbMessage.Margin.Size.Width, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top-down panel with the image and message row above the button row, which
        /// starts with the cancel button; the form sizes itself around it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.imgImage = new PictureBox();
            this.lbMessage = new Label();
            this.flowButtons = new FlowLayoutPanel();
            this.btnCancel = new Button();
            this.timerTimeout = new Timer(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)this.imgImage).BeginInit();
            this.flowButtons.SuspendLayout();
            base.SuspendLayout();
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel1.Controls.Add(this.flowButtons);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(11, 11);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(0x116, 0xc5);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.imgImage);
            this.flowLayoutPanel2.Controls.Add(this.lbMessage);
            this.flowLayoutPanel2.Location = new Point(3, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(0x110, 0x9c);
            this.flowLayoutPanel2.TabIndex = 4;
            this.imgImage.Location = new Point(3, 3);
            this.imgImage.Name = "imgImage";
            this.imgImage.Size = new Size(150, 150);
            this.imgImage.TabIndex = 0;
            this.imgImage.TabStop = false;
            this.imgImage.Visible = false;
            this.lbMessage.AutoSize = true;
            this.lbMessage.BackColor = SystemColors.Control;
            this.lbMessage.Location = new Point(0xba, 30);
            this.lbMessage.Margin = new Padding(30);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(0x38, 13);
            this.lbMessage.TabIndex = 2;
            this.lbMessage.Text = "[Message]";
            this.lbMessage.UseMnemonic = false;
            this.flowButtons.AutoSize = true;
            this.flowButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowButtons.Controls.Add(this.btnCancel);
            this.flowButtons.Location = new Point(3, 0xa5);
            this.flowButtons.Name = "flowButtons";
            this.flowButtons.Size = new Size(0x3e, 0x1d);
            this.flowButtons.TabIndex = 5;
            this.btnCancel.AutoSize = true;
            this.btnCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnCancel.Location = new Point(3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x38, 0x17);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "[Cancel]";
            this.btnCancel.UseMnemonic = false;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btn_Click);
            this.timerTimeout.Tick += new EventHandler(this.timerTimeout_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(0x131, 0xdb);
            base.Controls.Add(this.flowLayoutPanel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DriverNotification";
            base.Padding = new Padding(8);
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DriverNotification";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((ISupportInitialize)this.imgImage).EndInit();
            this.flowButtons.ResumeLayout(false);
            this.flowButtons.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Blocks until the form closes, then returns the pressed button instead of a DialogResult;
        /// null means a timeout or a close with no cancel button.
        /// </summary>
        public NotificationButtonBase ShowDialog()
        {
            base.ShowDialog();
            return this.m_btnPressed;
        }

        /// <summary>
        /// The timer is stopped first so it cannot fire again; a null result tells a timeout apart
        /// from any button, cancel included.
        /// </summary>
        private void timerTimeout_Tick(object sender, EventArgs e)
        {
            this.timerTimeout.Enabled = false;
            this.m_btnPressed = null;
            base.Close();
        }
    }

    public class UIException : Exception
    {
        public UIException(string message) : base(message)
        {
        }
    }

    public abstract class ItemId
    {
        public ItemId(string id)
        {
            this.Id = id;
        }

        public string Id { get; private set; }
    }

    internal class UIHelper
    {
        /// <summary>
        /// Only a missing node uses the default; bool.Parse accepts "true" or "false" in any case
        /// and throws FormatException on other text.
        /// </summary>
        public static bool GetBool(XmlNode node, string path, bool defValue)
        {
            XmlNode pathNode = node.SelectSingleNode(path);
            if (pathNode != null)
            {
                return bool.Parse(pathNode.InnerText);
            }
            return defValue;
        }

        public static string GetOptionalString(XmlNode node, string path)
        {
            return GetOptionalString(node, path, "");
        }

        /// <summary>
        /// An element that exists but is empty counts as missing and gives the default.
        /// </summary>
        public static string GetOptionalString(XmlNode node, string path, string defValue)
        {
            XmlNode pathNode = node.SelectSingleNode(path);
            if (pathNode == null)
            {
                return defValue;
            }
            if (string.IsNullOrEmpty(pathNode.InnerText))
            {
                return defValue;
            }
            return pathNode.InnerText;
        }

        public static string GetOptionalStringAttribute(XmlNode node, string path, string attribute)
        {
            return GetOptionalStringAttribute(node, path, attribute, "");
        }

        /// <summary>
        /// Reads the attribute from the first node at path; an empty attribute counts as missing.
        /// </summary>
        public static string GetOptionalStringAttribute(XmlNode node, string path, string attribute, string defValue)
        {
            XmlNode pathNode = node.SelectSingleNode(path);
            if (pathNode == null)
            {
                return defValue;
            }
            XmlAttribute pathAttribute = pathNode.Attributes[attribute];
            if ((pathAttribute == null) || string.IsNullOrEmpty(pathAttribute.Value))
            {
                return defValue;
            }
            return pathAttribute.Value;
        }

        /// <summary>
        /// Tries the exact name first, then any prefixed name with the same local part, in document
        /// order: looking up "href" matches "x:href" when there is no plain "href". An exact match
        /// is returned even when empty.
        /// </summary>
        public static string GetStringAttribute(XmlNode node, string attribute, string defValue)
        {
            XmlAttribute exactMatch = node.Attributes[attribute];
            if (exactMatch != null)
            {
                return exactMatch.Value;
            }
            foreach (XmlAttribute candidate in node.Attributes)
            {
                int index = candidate.Name.LastIndexOf(':');
                if ((index >= 0) && (candidate.Name.Substring(index + 1) == attribute))
                {
                    return candidate.Value;
                }
            }
            return defValue;
        }
    }

    public class Icon
    {
        /// <summary>
        /// The height and width attributes are required: a missing one throws
        /// NullReferenceException and non-numeric text throws FormatException.
        /// </summary>
        public Icon(XmlNode node)
        {
            this.Url = node.InnerText;
            this.Height = int.Parse(node.Attributes["height"].Value, CultureInfo.InvariantCulture);
            this.Width = int.Parse(node.Attributes["width"].Value, CultureInfo.InvariantCulture);
        }

        public int Height { get; private set; }

        public string Url { get; private set; }

        public int Width { get; private set; }
    }

    public class IconGroup : ItemId
    {
        /// <summary>
        /// The id attribute is required; icons are the Icon children in document order.
        /// </summary>
        public IconGroup(XmlNode node) : base(node.Attributes["id"].Value)
        {
            this.Icons = new List<Icon>();
            foreach (XmlNode iconNode in node.SelectNodes("Icon"))
            {
                this.Icons.Add(new Icon(iconNode));
            }
        }

        public List<Icon> Icons { get; private set; }
    }

    public class Tab
    {
        /// <summary>
        /// Name and IconId are required. ScreenId wins when both ScreenId and ScreenCommand are
        /// present, and Screen stays null when the command is used.
        /// </summary>
        public Tab(UI ui, XmlNode node)
        {
            this.Name = node.SelectSingleNode("Name").InnerText;
            XmlNode screenIdNode = node.SelectSingleNode("ScreenId");
            if (screenIdNode != null)
            {
                this.Screen = ui.FindScreen(screenIdNode.InnerText);
            }
            else
            {
                XmlNode screenCommandNode = node.SelectSingleNode("ScreenCommand");
                if (screenCommandNode == null)
                {
                    throw new UIException("Neither ScreenId nor ScreenCommand was defined for tab");
                }
                this.ScreenCommand = new Command(screenCommandNode);
            }
            this.Icon = ui.FindIcon(node.SelectSingleNode("IconId").InnerText);
        }

        public IconGroup Icon { get; private set; }

        public string Name { get; private set; }

        public Screen Screen { get; private set; }

        public Command ScreenCommand { get; private set; }
    }

    public class SearchFilter : ItemId
    {
        /// <summary>
        /// The Id, Name and ScreenId child elements are all required; a missing one throws
        /// NullReferenceException.
        /// </summary>
        public SearchFilter(UI ui, XmlNode node) : base(node.SelectSingleNode("Id").InnerText)
        {
            this.Name = node.SelectSingleNode("Name").InnerText;
            this.Screen = ui.FindScreen(node.SelectSingleNode("ScreenId").InnerText);
        }

        public string Name { get; private set; }

        public Screen Screen { get; private set; }
    }
}
