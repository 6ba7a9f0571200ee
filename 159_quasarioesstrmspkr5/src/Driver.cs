/*
 * Describes a three-input, one-output audio device to the designer by filling in fields inherited
 * from ControllerAmpBase and overriding its virtual members. The constructor sets up the input,
 * event and output tables and the capability flags before anything else reads them. Most overrides
 * return fixed answers, so the device's features are decided here and not by querying it. The UI
 * properties and the wizard method build a new control or form on every call. Only
 * IsOutDigitalAndNotBound reads live state, from the system's binding manager.
 */
using System.Drawing;
using System.Collections;
using Quasario;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.ControllerAmp;
using Quasario.Common.Driver.WizardPages;
using Quasario.Designer.Interfaces;


namespace quasario_esstrmspkr5
{
    public partial class Driver : ControllerAmpBase
    {
        /// <summary>
        /// Static so it can be passed to the base constructor before the instance exists; it also
        /// sizes the event-name array, which is filled at indexes 0 to 2, so a value below 3 makes
        /// the constructor throw.
        /// </summary>
        public static int m_audioEventInputCount = 3;

        /// <summary>
        /// The two strings and the count go straight to the base class; the constructor body then
        /// overrides or extends what the base set up.
        /// </summary>
        public Driver():base("100054", "quasario_esstrmspkr5", m_audioEventInputCount)
        {
            // Use m_audioOutputCount = 1 for a STEREO OUTPUT. Use 2 for a 7.1 OUTPUT.
            m_audioOutputCount = 1;
            
            // Need at least one input connector
            m_audioInputCount = 3;

            m_AudioEventEventName = new string[m_audioEventInputCount];
            m_AudioEventEventName[0] = "Analog Audio In";
            m_AudioEventEventName[1] = "Digital Coax Audio In";
            m_AudioEventEventName[2] = "Digital Optical Audio In";
            
            // Names and flags are added in pairs, so index i in m_audioInputNames matches index i
            // in m_audioInputFlags and the same slot in m_AudioEventEventName; only the analog
            // input is marked to be bound.
            this.m_audioInputNames.Add("Analog Audio In");
            this.m_audioInputFlags.Add( AudioInputFlags.eAIF_should_be_bound );
            
            this.m_audioInputNames.Add("Digital Coax Audio In");
            this.m_audioInputFlags.Add( AudioInputFlags.eAIF_does_not_bind );

            this.m_audioInputNames.Add("Digital Optical Audio In");
            this.m_audioInputFlags.Add( AudioInputFlags.eAIF_does_not_bind );
            
            // A single output entry gets one name, two binding values and one port setting; adding
            // a second output means extending all three lists together.
            this.m_audioOutputNames.Add("Audio Out");
            this.m_audioOutputBindings.Add(4000);
            this.m_audioOutputBindings.Add(4001);
            this.m_audioOutputPorts.Add(new AudioOutputPortSettings(6200, "Audio Out"));
            
            this.m_supportsVideo = false;
            this.m_supportsIr = false;
            this.m_supportsIrCapture = false;
            this.m_supportsZServer2 = false;
            this.m_supportsZap = false;		// Set to true if this controller device also supports data pass through.
            this.m_HasMediaStorage = false;	// Set to true if this controller device has media storage.
            this.m_DoesNTSC_Pal = false;   		// Set to true if this controller device supports NTSC/PAL/MPAL/SECAM
            this.m_ShowFirmwareVersion = true;	// Sets visibility of firmware version in Drivers Editor Info Tabs
            this.m_ShowDisableHdmiAudioCheckbox = false; // Sets visibility of the disable HDMI audio setting in the property pages
            this.m_ShowVideoResolutions = false; // Sets visibilty of the Resolution Checkboxes
            this.m_ShowEADSPProperties = true;	// Sets visibility of EA DSP Properties
            this.m_ShowSerialCrossoverOptions = false; // Sets visibility of Serial Cross over and Xpivot options
            this.m_SupportsAdvancedAudio = true;
            this.m_ShowCheckBoxDisableFrontLED = true; //Sets visibility of check box
            this.m_HasHDMIAudioOut = false;
            this.m_AdvancedAudioModeRequired = true;
            this.m_HasPlayPauseButton = true;
        }
        
        #region IsCoreOrSA
        public override bool IsCoreOrSA
        {
            get
            {
                return true;
            }
        }
        #endregion // IsCoreOrSA
        
        /// <summary>
        /// Only output index 1 is checked: it returns the negation of the Bound flag on the first
        /// AUDIO_VOLUME provider binding for the proxy. For example, index 0 gives false; index 1
        /// with an unbound first binding gives true, and with no such bindings it gives false.
        /// </summary>
        public override bool IsOutDigitalAndNotBound( int proxy, int index )
        {
            bool bOutputDigAndNotBound = false;
            if( index == 1 )
            {
                ArrayList retBindingVolume = C4System.Instance.BindingManager.GetProviderBindingsByClass( proxy         , "AUDIO_VOLUME" );
                if( retBindingVolume.Count > 0 )
                {
                    return !((Binding)retBindingVolume[0]).Bound;
                }
            }
            return bOutputDigAndNotBound;
        }
        
        /// <summary>
        /// Returns false for every output index.
        /// </summary>
        public override bool ShouldShowMQAFullBypassButton(int outputIndex)
        {
            return false;
        }
        
        
        #region IdentifyControl
        /// <summary>
        /// Each read opens the embedded image stream and builds a new control; the resource name
        /// must match the embedded resource exactly, including its namespace and folder prefix.
        /// </summary>
        public override System.Windows.Forms.Control IdentifyControl
        {
            
            get
            {

                Image _imgControl  =  Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("quasario_esstrmspkr5.res.C4-sa1-Back.gif"));
                string _strMessage = "Press the button on the back of the sa1, or type the network address below.";
                return new Quasario.Common.Driver.IdentifyControl(_imgControl, _strMessage);
                
            }
        }
        #endregion
        #region GetDocumentation
        public override string GetDocumentation()
        {
            return "http://sa-docs.example/sa1";
        }
        #endregion // GetDocumentation
        #region OnGetWizardForm
        /// <summary>
        /// Pages are shown in the order added: information, then inputs (true), then outputs
        /// (false).
        /// </summary>
        protected override System.Windows.Forms.Form OnGetWizardForm()
        {
            VirtualDriverWizard RetForm = new VirtualDriverWizard("sa1");

            RetForm.AddPage(new InfoWizardPage(this, "Information"));
            RetForm.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            RetForm.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));

            return RetForm;
        }
        #endregion
        #region EventsControl
        /// <summary>
        /// A new control is built on every read, so callers should keep the instance they get
        /// rather than reading the property again.
        /// </summary>
        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new Quasario.Common.Driver.ControllerAmp.EventsControl(this);
            }
        }
        #endregion
        #region CommandsControl
        public override System.Windows.Forms.Control CommandsControl
        {
            get
            {
                return new Quasario.Common.Driver.ControllerAmp.CommandsControl(this);
            }
        }
        #endregion
        #region ConditionalsControl
        public override System.Windows.Forms.Control ConditionalsControl
        {
            get
            {
                // The same control class serves both conditionals and loops; the CodeItemType
                // argument selects which, and LoopsControl below passes eLoop.
                return new Quasario.Common.Driver.ControllerAmp.ConditionalsControl(this, CodeItemType.eConditional);
            }
        }
        #endregion
        #region LoopsControl
        public override System.Windows.Forms.Control LoopsControl
        {
            get
            {
                return new Quasario.Common.Driver.ControllerAmp.ConditionalsControl(this, CodeItemType.eLoop);
            }
        }
        #endregion
        #region ControlControl
        public override System.Windows.Forms.Control ControlControl
        {
            get
            {
                // Returns null rather than a control, unlike the neighbouring properties.
                return null;
            }
        }
        #endregion
        #region OnDataFromDriver
        /// <summary>
        /// Only forwards the XML to the base class, so any device-specific handling would go after
        /// this call.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            base.OnDataFromDriver(xml);
        }
        #endregion
        
        public override bool HasVirtualSurround
        {
            get { return false; }
        }
        
        public override bool HasVolumeNormalization
        {
            get { return false; }
        }
        
        /// <summary>
        /// Of these three audio features, only the subwoofer volume offset is reported as present.
        /// </summary>
        public override bool HasSubwooferVolumeOffset
        {
            get { return true; }
        }
    }
}
