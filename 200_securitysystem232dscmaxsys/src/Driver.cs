/*
 * Bridges a serial security-panel driver and its configuration control. XML from the driver
 * arrives in OnDataFromDriver, which caches the zone count, the last received line and the debug
 * state, and raises OnEvent for a listening PropertiesControl. Requests go out through
 * DataToDriver. Events raised while no control is subscribed are dropped, but the cached values
 * let the next control start from the current state.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using System.IO.Ports;



namespace securitysystem_232_dsc_maxsys
{
    public class Driver : ProtocolBase
    {
        public Driver() : base("id_securitysystem_232_dsc_maxsys", "securitysystem_232_dsc_maxsys", "security")
        {
            Connections.Add(new DriverConnection((int)ProxyConnection.SECURITYSYSTEM, "Security System", (int)DriverConnection.ConnTypeArgValues.PROXY, false, "SECURITY"));
            Connections.Add(new DriverConnection((int)ControlConnection.RS_232, "Serial 232", (int)DriverConnection.ConnTypeArgValues.CONTROL, true, "RS_232"));

        }
/*****************************************************************/
// Internal Vars

    private int m_propNumZones;

    private bool m_propDebugOn;
    private int m_propSelectedPartition;
    /// <summary>
    /// Last decoded line. PropertiesControl writes it after each DebugText event and reads it back
    /// when a new control loads; nothing in this class assigns it.
    /// </summary>
    public string m_decodedtext;

    /// <summary>
    /// Public so that PropertiesControl can clear it directly when serial debug is switched off,
    /// which skips the DebugText setter and its event.
    /// </summary>
    public string m_propDebugText = "";

/*****************************************************************/
// Outgoing Events
    public event EventHandlerEvent OnEvent;
    

/*****************************************************************/
// Properties

        public int SelectedPartition
        {
            get
            {
                return m_propSelectedPartition;
            }
            set
            {
                m_propSelectedPartition = value;
            }
        }
   

        public bool DebugOn
        {
            get
            {
                return m_propDebugOn;
            }
            set
            {
                m_propDebugOn = value;
            }
        }

        public int NumZones
         {
            get
            {
                return m_propNumZones;
            }
            set
            {
                m_propNumZones = value;
                if (OnEvent != null)
                    OnEvent(Event.NumZones, m_propNumZones.ToString());
            }
        }
        public string DebugText
        {
            get
            {
                return m_propDebugText;
            }
            set
            {
                m_propDebugText = StripStuff(value);
                if (OnEvent != null)
                    OnEvent(Event.DebugText, m_propDebugText);
            }
        }
        /// <summary>
        /// Trims the value, then drops its last two characters when more than two remain. For
        /// example, "  609012 " trims to "609012" and becomes "6090". A value of two or fewer
        /// characters after trimming comes back only trimmed.
        /// </summary>
        private string StripStuff(string val)
        {
            string ss = val.Trim();
            if (ss.Length > 2)
                ss = ss.Substring(0, ss.Length - 2);
            return ss;
        }


/*****************************************************************/
// Driver Wizard Stuff

        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard vdw = new VirtualDriverWizard("Serial Controlled Security Panel");
            vdw.AddPage(new InfoWizardPage(this, "Information"));
            return vdw;
        }


/*****************************************************************/
// update vars from driver

        public override void OnDataFromDriver(string xml)
        {
            // Each element is looked up anywhere in the document with a // path, so one message
            // can carry several of them and each is handled on its own, in this order. numzones
            // must parse as an int or int.Parse throws. datain goes through the DebugText setter.
            // recverror and text are passed straight to listeners.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode node = doc.SelectSingleNode("//numzones");
            if (node != null)
                NumZones = int.Parse(node.InnerXml);

            node = doc.SelectSingleNode("//datain");
            if (node != null)
                DebugText = node.InnerXml;

            node = doc.SelectSingleNode("//recverror");
            if (node != null && OnEvent != null)
                OnEvent(Event.RecvError, node.InnerXml);

            node = doc.SelectSingleNode("//text");
            if (node != null && OnEvent != null)
               OnEvent(Event.Display, node.InnerXml);

            node = doc.SelectSingleNode("//serialdebug");
            if (node != null && OnEvent != null)
            {
                // The debug flag is cached only inside this branch, so it changes only while a
                // listener is attached. Any value other than "1" counts as off.
                m_propDebugOn = (node.InnerXml == "1");
                OnEvent(Event.SerialDebug, node.InnerXml);
            }
        }

/*****************************************************************/
// driver properties control

        public override Control PropertiesControl
        {
            get
            {
                return new PropertiesControl(this);
            }
        }

        public void GetProperties()
        {
            // Asks the driver to report its properties. Replies come back later through
            // OnDataFromDriver, not as a return value.
            DriverCommand data = new DriverCommand("GET_PROPERTIES");
            DataToDriver(data.Data);
        }
    }
   



}
