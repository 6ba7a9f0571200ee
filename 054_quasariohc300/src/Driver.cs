/*
 * Sets up the HC300 controller driver: the constructor passes an id and name to the base class and
 * sets capability flags plus two stereo audio outputs. Reading IdentifyControl builds a new
 * identification view from an embedded image each time, and OnGetWizardForm assembles a three-page
 * setup wizard.
 */
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace quasario_hc300{
	public class Driver : Quasario.Common.Driver.Controller.ControllerBase
	{

		public Driver() : base("100054", "quasario_hc300")
		{

	       m_audioOutputCount = 2;
	       // Names and bindings are added in the same order, so index 0 pairs "Stereo Audio Out 1"
	       // with 4000 and index 1 pairs "Stereo Audio Out 2" with 4001.
	       m_audioOutputNames.Add("Stereo Audio Out 1");
	       m_audioOutputNames.Add("Stereo Audio Out 2");
	       m_audioOutputBindings.Add(4000);
	       m_audioOutputBindings.Add(4001);
	       
	       m_supportsVideo  = true;
	               
	       m_supportsIr = true;
	       m_supportsIrCapture = true;
	       
	       m_supportsZServer2 = true;
	       m_supportsZap = true;
	       
	       m_HasMediaStorage = false;
		}

        public override System.Windows.Forms.Control IdentifyControl
        {
            get { 

               // The resource name must match the embedded file's manifest name exactly.
               System.Drawing.Image img = System.Drawing.Image.FromStream(GetType().Assembly.GetManifestResourceStream("quasario_hc300.res.C4-HC300-Back.gif"));
               string strMsg = "Press the button on the back of the Home Controller HC300, or type the network address below.";

               return new IdentifyControl(img, strMsg);
            }
        }


		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			VirtualDriverWizard WizardForm = new VirtualDriverWizard("HC-300");
		
			WizardForm.AddPage(new InfoWizardPage(this, "Information"));
		
			// Pages appear in the order they are added; the final argument is true for the input
			// page and false for the output page.
			WizardForm.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
			WizardForm.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
			
			return WizardForm;
		}
		
	}


}
