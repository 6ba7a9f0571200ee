// The IP light driver. It asks the device for its properties and hands each value the device
// reports to the properties page, typed as the page reads it (colours as red, green, blue bytes,
// flags as bool, numbers as int).
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace light_ip_quasario
{
    public class Driver : DriverBase, IDriverProperties
    {
        public event EventHandlerProperty OnPropertyChanged;
        internal event GetPropertiesEventHandler OnGetProperties;

        public Driver() : base("light_ip_quasario", "light")
        {
        }

        public override Control PropertiesControl
        {
            get { return new PropertiesControl(this); }
        }

        /// <summary>
        /// Asks the device for its properties; they arrive through OnDataFromDriver.
        /// </summary>
        public void GetProperties()
        {
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            this.DataToDriver(cmd.Data);
        }

        public override void OnDataFromDriver(string xml)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException ex)
            {
                log.Error("Error parsing xml from driver ", ex);
                return;
            }
            foreach (Property prop in Enum.GetValues(typeof(Property)))
            {
                XmlNode node = doc.SelectSingleNode("//" + prop);
                if (node == null)
                    continue;
                object val = ReadValue(prop, node.InnerText.Trim());
                if (val != null && OnPropertyChanged != null)
                    OnPropertyChanged(prop, val);
            }
        }

        private static object ReadValue(Property prop, string text)
        {
            int number;
            bool boolValue;
            switch (prop)
            {
                case Property.top_led_on:
                case Property.top_led_off:
                case Property.bottom_led_on:
                case Property.bottom_led_off:
                    // Six hex digits, red, green, blue.
                    if (text.Length != 6 || !int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number))
                        return null;
                    return new byte[] { (byte)(number >> 16), (byte)(number >> 8), (byte)number };
                case Property.firmware_version:
                case Property.mac_address:
                    return text;
                case Property.hold_ramp_rate_up:
                case Property.hold_ramp_rate_down:
                case Property.max_level:
                case Property.min_level:
                case Property.start_level:
                case Property.start_rate:
                    return int.TryParse(text, out number) ? (object)number : null;
                default:
                    return bool.TryParse(text, out boolValue) ? (object)boolValue : null;
            }
        }

        string IDriverProperties.GetProperties()
        {
            if (this.OnGetProperties != null)
                return this.OnGetProperties();
            return null;
        }

        string[] IDriverProperties.GetDeviceTypes()
        {
            return null;
        }

        /// <summary>
        /// Sends the properties (as the page's OnGetProperties writes them) to the device.
        /// </summary>
        public void SetProperties(string properties)
        {
            if (string.IsNullOrEmpty(properties))
                return;
            DriverCommand cmd = new DriverCommand("SET_PROPERTIES");
            cmd.AddStaticParameter("PROPERTIES", "STRING", properties);
            this.DataToDriver(cmd.Data);
        }
    }
}
