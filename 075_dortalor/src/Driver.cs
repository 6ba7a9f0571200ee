/*
 * Describes one controller device to a shared driver framework: the constructor sets capability
 * flags on the base class, IdentifyControl builds a panel from an embedded image and pairing text,
 * and the wizard lists its setup pages.
 */
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;
using Quasario.Common.Driver;

namespace dortalor
{
	public class Driver : ControllerBase
	{
		public Driver() : base("100054", "dortalor")
		{
			base.m_audioOutputCount = 1;
			// One binding, matching the single output counted above.
			base.m_audioOutputBindings.Add(4000);
			base.m_supportsVideo = true;
			base.m_supportsIr = true;
			base.m_supportsIrCapture = false;
			base.m_supportsZServer2 = true;
			base.m_supportsZap = true;
		}

		public override System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				// The name must match the embedded resource path exactly, or no stream is found.
				Image image = Image.FromStream(GetType().Assembly.GetManifestResourceStream(
					"dortalor.res.C4-LG200-Front.gif"));

				string instructions = "Press the LINK button on the bottom of the Home Controller LG200, " +
					"or type the network address below.";

				return new Quasario.Common.Driver.IdentifyControl(image, instructions);
			}
		}

		protected override Form OnGetWizardForm()
		{
			VirtualDriverWizard wizard = new VirtualDriverWizard("LG Controller 200");
			wizard.AddPage(new InfoWizardPage(this, "Information"));
			// The wizard shows pages in the order added; the flag picks input here and output
			// below.
			wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
			wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
			return wizard;
		}
	}
}
