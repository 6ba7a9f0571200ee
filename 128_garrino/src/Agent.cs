/*
 * Connects a designer UI to a device driver: each query or change is built as a DriverCommand or
 * hand-written XML message, sent through the inherited DataToDriver or DataToDriverEx, and the
 * driver's XML reply is parsed into a value, a list or a success flag. Groups, intercom devices,
 * external devices and the proxy server are cached in four fields. Initialize seeds these caches,
 * the Agent* members refresh them from the driver, and the plain properties return them without a
 * round trip. Messages pushed by the driver arrive at OnDataFromDriver, which raises events for
 * the controls that CreateControl builds. A few static helpers build, send and read HTTP requests
 * that carry an XML body.
 */
using System;
using System.IO;
using System.Text; 
using System.Net; 
using System.Net.Sockets; 
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms; 
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace garrino
{
    /// <summary>
    /// Driver-facing agent: most getters throw an Exception with a short message when the reply is
    /// empty, is not XML or lacks the expected element, while most commands that change something
    /// return the success flag of the private DataToDriverEx or return nothing.
    /// </summary>
    public class Agent : AgentBase
    {
        #region Constants
    	public const string LOOPBACK              = "127.0.0.1";
    	public const string HTTP_POST             = "POST";
    	public const string HTTP_DELETE           = "DELETE";

    	/// <summary>
    	/// Public default for the answer timeout; the AnswerTimeout getter starts from this value
    	/// but either replaces it with the driver's value or throws, so it is never returned from
    	/// there.
    	/// </summary>
    	public const int  DEF_POPUP_TIMEOUT     = 40;
    	private const int  QUERY_TIMEOUT        = 500;
        /// <summary>
        /// Passed to HttpWebRequest.Timeout, which counts milliseconds, so an HTTP update waits at
        /// most 10 seconds for a response.
        /// </summary>
        private const int  UPDATE_TIMEOUT       = 10000;
        /// <summary>
        /// Inclusive bounds that the AnswerTimeout getter enforces: 10 and 120 are returned, while
        /// 9 or 121 throw ArgumentOutOfRangeException.
        /// </summary>
        private const int  MIN_POPUP_TIMEOUT    = 10;
        private const int  MAX_POPUP_TIMEOUT    = 120;
        
        /// <summary>
        /// Command names are sent verbatim as the command text of DriverCommand messages, so
        /// spelling and case must stay exactly as written, including the mixed-case gateway
        /// commands.
        /// </summary>
        private const string GET_COMM_SERVER_MODE_CMD        = "GET_COMM_SERVER_MODE";
    	private const string SET_COMM_SERVER_MODE_CMD        = "SET_COMM_SERVER_MODE";
        private const string GET_COMSRVIP_CMD           = "GET_COMSRVIP";
        private const string SET_COMSRVIP_CMD           = "SET_COMSRVIP";
        private const string GET_TIMEOUT_CMD            = "GET_TIMEOUT";
        private const string SET_TIMEOUT_CMD            = "SET_TIMEOUT";
        private const string GET_DEVICES_CMD            = "GET_DEVICES";
        private const string SET_DEVICES_CMD            = "SET_DEVICES";
        private const string SET_GROUP_DEVICES_CMD      = "SET_GROUP_DEVICES";
        private const string CREATE_GROUP_CMD           = "CREATE_GROUP";
        private const string GET_GROUPS_CMD             = "GET_GROUPS";
        private const string DELETE_GROUP_CMD           = "DELETE_GROUP";
        private const string COPY_GROUP_CMD             = "COPY_GROUP";
        private const string RENAME_GROUP_CMD           = "RENAME_GROUP";
        private const string GET_EXDEVICES_CMD          = "GET_EXDEVICES";
        private const string ADD_EXDEVICE_CMD           = "ADD_EXDEVICE";
        private const string EDIT_EXDEVICE_CMD          = "EDIT_EXDEVICE";
        private const string REMOVE_EXDEVICE_CMD        = "REMOVE_EXDEVICE";
        private const string ADD_MOBILE_USER_CMD        = "ADD_MOBILE_USER";
        private const string SETUP_MOBILE_USER_CMD      = "SETUP_MOBILE_USER";
        private const string GET_STRICT                 = "GET_STRICT";
        private const string SET_STRICT                 = "SET_STRICT";
        private const string GET_NEW_ALT_CAMERA_MODE    = "GET_NEW_ALT_CAMERA_MODE";
        private const string SET_NEW_ALT_CAMERA_MODE    = "SET_NEW_ALT_CAMERA_MODE";
        private const string GET_ACL_LIST_CMD           = "GET_ACL_LIST";
        private const string GET_ENDPOINTS_CMD          = "GET_ENDPOINT_LIST";
        private const string GET_PROXYSERVER_CMD        = "GET_PROXY_SERVER";
        private const string SET_PROXYSERVER_CMD        = "SET_PROXY_SERVER";
        private const string SIPPROXY_IP_CMD            = "getSipProxyIP";
        private const string GATEWAY_CHANGED_CMD        = "GatewayChanged";
        private const string GATEWAY_TLS_CMD            = "GatewayTls";
        private const string GET_GATEWAY_TLS_CMD        = "GetGatewayTls";
        private const string GATEWAY_SRTP_CMD           = "GatewaySrtp";
        private const string GET_GATEWAY_SRTP_CMD       = "GetGatewaySrtp";
        private const string GatewayStatusCMD           = "GatewayStatus";
        private const string GET_GatewayStatusCMD       = "GetGatewayStatus";

        /// <summary>
        /// Parameter names for driver messages; TYPE_FLD is also written as the type attribute of
        /// the value element and CONTROLLER_FLD names each controller element in the hand-built
        /// XML.
        /// </summary>
        private const string TYPE_FLD            = "type";
        private const string PROXY_ID_FLD        = "proxyId";
        private const string DEVICE_ID_FLD       = "deviceId";
        private const string CALLER_ID_FLD       = "callerId";
        private const string CONTROLLER_FLD      = "controller";
        private const string SIP_AOR_FLD         = "sipAOR";
        private const string DEV_UUID_FLD        = "deviceUUID";
        private const string PASSWORD_FLD        = "password";
        private const string EMAIL_FLD           = "email";
        private const string USE_CAMERA_FLD      = "useAltCamera";
        private const string CAMERA_NAME_FLD     = "altCameraName";
        private const string CAMERA_DEVID_FLD    = "altCameraDevId";
        private const string CAMERA_PROXYID_FLD  = "altCameraProxyId";
        private const string IS_DOORSTATION_FLD  = "isDoorStation";
        private const string IS_MOBILEUSER_FLD   = "isMobileUser";
        private const string CURRENT_STATE_FLD   = "currentState";
        private const string USE_BTN1_FLD        = "useCustomButton1";
        private const string BTN1_LABEL_FLD      = "customButton1Label";
        private const string USE_BTN2_FLD        = "useCustomButton2";
        private const string BTN2_LABEL_FLD      = "customButton2Label";
        private const string EXCLUDE_FROM_NAV_FLD= "excludeFromNav";
        private const string IP_ADDRESS_FLD      = "ipAddress";
        #endregion
        #region Private fields and properties
        /// <summary>
        /// Kept so update_group_data can reach the view; it stays null until CreateControl builds a
        /// View control, and each later View control replaces it.
        /// </summary>
        private ViewControl m_viewControl;
        /// <summary>
        /// Set each time CreateControl builds an Events control; the last one created is the one
        /// held.
        /// </summary>
        private EventsControl m_eventsControl;
        /// <summary>
        /// The cache objects are created once in the constructor and refilled through from_xml on
        /// the same instance, so a reference obtained from Groups, Devices or ExDevices stays the
        /// live cache.
        /// </summary>
        private GroupCollection groups_;
        private IntercomCollection devices_;
        private ExternalCollection exdevices_;
        /// <summary>
        /// Replaced only by the ProxyServer setter; otherwise refilled in place by
        /// AgentProxyServer.
        /// </summary>
        private ProxyServer proxy_server_;
        /// <summary>
        /// Parameterless events; every raise in this class first checks for null because no handler
        /// may be attached.
        /// </summary>
        public event GroupChanged OnGroupChanged;
        public event DeviceChanged OnDeviceChanged;
        public event ExDeviceChanged OnExDeviceChanged;
        public event GWStatusChanged OnGWStatusChanged;
        public event CommServerModeChanged OnCommServerModeChanged;
        #endregion

        /// <summary>
        /// Creates the four caches empty so they exist before Initialize fills them; the three base
        /// arguments are passed through as given.
        /// </summary>
        public Agent()
            : base("132", "Communication", "garrino")
        {
            groups_  = new GroupCollection();
            devices_ = new IntercomCollection();
            exdevices_ = new ExternalCollection();
            proxy_server_ = new ProxyServer();
        }
        
        #region DriverWorks methods
        /// <summary>
        /// Both image properties return the same relative path.
        /// </summary>
        public override string SmallImage
        {
            get
            {
                return "devices_sm\\c4.gif";
            }
        }
        public override string LargeImage
        {
            get
            {
                return "devices_sm\\c4.gif";
            }
        }

        /// <summary>
        /// Fills groups, devices and external devices from one endpoint-list request, then the
        /// proxy server; a malformed endpoint reply makes LoadXml throw out of Initialize, and the
        /// proxy step then does not run.
        /// </summary>
        public override void Initialize()
        {
            AgentEndpoints();
            AgentProxyServer();
        }

        /// <summary>
        /// Returns a new empty list on every call, so no driver events are offered.
        /// </summary>
        public override DriverEventList GetEvents()
        {
            return new DriverEventList();
        }

        /// <summary>
        /// The payload is checked for two unrelated markers, so one message can raise both events,
        /// the external-device event first.
        /// </summary>
        public override void OnDataFromDriver(string xml) 
        {
            // Called when driver sends us a command

            XmlDocument xmldoc = new XmlDocument();
            // LoadXml throws XmlException on a malformed message and nothing here catches it.
            xmldoc.LoadXml(xml);
            // The // prefix matches the element at any depth, not only as the root.
            if(xmldoc.SelectSingleNode("//ExternalDeviceChanged") != null)
            {
                if(this.OnExDeviceChanged != null)
                    this.OnExDeviceChanged();
            }

            XmlNode node = xmldoc.SelectSingleNode("//gateway_status");
            if(node != null)
            {
                if(node.InnerText !=null)
                {
                    // Handlers get no status value; to learn the new state they must read
                    // GatewayStatus, which asks the driver again.
                    if(this.OnGWStatusChanged != null)
                    {
                        this.OnGWStatusChanged();
                    }
                }
            }
        }

        #region Controls
        /// <summary>
        /// Only View, Events and Navigation are reported as available; any other type, Commands
        /// included, answers false.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
		{
			switch (controlType)
			{
                case DriverControlType.View:
                    return true;
                case DriverControlType.Events:
                    return true;
                case DriverControlType.Navigation:
                    return true;
                default:
				    return false;
			}
		}
        /// <summary>
        /// Builds a new control on every call; View and Events are also stored in fields so the
        /// agent can reach them later, while Navigation and Commands are only returned.
        /// </summary>
        public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
        {
            Control retValue = null;
            switch (controlType)
			{
                case DriverControlType.Navigation:
                    retValue = new NavigationControl(this);
                    break;
                case DriverControlType.View:
                    m_viewControl = new ViewControl(this);
                    return m_viewControl;
                // Commands is built when requested directly even though HasControl reports it as
                // unavailable.
                case DriverControlType.Commands:
                    return new CommandsControl(this);
                case DriverControlType.Events:
                    m_eventsControl = new EventsControl(this);
                    return m_eventsControl;
                default:
                    retValue = null;
				    break;
			}
			return retValue;
        }
        #endregion

        #region implemetation of Agent solely using DataToDriver
        /// <summary>
        /// Sends the message and reports success: true only when the reply is non-empty and the
        /// document AgentBase.CreateDocument builds from it has no root fail element. The raw reply
        /// is handed back through response either way, and an empty reply is never parsed because
        /// of the short-circuit. Calls elsewhere with one argument resolve to the inherited method,
        /// not to this overload.
        /// </summary>
        private bool DataToDriverEx(string data, out string response)
        {
            response = base.DataToDriverEx(data);
            // A bare name selected from the document node tests the root element only, so a reply
            // of <fail/> counts as failure but <ok><fail/></ok> counts as success.
            return !String.IsNullOrEmpty(response) &&
                AgentBase.CreateDocument(response).SelectSingleNode("fail") == null;
        }
        #endregion

        #region Help functions
        /// <summary>
        /// The getter asks the driver with GET_TIMEOUT and turns every problem into an exception
        /// rather than a default. The setter sends SET_TIMEOUT with the value as an INT parameter
        /// and discards both the reply and the success flag, so a rejected value is not reported.
        /// </summary>
        public int AnswerTimeout
        {
            get
            {
                int timeout = DEF_POPUP_TIMEOUT;

                DriverCommand cmd = new DriverCommand(0, GET_TIMEOUT_CMD, "");
                XmlDocument xmldoc = new XmlDocument();
                // Uses the inherited single-argument call to get the raw reply text.
                string response = base.DataToDriverEx(cmd.Data);
                if (string.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }            
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                // Takes the first timeout element found anywhere in the reply.
                XmlNode xtimeout = xmldoc.SelectSingleNode("//timeout");
                if(xtimeout == null || xtimeout.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain timeout");
                }
                try
                {
                    // Convert.ToInt32 accepts text such as 30 or " 30 "; text like abc, or digits
                    // beyond the Int32 range, throw and are rewrapped with a generic message.
                    timeout = Convert.ToInt32(xtimeout.InnerText);
                }
                catch
                {
                    throw new Exception("XML returned a value that is not valid");
                }

                // Example: a reply of 40 is returned, a reply of 5 or 200 throws even though it
                // parsed.
                if(timeout < MIN_POPUP_TIMEOUT || timeout > MAX_POPUP_TIMEOUT)
                {
                    throw new ArgumentOutOfRangeException("Timeout value is out of range");
                }
                return timeout;
            }
            set
            {
                DriverCommand cmd = new DriverCommand(0, SET_TIMEOUT_CMD, "");
                // For an int, ToString gives plain digits such as 40, which is what the INT
                // parameter carries.
                cmd.AddStaticParameter("timeout", "INT", value.ToString());
                string response;
                DataToDriverEx(cmd.Data, out response);
            }
        }
        /// <summary>
        /// Read-only: sends getSipProxyIP and returns the sipproxyip text only when is_ipaddr
        /// accepts it, so a host name or IPv6 text throws rather than being returned.
        /// </summary>
        public string SipProxyIP
        {
            get
            {
                DriverCommand cmd = new DriverCommand(0, SIPPROXY_IP_CMD, "");
                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(cmd.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                // First sipproxyip element at any depth; a missing or empty one throws.
                XmlNode ipAddress = xmldoc.SelectSingleNode("//sipproxyip");
                if (ipAddress == null || ipAddress.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain sipproxyip");
                }
                if (is_ipaddr(ipAddress.InnerText))
                {
                    return ipAddress.InnerText;
                }
                else
                {
                    throw new Exception("XML returned an IP address that is not valid");
                }
            }
        }

        /// <summary>
        /// Sends GET_COMMSERVER_CONTROLLERS and builds one ResidenceController per
        /// /controllers/controller node. Because the path is absolute, a reply whose root is not
        /// controllers yields an empty list rather than an error.
        /// </summary>
        public List<ResidenceController> CommServerControllers
        {
            get
            {
                DriverCommand request = new DriverCommand("GET_COMMSERVER_CONTROLLERS");

                XmlDocument xmldoc = new XmlDocument();
                // Inherited single-argument call: returns the raw reply without the fail check.
                string response = this.DataToDriverEx(request.Data);
                if (string.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }

                XmlNodeList controllerList = xmldoc.SelectNodes("/controllers/controller");
                if (controllerList == null)
                {
                    throw new Exception("XML does not contain events");
                }

                List<ResidenceController> controllers = new List<ResidenceController>();

                foreach (XmlNode node in controllerList)
                {
                    // Each field defaults to an empty string, so a controller element missing a
                    // child still yields an entry; unknown children are ignored and a repeated
                    // child keeps its last value.
                    string name = "";
                    string address = "";
                    string extension = "";
                    string group = "";

                    foreach (XmlNode childNode in node)
                    {
                        if(childNode.Name == "name")
                        {
                            name = childNode.InnerText;
                        }
                        else if (childNode.Name == "address")
                        {
                            address = childNode.InnerText;
                        }
                        else if (childNode.Name == "extension")
                        {
                            extension = childNode.InnerText;
                        }
                        else if (childNode.Name == "group")
                        {
                            group = childNode.InnerText;
                        }
                    }

                    // Example: <controller><name>A</name><group>G</group></controller> becomes
                    // ResidenceController("A", "", "", "G").
                    controllers.Add(new ResidenceController(name, address, extension, group));
                }

                return controllers;

            }
        }

        /// <summary>
        /// Writes the whole devicecommand envelope by hand because the payload is nested XML rather
        /// than flat parameters: each controller becomes a controller element with name, address,
        /// extension and group. It is sent with DataToDriver, so no reply or success is checked,
        /// and an empty list still sends an empty controllers element.
        /// </summary>
        public void AddCommServerController(List<ResidenceController> controllers)
        {
            StringBuilder sb = new StringBuilder();

            // The using block has to end before sb is read, because disposing the writer flushes
            // the closing tags into the StringBuilder.
            using (XmlWriter w = XmlWriter.Create(sb))
            {
                w.WriteStartElement("devicecommand");
                // Fixed envelope attributes written on every hand-built message in this class.
                w.WriteAttributeString("owneridtype", "");
                w.WriteAttributeString("owneriditem", "-1");
                w.WriteStartElement("command");
                w.WriteString("ADD_COMMSERVER_CONTROLLER");
                w.WriteEndElement(); // command
                w.WriteStartElement("params");
                w.WriteStartElement("param");
                w.WriteStartElement("name");
                w.WriteString("data");
                w.WriteEndElement(); // </name>
                w.WriteStartElement("value");
                // type="xml" on the value element marks the static content below as an XML
                // fragment rather than plain text.
                w.WriteAttributeString(TYPE_FLD, "xml");
                w.WriteStartElement("static");

                w.WriteStartElement("commserver");
                    w.WriteStartElement("controllers");
                    foreach (ResidenceController c in controllers)
                    {
                        w.WriteStartElement(CONTROLLER_FLD);

                        w.WriteStartElement("name");
                        // WriteString escapes markup characters, so a name such as A&B is sent as
                        // A&amp;B and reads back unchanged through any XML parser.
                        w.WriteString(c.Name);
                        w.WriteEndElement(); // name

                        w.WriteStartElement("address");
                        w.WriteString(c.Address);
                        w.WriteEndElement(); // </address>

                        w.WriteStartElement("extension");
                        w.WriteString(c.Extension);
                        w.WriteEndElement(); // </extension>

                        w.WriteStartElement("group");
                        w.WriteString(c.Group);
                        w.WriteEndElement(); // </group>

                        w.WriteEndElement(); // </controller>
                    }
                    w.WriteEndElement(); // </controllers>
                w.WriteEndElement(); // </commserver>
                w.WriteEndElement(); // </static>
                w.WriteEndElement(); // </value>
                w.WriteEndElement(); // </param>
                w.WriteEndElement(); // </params>
                w.WriteEndElement(); // </devicecommand>
            }

            this.DataToDriver(sb.ToString());

        }

        /// <summary>
        /// Identifies the entry by its original name and sends all four new fields in one message,
        /// so a rename and a field change travel together; no reply is read.
        /// </summary>
        public void EditCommServerController(string originalName, ResidenceController newController)
        {
            DriverCommand request = new DriverCommand("EDIT_COMMSERVER_CONTROLLER");
            request.AddStaticParameter("original", originalName);
            request.AddStaticParameter("name", newController.Name);
            request.AddStaticParameter("address", newController.Address);
            request.AddStaticParameter("extension", newController.Extension);
            request.AddStaticParameter("group", newController.Group);

            this.DataToDriver(request.Data);
            
        }

        /// <summary>
        /// Uses the same envelope as AddCommServerController but writes only the name of each
        /// controller, so several entries are removed in one message; an empty list sends an empty
        /// controllers element.
        /// </summary>
        public void DeleteCommServerController(List<string> names)
        {
            StringBuilder sb = new StringBuilder();

            using (XmlWriter w = XmlWriter.Create(sb))
            {
                w.WriteStartElement("devicecommand");
                w.WriteAttributeString("owneridtype", "");
                w.WriteAttributeString("owneriditem", "-1");
                w.WriteStartElement("command");
                w.WriteString("REMOVE_COMMSERVER_CONTROLLER");
                w.WriteEndElement(); // command
                w.WriteStartElement("params");
                w.WriteStartElement("param");
                w.WriteStartElement("name");
                w.WriteString("data");
                w.WriteEndElement(); // </name>
                w.WriteStartElement("value");
                w.WriteAttributeString(TYPE_FLD, "xml");
                w.WriteStartElement("static");

                w.WriteStartElement("commserver");
                    w.WriteStartElement("controllers");
                    foreach (string c in names)
                    {
                        w.WriteStartElement(CONTROLLER_FLD);

                        w.WriteStartElement("name");
                        w.WriteString(c);
                        w.WriteEndElement(); // name

                        w.WriteEndElement(); // </controller>
                    }
                    w.WriteEndElement(); // </controllers>
                w.WriteEndElement(); // </commserver>
                w.WriteEndElement(); // </static>
                w.WriteEndElement(); // </value>
                w.WriteEndElement(); // </param>
                w.WriteEndElement(); // </params>
                w.WriteEndElement(); // </devicecommand>
            }

            this.DataToDriver(sb.ToString());
        }

        /// <summary>
        /// Sends GET_COMMSERVER_EVENTS and returns one CommServerEvent per /events/event node,
        /// pairing the id attribute with the element's text.
        /// </summary>
        public List<CommServerEvent> CommServerEvents
        {
            get
            {
                DriverCommand request = new DriverCommand("GET_COMMSERVER_EVENTS");

                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(request.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                //xml needs to be loaded to get all the <event> values
                //from the now filled response string
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                XmlNodeList eventList = xmldoc.SelectNodes("/events/event");
                if (eventList == null)
                {
                    throw new Exception("XML does not contain events");
                }

                List<CommServerEvent> evts = new List<CommServerEvent>();

                foreach (XmlNode node in eventList)
                {
                    
                    // A missing id attribute throws NullReferenceException and non-numeric text
                    // throws FormatException; neither is caught here. Example: <event
                    // id="3">Door</event> gives id 3 and name Door.
                    int id = Int32.Parse(node.Attributes["id"].Value);
                    evts.Add(new CommServerEvent(id, node.InnerText));

                }

                return evts;
            }
        }

        /// <summary>
        /// Add, edit and delete of events are fire-and-forget: DataToDriver is used, so the
        /// driver's answer is not inspected.
        /// </summary>
        public void AddCommServerEvent(string name)
        {
            DriverCommand request = new DriverCommand("ADD_COMMSERVER_EVENT");
            request.AddStaticParameter("name", name);

            this.DataToDriver(request.Data);
        }

        /// <summary>
        /// The event to change is identified by oldName and renamed to newName in one message.
        /// </summary>
        public void EditCommServerEvent(string oldName, string newName)
        {
            DriverCommand request = new DriverCommand("EDIT_COMMSERVER_EVENT");
            request.AddStaticParameter("original", oldName);
            request.AddStaticParameter("name", newName);

            this.DataToDriver(request.Data);
        }

        public void DeleteCommServerEvent(string name)
        {
            DriverCommand request = new DriverCommand("REMOVE_COMMSERVER_EVENT");
            request.AddStaticParameter("name", name);

            this.DataToDriver(request.Data);
        }

        /// <summary>
        /// The getter maps the /commserver/mode text to the enum, and the setter sends
        /// SET_COMMSERVER_MODE with the enum member's name as the mode parameter.
        /// </summary>
        public CommServerMode CommServerMode
        {
            get
            {
                DriverCommand request = new DriverCommand("GET_COMMSERVER_MODE");

                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(request.Data);
                if (String.IsNullOrEmpty(response))
                {
                    // Unlike the other getters, an empty reply is not an error here: it maps to
                    // NotSet.
                    return CommServerMode.NotSet;
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                XmlNode modeNode = xmldoc.SelectSingleNode("/commserver/mode");
                if (modeNode == null || modeNode.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain mode");
                }

                // Matching is exact and case-sensitive against four strings; for example "server"
                // or "Standby" reaches the final branch and throws.
                if(modeNode.InnerText == "Not Set")
                {
                    return CommServerMode.NotSet;
                }
                if (modeNode.InnerText == "Disabled")
                {
                    return CommServerMode.Disabled;
                }
                else if (modeNode.InnerText == "Server")
                {
                    return CommServerMode.Server;
                }
                else if (modeNode.InnerText == "Client")
                {
                    return CommServerMode.Client;
                }
                else
                {
                    throw new Exception("XML does not contain a valid mode");
                }
            }
            set
            {
                DriverCommand request = new DriverCommand(0, "SET_COMMSERVER_MODE", "");
                request.AddStaticParameter("mode", value.ToString());

                this.DataToDriver(request.Data);
            }
        }

        /// <summary>
        /// Reads /commserver/address. Only a missing element throws: an empty element returns an
        /// empty string, and the text is not checked with is_ipaddr. The setter sends the value
        /// unchecked through DataToDriver.
        /// </summary>
        public string CommServerAddress
        {
            get
            {
                DriverCommand request = new DriverCommand("GET_COMMSERVER_ADDRESS");

                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(request.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                XmlNode ipAddress = xmldoc.SelectSingleNode("/commserver/address");
                if (ipAddress == null)
                {
                    throw new Exception("XML does not contain address");
                }

                return ipAddress.InnerText;

            }
            set
            {
                DriverCommand request = new DriverCommand("SET_COMMSERVER_ADDRESS");
                request.AddStaticParameter("address", value);

                this.DataToDriver(request.Data);
            }
        }

        /// <summary>
        /// Sends GatewayChanged with no parameters and does not wait for a result.
        /// </summary>
        public void NotifyGatewayChanged()
        {
            DriverCommand cmd = new DriverCommand(0, GATEWAY_CHANGED_CMD, "");
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// GatewayTlsEnabled - sends command to driver to enable TLS support. 
        /// </summary>
        public bool GatewayTlsEnabled
        {
            get
            {
                DriverCommand cmd = new DriverCommand(0, GET_GATEWAY_TLS_CMD, "");
                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(cmd.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                // First gateway_tls element at any depth; a missing or empty one throws before
                // parsing.
                XmlNode tls = xmldoc.SelectSingleNode("//gateway_tls");
                if (tls == null || tls.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain gateway_tls");
                }
                try
                {
                    // bool.Parse accepts true or false in any letter case, with surrounding white
                    // space; text such as 1 or yes throws and is rewrapped.
                    return bool.Parse(tls != null ? tls.InnerText : null);
                }
                catch
                {
                    throw new Exception("XML returned a value that is not valid");
                }
            }
            set
            {
                DriverCommand cmd = new DriverCommand(0, GATEWAY_TLS_CMD, "");
                // Writes lowercase literals instead of value.ToString(), which would give True or
                // False.
                if (value)
                {
                    cmd.AddStaticParameter("tls", "true");
                }
                else
                {
                    cmd.AddStaticParameter("tls", "false");
                }
                DataToDriver(cmd.Data);
            }
        }

        /// <summary>
        /// Same read and write pattern as GatewayTlsEnabled, except that the reply element and the
        /// parameter are both named use_strict_security.
        /// </summary>
        public bool UseStrictSecurity
        {
            get
            {

                DriverCommand cmd = new DriverCommand(0, GET_STRICT, "");
                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(cmd.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                XmlNode tls = xmldoc.SelectSingleNode("//use_strict_security");
                if (tls == null || tls.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain use_strict_security");
                }
                try
                {
                    return bool.Parse(tls != null ? tls.InnerText : null);
                }
                catch
                {
                    throw new Exception("XML returned a value that is not valid");
                }
            }
            set
            {
                DriverCommand cmd = new DriverCommand(0, SET_STRICT, "");
                if (value)
                {
                    cmd.AddStaticParameter("use_strict_security", "true");
                }
                else
                {
                    cmd.AddStaticParameter("use_strict_security", "false");
                }
                DataToDriver(cmd.Data);
            }
        }

        /// <summary>
        /// Same pattern, with the command names written inline instead of taken from the constants;
        /// the element and the parameter are both named snapshot_uploader_enabled.
        /// </summary>
        public bool SnapshotUploaderEnabled
        {
            get
            {
                DriverCommand cmd = new DriverCommand(0, "GET_SNAPSHOT_UPLOADER_ENABLED", "");
                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(cmd.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                XmlNode tls = xmldoc.SelectSingleNode("//snapshot_uploader_enabled");
                if (tls == null || tls.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain snapshot_uploader_enabled");
                }
                try
                {
                    return bool.Parse(tls != null ? tls.InnerText : null);
                }
                catch
                {
                    throw new Exception("XML returned a value that is not valid");
                }
            }
            set
            {
                DriverCommand cmd = new DriverCommand(0, "SET_SNAPSHOT_UPLOADER_ENABLED", "");
                if (value)
                {
                    cmd.AddStaticParameter("snapshot_uploader_enabled", "true");
                }
                else
                {
                    cmd.AddStaticParameter("snapshot_uploader_enabled", "false");
                }
                DataToDriver(cmd.Data);
            }
        }

        /// <summary>
        /// Same pattern; the reply is read from alt_camera_mode while the setter's parameter is
        /// named new_alt_camera_mode.
        /// </summary>
        public bool NewAltCameraMode
        {
            get
            {
                DriverCommand cmd = new DriverCommand(0, GET_NEW_ALT_CAMERA_MODE, "");
                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(cmd.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                XmlNode tls = xmldoc.SelectSingleNode("//alt_camera_mode");
                if (tls == null || tls.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain alt_camera_mode");
                }
                try
                {
                    return bool.Parse(tls != null ? tls.InnerText : null);
                }
                catch
                {
                    throw new Exception("XML returned a value that is not valid");
                }
            }
            set
            {
                DriverCommand cmd = new DriverCommand(0, SET_NEW_ALT_CAMERA_MODE, "");
                if (value)
                {
                    cmd.AddStaticParameter("new_alt_camera_mode", "true");
                }
                else
                {
                    cmd.AddStaticParameter("new_alt_camera_mode", "false");
                }
                DataToDriver(cmd.Data);
            }
        }
        /// <summary>
        /// GatewaySrtpEnabled - sends command to driver to enable SRTP support. 
        /// </summary>
        public bool GatewaySrtpEnabled
        {
            get
            {
                // Same read pattern as GatewayTlsEnabled, reading the gateway_srtp element; the
                // setter sends the srtp parameter.
                DriverCommand cmd = new DriverCommand(0, GET_GATEWAY_SRTP_CMD, "");
                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(cmd.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                XmlNode tls = xmldoc.SelectSingleNode("//gateway_srtp");
                if (tls == null || tls.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain gateway_srtp");
                }
                try
                {
                    return bool.Parse(tls != null ? tls.InnerText : null);
                }
                catch
                {
                    throw new Exception("XML returned a value that is not valid");
                }
            }
            set
            {
                DriverCommand cmd = new DriverCommand(0, GATEWAY_SRTP_CMD, "");
                if (value)
                {
                    cmd.AddStaticParameter("srtp", "true");
                }
                else
                {
                    cmd.AddStaticParameter("srtp", "false");
                }
                DataToDriver(cmd.Data);
            }
        }

        /// <summary>
        /// Read-only: asks GetGatewayStatus, takes the first gateway_status element and maps its
        /// text through StringToGatewayStatus.
        /// </summary>
        public GatewayState GatewayStatus
        {
            get
            {
                DriverCommand cmd = new DriverCommand(0, GET_GatewayStatusCMD, "");
                XmlDocument xmldoc = new XmlDocument();
                string response = this.DataToDriverEx(cmd.Data);
                if (String.IsNullOrEmpty(response))
                {
                    throw new Exception("XML is empty");
                }
                try
                {
                    xmldoc.LoadXml(response);
                }
                catch
                {
                    throw new Exception("XML is invalid");
                }
                XmlNode tls = xmldoc.SelectSingleNode("//gateway_status");
                if (tls == null || tls.InnerText.Length <= 0)
                {
                    throw new Exception("XML does not contain gateway_status");
                }
                try
                {
                    // Any mapping failure is rethrown as a plain Exception with the same
                    // "Undefined status" message.
                    return StringToGatewayStatus(tls != null ? tls.InnerText : null);
                }
                catch
                {
                    throw new Exception("Undefined status");
                }
            }
        }

        /// <summary>
        /// Compares against the enum member names, so matching is exact and case-sensitive:
        /// Registered maps to GatewayState.Registered, while registered or Online throws. Only
        /// Offline, FailWait and Registered are recognised.
        /// </summary>
        static private GatewayState StringToGatewayStatus(string status)
        {

            if (status == GatewayState.Offline.ToString())
                return GatewayState.Offline;
            else if (status == GatewayState.FailWait.ToString())
                return GatewayState.FailWait;
            else if (status == GatewayState.Registered.ToString())
                return GatewayState.Registered;
            else
                throw new Exception("Undefined status");
        }

        #endregion

        #region Group methods
        /// <summary>
        /// Queries the driver and refills groups_ before returning it. On an empty reply the
        /// previous contents are returned unchanged, so a failed query is not visible to the
        /// caller.
        /// </summary>
        public ArrayList AgentGroups
        {
            get
            {
                string gList = get_group_list();
                if (!String.IsNullOrEmpty(gList))
                {
                    groups_.from_xml(gList);
                }
                return groups_;
            }
        }
        /// <summary>
        /// Returns the cache without asking the driver; it holds whatever the last refresh or
        /// Initialize loaded.
        /// </summary>
        public ArrayList Groups
        {
            get
            {
                return groups_;            
            }
        }

        /// <summary>
        /// Returns the raw reply, which AgentGroups hands to from_xml as text.
        /// </summary>
        private string get_group_list()
        {
            DriverCommand cmd = new DriverCommand(0, GET_GROUPS_CMD, "");
            return base.DataToDriverEx(cmd.Data);
        }
        /// <summary>
        /// Sends the group name and the given collection's to_xml output as an XML-typed parameter;
        /// the result is the success flag.
        /// </summary>
        public bool send_group_device_list(string group_name, IntercomCollection devices)
        {
            DriverCommand cmd = new DriverCommand(0,SET_GROUP_DEVICES_CMD,"");
            cmd.AddStaticParameter("name", "STRING", group_name);
            cmd.AddStaticParameter("xml","XML",devices.to_xml());
            string response;
            return DataToDriverEx(cmd.Data, out response);
        }
        /// <summary>
        /// The ring type is converted to text through IntercomGroup.RingTypeToString before being
        /// sent as a STRING parameter.
        /// </summary>
        public bool send_group_ring_type(string group_name, GroupRingType ringType)
        {
            DriverCommand cmd = new DriverCommand(0, "SET_GROUP_RING_TYPE", "");
            cmd.AddStaticParameter("name", "STRING", group_name);
            cmd.AddStaticParameter("ringType", "STRING", IntercomGroup.RingTypeToString(ringType));
            string response;
            return DataToDriverEx(cmd.Data, out response);
            
        }
        public bool SendGroupState(IntercomGroup icg)
        {
            // Sends a setGroupState command and returns the success flag.
            DriverCommand cmd = new DriverCommand(0, "setGroupState", "");
            string response;
            return DataToDriverEx(cmd.Data, out response);
        }
        /// <summary>
        /// Equivalent to reading AgentGroups, so every call makes a driver round trip.
        /// </summary>
        public ArrayList build_group_list()
        {
            return AgentGroups;
        }
        /// <summary>
        /// These group operations return the driver's success flag but do not touch groups_; read
        /// AgentGroups afterwards to see the change.
        /// </summary>
        public bool delete_group(int groupId)
        {
            DriverCommand  cmd = new DriverCommand(0,DELETE_GROUP_CMD,"");
            cmd.AddStaticParameter("groupId", "INT", groupId.ToString());
            string response;
            return DataToDriverEx(cmd.Data,out response);
        }
        public bool create_group(string groupName)
        {
            DriverCommand cmd = new DriverCommand(0,CREATE_GROUP_CMD,"");
            cmd.AddStaticParameter("name","STRING",groupName);
            string response;
            return DataToDriverEx(cmd.Data,out response);
        }
        public bool copy_group(int groupId, string groupName)
        {
            DriverCommand cmd = new DriverCommand(0, COPY_GROUP_CMD, "");
            cmd.AddStaticParameter("groupId", "INT", groupId.ToString());
            cmd.AddStaticParameter("name", "STRING", groupName);
            string response;
            return DataToDriverEx(cmd.Data, out response);            
        }
        public bool rename_group(int groupId, string groupName)
        {
            DriverCommand cmd = new DriverCommand(0, RENAME_GROUP_CMD, "");
            cmd.AddStaticParameter("groupId", "INT", groupId.ToString());
            cmd.AddStaticParameter("name", "STRING", groupName);
            string response;
            return DataToDriverEx(cmd.Data, out response);      
        }

        /// <summary>
        /// Forwards to the view only if CreateControl has built one; otherwise the call has no
        /// effect.
        /// </summary>
        public void update_group_data(IntercomGroup group)
        {
            if(m_viewControl != null)
                m_viewControl.update_group_data(group);
        }
        /// <summary>
        /// Lets other code raise OnGroupChanged; nothing happens when no handler is attached.
        /// </summary>
        public void fire_group_changed()
        {
            if(OnGroupChanged != null)
            {
                OnGroupChanged();
            }
        }
        #endregion

        #region Device methods
        /// <summary>
        /// Queries the driver and refills devices_ before returning it; on an empty reply the old
        /// contents stay.
        /// </summary>
        public IntercomCollection AgentDevices
        {
            get
            {
                string devList = get_device_list();
                if (!String.IsNullOrEmpty(devList))
                {
                    devices_.from_xml(devList);
                }
                return devices_;
            }
        }
        /// <summary>
        /// Returns the cache without a driver round trip.
        /// </summary>
        public IntercomCollection Devices
        {
            get
            {
                return devices_;          
            }
        }

        private string get_device_list()
        {
            DriverCommand cmd = new DriverCommand(0, GET_DEVICES_CMD, "");
            return base.DataToDriverEx(cmd.Data);
        }

        /// <summary>
        /// Serialises the whole cached devices_ collection, so changes made to objects obtained
        /// from Devices or AgentDevices are pushed only by this call.
        /// </summary>
        public bool send_device_list()
        {
            DriverCommand  cmd = new DriverCommand(0,SET_DEVICES_CMD,"");
            cmd.AddStaticParameter("xml","XML",devices_.to_xml());
            string response;
            return DataToDriverEx(cmd.Data, out response);
        }
        #endregion
        #region ExDeviceMethods
        /// <summary>
        /// Queries the driver and refills exdevices_; on an empty reply the old contents stay.
        /// </summary>
        public ExternalCollection AgentExDevices
        {
            get
            {
                string devList = get_exdevice_list();
                if (!String.IsNullOrEmpty(devList))
                {
                    exdevices_.from_xml(devList);
                }

                return exdevices_;
            }
        }
        /// <summary>
        /// Returns the cache without a driver round trip.
        /// </summary>
        public ExternalCollection ExDevices
        {
            get
            {
                return exdevices_;          
            }
        }

        private string get_exdevice_list()
        {
            DriverCommand cmd = new DriverCommand(0, GET_EXDEVICES_CMD, "");
            return base.DataToDriverEx(cmd.Data);
        }

        /// <summary>
        /// Flattens the device into one static parameter per field. Bool fields are sent as
        /// bool.ToString(), that is True or False, and numeric IDs as their ToString text.
        /// </summary>
        public bool AddExDevice(ExternalDevice device)
        {
            DriverCommand cmd = new DriverCommand(0, ADD_EXDEVICE_CMD, "");

            cmd.AddStaticParameter(DEVICE_ID_FLD, "STRING", device.ID.ToString());
            cmd.AddStaticParameter(CALLER_ID_FLD, "STRING", device.CallerId);
            cmd.AddStaticParameter(SIP_AOR_FLD, "STRING", device.SipAor);
            cmd.AddStaticParameter(PASSWORD_FLD, "STRING", device.Password);
            cmd.AddStaticParameter(EMAIL_FLD, "STRING", device.Email);
            cmd.AddStaticParameter(USE_CAMERA_FLD, "BOOL", device.UseCamera.ToString());
            cmd.AddStaticParameter(CAMERA_NAME_FLD, "STRING", device.CameraName);
            cmd.AddStaticParameter(CAMERA_DEVID_FLD, "STRING", device.CameraDevID.ToString());
            cmd.AddStaticParameter(CAMERA_PROXYID_FLD, "STRING", device.CameraProxyID.ToString());
            cmd.AddStaticParameter(IS_DOORSTATION_FLD, "BOOL", device.IsDoorStation.ToString());
            cmd.AddStaticParameter(IS_MOBILEUSER_FLD, "BOOL", device.IsMobileUser.ToString());
            cmd.AddStaticParameter(CURRENT_STATE_FLD, "STRING", device.CurrentState.ToString());
            cmd.AddStaticParameter(USE_BTN1_FLD, "BOOL", device.Button1Enabled.ToString());
            cmd.AddStaticParameter(BTN1_LABEL_FLD, "STRING", device.Button1Label);
            cmd.AddStaticParameter(USE_BTN2_FLD, "BOOL", device.Button2Enabled.ToString());
            cmd.AddStaticParameter(BTN2_LABEL_FLD, "STRING", device.Button2Label);
            cmd.AddStaticParameter(EXCLUDE_FROM_NAV_FLD, "BOOL", device.ExcludeFromNav.ToString());

            string response;
            return DataToDriverEx(cmd.Data, out response);
        }
        /// <summary>
        /// Sends only caller ID, email and a deviceUUID parameter; the deviceUUID value is taken
        /// from the device's Password property.
        /// </summary>
        public bool AddMobileUser(ExternalDevice device)
        {
            DriverCommand cmd = new DriverCommand(0, ADD_MOBILE_USER_CMD, "");
            cmd.AddStaticParameter(CALLER_ID_FLD, "STRING", device.CallerId);
            cmd.AddStaticParameter(EMAIL_FLD, "STRING", device.Email);
            cmd.AddStaticParameter(DEV_UUID_FLD, "STRING", device.Password);

            string response;
            return DataToDriverEx(cmd.Data, out response);
        }
        /// <summary>
        /// Sends the same field set as AddExDevice; deviceId names the device that the other fields
        /// apply to.
        /// </summary>
        public bool EditExDevice(ExternalDevice device)
        {
            DriverCommand  cmd = new DriverCommand(0,EDIT_EXDEVICE_CMD,"");
            cmd.AddStaticParameter(DEVICE_ID_FLD, "STRING", device.ID.ToString());
            cmd.AddStaticParameter(CALLER_ID_FLD, "STRING", device.CallerId);
            cmd.AddStaticParameter(SIP_AOR_FLD, "STRING", device.SipAor);
            cmd.AddStaticParameter(PASSWORD_FLD, "STRING", device.Password);
            cmd.AddStaticParameter(EMAIL_FLD, "STRING", device.Email);
            cmd.AddStaticParameter(USE_CAMERA_FLD, "BOOL", device.UseCamera.ToString());
            cmd.AddStaticParameter(CAMERA_NAME_FLD, "STRING", device.CameraName);
            cmd.AddStaticParameter(CAMERA_DEVID_FLD, "STRING", device.CameraDevID.ToString());
            cmd.AddStaticParameter(CAMERA_PROXYID_FLD, "STRING", device.CameraProxyID.ToString());
            cmd.AddStaticParameter(IS_DOORSTATION_FLD, "BOOL", device.IsDoorStation.ToString());
            cmd.AddStaticParameter(IS_MOBILEUSER_FLD, "BOOL", device.IsMobileUser.ToString());
            cmd.AddStaticParameter(CURRENT_STATE_FLD, "STRING", device.CurrentState.ToString());
            cmd.AddStaticParameter(USE_BTN1_FLD, "BOOL", device.Button1Enabled.ToString());
            cmd.AddStaticParameter(BTN1_LABEL_FLD, "STRING", device.Button1Label);
            cmd.AddStaticParameter(USE_BTN2_FLD, "BOOL", device.Button2Enabled.ToString());
            cmd.AddStaticParameter(BTN2_LABEL_FLD, "STRING", device.Button2Label);
            cmd.AddStaticParameter(EXCLUDE_FROM_NAV_FLD, "BOOL", device.ExcludeFromNav.ToString());
            string response;
            return DataToDriverEx(cmd.Data, out response);
        }
        /// <summary>
        /// Only the device ID is sent; the other fields of device are not read.
        /// </summary>
        public bool RemoveExDevice(ExternalDevice device)
        {
            DriverCommand  cmd = new DriverCommand(0,REMOVE_EXDEVICE_CMD,"");
            cmd.AddStaticParameter(DEVICE_ID_FLD, "STRING", device.ID.ToString());
            string response;
            return DataToDriverEx(cmd.Data, out response);
        }
        #endregion

        #region Agent Endpoint methods
        /// <summary>
        /// One GET_ENDPOINT_LIST reply fills all three caches. Each section is optional and found
        /// at any depth, so a reply lacking one section leaves that cache as it was. A malformed
        /// reply throws XmlException from LoadXml.
        /// </summary>
        public void AgentEndpoints()
        {
            DriverCommand  cmd = new DriverCommand(0,GET_ENDPOINTS_CMD,"");
            string xmlData = base.DataToDriverEx(cmd.Data);
            if(!String.IsNullOrEmpty(xmlData))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlData);

                //get the groups
                XmlNode groups = doc.SelectSingleNode("//groups");
                if(groups != null)
                {
                    groups_.from_xml(groups);
                }
                //get devices list
                XmlNode devices = doc.SelectSingleNode("//devices");
                if(devices != null)
                {
                    devices_.from_xml(devices);
                }
                //get the exdevices list
                XmlNode exdevices = doc.SelectSingleNode("//exdevices");
                if(exdevices != null)
                {
                    exdevices_.from_xml(exdevices);
                }
            }
        }
        #endregion
        #region Proxy Server Methods
        /// <summary>
        /// Every read asks the driver again through AgentProxyServer. The setter only replaces the
        /// local object and sends nothing; use SetProxyServer to change the driver's setting.
        /// </summary>
        public ProxyServer ProxyServer
        {
            get
            {
                return AgentProxyServer();
            }
            set
            {
                proxy_server_ = value;
            }
        }

        /// <summary>
        /// Refills proxy_server_ from GET_PROXY_SERVER when the reply is non-empty and returns that
        /// same object; on an empty reply the previous values are returned.
        /// </summary>
        public ProxyServer AgentProxyServer()
        {
            string xmlData = get_proxy_server();
            if(!String.IsNullOrEmpty(xmlData))
            {
                proxy_server_.from_xml(xmlData);
            }

            return proxy_server_;
        }
        /// <summary>
        /// Sends the type, the proxy ID, the device ID and a deviceName taken from the Controller's
        /// ToString text, and returns the success flag.
        /// </summary>
        public bool SetProxyServer(ProxyServer pserver)
        {
            DriverCommand cmd = new DriverCommand(0,SET_PROXYSERVER_CMD,"");
            cmd.AddStaticParameter("proxyType", pserver.Type.ToString());
            cmd.AddStaticParameter(PROXY_ID_FLD, pserver.ProxyId.ToString());
            cmd.AddStaticParameter(DEVICE_ID_FLD , pserver.DeviceId.ToString());
            cmd.AddStaticParameter("deviceName", pserver.Controller.ToString());
            string response;
            return DataToDriverEx(cmd.Data, out response);
        }
        private string get_proxy_server()
        {
            DriverCommand cmd = new DriverCommand(0,GET_PROXYSERVER_CMD,"");
            return base.DataToDriverEx(cmd.Data);
        }
        #endregion

        //Static methods
        public static bool is_ipaddr(string addr)
        {
            string[] list = addr.Split('.');
            if(list.Length != 4)
                return false;

            for (int i = 0; i < 4; i++)
            {
                int ipNumber;
                // TryParse with the default style also allows a leading sign and surrounding white
                // space, so a part such as +1 or " 7" is accepted.
                if (Int32.TryParse(list[i], out ipNumber))
                {
                    if (ipNumber < 0 || ipNumber > 255)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true if there are at least two external devices with the given ip
        /// </summary>
        private bool exdevice_has_ip(string ip)
        {
            // Counts every external device whose SipAor host part equals ip exactly, comparing
            // case-sensitively.
            int count = 0;
            foreach(ExternalDevice dev in exdevices_)
            {
                string aor = dev.SipAor;
                string devip = aor.Substring(aor.IndexOf("@") + 1);
                if(devip == ip)
                    count++;
            }
            return count > 1;
        }
        #endregion

#region utilities

    /// <summary>
    /// Reads the whole response body into memory and parses it as XML; it returns null only when
    /// the response has no stream. Text that is not well-formed XML throws XmlException.
    /// </summary>
    public static XmlDocument toXmlResponse(HttpWebResponse response)
    {
        XmlDocument retValue = null;
        Stream stream = response.GetResponseStream();
        if (stream != null)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string text = reader.ReadToEnd();
                retValue = new XmlDocument();
                retValue.LoadXml(text);
            }
        }
        return retValue;
    }

    /// <summary>
    /// Returns null when uri is null; otherwise it creates the request and attaches the
    /// credentials, without sending anything yet.
    /// </summary>
    public static HttpWebRequest formHttpRequest(Uri uri, NetworkCredential credentials)
    {
        HttpWebRequest retValue = null;
        if (uri != null)
        {
            retValue = (HttpWebRequest)WebRequest.Create(uri);
            retValue.Credentials = credentials;
        }
        return retValue;
    }

    /// <summary>
    /// Sets the method and, when postData is given, writes it as the body at once. With postData
    /// null no body is written, which suits methods such as DELETE.
    /// </summary>
    public static HttpWebRequest formHttpRequest(Uri uri, NetworkCredential credentials, string method, 
                                                    string postData, string contentType)
    {
        HttpWebRequest retValue = formHttpRequest(uri, credentials);
        if (retValue != null)
        {
            retValue.Method = method;
            if (postData != null)
            {
                //transform contents of postData into bytes
                Byte[] data = System.Text.Encoding.UTF8.GetBytes(postData);

                retValue.KeepAlive = true;
                retValue.ContentType = contentType;
                // ContentLength must be the byte count, not the character count: "é" is one
                // character but two UTF-8 bytes.
                retValue.ContentLength = (long)data.Length;
                // Turning off Expect: 100-continue sends the body straight away instead of waiting
                // for the server's interim reply.
                retValue.ServicePoint.Expect100Continue = false;

                // The headers have to be set before GetRequestStream; once the body is written
                // they can no longer change, and the stream is closed before the caller asks for
                // the response.
                Stream newStream = retValue.GetRequestStream();
                // Send the data.
                newStream.Write(data, 0, data.Length);
                newStream.Close();
            }
        }
        return retValue;
    }

    /// <summary>
    /// Timeout is in milliseconds. GetResponse throws WebException on a timeout and on error status
    /// codes, so callers must catch it.
    /// </summary>
    public static HttpWebResponse performHttpRequest(HttpWebRequest request, int timeOut)
    {
        request.Timeout = timeOut;
        return (HttpWebResponse)request.GetResponse();
    }

    /// <summary>
    /// Returns true only when the node at responseXPath in the XML reply has the text Success.
    /// Request building and sending failures caught here return false. XmlException from parsing a
    /// non-XML body is not caught by these handlers and reaches the caller.
    /// </summary>
    public bool performHttpUpdate(Uri uri, string method, string content, string responseXPath)
    {
        bool retValue = false;
        HttpWebRequest request;
        try
        {
            // Uses fixed credentials and sends the content as application/xml.
            request = Agent.formHttpRequest(uri, new NetworkCredential("admin", "admin"), 
                                                                method, content, "application/xml");
        }
        catch (WebException)
        {
            return retValue;
        }
        if (request != null)
        {
            try
            {
                HttpWebResponse response;
                try
                {
                    // Waits up to UPDATE_TIMEOUT, which is 10 seconds.
                    response = Agent.performHttpRequest(request, Agent.UPDATE_TIMEOUT);
                }
                catch (WebException)
                {
                    return retValue;
                }
                catch (Exception)
                {
                    return retValue;
                }
                if (response != null)
                {
                    XmlDocument xmlResponse = toXmlResponse(response);
                    if (xmlResponse != null)
                    {
                        XmlNode success = xmlResponse.SelectSingleNode(responseXPath);
                        if (success != null)
                        {
                            // The match is exact and case-sensitive: success, or Success with
                            // surrounding spaces, gives false.
                            retValue = success.InnerText == "Success";
                        }
                    }
                }
            }
            catch (WebException)
            {
            }
        }
        return retValue;
    }
#endregion


    }
}
