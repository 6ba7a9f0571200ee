/*
 * Describes the EA5 device to a ControllerBase-derived driver. The constructor fills inherited
 * lists and flags once: audio input and output names, input flags, output bindings, output ports,
 * serial crossover ports and feature switches. The overrides then supply an identify panel built
 * from an embedded image, a documentation string, a per-index check for unbound extra outputs, and
 * a setup wizard. The wizard pages receive the driver itself, so they work from the state the
 * constructor set.
 */
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;
using Quasario.Client;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace quasario_ea5
{
    public class Driver : ControllerBase
    {
        /// <summary>
        /// The second base argument matches the prefix of the embedded resource name loaded in
        /// IdentifyControl.
        /// </summary>
        public Driver() : base("20150601", "quasario_ea5")
        {
            m_audioOutputCount = 4;
            m_audioOutputNames.Add("Stereo Audio Out 1");
            m_audioOutputNames.Add("Stereo Audio Out 2");
            m_audioOutputNames.Add("SPDIF Audio Out 1");
            m_audioOutputNames.Add("SPDIF Audio Out 2");

            m_audioInputCount = 4;
            // Each name is followed by its flag, so position i in the names list lines up with
            // position i in the flags list.
            m_audioInputNames.Add("Stereo Audio In 1");
            m_audioInputFlags.Add(AudioInputFlags.SupportedOutputTypesEnumerated);
            m_audioInputNames.Add("Stereo Audio In 2");
            m_audioInputFlags.Add(AudioInputFlags.SupportedOutputTypesEnumerated);
            m_audioInputNames.Add("SPDIF Audio In 1");
            m_audioInputFlags.Add(AudioInputFlags.SupportedOutputTypesEnumerated);
            m_audioInputNames.Add("SPDIF Audio In 2");
            m_audioInputFlags.Add(AudioInputFlags.SupportedOutputTypesEnumerated);

            // The four values fill positions 0 to 3 in the order added.
            m_audioOutputBindings.Add(4000);
            m_audioOutputBindings.Add(4001);
            m_audioOutputBindings.Add(4002);
            m_audioOutputBindings.Add(4003);

            // Five port entries are added against an output count of four; the fifth is the HDMI
            // entry.
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6200, "Stereo Audio Out 1"));
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6201, "Stereo Audio Out 2"));
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6202, "Digital Audio Out 1"));
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6203, "Digital Audio Out 2"));
            m_audioOutputPorts.Add(new AudioOutputPortSettings(6204, "HDMI Out"));

            m_serialCrossOverPorts.Add(3);
            m_serialCrossOverPorts.Add(4);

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

        public override Control IdentifyControl
        {
            get
            {
                // The image is loaded again on every read of the property. The resource name must
                // match the manifest name exactly, including namespace and folder, or no stream is
                // found and the image cannot be created.
                System.Drawing.Image img = System.Drawing.Image.FromStream(GetType().Assembly.GetManifestResourceStream("quasario_ea5.res.C4-EA5-Back.gif"));
                string message = "Press the button on the back of the EA5, or type the network address below.";
                return new Quasario.Common.Driver.IdentifyControl(img, message);
            }
        }

        public override string GetDocumentation()
        {
            return "http://driverdocs.example/ea";
        }

        // Overridden to not allow audio/video class provider bindings that aren't connected to display "extra" audio outputs.
        // This is necessary so that the UI can report that an audiovideo projecter does not have anymore output bindings that
        // can be connected.
        public override bool IsOutDigitalAndNotBound(int proxy, int index)
        {
            if (index == 2) // bindings 4002 and  4003 and "extra" bindings to permit adding more projectors
            {
                // Only the AUDIO_VOLUME bindings are consulted, and position 2 in that list is
                // treated as the binding for output index 2.
                ArrayList list = Quasario.Client.C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
                if (list.Count >= 3)
                {
                    Quasario.Client.Binding b = (Quasario.Client.Binding)list[2];
                    return !(b.Bound);
                }
            }
            // For example, index 3 with only three AUDIO_VOLUME bindings skips this branch and
            // returns false.
            if (index == 3)
            {
                ArrayList list = Quasario.Client.C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
                if (list.Count >= 4)
                {
                    Quasario.Client.Binding b = (Quasario.Client.Binding)list[3];
                    return !(b.Bound);
                }
            }

            // Indexes 0 and 1, any other index, and lists too short for the index all report
            // false.
            return false;
        }

        protected override Form OnGetWizardForm()
        {
            // Pages run in the order added, with input connections (true) defined before output
            // connections (false).
            VirtualDriverWizard wizard = new VirtualDriverWizard("EA5");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return wizard;
        }
    }
}
