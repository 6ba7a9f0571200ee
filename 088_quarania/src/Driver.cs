/*
 * Keeps a designer-side model of a lighting device's settings in step with its driver, in both
 * directions. Incoming XML goes through OnDataFromDriver, whether it comes from the driver or from
 * SetProperties, and that method assigns each property it finds. Setters send a command to the
 * driver only when fromDirector is false, and several then raise change events so property pages
 * can follow. OnDataFromDriver flips fromDirector on entry, so driver data is applied without
 * being sent back, while SetProperties sets it beforehand so saved properties are pushed out.
 * ButtonInfo holds one rocker or keypad button's colors and LED behavior, and sends
 * SET_ROCKER_BUTTON through its owning Driver when they change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Lighting;
using Quasario.Designer.Controls;

namespace quarania
{
	/// <summary>
	/// The event delegates below let the property pages follow settings as the driver reports them.
	/// </summary>
	// These delegates are declared again, the same, in lights_gen3_dualload.cs; that copy is built.
	//public delegate void FaultDelegate(FaultConditions fault);
	//public delegate void NetworkDelegate(NetworkData data, string value);
	//public delegate void DimmingModeDelegate(DimmingModes value);
	//public delegate void RockerDelegate(RockerSetting setting, bool value);
    //public delegate void RockerButtonDelegate(int value);
    //public delegate void SwitchLegModeDelegate(SwitchLegModes mode);
    //public delegate void MiscDelegate();

    public class ButtonInfo
    {
        private Driver driver;
        private System.Drawing.Color onColor;
        private System.Drawing.Color offColor;
        private LEDBehaviors ledBehavior;
        public readonly string name;
        public readonly int index;

        /// <summary>
        /// Reads BUTTON_ID, LED_BEHAVIOR, ON_COLOR, OFF_COLOR and NAME from direct children of the
        /// given node. A missing node leaves its default: index 0, the default behavior,
        /// Color.Empty or an empty name. Non-numeric ID or behavior text makes Int32.Parse throw,
        /// and nothing is sent to the driver here.
        /// </summary>
        public ButtonInfo(Driver driver, System.Xml.XmlNode btn)
        {
            this.driver = driver;
            XmlNode node;
            node = btn.SelectSingleNode("BUTTON_ID");
            if (node != null)
                index = Int32.Parse(node.InnerXml);
            node = btn.SelectSingleNode("LED_BEHAVIOR");
            if (node != null)
                ledBehavior = (LEDBehaviors)Int32.Parse(node.InnerXml);
            node = btn.SelectSingleNode("ON_COLOR");
            if (node != null)
            {
                onColor = Utility.stringToColor(node.InnerXml);
            }
            node = btn.SelectSingleNode("OFF_COLOR");
            if (node != null)
            {
                offColor = Utility.stringToColor(node.InnerXml);
            }
            node = btn.SelectSingleNode("NAME");
            name = (node != null) ? node.InnerXml : "";
        }

        public Color OnColor
        {
            get { return onColor; }
            set
            {
                // Only a real change sends a command, and it carries just this button's ID and the
                // new on color; the field is stored either way.
                if (onColor != value)
                {
                    DriverCommand cmd = new DriverCommand("SET_ROCKER_BUTTON");
                    cmd.AddStaticParameter("BUTTON_ID", index);
                    cmd.AddStaticParameter("ON_COLOR", Utility.colorToString(value));
                    driver.SendRockerCommand(cmd);
                }
                onColor = value;
            }
        }

        public Color OffColor
        {
            get { return offColor; }
            set
            {
                // Same pattern as OnColor: a change sends only the ID and the off color.
                if (offColor != value)
                {
                    DriverCommand cmd = new DriverCommand("SET_ROCKER_BUTTON");
                    cmd.AddStaticParameter("BUTTON_ID", index);
                    cmd.AddStaticParameter("OFF_COLOR", Utility.colorToString(value));
                    driver.SendRockerCommand(cmd);
                }
                offColor = value;
            }
        }

        public LEDBehaviors LEDBehavior
        {
            get { return ledBehavior; }
            set
            {
                // Same pattern: a change sends only the ID and the behavior as its integer value.
                if (ledBehavior != value)
                {
                    DriverCommand cmd = new DriverCommand("SET_ROCKER_BUTTON");
                    cmd.AddStaticParameter("BUTTON_ID", index);
                    cmd.AddStaticParameter("LED_BEHAVIOR", (int)value);
                    driver.SendRockerCommand(cmd);
                }
                ledBehavior = value;
            }
        }

        /// <summary>
        /// Sends all three settings in one SET_ROCKER_BUTTON whether or not they changed;
        /// OnDataFromDriver calls it for rocker buttons when it applies data with fromDirector
        /// false.
        /// </summary>
        public void SendSettingsToDirector()
        {
            DriverCommand cmd = new DriverCommand("SET_ROCKER_BUTTON");
            cmd.AddStaticParameter("BUTTON_ID", index);
            cmd.AddStaticParameter("ON_COLOR", Utility.colorToString(onColor));
            cmd.AddStaticParameter("OFF_COLOR", Utility.colorToString(offColor));
            cmd.AddStaticParameter("LED_BEHAVIOR", (int)ledBehavior);
            driver.SendRockerCommand(cmd);
        }

        public override string ToString()
        {
            // Returns the NAME text, which is empty when the node had none.
            return name;
        }
    }


    public class Driver : ProtocolBase, IDriverProperties, IAmbientLightOwner
    {
        /// <summary>
        /// These two events get no placeholder handler in the constructor, so OnDataFromDriver
        /// checks them for null before raising them.
        /// </summary>
        public event FaultDelegate faultChanged1;
        public event FaultDelegate faultChanged2;
        public event NetworkDelegate networkDataChanged;
        public event DimmingModeDelegate dimmingModeChanged;
        public event RockerDelegate rockerChanged;
        public event RockerButtonDelegate rockerButtonChanged;
        public event SwitchLegModeDelegate switchLegModeChanged;
        public event MiscDelegate miscChanged;

        /// <summary>
        /// Filled from BUTTON_LIST_INFO, replaced in full each time that node arrives, and searched
        /// by GetKeypadBtn.
        /// </summary>
        List<ButtonInfo> keypadBtns = new List<ButtonInfo>();

        private DimmingModes dimMode;
        private LoadTypes loadType;
        private Color backlightColor;
        private bool btnsControlLoad;
        private bool ledsFollowLoad;
        /// <summary>
        /// True while OnDataFromDriver applies data that should not be echoed to the driver; every
        /// sending setter checks it, and OnDataFromDriver resets it to false when done.
        /// </summary>
        private bool fromDirector;
        private bool ignoreOnline;
        private bool hideFromNav;
        private Finish rockerFinish;
        private ButtonInfo topRockerBtn;
        private ButtonInfo btmRockerBtn;
        private bool validProperties;
        private LinePoints statusPoints;
        private LinePoints backlightPoints;
        private int backlightPeak;
        private SwitchLegModes switchLegMode;

        public Driver()
            : base("23466017-d2lf-j2l9-sd27-bjso2jf290jg", "quarania", "light_v2")
        {
            // attach dummy delegates for INPC interfaces.  This ensures safer code
            // as we don't need to check for null before calling the event all the time
            this.networkDataChanged += new NetworkDelegate(this.dummyNetworkHandler);
            this.dimmingModeChanged += new DimmingModeDelegate(this.dummyDimmingHandler);
            this.rockerChanged += new RockerDelegate(this.dummyRockerHandler);
            this.rockerButtonChanged += new RockerButtonDelegate(this.dummyRockerButtonHandler);
            this.switchLegModeChanged += new SwitchLegModeDelegate(this.dummySwitchLegModeHandler);
            this.miscChanged += new MiscDelegate(this.dummyMiscHandler);
            // Stays -1 until an AMBIENT_LIGHT_LEVEL value is parsed.
            AmbientLevel = -1;
        }

        private void dummyEnergyHandler(Quasario.Common.Driver.Lighting.EnergyData data, int value)
        { }
        private void dummyNetworkHandler(NetworkData data, string value)
        { }
        private void dummyDimmingHandler(DimmingModes value)
        { }
        private void dummyRockerHandler(RockerSetting setting, bool value)
        { }
        private void dummyRockerButtonHandler(int value)
        { }
        private void dummyMiscHandler()
        { }
        private void dummySwitchLegModeHandler(SwitchLegModes mode)
        { }


        public bool Dimmable
        {
            // True only when a dimmer capability exists and its text parses as true; text other
            // than true or false makes Boolean.Parse throw.
            get { return (HasCapability("dimmer") && Boolean.Parse(GetCapability("dimmer"))); }
        }

        public Color BacklightColor
        {
            get { return backlightColor; }
            set
            {
                // Skipped while fromDirector is true, so a color reported by the driver is stored
                // without being sent back.
                if ((backlightColor != value) && (!fromDirector))
                {
                    SendCommandToDriver("SET_BACKLIGHT_COLOR", "COLOR", Utility.colorToString(value));
                }
                backlightColor = value;
            }
        }

        public DimmingModes DimmingMode
        {
            get { return dimMode; }
            set
            {
                // On the forward-phase model the value passed is overridden, so setting
                // FORCE_AUTOMATIC_SENSE there stores FORCE_FORWARD_PHASE.
                if (ForwardPhaseDimmer)
                    value = DimmingModes.FORCE_FORWARD_PHASE;
                if (!fromDirector)
                {
                    // FORCE_AUTOMATIC_SENSE is sent even when unchanged, so choosing it again
                    // repeats the command; the event below still fires only on a real change.
                    if ((dimMode != value) || (value == DimmingModes.FORCE_AUTOMATIC_SENSE))
                    {
                        SendCommandToDriver("DIMMING_MODE", "MODE", ((int)value).ToString());
                    }
                }
                if (dimMode != value)
                {
                    dimMode = value;
                    this.dimmingModeChanged(value);
                }
            }
        }

        public LoadTypes LoadType
        {
            get { return loadType; }
            set
            {
                // The load type is sent only for 0-10V devices; on others it is only stored.
                if ((loadType != value) && (Is0To10V) && (!fromDirector))
                {
                    SendCommandToDriver("SET_LOAD_TYPE", "MODE", ((int)value).ToString());
                }
                loadType = value;
            }
        }

        public bool ButtonsControlLoad
        {
            get
            {
                return btnsControlLoad;
            }
            set
            {
                if (btnsControlLoad != value && !fromDirector)
                {
                    SendCommandToDriver("BUTTONS_CONTROL_LOAD", "MODE", value.ToString());
                }
                btnsControlLoad = value;
                // Raised on every assignment, even an unchanged one or one applied from driver
                // data, so listeners refresh whenever the setting is applied.
                rockerChanged(RockerSetting.CONTROL_LOAD, value);
            }
        }

        public bool LEDsFollowLoad
        {
            get { return ledsFollowLoad; }
            set
            {
                if (ledsFollowLoad != value && !fromDirector)
                {
                    SendCommandToDriver("LEDS_FOLLOW_LOAD", "MODE", value.ToString());
                }
                ledsFollowLoad = value;
                rockerChanged(RockerSetting.LED_FOLLOW_LOAD, value);
            }
        }

        public bool ForwardPhaseDimmer
        {
            // Decided by the Model string alone, not by a capability.
            get { return (Model == "C4-FPD120"); }
        }

        public bool Is0To10V
        {
            get { return (HasCapability("zero_ten_volt") && Boolean.Parse(GetCapability("zero_ten_volt"))); }
        }

        public bool IsKeypadOnly
        {
            get { return Model == "C4-KC120277"; }
        }

        public bool IgnoreOnline
        {
            get
            {
                return ignoreOnline;
            }
            set
            {
                if (ignoreOnline != value && !fromDirector)
                {
                    SendCommandToDriver("IGNORE_ONLINE", "IGNORE", value.ToString());
                }
                ignoreOnline = value;
            }
        }

        public bool HideFromNav
        {
            get
            {
                return hideFromNav;
            }
            set
            {
                if (hideFromNav != value && !fromDirector)
                {
                    SendCommandToDriver("HIDE_FROM_NAV", "HIDDEN", value.ToString());
                }
                hideFromNav = value;
            }
        }

        public LinePoints BacklightSettings
        {
            get { return backlightPoints; }
            set
            {
                if (!fromDirector)
                {
                    // Sent when nothing was stored yet or when the new points differ by Equals.
                    // Value must not be null on this path, because its four brightness and lux
                    // bounds are read to build the command.
                    if (backlightPoints == null || (backlightPoints != null && !backlightPoints.Equals(value)))
                    {
                        DriverCommand dc = new DriverCommand("BACKLIGHT_LED_SETTINGS");
                        dc.AddStaticParameter("MIN_BRIGHTNESS", value.minBrightness);
                        dc.AddStaticParameter("MAX_BRIGHTNESS", value.maxBrightness);
                        dc.AddStaticParameter("MIN_LUX", value.minLux);
                        dc.AddStaticParameter("MAX_LUX", value.maxLux);
                        DataToDriver(dc.Data);
                    }
                }
                backlightPoints = value;
            }
        }

        public LinePoints StatusSettings
        {
            get { return statusPoints; }
            set
            {
                if (!fromDirector)
                {
                    // Same rule as BacklightSettings, under the STATUS_LED_SETTINGS command.
                    if (statusPoints == null || (statusPoints != null && !statusPoints.Equals(value)))
                    {
                        DriverCommand dc = new DriverCommand("STATUS_LED_SETTINGS");
                        dc.AddStaticParameter("MIN_BRIGHTNESS", value.minBrightness);
                        dc.AddStaticParameter("MAX_BRIGHTNESS", value.maxBrightness);
                        dc.AddStaticParameter("MIN_LUX", value.minLux);
                        dc.AddStaticParameter("MAX_LUX", value.maxLux);
                        DataToDriver(dc.Data);
                    }
                }
                statusPoints = value;
            }
        }

        public int BacklightPeak
        {
            get { return backlightPeak; }
            set
            {
                if (!fromDirector)
                {
                    // Sent as BACKLIGHT_CURVE with LEVEL only on a change, and only when not
                    // applying driver data.
                    if (backlightPeak != value)
                    {
                        SendCommandToDriver("BACKLIGHT_CURVE", "LEVEL", value.ToString());
                    }             
                }
                backlightPeak = value;
            }
        }

        public int AmbientLevel { get; private set; }
        public string AmbientSensing { get; private set; }
        public bool SwitchAsFan
        {
            // True when the first proxy name is fan; Proxies must hold at least one entry.
            get { return Proxies[0] == "fan"; }
        }

        /// <summary>
        /// Sends GET_PROPERTIES and takes the reply from DataToDriverEx; a null reply gives an
        /// empty string. The reply is applied to this object first. Nodes reporting live state or
        /// device identity, such as energy, faults, dimming mode, load type and the keypad button
        /// list, are then removed before the remaining XML is returned.
        /// </summary>
        public string GetProperties()
        {
            DriverCommand dc = new DriverCommand("GET_PROPERTIES");
            XmlNode respNode = DataToDriverEx(dc);
            if (respNode == null)
                return "";

            OnDataFromDriver(respNode.OuterXml);
            validProperties = true;
            foreach (String str in new String[] { "ENERGY_DATA",
                                                  "FAULT_DETECTED",
                                                  "FAULT_DETECTED_LOAD_1",
                                                  "FAULT_DETECTED_LOAD_2",
                                                  "firmware_version", "mac_address", "DIMMING_MODE", "LOAD_TYPE", "BUTTON_LIST_INFO" })
            {
                // Only direct children of the reply node are looked up and removed; a name that is
                // absent is skipped.
                XmlNode node = respNode.SelectSingleNode(str);
                if (node != null)
                    respNode.RemoveChild(node);
            }

            return respNode.OuterXml;
        }

        public string[] GetDeviceTypes()
        {
            return null;
        }

        public void SetProperties(string properties)
        {
            // Null or empty input is ignored. fromDirector is set to true before OnDataFromDriver
            // flips it, so the data is applied with fromDirector false and the setters send each
            // changed value to the driver. The lock is taken again inside OnDataFromDriver, which
            // is allowed because the same thread already holds it.
            if (properties == null || properties.Length == 0)
                return;
            lock (this)
            {
                fromDirector = true;
                OnDataFromDriver(properties);
            }
        }
        
        public override void OnDataFromDriver(string xml)
        {
            lock (this)
            {
                // Flipping rather than setting gives two paths. A direct call, as GetProperties
                // makes, enters with false and applies with true, so nothing is echoed. A call
                // through SetProperties enters with true and applies with false, so a DIMMING_MODE
                // that differs from the stored mode is sent to the driver; the same XML arriving
                // directly is only stored and raises dimmingModeChanged.
                fromDirector = !fromDirector;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    // Each node is looked up anywhere in the document with //, and any parse
                    // failure jumps to the catch, so later nodes are left unapplied.
                    XmlNode node = doc.SelectSingleNode("//DIMMING_MODE");
                    if (node != null)
                    {
                        DimmingMode = (DimmingModes)Int32.Parse(node.InnerXml);
                    }

                    node = doc.SelectSingleNode("//LOAD_TYPE");
                    if (node != null)
                    {
                        LoadType = (LoadTypes)Int32.Parse(node.InnerXml);
                    }

                    node = doc.SelectSingleNode("//BACKLIGHT_COLOR");
                    if (node != null)
                    {
                        BacklightColor = Utility.stringToColor(node.InnerXml);
                    }

                    node = doc.SelectSingleNode("//FAULT_DETECTED_LOAD_1");
                    if (node != null)
                    {
                        // Fault events are raised only when someone has subscribed, because they
                        // have no placeholder handler.
                        if (faultChanged1 != null)
                            faultChanged1((FaultConditions)Int32.Parse(node.InnerXml));
                    }

                        node = doc.SelectSingleNode("//FAULT_DETECTED_LOAD_2");
                    if (node != null)
                    {
                        if (faultChanged2 != null)
                            faultChanged2((FaultConditions)Int32.Parse(node.InnerXml));
                    }

                    node = doc.SelectSingleNode("//SWITCH_LEG_MODE");
                    if (node != null)
                    {
                        switchLegModeChanged((SwitchLegModes)Int32.Parse(node.InnerXml));
                    }

                    node = doc.SelectSingleNode("//BUTTONS_CONTROL_LOAD");
                    if (node != null)
                    {
                        ButtonsControlLoad = Boolean.Parse(node.InnerXml);
                    }

                    node = doc.SelectSingleNode("//LEDS_FOLLOW_LOAD");
                    if (node != null)
                    {
                        LEDsFollowLoad = Boolean.Parse(node.InnerXml);
                    }

                    node = doc.SelectSingleNode("//HIDE_FROM_NAV");
                    if (node != null)
                    {
                        HideFromNav = Boolean.Parse(node.InnerXml);
                    }

                    node = doc.SelectSingleNode("//firmware_version");
                    if (node != null)
                    {
                        networkDataChanged(NetworkData.FIRMWARE_VERSION, node.InnerXml);
                    }

                    node = doc.SelectSingleNode("//mac_address");
                    if (node != null)
                    {
                        networkDataChanged(NetworkData.MAX_ADDRESS, node.InnerXml);
                    }

                    node = doc.SelectSingleNode("//TOP_ROCKER");
                    if (node != null)
                    {
                        // A new ButtonInfo replaces the stored rocker on every report. Its
                        // settings are pushed back with SendSettingsToDirector only when
                        // fromDirector is false, that is, on the SetProperties path.
                        topRockerBtn = new ButtonInfo(this, node);
                        rockerButtonChanged(topRockerBtn.index);
                        if (!fromDirector)
                            topRockerBtn.SendSettingsToDirector();
                    }

                    node = doc.SelectSingleNode("//BOTTOM_ROCKER");
                    if (node != null)
                    {
                        btmRockerBtn = new ButtonInfo(this, node);
                        rockerButtonChanged(btmRockerBtn.index);
                        if (!fromDirector)
                            btmRockerBtn.SendSettingsToDirector();
                    }

                    node = doc.SelectSingleNode("//IGNORE_ONLINE");
                    if (node != null)
                    {
                        // Assigned to the field rather than through the IgnoreOnline setter, so
                        // this value is never sent to the driver on either path.
                        ignoreOnline = Boolean.Parse(node.InnerXml);
                    }
                    
                    node = doc.SelectSingleNode("//BUTTON_LIST_INFO");
                    if (node != null)
                    {
                        // Cleared first, so a new report replaces the keypad buttons instead of
                        // adding to them; each KEYPAD_BUTTON_INFO child becomes one ButtonInfo.
                        keypadBtns.Clear();
                        foreach (XmlNode btnNode in node.SelectNodes("KEYPAD_BUTTON_INFO"))
                        {
                            ButtonInfo btn = new ButtonInfo(this, btnNode);
                            keypadBtns.Add(btn);
                        }
                    }

                    node = doc.SelectSingleNode("//STATUS_LED_SETTINGS");
                    if (node != null)
                    {
                        StatusSettings = new LinePoints(node);
                    }

                    node = doc.SelectSingleNode("//BACKLIGHT_LED_SETTINGS");
                    if (node != null)
                    {
                        BacklightSettings = new LinePoints(node);
                    }

                    node = doc.SelectSingleNode("//BACKLIGHT_CURVE");
                    if (node != null)
                    {
                        // Goes through the setter, so on the SetProperties path a changed peak is
                        // sent as BACKLIGHT_CURVE.
                        this.BacklightPeak = System.Convert.ToInt32(node.InnerText);
                    }

                    node = doc.SelectSingleNode("//AMBIENT_LIGHT_LEVEL");
                    if (node != null)
                    {
                        this.AmbientLevel = System.Convert.ToInt32(node.InnerText);
                    }

                    node = doc.SelectSingleNode("//MESSAGE_BOX");
                    if (node != null)
                    {
                        // Shown to the user as a modal error dialog while the lock is still held.
                        MessageBox.Show(node.InnerText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    node = doc.SelectSingleNode("//AMBIENT_SENSING");
                    if(node != null)
                    {
                        AmbientSensing = node.InnerText;
                        // miscChanged is raised only for an ambient sensing value, not for
                        // AMBIENT_LIGHT_LEVEL.
                        miscChanged();
                    }
                
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so the flag reset below still runs.
                    log.Error("Error parsing xml from driver ", ex);
                }
                // Cleared whichever path entered, so later setter calls from the property pages
                // are sent to the driver.
                fromDirector = false;
            }

        }

        public void SendResetToDriver()
        {
            SendCommandToDriver("RESET_DEVICE");
        }

        public void FetchNewAmbientLevel()
        {
            // Only sends the request; AmbientLevel itself changes only when OnDataFromDriver
            // parses an AMBIENT_LIGHT_LEVEL node.
            SendCommandToDriver("GET_AMBIENT_LEVEL");
        }

        public void SendRockerCommand(DriverCommand cmd)
        {
            // Used by ButtonInfo. It sends the command as given, without the fromDirector check
            // the property setters make.
            DataToDriver(cmd.Data);
        }

        public ButtonInfo TopRockerButton
        {
            get { return topRockerBtn; }
        }

        public ButtonInfo BtmRockerButton
        {
            get { return btmRockerBtn; }
        }

        public override Control PropertiesControl
        {
            // Each get builds a new control bound to this driver.
            get { return new PropertiesControl(this); }
        }

        public override Control CommandsControl
        {
            get { return new CommandsControl(this); }
        }

        public override Control IdentifyControl
        {
            get
            {
                string key = null;
                key = "Press the top button on the keypad four times";
                // The identify image is read from an embedded resource of this assembly and paired
                // with the instruction text.
                Control c = new IdentifyControl(System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(
                            "quarania.Images.Keypad_ID.gif")),
                            key);
                return c;
            }
        }

        public ButtonInfo GetKeypadBtn(int index)
        {
            // Linear search that returns the first button with that BUTTON_ID, or null if none
            // matches; buttons parsed without a BUTTON_ID have index 0.
            foreach (ButtonInfo btn in keypadBtns)
            {
                if (btn.index == index)
                    return btn;
            }
            return null;
        }

        public ButtonInfo GetKeypadBtn(string name)
        {
            // Matches the NAME text exactly; the first match wins, and null is returned if none
            // matches.
            foreach (ButtonInfo btn in keypadBtns)
            {
                if (btn.name == name)
                    return btn;
            }
            return null;
        }

    }

}
