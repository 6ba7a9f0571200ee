/*
 * Describes a generic device to the controller framework. The constructor sets two stereo audio
 * outputs and the capability flags on the base class. LoadConfigData reads an optional identify
 * image and identify instructions from the driver's XML node. IdentifyControl then uses these
 * values, or falls back to an embedded default image and a prompt built from Manufacturer and
 * Model, so configuration must load before that property is read.
 */
using System;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;

namespace quasario_hcGeneric
{
    public class Driver : ControllerBase
    {
        /// <summary>
        /// An embedded resource file name that comes from configuration. While it is empty, the
        /// default image is used.
        /// </summary>
        protected string m_identifyImage = "";
        protected string m_identifyInstructions = "";

        public Driver()
            : base("100054", "quasario_hcGeneric")
        {
            m_audioOutputCount = 2;

            // The names and the bindings are added in the same order, so index 0 pairs "Stereo
            // Audio Out 1" with 4000 and index 1 pairs "Stereo Audio Out 2" with 4001.
            m_audioOutputNames.Add("Stereo Audio Out 1");
            m_audioOutputNames.Add("Stereo Audio Out 2");

            m_audioOutputBindings.Add(4000);
            m_audioOutputBindings.Add(4001);

            m_supportsVideo = true;
            m_DoesNTSC_Pal = false;
            m_supportsIr = true;
            m_supportsIrCapture = true;
            m_supportsZServer2 = true;
            m_supportsZap = true;

            m_HasMediaStorage = false;
            m_ShowFirmwareVersion = true;
        }

        public override Control IdentifyControl
        {
            get
            {
                Image img = null;
                // A configured name that matches no resource makes the load return null, and the
                // next check catches that.
                if (!string.IsNullOrEmpty(m_identifyImage))
                {
                    img = LoadImageFromResource(m_identifyImage);
                }
                //If the image didn't load, fall back to the default image.
                if ((img == null))
                {
                    img = LoadImageFromResource("C4-DriverWorks-ID.png");
                }
                string instructions = m_identifyInstructions;
                if (string.IsNullOrEmpty(instructions))
                {
                    instructions = string.Format("Identify the {0} {1}, or type the network address below.", Manufacturer, Model);
                }
                return new IdentifyControl(img, instructions);
            }
        }


        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("HC-300");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            // The boolean selects the input page (true) or the output page (false), as the titles
            // show.
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return wizard;
        }

        public override void LoadConfigData(XmlNode driverNode)
        {
            base.LoadConfigData(driverNode);
            XmlNode node;
            // SelectSingleNode with a bare name matches only a direct child element. If the
            // element is missing, the field keeps its earlier value.
            node = driverNode.SelectSingleNode("identify_img");
            if ((node != null))
                m_identifyImage = node.InnerText.Trim();
            node = driverNode.SelectSingleNode("identify_instructions");
            if ((node != null))
                m_identifyInstructions = node.InnerText.Trim();
        }


        private Image LoadImageFromResource(string fileName)
        {
            // For example, "C4-DriverWorks-ID.png" becomes
            // "quasario_hcGeneric.res.C4-DriverWorks-ID.png". A missing resource gives null
            // instead of throwing.
            Stream stream = this.GetType().Assembly.GetManifestResourceStream(string.Format("quasario_hcGeneric.res.{0}", fileName));
            if (stream == null)
                return null;
            return Image.FromStream(stream);
        }

    }
}
