/*
 * Caches the modulator's channel as a string. The cache is filled by a GET_CHANNEL request whose
 * XML reply is reduced to its text, and a SET_CHANNEL command goes back only when a different
 * value is assigned. It also builds a properties control bound to this instance.
 */
namespace quasario_modulator
{
    using System.Xml;
    
    public class Driver : Quasario.Common.Driver.ProxyBase
    {
        /// <summary>
        /// Stays empty until QueryCurrentSettings runs or the setter assigns a value.
        /// </summary>
        private string m_CurrentChannel = "";

        public Driver() : base("100048", "quasario_modulator", "quasario_modulator")
        {
        }

        public void QueryCurrentSettings()
        {
            string responseString = SendRequestToDriver("GET_CHANNEL");
            XmlDocument doc = new XmlDocument();
            doc.InnerXml = responseString;
            // InnerText joins all text in the reply, so <CHANNEL>5</CHANNEL> yields "5"; a reply
            // that is not well-formed XML throws at the InnerXml assignment.
            m_CurrentChannel = doc.InnerText;
        }
        public string CurrentChannel
        {
            get
            {
                return (m_CurrentChannel);
            }

            set
            {
                // An equal value sends nothing; otherwise the cache is updated before the command
                // is sent.
                if (value != m_CurrentChannel)
                {
                    m_CurrentChannel = value;
                    SendCommandToDriver("SET_CHANNEL", "CHANNEL_NUMBER", m_CurrentChannel);
                }
            }
        }
		
        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                // Each read of this property creates a new control.
                return (new quasario_modulator.PropertiesControl(this));
            }
        }
    }
}
