using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Lighting;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace valnelia
{
    /// <summary>
    /// Light driver code.
    /// </summary>
    public class Driver : ProtocolBase, IDriverProperties, IEngravingProperties, IAmbientLightOwner
    {
        #region Members
        //Fields
        List<ButtonInfo> keypadBtns = new List<ButtonInfo>();
        DimmingModes dimMode;
        LoadTypes loadType;
        Color backlightColor;
        bool btnsControlLoad, ledsFollowLoad;
        bool fromDirector, rockerAsKeypad, ignoreOnline, hideFromNav;
        Finish rockerFinish;
        EngravingAlignment engravingAlignment;
        TextSize textSize;
        string engravingName = "";
        ButtonInfo topRockerBtn, btmRockerBtn;
        bool validProperties;

        LinePoints statusPoints, backlightPoints;
        int backlightPeak;
        int autoOffTime;
        bool autoOffEnabled;
        bool previousOnLevelEnabled;

        //Events
        /// <summary>
        /// Event called when an error message has been sent from the protocol stack.
        /// </summary>
        public event FaultDelegate faultChanged;
        /// <summary>
        /// Event called when a warning message has been sent from the protocol stack.
        /// </summary>
        public event WarningDelegate warningChanged;
        /// <summary>
        /// Event called when a new energy reading has been sent from the protocol stack.
        /// </summary>
        public event EnergyDelegate energyDataChanged;
        /// <summary>
        /// Event called when a new networking reading has been sent from the protocol stack.
        /// </summary>
        public event NetworkDelegate networkDataChanged;
        /// <summary>
        /// Event called when the dimming mode has been changed from the protocol stack.
        /// </summary>
        public event DimmingModeDelegate dimmingModeChanged;
        /// <summary>
        /// Event called when the switch leg mode has been changed from the protocol stack.
        /// </summary>
        public event SwitchLegModeDelegate switchLegModeChanged;
        /// <summary>
        /// Event called when the rocker state has been changed from the protocol stack.
        /// </summary>
        public event RockerDelegate rockerChanged;
        /// <summary>
        /// Event called when the rocker buttons has been changed from the protocol stack.
        /// </summary>
        public event RockerButtonDelegate rockerButtonChanged;
        /// <summary>
        /// Event called when something in the misc. tab has been updated from the protocol stack.
        /// </summary>
        public event MiscDelegate miscChanged;

        /// <summary>
        /// Invoked when the auto off setting is changed from the director.
        /// </summary>
        public bool AutoOffEnabled
        {
            get { return autoOffEnabled; }
            set
            {
                if (value != autoOffEnabled)
                {
                    autoOffEnabled = value;

                    if (!fromDirector)
                    {
                        // Enabling resends the stored time. Disabling is sent as a time of 0, the
                        // same encoding AutoOffTime uses.
                        if (value)
                            SendCommandToDriver("SET_AUTO_OFF", "TIME", autoOffTime.ToString());
                        else
                            SendCommandToDriver("SET_AUTO_OFF", "TIME", "0");
                    }
                    miscChanged();
                }
            }
        }

        /// <summary>
        /// Invoked when the auto off time is changed from the director.
        /// </summary>
        public int AutoOffTime
        {
            get { return autoOffTime; }
            set
            {
                // Zero means auto-off is disabled. The field is written directly, so no separate
                // enable command goes out.
                if (value == 0)
                    autoOffEnabled = false;
                else
                    autoOffEnabled = true;

                if (!fromDirector)
                    SendCommandToDriver("SET_AUTO_OFF", "TIME", value.ToString());

                // The raw value is sent before this clamp, so once assigned, the stored time is
                // never below 30. For example, 10 sends 10 and stores 30, while 0 sends 0, stores
                // 30 and disables.
                if (value < 30)
                    value = 30;
                autoOffTime = value;
                miscChanged();
            }
        }

        /// <summary>
        /// Invoked when the previous on level setting is changed from the director.
        /// </summary>
        public bool PreviousOnLevelEnabled
        {
            get { return previousOnLevelEnabled; }
            set
            {
                if (value != previousOnLevelEnabled)
                {
                    if (!fromDirector)
                        SendCommandToDriver("SET_PREVIOUS_ON_LEVEL_ENABLED", "ENABLED", value.ToString());

                    previousOnLevelEnabled = value;
                    miscChanged();
                }
            }
        }

        /// <summary>
        /// Invoked when a user has entered in a new light label from the director.
        /// </summary>
        public string Engraving
        {
            get { return engravingName; }
            set
            {
                // Sent on any change whatever the flag, so a null value throws in ToString.
                if (value != engravingName)
                    SendCommandToDriver("ENGRAVING", "NAME", value.ToString());
                engravingName = value;
            }
        }

        /// <summary>
        /// Invoked when a user has selected a new finishing option for the top rocker.
        /// </summary>
        public int Finish
        {
            get { return (int)rockerFinish; }
            set
            {
                // Undefined numbers are dropped silently: nothing is sent and the stored finish
                // stays.
                if (!Enum.IsDefined(typeof(Finish), value))
                    return;

                if (value != (int)rockerFinish && !fromDirector)
                    SendCommandToDriver("BUTTON_FINISH", "FINISH", value.ToString());

                rockerFinish = (Finish)value;
            }
        }

        /// <summary>
        /// Invoked when a user has selected a new alignment option for the engraving.
        /// </summary>
        public int EngravingAlignment
        {
            get { return (int)engravingAlignment; }
            set
            {
                // Undefined numbers are dropped the same way, with no send and no change.
                if (!Enum.IsDefined(typeof(EngravingAlignment), value))
                    return;

                if (value != (int)engravingAlignment && !fromDirector)
                    SendCommandToDriver("ENGRAVING_ALIGNMENT", "ID", value.ToString());

                engravingAlignment = (EngravingAlignment)value;
            }
        }

        /// <summary>
        /// Invoked when a user has selected a new text size option for the engraving.
        /// </summary>
        public int TextSize
        {
            get { return (int)textSize; }
            set
            {
                if (!Enum.IsDefined(typeof(TextSize), value))
                    return;

                // Sent on any change whatever the flag, unlike the finish and alignment setters.
                if ((int)textSize != value)
                    SendCommandToDriver("TEXT_SIZE", "ID", value.ToString());

                textSize = (TextSize)value;
            }
        }

        /// <summary>
        /// This indicates that if the device can be dimmed or not.
        /// </summary>
        public bool Dimmable
        {
            // bool.Parse accepts only "true" or "false", ignoring case and surrounding spaces. Any
            // other capability text throws FormatException.
            get { return HasCapability("dimmer") && bool.Parse(GetCapability("dimmer")); }
        }

        /// <summary>
        /// This indicates that if the device has a keypad proxy or not.
        /// </summary>
        public bool HasKeypad
        {
            get { return HasCapability("fully_customizable") && bool.Parse(GetCapability("fully_customizable")); }
        }

        /// <summary>
        /// Invoked when a user has selected a new region color from the director.
        /// </summary>
        public Color BacklightColor
        {
            get { return backlightColor; }
            set
            {
                if (backlightColor != value && !fromDirector)
                    SendCommandToDriver("SET_BACKLIGHT_COLOR", "COLOR", Utility.colorToString(value));

                backlightColor = value;
            }
        }

        /// <summary>
        /// Invoked when a user has selected a new dimming mode from the director.
        /// </summary>
        public DimmingModes DimmingMode
        {
            get { return dimMode; }
            set
            {
                // The forward-phase model always gets FORCE_FORWARD_PHASE, whatever was requested
                // or reported.
                if (ForwardPhaseDimmer)
                    value = DimmingModes.FORCE_FORWARD_PHASE;

                // Mode 0 is sent even when unchanged; other modes are sent only on a change. The
                // event below fires only on an actual change.
                if (!fromDirector && (dimMode != value || (int)value == 0))
                    SendCommandToDriver("DIMMING_MODE", "MODE", ((int)value).ToString());

                if (dimMode != value)
                {
                    dimMode = value;
                    dimmingModeChanged(value);
                }
            }
        }

        /// <summary>
        /// Invoked when a user has selected a new load type from the director.
        /// </summary>
        public LoadTypes LoadType
        {
            get { return loadType; }
            set
            {
                // The load type reaches the device only on 0-10V units; elsewhere it is just
                // stored.
                if (loadType != value && Is0To10V && !fromDirector)
                    SendCommandToDriver("SET_LOAD_TYPE", "MODE", ((int)value).ToString());
                loadType = value;
            }
        }

        /// <summary>
        /// Invoked when a user has selected a new rocker active mode from the director.
        /// </summary>
        public bool ButtonsControlLoad
        {
            get { return btnsControlLoad; }
            set
            {
                if (btnsControlLoad != value && !fromDirector)
                    SendCommandToDriver("BUTTONS_CONTROL_LOAD", "MODE", value.ToString());

                btnsControlLoad = value;
                rockerChanged(RockerSetting.CONTROL_LOAD, value);
            }                
        }

        /// <summary>
        /// Invoked when a user has selected a new LED follows light setting from the director.
        /// </summary>
        public bool LEDsFollowLoad
        {
            get { return ledsFollowLoad; }
            set
            {
                if (ledsFollowLoad != value && !fromDirector)
                    SendCommandToDriver("LEDS_FOLLOW_LOAD", "MODE", value.ToString());

                ledsFollowLoad = value;
                rockerChanged(RockerSetting.LED_FOLLOW_LOAD, value);
            }
        }

        /// <summary>
        /// This indicates if this device is a forward phase dimmer or not.
        /// If so, properties should be disabled in driver properties tabs.
        /// </summary>
        public bool ForwardPhaseDimmer
        {
            // Exact match against a single model string.
            get { return Model == "C4-FPD120"; }
        }

        /// <summary>
        /// This indicates if this device can be 0-10V or not.
        /// If so, properties should be disabled in driver properties tabs.
        /// </summary>
        public bool Is0To10V
        {
            get { return HasCapability("zero_ten_volt") && bool.Parse(GetCapability("zero_ten_volt")); }
        }

        /// <summary>
        /// This indicates if this device is a keypad-only unit or not.
        /// </summary>
        public bool IsKeypadOnly
        {
            // This is a substring match, so any model name containing this text counts as
            // keypad-only.
            get { return Model.Contains("C4-KC120277"); }
        }


        /// <summary>
        /// This indicates if the device should report like a rocker or not.
        /// </summary>
        public bool RockerAsKeypad
        {
            get { return rockerAsKeypad; }
            set
            {
                if (rockerAsKeypad != value)
                {
                    if (!fromDirector)
                    {
                        string status = SendRequestToDriver("ROCKER_AS_KEYPAD", "MODE", value.ToString());
                        // This re-enters OnDataFromDriver on the same thread; the lock is
                        // reentrant. It only runs while the flag is clear, and the nested call
                        // also leaves it clear, so the rest of an outer parse keeps its mode.
                        OnDataFromDriver(status);
                    }
                    rockerAsKeypad = value;
                    rockerChanged(RockerSetting.USE_AS_ROCKER, value);
                }
            }
        }

        /// <summary>
        /// This indicates if the device should use online states for feedback.
        /// </summary>
        public bool IgnoreOnline
        {
            get { return ignoreOnline; }
            set
            {
                if (ignoreOnline != value && !fromDirector)
                    SendCommandToDriver("IGNORE_ONLINE", "IGNORE", value.ToString());

                ignoreOnline = value;
            }
        }

        /// <summary>
        /// This indicates if the device hidden from user navigation or not.
        /// </summary>
        public bool HideFromNav
        {
            get { return hideFromNav; }
            set
            {
                if (hideFromNav != value && !fromDirector)
                    SendCommandToDriver("HIDE_FROM_NAV", "HIDDEN", value.ToString());

                hideFromNav = value;
            }
        }

        /// <summary>
        /// This gets and sets the LED backlight curve settings.
        /// </summary>
        public LinePoints BacklightSettings
        {
            get { return backlightPoints; }
            set 
            {
                // With no stored curve the command is always sent. The value must not be null,
                // because its fields are read to build the command.
                if (!fromDirector && (backlightPoints == null || (backlightPoints != null && !backlightPoints.Equals(value))))
                {
                    DriverCommand cmd = new DriverCommand("BACKLIGHT_LED_SETTINGS");
                    cmd.AddStaticParameter("MIN_BRIGHTNESS", value.minBrightness);
                    cmd.AddStaticParameter("MAX_BRIGHTNESS", value.maxBrightness);
                    cmd.AddStaticParameter("MIN_LUX", value.minLux);
                    cmd.AddStaticParameter("MAX_LUX", value.maxLux);
                    DataToDriver(cmd.Data);
                }
                backlightPoints = value; 
            }
        }

        /// <summary>
        /// This gets and sets the status LED curve settings.
        /// </summary>
        public LinePoints StatusSettings
        {
            get { return statusPoints; }
            set
            {
                // Same rule as BacklightSettings: with no stored curve it always sends, and a null
                // value throws.
                if (!fromDirector && (statusPoints == null || (statusPoints != null && !statusPoints.Equals(value))))
                {
                    DriverCommand cmd = new DriverCommand("STATUS_LED_SETTINGS");
                    cmd.AddStaticParameter("MIN_BRIGHTNESS", value.minBrightness);
                    cmd.AddStaticParameter("MAX_BRIGHTNESS", value.maxBrightness);
                    cmd.AddStaticParameter("MIN_LUX", value.minLux);
                    cmd.AddStaticParameter("MAX_LUX", value.maxLux);
                    DataToDriver(cmd.Data);
                }
                statusPoints = value;
            }
        }

        /// <summary>
        /// This gets and sets the LED backlight peak settings.
        /// </summary>
        public int BacklightPeak
        {
            get { return backlightPeak; }
            set 
            {
                if (!fromDirector && backlightPeak != value)
                    SendCommandToDriver("BACKLIGHT_CURVE", "LEVEL", value.ToString());
                backlightPeak = value; 
            }
        }

        /// <summary>
        /// This gets or sets the ambient light level this switch has been ordered to turn on with.
        /// The ambient light level itself is reported as SensorLux in the Base ambient_light proxy.
        ///     -1 == Any light Level (disabled)
        /// </summary>
        public int AmbientLevel { get; private set; }

        /// <summary>
        /// This indicates if the switch is only sensing dark environments
        /// or if it is detecting all light levels.
        /// </summary>
        public string AmbientSensing { get; private set; }

        /// <summary>
        /// This indicates if this switch is used as a fan or not.
        /// </summary>
        public bool SwitchAsFan
        {
            // Only the first proxy decides.
            get { return Proxies[0] == "fan"; }
        }

        #endregion Members

        /// <summary>
        /// Constructor
        /// </summary>
        public Driver()
            : base("23466017-32de-463f-a784-b7fd6bcc2e53", "valnelia", "light_v2") // hard-coded name
        {
            // No-op handlers keep these events non-null, so they are raised without checks.
            energyDataChanged += new EnergyDelegate(dummyEnergyHandler);
            networkDataChanged += new NetworkDelegate(dummyNetworkHandler);
            dimmingModeChanged += new DimmingModeDelegate(dummyDimmingHandler);
            switchLegModeChanged += new SwitchLegModeDelegate(dummySwitchLegHandler);
            rockerChanged += new RockerDelegate(dummyRockerHandler);
            rockerButtonChanged += new RockerButtonDelegate(dummyRockerButtonHandler);
            miscChanged += new MiscDelegate(dummyMiscHandler);
            engravingName = "";

            // -1 means any light level until the device reports AMBIENT_LIGHT_LEVEL.
            AmbientLevel = -1;
        }

        private void dummyEnergyHandler(EnergyData data, int value) { }

        private void dummyNetworkHandler(NetworkData data, string value) { }

        private void dummyDimmingHandler(DimmingModes value) { }

        private void dummySwitchLegHandler(SwitchLegModes value) { }

        private void dummyRockerHandler(RockerSetting setting, bool value) { }

        private void dummyRockerButtonHandler(int value) { }

        private void dummyMiscHandler() { }

        #region IDriverProperties Members
        /// <summary>
        /// This method should return a string of xml containing the properties of
        /// a device.
        /// </summary>
        public string GetProperties()
        {
            DriverCommand requestCmd = new DriverCommand("GET_PROPERTIES");
            XmlNode data = DataToDriverEx(requestCmd);

            // No reply yields an empty string and leaves ValidProperties unchanged.
            if (data == null)
                return "";

            // The full reply is applied first, so live values such as energy and faults still
            // reach the events before being stripped.
            OnDataFromDriver(data.OuterXml);
            validProperties = true;

            // These are removed from the returned xml only, not from driver state. Relative names
            // match direct children only, which RemoveChild requires, and only the first of each
            // name is removed.
            string[] removeFromProps = new string[] { "ENERGY_DATA", "FAULT_DETECTED", "WARNINGS", "firmware_version", "mac_address", "DIMMING_MODE", "LOAD_TYPE", "BUTTON_LIST_INFO" };
            foreach (string s in removeFromProps)
            {
                XmlNode extraItems = data.SelectSingleNode(s);
                if (extraItems != null)
                    data.RemoveChild(extraItems);
            }
            return data.OuterXml;
        }

        /// <summary>
        /// This method handles getting any subclasses of a device.
        /// </summary>
        public string[] GetDeviceTypes() { return null; }

        #endregion

        /// <summary>
        /// This method handles setting all of the properties for device
        /// when the director connects.
        /// </summary>
        public void SetProperties(string properties)
        {
            // Null or empty input is ignored, and the flag is left clear.
            if (properties == null || properties.Length == 0)
                return;

            // The toggle at the start of OnDataFromDriver turns this back to clear, so the parsed
            // director values go out to the device.
            lock (this)
            {
                fromDirector = true;

                OnDataFromDriver(properties);
            }
        }

        /// <summary>
        /// This method handles parsing the XML from the driver's protocol
        /// stack and packaging it for the director and running it if
        /// it has to refresh driver properties.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            lock (this)
            {
                // Flips the flag rather than setting it. Device reports arrive with it clear, so
                // it becomes set and the setters below keep values local instead of echoing them
                // back. SetProperties sets it beforehand, so here it becomes clear and director
                // values are sent on to the device.
                fromDirector = !fromDirector;

                try
                {              
                    XmlDocument respDoc = new XmlDocument();
                    respDoc.LoadXml(xml);

                    // "//" finds the first match anywhere in the reply. Any parse exception below
                    // aborts the remaining elements, while those already applied stay.
                    XmlNode node = respDoc.SelectSingleNode("//DIMMING_MODE");
                    if (node != null)
                        DimmingMode = (DimmingModes)int.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//SWITCH_LEG_MODE");
                    if (node != null)
                        switchLegModeChanged((SwitchLegModes)int.Parse(node.InnerXml));

                    node = respDoc.SelectSingleNode("//LOAD_TYPE");
                    if (node != null)
                        LoadType = (LoadTypes)int.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//BACKLIGHT_COLOR");
                    if (node != null)
                        BacklightColor = Utility.stringToColor(node.InnerXml);

                    node = respDoc.SelectSingleNode("//MINUTES_ON");
                    if (node != null)
                        energyDataChanged(EnergyData.MINUTES_ON, int.Parse(node.InnerXml));

                    node = respDoc.SelectSingleNode("//MINUTES_ON_TODAY");
                    if (node != null)
                        energyDataChanged(EnergyData.MINUTES_ON_TODAY, int.Parse(node.InnerXml));

                    node = respDoc.SelectSingleNode("//MINUTES_OFF");
                    if (node != null)
                        energyDataChanged(EnergyData.MINUTES_OFF, int.Parse(node.InnerXml));

                    node = respDoc.SelectSingleNode("//CURRENT_POWER");
                    if (node != null)
                        energyDataChanged(EnergyData.CURRENT_POWER, int.Parse(node.InnerXml));

                    node = respDoc.SelectSingleNode("//ENERGY_USED");
                    if (node != null)
                        energyDataChanged(EnergyData.ENERGY_USED, int.Parse(node.InnerXml));

                    node = respDoc.SelectSingleNode("//ENERGY_USED_TODAY");
                    if (node != null)
                        energyDataChanged(EnergyData.ENERGY_USED_TODAY, int.Parse(node.InnerXml));

                    node = respDoc.SelectSingleNode("//FAULT_DETECTED");
                    // These two events get no default handler in the constructor, so they may be
                    // null.
                    if (node != null && faultChanged != null)
                        faultChanged((FaultConditions)int.Parse(node.InnerXml));
                    
                    node = respDoc.SelectSingleNode("//WARNINGS");
                    if (node != null && warningChanged != null)
                        warningChanged((WarningConditions)int.Parse(node.InnerXml));

                    node = respDoc.SelectSingleNode("//BUTTONS_CONTROL_LOAD");
                    if (node != null)
                        ButtonsControlLoad = bool.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//LEDS_FOLLOW_LOAD");
                    if (node != null)
                        LEDsFollowLoad = bool.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//FINISH");
                    if (node != null)
                        Finish = int.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//ENGRAVING_ALIGNMENT");
                    if (node != null)
                        EngravingAlignment = int.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//TEXT_SIZE");
                    if (node != null)
                        TextSize = int.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//ENGRAVING");
                    if (node != null)
                    {
                        string equivString = node.InnerXml;
                        // InnerXml keeps entities escaped, so they are undone by hand. &amp; goes
                        // last, so "&amp;lt;" becomes the literal "&lt;" and not "<". The field is
                        // written directly, so nothing is sent back.
                        equivString = equivString.Replace("&lt;", "<");
                        equivString = equivString.Replace("&gt;", ">");
                        equivString = equivString.Replace("&amp;", "&");
                        engravingName = equivString;
                    }

                    node = respDoc.SelectSingleNode("//HIDE_FROM_NAV");
                    if (node != null)
                        HideFromNav = bool.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//firmware_version");
                    if (node != null)
                        networkDataChanged(NetworkData.FIRMWARE_VERSION, node.InnerXml);

                    node = respDoc.SelectSingleNode("//mac_address");
                    if (node != null)
                        networkDataChanged(NetworkData.MAX_ADDRESS, node.InnerXml);

                    node = respDoc.SelectSingleNode("//ROCKER_AS_KEYPAD");
                    if (node != null)
                        RockerAsKeypad = bool.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//TOP_ROCKER");
                    if (node != null)
                    {
                        topRockerBtn = new ButtonInfo(this, node);
                        rockerButtonChanged((int)topRockerBtn.index);

                        // Rocker settings are pushed only while the flag is clear, which here
                        // means the SetProperties path.
                        if (!fromDirector)
                            topRockerBtn.SendSettingsToDirector();
                    }

                    node = respDoc.SelectSingleNode("//BOTTOM_ROCKER");
                    if (node != null)
                    {
                        btmRockerBtn = new ButtonInfo(this, node);
                        rockerButtonChanged((int)btmRockerBtn.index);

                        // Same rule as the top rocker.
                        if (!fromDirector)
                            btmRockerBtn.SendSettingsToDirector();
                    }
                    node = respDoc.SelectSingleNode("//IGNORE_ONLINE");
                    // This is a field write, so no IGNORE_ONLINE command goes out from here.
                    if (node != null)
                        ignoreOnline = bool.Parse(node.InnerXml);

                    node = respDoc.SelectSingleNode("//BUTTON_LIST_INFO");
                    if (node != null)
                    {
                        // The list is replaced, not merged, each time the element arrives.
                        keypadBtns.Clear();
                        foreach (XmlNode btnNode in node.SelectNodes("KEYPAD_BUTTON_INFO"))
                        {
                            ButtonInfo btn = new ButtonInfo(this, btnNode);
                            keypadBtns.Add(btn);
                        }
                    }

                    node = respDoc.SelectSingleNode("//STATUS_LED_SETTINGS");
                    if (node != null)
                        StatusSettings = new LinePoints(node);

                    node = respDoc.SelectSingleNode("//BACKLIGHT_LED_SETTINGS");
                    if (node != null)
                        BacklightSettings = new LinePoints(node);

                    node = respDoc.SelectSingleNode("//BACKLIGHT_CURVE");
                    if (node != null)
                        BacklightPeak = Convert.ToInt32(node.InnerText);

                    node = respDoc.SelectSingleNode("//AMBIENT_LIGHT_LEVEL");
                    if (node != null)
                        AmbientLevel = Convert.ToInt32(node.InnerText);

                    node = respDoc.SelectSingleNode("//AUTO_OFF_TIME");
                    if (node != null)
                        AutoOffTime = Convert.ToInt32(node.InnerText);

                    node = respDoc.SelectSingleNode("//PREVIOUS_ON_LEVEL_ENABLED");
                    if (node != null)
                        PreviousOnLevelEnabled = bool.Parse(node.InnerText);

                    node = respDoc.SelectSingleNode("//MESSAGE_BOX");
                    // Shown modally while the lock is held; parsing resumes after the user closes
                    // it.
                    if (node != null)
                        MessageBox.Show(node.InnerText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    node = respDoc.SelectSingleNode("//AMBIENT_SENSING");
                    if (node != null)
                    {
                        AmbientSensing = node.InnerText;
                        // AmbientSensing has no setter logic, so the change is announced here.
                        miscChanged();
                    }
                }
                catch (Exception e)
                {
                    log.Error("Error parsing xml from driver ", e);
                }
                // Cleared on every exit, including after a parse error, so later user edits send
                // commands again.
                fromDirector = false;
            }
        }

        /// <summary>
        /// This method allows the callers to reset a device to factory defaults.
        /// </summary>
        public void SendResetToDriver()
        {
            SendCommandToDriver("RESET_DEVICE");
        }

        /// <summary>
        /// This method allows the callers to refetch the ambient level.
        /// </summary>
        public void FetchNewAmbientLevel()
        {
            SendCommandToDriver("GET_AMBIENT_LEVEL");
        }

        /// <summary>
        /// This method allows callers to replace a device with another device.  What
        /// this actually does is guarantee to the velocity module that the replacedID
        /// device will never be seen as online or be controlled.  Should a device send
        /// during this time, it will be removed from the replacedID device.
        /// </summary>
        public bool SendReplaceLight(int devID, bool bindings, bool scenes, bool programming)
        {
            DriverCommand cmd = new DriverCommand("REPLACE_LIGHT");
            cmd.AddStaticParameter("REPLACE_ID", devID);
            cmd.AddStaticParameter("BINDINGS", bindings.ToString());
            cmd.AddStaticParameter("SCENES", scenes.ToString());
            cmd.AddStaticParameter("PROGRAMMING", programming.ToString());
            XmlNode resp = DataToDriverEx(cmd);
            // Success only when the reply's root element is SUCCESS; any other name counts as
            // failure.
            return (resp != null && resp.Name == "SUCCESS");
        }

        /// <summary>
        /// This method allows callers to replace a device with another device.  What
        /// this actually does is guarantee to the velocity module that the replacedID
        /// device will never be seen as online or be controlled.  Should a device send
        /// during this time, it will be removed from the replacedID device.
        /// </summary>
        public List<KeyValuePair<int, bool>> SendReplaceKeypad(int devID, List<KeyValuePair<int, int>> mapping, bool bindings, bool programming)
        {
            // An empty mapping sends nothing and returns an empty list.
            if (mapping.Count == 0)
                return new List<KeyValuePair<int, bool>>();

            DriverCommand cmd = new DriverCommand("REPLACE_KEYPAD");
            cmd.AddStaticParameter("REPLACE_ID", devID);
            cmd.AddStaticParameter("BINDINGS", bindings.ToString());
            cmd.AddStaticParameter("PROGRAMMING", programming.ToString());

            List<KeyValuePair<int, bool>> buttonSuccess = new List<KeyValuePair<int, bool>>();

            foreach (KeyValuePair<int, int> kvp in mapping)
            {
                // The same command object is reused for every entry, with the id pair added each
                // time. One reply is read per entry.
                cmd.AddStaticParameter("OLD_ID", kvp.Key);
                cmd.AddStaticParameter("NEW_ID", kvp.Value);
                XmlNode resp = DataToDriverEx(cmd);
                // Results follow the mapping order and are keyed by the old button id.
                KeyValuePair<int, bool> btnInfo = new KeyValuePair<int, bool>(kvp.Key, (resp != null && resp.Name == "SUCCESS"));
                buttonSuccess.Add(btnInfo);
            }
            return buttonSuccess;            
        }

        /// <summary>
        /// This method is used by the buttons when they
        /// updated settings on the minor menu and rocker
        /// settings.  Since the buttons are sub-objects,
        /// it makes it easy to handle sending these commands
        /// through the drivers.
        /// </summary>
        public void SendRockerCommand(DriverCommand cmd)
        {
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// This getter returns the top rocker's properties.
        /// </summary>
        public ButtonInfo TopRockerButton
        {
            get { return topRockerBtn; }
        }

        /// <summary>
        /// This getter returns the bottom rocker's properties.
        /// </summary>
        public ButtonInfo BtmRockerButton
        {
            get { return btmRockerBtn; }
        }

        #region IDriverBase Members
        /// <summary>
        /// Overridden method to return a Control to render this "settings" user
        /// interface for the director effectively allowing drivers to show their
        /// own property windows and have them appear as modeless windows (i.e. a panel) in
        /// the director
        /// </summary>
        public override Control PropertiesControl
        {
            // A new control is built on every access.
            get { return new PropertiesControl(this); }
        }

        /// <summary>
        /// Overridden method to return a Control to render this "commands" user
        /// interface for the director effectively allowing drivers to show their
        /// own "commands" windows and have them appear as modeless windows (i.e. a panel) in
        /// the director
        /// </summary>
        public override Control CommandsControl
        {
            get { return new CommandsControl(this); }
        }

        /// <summary>
        /// Overridden method to return a Control to render this "identification" user
        /// interface for the director effectively allowing drivers to show their
        /// own identification windows and have them appear as modeless popups in
        /// the director
        /// </summary>
        public override Control IdentifyControl
        {
            get
            {
                Image control;
                string text;

                if (HasKeypad)
                {
                    text = "Press the top button on the keypad four times";
                    // A fresh image is loaded on every access. The resource names must match the
                    // embedded files exactly.
                    control = System.Drawing.Image.FromStream(GetType().Assembly.GetManifestResourceStream("valnelia.Images.Keypad_ID.gif"));
                }
                else
                {
                    text = "Press the top button on the device four times";
                    control = System.Drawing.Image.FromStream(GetType().Assembly.GetManifestResourceStream("valnelia.Images.Rocker_ID.gif"));
                }
                return new IdentifyControl(control, text);
            }
        }

        #endregion

        #region IEngravingProperties Members

        /// <summary>
        /// This property indicates how many buttons need to be engraved.
        /// </summary>
        public int NumButtons
        {
            // Engraving covers a single button, the one GetButton returns for location 0.
            get { return 1; }
        }

        /// <summary>
        /// This property indicates the finish of the unit.
        /// </summary>
        public Finish Finishing
        {
            get { return rockerFinish; }
        }

        /// <summary>
        /// This property indicates the alignment of the engraving.
        /// </summary>
        public EngravingAlignment Alignment
        {
            get { return engravingAlignment; }
        }

        /// <summary>
        /// This property indicates the text size of the engraving.
        /// </summary>
        public TextSize EngravingTextSize
        {
            get { return textSize; }
        }

        /// <summary>
        /// This property indicates if this rocker supports engraving or not.
        /// </summary>
        public bool SupportsEngraving
        {
            // Keypad models report no engraving support.
            get { return !HasKeypad; }
        }

        /// <summary>
        /// This property indicates if the properties have been loaded or not.
        /// </summary>
        public bool ValidProperties
        {
            get { return validProperties; }
        }

        /// <summary>
        /// This method forces a load of the properties from the driver.
        /// </summary>
        public void LoadProperties()
        {
            GetProperties();
        }

        /// <summary>
        /// This method returns an IEngravedButton object.
        /// </summary>
        public EngravedButton GetButton(int location)
        {
            if (location == 0)
                return new EngravedButton(engravingName, Alignment, EngravingTextSize, 0, 6, Name);
            return null;
        }

        #endregion

        #region Keypad Code
        /// <summary>
        /// This method handles getting the keypad button info object
        /// by its index.
        /// </summary>
        public ButtonInfo GetKeypadBtn(int index)
        {
            // The first match wins; null when no button has the index.
            foreach (ButtonInfo b in keypadBtns)
                if (b.index == index)
                    return b;
            return null;
        }

        /// <summary>
        /// This method handles getting the keypad button info object
        /// by its name.
        /// </summary>
        public ButtonInfo GetKeypadBtn(string name)
        {
            // The first match wins; null when no button has the name.
            foreach (ButtonInfo b in keypadBtns)
                if (b.name == name)
                    return b;

            return null;
        }
        #endregion

        internal void RestartAutoOffTimer()
        {
            SendCommandToDriver("RESTART_AUTO_OFF");
        }

        internal void ResetEnergyUsed()
        {
            SendCommandToDriver("RESET_ENERGY_USED");
        }
    }

}
