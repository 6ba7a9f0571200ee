/*
 * Drives the device through XML messages. Commands go out through DataToDriver, and
 * OnDataFromDriver searches each incoming message for backlight, click, room-volume, version,
 * online and volume-level elements. Each parsed value goes through a property setter, which stores
 * it and raises OnDataChange or OnVersion. Volumes are range-checked, and UpdateDisplay is raised
 * once per message for the control page. The driver also registers the two shortcut events and
 * builds the designer pages and the wizard, creating a new control on each property read.
 */
namespace meldero
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Xml;
    using Quasario.Common;
    using Quasario.Common.Driver;
    using Quasario.Common.Driver.WizardPages;

    /// <summary>
    /// Carries a snapshot of all four settings, in the order the Driver properties hold them,
    /// whichever one changed.
    /// </summary>
    public delegate void EventDataChanged( byte backlightLevel, byte backlightPresetLevel, bool clickState, bool volumeFollowsRoom );

    public delegate void EventVersion( string version );

	public class Driver : ProxyProtocolBase
    {
        /// <summary>
        /// Parameter and command names for building DriverCommand objects; ControlControl writes
        /// "OUTPUT" and "LEVEL" as literals rather than using these constants.
        /// </summary>
        public const String c_ParamButtonIDStr          = "BUTTON_ID";
        public const String c_ParamStateStr             = "STATE";
        public const String c_OutputParamString         = "OUTPUT";
        public const String c_LevelParamString          = "LEVEL";
        public const String c_NotifyTextString          = "NOTIFY_TEXT";
        public const String c_NotifyDurationString      = "NOTIFY_DURATION";
        public const String c_NotifyShortcutClearString = "NOTIFY_SHORTCUTCLR";
        public const String c_ModeParamString           = "MODE";
        public const String c_TimeParamString           = "TIME";
        public const String c_MessageParamString        = "MESSAGE";
        public const String c_DelayParamString          = "DELAY";
        public const String c_ImageParamString          = "IMGURL";
        public const String c_ImageSizeString           = "SIZE";
        public const String c_OKButtonString            = "SHOWOK";
        
        public const String BacklightLevelString        = "SET_BACKLIGHT";
        public const String BacklightPresetLevelString  = "SET_BACKLIGHT_PRESET";
        public const String SpeakerClickStateString     = "SET_CLICK_STATE";
        public const String VolumeFollowsRoomStateString = "SET_VOLUME_FOLLOW_ROOM";
        public const String PlayClickString             = "MAKE_CLICK";

        public const String ScreenSaverModeString       = "SET_SCREENSAVER_MODE";
        public const String ScreenSaverStartTimeString  = "SET_SCREENSAVER_START_TIME";
        public const String CustomDisplayMediaString    = "CUSTOM_DISPLAY_MEDIA";
        public const String CustomDisplayTimeString     = "CUSTOM_DISPLAY_TIME";
        public const String CustomDisplayDateString     = "CUSTOM_DISPLAY_DATE";
        public const string CustomDisplayTempString     = "CUSTOM_DISPLAY_TEMP";
        public const String CustomDisplayPhotoString    = "CUSTOM_DISPLAY_PHOTO";
        public const String CustomPhotoShuffleString    = "CUSTOM_PHOTO_SHUFFLE";
        public const String CustomPhotoIntervalString   = "CUSTOM_PHOTO_INTERVAL";

        public const String ShowPopupString             = "SHOW_POPUP";
        public const String HidePopupString             = "HIDE_POPUP";

        public const String SetStatusMessageString      = "SET_STATUS";
        public const String ClearStatusMessageString    = "CLEAR_STATUS";


        // protocol variables
        private const int        c_DefaultAudioVolume = 0;

        // Volume can only be between these values
        private const int        c_AudioVolumeMax     = 100;
        private const int		 c_AudioVolumeMin     = 0;

        /// <summary>
        /// Starts true, while the other settings start at their type defaults: zero for both
        /// backlight levels and false for room-following.
        /// </summary>
        private bool m_clickState = true;
        private string m_DriverVersion = "";
        public event EventDataChanged OnDataChange;
        public event EventVersion OnVersion;

        #region Constructors
        public Driver( )
            : base( "100040", "meldero" )
        {
            // The press event, which EventsControl reads from the driver's list by its ID.
            m_events.Add( new DriverEvent( (int)EventId.SHORTCUT, "When NAME bottom button is pressed" ) );
            // Added second, after the press event; EventsControl builds an equal release event
            // itself.
            m_events.Add( new DriverEvent( (int)EventId.SHORTCUTRELEASE, "When NAME bottom button is released" ) );
        }
        #endregion

        /// <summary>
        /// Every setter raises OnDataChange with all four current settings, even when the value is
        /// unchanged, so a listener can refresh them together.
        /// </summary>
        public byte BacklightLevel
        {
            get { return m_backlightLevel; }
            set
            {
                m_backlightLevel = value;
                if( OnDataChange != null )
                {
                    OnDataChange( m_backlightLevel, m_backlightPresetLevel, m_clickState, m_volumeFollowsRoom );
                }
            }
        }

        public byte BacklightPresetLevel
        {
            get { return m_backlightPresetLevel; }
            set
            {
                m_backlightPresetLevel = value;
                if( OnDataChange != null )
                {
                    OnDataChange( m_backlightLevel, m_backlightPresetLevel, m_clickState, m_volumeFollowsRoom );
                }
            }
        }

        public bool ClickState
        {
            get { return m_clickState; }
            set
            {
                m_clickState = value;
                if( OnDataChange != null )
                {
                    OnDataChange( m_backlightLevel, m_backlightPresetLevel, m_clickState, m_volumeFollowsRoom );
                }
            }
        }

        public bool VolumeFollowsRoom
        {
            get { return m_volumeFollowsRoom; }
            set
            {
                m_volumeFollowsRoom = value;
                if( OnDataChange != null )
                {
                    OnDataChange( m_backlightLevel, m_backlightPresetLevel, m_clickState, m_volumeFollowsRoom );
                }
            }
        }

        /// <summary>
        /// Write-only: the version text is stored and passed to OnVersion.
        /// </summary>
        public string MiniVersion
        {
            set
            {
                m_DriverVersion = value;
                if( OnVersion != null )
                {
                    OnVersion( m_DriverVersion );
                }
            }
        }
        /// <summary>
        /// Only sends the request; the levels are read only when a VolumeLevels element later comes
        /// through OnDataFromDriver.
        /// </summary>
        public void GetStereoVolumes()
        {
            DriverCommand GetVolumeCommand = new DriverCommand("GET_VOLUME_LEVELS");
            DataToDriver(GetVolumeCommand.Data);
        }

        /// <summary>
        /// Each element is searched for anywhere in the document and handled on its own, so one
        /// message may update several settings, and the setters fire their events in the order
        /// below.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument serializer = new XmlDocument();
            serializer.LoadXml(xml);

            XmlNode node = serializer.SelectSingleNode("//backlight_changed");

            if (node != null)
            {
                // Reads the hex text as 0 to 255 and scales it to a percent: "80" is 128, and 128
                // / 255 * 100 = 50.2, which Convert.ToByte rounds to 50; "FF" gives 100.
                int convert = Convert.ToInt16(node.InnerXml, 16);
                double temp = Convert.ToDouble(convert);

                temp = temp / 255;
                temp = temp * 100;

                // Hex above FF would scale past 100; for example "1FF" is 511, about 200.4, so the
                // value is capped at 100 before it is converted to a byte.
                if (temp > 100.0)
                {
                    temp = 100.00f;
                }

                BacklightLevel = Convert.ToByte(temp);
            }

            node = serializer.SelectSingleNode("//backlight_preset_changed");

            if (node != null)
            {
                // Uses the same hex-to-percent scaling and cap as the current backlight level.
                int convert = Convert.ToInt16(node.InnerXml, 16);
                double temp = Convert.ToDouble(convert);

                temp = temp / 255;
                temp = temp * 100;

                if (temp > 100.0)
                {
                    temp = 100.00f;
                }

                BacklightPresetLevel = Convert.ToByte(temp);
            }

            node = serializer.SelectSingleNode("//click_state_changed");

            if (node != null)
            {
                // Only the exact text "on" turns the state on; any other text, including "On" or
                // empty text, turns it off.
                if (node.InnerText == "on")
                {
                    ClickState = true;
                }
                else
                {
                    ClickState = false;
                }
            }

			node = serializer.SelectSingleNode("//volume_follow_room_changed");

			if (node != null)
			{
				// Follows the same "on" rule as the click state.
				if (node.InnerText == "on")
				{
					VolumeFollowsRoom = true;
				}
				else
				{
					VolumeFollowsRoom = false;
				}
			}

            node = serializer.SelectSingleNode("//version");

            if (node != null)
            {
                // InnerXml keeps any markup inside the element, not only its text.
                MiniVersion = node.InnerXml;		
            }

            node = serializer.SelectSingleNode("//online_changed");
            if (node != null)
            {
                // bool.Parse accepts "true" or "false" in any letter case; only true triggers a
                // GET_PROPERTIES request.
                if (bool.Parse(node.InnerXml))
                {
                    DriverCommand serialDataRequest = new DriverCommand("GET_PROPERTIES");
                    DataToDriver(serialDataRequest.Data);
                }
            }

            node = serializer.SelectSingleNode("//VolumeLevels");

            if (node != null)
            {
                // Walks the child nodes of VolumeLevels and parses each one's content as an
                // integer; names other than Volume1 and Volume2 are parsed but ignored. For
                // example, Volume1 40 and Volume2 150 set AudioVolume1 to 40 and leave
                // AudioVolume2 unchanged, because the setter drops values over 100.
                for (XmlNode channel = node.FirstChild; channel != null; channel = channel.NextSibling)
                {
                    string type = channel.LocalName;
                    String cleanString = channel.InnerXml;
                    Int32 volume = Int32.Parse(cleanString);

                    switch (type)
                    {
                        case "Volume1":
                            AudioVolume1 = volume;
                            break;
                        case "Volume2":
                            AudioVolume2 = volume;
                            break;
                    }
                }
            }
			// Raised after every message, whether or not it held volume data, so the control page
			// redraws from the stored volumes each time.
			if (UpdateDisplay != null)
			{
				UpdateDisplay();
			}
		}

		/// <summary>
		/// ControlControl subscribes on Load and unsubscribes on Dispose, and its handler marshals
		/// the call to the UI thread.
		/// </summary>
		public event EventHandlerDisplayUpdate UpdateDisplay;

		#region Volume Control Data

        public int AudioVolume1
        {
            get
            {
                return m_AudioVolume1;
            }
            set
            {
                // Values outside 0 to 100 are dropped silently and the previous volume is kept,
                // which keeps the track bars' Value in range.
                if ((value >= c_AudioVolumeMin) && (value <= c_AudioVolumeMax))
                {
                    m_AudioVolume1 = value;
                }
            }
        }

		public int AudioVolume2
		{
			get
			{
				return m_AudioVolume2;
			}
			set
			{
				if ((value >= c_AudioVolumeMin) && (value <= c_AudioVolumeMax))
				{
					m_AudioVolume2 = value;
				}
			}
		}
    	#endregion

        /// <summary>
        /// Pages appear in the order they are added: the information page first, then the
        /// audio/video output page.
        /// </summary>
        protected override Form OnGetWizardForm()
        {
            //We always have an info wizard page. This should stay the same for all driver's 
            //except you can change the string argument to the title of your driver's wizard.
            VirtualDriverWizard myWizard = new VirtualDriverWizard("Media Controller");
            myWizard.AddPage(new InfoWizardPage(this, "Information"));
            myWizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return myWizard;
        }

        #region Property Editors

        /// <summary>
        /// Each property editor getter creates a new control bound to this driver on every read;
        /// conditionals and loops share one control class, told apart by CodeItemType.
        /// </summary>
        public override System.Windows.Forms.Control ConditionalsControl
        {
            get
            {
                return new ConditionalsControl(this, Quasario.Designer.Interfaces.CodeItemType.Conditional);
            }
        }
        public override System.Windows.Forms.Control LoopsControl
        {
            get
            {
                return new ConditionalsControl(this, Quasario.Designer.Interfaces.CodeItemType.Loop);
            }
        }

        public override System.Windows.Forms.Control CommandsControl
        {
            get
            {
                return new CommandsControl(this);
            }
        }

        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new EventsControl(this);
            }
        }

        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                return new PropertiesControl(this);
            }
        }

        // used for idenitifying drivers in a project
        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                // Reads the embedded image resource by its manifest name each time this property
                // is read.
                System.Drawing.Image image = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("meldero.res.mini_touch.gif"));
                string helpText = "Press the select dial on the Mini Touch Screen, or type the network address below.";
                return new Quasario.Common.Driver.IdentifyControl(image, helpText);
            }
        }

        /// <summary>
        /// Gives the volume page a reference to this driver, which the page uses for UpdateDisplay,
        /// the volume values and sending commands.
        /// </summary>
        public override System.Windows.Forms.Control ControlControl
        {
            get
            {
                return new ControlControl(this);
            }
        }

        #endregion

        	
		#region Class Variables

		private byte m_backlightLevel;
		private byte m_backlightPresetLevel;
		private bool m_volumeFollowsRoom;
		/// <summary>
		/// Both volumes start at c_DefaultAudioVolume, which is zero, until a VolumeLevels message
		/// sets them.
		/// </summary>
		private int m_AudioVolume1 = c_DefaultAudioVolume;
		private int m_AudioVolume2 = c_DefaultAudioVolume;

		#endregion
	}
}
