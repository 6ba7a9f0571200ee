/*
 * Holds the keypad's last known state and moves it in two directions. Reads come through
 * GetProperties, which asks the driver for a property snapshot and feeds the reply XML to
 * OnDataFromDriver. That parser fills the read-only info strings and assigns the bool properties
 * while fromDirector is true. User writes go through the same bool setters, which send a command
 * only when fromDirector is false and the value actually differs. The two control properties build
 * fresh editors bound to this instance.
 */
using Quasario.Common.Driver;
using System;
using System.Xml;

namespace zaldaza
{
    public class Driver : ProtocolBase
    {
        /// <summary>
        /// True only while OnDataFromDriver is assigning parsed values, so the setters store them
        /// without echoing a command back to the driver.
        /// </summary>
        bool fromDirector = false;

        bool power12v = false;

        bool button1FRS = false;

        bool button2FRS = false;

        bool button3FRS = false;

        bool button4FRS = false;

        public Driver()
            : base("8f259a4f-3666-4bf2-b262-d2ce8c6c60d4", "zaldaza", "keypad_proxy")
        {
        }

        public string FwVersion { get; private set; }

        public string BusAddress { get; private set; }

        public string MacAddress { get; private set; }

        public bool Power12vOutput
        {
            get { return power12v; }
            set
            {
                // Setting the same value again sends nothing, e.g. false to false; the backing
                // field is updated either way.
                if (!fromDirector && (power12v != value))
                {
                    SendCommandToDriver("Power12vOutput", "power_12v", value.ToString());
                }
                power12v = value;
            }
        }

        public bool Button1FRS
        {
            get { return button1FRS; }
            set
            {
                if (!fromDirector && (button1FRS != value))
                {
                    // Buttons 1 to 4 share one command name and differ only in the BUTTON_ID value
                    // passed.
                    SendCommandToDriver("BUTTON_SEQUENCES_ENABLED", "BUTTON_ID", "1", "ENABLED", value.ToString());
                }
                button1FRS = value;
            }
        }

        public bool Button2FRS
        {
            get { return button2FRS; }
            set
            {
                if (!fromDirector && (button2FRS != value))
                {
                    SendCommandToDriver("BUTTON_SEQUENCES_ENABLED", "BUTTON_ID", "2", "ENABLED", value.ToString());
                }
                button2FRS = value;
            }
        }

        public bool Button3FRS
        {
            get { return button3FRS; }
            set
            {
                if (!fromDirector && (button3FRS != value))
                {
                    SendCommandToDriver("BUTTON_SEQUENCES_ENABLED", "BUTTON_ID", "3", "ENABLED", value.ToString());
                }
                button3FRS = value;
            }
        }

        public bool Button4FRS
        {
            get { return button4FRS; }
            set
            {
                if (!fromDirector && (button4FRS != value))
                {
                    SendCommandToDriver("BUTTON_SEQUENCES_ENABLED", "BUTTON_ID", "4", "ENABLED", value.ToString());
                }
                button4FRS = value;
            }
        }

        public void GetProperties()
        {
            DriverCommand getProps = new DriverCommand("GET_PROPERTIES");
            // A non-null reply is parsed by OnDataFromDriver within this same call, so the
            // properties are filled by the time GetProperties returns.
            XmlNode nd = DataToDriverEx(getProps);
            if (nd != null)
            {
                OnDataFromDriver(nd.OuterXml);
            }
        }

        public override void OnDataFromDriver(string xml)
        {
            // Serializes parse calls so one call cannot clear fromDirector while another is still
            // assigning.
            lock (this)
            {
                fromDirector = true;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    XmlNode node;

                    node = doc.SelectSingleNode("//FW_VERSION");
                    if (node != null)
                    {
                        // InnerXml keeps any markup inside the node, unlike the InnerText used for
                        // the other fields.
                        FwVersion = node.InnerXml;
                    }
                    node = doc.SelectSingleNode("//BUS_ID");
                    if (node != null)
                    {
                        // -1 yields an empty address; otherwise the decimal id is shown as four
                        // hex digits, e.g. 26 becomes 0x001A.
                        if (node.InnerText == "-1")
                            BusAddress = "";
                        else
                            BusAddress = "0x" + (Convert.ToInt32(node.InnerText)).ToString("X4");
                    }
                    node = doc.SelectSingleNode("//MAC_ADDRESS_485_BUS");
                    if (node != null)
                    {
                        MacAddress = node.InnerText;
                    }

                    node = doc.SelectSingleNode("//POWER_12v_OUTPUT");
                    if (node != null)
                    {
                        // Convert.ToBoolean accepts True or False in any letter case; text such as
                        // 1 throws and jumps to the catch.
                        Power12vOutput = Convert.ToBoolean(node.InnerText);
                    }
                    node = doc.SelectSingleNode("//BUTTON1_BUTTON_SEQUENCES");
                    if (node != null)
                    {
                        // The node holds a number and any value above zero counts as enabled, e.g.
                        // 3 gives true and 0 gives false.
                        Button1FRS = (Convert.ToInt32(node.InnerText) > 0);
                    }
                    node = doc.SelectSingleNode("//BUTTON2_BUTTON_SEQUENCES");
                    if (node != null)
                    {
                        Button2FRS = (Convert.ToInt32(node.InnerText) > 0);
                    }
                    node = doc.SelectSingleNode("//BUTTON3_BUTTON_SEQUENCES");
                    if (node != null)
                    {
                        Button3FRS = (Convert.ToInt32(node.InnerText) > 0);
                    }
                    node = doc.SelectSingleNode("//BUTTON4_BUTTON_SEQUENCES");
                    if (node != null)
                    {
                        Button4FRS = (Convert.ToInt32(node.InnerText) > 0);
                    }
                }
                catch (Exception e)
                {
                    // A parse failure is logged and the nodes after the failing one are skipped,
                    // while values already assigned stay.
                    log.Error("Error parsing xml from driver ", e);
                }
                // Reset after the catch so later user edits send commands again.
                fromDirector = false;
            }
        }

        // The PropertiesControl property is a Windows Forms control that gives the user control over the driver properties.
        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                // Each read returns a new control instance bound to this driver.
                return new PropertiesControl(this);
            }
        }

        // The CommandsControl property is a Windows Forms control used for sending custom commands from an action, event handler or programming.
        public override System.Windows.Forms.Control CommandsControl
        {
            get
            {
                return new CommandsControl(this);
            }
        }

    }

}
