/*
 * Models a door station for a designer host. It keeps the station's settings in fields, turns two
 * custom buttons into press and release driver events, builds the identify, properties, commands,
 * conditionals and loops controls, and asks an agent named garrino for intercom groups and
 * devices. Settings reach it from the station in two ways: the named data handlers registered in
 * the constructor, and the GET_PROPERTIES reply that OnDataFromDriver fetches and parses;
 * Initialize sends a first GET_PROPERTIES request. Several setters send a SET_ command back to the
 * station and raise UpdateDisplay, but they skip the send while a suppression flag is set.
 * Initialize must run before SetCustomEventName, which looks up the event ids that Initialize
 * stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;

using Quasario.Client;
using Quasario.Common;
using Quasario.Designer;
using Drawing = System.Drawing;
using Threading = System.Threading;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Touchscreen;

namespace ixlarel
{
    /// <summary>
    /// Holds one door station's settings and its two custom buttons; each control it builds is
    /// given this instance.
    /// </summary>
    public class Driver : ProtocolBase
    {
        /// <summary>
        /// Byte limit for audio data, exposed as a public constant.
        /// </summary>
        public const int MAX_AUDIO_BYTES = 10000000; // ~10 megabytes

        /// <summary>
        /// Maps each custom event name, as built in Initialize, to its event id; SetCustomEventName
        /// reads it by those first names.
        /// </summary>
        Hashtable m_customEventKeyTable;
        /// <summary>
        /// The constructor fills this with the two custom buttons, and Initialize walks it to
        /// create their events.
        /// </summary>
        List<ButtonSelectionInfo> m_buttons = new List<ButtonSelectionInfo>();
        List<string> aors = new List<string>();

        /// <summary>
        /// Its four values line up with the first four values of Event, 0 to 3.
        /// </summary>
        public enum Conditional
        {
            BUTTON_RELEASED,
            BUTTON_PRESSED,
            IDENTIFY_RELEASED,
            IDENTIFY_PRESSED
        }

        /// <summary>
        /// OnDataFromDriver casts the station's integer to this type, so 0, 1 and 2 map to forking,
        /// broadcast and programming.
        /// </summary>
        public enum DS_MODE
        {
            DS_FORKING_MODE,
            DS_BROADCAST_MODE,
            DS_PROGRAMMING_MODE
        }
        /// <summary>
        /// Index values for SetCustomEventName, which compares only against BUTTON1 (0); any other
        /// index, BUTTON2's 2 included, selects the second button.
        /// </summary>
        enum JalnoRixButtons
        {
            BUTTON1 = 0,
            BUTTON2 = 2
        }
        /// <summary>
        /// GetJalnoRixType picks one of these from whether the station reports LEDs.
        /// </summary>
        enum JalnoRixType
        {
            Asian = 0,
            US = 1, 
        }

        public enum DoorStationDevice
        {
            BUTTON,
            IDENTIFYBUTTON,
            CUSTOMBUTTON
        }

        /// <summary>
        /// Driver event ids; the custom button values jump to 19 through 22.
        /// </summary>
        public enum Event
        {
            BUTTON_RELEASED,
            BUTTON_PRESSED,
            IDENTIFY_RELEASED,
            IDENTIFY_PRESSED,
            CUSTOMBUTTON1_PRESSED = 19,
            CUSTOMBUTTON2_PRESSED = 20,
            CUSTOMBUTTON1_RELEASED = 21,
            CUSTOMBUTTON2_RELEASED = 22,
        }

        /// <summary>
        /// BuildGroupList and BuildDeviceList set this to the garrino agent they contact; it stays
        /// null until one of them finds that agent.
        /// </summary>
        private Quasario.Client.SystemAgent m_agent = null;

        /// <summary>
        /// Handlers registered here only store the reported value, and the Wi-Fi one also raises
        /// wifiChanged; none of them raises UpdateDisplay or sends a command.
        /// </summary>
        public Driver()
            : base("Vellelor7dsDriver", "ixlarel", "ixlarel")
        {
            //Initialize the next buttons structure for the Custom Events
            m_customEventKeyTable = new Hashtable();
            // Button 1 pairs press id 19 with release id 21, and button 2 pairs 20 with 22.
            m_buttons.Add(new ButtonSelectionInfo("Button 1", (int)Event.CUSTOMBUTTON1_PRESSED, (int)Event.CUSTOMBUTTON1_RELEASED));
            m_buttons.Add(new ButtonSelectionInfo("Button 2", (int)Event.CUSTOMBUTTON2_PRESSED, (int)Event.CUSTOMBUTTON2_RELEASED));

            RegisterDeviceDataHandler("can_set_aec", new DataFromUIHandler(OnDriverData_CanSetAEC));
            RegisterDeviceDataHandler("conservative_aec", new DataFromUIHandler(OnDriverData_UseConservativeAEC));
            RegisterDeviceDataHandler("has_camera", new DataFromUIHandler(OnDriverData_HasCamera));
            RegisterDeviceDataHandler("wifi_signal_strength", new DataFromUIHandler(OnDriverData_WiFiSignalStrength));
            RegisterDeviceDataHandler("has_leds", new DataFromUIHandler(OnDriverData_HasLED));
        }

        /// <summary>
        /// Raised after a setter changes a value, so a bound control can redraw.
        /// </summary>
        public event MethodInvoker UpdateDisplay;
        public delegate void IntercomWifiStrength(int strength);
        /// <summary>
        /// Raised with the parsed integer each time a wifi_signal_strength value arrives.
        /// </summary>
        public event IntercomWifiStrength wifiChanged;

        /// <summary>
        /// While true, UseConservativeAEC stores and shows a new value without sending
        /// SET_CONSERVATIVE_AEC; it is public and only read here.
        /// </summary>
        public bool m_ReceivingFromDevice = false;
        /// <summary>
        /// True only during the property refresh in OnDataFromDriver; while it is set, the camera,
        /// backlight and door bell setters send no command.
        /// </summary>
        private bool m_GettingUpdate = false;
        private bool m_CanSetAEC = false;
        private bool m_UseConservativeAEC = false;
        private bool m_HasCamera = false;
        private int m_WiFiSignalStrength = 0;
        private bool m_HasLeds = false;

        /// <summary>
        /// Returns m_HasCamera, which only the has_camera handler sets.
        /// </summary>
        public bool HasCameraLight { get { return m_HasCamera; } }

        /// <summary>
        /// Acts only on a real change: it stores the value, sends it to the driver unless
        /// m_ReceivingFromDevice is set, and then raises UpdateDisplay.
        /// </summary>
        public bool UseConservativeAEC
        {
            get
            {
                return m_UseConservativeAEC;
            }
            set
            {
                if (m_UseConservativeAEC != value)
                {
                    m_UseConservativeAEC = value;

                    if (!m_ReceivingFromDevice)
                    {
                        // bool.ToString sends "True" or "False", not the "1"/"0" used by the other
                        // SET_ commands.
                        SendCommandToDriver("SET_CONSERVATIVE_AEC", "IS_ENABLED", m_UseConservativeAEC.ToString());
                    }

                    DoUpdateDisplay();
                }
            }
        }

        /// <summary>
        /// Set only from the has_leds handler; GetJalnoRixType reads the same field.
        /// </summary>
        public virtual bool HasLeds { get { return m_HasLeds; } }

        public bool CanSetConservativeAEC { get { return m_CanSetAEC; } }

        /// <summary>
        /// For each button, adds its press and release events only when the id is not already in
        /// Events, and records the name-to-id pair only then, so a second call neither duplicates
        /// events nor hits a duplicate key in the Hashtable.
        /// </summary>
        public override void Initialize()
        {
            foreach (ButtonSelectionInfo CurButtonInfo in m_buttons)
            {
                //Add event for the button
                int PressEvent = CurButtonInfo.PressEvent;
                if (!Events.Contains(PressEvent))
                {
                    Events.Add(new DriverEvent(PressEvent, "When NAME " + CurButtonInfo + " is pressed"));

                    // This key must equal the string SetCustomEventName looks up, such as "When
                    // NAME Button 1 is pressed", so it depends on how the button info renders as
                    // text.
                    string ButtonName = "When NAME " + CurButtonInfo + " is pressed";
                    m_customEventKeyTable.Add(ButtonName, PressEvent);
                }

                //Add event for the button
                int ReleaseEvent = CurButtonInfo.ReleaseEvent;
                if (!Events.Contains(ReleaseEvent))
                {
                    Events.Add(new DriverEvent(ReleaseEvent, "When NAME " + CurButtonInfo + " is released"));

                    string ButtonName = "When NAME " + CurButtonInfo + " is released";
                    m_customEventKeyTable.Add(ButtonName, ReleaseEvent);
                }
            }

            // Sent through DataToDriver, whose result is not used here; OnDataFromDriver uses
            // DataToDriverEx instead and parses the string it returns.
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            DataToDriver(cmd.Data);
        }

        private void OnDriverData_CanSetAEC(String xml, XmlAttributeCollection Attributes)
        {
            // Boolean.Parse accepts only "true" or "false" in any letter case, with white space
            // around them, and throws FormatException on anything else.
            m_CanSetAEC = Boolean.Parse(xml);
        }

        private void OnDriverData_UseConservativeAEC(String xml, XmlAttributeCollection Attributes)
        {
            m_UseConservativeAEC = Boolean.Parse(xml);
        }

        private void OnDriverData_HasCamera(String xml, XmlAttributeCollection Attributes)
        {
            m_HasCamera = Boolean.Parse(xml);
        }

        private void OnDriverData_WiFiSignalStrength(String xml, XmlAttributeCollection Attributes)
        {
            // If int.Parse throws on non-numeric text, the field keeps its old value and
            // wifiChanged is not raised.
            m_WiFiSignalStrength = int.Parse(xml);
            OnWifiStrength(m_WiFiSignalStrength);
        }

        protected void OnWifiStrength(int strength)
        {
            // With no subscribers, the strength is still stored in m_WiFiSignalStrength, but no
            // event is raised.
            if (wifiChanged != null)
            {
                wifiChanged(strength);
            }
        }

        private void OnDriverData_HasLED(String xml, XmlAttributeCollection Attributes)
        {
            m_HasLeds = Boolean.Parse(xml);
        }
        /// <summary>
        /// After the base handling, a message holding a camera_enabled element at any depth
        /// triggers a synchronous GET_PROPERTIES, and the reply's properties element refreshes the
        /// local settings; other messages get only the base handling.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            base.OnDataFromDriver(xml);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode cameraEnabled = doc.SelectSingleNode("//camera_enabled");
                if (cameraEnabled != null)
                {
                    DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
                    string ResultXML = DataToDriverEx(cmd.Data);
                    // An empty reply skips the refresh and leaves the current values as they are.
                    if (ResultXML != "")
                    {
                        XmlDocument resultDoc = new XmlDocument();
                        resultDoc.LoadXml(ResultXML);
                        XmlNode root = resultDoc.SelectSingleNode("//properties");
                        if (root != null)
                        {
                            // The values below come from the station, so the setters send
                            // nothing back for them.
                            m_GettingUpdate = true;
                            // Each property is optional; a missing element leaves its field
                            // unchanged.
                            XmlNode node = root.SelectSingleNode("door_bell_ring");
                            if (node != null)
                            {
                                DoorBellRingEnabled = Boolean.Parse(node.InnerText);
                            }
                            // led_valu and doorstation_mode are written straight to their fields
                            // and raise no UpdateDisplay, while door_bell_ring and camera_enabled
                            // go through setters that raise it on change.
                            node = root.SelectSingleNode("led_valu");
                            if (node != null)
                            {
                                m_LedValue = int.Parse(node.InnerText);
                            }
                            node = root.SelectSingleNode("doorstation_mode");
                            if (node != null)
                            {
                                doorstation_mode_ = (DS_MODE)int.Parse(node.InnerText);
                            }
                            node = root.SelectSingleNode("camera_enabled");
                            if (node != null)
                            {
                                DoorCameraEnabled = Boolean.Parse(node.InnerText);
                            }

                            // The // path searches the whole reply document, not just the children
                            // of properties.
                            node = root.SelectSingleNode("//conservative_aec");
                            if (node != null)
                            {
                                UseConservativeAEC = Boolean.Parse(node.InnerText);
                            }
                            // Cleared only after the last property, so every setter call above
                            // sees the flag set.
                            m_GettingUpdate = false;
                        }
                    }
                }

        }

        /// <summary>
        /// Builds a new control on each read and, as a side effect, sets m_hasRGBlight, which
        /// HasRGBLight returns; only an interior station sets it to true.
        /// </summary>
        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                Drawing.Image m_image = null;
                string text;

                switch (ServiceType)
                {
                    // An empty service type gets the combined image and a prompt to press the
                    // select button or type an address.
                    case "":
                        {
                            m_image = Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("ixlarel.res.doorstation_identify_bcmds_bcmdssc.gif"));
                            text = "Press the select button on the Doorbell Station, or type the network address below.";
                            m_hasRGBlight = false;
                        }
                        break;
                    default:
                        {
                            // Substring match; "quasario_bcmdssc_doorstation" does not contain
                            // "quasario_bcmds_doorstation", so the two cases never overlap.
                            if (ServiceType.Contains("quasario_bcmds_doorstation"))
                            {
                                m_image = Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("ixlarel.res.doorstation_identify_bcmds.gif"));

                                text = "An Exterior Door Station has been identified.";
                                m_hasRGBlight = false;
                            }
                            else if (ServiceType.Contains("quasario_bcmdssc_doorstation"))
                            {
                                m_image = Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("ixlarel.res.doorstation_identify_bcmdssc.gif"));

                                m_hasRGBlight = true;
                                text = "An Interior Door Station has been identified.";
                            }
                            else
                            {
                                // No image is loaded on this branch, so the control is built with
                                // a null image.
                                text = "Identifying an Unknown Doorbell Station.";
                                m_hasRGBlight = false;
                            }
                            break;
                        }
                }
                return new IdentifyControl(m_image, text);
            }
        }

        /// <summary>
        /// Only the first agent named garrino is asked, and it is loaded first
        /// if needed. It is kept in m_agent. If no such agent exists, or the reply is empty, the
        /// list is empty.
        /// </summary>
        public ArrayList BuildGroupList()
        {
            ArrayList groups = new ArrayList();
            string XML = null;
            foreach (SystemAgent Agent in C4System.Instance.ItemManager.Agents)
            {
                //send to videointercom agent
                if (Agent.AssemblyName == "garrino")
                {
                    if (false == Agent.Loaded)
                    {
                        C4System.Instance.ItemManager.LoadAgent(Agent);
                    }
                    m_agent = Agent;
                    DriverCommand cmd = new DriverCommand(0, "GET_GROUPS", "");
                    XML = Agent.SendToDeviceEx(cmd.Data);
                    break;
                }
            }

            if (!String.IsNullOrEmpty(XML))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(XML);
                XmlNode root = doc.SelectSingleNode("//groups");
                // Every child of groups needs name, groupId and devices children; Convert.ToInt32
                // throws FormatException if groupId is not numeric.
                foreach (XmlNode group in root)
                {
                    XmlNode namenode = group.SelectSingleNode("name");
                    XmlNode idNode = group.SelectSingleNode("groupId");
                    XmlNode deviceNode = group.SelectSingleNode("devices");

                    // The devices node is passed whole, and IntercomGroup does any parsing of it.
                    IntercomGroup entry = new IntercomGroup(namenode.InnerText, System.Convert.ToInt32(idNode.InnerText), deviceNode);
                    groups.Add(entry);
                }
            }
            return groups;
        }

        /// <summary>
        /// Finds the agent the same way as BuildGroupList but sends GET_DEVICE_LIST; a reply with
        /// no device_list element gives an empty list, and each child node goes unparsed to
        /// IntercomDevice.
        /// </summary>
        public ArrayList BuildDeviceList()
        {
            ArrayList devices = new ArrayList();
            string XML = null;
            foreach (SystemAgent Agent in C4System.Instance.ItemManager.Agents)
            {
                //send to videointercom agent
                if (Agent.AssemblyName == "garrino")
                {
                    if (false == Agent.Loaded)
                    {
                        C4System.Instance.ItemManager.LoadAgent(Agent);
                    }
                    m_agent = Agent;
                    DriverCommand cmd = new DriverCommand(0, "GET_DEVICE_LIST", "");
                    XML = Agent.SendToDeviceEx(cmd.Data);
                    break;
                }
            }

            if (!String.IsNullOrEmpty(XML))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(XML);
                XmlNode root = doc.SelectSingleNode("//device_list");
                if (root != null)
                {
                    foreach (XmlNode node in root)
                    {
                        IntercomDevice entry = new IntercomDevice(node);
                        devices.Add(entry);
                    }
                }
            }
            return devices;
        }

        /// <summary>
        /// An index at or past the end returns an empty string instead of throwing; a negative
        /// index still reaches the List indexer, which throws ArgumentOutOfRangeException.
        /// </summary>
        public string GetAOR(int index)
        {
            if (index >= aors.Count)
            {
                return "";
            }

            return aors[index];
        }

        private void DoUpdateDisplay()
        {
            if (UpdateDisplay != null)
            {
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Each read creates a new control bound to this driver, so two reads give two separate
        /// controls.
        /// </summary>
        public override Control CommandsControl
        {
            get
            {
                return new CommandsControl(this);
            }
        }

        public override Control PropertiesControl
        {
            get
            {
                return new PropertiesControl(this);
            }
        }

        public override System.Windows.Forms.Control ConditionalsControl
        {
            get
            {
                ConditionalsControl ccntctrl = new ConditionalsControl(this, CodeItemType.Conditional);
                return ccntctrl;
            }
        }

        /// <summary>
        /// Uses the same control class as ConditionalsControl; CodeItemType.Loop makes it the loops
        /// view.
        /// </summary>
        public override System.Windows.Forms.Control LoopsControl
        {
            get
            {
                ConditionalsControl ccntctrl = new ConditionalsControl(this, CodeItemType.Loop);
                return ccntctrl;
            }
        }

        /// <summary>
        /// Handles custom event names
        /// </summary>
        public void SetCustomEventName(int index, ButtonSelectionInfo CurButtonInfo)
        {
            int EventEnum;

            // Renames in place: each id is removed and then added again under the new name, so
            // rules bound to the id keep working; index 0 picks button 1 and any other index picks
            // button 2.
            if (index == (int)JalnoRixButtons.BUTTON1)
            {
                //Remove the old event
                EventEnum = (int)m_customEventKeyTable["When NAME Button 1 is pressed"];
                // The table keys keep their first names, so lookups still find the ids after any
                // number of renames; Initialize must have added the entry, because unboxing a
                // missing one to int throws.
                Events.Remove(EventEnum);
                //Add the new press event
                Events.Add(new DriverEvent(EventEnum, "When NAME " + CurButtonInfo + " is pressed"));

                //Remove the old event
                EventEnum = (int)m_customEventKeyTable["When NAME Button 1 is released"];
                Events.Remove(EventEnum);
                //Add the new release event
                Events.Add(new DriverEvent(EventEnum, "When NAME " + CurButtonInfo + " is released"));
            }
            else
            {
                //Remove the old event
                EventEnum = (int)m_customEventKeyTable["When NAME Button 2 is pressed"];
                Events.Remove(EventEnum);
                //Add the new press event
                Events.Add(new DriverEvent(EventEnum, "When NAME " + CurButtonInfo + " is pressed"));

                //Remove the old event
                EventEnum = (int)m_customEventKeyTable["When NAME Button 2 is released"];
                Events.Remove(EventEnum);
                //Add the new release event
                Events.Add(new DriverEvent(EventEnum, "When NAME " + CurButtonInfo + " is released"));
            }
        }

        /// <summary>
        /// Gets the button list
        /// </summary>
        public List<ButtonSelectionInfo> Buttons { get { return m_buttons; } }


        /// <summary>
        /// HasLeds true maps to Asian and false to US; for a bool the default branch can never be
        /// reached.
        /// </summary>
        private JalnoRixType GetJalnoRixType()
        {
            switch (m_HasLeds)
            {
                case true:
                    return JalnoRixType.Asian;
                case false:
                    return JalnoRixType.US;
                default:
                    return JalnoRixType.Asian;
            }
        }
        /// <summary>
        /// Stored only; no command is sent and no UpdateDisplay is raised.
        /// </summary>
        public string CustomButtonName1 { get { return m_customButtonName1; } set { m_customButtonName1 = value; } }
        public string CustomButtonName2 { get { return m_customButtonName2; } set { m_customButtonName2 = value; } }

        /// <summary>
        /// Overwritten each time IdentifyControl is read.
        /// </summary>
        public bool HasRGBLight
        {
            get { return m_hasRGBlight; }
            set { m_hasRGBlight = value; }
        }

        /// <summary>
        /// Property and command names for the door station mode, exposed as public fields.
        /// </summary>
        public string DOORSTATION_MODE_PROP = "DOORSTATION_MODE";
        public string GET_DOORSTATION_MODE_CMD = "GET_DOORSTATION_MODE";
        public string SET_DOORSTATION_MODE_CMD = "SET_DOORSTATION_MODE";

        /// <summary>
        /// Defaults until the station reports: camera, backlight, broadcast calls and bell on,
        /// broadcast mode, LED value 255.
        /// </summary>
        private bool m_DoorCameraEnabled = true;
        private bool m_BtnBackLight = true;
        private bool m_BroadcastCallsEnabled = true;
        private DS_MODE doorstation_mode_ = DS_MODE.DS_BROADCAST_MODE;
        private bool m_DoorBellRingEnabled = true;
        private int m_LedValue = 255;
        private bool m_hasRGBlight = false;
        private string m_customButtonName1 = "";
        private string m_customButtonName2 = "";
         /// <summary>
         /// Acts only on a real change: sends SET_CAMERA_ENABLED with cameraEnabled "1" or "0"
         /// unless a property refresh is running, then raises UpdateDisplay either way.
         /// </summary>
         public bool DoorCameraEnabled
        {
            get { return m_DoorCameraEnabled; }
            set
            {
                if (m_DoorCameraEnabled != value)
                {
                    m_DoorCameraEnabled = value;

                    if (!m_GettingUpdate)
                    {
                        DriverCommand cmd = new DriverCommand("SET_CAMERA_ENABLED");

                        if (m_DoorCameraEnabled)
                        {
                            cmd.AddStaticParameter("cameraEnabled", "STRING", "1");
                        }
                        else
                        {
                            cmd.AddStaticParameter("cameraEnabled", "STRING", "0");
                        }
                        DataToDriver(cmd.Data);
                    }
                    DoUpdateDisplay();
                }
            }
        }
        /// <summary>
        /// Same pattern as DoorCameraEnabled, using SET_BUTTON_BACKLIGHT and buttonLightEnabled;
        /// OnDataFromDriver never sets this value.
        /// </summary>
        public bool ButtonBackLightEnabled
        {
            get { return m_BtnBackLight; }
            set
            {
                if (m_BtnBackLight != value)
                {
                    m_BtnBackLight = value;

                    if (!m_GettingUpdate)
                    {
                        DriverCommand cmd = new DriverCommand("SET_BUTTON_BACKLIGHT");

                        if (m_BtnBackLight)
                        {
                            cmd.AddStaticParameter("buttonLightEnabled", "STRING", "1");
                        }
                        else
                        {
                            cmd.AddStaticParameter("buttonLightEnabled", "STRING", "0");
                        }
                        DataToDriver(cmd.Data);
                    }
                    DoUpdateDisplay();
                }
            }
        }

        /// <summary>
        /// Stored only, with no change check, no command and no UpdateDisplay.
        /// </summary>
        public bool BroadcastCallsEnabled
        {
            get { return m_BroadcastCallsEnabled; }
            set
            {
                m_BroadcastCallsEnabled = value;
            }
        }

        /// <summary>
        /// A change raises UpdateDisplay but sends no command to the station.
        /// </summary>
        public DS_MODE DoorstationMode
        {
            get
            {
                return doorstation_mode_;
            }
            set
            {
                if (doorstation_mode_ != value)
                {
                    doorstation_mode_ = value;

                    DoUpdateDisplay();
                }
            }
        }

        /// <summary>
        /// Sends SET_DOOR_BELL_RING with doorBellRing "1" or "0"; during the OnDataFromDriver
        /// refresh the send is skipped, but UpdateDisplay still fires on a change.
        /// </summary>
        public bool DoorBellRingEnabled
        {
            get { return m_DoorBellRingEnabled; }
            set
            {
                if (m_DoorBellRingEnabled != value)
                {
                    m_DoorBellRingEnabled = value;

                    if (!m_GettingUpdate)
                    {
                        DriverCommand cmd = new DriverCommand("SET_DOOR_BELL_RING");

                        if (m_DoorBellRingEnabled)
                        {
                            cmd.AddStaticParameter("doorBellRing", "STRING", "1");
                        }
                        else
                        {
                            cmd.AddStaticParameter("doorBellRing", "STRING", "0");
                        }
                        DataToDriver(cmd.Data);
                    }

                    DoUpdateDisplay();
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, raises UpdateDisplay on every set, even when the value is
        /// unchanged, and sends nothing.
        /// </summary>
        public int LedVaule
        {
            get { return m_LedValue; }
            set { m_LedValue = value; DoUpdateDisplay(); }
        }

        /// <summary>
        /// Returns the base class's DriverVersion.
        /// </summary>
        public virtual string GetDriverVersion { get { return this.DriverVersion; } }

    }
}
