/*
 * Simulates an XML command endpoint for a communication server, keeping its mode, address, event
 * names and controller list in memory. Callers pass an XML string to one of the DataToDriver entry
 * points, which all go through parse. parse loads the document, reads the first command element
 * and dispatches to one handler per command name. Each handler reads its arguments from
 * param/value/static nodes or controller elements, updates the shared fields, and returns a
 * response XML string built by concatenation. Errors surface as exceptions whose messages the
 * entry points either drop or hand back to the caller. State lives only in this instance and
 * starts from the sample data set up in the constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml;

namespace garrino
{
    public class FakeData
    {
        /// <summary>
        /// Holds the enum's default value until a SET_COMMSERVER_MODE command changes it.
        /// </summary>
        CommServerMode currentMode;
        /// <summary>
        /// Null until set; concatenating null yields an empty string, so GET_COMMSERVER_ADDRESS
        /// then returns an empty address element. Cleared whenever the mode is set to anything
        /// other than Client.
        /// </summary>
        string address;
        /// <summary>
        /// Kept sorted by the default string comparer, so GET_COMMSERVER_EVENTS lists names in
        /// sorted order whatever order they were added in, and adding a name already present leaves
        /// the set unchanged.
        /// </summary>
        SortedSet<string> events = new SortedSet<string>();
        /// <summary>
        /// Keeps insertion order and does not check names for uniqueness; edit and delete act only
        /// on the first controller whose name matches.
        /// </summary>
        List<ResidenceController> controllers = new List<ResidenceController>();

        /// <summary>
        /// Seeds six events and nine controllers so the get commands return data before any add
        /// command arrives.
        /// </summary>
        public FakeData()
        {
            // Pretend we already have data defined above and read from memory.
            events.Add("test1");
            events.Add("test2");
            events.Add("test3");
            events.Add("test4");
            events.Add("test5");
            events.Add("test6");

            controllers.Add(new ResidenceController("test1", "10.0.1.10", "5001", "All"));
            controllers.Add(new ResidenceController("test2", "10.0.2.10", "5002", "All"));
            controllers.Add(new ResidenceController("test3", "10.0.3.10", "5003", "All"));
            controllers.Add(new ResidenceController("test4", "10.0.4.10", "5004", "All"));
            controllers.Add(new ResidenceController("test5", "10.0.5.10", "5005", "All"));
            controllers.Add(new ResidenceController("test6", "10.0.6.10", "5006", "All"));
            controllers.Add(new ResidenceController("test7", "10.0.7.10", "5007", "All"));
            controllers.Add(new ResidenceController("test8", "10.0.8.10", "5008", "All"));
            controllers.Add(new ResidenceController("test9", "10.0.9.10", "5009", "All"));
        }

        #region IS-NET2 Support
        /// <summary>
        /// The response and any error are both discarded, so the caller cannot tell whether the
        /// command took effect.
        /// </summary>
        public void DataToDriver(string data)
        {
            try
            {
                parse(data);
            }
            catch { /* ignore error */ }
        }

        /// <summary>
        /// Returns true with the handler's response XML, or false with the exception message in
        /// response when loading, dispatch or a handler throws.
        /// </summary>
        public bool DataToDriverEx(string data, out string response)
        {
            try
            {
                response = parse(data);
            }
            catch (Exception e)
            {
                response = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns either the response XML or the exception message as a plain string, so callers
        /// must tell the two apart by content.
        /// </summary>
        public string DataToDriverEx(string data)
        {
            try
            {
                return parse(data);
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        #endregion
        /// <summary>
        /// Dispatches on the exact, case-sensitive text of the command element; for example a
        /// request containing &lt;command&gt;GET_COMMSERVER_EVENTS&lt;/command&gt; reaches
        /// HandleGetCommServerEvents. Throws for invalid XML, a missing or empty command, and any
        /// unknown command name.
        /// </summary>
        public string parse(string data)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(data);
            }
            catch
            {
                // Any load failure is replaced by this generic message, so the XML parser's own
                // detail is not passed back to the caller.
                throw new Exception("XML is invalid");
            }
            // The // path matches a command element at any depth, and only the first one found is
            // used.
            XmlNode command_tag = doc.SelectSingleNode("//command");
            if (command_tag == null || command_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain command");
            }
            if (command_tag.InnerText == "GET_COMMSERVER_MODE")
            {
                return HandleGetCommServerMode(doc);
            }
            else if (command_tag.InnerText == "SET_COMMSERVER_MODE")
            {
                return HandleSetCommServerMode(doc);
            }
            else if (command_tag.InnerText == "GET_COMMSERVER_ADDRESS")
            {
                return HandleGetCommServerAddress(doc);
            }
            else if (command_tag.InnerText == "SET_COMMSERVER_ADDRESS")
            {
                return HandleSetCommServerAddress(doc);
            }
            else if (command_tag.InnerText == "GET_COMMSERVER_EVENTS")
            {
                return HandleGetCommServerEvents(doc);
            }
            else if (command_tag.InnerText == "ADD_COMMSERVER_EVENT")
            {
                return HandleAddCommServerEvent(doc);
            }
            else if (command_tag.InnerText == "EDIT_COMMSERVER_EVENT")
            {
                return HandleEditCommServerEvent(doc);
            }
            else if (command_tag.InnerText == "DELETE_COMMSERVER_EVENT")
            {
                return HandleDeleteCommServerEvent(doc);
            }
            else if (command_tag.InnerText == "GET_COMMSERVER_CONTROLLERS")
            {
                return HandleGetCommServerControllers(doc);
            }
            else if (command_tag.InnerText == "ADD_COMMSERVER_CONTROLLER")
            {
                return HandleAddCommServerController(doc);
            }
            else if (command_tag.InnerText == "EDIT_COMMSERVER_CONTROLLER")
            {
                return HandleEditCommServerController(doc);
            }
            else if (command_tag.InnerText == "DELETE_COMMSERVER_CONTROLLER")
            {
                return HandleDeleteCommServerController(doc);
            }
            else
            {
                throw new Exception("Unknown Command");
            }
        }
        // <commserver><mode></mode></commserver>
        private string HandleGetCommServerMode(XmlDocument doc)
        {
            return "<commserver><mode>" + currentMode.ToString() + "</mode></commserver>";
        }

        /// <summary>
        /// Only the exact strings Client and Server are recognised; every other non-empty value,
        /// such as client, selects Disabled. Client leaves the stored address as it was, while
        /// Server and Disabled clear it. Replies with the resulting mode.
        /// </summary>
        string HandleSetCommServerMode(XmlDocument doc)
        {
            // Single-value commands take their argument from the first param element under
            // devicecommand/params, whatever that param is named.
            XmlNode mode_tag = doc.SelectSingleNode("/devicecommand/params/param/value/static");
            // A missing or empty value is reported with the same message as a missing command.
            if (mode_tag == null || mode_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain command");
            }
            string mode = mode_tag.InnerText;
            if (mode == "Client")
            {
                currentMode = CommServerMode.Client;
            }
            else if (mode == "Server")
            {
                currentMode = CommServerMode.Server;
                address = "";
            } 
            else
            {
                currentMode = CommServerMode.Disabled;
                address = "";
            }

            return "<commserver><mode>" + currentMode.ToString() + "</mode></commserver>";
        }

        private string HandleGetCommServerAddress(XmlDocument doc)
        {
            return "<commserver><address>" + address + "</address></commserver>";
        }
        /// <summary>
        /// Stores the value as given, whatever the current mode; a later SET_COMMSERVER_MODE with
        /// anything but Client clears it again.
        /// </summary>
        private string HandleSetCommServerAddress(XmlDocument doc)
        {
            XmlNode address_tag = doc.SelectSingleNode("/devicecommand/params/param/value/static");
            if (address_tag == null || address_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain command");
            }

            string tmp_Address = address_tag.InnerText;
            address = tmp_Address;

            return "<commserver><address>" + address + "</address></commserver>";

        }

        /// <summary>
        /// Lists every event in the set's sorted order; with no events it returns
        /// &lt;commserver&gt;&lt;events&gt;&lt;/events&gt;&lt;/commserver&gt;.
        /// </summary>
        private string HandleGetCommServerEvents(XmlDocument doc)
        {
            // build response
            string current_events = "<commserver><events>";
            foreach (string evnt in events)
            {
                current_events = current_events + "<event>" + evnt + "</event>";
            }

            current_events = current_events + "</events></commserver>";

            return current_events;
        }
        /// <summary>
        /// Adding a name that is already present leaves the set unchanged, yet the reply still
        /// echoes the name.
        /// </summary>
        private string HandleAddCommServerEvent(XmlDocument doc)
        {
            XmlNode event_tag = doc.SelectSingleNode("/devicecommand/params/param/value/static");
            if (event_tag == null || event_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain command");
            }

            string new_event = event_tag.InnerText;
            events.Add(new_event);

            return "<commserver><events><event>" + new_event + "</event></events></commserver>";
        }


        /// <summary>
        /// Looks up the params whose name child is oldname and newname, then builds a new set with
        /// newname swapped in for oldname. If oldname is absent, the set is rebuilt unchanged but
        /// the reply still shows newname. If newname already exists, the two merge, so six events
        /// become five.
        /// </summary>
        private string HandleEditCommServerEvent(XmlDocument doc)
        {
            XmlNode oldname_tag = doc.SelectSingleNode("//param[name = \"oldname\"]/value/static");
            XmlNode newname_tag = doc.SelectSingleNode("//param[name = \"newname\"]/value/static");

            if (oldname_tag == null || oldname_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain oldname");
            }
            if (newname_tag == null || newname_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain newname");
            }

            string old_event = oldname_tag.InnerText;
            string new_event = newname_tag.InnerText;

            SortedSet<string> tmp_events = new SortedSet<string>();
            foreach (string evnt in events)
            {
                if (evnt == old_event)
                {
                    tmp_events.Add(new_event);
                }
                else
                {
                    tmp_events.Add(evnt);
                }
            }

            // The field is replaced only after the loop over the old set has finished.
            events = tmp_events;

            return "<commserver><events><event>" + new_event + "</event></events></commserver>";
        }

        /// <summary>
        /// Removing a name that is not present is not an error; either way the reply is the full
        /// remaining event list.
        /// </summary>
        private string HandleDeleteCommServerEvent(XmlDocument doc)
        {
            XmlNode event_tag = doc.SelectSingleNode("/devicecommand/params/param/value/static");
            if (event_tag == null || event_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain command");
            }

            string del_event = event_tag.InnerText;

            events.Remove(del_event);

            return this.HandleGetCommServerEvents(doc);
        }

        /// <summary>
        /// Emits one controller element per entry, in list order, each with name, address,
        /// extension and group children.
        /// </summary>
        private string HandleGetCommServerControllers(XmlDocument doc)
        {
            // build response
            string current_controllers = "<commserver><controllers>";
            foreach (ResidenceController rc in controllers)
            {
                current_controllers += "<controller>";
                current_controllers = current_controllers + "<name>" + rc.Name + "</name>";
                current_controllers = current_controllers + "<address>" + rc.Address + "</address>";
                current_controllers = current_controllers + "<extension>" + rc.Extension + "</extension>";
                current_controllers = current_controllers + "<group>" + rc.Group + "</group>";
                current_controllers += "</controller>";
            }

            current_controllers = current_controllers + "</controllers></commserver>";

            return current_controllers;
        }
        
        /// <summary>
        /// Reads controller elements under commserver/controllers anywhere in the request rather
        /// than params, and adds one controller per element. Each must have non-empty name,
        /// address, extension and group. The first element that fails throws, but controllers from
        /// earlier elements stay added. With no matching elements nothing is added and the empty
        /// commserver reply is still returned.
        /// </summary>
        private string HandleAddCommServerController(XmlDocument doc)
        {
            XmlNodeList controller_tags = doc.SelectNodes("//commserver/controllers/controller");
            if (controller_tags == null)
            {
                throw new Exception("XML does not contain controllers");
            }

            foreach (XmlNode controller_tag in controller_tags) {
                
                XmlNode name_tag = controller_tag.SelectSingleNode("name");
                XmlNode address_tag = controller_tag.SelectSingleNode("address");
                XmlNode extension_tag = controller_tag.SelectSingleNode("extension");
                XmlNode group_tag = controller_tag.SelectSingleNode("group");

                if (
                    name_tag == null || name_tag.InnerText.Length <= 0 ||
                    address_tag == null || address_tag.InnerText.Length <= 0 ||
                    extension_tag == null || extension_tag.InnerText.Length <= 0 ||
                    group_tag == null || group_tag.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain all the required values");
                }

                ResidenceController new_controller = new ResidenceController(name_tag.InnerText, address_tag.InnerText, extension_tag.InnerText, group_tag.InnerText);
                controllers.Add(new_controller);
            }

            return "<commserver></commserver>";
        }

        /// <summary>
        /// Finds params by their name child, such as the param named original, and overwrites every
        /// field of the first controller whose Name equals the original value. Replies with that
        /// controller's new values. Throws Controller not found when no name matches, leaving the
        /// list unchanged.
        /// </summary>
        private string HandleEditCommServerController(XmlDocument doc)
        {
            XmlNode original_tag = doc.SelectSingleNode("//param[name = \"original\"]/value/static");
            XmlNode name_tag = doc.SelectSingleNode("//param[name = \"name\"]/value/static");
            XmlNode address_tag = doc.SelectSingleNode("//param[name = \"address\"]/value/static");
            XmlNode extension_tag = doc.SelectSingleNode("//param[name = \"extension\"]/value/static");
            XmlNode group_tag = doc.SelectSingleNode("//param[name = \"group\"]/value/static");
            
            if (
                name_tag == null || name_tag.InnerText.Length <= 0 ||
                address_tag == null || address_tag.InnerText.Length <= 0 ||
                extension_tag == null || extension_tag.InnerText.Length <= 0 ||
                group_tag == null || group_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain all the required values");
            }

            string old_controller_name = original_tag.InnerText;
            string new_controller_name = name_tag.InnerText;
            string new_controller_address = address_tag.InnerText;
            string new_controller_extension = extension_tag.InnerText;
            string new_controller_group = group_tag.InnerText;

            ResidenceController tmp_controllers = new ResidenceController(new_controller_name, new_controller_address, new_controller_extension, new_controller_group);
            foreach (ResidenceController rc in controllers)
            {
                // Names are compared exactly and case-sensitively.
                if(rc.Name == old_controller_name)
                {
                    rc.Name = new_controller_name;
                    rc.Address = new_controller_address;
                    rc.Extension = new_controller_extension;
                    rc.Group = new_controller_group;

                    return "<commserver><controllers>" 
                        + "<controller>"
                        + "<name>" + rc.Name + "</name>"
                        + "<address>" + rc.Address + "</address>"
                        + "<extension>" + rc.Extension + "</extension>"
                        + "<group>" + rc.Group + "</group>"
                        + "</controller>"
                        + "</controllers></commserver>";
                }
            }

            throw new Exception("Controller not found");
        }

        /// <summary>
        /// Removes the first controller whose name matches the first param's value and replies with
        /// the remaining list; throws Controller not found when none matches.
        /// </summary>
        private string HandleDeleteCommServerController(XmlDocument doc)
        {
            XmlNode controller_tag = doc.SelectSingleNode("/devicecommand/params/param/value/static");
            if (controller_tag == null || controller_tag.InnerText.Length <= 0)
            {
                throw new Exception("XML does not contain command");
            }

            string del_controller_name = controller_tag.InnerText;

            foreach (ResidenceController rc in controllers)
            {
                if (rc.Name == del_controller_name)
                {
                    // Removing inside the foreach works only because the method returns at once;
                    // continuing the loop after Remove would make the List enumerator throw.
                    controllers.Remove(rc);
                    return this.HandleGetCommServerControllers(doc);
                }
            }

            throw new Exception("Controller not found");
        }
    }
}
