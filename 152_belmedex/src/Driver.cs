/*
 * Acts as the proxy for an in-wall touch screen. It holds the screen's backlight, click,
 * animation, message and two volume settings, turns XML messages from the device into property
 * updates, and sends commands back through DataToDriver. Each property setter raises OnDataChange
 * or OnVersion so editor views can follow the device. OnDataFromDriver also raises UpdateDisplay
 * once at the end of every message, which ControlControl uses to redraw its trackbars.
 * CheckInitialization registers the two shortcut-button events that EventsControl later reads, and
 * the Tabs region hands out a new editor control on each request.
 */
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using Quasario.Designer.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace belmedex
{
    public class Driver : Quasario.Common.Driver.ProxyProtocolBase
    {
        public const string c_ParamButtonIDStr = "BUTTON_ID";
        public const string c_ParamStateStr = "STATE";

        /// <summary>
        /// Standard protocol param indicating the output for output commands.
        /// </summary>
        public const string c_OutputParamString = "OUTPUT";

        /// <summary>
        /// Standard protocol param identifying the sound Level.
        /// </summary>
        public const string c_LevelParamString = "LEVEL";

        /// <summary>
        /// Standard protocol param identifying the desired mode setting.
        /// </summary>
        public const string c_ModeParamString = "MODE";

        /// <summary>
        /// Standard protocol param indicating the duration in seconds
        /// </summary>
        public const string c_TimeParamString = "TIME";

        // Commands
        public const string BacklightLevelString = "SET_BACKLIGHT";
        public const string BacklightPresetLevelString = "SET_BACKLIGHT_PRESET";
        public const string SpeakerClickStateString = "SET_CLICK_STATE";
        public const string PlayClickString = "MAKE_CLICK";
        public const string ScreenSaverModeString = "SET_SCREENSAVER_MODE";
        public const string ScreenSaverStartTimeString = "SET_SCREENSAVER_START_TIME";
        public const string CustomDisplayMediaString = "CUSTOM_DISPLAY_MEDIA";
        public const string CustomDisplayTimeString = "CUSTOM_DISPLAY_TIME";
        public const string CustomDisplayDateString = "CUSTOM_DISPLAY_DATE";
        public const string CustomDisplayTempString = "CUSTOM_DISPLAY_TEMP";
        public const string CustomDisplayPhotoString = "CUSTOM_DISPLAY_PHOTO";
        public const string CustomPhotoShuffleString = "CUSTOM_PHOTO_SHUFFLE";
        public const string CustomPhotoIntervalString = "CUSTOM_PHOTO_INTERVAL";
        public const string ButtonAnimationClickStateString = "BUTTON_ANIMATION";

        private const int c_DefaultAudioVolume = 0; // Audio volume is a percentage
        private const int c_AudioVolumeMax = 100;
        private const int c_AudioVolumeMin = 0;

        /// <summary>
        /// Set once CheckInitialization has run, so event registration happens only once per
        /// instance.
        /// </summary>
        private bool m_HasBeenInitialized;

        public event EventDataChanged OnDataChange;
        public event EventVersion OnVersion;
        public event EventHandlerDisplayUpdate UpdateDisplay;

        /// <summary>
        /// Starts true, as m_buttonAnimation does, until the device reports click_state_changed or
        /// button_animation.
        /// </summary>
        private bool m_clickState = true;
        private byte m_backlightLevel;
        private byte m_backlightPresetLevel;
        private bool m_buttonAnimation = true;
        private string m_DriverVersion = "";
        /// <summary>
        /// Both volumes are percentages, kept in 0..100 by the AudioVolume setters.
        /// </summary>
        private int m_AudioVolume1 = 0;
        private int m_AudioVolume2 = 0;

        public const string ShowPopupString = "SHOW_POPUP";
        public const string HidePopupString = "HIDE_POPUP";
        public const string SetStatusMessageString = "SET_STATUS";
        public const string ClearStatusMessageString = "CLEAR_STATUS";
        public const string c_MessageParamString = "MESSAGE";
        public const string c_DelayParamString = "DELAY";
        public const string c_ImageParamString = "IMGURL";
        public const string c_ImageSizeString = "SIZE";
        public const string c_OKButtonString = "SHOWOK";
        private string m_popupMessage;
        private string m_statusMessage;

        public Driver()
            : base("100064", "belmedex")
        {
        }

        /// <summary>
        /// Every setter in this group passes all four settings to OnDataChange, not just the one
        /// that changed, so a handler always sees a full snapshot. The message setters below do the
        /// same, so their new text has to be read back through PopupMessage or StatusMessage.
        /// </summary>
        public byte BacklightLevel
        {
            get { return m_backlightLevel; }
            set
            {
                m_backlightLevel = value;
                if (OnDataChange != null)
                    OnDataChange(m_backlightLevel, m_backlightPresetLevel, m_clickState, m_buttonAnimation);
            }
        }

        public byte BacklightPresetLevel
        {
            get { return m_backlightPresetLevel; }
            set
            {
                m_backlightPresetLevel = value;
                if (OnDataChange != null)
                    OnDataChange(m_backlightLevel, m_backlightPresetLevel, m_clickState, m_buttonAnimation);
            }
        }

        public bool ClickState
        {
            get { return m_clickState; }
            set
            {
                m_clickState = value;
                if (OnDataChange != null)
                    OnDataChange(m_backlightLevel, m_backlightPresetLevel, m_clickState, m_buttonAnimation);
            }
        }

        public bool ButtonAnimation
        {
            get { return m_buttonAnimation; }
            set
            {
                m_buttonAnimation = value;
                if (OnDataChange != null)
                    OnDataChange(m_backlightLevel, m_backlightPresetLevel, m_clickState, m_buttonAnimation);
            }
        }

        public string PopupMessage
        {
            get { return m_popupMessage; }
            set
            {
                m_popupMessage = value;
                if (OnDataChange != null)
                    OnDataChange(m_backlightLevel, m_backlightPresetLevel, m_clickState, m_buttonAnimation);
            }
        }

        public string StatusMessage
        {
            get { return m_statusMessage; }
            set
            {
                m_statusMessage = value;
                if (OnDataChange != null)
                    OnDataChange(m_backlightLevel, m_backlightPresetLevel, m_clickState, m_buttonAnimation);
            }
        }

        /// <summary>
        /// Write-only; each assignment forwards the version text to OnVersion subscribers.
        /// </summary>
        public string TouchscreenVersion
        {
            set
            {
                m_DriverVersion = value;
                if (OnVersion != null)
                    OnVersion(m_DriverVersion);
            }
        }

        /// <summary>
        /// Only sends the request; the levels are stored later, when a VolumeLevels element reaches
        /// OnDataFromDriver.
        /// </summary>
        public void GetStereoVolumes()
        {
            DriverCommand getVolumeCommand = new DriverCommand("GET_VOLUME_LEVELS");
            DataToDriver(getVolumeCommand.Data);
        }

        /// <summary>
        /// Each known element is found anywhere in the document by its own XPath query. One message
        /// may carry any mix of them, they are applied in this fixed order, and absent ones are
        /// skipped.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            //Resync
            XmlNode node = doc.SelectSingleNode("//backlight_changed");
            if (node != null)
            {
                // The level arrives as hex on a 0..255 scale and is rescaled to a percentage. For
                // example, "80" is 128, and 128/255*100 = 50.2, which Convert.ToByte rounds to 50;
                // "FF" gives 100.
                int intValue = Convert.ToInt16(node.InnerXml, 16);
                double value = Convert.ToDouble(intValue);
                value = value / 255;
                value = value * 100;
                // Caps larger readings at 100 so the byte conversion and the percent range hold.
                // For example, "1FF" is 511, which would give 200.4.
                if (value > 100)
                    value = 100;
                BacklightLevel = Convert.ToByte(value);
            }

            node = doc.SelectSingleNode("//backlight_preset_changed");
            if (node != null)
            {
                int intValue = Convert.ToInt16(node.InnerXml, 16);
                double value = Convert.ToDouble(intValue);
                value = value / 255;
                value = value * 100;
                if (value > 100)
                    value = 100;
                BacklightPresetLevel = Convert.ToByte(value);
            }

            node = doc.SelectSingleNode("//click_state_changed");
            if (node != null)
            {
                // Only the exact text "on" turns the state on; any other text, including "On" or
                // an empty element, turns it off.
                if (node.InnerText == "on")
                    ClickState = true;
                else
                    ClickState = false;
            }

            node = doc.SelectSingleNode("//button_animation");
            if (node != null)
            {
                if (node.InnerText == "on")
                    ButtonAnimation = true;
                else
                    ButtonAnimation = false;
            }

            node = doc.SelectSingleNode("//popup_message_changed");
            if (node != null)
            {
                PopupMessage = node.InnerText;
            }

            node = doc.SelectSingleNode("//status_message_changed");
            if (node != null)
            {
                StatusMessage = node.InnerText;
            }

            node = doc.SelectSingleNode("//version");
            if (node != null)
            {
                TouchscreenVersion = node.InnerXml;
            }

            node = doc.SelectSingleNode("//online_changed");
            // Boolean.Parse accepts only "true" or "false", in any case. When the device reports
            // it has come online, GET_PROPERTIES is sent to pull its current settings again.
            if (node != null && Boolean.Parse(node.InnerXml))
            {
                DriverCommand command = new DriverCommand("GET_PROPERTIES");
                DataToDriver(command.Data);            
            }

            node = doc.SelectSingleNode("//VolumeLevels");
            if (node != null)
            {
                // Children are matched by local name, and names other than Volume1 and Volume2 are
                // ignored. A level outside 0..100 is dropped by the setter, leaving the old value.
                for (XmlNode child = node.FirstChild; child != null; child = child.NextSibling)
                {
                    string output = child.LocalName;
                    string level = child.InnerXml;
                    // int.Parse throws on text that is not a whole number, which ends the method
                    // before UpdateDisplay is raised.
                    int levelInt = int.Parse(level);

                    switch (output)
                    {
                        case "Volume1":
                            AudioVolume1 = levelInt;
                            break;
                        case "Volume2":
                            AudioVolume2 = levelInt;
                            break;
                    }
                }
            }

            // Raised after every message, even one that changed nothing, so listeners redraw from
            // the current properties.
            if (UpdateDisplay != null)
                UpdateDisplay();
        }

        /// <summary>
        /// Adds event 1 (shortcut pressed) and event 2 (shortcut released) unless Events already
        /// holds those IDs, so entries are never duplicated. EventsControl reads Events[1] and
        /// Events[2] and depends on this having run.
        /// </summary>
        public void CheckInitialization()
        {
            if (!m_HasBeenInitialized)
            {
                int buttonID = 1;
                if (!Events.Contains(buttonID))
                {
                    Events.Add(
                        new DriverEvent(buttonID, "When NAME shortcut button is pressed"));
                }

                buttonID = 2;
                if (!Events.Contains(buttonID))
                {
                    Events.Add(
                        new DriverEvent(buttonID, "When NAME shortcut button is released"));
                }

                m_HasBeenInitialized = true;
            }
        }

        public override Control IdentifyControl
        {
            get
            {
                // Loads the embedded GIF from the assembly on every read, and each read returns a
                // new IdentifyControl.
                Image imageStream = Image.FromStream(GetType().Assembly.GetManifestResourceStream("belmedex.res.touchscreen_identify_z10.gif"));
                string strMessage = "Press the identify button on the info/director screen of the In-Wall Touch Screen, or type the network address below.";
                return new Quasario.Common.Driver.IdentifyControl(imageStream, strMessage);
            }
        }

        public int AudioVolume1
        {
            get { return m_AudioVolume1; }
            set
            {
                // Out-of-range values are ignored without error: setting 150 leaves the previous
                // level in place.
                if (value >= c_AudioVolumeMin && value <= c_AudioVolumeMax)
                {
                    m_AudioVolume1 = value;
                }
            }
        }

        public int AudioVolume2
        {
            get { return m_AudioVolume2; }
            set
            {
                if (value >= c_AudioVolumeMin && value <= c_AudioVolumeMax)
                {
                    m_AudioVolume2 = value;
                }
            }
        }

        /// <summary>
        /// The wizard shows the information page first, then the audio/video output page.
        /// </summary>
        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("Media Controller");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
            return wizard;
        }

        #region Tabs

        /// <summary>
        /// Each tab getter builds a fresh control bound to this driver. Conditionals and loops
        /// share one control class and are told apart by CodeItemType.
        /// </summary>
        public override Control ConditionalsControl
        {
            get { return new belmedex.ConditionalsControl(this, CodeItemType.Conditional); }
        }
        public override Control LoopsControl
        {
            get { return new belmedex.ConditionalsControl(this, CodeItemType.Loop); }
        }
        public override Control CommandsControl
        {
            get { return new CommandsControl(this); }
        }
        public override Control EventsControl
        {
            get { return new belmedex.EventsControl(this); }
        }
        public override Control PropertiesControl
        {
            get { return new belmedex.PropertiesControl(this); }
        }
        /// <summary>
        /// The control created here subscribes to UpdateDisplay when it loads and unsubscribes when
        /// it is disposed.
        /// </summary>
        public override Control ControlControl
        {
            get { return new belmedex.ControlControl(this); }
        }
        #endregion
    }
}
