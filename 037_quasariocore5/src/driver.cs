/*
 * Describes one controller model to the Quasario client by subclassing ControllerBase. The
 * constructor fills the base class's protected tables: audio outputs and inputs, binding ids,
 * output ports, serial crossover ports and capability flags. The overrides then answer per-output
 * questions from that layout. They report which outputs allow direct mode, list and map
 * direct-mode sources, and check whether a digital output's volume binding is unbound. Others
 * build the identify panel and the three-page setup wizard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;

namespace quasario_core5
{
	public class Driver : Quasario.Common.Driver.Controller.ControllerBase
	{
		public Driver() : base("20150601", "quasario_core5")
		{
			// Output names and flags are parallel lists, so each Add pair must stay together in
			// order; index i of both describes output i (0–2 stereo, 3–5 SPDIF), which is the
			// indexing the overrides below assume.
			m_audioOutputCount = 6;
			m_audioOutputNames.Add("Stereo Audio Out 1"); m_audioOutputFlags.Add(AudioOutputFlags.None);
			m_audioOutputNames.Add("Stereo Audio Out 2"); m_audioOutputFlags.Add(AudioOutputFlags.None);
			m_audioOutputNames.Add("Stereo Audio Out 3"); m_audioOutputFlags.Add(AudioOutputFlags.None);
			m_audioOutputNames.Add("SPDIF Audio Out 1"); m_audioOutputFlags.Add(AudioOutputFlags.Digital | AudioOutputFlags.DoesStreaming);
			m_audioOutputNames.Add("SPDIF Audio Out 2"); m_audioOutputFlags.Add(AudioOutputFlags.Digital | AudioOutputFlags.DoesStreaming);
			m_audioOutputNames.Add("SPDIF Audio Out 3"); m_audioOutputFlags.Add(AudioOutputFlags.Digital | AudioOutputFlags.DoesStreaming);
			m_audioInputCount = 2;
			m_audioInputNames.Add("Stereo Audio In"); m_audioInputFlags.Add(AudioInputFlags.Stereo);
			m_audioInputNames.Add("SPDIF Audio In"); m_audioInputFlags.Add(AudioInputFlags.Stereo);

			// Six binding ids, one per audio output, in the same order as the output names above.
			m_audioOutputBindings.Add(4000);
			m_audioOutputBindings.Add(4001);
			m_audioOutputBindings.Add(4002);
			m_audioOutputBindings.Add(4003);
			m_audioOutputBindings.Add(4004);
			m_audioOutputBindings.Add(4005);

			// This list has seven entries, the six outputs plus an HDMI port, so its indexes line
			// up with the output lists only for the first six.
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6200, "Stereo Audio Out 1"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6201, "Stereo Audio Out 2"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6202, "Stereo Audio Out 3"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6203, "Digital Audio Out 1"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6204, "Digital Audio Out 2"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6205, "Digital Audio Out 3"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6206, "HDMI Out"));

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

		public override bool IsCoreOrSA
		{
			get { return true; }
		}


		public override bool ShouldShowMQAFullBypassButton(int outputIndex)
		{
			return false;
		}

		public override bool SupportsDirectMode(int outputIndex)
		{
			// Only output indexes 0 through 5, the six declared outputs, allow direct mode;
			// negatives and anything beyond give false.
			if (outputIndex >= 0 && outputIndex <= 5)
				return true;
			else
				return false;

		}

		public override List<string> DirectModeSources(int outputIndex)
		{
			// Folds the SPDIF outputs onto the stereo ones, so output 4 becomes 1 and yields
			// "Analog Input 2" and "Digital Input 2", the same pair as output 1.
			if (outputIndex >= 3)
				outputIndex -= 3;
			List<string> sources = new List<string>();
			sources.Add(String.Format("Analog Input {0}", outputIndex + 1));
			sources.Add(String.Format("Digital Input {0}", outputIndex + 1));
			return sources;
		}

		public override AudioOutputSource MapDirectModeSourceIndexFromSelection(int outputIndex, int sourceIndex)
		{
			// Selection 1 maps to LiveAudioInput1 and 2 to LiveAudioInput2; 0 and every other
			// value give NoSelection, whatever the output index.
			switch (sourceIndex)
			{
				case 1:
					return AudioOutputSource.LiveAudioInput1;
				case 2:
					return AudioOutputSource.LiveAudioInput2;
				default:
					return AudioOutputSource.NoSelection;
			}
		}

		public override int MapDirectModeSourceIndexToSelection(int outputIndex, AudioOutputSource source)
		{
			// Returns the enum's underlying integer unchanged and ignores outputIndex.
			return (int)source;
		}

		public override Control IdentifyControl
		{
			get
			{
				// Each read of this property loads the embedded image again and builds a new
				// control.
				Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("quasario_core5.res.Core-5-ID.png"));
				string desc = "Press the button on the back of the CORE5, or type the network address below.";

				return new Quasario.Common.Driver.IdentifyControl(image, desc);
			}
		}
		public override string GetDocumentation()
		{
			return "http://docs.example/core";
		}

		public override bool IsOutDigitalAndNotBound(int proxy, int index)
		{
			// Only the SPDIF outputs (indexes 3–5) are checked: the AUDIO_VOLUME binding at the
			// same position as the output decides. For example, index 4 with five or more bindings
			// returns true when bindings[4] is unbound.
			if (index == 3) {
				ArrayList bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
				if (bindings.Count >= 4) {
					return !((Quasario.Client.Binding)bindings[3]).Bound;
				}
			}
			else if (index == 4) {
				ArrayList bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
				if (bindings.Count >= 5) {
					return !((Quasario.Client.Binding)bindings[4]).Bound;
				}
			}
			else if (index == 5) {
				ArrayList bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
				if (bindings.Count >= 6) {
					return !((Quasario.Client.Binding)bindings[5]).Bound;
				}
			}
			// Stereo outputs, other indexes and lists too short to hold the needed binding all
			// give false.
			return false;
		}
		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			VirtualDriverWizard wizard = new VirtualDriverWizard("CORE5");
			// Pages appear in the order added; the boolean argument is true for the
			// input-connections page and false for the output one.
			wizard.AddPage(new InfoWizardPage(this, "Information"));
			wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
			wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
			return wizard;
		}
	}
}
