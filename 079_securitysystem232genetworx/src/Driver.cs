/*
 * Implements a security-panel driver that registers two connections with the host and turns XML
 * messages from it into typed events. OnDataFromDriver parses each message and looks for several
 * tags on its own, so one message can raise more than one event. It raises them through the
 * NumZones and DebugText setters or directly through OnEvent. PropertiesControl subscribes to
 * OnEvent, calls GetProperties, and writes the debug and decoded-text fields straight back into
 * this object. Commands to the driver go through DataToDriver, either from GetProperties here or
 * from the control.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace securitysystem_232_genetworx
{
    /// <summary>
    /// Codes passed to OnEvent, numbered 1 to 6 in declaration order; the setters below raise
    /// NumZones and DebugText, and OnDataFromDriver raises the rest.
    /// </summary>
    public enum Event
    {
        NumZones = 1,
        DebugText,
        RecvError,
        SerialDebug,
        Display,
        AutoSetup
    }

    enum ControlConnection
    {
        RS_232 = 1,
    }

        enum ProxyConnection
    {
        SECURITYSYSTEM = 5001
    }

    enum Capability
    {
        has_button_list = 0,
        has_display_type = 1
    }

    /// <summary>
    /// Handler shape for OnEvent: the event code plus the raw inner XML text taken from the driver
    /// message.
    /// </summary>
    public delegate void EventHandlerEvent(Event e, string val);

    public class Driver : ProtocolBase
    {
        public event EventHandlerEvent OnEvent;
        /// <summary>
        /// Public so PropertiesControl can clear it directly when serial debug is switched off;
        /// that write skips the setter, so no DebugText event fires.
        /// </summary>
        public string m_propDebugText = "";

        private int m_propNumZones;

        private bool m_propDebugOn;
        private int m_propSelectedPartition = 0;
        /// <summary>
        /// Holds the control's last decoded label text, so a newly loaded PropertiesControl can
        /// show it again.
        /// </summary>
        public string m_decodedtext;


        public int SelectedPartition
        {
            set
            {
                m_propSelectedPartition = value;
            }

            get
            {
                return m_propSelectedPartition;
            }
        }

    public bool DebugOn
        {
            set
            {
                m_propDebugOn = value;
            }

            get
            {
                return m_propDebugOn;
            }
        }

        public int NumZones
        {
            // The event fires on every assignment, even when the value has not changed.
            set
            {
                m_propNumZones = value;
                if (OnEvent != null)
                    OnEvent(Event.NumZones, m_propNumZones.ToString());
            }

            get
            {
                return m_propNumZones;
            }
        }

        public string DebugText
        {
            set
            {
                m_propDebugText = value;
                if (OnEvent != null)
                    OnEvent(Event.DebugText, m_propDebugText);
            }

            get
            {
                return m_propDebugText;
            }
        }


        private string StripStuff(string val)
        {
            string xval = val.Trim();
            if (xval.Length > 2)
            {
                xval = xval.Substring(2, xval.Length - 2);
            }
            if (xval.Length > 2)
            {
                xval = xval.Substring(0, xval.Length - 2);
            }
            return xval;
        }

        /// <summary>
        /// The connection ids 5001 and 1 are the values of ProxyConnection.SECURITYSYSTEM and
        /// ControlConnection.RS_232.
        /// </summary>
        public Driver()
            : base("100057", "securitysystem_232_genetworx", "security")
        {
            Connections.Add(new DriverConnection(5001, "Security System", 2, false, "SECURITY"));
            Connections.Add(new DriverConnection(1, "Serial 232", 1, true, "RS_232"));

        }


        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("Serial Controlled Security Panel");
            wizard.AddPage(new InfoWizardPage(this, "Information"));

            return wizard;

        }

        /// <summary>
        /// Each tag is looked up anywhere in the document with a // path, and only its first match
        /// is used; the dispatch order is numzones, datain, recverror, text, serialdebug,
        /// autosetup.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            XmlNode node;

            node = doc.SelectSingleNode("//numzones");
            // int.Parse throws on text that is not an integer, and then none of the later tags in
            // the same message are handled.
            if (node != null)
                NumZones = int.Parse(node.InnerXml);


            node = doc.SelectSingleNode("//datain");
            if (node != null)
            {
                DebugText = node.InnerXml;
            }

            node = doc.SelectSingleNode("//recverror");
            if (node != null)
            {
                if (OnEvent != null)
                    OnEvent(Event.RecvError, node.InnerXml);
            }



            node = doc.SelectSingleNode("//text");
            if (node != null)
                if (OnEvent != null)
                    OnEvent(Event.Display, node.InnerXml);

            node = doc.SelectSingleNode("//serialdebug");
            if (node != null)
                if (OnEvent != null)
                {
                    // DebugOn is updated only inside the subscriber check, so it changes only
                    // while some handler is attached; "1" sets it true and any other text sets it
                    // false.
                    m_propDebugOn = (node.InnerXml == "1");
                    OnEvent(Event.SerialDebug, node.InnerXml);
                }

            node = doc.SelectSingleNode("//autosetup");
            if (node != null)
                if (OnEvent != null)
                    OnEvent(Event.AutoSetup, node.InnerXml);
        }

        public override Control PropertiesControl
        {
            get
            {
                // Each read builds a new control bound to this driver.
                return new PropertiesControl(this);
            }
        }

        /// <summary>
        /// PropertiesControl calls this on load, after it has subscribed to OnEvent.
        /// </summary>
        public void GetProperties()
        {
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            DataToDriver(cmd.Data);

        }
    }
}
