/*
 * Defines a controller driver that declares its audio outputs and capability flags in the
 * constructor and supplies an identification panel, documentation text and a setup wizard. The
 * constructor only fills inherited fields, and each override builds its object fresh on every
 * call.
 */
using System.Windows.Forms;
using System.Drawing;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;

namespace quasario_hc800
{
	public class Driver : Quasario.Common.Driver.Controller.ControllerBase
	{
		#region Constructors and Destructors

		/// <summary>
		/// The base constructor runs first with two fixed strings, so the assignments below replace
		/// any values it gave these inherited fields.
		/// </summary>
		public Driver() : base("100054", "quasario_hc800")
		{
			m_audioOutputCount = 2;
			m_audioOutputNames.Add("Stereo Audio Out 1");
			m_audioOutputNames.Add("Stereo Audio Out 2");
			// Bindings are added in the same order as the names, so index 0 pairs "Stereo Audio
			// Out 1" with 4000 and index 1 pairs "Stereo Audio Out 2" with 4001.
			m_audioOutputBindings.Add(4000);
			m_audioOutputBindings.Add(4001);
			// The port list holds four entries, two more than m_audioOutputCount, adding digital
			// and HDMI outputs.
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6200, "Stereo Audio Out 1"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6201, "Stereo Audio Out 2"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6202, "Digital Audio Out"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6203, "HDMI Out"));

			m_supportsVideo = false;


			m_supportsIr = true;
			m_supportsIrCapture = true;
			m_supportsZServer2 = true;
			m_supportsZap = true;
			m_HasMediaStorage = false;

			m_DoesNTSC_Pal = false;
			m_ShowFirmwareVersion = true;
			m_ShowVideoResolutions = true;
			m_SupportsAdvancedAudio = true;

			m_HasHDMIAudioOut = true;
			m_ShowSerialNumber = true;
			m_ShowMacAddress = true;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Returns false for every output index, so this button is never offered.
		/// </summary>
		public override bool ShouldShowMQAFullBypassButton(int outputIndex)
		{
			return false;
		}

		public override Control IdentifyControl
		{
			get
			{
				// GetManifestResourceStream returns null if the resource name does not match
				// exactly, and Image.FromStream then throws.
				Image img = Image.FromStream(GetType().Assembly.GetManifestResourceStream("quasario_hc800.res.C4-HC800-Back.gif"));
				string str = "Press the button on the back of the Home Controller HC800, or type the network address below.";
				return new IdentifyControl(img, str);
			}
		}

		#endregion

		#region Methods

		public override void GetDocumentation(RichTextBox rtb)
		{
			// Replaces the box's whole content with a fixed RTF document holding a bold heading
			// and a hyperlink field.
			rtb.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\nouicompat\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Calibri;}{\\f1\\fswiss\\fprq2\\fcharset0 Calibri;}}\r\n{\\colortbl ;\\red0\\green0\\blue255;}\r\n{\\*\\generator Riched20 10.0.10586}\\viewkind4\\uc1 \r\n\\pard\\sa200\\sl276\\slmult1\\b\\f0\\fs32\\lang9 For the latest documentation please visit:\\b0\\fs22\\par\r\n{\\f1\\lang1033{\\field{\\*\\fldinst{HYPERLINK http://docs.example/hc-800 }}{\\fldrslt{http://docs.example/hc-800\\ul0\\cf0}}}}\\f0\\fs22\\par\r\n}\r\n";
		}

		protected override Form OnGetWizardForm()
		{
			// Pages appear in the order added; the boolean argument selects input pages (true)
			// versus output pages (false).
			VirtualDriverWizard virtualDriverWizard = new VirtualDriverWizard("HC-800");
			virtualDriverWizard.AddPage(new InfoWizardPage(this, "Information"));
			virtualDriverWizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
			virtualDriverWizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
			return virtualDriverWizard;
		}

		#endregion
	}
}
