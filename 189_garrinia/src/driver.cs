/*
 * Proxies a keypad device with up to six buttons. It keeps a local per-button cache of LED colours
 * and flags, and only XML that the driver sends back through OnDataFromDriver fills that cache.
 * The setter overloads leave the cache alone: they build DriverCommand messages and pass them to
 * DataToDriver, so a change appears locally only once a later status message reports it. Any
 * incoming message that changes cached data raises UpdateDisplay so that UI controls can re-read
 * the getters. ButtonCount decides which slots are serialised and identified, and a two-button
 * keypad is mapped onto slots 0 and 2. Connection 6001 is created on save and read back on load to
 * set IsZigbee.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using Quasario.Designer;
using Quasario.Designer.Interfaces;

    namespace garrinia
    {
        public class Driver : ProxyProtocolBase, IDriverProperties
        {

            /// <summary>
            /// Parameter names attached to outgoing DriverCommand messages. BUTTON_ID always
            /// carries the zero-based slot index.
            /// </summary>
            public const string c_ParamButtonIDStr   = "BUTTON_ID";
            public const string c_ParamStateStr   = "STATE";
            public const string c_ParamColorStr   = "COLOR";
            public const string c_ParamFollowStr   = "FOLLOW";

            /// <summary>
            /// Fallback colours as six hex digits. They are used at construction and whenever a
            /// ButtonStatus message omits the matching element.
            /// </summary>
            private const string c_DefaultOnColorStr = "0000b0";
            private const string c_DefaultOffColorStr = "b00000";
            private const bool c_DefaultButtonState   = false;
            private const bool c_DefaultManagedFlag   = true;
            private const bool c_DefaultClickState    = false;
            private const bool c_DefaultFollowColorFlag = true;
            private const bool c_DefaultControlBound = false;

            /// <summary>
            /// Size of the Buttons array. All six slots exist whatever ButtonCount is, and
            /// CheckInitialization queries each of them.
            /// </summary>
            private const int c_ButtonCountMax      = 6;
            /// <summary>
            /// Sentinel for a ButtonStatus message with no ButtonNumber element; such a message
            /// leaves the cache untouched.
            /// </summary>
            private const int c_InvalidButtonIndex  = -1;
            /// <summary>
            /// Used both as a button count and as an index: a keypad with this many buttons uses
            /// slots 0 and 2 and skips slot 1.
            /// </summary>
            public const int c_TwoButtonSpecialCase = 2;
            

            /// <summary>
            /// Cached state for one button. Because it is a struct held in an array, fields must be
            /// set through Buttons[i] directly; changing a copy held in a local would not reach the
            /// array.
            /// </summary>
            private struct ButtonInfoStruct
            {
                public string OnColor ;
                public string OffColor;
                public string CurColor;
                /// <summary>
                /// Kept only locally: CurTargetColor sets it, and it is never sent to the driver or
                /// overwritten by incoming status.
                /// </summary>
                public Color TargetColor;
                public bool IsManaged;
                public bool IsClick;
                public bool CurState;
                public bool FollowBoundColor;
                public bool IsControlBound;               
            }
       
            
            /// <summary>
            /// Starts true, so a driver with no recognised connection 6001 saves a ZIGBEE
            /// connection.
            /// </summary>
            bool m_zigbee = true;
            private int m_count;
            private int m_MaxButtonIndex;
            /// <summary>
            /// These hold "-" until the driver reports a mac_address or firmware_version.
            /// </summary>
            private string m_MACString = "-";
            private string m_VersionString = "-";
            

            /// <summary>
            /// Raised after OnDataFromDriver changes any cached value, so subscribers can re-read
            /// the getters.
            /// </summary>
            public event MethodInvoker UpdateDisplay;

            ButtonInfoStruct[] Buttons;

            /// <summary>
            /// Guards CheckInitialization so the status queries go out only once per instance.
            /// </summary>
            private bool m_HasBeenInitialized = false;


            public Driver() : 
	            base("100026",
		            "garrinia" )
            {
                // Every slot gets defaults and three events, even when fewer buttons are
                // configured.
                Buttons = new ButtonInfoStruct[c_ButtonCountMax]; 
                for(int i=0; i< c_ButtonCountMax; i++)
                {
                    Buttons[i].OnColor    = c_DefaultOnColorStr;
                    Buttons[i].OffColor     = c_DefaultOffColorStr;
                    Buttons[i].CurColor    = c_DefaultOffColorStr;
                    Buttons[i].TargetColor =  Color.Green;
                    Buttons[i].CurState    =  c_DefaultButtonState;
                    Buttons[i].IsClick     =  c_DefaultClickState;
                    Buttons[i].IsManaged   =  c_DefaultManagedFlag;
                    Buttons[i].FollowBoundColor =  c_DefaultFollowColorFlag;
                    Buttons[i].IsControlBound =   c_DefaultControlBound;
                    
                    // Event ids are 5000 + 100 × index + click count. For index 1 these are 5101,
                    // 5102 and 5103, while the description text shows the one-based button number
                    // 2.
                    m_events.Add(new DriverEvent(5000 + (i * 100) + 1, "keypadEvent" + (5000 + (i * 100) + 1), "When NAME button " + (i + 1) + " is single-clicked"));
                    m_events.Add(new DriverEvent(5000 + (i * 100) + 2, "keypadEvent" + (5000 + (i * 100) + 2), "When NAME button " + (i + 1) + " is double-clicked"));
                    m_events.Add(new DriverEvent(5000 + (i * 100) + 3, "keypadEvent" + (5000 + (i * 100) + 3), "When NAME button " + (i + 1) + " is triple-clicked"));
                }    
            }

            /// <summary>
            /// Writes one button element from the cached values. button_id is the zero-based slot,
            /// so a two-button keypad emits 0 and 2.
            /// </summary>
            private void WriteButtonProperties(XmlTextWriter writer, int buttonIndex)
            {
                writer.WriteStartElement     ("button");
                writer.WriteElementString    ("button_id"  , buttonIndex.ToString());
                writer.WriteElementString    ("on_led"     , OnLed(buttonIndex));
                writer.WriteElementString    ("off_led"    , OffLed(buttonIndex));
                writer.WriteElementString    ("cur_led"    , CurLed(buttonIndex));
                writer.WriteElementString    ("managed_state"  , ManagedFlag(buttonIndex).ToString());
                writer.WriteEndElement       ();    
            }

            #region IDriverProperties
            /// <summary>
            /// Serialises the cached button state into a properties element. For ButtonCount 2 it
            /// writes slots 0 and 2; otherwise it writes slots 0 through MaxButtonIndex. So 3
            /// buttons give slots 0 to 2, 6 give 0 to 5, and a count of 0 gives an empty element.
            /// </summary>
            string IDriverProperties.GetProperties()
            {
                StringWriter stringWriter = new StringWriter();
                XmlTextWriter writer      = new XmlTextWriter(stringWriter);
                
                writer.WriteStartElement ("properties");
                if(m_count == c_TwoButtonSpecialCase)
                {
                    WriteButtonProperties(writer,0);
                    WriteButtonProperties(writer,c_TwoButtonSpecialCase);   
                }
                else
                {
                    for(int buttonIndex = 0; buttonIndex <= MaxButtonIndex; buttonIndex++)
                    {
                        WriteButtonProperties(writer,buttonIndex);
                    }
                }
                writer.WriteEndElement   (); // properties
                // Closing the writer flushes pending output into stringWriter before its text is
                // read.
                writer.Close();
                return stringWriter.ToString();
            }

            string[] IDriverProperties.GetDeviceTypes()
            {
                // Returns null; no device types are listed.
                return null;
            }

            /// <summary>
            /// Forwards the whole properties text as one SET_ALL_BUTTONS command through
            /// DataToDriverEx. Null or empty text sends nothing, and the local cache is not changed
            /// here either way.
            /// </summary>
            public void SetProperties(string properties)
            {
                if (properties != null && properties.Length > 0)
                {
                    DriverCommand SetPropsCommand = null;
                    SetPropsCommand = new DriverCommand("SET_ALL_BUTTONS");
                    SetPropsCommand.AddStaticParameter("DEVICE_INFO", "STRING", properties);
                    DataToDriverEx(SetPropsCommand.Data);
                }
            }
            #endregion

            #region ProxyProtocolBase

            /// <summary>
            /// Applies one message from the driver. It looks separately for the first ButtonStatus,
            /// mac_address and firmware_version element anywhere in the document, so one message
            /// may update any mix of them. Malformed XML, a non-integer ButtonNumber or non-boolean
            /// flag text makes the parse calls throw before any cached value from this message is
            /// written.
            /// </summary>
            public override void OnDataFromDriver(string xml)
            {
                bool uiNeedsToBeUpdated = false ;
                XmlDocument doc   = new XmlDocument();
                doc.LoadXml(xml);

                XmlNode buttonNode = doc.SelectSingleNode("//ButtonStatus");
                if (buttonNode != null)
                {
                    // Each field starts from its default, not from the current cached value, so an
                    // element missing from the message resets that field. For example, a message
                    // lacking LEDOnColor sets OnColor back to 0000b0.
                    int buttonNum            = c_InvalidButtonIndex;
                    string onColor           = c_DefaultOnColorStr;
                    string offColor          = c_DefaultOffColorStr;
                    string curColor          = c_DefaultOffColorStr;
                    bool   curState          = c_DefaultButtonState;
                    bool   click             = c_DefaultClickState;
                    bool   isManaged         = c_DefaultManagedFlag;
                    bool   followBoundColor  = c_DefaultFollowColorFlag;
                    bool   isControlBound    = c_DefaultControlBound;
                    
                    XmlNode child = buttonNode.FirstChild;
                    while (child != null)
                    {
                        switch (child.Name)
                        {
                            case "ButtonNumber":
                                // int.Parse tolerates surrounding whitespace but throws on empty
                                // or non-numeric text.
                                buttonNum = int.Parse(child.InnerXml);
                                break;
                            case "LEDOnColor":
                                onColor = child.InnerXml;
                                break;
                            case "LEDOffColor":
                                offColor = child.InnerXml;
                                break;
                            case "LEDCurColor":
                                curColor = child.InnerXml;
                                break;
                            case "CurState":
                                // bool.Parse accepts True or False in any letter case; anything
                                // else throws FormatException.
                                curState = bool.Parse(child.InnerXml);
                                break;
                            case "IsManaged":
                                isManaged = bool.Parse(child.InnerXml);
                                break;                              
                            case "Click":
                                click = bool.Parse(child.InnerXml);
                                break;
                            case "FollowBoundColor":
                                followBoundColor = bool.Parse(child.InnerXml);
                                break;
                            case "IsControlBound":
                                isControlBound = bool.Parse(child.InnerXml);
                                break;    
                             default :
                                    // Unknown or not processed.
                                    break;
  
                        }
                        child = child.NextSibling;
                    }
                    // Check the button number is valid (ie different to the default buttonNum value).
                    
                    if( buttonNum != c_InvalidButtonIndex)
                    {

                        // The slot is picked directly by the reported number, which is read as the
                        // same zero-based index that commands send in BUTTON_ID.
                        Buttons[buttonNum].OnColor     = onColor;
                        Buttons[buttonNum].OffColor    = offColor;
                        Buttons[buttonNum].CurColor    = curColor;
                        Buttons[buttonNum].CurState    = curState;
                        Buttons[buttonNum].IsClick     = click;
                        Buttons[buttonNum].IsManaged   = isManaged;
                        Buttons[buttonNum].FollowBoundColor = followBoundColor;
                        Buttons[buttonNum].IsControlBound =   isControlBound;                  
                        uiNeedsToBeUpdated = true;
                    }
                }


                XmlNode macNode = doc.SelectSingleNode("//mac_address");
                if (macNode != null)
                {
                    m_MACString = macNode.InnerXml;
                    uiNeedsToBeUpdated = true;
                }

                XmlNode versionNode = doc.SelectSingleNode("//firmware_version");
                if (versionNode != null )
                {
                    string versionStr = versionNode.InnerXml;
                    // Double quotes are stripped, so a reported value of "abc" in quotes is stored
                    // as abc.
                    m_VersionString = versionStr.Replace("\"", "");
                    uiNeedsToBeUpdated = true;
                }

                // The null check skips raising the event when nobody has subscribed.
                if (uiNeedsToBeUpdated && UpdateDisplay != null)
                {
                    UpdateDisplay();
                }
            }
            
            #endregion

            #region Driver External Commands
            /// <summary>
            /// Only sends GET_PROPERTIES. Nothing comes back from this call, and cached values
            /// change only if a later message reaches OnDataFromDriver.
            /// </summary>
            public void GetProperties()
            {
                DriverCommand GetPropsCommand = new DriverCommand("GET_PROPERTIES");
                DataToDriver(GetPropsCommand.Data);            
            }
            #endregion
            
            #region Helper Functions
            /// <summary>
            /// Sends QUERY_BUTTON_STATUS for one zero-based slot. That slot changes only when a
            /// matching ButtonStatus later reaches OnDataFromDriver.
            /// </summary>
            void RequestButtonStatus( int ButtonNum)
            {
                DriverCommand request_status = new DriverCommand(0, "QUERY_BUTTON_STATUS", "Query Status", true);
                request_status.AddStaticParameter(c_ParamButtonIDStr, "INTEGER", ButtonNum.ToString());
                DataToDriver(request_status.Data);
            }

            public bool CurState(int number)
            {
                return Buttons[number].CurState;
            }
            
            /// <summary>
            /// Sends SET_LED_STATE only when the request differs from the cached state. The cache
            /// is not updated here, so calling again before a status message arrives sends the
            /// command again.
            /// </summary>
            public void CurState(int number, bool NewState )
            {
                
                if(Buttons[number].CurState != NewState)
                {
                    DriverCommand cmd = new DriverCommand(0, "SET_LED_STATE", "Set LED State to STRING", true);
                    cmd.AddStaticParameter(c_ParamStateStr, "BOOL", NewState.ToString()); 
                    cmd.AddStaticParameter(c_ParamButtonIDStr, "INTEGER", number.ToString()); 
                    DataToDriver(cmd.Data);            
                }
            }

            public  bool FollowColorFlag(int number)
            {
                return Buttons[number].FollowBoundColor;   
            }

            public bool IsControlBound(int number)
            {
                return Buttons[number].IsControlBound;
            }

            /// <summary>
            /// Same pattern as the CurState setter: it sends SET_FOLLOW_BOUND_COLOR only when the
            /// flag differs from the cache, and it leaves the cache unchanged.
            /// </summary>
            public void FollowColorFlag(int number, bool NewFollowFlag )
            {
                
                if(Buttons[number].FollowBoundColor != NewFollowFlag)
                {
                    DriverCommand cmd = new DriverCommand(0, "SET_FOLLOW_BOUND_COLOR", "Set Follow Bound Color Flag to STRING", true);
                    cmd.AddStaticParameter(c_ParamFollowStr, "BOOL", NewFollowFlag.ToString()); 
                    cmd.AddStaticParameter(c_ParamButtonIDStr, "INTEGER", number.ToString()); 
                    DataToDriver(cmd.Data);            
                }
            }

            /// <summary>
            /// Formats TargetColor as six lowercase hex digits with no prefix or alpha; for
            /// example, Color.Green (0, 128, 0) gives 008000.
            /// </summary>
            public string CurTargetColorStr(int number)
            {
                Color currentColor = CurTargetColor(number);
                string returnStr = currentColor.R.ToString("x02");
                returnStr       += currentColor.G.ToString("x02");
                returnStr       += currentColor.B.ToString("x02");
                return returnStr;
            }

            public Color CurTargetColor(int number)
            {
                return Buttons[number].TargetColor;   
            }

            /// <summary>
            /// Changes only the local TargetColor; no command is sent.
            /// </summary>
            public void CurTargetColor(int number, Color NewColor )
            {
                Buttons[number].TargetColor = NewColor;
            }

            /// <summary>
            /// Known colours such as Green return their name. Colours built from ARGB values are
            /// not named and return the Color.ToString form listing their components.
            /// </summary>
            public string TargetColorName(int number)
            {
                if (!CurTargetColor(number).IsNamedColor)
                {
                    return CurTargetColor(number).ToString();
                }
                return CurTargetColor(number).Name;
            }

            public string CurLed(int number)
            {
                return Buttons[number].CurColor;   
            }

            /// <summary>
            /// Always sends SET_LED_COLOR, even if rgb equals the cached CurColor. CurLed(int)
            /// still returns the old value until a status message reports the new one.
            /// </summary>
            public void CurLed(int number, string rgb )
            {
                DriverCommand cmd = new DriverCommand(0, "SET_LED_COLOR", "Set LED to STRING", true);
                    cmd.AddStaticParameter(c_ParamColorStr, "STRING", rgb ); 
                    cmd.AddStaticParameter(c_ParamButtonIDStr, "INTEGER", number.ToString()); 
                    DataToDriver(cmd.Data);        
            }

            public string OnLed(int number)
            {
                return Buttons[number].OnColor;   
            }

            /// <summary>
            /// Same pattern as the CurLed setter: it sends SET_LED_ON and leaves OnColor unchanged
            /// until the driver reports it.
            /// </summary>
            public void OnLed(int number, string rgb )
            {
                DriverCommand cmd = new DriverCommand(0, "SET_LED_ON", "Set on LED to STRING", true);
                    cmd.AddStaticParameter(c_ParamColorStr, "STRING", rgb ); 
                    cmd.AddStaticParameter(c_ParamButtonIDStr, "INTEGER", number.ToString()); 
                    DataToDriver(cmd.Data);        
            }                                            

             public string OffLed(int number)
            {
                return Buttons[number].OffColor;   
            }

            /// <summary>
            /// Same pattern again: it sends SET_LED_OFF, and OffColor changes only through
            /// OnDataFromDriver.
            /// </summary>
            public void OffLed(int number, string rgb )
            {
                DriverCommand cmd = new DriverCommand(0, "SET_LED_OFF", "Set on LED to STRING", true);
                    cmd.AddStaticParameter(c_ParamColorStr, "STRING", rgb ); 
                    cmd.AddStaticParameter(c_ParamButtonIDStr, "INTEGER", number.ToString()); 
                    DataToDriver(cmd.Data);        
            }
            
            public bool ManagedFlag(int ButtonNumber)
            {
                return Buttons[ButtonNumber].IsManaged;
            }
            
            /// <summary>
            /// Always sends SET_MANAGED_STATE, using the same STATE parameter name as
            /// SET_LED_STATE.
            /// </summary>
            public void ManagedFlag(int ButtonNumber, bool FlagSetting)
            {
                DriverCommand cmd = new DriverCommand(0, "SET_MANAGED_STATE", "Set Managed State", true);
                cmd.AddStaticParameter(c_ParamStateStr, "BOOL", FlagSetting.ToString()); 
                cmd.AddStaticParameter(c_ParamButtonIDStr, "INTEGER", ButtonNumber.ToString()); 
                DataToDriver(cmd.Data);     
            }

            public bool IsZigbee
            {
                get { return m_zigbee; }
                set { m_zigbee = value; }
            }

            public int ButtonCount
            {
                get { return m_count; }

                set
                {
                    m_count = value;
                    // Derives the highest slot in use. A count of 2 maps to 2 (slots 0 and 2), 3
                    // maps to 2, 6 maps to 5, and 0 maps to -1.
                    m_MaxButtonIndex = (m_count == c_TwoButtonSpecialCase)? c_TwoButtonSpecialCase : m_count - 1;
                }
            }

            /// <summary>
            /// Read-only; it changes only when ButtonCount is set.
            /// </summary>
            public int MaxButtonIndex
            {
                get { return m_MaxButtonIndex; }
            } 
            
           
            public string CurrentMAC
            {
                get
                {
                    return m_MACString;
                }
            }

            public string CurrentFirmwareVersion
            {
                get
                {
                    return m_VersionString;
                }
            }
          
            #endregion

            #region Drawing UI
            /// <summary>
            /// Builds a new wizard on each call, with the Information page added before Model
            /// Options.
            /// </summary>
            protected override System.Windows.Forms.Form OnGetWizardForm()
            {
                Quasario.Common.Driver.WizardPages.VirtualDriverWizard wiz = new VirtualDriverWizard("IP Controlled Light");
                wiz.AddPage(new InfoWizardPage(this, "Information"));
                wiz.AddPage(new ModelPage(this, "Model Options"));

                return wiz;

            }

            /// <summary>
            /// A bidirectional ZIGBEE link on connection 6001 sets IsZigbee and a TCPIP link clears it;
            /// otherwise it keeps its prior value, true by default.
            /// </summary>
            protected override void OnLoadConfigData(XmlNode node)
            {
                // button_count is applied only when present, so a missing value keeps the current
                // count; setting ButtonCount also recomputes MaxButtonIndex.
                if (this["button_count"] != null)
                {
                    this.ButtonCount = Convert.ToInt32(this["button_count"]);
                }

                DriverConnection conn = this.Connections[6001];
                if (conn != null && conn.Type == ConnectionType.Bidirectional && conn.HasClass("ZIGBEE"))
                {
                    IsZigbee = true;
                }
                else if (conn != null && conn.Type == ConnectionType.Bidirectional && conn.HasClass("TCPIP"))
                {
                    IsZigbee = false;
                }
            }

            /// <summary>
            /// Records the current count as the button_count capability, then adds connection 6001
            /// only if none exists yet. An existing connection is therefore kept even if IsZigbee
            /// has changed since it was made.
            /// </summary>
            protected override void OnSaveConfigData(XmlWriter writer)
            {
                AddCapability(Capability.button_count.ToString(), this.ButtonCount.ToString());

                if (this.Connections[6001] == null)
                {
                    if (this.IsZigbee)
                    {
                        // Both branches use id and port 6001 and differ only in name and class.
                        // The class is what OnLoadConfigData tests to restore IsZigbee.
                        DriverConnection connection = new DriverConnection(6001, "ZIGBEE", ConnectionType.Bidirectional, true, "ZIGBEE");
                        connection.Ports.Add(new ConnectionPort(6001.ToString(), true));
                        this.Connections.Add(connection);	// add it to our list of connections
		            }
                    else
                    {
		                DriverConnection connection = new DriverConnection(6001, "TCP/IP", ConnectionType.Bidirectional, true, "TCPIP");
		                connection.Ports.Add(new ConnectionPort("6001", true)); // TCP only has one port
		                this.Connections.Add(connection);	// add it to our list of connections
                    }
                }
            }			
            #endregion

            /// <summary>
            /// On the first call it queries all six slots, not just ButtonCount of them; later
            /// calls do nothing. The flag is set only after every request has been sent.
            /// </summary>
            public void CheckInitialization()
            {
                if(!m_HasBeenInitialized)
                {
                    for(int buttonIndex = 0; buttonIndex < c_ButtonCountMax; buttonIndex++ )
                    {
                        RequestButtonStatus(buttonIndex);
                    }                    
                    m_HasBeenInitialized = true;
                }
            }
            
            #region Code Behind Setup

            #region Control Code Behind
            /// <summary>
            /// This getter and the ones after it return a new control bound to this driver on every
            /// access, not a cached instance.
            /// </summary>
            public override System.Windows.Forms.Control ControlControl
            {
                get
                { 
                    return new ControlControl(this); 
                }
            }
            #endregion

            #region Properties Code Behind
            public override System.Windows.Forms.Control PropertiesControl
            {
                get
                { 
                    return new PropertiesControl(this);
                }
            }
            #endregion

            #region Commands Code Behind
            public override System.Windows.Forms.Control CommandsControl
            {
                get
                { 
                     return new CommandsControl(this); 
                }
            }
            #endregion

            #region Events Code Behind
            public override System.Windows.Forms.Control EventsControl
            {
                get 
                { 
                    return new EventsControl(this);
                }
            }
            #endregion

            #region Conditionals Code Behind
            public override System.Windows.Forms.Control ConditionalsControl
            {
                get { return new ConditionalsControl(this, CodeItemType.Conditional); }
            }
            #endregion

            #region Loops Code Behind
            public override System.Windows.Forms.Control LoopsControl
            {
                // Loops reuse ConditionalsControl, told apart by CodeItemType.Loop.
                get { return new ConditionalsControl(this, CodeItemType.Loop); }
            }
            #endregion

            #region Identify Code Behind
            public override System.Windows.Forms.Control IdentifyControl
            {
                get 
                {
                    System.Drawing.Image identifyImage = null;
                    string instructions = null;
                    // Only counts of 2, 3 and 6 get a picture and instructions; any other count
                    // passes null for both to IdentifyControl.
                    switch (this.ButtonCount)
                    {
                        case 2:
                            // The picture is read from a resource embedded in this assembly under
                            // the given name.
                            identifyImage = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("garrinia.res.dimmer.gif"));
                            instructions = "Press the top button on 2-Button Keypad four times, or type the network address below.";
                            break;
                        case 3:
                            identifyImage = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("garrinia.res.3button.gif"));
                            instructions = "Press the top button on 3-Button Keypad four times, or type the network address below.";
                            break;
                        case 6:
                            identifyImage = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("garrinia.res.6button.gif"));
                            instructions = "Press the top left button on 6-Button Keypad four times, or type the network address below.";
                            break;
                    }
                    return new IdentifyControl(identifyImage, instructions); 
                }
            }

            #endregion
            #endregion
        }
    }
