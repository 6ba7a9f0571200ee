/*
 * Drives a wireless power controller over a TCP/IP connection. It keeps a local copy of the
 * device's contact, relay and configuration values, and sends commands to the device through
 * DataToDriver. It rebuilds that local copy from the XML replies that arrive in OnDataFromDriver.
 * The command methods GetStatus, GetProperties, SetProperties, SetRelay and DoWalkTest only send
 * requests, so local state changes only when a reply is parsed. Each parsed block raises
 * PropertyChanged with a Property value, and panes such as IconControl respond by reading the
 * public arrays and fields. SetProperties writes out the same element names that OnDataFromDriver
 * reads, so both methods must agree on the XML layout.
 */
using System;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace mimelor
{
    /// <summary>
    /// Derives from ProxyProtocolBase. The base constructor receives the two identifying strings,
    /// and the base class supplies Connections, DataToDriver, Name and the StateChanged and
    /// NameChanged events that the panes subscribe to.
    /// </summary>
    public class Driver : ProxyProtocolBase 
    {
        #region Constants
        /// <summary>
        /// The maximum number of contacts supported.
        /// </summary>
        public const int c_MaxContacts = 5;
        
        /// <summary>
        /// The contact used for the Disable input when relay mode is SPDT.
        /// </summary>
        public const int c_RelayDisableContact = 4;

        /// <summary>
        /// The maximum number of relays supported.
        /// </summary>
        public const int c_MaxRelays = 2;
        #endregion

        #region Constructor and Data Members
        /// <summary>
        /// Create a new instance of this driver.
        /// </summary>
        public Driver() : base( "powercontroller", "mimelor" )
        {
            // Holds one ContactStruct for each of the five possible contacts. Being structs, every
            // element starts with hold and polarity at zero until a properties reply sets
            // polarity.
            m_contact = new ContactStruct[c_MaxContacts];
			
            // Available connections.
            Connections.Add(
                new DriverConnection(
                    1, "Contact Sensor 1", 1, false, "CONTACT_SENSOR") );
            Connections.Add(
                new DriverConnection(
                    2, "Contact Sensor 2", 1, false, "CONTACT_SENSOR") );
            Connections.Add(
                new DriverConnection(
                    3, "Contact Sensor 3", 1, false, "CONTACT_SENSOR") );
            // The TCP/IP connection gets ID 6001 and a single fixed port, 5100, whose lines end in
            // CR LF.
            DriverConnection tcp = new DriverConnection(
                6001, 
                "TCP/IP",
                4, 
                true, 
                "TCPIP" );
            //hard coded it because this should never be changed
            tcp.Ports.Add( new ConnectionPort( "5100", true, "\r\n", "256") );
            Connections.Add( tcp );
            // The field initializer has already created m_ContactState with every entry false.
            // This loop therefore only marks contact 4, the SPDT disable input, as true; the other
            // entries stay false until a status reply changes them.
            for( int i = 0; i < c_MaxContacts; i++ )
            {
                m_ContactState[i] = i == c_RelayDisableContact ? true : false;
            }
            m_online = false;
            m_linkMode = LinkModes.Normal;
            // The default local mode of 15 is the last index of localModeText.
            m_localMode = 15;
            // These timing values keep their defaults until a properties reply carries
            // motor_reverse_delay, auto_close_time or limit_time.
            m_motor_reverse_delay = 5;
            m_auto_close_time = -10;
            m_limit_time = -10;	
        }
		
        /// <summary>
        /// Called by the framework to create an instance of the derived class's wizard.
        /// </summary>
        /// <returns>A visual Windows form.</returns>
        protected override System.Windows.Forms.Form OnGetWizardForm() 
        {
            // The wizard has a single information page.
            VirtualDriverWizard wizard = new VirtualDriverWizard( "Wireless Contact" );
            wizard.AddPage( new InfoWizardPage( this, "Information" ) );
            return wizard;
        }

        /// <summary>
        /// Called when this driver's properties are being loaded from XML.  
        /// <para>
        /// Since this driver's properties are all public member variables, the framework will automatically 
        /// set them from the XML; therefore, no code is needed here.
        /// </para>
        /// </summary>
        /// <param name="node">The XML node containing the XML.</param>
        protected override void OnLoadConfigData( XmlNode node )
        {
        }
        #endregion
        
        #region Control Panes
        /// <summary>
        /// Gets the control pane that will appear in the Icon tab in Composer.
        /// </summary>
        public override System.Windows.Forms.Control IconControl
        {
            get
            {
                // Each read of this property builds a new pane. IconControl's constructor also
                // sends GetStatus and subscribes to driver events, so every read adds another set
                // of subscriptions, which last until that pane is disposed.
                return new IconControl(this);
            }
        }

        /// <summary>
        /// Gets the control pane that will appear in the Events tab in Composer.
        /// </summary>
        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new EventsControl(this);
            }
        }

        /// <summary>
        /// Gets the control pane that will appear in the Properties tab in Composer.
        /// </summary>
        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                return new PropertiesControl(this);
            }
        }

        /// <summary>
        /// Gets the control pane that will appear in the Identify tab in Composer.
        /// </summary>
        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                string hyperLink = null; 
                // The image is read from the embedded resource on every access to this property,
                // so each call yields a new Image. The resource name must match the embedded file
                // exactly.
                System.Drawing.Image image = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("mimelor.res.draromex_ani.gif") );
                hyperLink = "Press the button on the inner circuit board of the Wireless Power Controller four times, or type the network address below.";
                return new IdentifyControl(image, hyperLink);
            }
        }
        #endregion

        #region Event Members

        /// <summary>
        /// Raises PropertyChanged when it has subscribers. OnDataFromDriver calls it once per
        /// parsed block: with null for the status and parameters blocks, and with the element's
        /// inner XML for the simple values.
        /// </summary>
        public void OnPropertyOrStatusChanged(Property prop, object val)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(prop, val);
            }
        }

        /// <summary>
        /// Raised on whatever thread delivered the device data, which is why IconControl marshals
        /// to its UI thread before it touches any controls.
        /// </summary>
        public event EventHandlerProperty PropertyChanged;

        #endregion // Event Members

        #region Command Handlers

        /// <summary>
        /// Only sends the request; the reply arrives later through OnDataFromDriver as a properties
        /// block.
        /// </summary>
        public void GetProperties()
        {
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Builds the properties XML by string concatenation from the current fields and sends it
        /// as the single XML parameter of SET_PROPERTIES. The element names mirror those that
        /// OnDataFromDriver parses.
        /// </summary>
        public void SetProperties()
        {
            string data = "<properties>";
            data += string.Format("<checkin_interval>{0}</checkin_interval>", m_checkin_interval);
            
            // Only contacts 0 to 3 are written; contact 4 is not part of this message.
            data += "<contact_0>";
            data += string.Format("<hold>{0}</hold>", m_contact[0].hold);
            data += string.Format("<polarity>{0}</polarity>", m_contact[0].polarity);
            data += "</contact_0>";
            
            data += "<contact_1>";
            data += string.Format("<hold>{0}</hold>", m_contact[1].hold);
            data += string.Format("<polarity>{0}</polarity>", m_contact[1].polarity);
            data += "</contact_1>";
            
            data += "<contact_2>";
            data += string.Format("<hold>{0}</hold>", m_contact[2].hold);
            data += string.Format("<polarity>{0}</polarity>", m_contact[2].polarity);
            data += "</contact_2>";
            
            data += "<contact_3>";
            data += string.Format("<hold>{0}</hold>", m_contact[3].hold);
            data += string.Format("<polarity>{0}</polarity>", m_contact[3].polarity);
            data += "</contact_3>";
            
            // The link mode applies to the relay pair but travels inside relay_0, which is also
            // where OnDataFromDriver reads it back.
            data += "<relay_0>";
            // Written as the enum name, which Enum.Parse accepts on the read side.
            data += string.Format("<linkmode>{0}</linkmode>", m_linkMode.ToString());
            // The read side parses inputmode with Int32.Parse and casts it back to InputModes, so
            // this element must stay numeric.
            data += string.Format("<inputmode>{0}</inputmode>", m_relay_inputmode[0].GetHashCode().ToString());
            data += string.Format("<poweron>{0}</poweron>", m_relay_poweron[0].ToString());
            data += "</relay_0>";
            
            data += "<relay_1>";
            data += string.Format("<poweron>{0}</poweron>", m_relay_poweron[1].ToString());
            data += string.Format("<inputmode>{0}</inputmode>", m_relay_inputmode[1].GetHashCode().ToString());
            data += "</relay_1>";	

            data += string.Format("<motor_reverse_delay>{0}</motor_reverse_delay>", m_motor_reverse_delay);
            data += string.Format("<auto_close_time>{0}</auto_close_time>", m_auto_close_time);
            data += string.Format("<limit_time>{0}</limit_time>", m_limit_time);
            data += "</properties>";
			
            DriverCommand cmd  = new DriverCommand("SET_PROPERTIES");
            // The whole XML text becomes the DATA parameter, with type XML.
            cmd.AddStaticParameter("DATA", "XML", data.ToString());
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// The reply arrives asynchronously as a status block, which updates the contact and relay
        /// arrays and raises Property.status.
        /// </summary>
        public void GetStatus()
        {
            DriverCommand cmd = new DriverCommand("GET_STATUS");
            DataToDriver(cmd.Data);		
        }

        /// <summary>
        /// Holds one contact's settings. SetProperties sends both hold and polarity, but a
        /// properties reply only reads polarity back.
        /// </summary>
        public struct ContactStruct
        {
            public int hold;
            public int polarity;
        }
		
        /// <summary>
        /// Contact flags for indexes 0 to 4. When the device reports 0 the flag is stored as true;
        /// any other number is stored as false.
        /// </summary>
        public bool[] m_ContactState = new bool[c_MaxContacts];
        /// <summary>
        /// Relay flags for relays 0 and 1, using the same mapping as the contacts: a reported 0
        /// becomes true.
        /// </summary>
        public bool[] m_RelayState = new bool[c_MaxRelays];
        /// <summary>
        /// These per-relay settings are filled from relay_0 and relay_1 in a properties reply and
        /// written back by SetProperties.
        /// </summary>
        public PowerOn[] m_relay_poweron = new PowerOn[c_MaxRelays];		
        public InputModes[] m_relay_inputmode = new InputModes[c_MaxRelays];

        /// <summary>
        /// relayNum is sent as given, and closeRelay is sent as 1 or 0. m_RelayState does not
        /// change here; it changes only when a later status reply reports the relay.
        /// </summary>
        public void SetRelay(int relayNum, bool closeRelay )
        {
            DriverCommand cmd  = new DriverCommand("SET_RELAY");
            cmd.AddStaticParameter("RELAY", "INTEGER", relayNum.ToString());
            cmd.AddStaticParameter("CLOSE", "INTEGER", closeRelay ? "1" : "0");
            DataToDriver(cmd.Data);					
        }

        /// <summary>
        /// Sends DO_WALKTEST with no parameters.
        /// </summary>
        public void DoWalkTest()
        {
            DriverCommand cmd = new DriverCommand("DO_WALKTEST");
            DataToDriver(cmd.Data);
        }

        #endregion

        #region State Variables
        /// <summary>
        /// Whether this driver thinks the device is online.
        /// </summary>
        public bool m_online = false;
		
        // Relay Link Mode
        public LinkModes m_linkMode;
        /// <summary>
        /// Descriptions indexed by local mode number, 0 to 15; entries 0 to 2 read Undefined.
        /// </summary>
        public String[] localModeText = new string[16] { "Undefined",
                                       "Undefined",
                                       "Undefined",
                                       "Travel Time Limit Adjust",
                                       "Normal, 1-Button, Toggle A, Momentary B",
                                       "Normal, 1-Button, Toggle",
                                       "Normal, 1-Button, Momentary",
                                       "Normal, 2-Button, Latched",
                                       "Linked, 3-Button, Latched",
                                       "Linked, 2-Button, Toggle",
                                       "Linked, 2-Button, Momentary",
                                       "Linked, 1-Button, Toggle",
                                       "SPDT, 2-Button, Latched",
                                       "SPDT, 1-Button, Toggle",
                                       "SPDT, 1-Button, Momentary",
                                       "Quasario Mode"};
        /// <summary>
        /// The local mode number from a properties reply. Anyone looking it up in localModeText
        /// needs it to be within 0 to 15.
        /// </summary>
        public int m_localMode;
        /// <summary>
        /// Set from the syncprops element of a properties reply, parsed as a TrueFalse value and
        /// compared with TrueFalse.True.
        /// </summary>
        public bool m_syncprops;
        public int m_checkin_interval;
        /// <summary>
        /// Kept as trimmed text, and can be set by either a status block or a properties block.
        /// </summary>
        public string m_last_checkin;
        public ContactStruct[] m_contact;
        public int m_motor_reverse_delay;
        public int m_auto_close_time;
        public int m_limit_time;
        #endregion	
        #region Driver Functions
        /// <summary>
        /// Callback that fires when the driver receives a line of communication from the 
        /// device.
        /// </summary>
        public override void OnDataFromDriver( string xml )
        {
            // The catch below swallows every parse failure. Fields assigned before the failing
            // element keep their new values, and the rest of that reply is neither processed nor
            // announced.
            try {
                XmlDocument xDoc = new XmlDataDocument();
                xDoc.LoadXml( xml );
                // //status finds the first status element at any depth, and only its direct
                // children are examined.
                XmlNode xmlStatusRoot = xDoc.SelectSingleNode( "//status" );
                if ( xmlStatusRoot != null )
                {
                    for ( XmlNode node = xmlStatusRoot.FirstChild; node != null; node = node.NextSibling )
                    {
                        String element = node.Name;
                        switch ( element )
                        {
                            case "last_checkin":
                                m_last_checkin = node.InnerXml.Trim();
                                break;
							
                            case "contact_0":
                            case "contact_1":
                            case "contact_2":
                            case "contact_3":
                            case "contact_4":
                                // The digit after the eight-character prefix contact_ is the
                                // index; for example, Substring(8, 1) of contact_3 yields 3.
                                int index = Int32.Parse( node.Name.Substring( 8, 1 ) );
                                // Convert.ToInt32 throws on non-numeric text, and the catch then
                                // abandons the rest of the reply.
                                int contactState = Convert.ToInt32( node.InnerXml );
                                if( index >= 0 && index < Driver.c_MaxContacts )
                                {
                                    // A reported 0 becomes true and any other number false. For
                                    // example, contact_2 with the value 1 stores false at index 2.
                                    bool newState = contactState == 0;
                                    if( newState != m_ContactState[index] )
                                    {
                                        m_ContactState[index] = newState;
                                    }		
                                }
                                break;
							
                            case "relay_0":
                            case "relay_1":
                                // relay_ is six characters long, so relay_1 gives index 1.
                                int r_index = Int32.Parse( node.Name.Substring( 6, 1 ) );
                                int relayState = Convert.ToInt32( node.InnerXml );
                                if( r_index >= 0 && r_index < Driver.c_MaxRelays )
                                {
                                    bool newRState = relayState == 0;
                                    if( newRState != m_RelayState[r_index] )
                                    {
                                        m_RelayState[r_index] = newRState;
                                    }		
                                }
                                break;
							
                            case "online_changed":
                                // Enum.Parse needs text that names or numbers a TrueFalse value;
                                // anything else throws and ends processing.
                                m_online = (TrueFalse) Enum.Parse( typeof(TrueFalse), node.InnerXml.Trim() ) == TrueFalse.True;
                                break;
                        }
                    }
                    // Raised once after the whole status block, with a null value, even when no
                    // child matched. Listeners must read the arrays themselves.
                    OnPropertyOrStatusChanged( Property.status, null );
                }
				
                // Properties are checked independently of status, so one reply can update both.
                xmlStatusRoot = xDoc.SelectSingleNode( "//properties" );
                if ( xmlStatusRoot != null )
                {
                    for ( XmlNode node = xmlStatusRoot.FirstChild; node != null; node = node.NextSibling )
                    {
                        String element = node.Name;
                        switch ( element )
                        {
							
                            case "checkin_interval":
                                m_checkin_interval = Int32.Parse(node.InnerXml);
                                break;
							
                            case "last_checkin":
                                m_last_checkin = node.InnerXml.Trim();
                                break;
														
                            case "contact_0":
                                // Only polarity is read from each contact block, so hold keeps its
                                // local value. If the polarity child is missing, the indexer
                                // returns null, the access throws and processing ends.
                                m_contact[0].polarity = Int32.Parse(node["polarity"].InnerXml);
                                break;
                            case "contact_1":
                                m_contact[1].polarity = Int32.Parse(node["polarity"].InnerXml);
                                break;
                            case "contact_2":
                                m_contact[2].polarity = Int32.Parse(node["polarity"].InnerXml);
                                break;
                            case "contact_3":
                                m_contact[3].polarity = Int32.Parse(node["polarity"].InnerXml);
                                break;
							
                            case "relay_0":
                                // relay_0 must carry linkmode, inputmode and poweron children.
                                // linkmode and poweron are parsed with Enum.Parse, while inputmode
                                // is parsed as an integer and cast without a range check.
                                m_linkMode = (LinkModes) Enum.Parse(typeof(LinkModes),node["linkmode"].InnerXml);
                                m_relay_inputmode[0] = (InputModes) Int32.Parse(node["inputmode"].InnerXml);
                                m_relay_poweron[0] = (PowerOn) Enum.Parse(typeof(PowerOn),node["poweron"].InnerXml);
                                break;

                            case "relay_1":
                                m_relay_inputmode[1] = (InputModes) Int32.Parse(node["inputmode"].InnerXml);
                                m_relay_poweron[1] = (PowerOn) Enum.Parse(typeof(PowerOn),node["poweron"].InnerXml);
                                break;			

                            case "motor_reverse_delay":
                                m_motor_reverse_delay = Int32.Parse(node.InnerXml);
                                break;

                            case "auto_close_time":
                                m_auto_close_time = Int32.Parse(node.InnerXml);
                                break;

                            case "limit_time":
                                m_limit_time = Int32.Parse(node.InnerXml);
                                break;
							
                            case "local_mode":
                                m_localMode = Int32.Parse(node.InnerXml);
                                break;
							
							
                            case "online_changed":
                                m_online = (TrueFalse) Enum.Parse( typeof(TrueFalse), node.InnerXml.Trim() ) == TrueFalse.True;
                                break;
							
                            case "syncprops":
                                m_syncprops = (TrueFalse) Enum.Parse(typeof(TrueFalse), node.InnerXml.Trim() ) == TrueFalse.True;
                                break;
                        }
                    }
                    // Raised once per properties block, with Property.parameters and null.
                    OnPropertyOrStatusChanged( Property.parameters, null );
                }
				
                // Simple properties and status values:
                xmlStatusRoot = xDoc.SelectSingleNode( "//network_channel" );
                if(xmlStatusRoot != null)
                {
                    // These five simple elements are passed on as raw inner XML and are not stored
                    // in the driver.
                    OnPropertyOrStatusChanged(Property.network_channel, xmlStatusRoot.InnerXml);
                }
                xmlStatusRoot = xDoc.SelectSingleNode( "//network_gateway" );
                if(xmlStatusRoot != null)
                {
                    OnPropertyOrStatusChanged(Property.network_gateway, xmlStatusRoot.InnerXml);
                }
                xmlStatusRoot = xDoc.SelectSingleNode( "//firmware_version" );
                if(xmlStatusRoot != null)
                {
                    OnPropertyOrStatusChanged(Property.firmware_version, xmlStatusRoot.InnerXml);
                }
                xmlStatusRoot = xDoc.SelectSingleNode( "//mac_address" );
                if(xmlStatusRoot != null)
                {
                    OnPropertyOrStatusChanged(Property.mac_address, xmlStatusRoot.InnerXml);
                }
                xmlStatusRoot = xDoc.SelectSingleNode( "//reflash" );
                if(xmlStatusRoot != null)
                {
                    OnPropertyOrStatusChanged(Property.reflash, xmlStatusRoot.InnerXml);
                }
            }
            catch (Exception e)
            {
                // The exception is discarded, and no event is raised for the part of the reply
                // after the failure.
                string temp = e.Message; // just to catch it in debug mode		
            }			
			
        }
        #endregion
    }	
}
