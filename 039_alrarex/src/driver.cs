/*
 * Defines a device driver that passes an identifier and a name to its base controller class, then
 * sets inherited audio lists and capability flags in its constructor. It also supplies an
 * identification control built from an embedded image and instruction text, and a wizard form with
 * an information page followed by input and output connection pages.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;

namespace alrarex
{
	public class Driver : ControllerBase
	{
		public Driver()
			: base("100054", "alrarex")
		{
			// The count of 1 matches the single name and the single binding added next.
			m_audioOutputCount = 1;
			m_audioOutputNames.Add("Stereo Audio Out 1");
			m_audioOutputBindings.Add(4000);
			
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6200, "Stereo Audio Out"));
			m_audioOutputPorts.Add(new AudioOutputPortSettings(6202, "HDMI Out"));
			
			m_supportsVideo 		= true;
			m_supportsIr 			= true;
			m_supportsIrCapture 	= true;
			m_supportsZServer2 		= true;
			m_supportsZap 			= true;
			m_HasMediaStorage 		= false;
			m_DoesNTSC_Pal 			= false;

			m_ShowFirmwareVersion	= true;
			m_ShowVideoResolutions	= true;
			m_SupportsAdvancedAudio	= true;
			m_HasHDMIAudioOut		= true;
        }

		public override System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				// Each read of the property loads the embedded image again and builds a new
				// control.
				System.Drawing.Image s = System.Drawing.Image.FromStream( GetType().Assembly.GetManifestResourceStream( "alrarex.res.C4-HC250-Back.gif" ) );
				string text = "Press the button on the back of the Home Controller HC250, or type the network address below.";
				return new Quasario.Common.Driver.IdentifyControl( s, text );
			}

        }

		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			VirtualDriverWizard wizardPagesForm = new VirtualDriverWizard( "HC-250" );
			wizardPagesForm.AddPage( new InfoWizardPage( this, "Information" ) );
			// The true flag goes with the input page and false with the output page; pages are
			// added in this order.
			wizardPagesForm.AddPage( new AudioVideoWizardPage( this, "Define "
				+ "Audio/Video Input Connections", true ) );
			wizardPagesForm.AddPage( new AudioVideoWizardPage( this, "Define "
				+ "Audio/Video Output Connections", false ) );
			return wizardPagesForm;
		}

    }
}
