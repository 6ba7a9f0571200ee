// The light's settings that the designer can copy to other lights, as XML.
using System.Xml;

namespace light_v2
{
    /// <summary>
    /// GetXml writes the light's rates and levels as &lt;properties&gt;; SetPropertiesFromXml
    /// sends each element found to this light through LightBrightness and LightColor, so other
    /// lights take the settings of the one they are copied from. Only the settings the light
    /// has (its capabilities) are written.
    /// </summary>
    public class ApplyTo
    {
        private readonly Driver m_driver;

        public ApplyTo(Driver driver)
        {
            m_driver = driver;
        }

        public string GetXml()
        {
            LightBrightness brightness = m_driver.LightBrightness;
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("properties");
            doc.AppendChild(root);
            if (m_driver.HasClickRates())
            {
                Add(root, "click_rate_up", brightness.ClickRampRateUp);
                Add(root, "click_rate_down", brightness.ClickRampRateDown);
            }
            if (m_driver.HasHoldRates())
            {
                Add(root, "hold_rate_up", brightness.HoldRateUp);
                Add(root, "hold_rate_down", brightness.HoldRateDown);
            }
            if (m_driver.HasMinMaxLvl())
            {
                Add(root, "min_on_level", brightness.MinOnLevel);
                Add(root, "max_on_level", brightness.MaxOnLevel);
            }
            if (m_driver.HasColdStart())
            {
                Add(root, "cold_start_level", brightness.StartOnLevel);
                Add(root, "cold_start_time", brightness.StartOnRate);
            }
            Add(root, "brightness_rate_default", brightness.DefaultRate);
            if (m_driver.LightColor.Supported || m_driver.LightColor.SupportsTemperature)
                Add(root, "color_rate_default", m_driver.LightColor.DefaultRate);
            return doc.OuterXml;
        }

        public void SetPropertiesFromXml(string properties)
        {
            if (string.IsNullOrEmpty(properties))
                return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(properties);
            LightBrightness brightness = m_driver.LightBrightness;
            int value;
            if (Read(doc, "click_rate_up", out value)) brightness.ClickRampRateUp = value;
            if (Read(doc, "click_rate_down", out value)) brightness.ClickRampRateDown = value;
            if (Read(doc, "hold_rate_up", out value)) brightness.HoldRateUp = value;
            if (Read(doc, "hold_rate_down", out value)) brightness.HoldRateDown = value;
            if (Read(doc, "min_on_level", out value)) brightness.MinOnLevel = value;
            if (Read(doc, "max_on_level", out value)) brightness.MaxOnLevel = value;
            if (Read(doc, "cold_start_level", out value)) brightness.StartOnLevel = value;
            if (Read(doc, "cold_start_time", out value)) brightness.StartOnRate = value;
            if (Read(doc, "brightness_rate_default", out value)) brightness.SetDefaultRate(value);
            if (Read(doc, "color_rate_default", out value)) m_driver.LightColor.SetDefaultRate(value);
        }

        private static void Add(XmlElement root, string name, int value)
        {
            root.AppendChild(root.OwnerDocument.CreateElement(name)).InnerText = value.ToString();
        }

        private static bool Read(XmlDocument doc, string name, out int value)
        {
            value = 0;
            XmlNode node = doc.SelectSingleNode("//" + name);
            return node != null && int.TryParse(node.InnerText.Trim(), out value);
        }
    }
}
