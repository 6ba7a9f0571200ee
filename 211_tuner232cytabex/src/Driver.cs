/*
 * Drives a serially controlled tuner: the constructor registers its three connections, and
 * OnDataFromDriver turns each incoming XML message into events. Mode, receive error, data-in and
 * status elements each raise their own event, and m_Mode keeps the last reported tuning mode
 * between messages. The remaining members give the setup wizard, new property and command
 * controls, and a fixed configuration block on save.
 */
using System.Xml;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace tuner_232_cytabex
{
    public class Driver : ProtocolBase
    {
        #region Events

        public event EventTuningModeChange OnTuningModeChange;
        public event EventRecvError OnRecvError;
        public event EventFeedbackReceived OnFeedbackReceived;
        public event EventStatusChanged OnStatusChanged;

        #endregion

        #region Constructors

        public Driver() : base("CYTABEX_TUNER", "tuner_232_cytabex", "tuner")
        {
            Connections.Add(new DriverConnection(5001, "Tuner", 2, false, "TUNER"));
            Connections.Add(new DriverConnection(4000, "Stereo 1", 6, false, "STEREO"));
            Connections.Add(new DriverConnection(3003, "AM/FM Radio 1", 6, true, "RF_AM_FM"));
        }

        #endregion

        public override void OnDataFromDriver(string xml)
        {
            bool fireOnChange = false;
            XmlNode node;
            // Load the document into xmldocument object.
            XmlDocument xml_doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external resources such as DTDs; malformed
            // XML still throws to the caller.
            xml_doc.XmlResolver = null;
            xml_doc.LoadXml(xml);

            // Process the things that we are interested.
            node = xml_doc.SelectSingleNode("//mode");
            if (node != null)
            {
                // Only the exact text "1" means true; "0", "" or " 1" all set false.
                if (node.InnerXml == "1")
                {
                    m_Mode = true;
                }
                else
                {
                    m_Mode = false;
                }
                fireOnChange = true;
            }
            // The flag is set only when a mode element exists, so the event carries the already
            // updated m_Mode.
            if (fireOnChange == true)
            {
                if (OnTuningModeChange != null)
                {
                    OnTuningModeChange(m_Mode);
                }
            }
            node = xml_doc.SelectSingleNode("//recverror");
            if (node != null)
            {
                if (OnRecvError != null)
                {
                    OnRecvError(node.InnerXml);
                }
            }
            node = xml_doc.SelectSingleNode("//datain");
            if (node != null)
            {
                if (OnFeedbackReceived != null)
                {
                    OnFeedbackReceived(node.InnerXml);
                }
            }
            node = xml_doc.SelectSingleNode("//status");
            if (node != null)
            {
                if (OnStatusChanged != null)
                {
                    OnStatusChanged(node.InnerXml);
                }
            }
        }

        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard;

            wizard = new VirtualDriverWizard("Serially Controlled Tuner");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            return wizard;
        }

        public override System.Windows.Forms.Control PropertiesControl
        {
            // Each read builds a new control.
            get 
            { 
                return new PropertiesControl(this); 
            }
        }

        public override System.Windows.Forms.Control CommandsControl
        {
            get 
            { 
                return new CommandsControl(this); 
            }
        }

        /// <summary>
        /// Saved configuration is ignored on load, so the block written below is never read back.
        /// </summary>
        protected override void OnLoadConfigData(System.Xml.XmlNode node)
        {
            // no-op
        }

        protected override void OnSaveConfigData(XmlWriter writer)
        {
            // Always writes <rfs><rf>rf_am_fm</rf></rfs>, whatever the driver's state.
            writer.WriteStartElement("rfs");
            writer.WriteElementString("rf", "rf_am_fm");
            writer.WriteEndElement();
        }

        #region Private Members

        /// <summary>
        /// Stays false until a mode element arrives.
        /// </summary>
        private bool m_Mode;

        #endregion
    }
}
