/*
 * Keeps a local copy of a fan controller's settings and exchanges them with the device as XML.
 * Incoming data, whether from GetProperties or SetProperties, goes through OnDataFromDriver, which
 * parses each known element and either assigns the matching property or raises the energy,
 * network, fault and misc events. Most property setters send a command when the value changes and
 * the fromDirector flag is false, so values applied while parsing are normally not sent back. One
 * lock on the instance serializes parsing, and the override properties at the end build fresh UI
 * controls around this instance.
 */
using System;
using System.Drawing;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Lighting;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using System.Reflection;

namespace fan_speed_controller
{
    public class Driver : ProtocolBase, IDriverProperties, IAmbientLightOwner
    {
        public Driver()
            : base("e95a5c78-6e59-4234-b5cd-1228959df69d", // Driver Common GUID, regenerate for new driver
                    "fan_speed_controller",  // This driver filename
                    "keypad_proxy")   // Following driver filenames . . .
        {
            // Empty handlers give energyDataChanged, networkDataChanged and miscChanged a target,
            // because OnDataFromDriver and AutoOffTime raise them without a null check;
            // faultChanged gets no handler and is checked before it is raised.
            energyDataChanged += new EnergyDelegate(dummyEnergyHandler);
            networkDataChanged += new NetworkDelegate(dummyNetworkHandler);
            // Five slots, so button ids 0 to 4 are valid; each slot holds default Color values
            // until the device reports colors.
            virtualButtons = new VirtualColors[5];
            miscChanged += new MiscDelegate(dummyMiscHandler);
            // -1 marks that no ambient reading has arrived yet; after the constructor, only
            // OnDataFromDriver sets it.
            AmbientLevel = -1;
        }

        private void dummyEnergyHandler(EnergyData data, int value)
        {
            /* This is to get around the exception that's thrown when an event is null when raised */
        }
        private void dummyNetworkHandler(NetworkData data, string value)
        {
            /* This is to get around the exception that's thrown when an event is null when raised */
        }
        private void dummyMiscHandler()
        {
            /* This is to get around the exception that's thrown when an event is null when raised */
        }

        public event FaultDelegate faultChanged;
        public event EnergyDelegate energyDataChanged;
        public event NetworkDelegate networkDataChanged;
        public event MiscDelegate miscChanged;

        public bool AutoOffEnabled
        {
            get
            {
                return autoOffEnabled;
            }

            set
            {
                // Sends only on a real change made outside parsing. Enabling resends the stored
                // autoOffTime, which AutoOffTime clamps to at least 30, and disabling sends 0.
                if ((value != autoOffEnabled) && (fromDirector == false))
                {
                    if (value)
                    {
                        SendCommandToDriver("SET_AUTO_OFF", "TIME", autoOffTime.ToString());
                    }
                    else
                    {
                        SendCommandToDriver("SET_AUTO_OFF", "TIME", "0");
                    }
                }
                autoOffEnabled = value;
            }
        }

        #region IDriverProperties Members

        /// <summary>
        /// Requests all properties, applies them through OnDataFromDriver, then strips the listed
        /// direct children from the same node and returns what is left. Returns an empty string
        /// when DataToDriverEx yields null.
        /// </summary>
        public string GetProperties()
        {
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            XmlNode data = DataToDriverEx(cmd);
            if(data == null)
                return "";

            OnDataFromDriver(data.OuterXml);

            string[] removedNodes ={"ENERGY_DATA", "firmware_version", "mac_version"};
            
            foreach (string removedNode in removedNodes)
            {
                // SelectSingleNode with a bare name matches only a direct child, and only the
                // first one; the node is changed in place after the state has already been updated
                // from it.
                XmlNode inf = data.SelectSingleNode(removedNode);

                if (inf != null)
                    data.RemoveChild(inf);
            }

            return data.OuterXml;
        }

        public string[] GetDeviceTypes()
        {
            return null;
        }

        public void SetProperties(string properties)
        {
            // Null or empty input is ignored. OnDataFromDriver takes the same lock again, which C#
            // monitors allow on the same thread.
            if (properties != null && properties.Length > 0)
            {
                lock (this)
                {
                    fromDirector = true;
                    OnDataFromDriver(properties);
                }
            }
        }

        public override void OnDataFromDriver(string xml)
        {
            // Use a lock here, as the fromDirector flag resets when OnDataFromDriver exits, and some data is asynchronous
            // Normally it's a bad idea to lock execution, but in this case it's OK as there
            // is no recursive logic
            lock (this)
            {
                // The flag is inverted on entry rather than set, and forced back to false on exit;
                // the setters called below read it to decide whether to send a command.
                fromDirector = !fromDirector;

                try
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.LoadXml(xml);

                    // Each lookup uses //, so an element is found at any depth and only its first
                    // occurrence counts. Parsing stops at the first exception, such as int.Parse
                    // on non-numeric text; elements handled before it stay applied and the rest
                    // are skipped.
                    XmlNode node = doc.SelectSingleNode("//BACKLIGHT_COLOR");
                    if (node != null) BacklightColor = Utility.stringToColor(node.InnerXml);

                    node = doc.SelectSingleNode("//MINUTES_ON");
                    if (node != null) energyDataChanged(EnergyData.TOTAL_TIME, int.Parse(node.InnerXml));

                    node = doc.SelectSingleNode("//MINUTES_ON_TODAY");
                    if (node != null) energyDataChanged(EnergyData.DAILY_TIME, int.Parse(node.InnerXml));

                    node = doc.SelectSingleNode("//MINUTES_OFF");
                    if (node != null) energyDataChanged(EnergyData.TOTAL_OFF_TIME, int.Parse(node.InnerXml));

                    node = doc.SelectSingleNode("//CURRENT_POWER");
                    if (node != null) energyDataChanged(EnergyData.WATTAGE, int.Parse(node.InnerXml));

                    node = doc.SelectSingleNode("//ENERGY_USED");
                    if (node != null) energyDataChanged(EnergyData.TOTAL, int.Parse(node.InnerXml));

                    node = doc.SelectSingleNode("//ENERGY_USED_TODAY");
                    if (node != null) energyDataChanged(EnergyData.DAILY, int.Parse(node.InnerXml));

                    node = doc.SelectSingleNode("//FAULT_DETECTED");
                    if (node != null && faultChanged != null)
                        faultChanged((FaultConditions)int.Parse(node.InnerXml));

                    node = doc.SelectSingleNode("//firmware_version");
                    if (node != null) networkDataChanged(NetworkData.FIRMWARE_VERSION, node.InnerXml);

                    node = doc.SelectSingleNode("//mac_address");
                    if (node != null) networkDataChanged(NetworkData.MAX_ADDRESS, node.InnerXml);

                    node = doc.SelectSingleNode("//IGNORE_ONLINE");
                    // Writes the field, not the IgnoreOnline property, so nothing is sent back to
                    // the device.
                    if (node != null) ignoreOnline = bool.Parse(node.InnerXml);

                    node = doc.SelectSingleNode("//VIRTUAL_BUTTON_LIST");
                    if (node != null)
                    {
                        foreach (XmlNode button in node.SelectNodes("VIRTUAL_BUTTON_COLOR"))
                        {
                            // A button missing BUTTON_ID, ON_COLOR or OFF_COLOR throws a
                            // NullReferenceException here, which ends parsing through the catch
                            // below.
                            int id = System.Convert.ToInt32(button.SelectSingleNode("BUTTON_ID").InnerXml);
                            // Ids of 5 or more are skipped; each valid id updates both colors
                            // through two SetVirtualButtonColor calls.
                            if (id < virtualButtons.Length)
                            {
                                Color on = Utility.stringToColor(button.SelectSingleNode("ON_COLOR").InnerXml);
                                Color off = Utility.stringToColor(button.SelectSingleNode("OFF_COLOR").InnerXml);
                                SetVirtualButtonColor(id, true, on);
                                SetVirtualButtonColor(id, false, off);
                            }
                        }
                    }

                    node = doc.SelectSingleNode("//STATUS_LED_SETTINGS");
                    if (node != null)
                    {
                        LinePoints pts = new LinePoints(node);
                        StatusSettings = pts;
                    }

                    node = doc.SelectSingleNode("//BACKLIGHT_LED_SETTINGS");
                    if (node != null)
                    {
                        LinePoints pts = new LinePoints(node);
                        BacklightSettings = pts;
                    }

                    node = doc.SelectSingleNode("//BACKLIGHT_CURVE");
                    if (node != null)
                    {
                        BacklightPeak = Convert.ToInt32(node.InnerText);
                    }

                    node = doc.SelectSingleNode("//AMBIENT_LIGHT_LEVEL");
                    if (node != null)
                    {
                        AmbientLevel = Convert.ToInt32(node.InnerText);
                    }

                    node = doc.SelectSingleNode("//AUTO_OFF_TIME");
                    if (node != null)
                    {
                        // Goes through the AutoOffTime setter, so 0 also disables auto-off and
                        // values under 30 are stored as 30.
                        AutoOffTime = Convert.ToInt32(node.InnerText);
                    }

                    node = doc.SelectSingleNode("//MESSAGE_BOX");
                    if (node != null)
                    {
                        // The modal box is shown while the lock is held, so other calls into
                        // OnDataFromDriver or SetProperties wait until it is closed.
                        MessageBox.Show (node.InnerText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    node = doc.SelectSingleNode("//AMBIENT_SENSING");
                    if (node != null)
                    {
                        AmbientSensing = node.InnerText;

                        // And the UI needs an update
                        miscChanged();
                    }
                }
                catch (Exception e)
                {
                    log.Error("Error parsing xml from driver ", e);
                }

                // Reset even after an exception, so later setter calls can send commands again.
                fromDirector = false;
            }
        }

        public void SendResetToDriver()
        {
            SendCommandToDriver("RESET_DEVICE");
        }

        struct VirtualColors
        {
            public Color onColor;
            public Color offColor;
        };
        VirtualColors[] virtualButtons;

        /// <summary>
        /// Indexes the array directly, so a btnID outside 0 to 4 throws. A command goes out only
        /// when the stored color changed and fromDirector is false, and it carries both stored
        /// colors, so changing one resends the other unchanged.
        /// </summary>
        public void SetVirtualButtonColor(int btnID, bool isOn, Color newColor)
        {
            bool changed = false;

            if (isOn)
            {
                if (virtualButtons[btnID].onColor != newColor)
                {
                    virtualButtons[btnID].onColor = newColor;
                    changed = true;
                }
            }
            else
            {
                if (virtualButtons[btnID].offColor != newColor)
                {
                    virtualButtons[btnID].offColor = newColor;
                    changed = true;
                }
            }

            if (changed && !fromDirector)
            {
                DriverCommand cmd = new DriverCommand("VIRTUAL_BUTTON_COLOR");
                cmd.AddStaticParameter("BUTTON_ID", btnID);
                cmd.AddStaticParameter("ON_COLOR", Utility.colorToString(virtualButtons[btnID].onColor));
                cmd.AddStaticParameter("OFF_COLOR", Utility.colorToString(virtualButtons[btnID].offColor));
                DataToDriver(cmd.Data);
            }

        }

        /// <summary>
        /// Returns the default Color until a color has been stored for that slot; btnID must be 0
        /// to 4.
        /// </summary>
        public Color GetVirtualButtonColor(int btnID, bool isOn)
        {
            if (isOn)
                return virtualButtons[btnID].onColor;

            return virtualButtons[btnID].offColor;
        }

        public void FetchNewAmbientLevel ()
        {
            // Only requests a reading; AmbientLevel changes only if a reply passes through
            // OnDataFromDriver with an AMBIENT_LIGHT_LEVEL element.
            SendCommandToDriver ("GET_AMBIENT_LEVEL");
        }

        internal void RestartAutoOffTimer()
        {
            SendCommandToDriver ("RESTART_AUTO_OFF");
        }

        #endregion

        private Color backlightColor;
        /// <summary>
        /// Setters check this flag; while it is true they store values without sending commands.
        /// </summary>
        private bool fromDirector;
        private bool ignoreOnline;
        private LinePoints statusPoints;
        private LinePoints backlightPoints;
        private int backlightPeak;
        private int autoOffTime;
        private bool autoOffEnabled;

        public int AutoOffTime
        {
            get { return autoOffTime; }
            set
            {
                // Example: setting 0 sends TIME 0, stores 30 and disables auto-off; setting 10
                // sends 10, stores 30 and enables it. The raw value is sent before clamping, and
                // it is sent on every set made outside parsing, whether or not it changed.
                if (value == 0)
                    autoOffEnabled = false;
                else
                    autoOffEnabled = true;

                if (!fromDirector)
                {
                    SendCommandToDriver("SET_AUTO_OFF", "TIME", (value).ToString());
                }

                if (value < 30)
                    value = 30;

                autoOffTime = value;

                // And update the UI since we're not saving it anywhere
                miscChanged();
            }
        }

        public Color BacklightColor
        {
            get { return backlightColor; }
            set
            {
                // Sends only on a change made outside parsing; the field is updated either way.
                if (backlightColor != value && !fromDirector)
                {
                    SendCommandToDriver("SET_BACKLIGHT_COLOR", "COLOR", Utility.colorToString(value));
                }

                backlightColor = value;
            }
        }

        public bool IgnoreOnline
        {
            get { return ignoreOnline; }
            set
            {
                // Unlike the other setters, this one ignores fromDirector and sends on any change;
                // the parser writes the field directly instead.
                if (ignoreOnline != value)
                    SendCommandToDriver("IGNORE_ONLINE", "IGNORE", value.ToString());
                ignoreOnline = value;
            }
        }

        public LinePoints BacklightSettings
        {
            get { return backlightPoints; }
            set
            {
                // Sends when no settings were stored yet or LinePoints.Equals reports a
                // difference. value must be non-null whenever a send happens, since its fields are
                // read.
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

        public LinePoints StatusSettings
        {
            get { return statusPoints; }
            set
            {
                // Same rule as BacklightSettings, sent as STATUS_LED_SETTINGS.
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

        public int BacklightPeak
        {
            get { return backlightPeak; }
            set
            {
                // The value goes out as BACKLIGHT_CURVE with a LEVEL parameter; the parser reads
                // it back from the BACKLIGHT_CURVE element.
                if (!fromDirector && backlightPeak != value)
                    SendCommandToDriver("BACKLIGHT_CURVE", "LEVEL", value.ToString());
                backlightPeak = value;
            }
        }

        public int AmbientLevel { get; private set; }

        public String AmbientSensing { get; private set; }

        #region Properties

        public override System.Windows.Forms.Control PropertiesControl
        {
            // Each read builds a new control around this driver.
            get { return new PropertiesControl(this); }
        }

        public override System.Windows.Forms.Control CommandsControl
        {
            // Each read builds a new CommandsControl, whose constructor calls GetProperties, so
            // every access queries the device.
            get { return new CommandsControl(this); }
        }

        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                string display = "Press the top button of the fan controller four times";
                // Loads the identify image from an embedded resource by its manifest name;
                // renaming the resource or the namespace breaks this lookup.
                return new IdentifyControl(Image.FromStream((this.GetType().Assembly.GetManifestResourceStream("fan_speed_controller.Images.Fan_Speed_ID.gif"))), display);
            }
        }

        #endregion

    }
}
