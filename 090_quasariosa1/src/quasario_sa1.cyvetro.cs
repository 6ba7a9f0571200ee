/*
 * Describes one controller-amplifier driver on top of ControllerAmpBase. The constructor fills the
 * inherited input and output name, flag, binding and port lists and sets capability flags. The
 * overrides then answer fixed capability questions and build setup and editor controls on demand.
 * The static event input count is passed to the base constructor and also sizes the event name
 * array, so both always agree.
 */
using System.Collections;
using Quasario.Common.Driver.WizardPages;
using Quasario.Common.Driver.ControllerAmp;
using Quasario.Common.Driver.Controller;
using Quasario.Client;
using System.Windows.Forms;
using System.Drawing;
using Quasario.Common.Driver;
using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace quasario_sa1
{
	public partial class Driver : Quasario.Common.Driver.ControllerAmp.ControllerAmpBase
	{
		
		/// <summary>
		/// The count can be used in the base call only because it is static. Its initializer runs
		/// before any instance constructor, so the base receives 2 here.
		/// </summary>
		public Driver() : base("100054", "quasario_sa1", m_audioEventInputCount)
		{
			
			// audio output
			m_audioOutputCount = 1;

			// audio input
			m_audioInputCount = 3;
			// The array is sized by the same static count, so it holds two slots. Indexes 0 and 1
			// fill it, and a third event name would need the count raised first.
			m_AudioEventEventName = new string[m_audioEventInputCount];

			m_AudioEventEventName[0] = "Analog Audio In";
			m_AudioEventEventName[1] = "Digital Audio In";

			
			// Names and flags are parallel lists filled in step, so entry i of one matches entry i
			// of the other. The three pairs agree with m_audioInputCount = 3.
			m_audioInputNames.Add("Analog Audio In");
			m_audioInputFlags.Add(AudioInputFlags.HasGeneralAudioProperties);
			m_audioInputNames.Add("Digital Coax Audio In");
			m_audioInputFlags.Add(AudioInputFlags.HasGeneralAudioProperties);
			m_audioInputNames.Add("Digital Optical Audio In");
			m_audioInputFlags.Add(AudioInputFlags.HasGeneralAudioProperties);

			// One output name carries two binding IDs and one port setting.
			m_audioOutputNames.Add("Audio Out");
			m_audioOutputBindings.Add(4000);
			m_audioOutputBindings.Add(4001);
			m_audioOutputPorts.Add(new Quasario.Common.Driver.Controller.ControllerBase.AudioOutputPortSettings(6200,"Audio Out"));

			// specific for this driver
			m_supportsVideo = false;
			m_supportsIr = true;
			m_supportsIrCapture = false;
			m_supportsZServer2 = false;
			m_supportsZap = false;

			m_HasMediaStorage = false;
			m_DoesNTSC_Pal = false;
			m_ShowFirmwareVersion = true;
			m_ShowDisableHdmiAudioCheckbox = false;
			m_ShowVideoResolutions = false;
			m_ShowEADSPProperties = true;
			m_ShowSerialCrossoverOptions = false;
			m_SupportsAdvancedAudio = true;
			m_ShowCheckBoxDisableFrontLED = true;
			m_HasHDMIAudioOut = false;
			m_AdvancedAudioModeRequired = true;
			m_HasPlayPauseButton = true;
		}

		public override bool IsCoreOrSA
		{
			get { return true; }
		}

		public override bool IsOutDigitalAndNotBound(int proxy, int index)
		{
     
            // Only output index 1 is checked. It returns true just when the proxy has at least one
            // AUDIO_VOLUME provider binding and the first one is unbound. For example, index 0, or
            // index 1 with no such bindings, yields false.
            if (index == 1)
            {
                ArrayList bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(proxy, "AUDIO_VOLUME");
                if (bindings.Count > 0)
                {
                    return !((Quasario.Client.Binding)bindings[0]).Bound; // return if the updated item is not bound.
                }
            }
            return false;
		}

		public override bool ShouldShowMQAFullBypassButton(int outputIndex)
		{
			return false;
		}

        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                // The embedded resource is read and a new control is built on every access. The
                // resource name must match the embedded path exactly.
                Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("quasario_sa1.res.C4-sa1-Back.gif"));
                string text = "Press the button on the back of the sa1, or type the network address below.";
                return new IdentifyControl(image, text);
            }
        }

		public override string GetDocumentation()
		{
			return "http://vendor-docs.example/sa1";
		}

		protected override Form OnGetWizardForm()
		{
			// Pages appear in the order added. The bool argument chooses the input page (true) or
			// the output page (false).
			VirtualDriverWizard wizard = new VirtualDriverWizard("Triad SA1");

			wizard.AddPage(new InfoWizardPage(this, "Information"));
			wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections",true));
			wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections",false));
			
			return wizard;
		}
		 public override Control EventsControl
        {
            get
            {
                return new Quasario.Common.Driver.ControllerAmp.EventsControl(this);
            }
        }
        public override Control CommandsControl
        {
            get
            {
                return new Quasario.Common.Driver.ControllerAmp.CommandsControl(this);
            }
        }
        public override Control ConditionalsControl
        {
            get
            {
                return new Quasario.Common.Driver.ControllerAmp.ConditionalsControl(this, CodeItemType.CONDITIONAL );
            }
        }
        public override Control LoopsControl
        {
            get
            {
                // Loops reuse the conditionals control and are told apart only by
                // CodeItemType.LOOP.
                return new Quasario.Common.Driver.ControllerAmp.ConditionalsControl(this, CodeItemType.LOOP);
            }
        }
        public override Control ControlControl
        {
            get
            {
                return null;
            }
        }

public override void OnDataFromDriver(string xml)
{
	base.OnDataFromDriver(xml);
}

/// <summary>
/// Handles the surround sound option for the AudioEvents TAB.
/// </summary>
public override bool HasVirtualSurround
{
	get { return false; }
}

public override bool HasVolumeNormalization
{
	get { return false; }
}

public override bool HasSubwooferVolumeOffset
{
	get { return true; }
}

/// <summary>
/// Being public and static, it is shared by every instance. A change to it affects the base count
/// and array size of drivers constructed afterwards.
/// </summary>
public static int m_audioEventInputCount = 2; 

	}
}
