/*
 * Declares a controller driver with identifier "100054" and name "melvanex", with two audio
 * outputs, video and IR support, and no IR capture, ZServer2 or Zap. It supplies an identify
 * control built from an embedded animated image and a three-page setup wizard.
 */
namespace melvanex
{
    using System.Drawing;
    using System.Windows.Forms;
    using Quasario.Common.Driver;
    using Quasario.Common.Driver.WizardPages;
    using Quasario.Common;

    public class Driver : Quasario.Common.Driver.Controller.ControllerBase
    {
        public Driver()
            : base("100054", "melvanex")
        {
            // Two outputs, matching the two bindings added next.
            m_audioOutputCount = 2;

            m_audioOutputBindings.Add(4000);
            m_audioOutputBindings.Add(4001);

            m_supportsVideo = true;
            m_supportsIr = true;
            m_supportsIrCapture = false;
            m_supportsZServer2 = false;
            m_supportsZap = false;
        }

        public override Control IdentifyControl
        {
            get
            {
                // Each get loads a new bitmap; if the embedded resource name doesn't match, the
                // stream is null and loading fails.
                Bitmap bmp = Bitmap.FromStream(GetType().Assembly.GetManifestResourceStream("melvanex.res.htc_ani.gif")) as Bitmap;
                string sMessage = "Press the button on the front of the Home Theater Controller, or type the network address below.";
                return new IdentifyControl(bmp, sMessage);
            }
        }

        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("Home Theater Controller");

            wizard.AddPage(new InfoWizardPage(this, "Information"));
            // The final argument is true for the input page and false for the output page below.
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));

            return wizard;
        }
    }
}
