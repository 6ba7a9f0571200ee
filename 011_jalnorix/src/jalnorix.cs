/*
 * Drives a door station as a touchscreen driver. It registers press and release events for two
 * buttons, reads the device's settings with GET_PROPERTIES and keeps them in properties that the
 * commands, properties and events controls read. Setting a property sends the matching SET_
 * command to the driver and then notifies UpdateDisplay subscribers. While OnDataFromDriver
 * applies values read back from the device, m_GettingUpdate is true, so the camera, broadcast and
 * door bell setters do not send those values back again. Group and device lists come from the
 * first system agent whose assembly name is calvilio, and BuildDeviceList also collects the user
 * strings that GetAOR returns by index.
 */
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Touchscreen;
using Quasario.Designer.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace jalnorix
{
    public class Driver : TouchscreenBase 
	{
    public enum DoorStationDevice
    {
        BUTTON,
        IDENTIFYBUTTON,
        CUSTOMBUTTON
    }

    public enum Event
    {
        BUTTON_RELEASED,     // Normal Button events
        BUTTON_PRESSED,
        IDENTIFY_RELEASED,   // Events for when the 'identify button is pressed'
        IDENTIFY_PRESSED,
        CUSTOMBUTTON_RELEASED, // Events for when the 'custom button is pressed'
        CUSTOMBUTTON_PRESSED
    }

    public enum Conditional
    {
        BUTTON_RELEASED,
        BUTTON_PRESSED,
        IDENTIFY_RELEASED,
        IDENTIFY_PRESSED
    }

    private enum JalnoRixButtons
    {
        BUTTON1 = 0,
        BUTTON2 = 2
    }

    #region Member Variables

    public const int MAX_AUDIO_BYTES = 10000000;
    /// <summary>
    /// Maps each event description text built in Initialize to its event key, so SetCustomEventName
    /// can find a key again after the event's text has been replaced.
    /// </summary>
    Hashtable m_customEventKeyTable;
    SystemAgent m_agent;
    private MethodInvoker m_updateDisplay;
    /// <summary>
    /// Public flag read by the UseConservativeAEC setter: while it is true, a changed value is
    /// stored and displayed but not sent to the driver.
    /// </summary>
    public bool m_ReceivingFromDevice = false;
    private bool m_hasRGBlight;


    #endregion

    #region events
    /// <summary>
    /// Subscribers are called by DoUpdateDisplay after a setter changes a value; the add and remove
    /// accessors are lock-free.
    /// </summary>
    public event MethodInvoker UpdateDisplay
    {
        add
        {
            MethodInvoker expected;
            MethodInvoker current = this.m_updateDisplay;
            do
            {
                // Compare-and-swap loop: the combined delegate is stored only if the field still
                // holds the value read at the start; if another thread changed it meanwhile, the
                // loop retries with that newer value, so no concurrent subscription is lost.
                expected = current;
                MethodInvoker updated = (MethodInvoker) Delegate.Combine(expected, value);
                current = Interlocked.CompareExchange<MethodInvoker>(ref this.m_updateDisplay, updated, expected);
            }
            while (current != expected);
        }
        remove
        {
            MethodInvoker expected;
            MethodInvoker current = this.m_updateDisplay;
            do
            {
                expected = current;
                // Delegate.Remove on a delegate that is not subscribed returns the list unchanged,
                // so the swap still succeeds and the loop ends.
                MethodInvoker updated = (MethodInvoker) Delegate.Remove(expected, value);
                current = Interlocked.CompareExchange<MethodInvoker>(ref this.m_updateDisplay, updated, expected);
            }
            while (current != expected);
        }
    }

    #endregion

    #region Device Public Properties

    public bool HasCameraLight
    {
        get
        {
            // False whenever HasCamera is false, whatever the has_cameralight capability says.
            return this.HasCamera && this.GetBoolCapability("has_cameralight");
        }
    }

    public override bool UseConservativeAEC
    {
        get
        {
            return m_UseConservativeAEC;
        }
        set
        {
            // Only a real change is stored and announced, so setting the same value again sends
            // nothing and does not redraw.
            if (m_UseConservativeAEC != value)
            {
                m_UseConservativeAEC = value;
                if (m_ReceivingFromDevice == false)
                    SendCommandToDriver("SET_CONSERVATIVE_AEC", "IS_ENABLED", m_UseConservativeAEC.ToString());
                DoUpdateDisplay();
            }
        }
    }

    /// <summary>
    /// User strings collected by BuildDeviceList, read back by position in GetAOR; every call to
    /// BuildDeviceList appends to this list.
    /// </summary>
    private List<string> aors = new List<string>();

    #endregion

    #region Private/Protected Members
    private List<ButtonSelectionInfo> m_buttons = new List<ButtonSelectionInfo>();

    private string m_customButtonName1 = ""; // the first custom button's name - not the same as the event
    private string m_customButtonName2 = "";
    private bool m_DoorCameraEnabled = true;
    private bool m_BtnBackLight = true;
    private bool m_BroadcastCallsEnabled = true;
    private bool m_DoorBellRingEnabled = true;
    private int m_LedValue = 255;
    private enum JalnoRixType
    {
        Asian,
        US
    }


    #endregion

    #region constructors
    public Driver()
        : base("Vellelor7dsDriver", "jalnorix")
    {
        m_customEventKeyTable = new Hashtable();
        // Each button gets two event numbers, which Initialize reads back as PressEvent and
        // ReleaseEvent.
        m_buttons.Add(new ButtonSelectionInfo("Button 1", 5, 4));
        m_buttons.Add(new ButtonSelectionInfo("Button 2", 7, 6));

    }

    /// <summary>
    /// Registers a pressed and a released event for each button in m_buttons, and records each
    /// description text in m_customEventKeyTable so the same key can be found later.
    /// </summary>
    public override void Initialize()
    {
        int CurEventKey;
        foreach (ButtonSelectionInfo CurButtonInfo in m_buttons)
        {
            // Add the pressed event
            CurEventKey = CurButtonInfo.PressEvent;
            // The Events.Contains check keeps a repeated Initialize from registering a key twice;
            // it also skips the Hashtable.Add, which would throw on a duplicate text.
            if (!Events.Contains(CurEventKey))
            {
                Events.Add(new DriverEvent(CurEventKey, "When NAME " + CurButtonInfo + " is pressed"));
                string sKeyPress = "When NAME " + CurButtonInfo + " is pressed";
                m_customEventKeyTable.Add(sKeyPress, CurEventKey);
            }

            // Add the released event
            CurEventKey = CurButtonInfo.ReleaseEvent;
            if (!Events.Contains(CurEventKey))
            {
                Events.Add(new DriverEvent(CurEventKey, "When NAME " + CurButtonInfo + " is released"));
                string sKeyRelease = "When NAME " + CurButtonInfo + " is released";
                m_customEventKeyTable.Add(sKeyRelease, CurEventKey);
            }
        }

        // Get general device proprerty like camera enabled.

        DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
        // Sends a request for the device properties; the reply is not read here, and
        // OnDataFromDriver fetches and applies the values.
        DataToDriver(cmd.Data);
    }

    #endregion

    /// <summary>
    /// Applies device settings, but only when the incoming XML has a camera_enabled element
    /// anywhere. It then fetches the full property set synchronously and copies each element found
    /// under properties into its property.
    /// </summary>
    public override void OnDataFromDriver(string xml)
    {
        base.OnDataFromDriver(xml);
        // Set before any property is assigned, so the setters below store and redraw without
        // sending SET_ commands back to the driver; it is cleared at the end.
        m_GettingUpdate = true;
        XmlDocument document = new XmlDocument();
        document.LoadXml(xml);
        XmlNode node = document.SelectSingleNode("//camera_enabled");
        if (node != null)
        {
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            // An empty reply skips all parsing and leaves every property unchanged.
            string strRes = DataToDriverEx(cmd.Data); 

            if (strRes != "")
            {
                XmlDocument docSensor = new XmlDocument();
                docSensor.LoadXml(strRes);
                XmlNode nodeSensor = docSensor.SelectSingleNode("//properties");
                if (nodeSensor != null)
                {
                    XmlNode nodeProperties = nodeSensor.SelectSingleNode("door_bell_ring");
                    if (nodeProperties != null)
                    {
                        // bool.Parse accepts only "True" or "False" in any letter case; any other
                        // text, such as "1", throws FormatException.
                        this.DoorBellRingEnabled= bool.Parse(nodeProperties.InnerText);
                        }
  
                    // GetLED
                    nodeProperties = nodeSensor.SelectSingleNode("led_valu");
                    if (nodeProperties != null)
                    {
                        // Stored straight into the field, so no UpdateDisplay call is made for the
                        // LED value.
                        m_LedValue = int.Parse(nodeProperties.InnerText);
                    }
                    nodeProperties = nodeSensor.SelectSingleNode("braodcast_calls");
                    if (nodeProperties != null)
                    {
                        this.BroadcastCallsEnabled = bool.Parse(nodeProperties.InnerText);
                    }
                    nodeProperties = nodeSensor.SelectSingleNode("camera_enabled");
                    if (nodeProperties != null)
                    {
                        this.DoorCameraEnabled = bool.Parse(nodeProperties.InnerText);
                    }
                    // Get conservative_aec
                    nodeProperties = nodeSensor.SelectSingleNode("//conservative_aec");
                    if (nodeProperties != null)
                        this.UseConservativeAEC = bool.Parse(nodeProperties.InnerText);
                    }
            }
        }

        m_GettingUpdate = false;

    }


    /// <summary>
    /// Display the driver as it appears in the Toolbox.
    /// </summary>
    public override System.Windows.Forms.Control IdentifyControl
    {
        get
        {
            System.Drawing.Image img = null;
            string strText;

            // An empty service type selects the prompt image for a device that has not been
            // identified yet.
            string serviceType = this.ServiceType;

            if (serviceType == "")
            {
                img = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("jalnorix.res.doorstation_identify_bcmds_bcmdssc.gif"));
                strText = "Press the select button on the Doorbell Station, or type the network address below.";
                // The RGB light flag is set as a side effect of reading this control. Only the
                // quasario_bcmdssc_doorstation type sets it to true.
                m_hasRGBlight = false;

            }
            else if (serviceType.Contains("quasario_bcmds_doorstation"))
            {
                img = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("jalnorix.res.doorstation_identify_bcmds.gif"));
                strText = "An Exterior Door Station has been identified.";
                m_hasRGBlight = false;
            }
            else if (serviceType.Contains("quasario_bcmdssc_doorstation"))
            {
                img = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("jalnorix.res.doorstation_identify_bcmdssc.gif"));
                strText = "An Interior Door Station has been identified.";
                m_hasRGBlight = true;
            }
             else
            {
                // No image is loaded for an unknown type, so IdentifyControl receives a null
                // image.
                strText = "Identifying an Unknown Doorbell Station.";
                m_hasRGBlight = false;
            }

            return new IdentifyControl(img, strText);
        }
    }
    /// <summary>
    /// Returns IntercomGroup objects built from the getGroupList reply of the first calvilio agent,
    /// loading that agent first if needed. With no such agent or an empty reply, the list is empty.
    /// </summary>
    public ArrayList BuildGroupList()
    {
        ArrayList groupList = new ArrayList();

        string strXML = null;

        foreach (SystemAgent curAgent in C4System.Instance.ItemManager.Agents)
        {
            if (curAgent.AssemblyName == "calvilio")
            {
                if (curAgent.Loaded == false)
                    C4System.Instance.ItemManager.LoadAgent(curAgent);
                // Remembers the agent that answered, for later use by this driver.
                m_agent = curAgent;
                DriverCommand command = new DriverCommand(0, "getGroupList", "");
                strXML = curAgent.SendToDeviceEx(command.Data);
                break;
            }
        }

        if (!string.IsNullOrEmpty(strXML))
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(strXML);
            XmlNode root = document.SelectSingleNode("//groups");
            // The reply is expected to contain a groups element, whose children are the groups.
            // An agent that does not know the request (no groups element) lists nothing.
            if (root != null)
            foreach (XmlNode node in root)
            {
                XmlNode namenode = node.SelectSingleNode("name");
                XmlNode idnode = node.SelectSingleNode("groupId");
                XmlNode devicenode = node.SelectSingleNode("devices");
                // Stays null when the group has no devices children, so IntercomGroup can receive
                // a null device list.
                ArrayList deviceList = null;


                //find all of the child devices
                if (devicenode != null && devicenode.HasChildNodes)
                {
                    deviceList = new ArrayList();
                    XmlNodeList xnl = devicenode.ChildNodes;
                    foreach (XmlNode deviceNode in xnl)
                    {
                        // Each device child must hold an integer; non-numeric text makes
                        // Convert.ToInt32 throw FormatException.
                        int id_device = Convert.ToInt32(deviceNode.InnerText);
                        deviceList.Add(id_device);
                    }
                }

                // A group missing either its name or its groupId is skipped, even if its devices
                // were read.
                if (namenode != null && idnode != null)
                {
                    IntercomGroup curGroup = new IntercomGroup(namenode.InnerText, Convert.ToInt32(idnode.InnerText), deviceList);
                    groupList.Add(curGroup);
                }
            }
        }

        return groupList;
    }


    /// <summary>
    /// Returns "parent name - device name" strings for the devices in the getDeviceList reply,
    /// excluding this driver's own device. It appends each listed device's user text to aors.
    /// </summary>
    public ArrayList BuildDeviceList()
    {
        ArrayList deviceNames = new ArrayList();

        string strXML = null;

        foreach (SystemAgent curAgent in C4System.Instance.ItemManager.Agents)
        {
            if (curAgent.AssemblyName == "calvilio")
            {
                if (curAgent.Loaded == false)
                    C4System.Instance.ItemManager.LoadAgent(curAgent);
                m_agent = curAgent;
                DriverCommand command = new DriverCommand(0, "getDeviceList", "");
                strXML = curAgent.SendToDeviceEx(command.Data);
                break;
            }
        }

        if (!string.IsNullOrEmpty(strXML))
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(strXML);
            XmlNode root = document.SelectSingleNode("//devices");
            // An agent that does not know the request (no devices element) lists nothing.
            if (root != null)
            foreach (XmlNode node in root)
            {
                XmlNode deviceIdNode = node.SelectSingleNode("idDevice");
                if (deviceIdNode != null)
                {
                    int deviceId = int.Parse(deviceIdNode.InnerText);
                    //don't add this device to the list
                    if (this.DeviceID != deviceId)
                    {
                        SystemItem device = C4System.Instance.ItemManager.DeviceFromID(deviceId);
                        // Uses the item returned by DeviceFromID and its Parent directly, so each
                        // listed id must resolve to an item that has a parent.
                        deviceNames.Add(device.Parent.Name + " - " + device.Name);
                        XmlNode userNode = node.SelectSingleNode("user");
                        if (userNode != null)
                        {
                            string user = userNode.InnerText;
                            // Only devices with a user element add an entry, so the positions in
                            // aors follow the order in which user elements appear.
                            this.aors.Add(user);
                        }

                    }
                }
            }
        }

        return deviceNames;
    }

    /// <summary>
    /// Returns the user string at index, or an empty string when index is past the end of aors; for
    /// example, with two entries, index 2 returns "".
    /// </summary>
    public override string GetAOR(int index)
    {
        if (index >= this.aors.Count)
            return "";

        return this.aors[index];
    }

    #region Device Public Methods

    /// <summary>
    /// Calls every UpdateDisplay subscriber; when there are none, this does nothing.
    /// </summary>
    private void DoUpdateDisplay()
    {
        if (m_updateDisplay != null)
            m_updateDisplay();

    }

    #endregion

    #region Property Tree Controls

    /// <summary>
    /// Display the driver as it appears in the Proprty Tree.
    /// </summary>
    public override System.Windows.Forms.Control CommandsControl
    {
        get { return new CommandsControl(this); }
    }
    /// <summary>
    /// Display the driver as it appears in the Proprty Tree.
    /// </summary>
    public override System.Windows.Forms.Control PropertiesControl
    {
        get { return new PropertiesControl(this); }
    }

    /// <summary>
    /// Display the driver as it appears in the Proprty Tree.
    /// </summary>
    public override System.Windows.Forms.Control EventsControl
    {
        get { return new EventsControl(this); }
    }

    public override System.Windows.Forms.Control ConditionalsControl
    {
        // The same control class serves conditionals and loops; only the CodeItemType passed to it
        // differs.
        get { return new ConditionalsControl(this, CodeItemType.Conditional); }
    }
    public override System.Windows.Forms.Control LoopsControl
    {
        get { return new ConditionalsControl(this, CodeItemType.Loop); }
    }

    #endregion

    #region parent member function modifications
    /// <summary>
    /// Index 0 renames both events of the first button, and any other index renames both events of
    /// the second. It looks up the keys by the texts first stored in m_customEventKeyTable, so
    /// Initialize must have run. Each event is removed and added again under the same key with the
    /// new name.
    /// </summary>
    public void SetCustomEventName(int index, ButtonSelectionInfo CurButtonInfo)
    {
        int EventKey;
        if (index == 0)
        {
            // Unboxing a missing table entry to int throws, so the literal text must match a key
            // added by Initialize.
            EventKey = (int)m_customEventKeyTable["When NAME Button 1 is pressed"];
            Events.Remove(EventKey);
            Events.Add(new DriverEvent(EventKey, "When NAME " + CurButtonInfo + " is pressed"));

            EventKey = (int)m_customEventKeyTable["When NAME Button 1 is released"];
            Events.Remove(EventKey);
            Events.Add(new DriverEvent(EventKey, "When NAME " + CurButtonInfo + " is released"));
        }
        else
        {
            EventKey = (int)m_customEventKeyTable["When NAME Button 2 is pressed"];
            Events.Remove(EventKey);
            Events.Add(new DriverEvent(EventKey, "When NAME " + CurButtonInfo + " is pressed"));

            EventKey = (int)m_customEventKeyTable["When NAME Button 2 is released"];
            Events.Remove(EventKey);
            Events.Add(new DriverEvent(EventKey, "When NAME " + CurButtonInfo + " is released"));
        }
    }

    public override List<ButtonSelectionInfo> Buttons
    {
        get
        {
            return m_buttons;
        }
    }
    #region Private member function modifications
    private JalnoRixType GetJalnoRixType()
    {
        // Devices reporting LEDs are treated as the Asian type, and all others as US.
        if (this.HasLeds)
        {
            return JalnoRixType.Asian;
        }
        else
        {
            return JalnoRixType.US;
        }
    }
    #endregion

    #region custom touchscreendriver member variables
    /// <summary>
    /// Plain stored values: setting them sends no command and does not call DoUpdateDisplay.
    /// </summary>
    public string CustomButtonName1
    {
        get
        {
            return m_customButtonName1;
        }
        set
        {
            m_customButtonName1 = value;
        }
    }
    public string CustomButtonName2
    {
        get
        {
            return m_customButtonName2;
        }
        set
        {
            m_customButtonName2 = value;
        }
    }
    /// <summary>
    /// Also set by IdentifyControl's getter, which changes it each time that control is built.
    /// </summary>
    public bool HasRGBLight
    {
        get
        {
            return m_hasRGBlight;
        }
        set
        {
            m_hasRGBlight = value;
        }
    }
    #endregion
    #region new member variables
    /// <summary>
    /// When a change is not part of an update from the device, the new state is sent as "1" or "0".
    /// DoUpdateDisplay runs either way.
    /// </summary>
    public bool DoorCameraEnabled
    {
        get
        {
            return m_DoorCameraEnabled;

        }
        set
        {
            if (m_DoorCameraEnabled != value)
            {
                m_DoorCameraEnabled = value;
                if (!m_GettingUpdate)
                {
                    DriverCommand command = new DriverCommand("SET_CAMERA_ENABLED");
                    if (m_DoorCameraEnabled)
                        command.AddStaticParameter("cameraEnabled", "STRING", "1");
                    else
                        command.AddStaticParameter("cameraEnabled", "STRING", "0");
                    DataToDriver(command.Data);
                }
            DoUpdateDisplay();
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as DoorCameraEnabled, with the SET_BUTTON_BACKLIGHT command.
    /// </summary>
    public bool ButtonBackLightEnabled
    {
        get
        {
            return m_BtnBackLight;

        }
        set
        {
            if (m_BtnBackLight != value)
            {
                m_BtnBackLight = value;
                if (!m_GettingUpdate)
                {
                    DriverCommand command = new DriverCommand("SET_BUTTON_BACKLIGHT");
                    if (m_BtnBackLight)
                        command.AddStaticParameter("buttonLightEnabled", "STRING", "1");
                    else
                        command.AddStaticParameter("buttonLightEnabled", "STRING", "0");
                    DataToDriver(command.Data);
                }
            DoUpdateDisplay();
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as DoorCameraEnabled, with the SET_BRAODCAST_CALLS command;
    /// OnDataFromDriver sets it from the braodcast_calls element.
    /// </summary>
    public bool BroadcastCallsEnabled
    {
        get
        {
            return m_BroadcastCallsEnabled;

        }
        set
        {
            if (m_BroadcastCallsEnabled != value)
            {
                m_BroadcastCallsEnabled = value;
                if (!m_GettingUpdate)
                {
                    DriverCommand command = new DriverCommand("SET_BRAODCAST_CALLS");
                    if (m_BroadcastCallsEnabled)
                        command.AddStaticParameter("broadcastCalls", "STRING", "1");
                    else
                        command.AddStaticParameter("broadcastCalls", "STRING", "0");
                    DataToDriver(command.Data);
                }
            DoUpdateDisplay();
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as DoorCameraEnabled, with the SET_DOOR_BELL_RING command;
    /// OnDataFromDriver sets it from the door_bell_ring element.
    /// </summary>
    public bool DoorBellRingEnabled
    {
        get
        {
            return m_DoorBellRingEnabled;

        }
        set
        {
            if (m_DoorBellRingEnabled != value)
            {
                m_DoorBellRingEnabled = value;
                if (!m_GettingUpdate)
                {
                    DriverCommand command = new DriverCommand("SET_DOOR_BELL_RING");
                    if (m_DoorBellRingEnabled)
                        command.AddStaticParameter("doorBellRing", "STRING", "1");
                    else
                        command.AddStaticParameter("doorBellRing", "STRING", "0");
                    DataToDriver(command.Data);
                }
            DoUpdateDisplay();
            }
        }
    }
    /// <summary>
    /// Unlike the other setters, this one sends nothing to the driver and calls DoUpdateDisplay
    /// even when the value has not changed.
    /// </summary>
    public int LedVaule
    {
        get
        {
            return m_LedValue;
        }
        set
        {
            m_LedValue = value;
            DoUpdateDisplay();
        }
    }
    #endregion
#endregion
	}
}
