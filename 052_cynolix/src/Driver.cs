/*
 * Describes one controller model to the host driver framework. The constructor sets which
 * capabilities the base class offers, and the overrides return the controls, texts and setup
 * wizard the host shows for this model. ProductInfo turns the stored product-info string into the
 * title shown at the top of the properties view. PropertiesControl receives this driver so that
 * view can read its hardware and fault state. The model offers no audio or video connections, no
 * IR, no commands control and no media storage, but it does offer hardware status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using cynolix.Properties;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;

namespace cynolix
{
    public class Driver : ControllerBase
    {
        #region Constructors

        /// <summary>
        /// Sets the capability flags inherited from ControllerBase. Both audio counts are zero, and
        /// only the ZServer2 and hardware-status flags are true, so adding a capability means
        /// changing its flag here.
        /// </summary>
        public Driver() : base("100054", "cynolix")
        {
            m_audioOutputCount = 0;
            m_audioInputCount = 0;
            m_supportsVideo = false;
            m_supportsIr = false;
            m_supportsIrCapture = false;
            m_supportsZServer2 = true;
            m_supportsZap = false;
            m_HasMediaStorage = false;
            m_DoesNTSC_Pal = false;
            m_ShowFirmwareVersion = false;
            m_ShowDisableHdmiAudioCheckbox = false;
            m_ShowVideoResolutions = false;
            m_ShowEADSPProperties = false;
            m_ShowSerialCrossoverOptions = false;
            m_HasHDMIAudioOut = false;
            m_ShowHardwareStatus = true;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Builds a new identify control on every get. It pairs the device's ID image with a prompt
        /// that tells the user to press the rear button or type a network address.
        /// </summary>
        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                Bitmap icon = Resources.CA_10_ID;
                string buttonText = "Press the button on the back of the C4-CA10, or type the " +
                    "network address below.";
                return new IdentifyControl(icon, buttonText);
            }
        }

        /// <summary>
        /// Returns a fresh PropertiesControl bound to this driver on each get. That control
        /// subscribes to this driver's UpdateDisplay when it loads and unsubscribes when it is
        /// disposed.
        /// </summary>
        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                return new PropertiesControl(this);
            }
        }

        /// <summary>
        /// Determines whether the MQA full bypass button should be displayed in Composer.
        /// </summary>
        /// <param name="outputIndex">The output index.</param>
        /// <returns>
        /// true if MQA full bypass should display; otherwise, false.
        /// </returns>
        public override bool ShouldShowMQAFullBypassButton(int outputIndex)
        {
            // This model never shows the MQA full bypass button, whatever the output index.
            return false;
        }

        /// <summary>
        /// Parses the productInfo string and returns a description used at the top of
        /// the Properties Control.
        /// </summary>
        /// <returns>
        /// The description
        /// </returns>
        public override string ProductInfo
        {
            get
            {
                // The colon must be present and must not be the first character. Null, empty, no
                // colon, or a leading colon such as ":5" all fall through to the starred
                // pre-release name at the end.
                if (!String.IsNullOrEmpty(m_productInfo) && (m_productInfo.IndexOf(':') > 0))
                {
                    String manufacturerId = m_productInfo.Substring(0, m_productInfo.IndexOf(':'));
                    String revision = m_productInfo.Substring(m_productInfo.IndexOf(':') + 1);
                    // Both sides of the first colon must be whole numbers, or Int32.Parse throws a
                    // FormatException out of this getter instead of returning a name.
                    int intManufacturerId = Int32.Parse(manufacturerId);
                    // A revision below 1 marks a pre-release. For example, "12:0" gives 0 < 1 and
                    // returns the pre-release name, while "12:3" gives 3 and returns the plain
                    // model name.
                    if (Int32.Parse(revision) < 1)
                    {
                        return "C4-CA10(PRE_RELEASE)";
                    }
                    return "C4-CA10";
                }
                return "C4-CA10(*PRE_RELEASE)";
            }
        }

        public override string GetDocumentation()
        {
            return "http://docs.example/ca10";
        }

        public override System.Windows.Forms.Control CommandsControl
        {
            get
            {
                // No commands control is offered, so the getter returns null.
                return null;
            }
        }

        /// <summary>
        /// Builds the virtual-driver wizard with three pages in this order: information, then input
        /// connections, then output connections. Both connection pages are created with the same
        /// false flag.
        /// </summary>
        protected override System.Windows.Forms.Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("C4-CA10");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", false));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return wizard;
        }
        #endregion
    }

}
