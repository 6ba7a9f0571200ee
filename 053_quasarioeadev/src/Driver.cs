/*
 * Declares a controller driver's capabilities to its base class in the constructor, supplies an
 * identification panel showing a back-panel image with instructions, and builds a three-page setup
 * wizard.
 */
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;
using System.Drawing;
using System.Windows.Forms;

namespace quasario_eadev
{
	public class Driver : ControllerBase
	{
		public Driver()
			: base("100054", "quasario_eadev")
		{
			m_audioOutputCount = 4;
			// Adds one binding per audio output, 4000 through 4003, matching the output count of
			// four set above.
			m_audioOutputBindings.Add(4000);
			m_audioOutputBindings.Add(4001);
			m_audioOutputBindings.Add(4002);
			m_audioOutputBindings.Add(4003);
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
			m_ShowVideoResolutions = false;
			m_ShowSerialCrossoverOptions = true;
			m_SupportsAdvancedAudio = true;
		}

		public override Control IdentifyControl
		{
			get
			{
				// The image is reloaded from the embedded resource on every get; if the resource
				// name doesn't match, the stream is null and Image.FromStream throws.
				Image identifyImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("quasario_eadev.res.C4-EADEV-Back.gif"));
				string identifyInstructions = "Press the button on the back of the Ninjago Dev Board, or type the network address below.";
				return new Quasario.Common.Driver.IdentifyControl(identifyImage, identifyInstructions);
			}
		}

		protected override Form OnGetWizardForm()
		{
			VirtualDriverWizard driverWizard = new VirtualDriverWizard("EADEV");
			// Pages are added in display order: information, then inputs (flag true), then outputs
			// (flag false).
			driverWizard.AddPage(new InfoWizardPage(this, "Information"));
			driverWizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
			driverWizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
			return driverWizard;
		}
	}
}
