/*
 * Configures a controller driver for the CA1 device. The constructor sets the base class's
 * capability and display flags: no audio channels, no video or IR, one serial crossover port, and
 * ZServer2 and Zap support on. The properties supply the identify panel, a product label parsed
 * from the stored product info, and the setup wizard. The commands panel is null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;
using fentato.Properties;

namespace fentato
{
    public class Driver : ControllerBase
    {
        public Driver()
            : base("100054", "fentato")
        {
            m_audioOutputCount = 0;
            m_audioInputCount = 0;

            m_serialCrossOverPorts.Add(1);

            m_supportsVideo = false;
            m_supportsIr = false;
            m_supportsIrCapture = false;
            m_supportsZServer2 = true;
            m_supportsZap = true;
            m_HasMediaStorage = false;
            m_DoesNTSC_Pal = false;

            m_ShowFirmwareVersion = false;
            m_ShowDisableHdmiAudioCheckbox = false;
            m_ShowVideoResolutions = false;
            m_ShowEADSPProperties = false;
            m_ShowSerialCrossoverOptions = false;
            m_HasHDMIAudioOut = false;
        }

        public override  bool ShouldShowMQAFullBypassButton(int outputIndex)
        {   
            return false;
        }

        public override Control IdentifyControl
        {
            get
            {
                Bitmap image1 = Resources.CA_1_ID;
                string message = "Press the button on the back of the CA1, or type the network address below.";
                return new IdentifyControl(image1, message);
            }
        }

        public override string ProductInfo
        {
            get
            {
                // A colon at index 0 fails this check, so the type part is never empty.
                if (!string.IsNullOrEmpty(m_productInfo) && m_productInfo.IndexOf(':') > 0)
                {
                    var typeId = m_productInfo.Substring(0, m_productInfo.IndexOf(':'));
                    var rev = m_productInfo.Substring(m_productInfo.IndexOf(':') + 1);
                    // Both parts must be integers, or int.Parse throws FormatException out of the
                    // getter.
                    int.Parse(typeId);
                    // The revision sets the label: "12:3" gives revision 3, which is below 4, so
                    // it is pre-release; "12:4" gives plain "C4-CA1".
                    if (int.Parse(rev) < 4)
                    {
                        return "C4-CA1(PRE_RELEASE)";
                    }
                    return "C4-CA1";
                }
                // Non-empty info without a usable colon, such as "abc" or ":5", gets the starred
                // pre-release label.
                return string.IsNullOrEmpty(m_productInfo)
                    ? ""
                    : "C4-CA1(*PRE_RELEASE)";
            }
        }
        
        public override string GetDocumentation()
        {
            return "http://docs.example/product";
        }

        public override Control CommandsControl
        {
            get
            {
                return null;
            }
        }

        protected override Form OnGetWizardForm()
        {
            // The wizard shows its pages in the order added: information, then inputs, then
            // outputs.
            var virtualDriverWizard = new VirtualDriverWizard("CA1");
            virtualDriverWizard.AddPage(
                new InfoWizardPage(this, "Information"));
                virtualDriverWizard.AddPage(
                    new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", false));
                virtualDriverWizard.AddPage(
                    new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return virtualDriverWizard;
        }
    }
}
