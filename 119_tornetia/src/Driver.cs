/*
 * Describes one controller model to its base class by filling inherited lists and capability flags
 * in the constructor, then overriding a few queries. Entries at the same position across the name,
 * flag, port and binding lists describe the same port, so the order of the adds matters. Most
 * overrides return fixed values. The digital-output check consults the system binding manager, and
 * the wizard builder assembles three pages in a set order.
 */
#region Namespaces

using Quasario.Client;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace tornetia
{
    public class Driver : ControllerBase
    {
        #region Constructors

        public Driver()
            : base("100054", "tornetia")
        {
            // Number of output ports
            m_audioOutputCount = 3;

            // One input is declared, and it is digital; its name and its flag both sit at index 0.
            m_audioInputCount = 1;
            m_audioInputNames.Add("SPDIF Audio In");
            m_audioInputFlags.Add(AudioInputFlags.Input_IsDigital);

            // These three names sit at the same positions as the three binding numbers added next,
            // so the first name lines up with 4000, the second with 4001 and the third with 4002.
            m_audioOutputNames.Add("Stereo Audio Out 1");
            m_audioOutputNames.Add("Stereo Audio Out 2");
            m_audioOutputNames.Add("SPDIF Audio Out");
            m_audioOutputBindings.Add(4000);
            m_audioOutputBindings.Add(4001);
            m_audioOutputBindings.Add(4002);

            // Each port is added directly before its flags, which keeps the port and flag lists
            // aligned. The fourth port, 6203, gets only the stereo flag, without SPDIF
            // compatibility or mute support.
            m_audioOutputPorts.Add(new ControllerBase.AudioOutputPortSettings(6200, "Stereo Audio Out 1"));
            m_audioOutputFlags.Add(AudioOutputFlags.Output_Stereo | AudioOutputFlags.Output_IsSPDIFCompatible | AudioOutputFlags.Output_SupportsAudioMute);
            m_audioOutputPorts.Add(new ControllerBase.AudioOutputPortSettings(6201, "Stereo Audio Out 2"));
            m_audioOutputFlags.Add(AudioOutputFlags.Output_Stereo | AudioOutputFlags.Output_IsSPDIFCompatible | AudioOutputFlags.Output_SupportsAudioMute);
            m_audioOutputPorts.Add(new ControllerBase.AudioOutputPortSettings(6202, "Digital Audio Out"));
            m_audioOutputFlags.Add(AudioOutputFlags.Output_Stereo | AudioOutputFlags.Output_IsSPDIFCompatible | AudioOutputFlags.Output_SupportsAudioMute);
            m_audioOutputPorts.Add(new ControllerBase.AudioOutputPortSettings(6203, "HDMI Out"));
            m_audioOutputFlags.Add(AudioOutputFlags.Output_Stereo);

            // Crossover ports 1 through 3 are listed here, and the crossover options are shown
            // because m_ShowSerialCrossoverOptions is set true below.
            m_serialCrossOverPorts.Add(1);
            m_serialCrossOverPorts.Add(2);
            m_serialCrossOverPorts.Add(3);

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
            m_ShowEADSPProperties = true;
            m_ShowSerialCrossoverOptions = true;

            // Advanced Audio 
            m_SupportsAdvancedAudio = true;
            m_HasHDMIAudioOut = true;
        }

        #endregion

        #region Base class overrides

        /// <summary>
        /// Returns true on every call for this driver.
        /// </summary>
        public override bool IsCoreOrSA
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only output index 2, the third output, can return true. It fetches the proxy's
        /// AUDIO_VOLUME bindings and, when there are at least three, reports true if the third one
        /// is not bound. For example, index 2 with three bindings whose third has Bound false gives
        /// true. Index 2 with only two bindings, or any other index, gives false.
        /// </summary>
        public override bool IsOutDigitalAndNotBound(int proxy, int index)
        {
            if (index == 2)
            {
                ArrayList bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
                if (bindings.Count >= 3)
                {
                    Quasario.Client.Binding bind = (Quasario.Client.Binding)bindings[2];
                    return !bind.Bound;
                }
            }
            return false;
        }


        /// <summary>
        /// By default MQA Full Bypass Button is Disabled on HDMI and SPDIF ports for Pro Products (CORE3).
        /// </summary>
        public override bool ShouldShowMQAFullBypassButton(int outputIndex)
        {
           // Returns false for every output index, so the button is hidden on all ports.
           return false;
        }


        /// <summary>
        /// Get an image control for displaying when a quasario model is identified
        /// </summary>
        public override Control IdentifyControl
        {
            // Each read loads the image from the embedded resource again and wraps it, together
            // with the prompt text, in a new control.
            get
            {
                string dummy = "Press the button on the back of the CORE 3, or type the network address below.";
                // The resource name must match the embedded resource path exactly, including the
                // "tornetia" prefix. If it does not match, the stream lookup fails and no image can
                // be built.
                Image img =Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("tornetia.res.Core-3-ID.png"));
                return new Quasario.Common.Driver.IdentifyControl(img, dummy);
            }
        }
        /// <summary>
        /// This returns a link to the PDF page for the model
        /// </summary>
        public override string GetDocumentation()
        {
           
            // Returns a fixed documentation address, whatever the instance's state.
            return "http://vendor-docs.example/core";
        }
        #endregion

        // Wizard.
        protected override Form OnGetWizardForm()
        {
            // The order of the pages sets the order of the wizard steps: information first, then
            // inputs (flag true), then outputs (flag false).
            VirtualDriverWizard page = new VirtualDriverWizard("CORE3");
            page.AddPage(new InfoWizardPage(this, "Information"));
            page.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            page.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return page;
        }

    }
}
