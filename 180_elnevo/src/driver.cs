/*
 * Defines a controller driver that passes two identifier strings to ControllerBase and sets its
 * capability flags, turning nearly all of them off. The overrides then supply fixed answers: it
 * counts as core or SA, the MQA bypass button stays hidden, and a documentation address is
 * returned. An audio output is reported as unbound only when the proxy's first AUDIO_VOLUME
 * binding is unbound. The identify control is built from an embedded image, and a three-page setup
 * wizard is provided.
 */
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Binding = Quasario.Client.Binding;

namespace elnevo
{
    public class Driver : ControllerBase
    {
        public Driver()
            :
            base("100054", "elnevo")
        {
            // The output count is zero, and every capability flag below is false except the
            // firmware version display.
            this.m_audioOutputCount = 0;
            this.m_supportsVideo = false;
            this.m_supportsIr = false;
            this.m_supportsIrCapture = false;
            this.m_supportsZServer2 = false;
            this.m_supportsZap = false;
            this.m_HasMediaStorage = false;
            this.m_DoesNTSC_Pal = false;
            this.m_ShowFirmwareVersion = true;
            this.m_ShowDisableHdmiAudioCheckbox = false;
            this.m_ShowVideoResolutions = false;
            this.m_ShowSerialCrossoverOptions = false;
            this.m_SupportsAdvancedAudio = false;
            this.m_HasHDMIAudioOut = false;
        }

        #region Overrides of ControllerBase

        public override bool IsCoreOrSA
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only index 0 is checked, and only against the first AUDIO_VOLUME binding. For example,
        /// index 0 with one unbound binding returns true. Any other index, or an empty binding
        /// list, returns false.
        /// </summary>
        public override bool IsOutDigitalAndNotBound(int proxy, int index)
        {
            if (index == 0)
            {
                ArrayList arrayList = C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
                if (arrayList.Count >= 1)
                {
                    return !((Binding)arrayList[0]).Bound;
                }
            }
            return false;
        }

        public override bool ShouldShowMQAFullBypassButton(int outputIndex)
        {
            return false;
        }

        public override Control IdentifyControl
        {
            get
            {
                // Each read of this property loads a new image from the embedded resource and
                // builds a new control.
                Image identifyImage = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("elnevo.res.Core-1-ID.png"));
                string networkAddressString = "Press the button on the back of the LUMABR4, or type the network address below.";
                return new Quasario.Common.Driver.IdentifyControl(identifyImage, networkAddressString);
            }
        }
        public override string GetDocumentation()
        {
            return "http://product-docs.example/core";
        }

        protected override Form OnGetWizardForm()
        {
            // Pages are added in order: the information page, then inputs (true), then outputs
            // (false).
            VirtualDriverWizard wizard = new VirtualDriverWizard("elnevo");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return wizard;
        }

        public override Control ControlControl
        {
            // Returns null, so this driver supplies no custom control.
            get { return null; }
        }

        #endregion
    }
}
