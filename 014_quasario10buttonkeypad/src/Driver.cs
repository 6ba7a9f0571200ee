/*
 * Keypad driver proxy that translates between XML and device properties or commands. XML coming
 * from the driver is searched for known property elements, and each one found is raised through
 * OnPropertyChanged. Properties XML handed to SetProperties becomes one DriverCommand per
 * recognised element, sent with DataToDriverEx. Setting RoomId sends a DEFAULT_ROOM command.
 * Reading the current properties is delegated to whoever subscribes to OnGetProperties. The
 * designer gets its commands, events, properties and identify panels from the overridden control
 * properties, and each of those returns a new control bound to this driver.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace quasario_10button_keypad
{
    public class Driver : ProxyProtocolBase, IDriverProperties
    {
        private int m_roomid;
        /// <summary>
        /// Defaults to "Default" and is only stored locally. Setting it sends nothing, unlike
        /// RoomId.
        /// </summary>
        private string m_room = "Default";
        public event EventHandlerProperty OnPropertyChanged;
        /// <summary>
        /// Internal, so only types in this assembly can subscribe. With several subscribers,
        /// GetProperties returns the string from the last handler invoked.
        /// </summary>
        internal event GetPropertiesEventHandler OnGetProperties;

        public Driver() : base("100061", "keypad")
        {
        }

        public override void OnDataFromDriver(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on malformed XML, and this method does not catch it.
            doc.LoadXml(xml);
            // Without a subscriber, the document is parsed but nothing is read from it.
            if (this.OnPropertyChanged != null)
            {
                // The "//" path searches the whole document, so an element is found at any depth,
                // and only the first match for each name is reported. Numeric values go through
                // int.Parse: <sleep_level>30</sleep_level> raises sleep_level with 30, while
                // non-integer text throws.
                XmlNode node = doc.SelectSingleNode("//encoderdirection");
                if (node != null)
                    OnPropertyChanged(Property.encoder_direction, int.Parse(node.InnerXml));
                node = doc.SelectSingleNode("//ticksonoff");
                if (node != null)
                    OnPropertyChanged(Property.ticks_onoff, int.Parse(node.InnerXml));
                // The incoming element names (encoderdirection, ticksonoff, backligthlevel) differ
                // from those SetProperties reads (encoder_dir, ticks_onoff, backlight_level), so
                // the two XML shapes are not interchangeable.
                node = doc.SelectSingleNode("//backligthlevel");
                if (node != null)
                    OnPropertyChanged(Property.backlight_level, int.Parse(node.InnerXml));
                node = doc.SelectSingleNode("//sleep_level");
                if (node != null)
                    OnPropertyChanged(Property.sleep_level, int.Parse(node.InnerXml));
                node = doc.SelectSingleNode("//sleep_timeout");
                if (node != null)
                    OnPropertyChanged(Property.sleep_timeout, int.Parse(node.InnerXml));
                // Firmware version and MAC address are passed on as raw strings without parsing.
                node = doc.SelectSingleNode("//firmware_version");
                if (node != null)
                    if (this.OnPropertyChanged != null)
                        OnPropertyChanged(Property.firmware_version, node.InnerXml);
                node = doc.SelectSingleNode("//mac_address");
                if (node != null)
                    if (this.OnPropertyChanged != null)
                        OnPropertyChanged(Property.mac_address, node.InnerXml);
            }
        }

        #region IDriverProperties Members
        string IDriverProperties.GetProperties()
        {
            if (this.OnGetProperties != null)
                return this.OnGetProperties();
            else
                return null;
        }

        string[] IDriverProperties.GetDeviceTypes()
        {
            return null;
        }

        public void SetProperties(string properties)
        {
            // A null or empty string sends nothing.
            if (properties != null && properties.Length != 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(properties);
                // Each element found produces its own command, sent in this order: encoder
                // direction, ticks, backlight, sleep timeout, sleep level. Every value is passed
                // as a STRING parameter holding the element's inner text unchanged.
                XmlNode node = doc.SelectSingleNode("//encoder_dir");
                if (node != null)
                {
                    DriverCommand cmd = new DriverCommand("SET_ENCODER_DIRECTION");
                    cmd.AddStaticParameter("DIRECTION", "STRING", node.InnerText);
                    DataToDriverEx(cmd.Data);
                }
                node = doc.SelectSingleNode("//ticks_onoff");
                if (node != null)
                {
                    DriverCommand cmd = new DriverCommand("SET_TICKS_ONOFF");
                    cmd.AddStaticParameter("ONOFF", "STRING", node.InnerText);
                    DataToDriverEx(cmd.Data);
                }
                node = doc.SelectSingleNode("//backlight_level");
                if (node != null)
                {
                    DriverCommand cmd = new DriverCommand("SET_BACKLIGHT_LEVEL");
                    cmd.AddStaticParameter("LEVEL", "STRING", node.InnerText);
                    DataToDriverEx(cmd.Data);
                }
                node = doc.SelectSingleNode("//sleep_timeout");
                if (node != null)
                {
                    DriverCommand cmd = new DriverCommand("SET_SLEEP_TIMEOUT");
                    cmd.AddStaticParameter("TIMEOUT", "STRING", node.InnerText);
                    DataToDriverEx(cmd.Data);
                }
                node = doc.SelectSingleNode("//sleep_level");
                if (node != null)
                {
                    DriverCommand cmd = new DriverCommand("SET_SLEEP_BACKLIGHT_LEVEL");
                    cmd.AddStaticParameter("LEVEL", "STRING", node.InnerText);
                    DataToDriverEx(cmd.Data);
                }
            }
        }
        #endregion


        public int RoomId
        {
            set
            {
                // The id is stored before the command is built, so the parameter carries the new
                // value. Every assignment sends DEFAULT_ROOM, even when the id is unchanged.
                m_roomid = value;
                DriverCommand command = new DriverCommand(DriverCommandTypes.ACTION, "DEFAULT_ROOM", "", true);
                command.AddStaticParameter("DEFAULT_ROOM", "INTEGER", this.m_roomid.ToString());
                DataToDriver(command.Data);
            }
            get { return m_roomid; }
        }

        public string Room
        {
            set { m_room = value; }
            get { return m_room; }
        }

        #region ProxyProtocolBase Members
        public override Control CommandsControl
        {
            // Each read creates a new control instance, bound to this driver.
            get { return new CommandsControl(this); }
        }
        public override Control EventsControl
        {
            get { return new EventsControl(this); }
        }
        public override Control PropertiesControl
        {
            get { return new PropertiesControl(this); }
        }
        public override Control IdentifyControl
        {
            get
            {
                // Loads the identify image from an embedded resource, whose namespace-qualified
                // name must match exactly.
                Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("quasario_10button_keypad.res.identify.gif"));
                string text = "Press the select dial on the keypad, or type the network address below.";
                return new IdentifyControl(image, text);
            }
        }

        #endregion
    }
}
