/*
 * Sets up a controller driver for the HC500 by filling base-class fields in the constructor: three
 * stereo audio outputs, plus video, IR, IR capture and media storage flags. It also supplies an
 * identify control with an embedded back-panel image, and a three-page setup wizard.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;

namespace quasario_hc500
{
    public class Driver : ControllerBase
    {
        public Driver()
            : base("100054", "quasario_hc500")
        {

            // Names and bindings are added in the same order, so index 0 holds both "Stereo Audio
            // Out 1" and 4000.
            m_audioOutputCount = 3;
            m_audioOutputNames.Add("Stereo Audio Out 1");
            m_audioOutputNames.Add("Stereo Audio Out 2");
            m_audioOutputNames.Add("Stereo Audio Out 3");
            m_audioOutputBindings.Add(4000);
            m_audioOutputBindings.Add(4001);
            m_audioOutputBindings.Add(4002);

            m_supportsVideo = true;
            m_supportsIr = true;
            m_supportsIrCapture = true;
            m_supportsZServer2 = true;
            m_supportsZap = true;

            m_HasMediaStorage = true;
        }

        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                // A new image is loaded on every get. The resource name must match the embedded
                // file's full manifest name, or GetManifestResourceStream returns null.
                Image image = Image.FromStream( GetType().Assembly.GetManifestResourceStream("quasario_hc500.res.C4-HC500-Back.gif") );                
                string text = "Press the button on the back of the Home Controller HC500, or type the network address below.";                
                return new IdentifyControl(image, text);
            }
        }

        protected override System.Windows.Forms.Form OnGetWizardForm()
        {
            VirtualDriverWizard form = new VirtualDriverWizard("HC-500");

            form.AddPage(new InfoWizardPage(this, "Information"));
            // The flag is true here for the input page and false below for the output page.
            form.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            form.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));

            return form;

        }
    }

}
