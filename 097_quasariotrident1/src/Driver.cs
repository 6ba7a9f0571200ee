/*
 * Describes an audio-only amplifier to the designer. The constructor fills the base class's
 * capability lists with three named audio inputs, each with a flag, and one output with bindings
 * and a port setting. It then turns off video, IR and media features while turning on advanced
 * audio, firmware display and front-LED options. Each UI property builds a fresh control tied to
 * this driver, and the wizard shows an information page, then input and output connection pages.
 * Range-checked lookups return a binding from the base's input or output info arrays, or -1, and
 * the status request sends its query only when a binding exists.
 */
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.ControllerAmp;
using Quasario.Common.Driver.WizardPages;
using Quasario.Designer.Interfaces;
using System.Reflection;

namespace quasario_trident1
{
    /// <summary>
    /// Quasario amplifier driver
    /// </summary>
    public class Driver : ControllerAmpBase
    {
        /// <summary>
        /// Static because the constructor passes it to base(...), where instance fields cannot be
        /// read yet; it also sizes the event name array below, so it must stay at least 2 for both
        /// assignments to fit.
        /// </summary>
        public static int m_audioEventInputCount = 2; //analog and coax

        private bool m_HasBeenInitialized;

        public Driver()
            : base("100054", "quasario_trident1", m_audioEventInputCount)
        {

            #region Driver Capabilities
            m_audioOutputCount = 1;

            // The names list and the flags list are each appended in the same order (analog, coax,
            // optical), so entry i of one pairs with entry i of the other; this count also bounds
            // GetInputAudioBinding.
            m_audioInputCount = 3;
            m_AudioEventEventName = new string[m_audioEventInputCount];
            m_AudioEventEventName[0] = "Analog Audio In";
            m_AudioEventEventName[1] = "Digital Audio In";

            m_audioInputNames.Add("Analog Audio In");

            // Only the analog input gets NO_VOLUME_LOCK; both digital inputs get DEFAULT.
            m_audioInputFlags.Add(AudioInputFlags.NO_VOLUME_LOCK);

            m_audioInputNames.Add("Digital Coax Audio In"); //Digital Coax audio input

            m_audioInputFlags.Add(AudioInputFlags.DEFAULT);

            m_audioInputNames.Add("Digital Optical Audio In"); //Digital optical audio input

            m_audioInputFlags.Add(AudioInputFlags.DEFAULT);

            m_audioOutputNames.Add("Audio Out");
            // Two binding values are added for the single output name.
            m_audioOutputBindings.Add(4000);
            m_audioOutputBindings.Add(4001);

            m_audioOutputPorts.Add(new AudioOutputPortSettings(6200, "Audio Out"));
            #endregion

            m_supportsVideo = false;
            m_supportsIr = false;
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
        }

        public override void Initialize()
        {
            // The base setup runs before the initialization and advanced-audio checks.
            base.Initialize();
            // Check the Initialization
            CheckInitialization();
            CheckForAdvancedAudio();
        }

        public override string GetDocumentation()
        {
            return "http://speakers.example/nimbusamp";
        }

        public bool HasBeenInitialized
        {
            get { return m_HasBeenInitialized; }
        }

        public override Control IdentifyControl
        {
            get
            {
                // The resource name must match the embedded resource exactly; the image is loaded
                // again on every read of this property.
                Image icon = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("quasario_trident1.res.C4-TRIDENT1-Back.png"));
                string message = "Press the button on the back of the Nimbus Amp, or type the network address below.";

                return new IdentifyControl(icon, message);
            }
        }

        public override Control EventsControl
        {
            get
            {
                return new EventsControl(this);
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
                return new ConditionalsControl(this, CodeItemType.IfConditional);
            }
        }

        public override Control LoopsControl
        {
            get
            {
                // Uses the same control as ConditionalsControl, with WhileConditional instead of
                // IfConditional to build loops.
                return new ConditionalsControl(this, CodeItemType.WhileConditional);
            }
        }

        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wiz = new VirtualDriverWizard("TRIDENT1");
            wiz.AddPage(new InfoWizardPage(this, "Information"));
            wiz.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wiz.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return wiz;
        }

        public int GetInputAudioBinding(int InputIndex)
        {
            // With m_audioInputCount at 3, indexes 0 to 2 read InputInfoArray; index 3 or -1
            // returns -1, which callers treat as no binding.
            if (InputIndex >= 0 && InputIndex < m_audioInputCount)
            {
                return InputInfoArray[InputIndex].AudioBinding;
            }
            else
            {
                return -1;
            }
        }

        public int GetOutputAudioBinding(int OutputIndex)
        {
            if (OutputIndex >= 0 && OutputIndex < m_audioOutputCount)
            {
                return OutputInfoArray[OutputIndex].AudioBinding;
            }

            return -1;
        }

        private void RequestOutputStatus(int OutputNum)
        {
            // An out-of-range output number yields -1, so no command is sent.
            int binding = GetOutputAudioBinding(OutputNum);
            if(binding != -1)
            {
                DriverCommand cmd = new DriverCommand(0, "QUERY_OUTPUT_STATUS", "Query Status", true);
                // The binding is sent as the text of an INTEGER parameter, and the command's
                // serialized Data goes to the device.
                cmd.AddStaticParameter("OUTPUT", "INTEGER", binding.ToString());
                DataToDriver(cmd.Data);
            }
        }

        public override void OnDataFromDriver(string xml)
        {
            // Adds no parsing of its own; all incoming data is handled by the base class.
            base.OnDataFromDriver(xml);
        }
    }
}
