/*
 * Links a 16-channel IP amplifier to the ProtocolBase framework by supplying its setup wizard,
 * identify screen and properties panel. The driver holds the input-lock state and two firmware
 * version strings. OnDataFromDriver parses each XML message from the driver side, stores any
 * values it finds and raises OnPropertyChanged once. While it parses, UpdatingFromDriver reads
 * true, so the properties panel can tell device-sourced changes from user edits.
 * QueryAllOutputStatus sends a query command through DataToDriver.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace amp16_ip_quasario
{
    enum ProxyConnection
    {
        AVSWITCH = 5001,
    }

    /// <summary>
    /// Property names carried by OnPropertyChanged; OnDataFromDriver passes input_locked_state for
    /// every notification it raises.
    /// </summary>
    public enum Property
    {
        input_locked_state
    }


    public class Driver : ProtocolBase
    {
        /// <summary>
        /// Raised by OnDataFromDriver after it stores new values; PropertiesControl subscribes on
        /// load and marshals the call to its own UI thread when needed.
        /// </summary>
        public event EventHandlerProperty OnPropertyChanged;

        // Driver Information
        #region Data Members

        // inputs locked state
        private bool m_InputsLocked;

        /// <summary>
        /// Shown as "--" until the device reports a version; PropertiesControl blanks it on load.
        /// </summary>
        private string m_DeviceFirmwareVersion = "--";

        private string m_ZigbeeFirmwareVersion = "--";

        // flag to indicate that we are updating from the driver
        private bool m_UpdatingFromDriver;
 
        #endregion

        // Driver Constructor
        public Driver()
            : base("Amp16Driver", "amp16_ip_quasario", "avswitch")
        {
            m_InputsLocked = false;
        }

        protected override Form OnGetWizardForm()
        {
            // The wizard has a single information page.
            VirtualDriverWizard form = new VirtualDriverWizard("IP Controlled 16 Channel Amplifier");

            form.AddPage( new InfoWizardPage(this, "Information"));
            return form;
        }

        public override Control IdentifyControl
        {
            get
            {
                // Loads an embedded animated GIF from the assembly's resources; every read of this
                // property builds a new image and control.
                Image image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("amp16_ip_quasario.res.amp_identifyAni.gif"));

                string message = "Press the select dial on the Amplifier, or type the network address below.";

                return new IdentifyControl(image, message);
            }
        }


        // PropertiesControl for driver
        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                return new PropertiesControl(this);
            }
        }

        public override void OnDataFromDriver(string xml)
        {
            // Stays true for the whole parse so the check box handler in PropertiesControl,
            // reached when the panel updates, does not send the device's own state back to it.
            m_UpdatingFromDriver = true;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            bool somethingChanged = false;
            // The leading "//" matches the element at any depth in the message.
            XmlNode result = doc.SelectSingleNode("//inputs_locked_state");
            if (result != null)
            {
                // Boolean.Parse accepts "True" or "False" in any letter case; other text throws.
                InputsAreLocked = Boolean.Parse(result.InnerXml);
                somethingChanged = true;
            }

            result = doc.SelectSingleNode("aux_firmware_version");
            if (result != null)
            {
                ZigbeeFirmwareVersion = result.InnerText;
                somethingChanged = true;
            }

            result = doc.SelectSingleNode("firmware_version");
            if (result != null)
            {
                DeviceFirmwareVersion = result.InnerText;
                somethingChanged = true;
            }

            // One notification follows all updates and always names input_locked_state, whatever
            // actually changed; the listener re-reads all three values from the driver.
            if (somethingChanged && OnPropertyChanged != null)
            {
                OnPropertyChanged( Property.input_locked_state, InputsAreLocked );
            }

            // Cleared after the event, so handlers that run synchronously still see the flag set.
            m_UpdatingFromDriver = false;
        }

        // flag to indicate that we are updating from the driver
        public bool UpdatingFromDriver
        {
            get
            {
                return m_UpdatingFromDriver;
            }
        }

        // inputs locked state accessor
        public bool InputsAreLocked
        {
            get
            {
                return m_InputsLocked;
            }
            set
            {
                m_InputsLocked = value;
            }
        }

        public string DeviceFirmwareVersion
        {
            get
            {
                return m_DeviceFirmwareVersion;
            }
            set
            {
                m_DeviceFirmwareVersion = value;
            }
        }

        public string ZigbeeFirmwareVersion
        {
            get
            {
                return m_ZigbeeFirmwareVersion;
            }
            set
            {
                m_ZigbeeFirmwareVersion = value;
            }
        }

        public void QueryAllOutputStatus()
        {
            // Query with no parameters, passed to DataToDriver.
            DriverCommand command = new DriverCommand("QUERY_ALL_OUTPUT_STATUS");
            DataToDriver(command.Data);
        }

    }

}
