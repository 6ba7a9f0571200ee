/*
 * Connects one lighting device to the driver base class. It turns the device's XML replies into
 * typed events for faults, energy counters, network details and dimming mode, and sends commands
 * back for dimming mode, ignore-online and reset. OnDataFromDriver is the single parse path: the
 * base class calls it asynchronously, and GetProperties calls it right after a synchronous query.
 * While a reply is being parsed the fromDirector flag is set, so property setters update local
 * state and raise events without echoing a command back to the device. Each event starts with a
 * no-op handler, so the parser raises events without null checks.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Common.Driver.Lighting;
using Quasario.Common.Driver;

namespace puck_gen3
{
    public delegate void FaultDelegate(FaultConditions value);
    public delegate void EnergyDelegate(Quasario.Common.Driver.Lighting.EnergyData data, int value);
    public delegate void NetworkDelegate(NetworkData prop, string value);
    public delegate void DimmingModeDelegate(DimmingModes value);

    /// <summary>
    /// OnDataFromDriver raises FIRMWARE_VERSION for the firmware_version element and MAX_ADDRESS
    /// for mac_address.
    /// </summary>
    public enum NetworkData { FIRMWARE_VERSION, AUX_FIRMWARE_VERSION, MAX_ADDRESS };
    /// <summary>
    /// These integers are what OnDataFromDriver parses and what the DimmingMode setter sends, 0
    /// through 4. PropertiesControl treats the DETECT values as reported results and the FORCE
    /// values as user choices.
    /// </summary>
    public enum DimmingModes { AUTO_DETECT=0, DETECT_FORWARD, DETECT_REVERSE, FORCE_FORWARD_PHASE, FORCE_REVERSE_PHASE };

    /// <summary>
    /// Faults combine as bits, so one reported integer can carry several of them; for example 5 is
    /// ShortCircuit plus OverTemperature.
    /// </summary>
    [Flags]
    public enum FaultConditions
    {
        OK = 0,
        ShortCircuit = 1 << 0,
        OverWattage = 1 << 1,
        OverTemperature = 1 << 2,
        MosfetFailure = 1 << 3
    };

    public class Driver : ProtocolBase
    {
        /// <summary>
        /// The constructor adds a no-op handler to each of these events, so they are never empty
        /// when OnDataFromDriver invokes them directly.
        /// </summary>
        public event FaultDelegate faultChanged = null;
        public event EnergyDelegate energyDataChanged = null;
        public event NetworkDelegate networkDataChanged = null;
        public event DimmingModeDelegate dimmingModeChanged = null;

        /// <summary>
        /// This is true only while OnDataFromDriver holds the lock. The IgnoreOnline and
        /// DimmingMode setters read it to tell device-reported values from user changes.
        /// </summary>
        private bool fromDirector = false;
        private bool ignoreOnline = false;
        private DimmingModes dimMode;

        public Driver() : base("1350c1e3-0be7-4d91-b1b0-8632afe12088", "puck_gen3", "light_v2")
        {
            // Our defaults pretty much just ignore events
            faultChanged += new FaultDelegate(dummyFaultHandler);
            energyDataChanged += new EnergyDelegate(dummyEnergyHandler);
            networkDataChanged += new NetworkDelegate(dummyNetworkHandler);
            dimmingModeChanged += new DimmingModeDelegate(dummyDimmingHandler);

        }

        private void dummyFaultHandler(FaultConditions value)
        {

        }

        private void dummyEnergyHandler(Quasario.Common.Driver.Lighting.EnergyData data, int value)
        {

        }
        
        private void dummyNetworkHandler(NetworkData data, string value)
        {

        }

        private void dummyDimmingHandler(DimmingModes value)
        {
        }
        
        /// <summary>
        /// Sends GET_PROPERTIES and waits for the reply, returning an empty string if there is
        /// none. The reply is parsed at once so the events fire now. The nodes those events already
        /// cover are then stripped, and the remaining XML is returned.
        /// </summary>
        public string GetProperties()
        {
            // We're asking for these properties
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");

            // Pass the command on the Director
            System.Xml.XmlNode node = DataToDriverEx(cmd);
            if (node == null)
                return string.Empty;

            // Parse the reply right away so we don't wait a bit for it to come in
            OnDataFromDriver(node.OuterXml);

            // These values are handled separately, drop them from the reply
            string[] removeme = { "ENERGY_DATA", "FAULT_DETECTED", "firmware_version", "mac_address", "DIMMING_MODE" };

            // SelectSingleNode with a bare name matches direct children only, and only the first
            // one per name. Deeper or repeated copies stay in the returned XML.
            foreach (var item in removeme)
            {
                var removedata = node.SelectSingleNode(item);
                if (removedata != null)
                    node.RemoveChild(removedata);
            }

            return node.OuterXml;
        }

        // Called from base class, our async process
        public override void OnDataFromDriver(string xml)
        {
            // The lock stops two parses from overlapping, so fromDirector covers exactly one
            // reply. Each element is searched anywhere in the document, and only its first match
            // is used. Any parse failure is logged and skips the remaining elements: bad XML, a
            // non-integer, non-boolean text, or an exception from a handler. Events already raised
            // stay raised.
            lock (this)
            {
                fromDirector = true;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);

                    // Back end initiated changes first 
                    XmlNode node = doc.SelectSingleNode("//DIMMING_MODE");
                    if (node != null)
                    {
                        // This goes through the setter so dimmingModeChanged fires on a change,
                        // while fromDirector stops the value being sent back. The cast keeps any
                        // integer as is, so "7" is stored even though no mode has that value.
                        DimmingMode = (DimmingModes)int.Parse(node.InnerText);
                    }

                    node = doc.SelectSingleNode("//MINUTES_ON");
                    if (node != null)
                    {
                        // Handlers run synchronously on the calling thread and inside the lock.
                        energyDataChanged(Quasario.Common.Driver.Lighting.EnergyData.MINUTES_ON, int.Parse(node.InnerText));
                    }

                    node = doc.SelectSingleNode("//MINUTES_ON_TODAY");
                    if (node != null)
                    {
                        energyDataChanged(Quasario.Common.Driver.Lighting.EnergyData.MINUTES_ON_TODAY, int.Parse(node.InnerText));
                    }

                    node = doc.SelectSingleNode("//MINUTES_OFF");
                    if (node != null)
                    {
                        energyDataChanged(Quasario.Common.Driver.Lighting.EnergyData.MINUTES_OFF, int.Parse(node.InnerText));
                    }

                    node = doc.SelectSingleNode("//CURRENT_POWER");
                    if (node != null)
                    {
                        energyDataChanged(Quasario.Common.Driver.Lighting.EnergyData.CURRENT_POWER, int.Parse(node.InnerText));
                    }

                    node = doc.SelectSingleNode("//ENERGY_USED");
                    if (node != null)
                    {
                        energyDataChanged(Quasario.Common.Driver.Lighting.EnergyData.ENERGY_USED, int.Parse(node.InnerText));
                    }

                    node = doc.SelectSingleNode("//ENERGY_USED_TODAY");
                    if (node != null)
                    {
                        energyDataChanged(Quasario.Common.Driver.Lighting.EnergyData.ENERGY_USED_TODAY, int.Parse(node.InnerText));
                    }

                    node = doc.SelectSingleNode("//FAULT_DETECTED");
                    if (node != null)
                    {
                        // The whole integer becomes a flag set; for example "6" gives OverWattage
                        // plus OverTemperature, and "0" gives OK.
                        faultChanged((FaultConditions)int.Parse(node.InnerText));
                    }

                    node = doc.SelectSingleNode("//firmware_version");
                    if (node != null)
                    {
                        networkDataChanged(NetworkData.FIRMWARE_VERSION, node.InnerText);
                    }

                    node = doc.SelectSingleNode("//mac_address");
                    if (node != null)
                    {
                        networkDataChanged(NetworkData.MAX_ADDRESS, node.InnerText);
                    }

                    // IGNORE_ONLINE
                    node = doc.SelectSingleNode("//IGNORE_ONLINE");
                    if (node != null)
                    {
                        // bool.Parse accepts "true" or "false" in any case; any other text throws
                        // into the catch below.
                        IgnoreOnline = bool.Parse(node.InnerXml);
                    }
                }
                catch (Exception e)
                {
                    log.Error("Error parsing xml from driver ", e);
                }
                // This is cleared after the catch, so a failed parse does not leave the setters
                // muted.
                fromDirector = false;
            }
        }

        /// <summary>
        /// This is fire-and-forget. The fault display changes only when a later reply carries
        /// FAULT_DETECTED.
        /// </summary>
        public void SendResetToDriver()
        {
            DriverCommand cmd = new DriverCommand("RESET_DEVICE");
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// A user change sends IGNORE_ONLINE with "True" or "False" (bool.ToString capitalises),
        /// but only when the value actually differs. The field is stored in every case.
        /// </summary>
        public bool IgnoreOnline
        {
            set
            {
                if (ignoreOnline != value && fromDirector == false)
                {
                    SendCommandToDriver("IGNORE_ONLINE", "IGNORE", value.ToString());
                }

                ignoreOnline = value;
            }
            get
            {
                return ignoreOnline;
            }
        }

        public DimmingModes DimmingMode
        {
            set
            {
                // AUTO_DETECT is sent even when it is already the current mode; other modes are
                // sent only on a change. The event below fires only on a change, whether the value
                // came from the user or the device.
                if (fromDirector == false && (dimMode != value || value == DimmingModes.AUTO_DETECT))
                {
                    SendCommandToDriver("DIMMING_MODE", "MODE", ((int)value).ToString());
                }

                if (dimMode != value)
                {
                    dimMode = value;
                    dimmingModeChanged(value);
                }
            }
            get
            {
                return dimMode;
            }
        }

        /// <summary>
        /// This is true only if the "dimmer" capability exists and its text parses as true. Text
        /// other than true or false throws.
        /// </summary>
        public bool Dimmable
        {
            get
            {
                return HasCapability("dimmer") && bool.Parse(GetCapability("dimmer"));
            }
        }

        /// <summary>
        /// Each read builds a new control that stays subscribed to this driver's events until it is
        /// disposed.
        /// </summary>
        public override System.Windows.Forms.Control PropertiesControl
        {
            get { return new PropertiesControl(this); }
        }

        /// <summary>
        /// The prompt text and embedded GIF are chosen by Dimmable. Resource names must match the
        /// manifest exactly, or GetManifestResourceStream yields null and Image.FromStream throws.
        /// </summary>
        public override System.Windows.Forms.Control IdentifyControl
        {
            get {
                        Image animation = null;
                        string description = null;

                        if (Dimmable)
                        {
                            description = "Press the on-board LED on the Dimmer four times, or press Aux 1 four times, or type the network address below.";
                            animation = Image.FromStream(GetType().Assembly.GetManifestResourceStream("puck_gen3.res.Dimmer_ID-animated.gif"));
                        }
                        else
                        {
                            description = "Press the on-board LED on the Switch four times, or press Aux 1 four times, or type the network address below.";
                            animation = Image.FromStream(GetType().Assembly.GetManifestResourceStream("puck_gen3.res.Switch_ID-animated.gif"));
                        }

                        return new IdentifyControl(animation, description);
                }
                        
        }

    }
}
