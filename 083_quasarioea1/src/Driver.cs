/*
 * Describes one device type by filling in settings inherited from a shared controller base and
 * overriding a few of its members. The constructor passes two fixed strings to the base and sets
 * port lists and capability flags once. The overrides hand back constants or newly built objects:
 * an identify panel, a documentation link and a three-page setup wizard.
 */
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace quasario_ea1
{
    public class Driver : Quasario.Common.Driver.Controller.ControllerBase
    {
        /// <summary>
        /// Holds no state of its own; every assignment below fills an inherited field.
        /// </summary>
        public Driver () : base("100054", "quasario_ea1")
        {
            m_audioOutputCount = 0;
            m_audioOutputBindings.Add(4000);
            m_audioOutputPorts.Add(new Quasario.Common.Driver.Controller.ControllerBase.AudioOutputPortSettings(6200, "HDMI Out"));
            m_serialCrossOverPorts.Add(1);
            m_serialCrossOverPorts.Add(2);
            m_supportsVideo = true;
            m_supportsIr = true;
            m_supportsIrCapture = true;
            m_supportsZServer2 = true;
            m_supportsZap = true;
            m_HasMediaStorage = false;
            m_DoesNTSC_Pal = false;
            m_ShowFirmwareVersion = true;
            m_ShowDisableHdmiAudioCheckbox = true;
            m_ShowVideoResolutions = false;
            m_ShowSerialCrossoverOptions = true;
            m_SupportsAdvancedAudio = true;
            m_HasHDMIAudioOut = true;
        }

        /// <summary>
        /// Ignores the index and returns false for every output.
        /// </summary>
        public override bool ShouldShowMQAFullBypassButton (int outputIndex)
        {
            return false;
        }

        public override Control IdentifyControl {
            get { 
                // The image is read from an embedded resource on each get, so every access builds
                // a fresh image and panel.
                System.Drawing.Image i = System.Drawing.Image.FromStream (GetType ().Assembly.GetManifestResourceStream ("quasario_ea1.res.C4-EA1-Back.gif"));
                string m = "Press the button on the back of the EA1, or type the network address below.";
                return new Quasario.Common.Driver.IdentifyControl (i, m);
            }
        }

        public override string GetDocumentation ()
        {
            return "http://docs.example/ea";
        }

        protected override Form OnGetWizardForm ()
        {
            // Pages are added as information, then input (flag true), then output (flag false),
            // and all three receive this driver instance.
            Quasario.Common.Driver.WizardPages.VirtualDriverWizard virtualDriverWizard = new Quasario.Common.Driver.WizardPages.VirtualDriverWizard("EA1");
            virtualDriverWizard.AddPage(new Quasario.Common.Driver.WizardPages.InfoWizardPage(this, "Information"));
            virtualDriverWizard.AddPage(new Quasario.Common.Driver.WizardPages.AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            virtualDriverWizard.AddPage(new Quasario.Common.Driver.WizardPages.AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return virtualDriverWizard;
        }



        /// <summary>
        /// Returns null on every get, so this driver supplies no control here.
        /// </summary>
        public override Control ControlControl {
            get {
                return null;
            }
        }
    }
}
