/*
 * Describes a single-output controller device to its base class. The constructor fills the
 * inherited per-output lists, port settings, serial crossover ports and capability flags that the
 * base class reads. The overrides answer specific queries: whether the first output is unbound,
 * which identify control to show, the documentation address, and which wizard pages to build.
 */
using Quasario.Common;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Binding = Quasario.Client.Binding;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;
using Quasario.Common.Driver;
using Quasario.Client;

namespace quasario_corelite
{
    public class Driver : ControllerBase
    {
        public Driver()
            : base("2022102501", "quasario_corelite")
        {
            // One entry goes into each per-output list, to match the output count of 1; the port
            // list gets two entries.
            m_audioOutputCount = 1;
            m_audioOutputNames.Add("SPDIF Audio Out");
            m_audioOutputFlags.Add(AudioOutputFlags.DisableBalance | AudioOutputFlags.DisableEQ | AudioOutputFlags.DisableLoudness);
            m_audioOutputBindings.Add(4000);
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6200, "Digital Audio Out"));
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6201, "HDMI Out"));

            m_serialCrossOverPorts.Add(1);
            m_serialCrossOverPorts.Add(2);
        
            m_supportsVideo = false;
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

        public override bool IsCoreOrSA
        {
            get { return true ; }
        }

        public override bool IsOutDigitalAndNotBound(int proxy, int index)
        {
            // Only output 0 is checked; any other index returns false.
            if (index == 0)
            {
                ArrayList bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
                // If the proxy has no AUDIO_VOLUME bindings, the code falls through and returns
                // false.
                if (bindings.Count >= 1)
                {
                    Binding b = (Binding)bindings[0];
                    // Only the first binding is looked at, and the method returns true when it is
                    // not bound.
                    return !b.Bound;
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
                // The image is reloaded from the embedded resource, and a new control is built,
                // every time this property is read.
                Image img = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("quasario_corelite.res.Core-Lite-ID.png"));
                string info = "Press the button on the back of the CORE LITE, or type the network address below.";

                return new IdentifyControl(img, info);
            }
        }

        public override string GetDocumentation()
        {
            return "http://documentation.example/core";
        }

        protected override System.Windows.Forms.Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("CORE LITE");

            // Pages are added in this order: information, then inputs (true), then outputs
            // (false).
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return wizard;
        }
        public override Control ControlControl
        {
            get
            {
                // No control is supplied for this device.
                return null;
            }
        }
    }
}
