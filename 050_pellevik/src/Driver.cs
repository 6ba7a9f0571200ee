using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;

using Quasario.Common.Driver;	// Needed for all drivers to give you access to the DriverBase class
using Quasario.Common.Driver.WizardPages;
using Quasario.Common.Driver.Controller;
using Quasario.Common;
using Quasario.Client;
using Binding = Quasario.Client.Binding;

namespace pellevik
{
	// This is the main class for the driver. It must be derived from the Quasario.Common.Driver.DriverBase base class.
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class Driver : ControllerBase
    {
        public Driver()
        : base("100054", "pellevik")
        {
            // The names, flags and bindings lists are read in step by index, so each gets exactly
            // one entry to match the single output counted here.
            m_audioOutputCount = 1;
            m_audioOutputNames.Add("SPDIF Audio Out");
            m_audioOutputFlags.Add(AudioOutputFlags.ANALOG_AUDIO_OUT | AudioOutputFlags.STEREO_OUT | AudioOutputFlags.DIGITAL_AUDIO_OUT);
            m_audioOutputBindings.Add(4000);
            m_audioOutputPorts.Add(new ControllerBase.AudioOutputPortSettings(6200, "Digital Audio Out"));
            m_audioOutputPorts.Add(new ControllerBase.AudioOutputPortSettings(6201, "HDMI Out"));

            // Serial ports 1 and 2 are offered as crossover-capable when the crossover options are
            // shown.
            m_serialCrossOverPorts.Add(1);
            m_serialCrossOverPorts.Add(2);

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
            m_ShowSerialCrossoverOptions = true;
            m_SupportsAdvancedAudio = true;
            m_HasHDMIAudioOut = true;
        }

        public override bool IsCoreOrSA { get { return true; } }

        public override bool IsOutDigitalAndNotBound(int proxy, int index)
        {
 	 	 	// Only output index 0 can report as a digital output with no volume binding; every
 	 	 	// other index returns false.
 	 	 	if (index == 0)
            {
 	 	 	    // Only the first AUDIO_VOLUME binding is checked. If the proxy has none, the
 	 	 	    // method falls through and returns false.
 	 	 	    ArrayList arrAudioVolume = C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
 	 	 	    // Check if audio volume binding exists and then check if it's bound
 	 	 	    // if the binding is not bound, then it can be used as a fixed volume check
                if (arrAudioVolume.Count >= 1)
 	 	 	        return (!((Binding)arrAudioVolume[0]).Bound);
            }

 	 	    return false;
        }

        public override bool ShouldShowMQAFullBypassButton(int outputIndex) { return false; }

		// This defines the image and the text that is listed under the "Identify this controller"
		// control in the Composer Pro device "Configuration" tab.
		public override Control IdentifyControl
		{
			get
			{
                // The name must match the embedded resource path exactly. If no resource matches,
                // the stream is null and loading the image fails.
                Stream theStream = GetType().Assembly.GetManifestResourceStream("pellevik.res.Core-1-ID.png");
				// GDI+ needs the source stream open for as long as the image lives, so the stream
				// is not disposed here.
				Image image = Image.FromStream( theStream );
				string message = "Press the button on the back of the CORE1, or type the network address below.";
				return (Control) new IdentifyControl(image, message);
			}
		}

		// This defines the documentation that shows when this driver is selected in Composer.
		public override string GetDocumentation()
		{
            return "http://docs.example/core";
		}

        // This defines the Set Up Wizard that appears for this driver in Composer.
		protected override Form OnGetWizardForm()
		{
            // Pages appear in the order they are added: information first, then inputs (true),
            // then outputs (false).
            VirtualDriverWizard wizard = new VirtualDriverWizard("CORE1");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false ));

			return wizard;
		}

        public override Control ControlControl
        {
            get
            {
                return null;
            }
        }
    }
}
