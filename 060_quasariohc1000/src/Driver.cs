using System;
using Quasario.Common.Driver.Controller;
using Quasario.Designer.Interfaces;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace quasario_hc1000
{
    /// <summary>
    /// This class controls the driver object that represents the HC1000 controller as a whole.
    /// </summary>
    public partial class Driver : ControllerBase
    {
        // The MediaTypes being served by the driver.
        private MediaTypes m_MediaTypes;
        /// <summary>
        /// Constructs an Driver object.
        /// </summary>
        public Driver()
            : base("100064", "quasario_hc1000")
        {
            m_audioOutputCount = 0;
            m_supportsVideo = false;
            m_supportsIr = false;
            m_supportsIrCapture = false;
            m_supportsZServer2 = true;
            m_supportsZap = false;
            m_HasMediaStorage = true;
            m_DoesNTSC_Pal = false;
            m_SupportsAdvancedAudio = true;
            // Assumes a hard drive is present until the device's answer to QUERY_HARDDRIVE is
            // handled.
            m_MediaTypes = MediaTypes.AudioSample;
        }

        /// <summary>
        /// Used to indicate the properties for the driver.
        /// </summary>
        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizardForm = new VirtualDriverWizard("HC-1000");
            wizardForm.AddPage(new InfoWizardPage(this, "Information"));
            return wizardForm;
        }
        // 
        // Used to do initialize specifics for this specific driver object.
        // 
        public override void Initialize()
        {
            base.Initialize();

            QueryHardDrive();
        }

        private void QueryHardDrive()
        {
            DriverCommand query = new DriverCommand("QUERY_HARDDRIVE");
            base.DataToDriver(query.Data);
        }

        public override MediaTypes MediaTypes
        {
            get { return m_MediaTypes; }
        }


        /// <summary>
        /// Used to identify the controller.
        /// </summary>
        public override Control IdentifyControl
        {
            get
            {
                // The resource name must match the embedded file's full manifest name. A new image
                // and control are built on every read.
                Image image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("quasario_hc1000.res.C4-HC1000-ID.gif"));
                string message = "Press the IDENTIFY button on the front of the Home Controller HC1000, or type the network address below.";
                return new IdentifyControl(image, message);
            }
        }

        bool HasHardDrive
        {
            set
            {
                m_HasMediaStorage = value;
                // Keeps the served media types in step with the storage flag, so a controller
                // without a drive serves no media.
                m_MediaTypes = (value == true) ? MediaTypes.AudioSample : MediaTypes.None;
            }
        }

        
        /// <summary>
        /// Used to handle the data from the driver.
        /// </summary>
        public override void OnDataFromDriver(String xml)
        {
            base.OnDataFromDriver(xml);

            XmlDocument doc = new XmlDocument();
            // LoadXml throws XmlException on malformed text, after the base class has already
            // handled it.
            doc.LoadXml(xml);

            // The "//" path finds the first has_hard_drive element anywhere in the reply. Replies
            // without it leave the storage settings unchanged.
            XmlNode node_has_hard_drive = doc.SelectSingleNode("//has_hard_drive");
            if (node_has_hard_drive != null)
            {
                // Boolean.Parse accepts only "true" or "false", in any case and with surrounding
                // spaces; other text such as "1" throws FormatException.
                HasHardDrive = Boolean.Parse(node_has_hard_drive.InnerText);
            }
        }
        /// <summary>
        /// Used to provide a control for the driver, null indicates no control.
        /// </summary>
        public override Control ControlControl
        {
            get { return null; }
        }

        /// <summary>
        /// Used to provide a media control panel for the driver, null indicates that 
        /// no media commands are supported.
        /// </summary>
        public override Control CommandsControl
        {
            get
            {
                return base.CommandsControl;
            }
        }
    }
}
