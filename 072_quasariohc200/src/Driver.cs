/*
 * Declares a controller driver for the device: the constructor sets its output and feature flags,
 * the identify control shows an embedded front-panel image with a link prompt, and the wizard
 * offers information, input and output pages.
 */
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;

namespace quasario_hc200
{
	public class Driver : ControllerBase
	{
		public Driver() : base("100054", "quasario_hc200")
		{
			// The count, the name list and the binding list must agree, so there is one output
			// named at index 0 and bound to 4000.
			m_audioOutputCount = 1;
			m_audioOutputNames.Add("Stereo Audio Out 1");
			m_audioOutputBindings.Add(4000);
			m_supportsVideo = true;
			m_supportsIr = true;
			m_supportsIrCapture = true;
			m_supportsZServer2 = true;
			m_supportsZap = true;
			m_HasMediaStorage = false;
		}

		public override System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				// The resource path must match the embedded resource name exactly, or no stream is
				// found and the image cannot load.
				Image image = Image.FromStream(
					this.GetType().Assembly.GetManifestResourceStream(
					"quasario_hc200.res.C4-HC200-Front.gif"));
				string sMessage = "Press the LINK button on the front of " +
					"the Home Controller HC200, or type " +
					"the network address below.";

				return new IdentifyControl(image, sMessage);
			}
		}

		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			VirtualDriverWizard driverWizard = new VirtualDriverWizard("HC-200");

			driverWizard.AddPage (new InfoWizardPage (this, "Information"));

			// The flag pairs with the title: true for the input page, false for the output page.
			driverWizard.AddPage (new AudioVideoWizardPage (this,
				"Define Audio/Video Input Connections", true));
			driverWizard.AddPage (new AudioVideoWizardPage (this,
				"Define Audio/Video Output Connections", false));

			return driverWizard;
		}

	}	//Driver
}
