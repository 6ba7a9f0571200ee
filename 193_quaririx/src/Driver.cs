/*
 * Sets up a media controller driver. The constructor fills base-class fields with three stereo
 * audio outputs, their numeric bindings and the feature flags. IdentifyControl builds the
 * identification screen from an embedded animated image, and the wizard override assembles a
 * three-page setup wizard.
 */
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using Quasario.Common.Driver.Controller;
using System.Drawing;

namespace quaririx
{
	public class Driver : ControllerBase
	{
		public Driver() : base( "100001", "quaririx" )
		{
			this.m_audioOutputCount = 3;
			this.m_audioOutputNames.Add( "Stereo Audio Out 1" );
			this.m_audioOutputNames.Add( "Stereo Audio Out 2" );
			this.m_audioOutputNames.Add( "Stereo Audio Out 3" );

			// Bindings are added in the same order as the names above, one per output, so both
			// lists line up by index with the count of three.
			this.m_audioOutputBindings.Add( 4000 );
			this.m_audioOutputBindings.Add( 4001 );
			this.m_audioOutputBindings.Add( 4002 );

			this.m_supportsVideo = true;
			this.m_supportsIr = true;
			this.m_supportsIrCapture = false;
			this.m_supportsZServer2 = false;
			this.m_supportsZap = false;
			this.m_HasMediaStorage = true;
		}

		public override Control IdentifyControl
		{
			get
			{
				// A new image and control are built on every read of this property.
				Image image = Image.FromStream( this.GetType().Assembly.GetManifestResourceStream( "quaririx.res.media_controller_identifyAni.gif" ) );

				string instructionText = "Press the select dial on the Media Controller, or type the network address below.";

				return new IdentifyControl( image, instructionText );
			}
		}

		protected override Form OnGetWizardForm()
		{
            // Default Wizard
            VirtualDriverWizard wizard = new VirtualDriverWizard( "Media Controller" );

            wizard.AddPage( new InfoWizardPage( this, "Information" ) );
            // The boolean picks the page's direction: true here for inputs, false below for
            // outputs; pages show in the order added.
            wizard.AddPage( new AudioVideoWizardPage( this, "Define Audio/Video Input Connections", true ) );
            wizard.AddPage( new AudioVideoWizardPage( this, "Define Audio/Video Output Connections", false ) );

			return wizard;
		}
	}
}
