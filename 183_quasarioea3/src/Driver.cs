/*
 * Describes the EA3 controller to the client framework by subclassing ControllerBase. The
 * constructor fills the inherited audio, serial and feature-flag fields. The overrides then answer
 * per-output audio questions, supply the identify panel and build the setup wizard.
 * IsOutDigitalAndNotBound asks the shared C4System binding manager whether an output's volume
 * binding is connected.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;

namespace quasario_ea3
{
    public class Driver : ControllerBase
    {
        public Driver()
            : base("100054",
                   "quasario_ea3")
        {
            //Audio
            m_audioOutputCount = 2;
            m_audioInputCount = 1;

            m_audioInputNames.Add("Stereo Audio In");
            m_audioInputFlags.Add(AudioInputFlags.OneToOne);
            m_audioOutputNames.Add("Stereo Audio Out");
            m_audioInputFlags.Add(AudioInputFlags.OneToOne);
            m_audioOutputNames.Add("SPDIF Audio Out");
            m_audioInputFlags.Add(AudioInputFlags.OneToOne);
            // Two output bindings, matching m_audioOutputCount of 2.
            m_audioOutputBindings.Add(4000);
            m_audioOutputBindings.Add(4001);

            // Each port setting pairs a number with a display label. The third entry is the HDMI
            // output that m_HasHDMIAudioOut declares.
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6200, "Stereo Audio Out"));
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6201, "Digital Audio Out"));
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6202, "HDMI Out"));

            // These crossover ports are offered because m_ShowSerialCrossoverOptions is set below.
            m_serialCrossOverPorts.Add(1);
            m_serialCrossOverPorts.Add(2);
            m_serialCrossOverPorts.Add(3);

            //Feature Flags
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
            m_SupportsAdvancedAudio = true;
            m_HasHDMIAudioOut = true;
        }

        /// <summary>
        /// Only index 1 can yield true. It fetches the proxy's provider bindings of class
        /// AUDIO_VOLUME and returns true when the first one is unbound. Any other index, or an
        /// empty binding list, returns false. For example, index 1 with an unbound first binding
        /// returns true, while index 0 always returns false.
        /// </summary>
        public override bool IsOutDigitalAndNotBound(int proxy, int index)
        {
            // This is ea-specific since ea connects the audio pull-downs together.
            if (index == 1)
            {
                ArrayList downstreamBindings =
                    C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
                if (downstreamBindings.Count > 0)
                {
                    // Only the first binding in the list decides the result.
                    return !((Quasario.Client.Binding)downstreamBindings[0]).Bound;
                }
            }
            return false;
        }

        public override bool ShouldShowMQAFullBypassButton(int outputIndex)
        {
            //There is no MQA Bypass option for the EA lineup
            return false;
        }

        public override Control IdentifyControl
        {
            // Each read loads the embedded GIF from the assembly's manifest resources and builds a
            // new control.
            get
            {
                Image identifyImage
                    = Image.FromStream(GetType().Assembly.GetManifestResourceStream("quasario_ea3.res.C4-EA3-Back.gif"));
                string identifyText = "Press the button on the back of the EA3, or type the network address below.";
                return new Quasario.Common.Driver.IdentifyControl(identifyImage, identifyText);
            }
        }

        public override string GetDocumentation() { return "http://ctrl4.co/ea"; }

        protected override Form OnGetWizardForm()
        {
            // Pages run in order: information, inputs, then outputs. The boolean argument selects
            // the input page (true) or the output page (false).
            VirtualDriverWizard wiz = new VirtualDriverWizard("EA3");
            wiz.AddPage(new InfoWizardPage(this, "Information"));
            wiz.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wiz.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return wiz;
        }
    }
}
