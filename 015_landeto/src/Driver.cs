/*
 * Describes one hardware unit to the host framework and keeps the state the unit reports back. The
 * constructor fills the inherited Connections list with every audio, sensor, IR, relay, serial,
 * composite and network endpoint. The wizard, properties and identify members each build a fresh
 * UI object for the host on every call. OnDataFromDriver is the only inbound path: it parses XML
 * messages and updates the firmware strings or debounce slots that the properties read. Firmware
 * updates go through the property setters, so they raise change events, while debounce messages
 * write the array directly and raise OnDebounceChanged themselves.
 */
using System.Xml;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using WizardPages = Quasario.Common.Driver.WizardPages;

namespace landeto
{
    public class Driver : ProxyProtocolBase
    {
        public event EventDeviceFirmware OnDeviceFirmwareChanged;
        /// <summary>
        /// Reads "0.0" until OnDataFromDriver receives a firmware_version message.
        /// </summary>
        private string m_DeviceFirmwareVersion = "0.0";

        public event EventDeviceZigbeeFirmware OnDeviceZigbeeFirmwareChanged;
		private string m_ZigbeeFirmwareVersion = "0.0";

        public event EventDebounce OnDebounceChanged;
        /// <summary>
        /// Four slots, indexes 0 to 3, read by DebounceValue1 to DebounceValue4. A debounce message
        /// with an index of 4 or more throws IndexOutOfRangeException when it is stored.
        /// </summary>
        private int[] m_DebounceValues = new int[4];

        /// <summary>
        /// Each connection ID appears once across the whole list. The names "Stereo 1" to "Stereo
        /// 3" are registered twice, as 4007 to 4009 with the flag false and as 3000 to 3002 with
        /// the flag true, so the name alone does not identify a connection.
        /// </summary>
        public Driver() : base("ContactRelayExtender", "landeto")
        {
            // AV connections

            Connections.Add( new DriverConnection(4007, "Stereo 1", ConnectionType.Audio, false, "STEREO"));
            Connections.Add( new DriverConnection(4008, "Stereo 2", ConnectionType.Audio, false, "STEREO"));
            Connections.Add( new DriverConnection(4009, "Stereo 3", ConnectionType.Audio, false, "STEREO"));
            Connections.Add( new DriverConnection(   7, "Video Sensor 1", ConnectionType.Control, false, "VIDEO_SENSOR"));
            Connections.Add( new DriverConnection(   8, "Video Sensor 2", ConnectionType.Control, false, "VIDEO_SENSOR"));
            Connections.Add( new DriverConnection(   9, "Video Sensor 3", ConnectionType.Control, false, "VIDEO_SENSOR"));
            Connections.Add( new DriverConnection(  10, "Video Sensor 4", ConnectionType.Control, false, "VIDEO_SENSOR"));

            // digital connections

            Connections.Add(new DriverConnection( 1, "Contact Sensor 1", ConnectionType.Control, false, "CONTACT_SENSOR"));
            Connections.Add(new DriverConnection( 2, "Contact Sensor 2", ConnectionType.Control, false, "CONTACT_SENSOR"));
            Connections.Add(new DriverConnection( 3, "Contact Sensor 3", ConnectionType.Control, false, "CONTACT_SENSOR"));
            Connections.Add(new DriverConnection( 4, "Contact Sensor 4", ConnectionType.Control, false, "CONTACT_SENSOR"));
            Connections.Add(new DriverConnection( 5, "Contact Sensor 5", ConnectionType.Control, false, "CONTACT_SENSOR"));
            Connections.Add(new DriverConnection( 6, "Contact Sensor 6", ConnectionType.Control, false, "CONTACT_SENSOR"));

            Connections.Add(new DriverConnection(11, "IR Learner 1", ConnectionType.Control, false, "IR_IN"));
            Connections.Add(new DriverConnection(12, "IR Learner 2", ConnectionType.Control, false, "IR_IN"));
            Connections.Add(new DriverConnection(13, "IR Learner 3", ConnectionType.Control, false, "IR_IN"));
            Connections.Add(new DriverConnection(14, "IR Learner 4", ConnectionType.Control, false, "IR_IN"));
            Connections.Add(new DriverConnection(15, "IR Learner 5", ConnectionType.Control, false, "IR_IN"));

            Connections.Add(new DriverConnection(16, "IR Emitter 1", ConnectionType.Control, false, "IR_OUT"));
            Connections.Add(new DriverConnection(17, "IR Emitter 2", ConnectionType.Control, false, "IR_OUT"));
            Connections.Add(new DriverConnection(18, "IR Emitter 3", ConnectionType.Control, false, "IR_OUT"));
            Connections.Add(new DriverConnection(19, "IR Emitter 4", ConnectionType.Control, false, "IR_OUT"));
            Connections.Add(new DriverConnection(20, "IR Emitter 5", ConnectionType.Control, false, "IR_OUT"));
            Connections.Add(new DriverConnection(21, "IR Emitter 6", ConnectionType.Control, false, "IR_OUT"));
            Connections.Add(new DriverConnection(22, "IR Emitter 7", ConnectionType.Control, false, "IR_OUT"));
            Connections.Add(new DriverConnection(23, "IR Emitter 8", ConnectionType.Control, false, "IR_OUT"));

            Connections.Add(new DriverConnection(24, "Relay Port 1", ConnectionType.Control, false, "RELAY"));
            Connections.Add(new DriverConnection(25, "Relay Port 2", ConnectionType.Control, false, "RELAY"));
            Connections.Add(new DriverConnection(26, "Relay Port 3", ConnectionType.Control, false, "RELAY"));
            Connections.Add(new DriverConnection(27, "Relay Port 4", ConnectionType.Control, false, "RELAY"));
            Connections.Add(new DriverConnection(28, "Relay Port 5", ConnectionType.Control, false, "RELAY"));
            Connections.Add(new DriverConnection(29, "Relay Port 6", ConnectionType.Control, false, "RELAY"));
  
            Connections.Add(new DriverConnection(30, "Serial Port 1", ConnectionType.Control, false, "RS_232"));
            Connections.Add(new DriverConnection(31, "Serial Port 2", ConnectionType.Control, false, "RS_232"));

            // Serial Port 3 is the only connection given a list of two type strings, RS_232 and
            // RS_485, instead of a single type string.
            ArrayList Drivers = new ArrayList();
            Drivers.Add("RS_232");
            Drivers.Add("RS_485");

            Connections.Add(new DriverConnection(32, "Serial Port 3", ConnectionType.Control, false, Drivers));
            Connections.Add(new DriverConnection(33, "Serial Port 4", ConnectionType.Control, false, "RS_232"));

            // audio Connections

            Connections.Add( new DriverConnection( 3003, "Wireless Audio 1", ConnectionType.Audio, true, "4CAST_CLIENT"));
            Connections.Add( new DriverConnection( 3004, "Wireless Audio 2", ConnectionType.Audio, true, "4CAST_CLIENT"));
            Connections.Add( new DriverConnection( 3005, "Wireless Audio 3", ConnectionType.Audio, true, "4CAST_CLIENT"));

            // composite

            Connections.Add(new DriverConnection(7000, "Video Only Input Selection", ConnectionType.RoomControl, false, "VIDEO_SELECTION"));
            Connections.Add(new DriverConnection(7001, "Audio/Video Input Selection", ConnectionType.RoomControl, false, "VIDEO_AUDIO_SELECTION"));
            Connections.Add(new DriverConnection(7002, "Audio/Video Volume", ConnectionType.RoomControl, false, "VIDEO_AUDIO_VOLUME"));
            Connections.Add(new DriverConnection(7003, "Audio Only Input Selection", ConnectionType.RoomControl, false, "AUDIO_SELECTION"));
            Connections.Add(new DriverConnection(7004, "Audio Only Volume", ConnectionType.RoomControl, false, "AUDIO_VOLUME"));
            Connections.Add(new DriverConnection(7005, "Onscreen Navigator", ConnectionType.RoomControl, false, "ONSCREEN_SELECTION"));

            Connections.Add( new DriverConnection(3000, "Stereo 1", ConnectionType.Audio, true, "STEREO"));
            Connections.Add( new DriverConnection(3001, "Stereo 2", ConnectionType.Audio, true, "STEREO"));
            Connections.Add( new DriverConnection(3002, "Stereo 3", ConnectionType.Audio, true, "STEREO"));
            
            // TCPIP
            
            DriverConnection tcpip = new DriverConnection( 6001, "TCP/IP", ConnectionType.Network, true, "TCPIP" );
            // Port 5100 is the only port built with the flag true and the extra "\r\n" and "256"
            // arguments; ports 5101 to 5104 pass only a number and false.
            tcpip.Ports.Add(new ConnectionPort("5100", true, "\r\n", "256"));
            tcpip.Ports.Add(new ConnectionPort("5101", false));
            tcpip.Ports.Add(new ConnectionPort("5102", false));
            tcpip.Ports.Add(new ConnectionPort("5103", false));
            tcpip.Ports.Add(new ConnectionPort("5104", false));
            Connections.Add(tcpip);

        }

        /// <summary>
        /// Pages appear in the order they are added: information, then the input page, then the
        /// output page. The bool argument chooses input (true) or output (false).
        /// </summary>
        protected override Form OnGetWizardForm()
        {
            WizardPages.VirtualDriverWizard tempPage = new WizardPages.VirtualDriverWizard("Media Controller");

            tempPage.AddPage(new WizardPages.InfoWizardPage(this, "Information"));
            tempPage.AddPage(new WizardPages.AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));   // left = true for input ports.
            tempPage.AddPage(new WizardPages.AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false)); // left = false for output ports.

            return tempPage;
        }

        /// <summary>
        /// Only the first matching message kind is handled; the two firmware branches return at
        /// once. A relative name in SelectSingleNode on the document matches only a root element
        /// with that name, so a firmware element nested deeper is ignored. LoadXml throws
        /// XmlException on malformed input.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            // The Zigbee version goes through the property setter, so
            // OnDeviceZigbeeFirmwareChanged fires.
            XmlNode text = doc.SelectSingleNode("aux_firmware_version");
            if (text != null)
            {
                ZigbeeFirmwareVersion = text.InnerText;
                return;
            }

            text = doc.SelectSingleNode("firmware_version");
            if (text != null)
            {
                DeviceFirmwareVersion = text.InnerText;
                return;
            }

            // Example: <debounce><index>2</index><value>50</value></debounce> stores 50 in slot 2,
            // which DebounceValue3 then returns, and raises OnDebounceChanged.
            text = doc.SelectSingleNode("debounce");
            if (text != null)
            {
                int index = -1;
                // "//index" searches the whole document from the root, not only below the debounce
                // element. If no index element is found, index stays -1.
                XmlNode n = text.SelectSingleNode("//index");
                if (n != null)
                {
                    // int.Parse throws FormatException on text that is not an integer.
                    index = int.Parse(n.InnerXml);
                }

                XmlNode n2 = text.SelectSingleNode("//value");
                // With no index or no value element nothing is stored, but the event below still
                // fires.
                if (n2 != null && index >= 0)
                {
                    int val = int.Parse(n2.InnerXml);
                    // This writes the array directly and bypasses the DebounceValue setters.
                    m_DebounceValues[index] = val;
                }

                // The event fires on every debounce message, even when the stored value is
                // unchanged or nothing was stored.
                if (OnDebounceChanged != null)
                {
                    OnDebounceChanged();
                }
            }
        }

        /// <summary>
        /// Each read creates a new PropertiesControl bound to this driver, so callers should keep
        /// the instance they get rather than read the property again.
        /// </summary>
        public override Control PropertiesControl
        {
            get
            {
                return( new PropertiesControl( this ) );
            }
        }

        /// <summary>
        /// The getter returns the last reported version string, or "0.0" before any report.
        /// </summary>
        public string DeviceFirmwareVersion
        {
            get
            {
                return m_DeviceFirmwareVersion;
            }

            // The setter raises the event on every assignment, even when the value is unchanged.
            set
            {
                m_DeviceFirmwareVersion = value;
                if (OnDeviceFirmwareChanged != null)
                {
                    OnDeviceFirmwareChanged();
                }
            }
        }

        public string ZigbeeFirmwareVersion
        {
            get
            {
                return m_ZigbeeFirmwareVersion;
            }

            // Like DeviceFirmwareVersion, this raises its event on every assignment without
            // comparing values.
            set
            {
                m_ZigbeeFirmwareVersion = value;
                if (OnDeviceZigbeeFirmwareChanged != null)
                {
                    OnDeviceZigbeeFirmwareChanged();
                }
            }
        }

        /// <summary>
        /// DebounceValue1 to DebounceValue4 map to array slots 0 to 3.
        /// </summary>
        public int DebounceValue1
        {
            get
            {
                return m_DebounceValues[0];
            }

            // Assigning here does not raise OnDebounceChanged; only OnDataFromDriver raises that
            // event.
            set
            {
                m_DebounceValues[0] = value;
            }
        }

        public int DebounceValue2
        {
            get
            {
                return m_DebounceValues[1];
            }

            set
            {
                m_DebounceValues[1] = value;
            }
        }

        public int DebounceValue3
        {
            get
            {
                return m_DebounceValues[2];
            }

            set
            {
                m_DebounceValues[2] = value;
            }
        }

        public int DebounceValue4
        {
            get
            {
                return m_DebounceValues[3];
            }

            set
            {
                m_DebounceValues[3] = value;
            }
        }

        /// <summary>
        /// Each read loads the embedded animation again and builds a new control.
        /// </summary>
        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                // The stream is not disposed because System.Drawing needs the source stream to
                // stay open for as long as the image is used.
                System.IO.Stream imageStream = this.GetType().Assembly.GetManifestResourceStream("landeto.res.speakerpoint_ani.gif");
                System.Drawing.Image image = System.Drawing.Image.FromStream(imageStream);

                string text = "Press the button on the front of the Contact Relay Extender, or type the network address below.";

                Quasario.Common.Driver.IdentifyControl ctrl = new Quasario.Common.Driver.IdentifyControl(image, text);
                return ctrl;
            }
        }
    }
}
