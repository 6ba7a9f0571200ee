/*
 * Wraps one rocker button read from an XML node, keeping its on color, off color and LED behavior
 * and pushing changes to the driver as SET_ROCKER_BUTTON commands keyed by the button index. The
 * constructor fills the fields from child elements. Each property setter sends a command carrying
 * only the field it changes, while SendSettingsToDirector sends all three at once.
 */
using System.Drawing;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace valnelia
{
    public class ButtonInfo
    {
        private Driver driver;

        private Color onColor;
        private Color offColor;
        private LEDBehaviors ledBehavior;

        public readonly string name;
        public readonly int index;

        /// <summary>
        /// Each child element is optional. A missing BUTTON_ID leaves index at 0, missing colors
        /// stay at the default Color value, and a missing NAME gives an empty name. A non-numeric
        /// BUTTON_ID or LED_BEHAVIOR makes int.Parse throw.
        /// </summary>
        public ButtonInfo(Driver driver, XmlNode btn)
        {
            this.driver = driver;
            XmlNode idNode = btn.SelectSingleNode("BUTTON_ID");
            if (idNode != null)
                index = int.Parse(idNode.InnerXml);

            XmlNode ledNode = btn.SelectSingleNode("LED_BEHAVIOR");
            if (ledNode != null)
                ledBehavior = (LEDBehaviors)int.Parse(ledNode.InnerXml);

            XmlNode colorNode = btn.SelectSingleNode("ON_COLOR");
            if (colorNode != null)
                onColor = Utility.stringToColor(colorNode.InnerXml);

            colorNode = btn.SelectSingleNode("OFF_COLOR");
            if (colorNode != null)
                offColor = Utility.stringToColor(colorNode.InnerXml);

            XmlNode nameNode = btn.SelectSingleNode("NAME");
            name = nameNode != null ? nameNode.InnerXml : "";
        }

        public Color OnColor
        {
            get
            {
                return onColor;
            }
            set
            {
                // A command goes out only when the value differs, so assigning the current color
                // again sends nothing. The field is stored either way.
                if (onColor != value)
                {
                    DriverCommand rbc = new DriverCommand("SET_ROCKER_BUTTON");
                    rbc.AddStaticParameter("BUTTON_ID", index);
                    rbc.AddStaticParameter("ON_COLOR", Utility.colorToString(value));
                    driver.SendRockerCommand(rbc);
                }

                onColor = value;
            }
        }

        public Color OffColor
        {
            get
            {
                return offColor;
            }
            set
            {
                if (offColor != value)
                {
                    DriverCommand rbc = new DriverCommand("SET_ROCKER_BUTTON");
                    rbc.AddStaticParameter("BUTTON_ID", index);
                    rbc.AddStaticParameter("OFF_COLOR", Utility.colorToString(value));
                    driver.SendRockerCommand(rbc);
                }

                offColor = value;
            }
        }

        public LEDBehaviors LEDBehavior
        {
            get
            {
                return ledBehavior;
            }
            set
            {
                // The behavior is sent as its integer enum value, the same form the constructor
                // parses from LED_BEHAVIOR.
                if (ledBehavior != value)
                {
                    DriverCommand rbc = new DriverCommand("SET_ROCKER_BUTTON");
                    rbc.AddStaticParameter("BUTTON_ID", index);
                    rbc.AddStaticParameter("LED_BEHAVIOR", (int)value);
                    driver.SendRockerCommand(rbc);
                }

                ledBehavior = value;
            }
        }

        public void SendSettingsToDirector()
        {
            // Sends every stored value in one command without comparing, so it also resends values
            // that have not changed since construction.
            DriverCommand rbc = new DriverCommand("SET_ROCKER_BUTTON");
            rbc.AddStaticParameter("BUTTON_ID", index);
            rbc.AddStaticParameter("ON_COLOR", Utility.colorToString(onColor));
            rbc.AddStaticParameter("OFF_COLOR", Utility.colorToString(offColor));
            rbc.AddStaticParameter("LED_BEHAVIOR", (int)ledBehavior);
            driver.SendRockerCommand(rbc);
        }

        public override string ToString()
        {
            return name;
        }
    }
}
