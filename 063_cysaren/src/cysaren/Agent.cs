/*
 * Connects a history agent to its driver. Command methods send settings, filter changes and query
 * steps to the driver, while replies and pushed XML all pass through OnDataFromDriver, which
 * dispatches on the root element name. That method either raises ResultSetReady or QueryFailed, or
 * refreshes cached state: storage settings, name sets, the device list and the filter list, which
 * the getters then expose. Event queries run in order: BeginQuery returns a query id, GetNext
 * reads pages of EventData for that id, and EndQuery ends it. EventData, DeviceData and FilterData
 * are immutable records built from the parsed XML.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;


namespace cysaren
{
    public class Agent : Quasario.Common.Driver.AgentBase
    {
        /// <summary>
        /// Filter kinds; the filters branch of OnDataFromDriver tags entries from the users,
        /// categories, subcategories and devices sections with the same values 0 to 3 as literals,
        /// and HA_MAX_FILTER_TYPES is their count.
        /// </summary>
        public const int HA_USER_FILTER = 0;
        public const int HA_CATEGORY_FILTER = 1;
        public const int HA_SUBCAT_FILTER = 2;
        public const int HA_DEVICE_FILTER = 3;
        public const int HA_MAX_FILTER_TYPES = 4;

        /// <summary>
        /// Defaults held until a history_properties reply overwrites them; each field changes only
        /// when its own element parses, so a bad value keeps the previous one.
        /// </summary>
        private uint storageDays = 14;
        private uint storageMaxRecords = 20000;
        private uint maxResultSetSize = 2000;
        private uint maxConcurrentQueries = 10;
        private Boolean recordSystemEvents = false;

        /// <summary>
        /// Set by CreateControl; each call replaces the stored reference with a newly built
        /// control.
        /// </summary>
        private ViewControl viewControl_ = null;
        private CommandsControl commandsControl_ = null;
			
        /// <summary>
        /// Both handlers receive the query_id text from the driver message; the errorCode passed to
        /// QueryFailedHandler is already negated from the driver's value.
        /// </summary>
        public delegate void ResultSetReadyHandler(string queryId, int size);
        public delegate void QueryFailedHandler(string queryId, int errorCode, string errorMessage);

        public event ResultSetReadyHandler ResultSetReady;
        public event QueryFailedHandler QueryFailed;

        /// <summary>
        /// Filled by categories and devices replies; these sets are only added to and never
        /// cleared, so names from earlier replies remain and duplicate names collapse to one entry.
        /// </summary>
        private HashSet<string> devnames = new HashSet<string>();
        private HashSet<string> categories = new HashSet<string>();
        private HashSet<string> subcategories = new HashSet<string>();
        private HashSet<string> types = new HashSet<string>();
        /// <summary>
        /// Unlike the name sets, these lists are cleared at the start of each devices or filters
        /// reply and rebuilt from it.
        /// </summary>
        private List<DeviceData> devicelist = new List<DeviceData>();
        private List<FilterData> filterlist = new List<FilterData>();

        public Agent() : base("HistoryAgent", "History", "cysaren")
        {
        }
        /// <summary>
        /// Read-only views of the cached settings; the Set methods only send commands, so these
        /// values change only after a later history_properties reply, for example through
        /// GetHistoryProperties.
        /// </summary>
        public uint StorageDays
        {
            get { return storageDays; }
        }
        public uint StorageMaxRecords
        {
            get { return storageMaxRecords; }
        }
        public uint MaxResultSetSize     
        {
            get { return maxResultSetSize; }
        }
        public uint MaxConcurrentQueries
        {
            get { return maxConcurrentQueries; }
        }
        public Boolean RecordSystemEvents
        {
            get { return recordSystemEvents; }
        }
        public override Boolean AllowUserToDelete
        {
            get { return false; }
	    }

        /// <summary>
        /// Each set getter returns a new HashSet filled from the cache, so callers can change the
        /// result without affecting the agent's sets.
        /// </summary>
        public HashSet<string> getHistoryDevNames()
        {
            HashSet<string> copyset = new HashSet<string>();
            copyset.UnionWith(devnames);
            return copyset;
        }
        public HashSet<string> getHistoryCategories()
        {
            HashSet<string> copyset = new HashSet<string>();
            copyset.UnionWith(categories);
            return copyset;
        }
        public HashSet<string> getHistorySubcategories()
        {
            HashSet<string> copyset = new HashSet<string>();
            copyset.UnionWith(subcategories);
            return copyset;
        }
        public HashSet<string> getHistoryTypes()
        {
            HashSet<string> copyset = new HashSet<string>();
            copyset.UnionWith(types);
            return copyset;
        }
        /// <summary>
        /// Returns the live list itself, not a copy, so a later devices reply clears and refills
        /// the same object a caller may still hold.
        /// </summary>
        public List<DeviceData> getHistoryDevices()
        {
            return devicelist;
        }
        public List<FilterData> getHistoryFilters()
        {
            return filterlist;
        }

        /// <summary>
        /// Returns a new empty list on each call, so the agent offers no driver events.
        /// </summary>
        public override DriverEventList GetEvents()
        {
            DriverEventList driverEventList = new DriverEventList();

            return driverEventList;
        }
        /// <summary>
        /// LoadXml and the top-level parses are not guarded, so malformed XML or a bad number in
        /// the query branches throws out of this method; only the per-child parsing of properties,
        /// categories and devices is wrapped in try/catch. A root name matching no branch is
        /// ignored.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(xml);
            XmlNode xmlNode = xmlDocument.DocumentElement;
            // Root element names are compared case-sensitively.
            if (xmlNode.Name == "result_set_ready")
            {
                // An XPath starting with // searches the whole document, not only under xmlNode;
                // if the element is missing SelectSingleNode returns null and reading InnerText
                // throws.
                string queryId = xmlNode.SelectSingleNode("//query_id").InnerText;
                int resultSetSize = int.Parse(xmlNode.SelectSingleNode("//result_set_size").InnerText);
                // With no subscribers the event is simply not raised.
                if (ResultSetReady != null)
                {
                    ResultSetReady(queryId, resultSetSize);
                }
            }
            else if (xmlNode.Name == "query_failed")
            {
                string queryId = xmlNode.SelectSingleNode("//query_id").InnerText;
                // These lookups start at the document rather than xmlNode, but with // both forms
                // search the whole document.
                int errorCode = int.Parse(xmlDocument.SelectSingleNode("//error_code").InnerText);
                string errorMessage = xmlDocument.SelectSingleNode("//error_message").InnerText;
                if (QueryFailed != null)
                {
                    // The code is negated here, so a driver value of 5 reaches handlers as -5;
                    // BeginQuery and GetNext negate error codes the same way in their messages.
                    QueryFailed(queryId, -errorCode, errorMessage);
                }
            }
            else if (xmlNode.Name == "history_properties")
            {
                // loop through all children of this XML node
                foreach (XmlNode xn in xmlNode)
                {
                    // Per-child try/catch: a child whose text won't parse, such as "abc" for
                    // storage_days, leaves that setting unchanged and the loop goes on; children
                    // with other names are skipped.
                    try
                    {
                        if (xn.Name.Equals("storage_days"))
                        {
                            storageDays = UInt32.Parse(xn.InnerText);
                        }
                        else if (xn.Name.Equals("storage_max_records"))
                        {
                            storageMaxRecords = UInt32.Parse(xn.InnerText);
                        }
                        else if (xn.Name.Equals("max_result_set_size"))
                        {
                            maxResultSetSize = UInt32.Parse(xn.InnerText);
                        }
                        else if (xn.Name.Equals("max_concurrent_queries"))
                        {
                            maxConcurrentQueries = UInt32.Parse(xn.InnerText);
                        }
                        else if (xn.Name.Equals("record_system_events"))
                        {
                            // Boolean.Parse accepts "true" or "false" in any letter case and
                            // throws on anything else.
                            recordSystemEvents = Boolean.Parse(xn.InnerText);
                        }
                    }
                    catch (Exception)
                    {/* ignore errors / exceptions in parse */ }
                }
            }
            else if (xmlNode.Name == "categories")
            {
                foreach (XmlNode xn in xmlNode)
                {
                    try
                    {
                        // Expected nesting is category, then its first child, whose children are
                        // subcategories, each of whose first child holds type elements; only
                        // FirstChild is read at each level, so later siblings of those wrapper
                        // nodes are ignored.
                        if (xn.Name.Equals("category"))
                        {
                            // A missing name attribute throws here and the catch skips the rest of
                            // this category; names already added from the same child stay in the
                            // sets.
                            categories.Add(xn.Attributes["name"].Value);

                            // Check subcategories
                            XmlNode subcatnode = xn.FirstChild;
                            // A category with no children still has its name recorded but adds no
                            // subcategories or types.
                            if (subcatnode != null)
                            {
                                foreach (XmlNode subcatchild in subcatnode)
                                {
                                    subcategories.Add(subcatchild.Attributes["name"].Value);

                                    XmlNode typenode = subcatchild.FirstChild;
                                    if (typenode != null)
                                    {
                                        foreach (XmlNode typechild in typenode)
                                        {
                                            types.Add(typechild.Attributes["name"].Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {/* ignore errors / exceptions in parse */ }
                }
            }
            else if (xmlNode.Name == "devices")
            {
                // Only devicelist is rebuilt; devnames, categories, subcategories and types keep
                // their earlier entries.
                devicelist.Clear();
                foreach (XmlNode xn in xmlNode)
                {
                    try
                    {
                        if (xn.Name.Equals("device"))
                        {
                            // Convert.ToInt64 throws on a non-numeric id, and the catch then drops
                            // this whole device.
                            long deviceId = Convert.ToInt64(xn.Attributes["id"].Value);
                            string devname = xn.Attributes["name"].Value;
                            devnames.Add(xn.Attributes["name"].Value);

                            // Check category
                            XmlNode catnode = xn.FirstChild;
                            // Nesting goes one level deeper than the categories reply: device,
                            // wrapper, category, wrapper, subcategory, wrapper, type, where each
                            // wrapper is the FirstChild of the level above.
                            if (catnode != null)
                            {
                                foreach (XmlNode catchild in catnode)
                                {
                                    string cat = catchild.Attributes["name"].Value;
                                    categories.Add(catchild.Attributes["name"].Value);

                                    // Check subcategories
                                    XmlNode subcatnode = catchild.FirstChild;
                                    if (subcatnode != null)
                                    {
                                        foreach (XmlNode subcatchild in subcatnode)
                                        {
                                            string subcat = subcatchild.Attributes["name"].Value;
                                            subcategories.Add(subcatchild.Attributes["name"].Value);

                                            XmlNode typenode = subcatchild.FirstChild;
                                            if (typenode != null)
                                            {
                                                // One DeviceData is added per type element, so a
                                                // device with one category, one subcategory and two
                                                // types yields two entries sharing id and name; a
                                                // device with no type elements adds none.
                                                foreach (XmlNode typechild in typenode)
                                                {
                                                    string type = typechild.Attributes["name"].Value;
                                                    types.Add(typechild.Attributes["name"].Value);

                                                    // We have all the information now so add to the list
                                                    devicelist.Add(new DeviceData(deviceId, devname, cat, subcat, type));
                                                }
                                            }                                            
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {/* ignore errors / exceptions in parse */ }
                }
            }
            else if (xmlNode.Name == "filters")
            {
                // Filters are rebuilt from scratch; this branch has no try/catch, so a missing
                // attribute or a bad bool or Int64 throws out of OnDataFromDriver and leaves
                // filterlist holding only the entries added so far.
                filterlist.Clear();
                // Finds the first users element anywhere in the document; each of its children
                // becomes one FilterData of kind 0, and the three sections below produce kinds 1,
                // 2 and 3 in that order.
                XmlNode usernode = xmlNode.SelectSingleNode("//users");
                if (usernode != null)
                {
                    foreach (XmlNode xn in usernode)
                    {
                        // We have all the information now so add to the list
                        string frelative = xn.Attributes["name"].Value;
                        string fevent = xn.Attributes["event"].Value;
                        // Each child needs name, event, filtered and snoozed attributes; filtered
                        // must be "true" or "false" in any case, and snoozed must parse as a whole
                        // 64-bit number.
                        bool filtered = bool.Parse(xn.Attributes["filtered"].Value);
                        Int64 snoozed = Int64.Parse(xn.Attributes["snoozed"].Value);
                        filterlist.Add(new FilterData(frelative, fevent, 0, filtered, snoozed));
                    }
                }
                // Because of //, this is the first categories element anywhere in the document;
                // its children become kind 1 entries.
                XmlNode catnode = xmlNode.SelectSingleNode("//categories");
                if (catnode != null)
                {
                    foreach (XmlNode xn in catnode)
                    {
                        // We have all the information now so add to the list
                        string frelative = xn.Attributes["name"].Value;
                        string fevent = xn.Attributes["event"].Value;
                        bool filtered = bool.Parse(xn.Attributes["filtered"].Value);
                        Int64 snoozed = Int64.Parse(xn.Attributes["snoozed"].Value);
                        filterlist.Add(new FilterData(frelative, fevent, 1, filtered, snoozed));
                    }
                }
                // Children of the first subcategories element become kind 2 entries.
                XmlNode subcatnode = xmlNode.SelectSingleNode("//subcategories");
                if (subcatnode != null)
                {
                    foreach (XmlNode xn in subcatnode)
                    {
                        // We have all the information now so add to the list
                        string frelative = xn.Attributes["name"].Value;
                        string fevent = xn.Attributes["event"].Value;
                        bool filtered = bool.Parse(xn.Attributes["filtered"].Value);
                        Int64 snoozed = Int64.Parse(xn.Attributes["snoozed"].Value);
                        filterlist.Add(new FilterData(frelative, fevent, 2, filtered, snoozed));
                    }
                }
                // Children of the first devices element become kind 3 entries.
                XmlNode devnode = xmlNode.SelectSingleNode("//devices");
                if (devnode != null)
                {
                    foreach (XmlNode xn in devnode)
                    {
                        // We have all the information now so add to the list
                        string frelative = xn.Attributes["name"].Value;
                        string fevent = xn.Attributes["event"].Value;
                        bool filtered = bool.Parse(xn.Attributes["filtered"].Value);
                        Int64 snoozed = Int64.Parse(xn.Attributes["snoozed"].Value);
                        filterlist.Add(new FilterData(frelative, fevent, 3, filtered, snoozed));
                    }
                }
            }
        }

        public override string SmallImage
        {
            get { return @"devices_sm\c4.gif"; }
        }

        public override string LargeImage
        {
            get { return @"devices_sm\c4.gif"; }
        }

        /// <summary>
        /// Reports AgentView, Configuration and Commands as available; Conditionals and every other
        /// type are not.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            bool bHasControl = false;
            switch (controlType)
            {
                case DriverControlType.AgentView:
                    bHasControl = true;
                    break;
                case DriverControlType.Configuration:
                    bHasControl = true;
                    break;
                case DriverControlType.Commands:
                    bHasControl = true;
                    break;
                case DriverControlType.Conditionals:
                    bHasControl = false;
                    break;
                default:
                    bHasControl = false;
                    break;
            }
            return bHasControl;
        }

        /// <summary>
        /// Builds only Commands and AgentView controls, passing this agent to each and keeping the
        /// reference; every other type, including Configuration, returns null.
        /// </summary>
        public override Control CreateControl(DriverControlType controlType)
        {
            Control ctrl = null;
            switch (controlType)
            {
                case DriverControlType.Commands:
                    commandsControl_ = new CommandsControl(this);
                    return commandsControl_;
                case DriverControlType.AgentView:
                    viewControl_ = new ViewControl(this);
                    return viewControl_;
                default:
                    ctrl = null;
                    break;
            }
            return ctrl;
        }
        //
        // Set History Daemon Parameters
        //
        public void SetStorageDays(uint count)
        {
            // Sends the value only; StorageDays still shows the old value right after this call,
            // until a history_properties reply updates the cache.
            SendCommandToDriver("SET_STORAGE_DAYS", "COUNT", count.ToString());
        }
        public void SetStorageMaxRecords(uint count)
        {
            SendCommandToDriver("SET_STORAGE_MAX_RECORDS", "COUNT", count.ToString());
        }
        public void SetMaxResultSize(uint size)
        {
            SendCommandToDriver("SET_MAX_RESULT_SIZE", "SIZE", size.ToString());
        }
        public void SetMaxConcurrentQueries(uint count)
        {
            SendCommandToDriver("SET_MAX_CONCURRENT_QUERIES", "COUNT", count.ToString());
        }
        public void SetRecordSystemEvents(Boolean recordEvents)
        {
            // Boolean.ToString sends "True" or "False".
            SendCommandToDriver("SET_RECORD_SYSTEM_EVENTS", "RECORD_EVENTS", recordEvents.ToString());
        }
        //
        // Get History Daemon Parameters
        //
        public void GetHistoryProperties()
        {
            // The reply is passed to OnDataFromDriver, the same path as data the driver pushes, so
            // the cache is updated before this method returns if the reply's root name matches a
            // branch there.
            string data = SendRequestToDriver("GET_PROPERTIES");
            OnDataFromDriver(data);
        }
        public void GetHistoryCategories()
        {
            string data = SendRequestToDriver("GET_CATEGORIES");
            OnDataFromDriver(data);
        }
        public void GetHistoryDevices()
        {
            string data = SendRequestToDriver("GET_DEVICES");
            OnDataFromDriver(data);
        }
        /// <summary>
        /// The xml string is sent unchanged as the command's xml parameter.
        /// </summary>
        public void SetHistoryFilters(string xml)
        {
            SendCommandToDriver("SET_FILTERS", "xml", xml);
        }
        public void ClearHistoryFilters()
        {
            // Sends no parameters; the local filterlist is unchanged until a filters reply is
            // handled, for example through GetHistoryFilters.
            SendCommandToDriver("CLEAR_FILTERS");
        }
        public void DeleteHistoryFilters(string xml)
        {
            SendCommandToDriver("DELETE_FILTERS", "xml", xml);
        }
        public void GetHistoryFilters()
        {
            string data = SendRequestToDriver("GET_FILTERS");
            OnDataFromDriver(data);
        }
        // Event Query API
        //
        //	<!-- Returns query_id. The remaining arguments specify search criteria. A blank argument is treated as a wildcard (i.e. means match anything). -->
        //		<time_stamp> begin_ts </time_stamp>
        //		<time_stamp> end_ts </time_stamp>
        //		<severity> <!-- One of the following: -1, 0 or 1, corresponding to ONLY system events, both system and user events, or only user events. --> </severity>
        //		<!-- Used to quickly identify devices or events from the system that are generating no stored events (usefull when configuring history filters). -->
        //		<fully_qualified_name> fqn </fully_qualified_name>
        //		<characteristics> <!-- At least one event characteristic string must match the provided string, can be in any order if more than one characteristic provided . Wildcard string characters (‘*’, ‘?’) may exist in string and will
        //		be interpreted accordingly; neither character will match anything except their designated wildcard meaning. This will return events containing the specified
        //		wildcard. -->
        //		<category> category </category>
        //		<subcategory> subcategory </subcategory>
        //		<type> type </type>
        //	</characteristics>
        //
        // Begins event history query
        //
        public string BeginQuery(long beginTS, long endTS, string severity, string fqn, string category, string subcategory, string type)
        {
            // Every path that doesn't assign this throws, so a returned id is always the query_id
            // text of a begin_query_response.
            string query_id = "";

            DriverCommand driverCommand = new DriverCommand("BEGIN_QUERY_EVENTS");
            // Timestamps are sent as STRING parameters and the other criteria as given; per the
            // notes above, a blank value matches anything.
            driverCommand.AddStaticParameter("BEGIN_TS", "STRING", beginTS.ToString());
            driverCommand.AddStaticParameter("END_TS", "STRING", endTS.ToString());
            driverCommand.AddStaticParameter("SEVERITY", severity);
            driverCommand.AddStaticParameter("FULLY_QUALIFIED_NAME", fqn);
            driverCommand.AddStaticParameter("CATEGORY", category);
            driverCommand.AddStaticParameter("SUBCATEGORY", subcategory);
            driverCommand.AddStaticParameter("TYPE", type);

            // The reply string is parsed right away, and LoadXml throws if it isn't well-formed
            // XML.
            string result = DataToDriverEx(driverCommand.Data);

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(result);
            XmlNode xmlNode = xmlDocument.DocumentElement;

            if (xmlNode.Name == "begin_query_response")
            {
                XmlNode responseNode = xmlDocument.SelectSingleNode("//query_id");
                if (responseNode != null)
                {
                    query_id = responseNode.InnerText;
                }
                else
                {
                    throw new Exception("Invalid response");
                }
            }
            else
            if (xmlNode.Name == "error_response")
            {
                // From error_code 5 and an error_message, this builds "Error: -5 - " followed by
                // the message; without error_code the text reads "Error: Invalid response", and
                // the message part is added only when present.
                string errorText = "Error: ";
                XmlNode responseNode = xmlDocument.SelectSingleNode("//error_code");
                if (responseNode != null)
                {
                    int errorCode = int.Parse(responseNode.InnerText);
                    errorText += -errorCode;
                }
                else
                {
                    errorText += "Invalid response";
                }
                responseNode = xmlDocument.SelectSingleNode("//error_message");
                if (responseNode != null)
                {
                    errorText = errorText + " - " + responseNode.InnerText;
                }
                throw new Exception(errorText);
            }
            else
            {
                // Any other root element name counts as an invalid reply.
                throw new Exception("Invalid response");
            }

            return query_id;
        }
        //
        // Gets next events from active query
        //
        public List<EventData> GetNext(string queryId, uint offset, uint length)
        {
            // Stays empty when historical_events has no child elements.
            List<EventData> results = new List<EventData>();

            DriverCommand driverCommand = new DriverCommand("GET_NEXT_EVENTS");
            driverCommand.AddStaticParameter("QUERY_ID", queryId);
            driverCommand.AddStaticParameter("OFFSET", (double)offset);
            driverCommand.AddStaticParameter("LENGTH", (double)length); // Note: Not a double but driver XML marshaling expects ...

            string result = DataToDriverEx(driverCommand.Data);

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(result);
            XmlNode xmlNode = xmlDocument.DocumentElement;

            if (xmlNode.Name == "historical_events")
            {
                // Declared outside the loop, but each one is assigned on every pass, so no value
                // carries over from one event to the next.
                long dateTime = 0;
                string severity = "";
                string fqn = "";
                string description = "";
                string category = "";
                string subcategory = "";
                string type = "";                

                // Iterate over events
                foreach (XmlNode eventNode in xmlNode)
                {
                    // time_stamp, severity, fully_qualified_name, category and type are required:
                    // if one is missing, reading InnerText on the null node throws and the whole
                    // page is lost; description and subcategory fall back to empty strings.
                    XmlNode responseNode = eventNode.SelectSingleNode("./time_stamp");
                    dateTime = long.Parse(responseNode.InnerText);
                    responseNode = eventNode.SelectSingleNode("./severity");
                    severity = responseNode.InnerText;
                    responseNode = eventNode.SelectSingleNode("./fully_qualified_name");
                    fqn = responseNode.InnerText;
                    responseNode = eventNode.SelectSingleNode("./description");
                    if (responseNode != null)
                    {
                        description = responseNode.InnerText;
                    }
                    else
                    {
                        description = "";
                    }
                    responseNode = eventNode.SelectSingleNode("./category");
                    category = responseNode.InnerText;
                    responseNode = eventNode.SelectSingleNode("./subcategory");
                    if (responseNode != null)
                    {
                        subcategory = responseNode.InnerText;
                    }
                    else
                    {
                        subcategory = "";
                    }
                    responseNode = eventNode.SelectSingleNode("./type");
                    type = responseNode.InnerText;

                    // Arguments follow the EventData constructor order: dateTime, severity, fqn,
                    // description, category, subcategory, type.
                    EventData evObj = new EventData(dateTime, severity, fqn, description, category, subcategory, type);
                    results.Add(evObj);
                }
            }
            else
            if (xmlNode.Name == "error_response")
            {
                string errorText = "Error: ";
                XmlNode responseNode = xmlDocument.SelectSingleNode("//error_code");
                if (responseNode != null)
                {
                    int errorCode = int.Parse(responseNode.InnerText);
                    errorText += -errorCode;
                }
                else
                {
                    errorText += "Invalid response";
                }
                responseNode = xmlDocument.SelectSingleNode("//error_message");
                if (responseNode != null)
                {
                    errorText = errorText + " - " + responseNode.InnerText;
                }
                throw new Exception(errorText);
            }
            else
            {
                throw new Exception("Invalid response");
            }


            return results;
        }
        //
        // Ends an active query based on query identifier
        //
        public void EndQuery(string queryId)
        {
            // Takes the id BeginQuery returned; the driver's reply is not read.
            SendCommandToDriver("END_QUERY", "QUERY_ID", queryId);
        }
    }

    /// <summary>
    /// Immutable record of one historical event as read by GetNext; DateTime holds the raw
    /// time_stamp number as a long, not a System.DateTime.
    /// </summary>
    public class EventData
    {
        private readonly long dateTime;
        private readonly string severity;
        private readonly string fqn;
        private readonly string description;
        private readonly string category;
        private readonly string subcategory;
        private readonly string type;

        public EventData(long dateTime, string severity, string fqn, string description, string category, string subcategory, string type)
        {
            this.dateTime = dateTime;
            this.severity = severity;
            this.fqn = fqn;
            this.description = description;
            this.category = category;
            this.subcategory = subcategory;
            this.type = type;
        }

        public long DateTime
        {
            get { return dateTime; }
        }
        public string Severity
        {
            get { return severity; }
        }
        public string FQN
        {
            get { return fqn; }
        }
        public string Description
        {
            get { return description; }
        }
        public string Category
        {
            get { return category; }
        }
        public string Subcategory
        {
            get { return subcategory; }
        }
        public string Type
        {
            get { return type; }
        }
    }

    /// <summary>
    /// One entry per device, category, subcategory and type combination; fqname receives the
    /// device's name attribute.
    /// </summary>
    public class DeviceData
    {
        private readonly long deviceid;
        private readonly string fqname;
        private readonly string category;
        private readonly string subcategory;
        private readonly string type;

        public DeviceData(long deviceid, string fqname, string category, string subcategory, string type)
        {
            this.deviceid = deviceid;
            this.fqname = fqname;
            this.category = category;
            this.subcategory = subcategory;
            this.type = type;
        }
        public long DeviceId
        {
            get { return deviceid; }
        }
        public string FQName
        {
            get { return fqname; }
        }
        public string Category
        {
            get { return category; }
        }
        /// <summary>
        /// Returns the same value as Category.
        /// </summary>
        public string Experience 
        {
            get { return category; }
        }
        public string Subcategory
        {
            get { return subcategory; }
        }
        /// <summary>
        /// Returns subcategory, the same value as Subcategory.
        /// </summary>
        public string DevType
        {
            get { return subcategory; }
        }
        /// <summary>
        /// Returns type, the same value as Type.
        /// </summary>
        public string Event
        {
            get { return type; }
        }
        public string Type
        {
            get { return type; }
        }
    }

    /// <summary>
    /// Immutable record of one filter row; FType holds the kind 0 to 3 set by the filters branch of
    /// OnDataFromDriver, matching the Agent HA_ constants.
    /// </summary>
    public class FilterData
    {
        /// <summary>
        /// The Unix epoch, marked as UTC and shared by all instances.
        /// </summary>
        public static readonly DateTime epochref = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly string fname;
        private readonly string fevent;
        private readonly int ftype;
        private readonly bool filtered;
        private readonly Int64 snoozed;

        public FilterData(string fname, string fevent, int ftype, bool filtered, Int64 snoozed)
        {
            this.fname = fname;
            this.fevent = fevent;
            this.ftype = ftype;
            this.filtered = filtered;
            this.snoozed = snoozed;
        }

        public string FName
        {
            get { return fname; }
        }
        public string FEvent
        {
            get { return fevent; }
        }
        public int FType
        {
            get { return ftype; }
        }
        public bool Filtered
        {
            get { return filtered; }
        }
        public Int64 Snoozed
        {
            get { return snoozed; }
        }
    }
}
