/*
 * Implements the Quasario driver proxy for a ZigBee remote control. The constructor declares one
 * connection, the command catalogue and the event catalogue (press-begin, press-end and
 * percentage-threshold events). OnLoadConfigData then reads the driver's XML configuration into
 * capability flags and the list of available buttons. Outgoing requests are built as DriverCommand
 * objects and pushed through base.DataToDriver. Incoming XML from the device is handled in
 * OnDataFromDriver, which turns one element per message into an OnPropertyChanged notification,
 * while the Pressed and Released setters raise the button events. The UI controls returned by the
 * Control properties each receive this instance and work through its public members.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using Quasario;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace brivedex
{
    /// <summary>
    /// Proxy driver built on ProxyProtocolBase: the base class supplies Commands, Events,
    /// Connections, the capability and config lookups, and DataToDriver, which every outgoing
    /// request below goes through.
    /// </summary>
    public class Driver : ProxyProtocolBase
    {
        private const ButtonBehavior c_DefaultButtonBehavior = ButtonBehavior.SelectMRU;

        /// <summary>
        /// Only ever changed through the Room property; nothing in this class sends it to the
        /// device.
        /// </summary>
        private String m_room = "Default";
        /// <summary>
        /// Both start empty, so the first non-empty value assigned to Pressed or Released always
        /// counts as a change and raises its event.
        /// </summary>
        private String m_press = "";
        private String m_release = "";

        /// <summary>
        /// Stays 0 until RoomId is assigned; the value only reaches the device from inside the
        /// RoomId setter.
        /// </summary>
        private Int32 m_roomid;

        #region constructors
        /// <summary>
        /// Passes the driver's identifier string and the name "brivedex" to the base constructor,
        /// then fills the connection, command and event collections that the host reads.
        /// </summary>
        public Driver():
            base("18F9571B-25EE-44d6-95E7-575257488307", "brivedex")
        {
            // Port "6001" is the same number as the connection's first argument, given in string
            // form.
            DriverConnection dc = new DriverConnection(6001, "ZIGBEE", 4, true, "ZIGBEE");
            dc.Ports.Add(new ConnectionPort(6001.ToString(), true));
            Connections.Add(dc);
            

            // Each command uses its Command enum value as the numeric id and the enum member name
            // as the command name. The word NAME in every description is a placeholder, not
            // literal text.
            Commands.Add(new DriverCommand((Int32)Command.DISPLAY, Command.DISPLAY.ToString(), "Hit display on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.ROOM_OFF, Command.ROOM_OFF.ToString(), "Turns the room off"));
            Commands.Add(new DriverCommand((Int32)Command.RADIO, Command.RADIO.ToString(), "Go to my radio on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.MUSIC, Command.MUSIC.ToString(), "Go to my music on  the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.TV, Command.TV.ToString(), "Go to my TV on  the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.VIDEOS, Command.VIDEOS.ToString(), "Go to my videos on  the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.CUSTOM_1, Command.CUSTOM_1.ToString(), "Custom1 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.CUSTOM_2, Command.CUSTOM_2.ToString(), "Custom2 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.CUSTOM_3, Command.CUSTOM_3.ToString(), "Custom3 on the NAME"));            
            Commands.Add(new DriverCommand((Int32)Command.PROGRAM_A, Command.PROGRAM_A.ToString(), "Go to my pictures on  the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.PROGRAM_B, Command.PROGRAM_B.ToString(), "Go to my lights on  the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.PROGRAM_C, Command.PROGRAM_C.ToString(), "Go to my house on  the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.PROGRAM_D, Command.PROGRAM_D.ToString(), "Go to my info on  the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.QUASARIO, Command.QUASARIO.ToString(), "Go to Quasario on  the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.PIP, Command.PIP.ToString(), "Go to PIP on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.MENU, Command.MENU.ToString(), "Go to the NAME menu"));
            Commands.Add(new DriverCommand((Int32)Command.MUTE_TOGGLE, Command.MUTE_TOGGLE.ToString(), "Go to the NAME mute"));
            Commands.Add(new DriverCommand((Int32)Command.PAGE_UP, Command.PAGE_UP.ToString(), "Page up on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.PAGE_DOWN, Command.PAGE_DOWN.ToString(), "Page down on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.GUIDE, Command.GUIDE.ToString(), "Go to the NAME guide"));
            Commands.Add(new DriverCommand((Int32)Command.UP, Command.UP.ToString(), "Arrow up on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.DOWN, Command.DOWN.ToString(), "Arrow down on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.LEFT, Command.LEFT.ToString(), "Arrow left on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.RIGHT, Command.RIGHT.ToString(), "Arrow right on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.ENTER, Command.ENTER.ToString(), "Hit enter on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.RECALL, Command.RECALL.ToString(), "Recall the previous action on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.INFO, Command.INFO.ToString(), "Get info from the NAME on the current selection"));
            Commands.Add(new DriverCommand((Int32)Command.BACK, Command.BACK.ToString(), "Go back on the current action on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.CANCEL, Command.CANCEL.ToString(), "Cancel the current action on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.PVR, Command.PVR.ToString(), "Go to PVR feature on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.SKIP_FWD, Command.SKIP_FWD.ToString(), "Skip forward the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.SKIP_REV, Command.SKIP_REV.ToString(), "Skip reverse the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.SCAN_FWD, Command.SCAN_FWD.ToString(), "Scan forward the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.SCAN_REV, Command.SCAN_REV.ToString(), "Scan reverse the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.PLAY, Command.PLAY.ToString(), "Play the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.STOP, Command.STOP.ToString(), "Stop the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.PAUSE, Command.PAUSE.ToString(), "Pause the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.RECORD, Command.RECORD.ToString(), "Start recording the current channel on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_1, Command.NUMBER_1.ToString(), "Enter number 1 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_2, Command.NUMBER_2.ToString(), "Enter number 2 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_3, Command.NUMBER_3.ToString(), "Enter number 3 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_4, Command.NUMBER_4.ToString(), "Enter number 4 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_5, Command.NUMBER_5.ToString(), "Enter number 5 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_6, Command.NUMBER_6.ToString(), "Enter number 6 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_7, Command.NUMBER_7.ToString(), "Enter number 7 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_8, Command.NUMBER_8.ToString(), "Enter number 8 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_9, Command.NUMBER_9.ToString(), "Enter number 9 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.ASTERIK, Command.ASTERIK.ToString(), "Enter * on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.NUMBER_0, Command.NUMBER_0.ToString(), "Enter number 0 on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.POUND, Command.POUND.ToString(), "Enter # on the NAME"));
            Commands.Add(new DriverCommand((Int32)Command.BEEP, Command.BEEP.ToString(), "Make the NAME beep"));
            Commands.Add(new DriverCommand((Int32)Command.START_VOL_UP, Command.START_VOL_UP.ToString(), "Push the NAME volume up button"));
            Commands.Add(new DriverCommand((Int32)Command.START_VOL_DOWN, Command.START_VOL_DOWN.ToString(), "Push the NAME volume down button"));
            Commands.Add(new DriverCommand((Int32)Command.STOP_VOL_UP, Command.STOP_VOL_UP.ToString(), "Release the NAME volume up button"));
            Commands.Add(new DriverCommand((Int32)Command.STOP_VOL_DOWN, Command.STOP_VOL_DOWN.ToString(), "Release the NAME volume down button"));
            Commands.Add(new DriverCommand((Int32)Command.PULSE_VOL_UP, Command.PULSE_VOL_UP.ToString(), "Pulse the NAME volume up button"));
            Commands.Add(new DriverCommand((Int32)Command.PULSE_VOL_DOWN, Command.PULSE_VOL_DOWN.ToString(), "Pulse the NAME volume down button"));

            // The remaining commands go through AddCommand, which wraps the NAME placeholder in a
            // prefix and suffix instead of spelling out the whole sentence.
            AddCommand( Command.SELECT_LAST_WATCH, "Push the ", " Watch button" );
            AddCommand( Command.SELECT_LAST_LISTEN, "Push the ", " Listen button");
            AddCommand( Command.TV_OFF, "Turn the TV off using the ", "" );
            AddCommand( Command.ORDER, "Push the ", " ORder button");
            AddCommand( Command.CLOSED_CAPTIONED, "Push the ", " CC button" );
            AddCommand( Command.EXIT, "Push the ", " Exit button" );
            AddCommand( Command.FUNCTION, "Push the ", " Function button");
            AddCommand( Command.POWER, "Push the ", " Power button" );
            AddCommand( Command.CHANNEL_UP, "Push the ", " Channel Up button");
            AddCommand( Command.CHANNEL_DOWN, "Push the ", " Channel Down button");

            // Events 1 to 49 fire when a button press begins.
            Events.Add(new DriverEvent(1, "Display", "when NAME display press begins"));
            Events.Add(new DriverEvent(2, "Power", "when NAME power press begins"));
            Events.Add(new DriverEvent(3, "My Radio", "when NAME my radio begins"));
            Events.Add(new DriverEvent(4, "My Music", "when NAME my music press begins"));
            Events.Add(new DriverEvent(5, "My TV", "when NAME my TV press begins"));
            Events.Add(new DriverEvent(6, "My Videos", "when NAME my videos press begins"));
            Events.Add(new DriverEvent(7, "My Pictures", "when NAME my pictures press begins"));
            Events.Add(new DriverEvent(8, "My Lights", "when NAME my lights press begins"));
            Events.Add(new DriverEvent(9, "My House", "when NAME my house press begins"));
            Events.Add(new DriverEvent(10, "My Info", "when NAME my info press begins"));
            Events.Add(new DriverEvent(11, "Quasario", "when NAME Quasario press begins"));
            Events.Add(new DriverEvent(12, "PIP", "when NAME PIP press begins"));
            Events.Add(new DriverEvent(13, "Menu", "when NAME menu press begins"));
            Events.Add(new DriverEvent(14, "Mute", "when NAME mute press begins"));
            Events.Add(new DriverEvent(15, "Volume Down", "when NAME volume down press begins"));
            Events.Add(new DriverEvent(16, "Volume Up", "when NAME volume up press begins"));
            Events.Add(new DriverEvent(17, "Page Up", "when NAME page up press begins"));
            Events.Add(new DriverEvent(18, "Page Down", "when NAME page down press begins"));
            Events.Add(new DriverEvent(19, "Guide", "when NAME guide press begins"));
            Events.Add(new DriverEvent(20, "Arrow Up", "when NAME arrow up press begins"));
            Events.Add(new DriverEvent(21, "Arrow Down", "when NAME arrow down press begins"));
            Events.Add(new DriverEvent(22, "Arrow Left", "when NAME arrow left press begins"));
            Events.Add(new DriverEvent(23, "Arrow Right", "when NAME arrow right press begins"));
            Events.Add(new DriverEvent(24, "Select", "when NAME select press begins"));
            Events.Add(new DriverEvent(25, "Recall", "when NAME recall press begins"));
            Events.Add(new DriverEvent(26, "Info", "when NAME info press begins"));
            Events.Add(new DriverEvent(27, "Back", "when NAME back press begins"));
            Events.Add(new DriverEvent(28, "Cancel", "when NAME cancel press begins"));
            Events.Add(new DriverEvent(29, "PVR", "when NAME PVR press begins"));
            Events.Add(new DriverEvent(30, "Skip Back", "when NAME skip back press begins"));
            Events.Add(new DriverEvent(31, "Skip Forward", "when NAME skip forward press begins"));
            Events.Add(new DriverEvent(32, "Back RWD", "when NAME back RWD press begins"));
            Events.Add(new DriverEvent(33, "Pause", "when NAME pause press begins"));
            Events.Add(new DriverEvent(34, "Next FWD", "when NAME next FWD press begins"));
            Events.Add(new DriverEvent(35, "Stop", "when NAME stop press begins"));
            Events.Add(new DriverEvent(36, "Record", "when NAME record press begins"));
            Events.Add(new DriverEvent(37, "Play", "when NAME play press begins"));
            Events.Add(new DriverEvent(38, "1", "when NAME 1 press begins"));
            Events.Add(new DriverEvent(39, "2 ABC", "when NAME 2 press begins"));
            Events.Add(new DriverEvent(40, "3 DEF", "when NAME 3 press begins"));
            Events.Add(new DriverEvent(41, "4 GHI", "when NAME 4 press begins"));
            Events.Add(new DriverEvent(42, "5 JKL", "when NAME 5 press begins"));
            Events.Add(new DriverEvent(43, "6 MNO", "when NAME 6 press begins"));
            Events.Add(new DriverEvent(44, "7 PQRS", "when NAME 7 press begins"));
            Events.Add(new DriverEvent(45, "8 TUV", "when NAME 8 press begins"));
            Events.Add(new DriverEvent(46, "9 WXYZ", "when NAME 9 press begins"));
            Events.Add(new DriverEvent(47, "*", "when NAME * press begins"));
            Events.Add(new DriverEvent(48, "0", "when NAME 0 press begins"));
            Events.Add(new DriverEvent(49, "#", "when NAME # press begins"));

            // Events 50 to 98 fire when the same buttons are released. Each release id is its
            // press id plus 49, for example Display 1 becomes 50 and # 49 becomes 98.
            Events.Add(new DriverEvent(50, "Display", "when NAME display press ends"));
            Events.Add(new DriverEvent(51, "Power", "when NAME power press ends"));
            Events.Add(new DriverEvent(52, "Radio", "when NAME my radio ends"));
            Events.Add(new DriverEvent(53, "Music", "when NAME my music press ends"));
            Events.Add(new DriverEvent(54, "TV", "when NAME my TV press ends"));
            Events.Add(new DriverEvent(55, "Videos", "when NAME my videos press ends"));
            Events.Add(new DriverEvent(56, "Pictures", "when NAME my pictures press ends"));
            Events.Add(new DriverEvent(57, "Lights", "when NAME my lights press ends"));
            Events.Add(new DriverEvent(58, "House", "when NAME my house press ends"));
            Events.Add(new DriverEvent(59, "My Info", "when NAME my info press ends"));
            Events.Add(new DriverEvent(60, "Quasario", "when NAME Quasario press ends"));
            Events.Add(new DriverEvent(61, "PIP", "when NAME PIP press ends"));
            Events.Add(new DriverEvent(62, "Menu", "when NAME menu press ends"));
            Events.Add(new DriverEvent(63, "Mute", "when NAME mute press ends"));
            Events.Add(new DriverEvent(64, "Volume Down", "when NAME volume down press ends"));
            Events.Add(new DriverEvent(65, "Volume Up", "when NAME volume up press ends"));
            Events.Add(new DriverEvent(66, "Page Up", "when NAME page up press ends"));
            Events.Add(new DriverEvent(67, "Page Down", "when NAME page down press ends"));
            Events.Add(new DriverEvent(68, "Guide", "when NAME guide press ends"));
            Events.Add(new DriverEvent(69, "Arrow Up", "when NAME arrow up press ends"));
            Events.Add(new DriverEvent(70, "Arrow Down", "when NAME arrow down press ends"));
            Events.Add(new DriverEvent(71, "Arrow Left", "when NAME arrow left press ends"));
            Events.Add(new DriverEvent(72, "Arrow Right", "when NAME arrow right press ends"));
            Events.Add(new DriverEvent(73, "Select", "when NAME select press ends"));
            Events.Add(new DriverEvent(74, "Recall", "when NAME recall press ends"));
            Events.Add(new DriverEvent(75, "Info", "when NAME info press ends"));
            Events.Add(new DriverEvent(76, "Back", "when NAME back press ends"));
            Events.Add(new DriverEvent(77, "Cancel", "when NAME cancel press ends"));
            Events.Add(new DriverEvent(78, "PVR", "when NAME PVR press ends"));
            Events.Add(new DriverEvent(79, "Skip Back", "when NAME skip back press ends"));
            Events.Add(new DriverEvent(80, "Skip Forward", "when NAME skip forward press ends"));
            Events.Add(new DriverEvent(81, "Back RWD", "when NAME back RWD press ends"));
            Events.Add(new DriverEvent(82, "Pause", "when NAME pause press ends"));
            Events.Add(new DriverEvent(83, "Next FWD", "when NAME next FWD press ends"));
            Events.Add(new DriverEvent(84, "Stop", "when NAME stop press ends"));
            Events.Add(new DriverEvent(85, "Record", "when NAME record press ends"));
            Events.Add(new DriverEvent(86, "Play", "when NAME play press ends"));
            Events.Add(new DriverEvent(87, "1", "when NAME 1 press ends"));
            Events.Add(new DriverEvent(88, "2 ABC", "when NAME 2 press ends"));
            Events.Add(new DriverEvent(89, "3 DEF", "when NAME 3 press ends"));
            Events.Add(new DriverEvent(90, "4 GHI", "when NAME 4 press ends"));
            Events.Add(new DriverEvent(91, "5 JKL", "when NAME 5 press ends"));
            Events.Add(new DriverEvent(92, "6 MNO", "when NAME 6 press ends"));
            Events.Add(new DriverEvent(93, "7 PQRS", "when NAME 7 press ends"));
            Events.Add(new DriverEvent(94, "8 TUV", "when NAME 8 press ends"));
            Events.Add(new DriverEvent(95, "9 WXYZ", "when NAME 9 press ends"));
            Events.Add(new DriverEvent(96, "*", "when NAME * press ends"));
            Events.Add(new DriverEvent(97, "0", "when NAME 0 press ends"));
            Events.Add(new DriverEvent(98, "#", "when NAME # press ends"));
            
            // string.Format only fills in the description, so id 150 reads "when NAME is below
            // 25%". Ids 150 to 154 step the threshold down by 5 each time, from 25 to 5.
            Events.Add(new DriverEvent(150, "25% Low", string.Format("when {0} is below {1}%", "NAME", 25)));
            Events.Add(new DriverEvent(151, "20% Low", string.Format("when {0} is below {1}%", "NAME", 20)));
            Events.Add(new DriverEvent(152, "15% Low", string.Format("when {0} is below {1}%", "NAME", 15)));
            Events.Add(new DriverEvent(153, "10% Low", string.Format("when {0} is below {1}%", "NAME", 10)));
            Events.Add(new DriverEvent(154, "5% Low", string.Format("when {0} is below {1}%", "NAME", 5)));
        }

        /// <summary>
        /// Builds the description as prefix + "NAME" + suffix. For example POWER gives "Push the
        /// NAME Power button", and TV_OFF, whose suffix is empty, gives "Turn the TV off using the
        /// NAME".
        /// </summary>
        private void AddCommand(Command cmd, String prefix, String suffix)
        {
            this.Commands.Add(new DriverCommand( (Int32)cmd, cmd.ToString(), prefix + "NAME" + suffix));
        }

        /// <summary>
        /// The true initial values hold only until OnLoadConfigData runs. After that, each of these
        /// flags is overwritten with GetCapabilityBool, which returns false for a capability
        /// missing from the configuration.
        /// </summary>
        private Boolean m_HasDisplay = true;
        private Boolean m_CanAdjustWakeOnMotion = true;
        private Boolean m_canAdjustRechargeStationEnable = true;
        private Boolean m_WakeOnMotionQuadState = true;
        private Boolean m_CanBeFound;
        private Boolean m_CanDisplayVolumeBar = true;

        /// <summary>
        /// Runs the base loader first, then rebuilds the button list and reads each capability.
        /// GetCapabilityBool and Enum.Parse can throw on a malformed value, and that exception
        /// leaves this method with the remaining capabilities unread.
        /// </summary>
        protected override void OnLoadConfigData(XmlNode node)
        {
            base.OnLoadConfigData(node);

            // Replaces any previous list, so loading the configuration again never keeps buttons
            // from an earlier load.
            InitializeAvailableButtons(node);
            this.m_HasDisplay = GetCapabilityBool("has_display");
            this.m_CanBeFound = GetCapabilityBool("can_be_found");

            this.m_CanAdjustWakeOnMotion = GetCapabilityBool("can_adjust_wake_on_motion");
            this.m_WakeOnMotionQuadState = GetCapabilityBool("wake_on_motion_quadstate");
            this.m_canAdjustRechargeStationEnable = GetCapabilityBool("can_adjust_recharge_station_enable");

            // When button_behavior is absent, the field keeps whatever it already held:
            // default(ButtonBehavior) on a fresh instance, or a value set earlier by the setter or
            // by device data.
            if (this.HasCapability("button_behavior"))
            {
                // Enum.Parse accepts either a member name or its number as a string and is
                // case-sensitive. Any other text throws ArgumentException.
                this.m_WatchListenButtonBehavior = (ButtonBehavior)Enum.Parse(typeof(ButtonBehavior), this.GetCapability("button_behavior"));
            }

            // m_CanSetTextColor has no initializer, so it reads false until this line runs.
            this.m_CanSetTextColor = GetCapabilityBool("can_set_text_color");
            this.m_CanDisplayVolumeBar = GetCapabilityBool("can_display_volume_bar");
        }

        /// <summary>
        /// Null until OnLoadConfigData first runs, and AvailableButtons hands out this reference as
        /// it is.
        /// </summary>
        private List<ButtonNames> m_availableButtons;

        /// <summary>
        /// Collects every button element under remote_gen/buttons, relative to the configuration
        /// node, whose name parses as a ButtonNames member. The names are kept in document order,
        /// and duplicates are kept too.
        /// </summary>
        private void InitializeAvailableButtons(XmlNode config)
        {
            m_availableButtons = new List<ButtonNames>();
            // The [@name] predicate means every node reaching the loop has a name attribute, so
            // the Attributes lookup below finds one.
            foreach (XmlNode buttonNode in config.SelectNodes("remote_gen/buttons/button[@name]"))
            {
                // A name that is not a ButtonNames member makes Enum.Parse throw; the catch drops
                // just that button and the loop goes on with the next.
                try
                {
                    String name = buttonNode.Attributes["name"].InnerText;
                    ButtonNames button = (ButtonNames) Enum.Parse(typeof(ButtonNames), name);
                    m_availableButtons.Add(button);
                }
                catch
                {
                    // if we can't parse the button name, don't add it
                }
            }
        }
        #endregion

        #region Form Override Functions

        /// <summary>
        /// The wizard has a single information page, so adding this driver shows one page before
        /// finishing.
        /// </summary>
        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("Quasario Remote Control");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            return wizard;
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Translates one XML message from the device into at most a few OnPropertyChanged calls.
        /// Elements are looked up anywhere in the document, in the fixed order below.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // Parsing comes before the subscriber check, so a malformed message throws
            // XmlException even when nobody is listening.
            doc.LoadXml(xml);

            // With no OnPropertyChanged subscribers, every message is dropped, and that includes
            // the button_behavior update to the stored field further down.
            if (OnPropertyChanged == null)
            {
                return;
            }

            // handle all the available properties
            XmlNode node = doc.SelectSingleNode("//backlightlevel");
            // The first matching element in this sequence wins and most branches return at once. A
            // message holding both backlightlevel and batterylevel therefore reports only
            // backlight_level.
            if (node != null)
            {
                // Int32.Parse needs plain integer text: "<backlightlevel>80</backlightlevel>"
                // raises backlight_level with 80, while a non-numeric body throws FormatException.
                OnPropertyChanged(Property.backlight_level, Int32.Parse(node.InnerXml));
                return;
            }
            node = doc.SelectSingleNode("//listtimeout");
            if (node != null)
            {
                OnPropertyChanged(Property.awake_timeout, Int32.Parse(node.InnerXml));
                return;
            }
            node = doc.SelectSingleNode("//ciitimeout");
            if (node != null)
            {
                OnPropertyChanged(Property.checkInInterval_timeout, Int32.Parse(node.InnerXml));
                return;
            }
            node = doc.SelectSingleNode("//batterylevel");
            if (node != null)
            {
                OnPropertyChanged(Property.battery_level, Int32.Parse(node.InnerXml));
                return;
            }

            node = doc.SelectSingleNode("//firmware_version");
            if (node != null && OnPropertyChanged != null)
            {
                // InnerXml returns the element's content as markup, so any child elements or
                // escaped characters are passed on in their markup form.
                OnPropertyChanged(Property.firmware_version, (String) node.InnerXml);
                return;
            }

            node = doc.SelectSingleNode("//mac_address");
            if (node != null)
            {
                OnPropertyChanged(Property.mac_address, (String) node.InnerXml);
                return;
            }    

            node = doc.SelectSingleNode("//keybacklightlevel");
            if (node != null)
            {
                OnPropertyChanged(Property.keybacklight_level, Int32.Parse(node.InnerXml));
                return;
            }

            node = doc.SelectSingleNode("//wake_on_motion");
            if (node != null)
            {
                OnPropertyChanged(Property.wake_on_motion, Int32.Parse(node.InnerXml));
                return;
            }

            node = doc.SelectSingleNode("//recharged_station_enable");
            if (node != null)
            {
                // bool.Parse accepts "True" or "False" in any letter case and throws
                // FormatException for anything else, including "1" or "0".
                OnPropertyChanged(Property.recharage_station_enable, bool.Parse(node.InnerXml));
                return;
            }

            node = doc.SelectSingleNode("//light_sensor_enabled");
            if (node != null)
            {
                OnPropertyChanged(Property.lightSensor_enabled, bool.Parse(node.InnerXml));
                return;
            }

            // This element carries no value, so null is passed. There is no return here, so a
            // message that also contains, say, textlevelred raises both notifications.
            node = doc.SelectSingleNode("//sleeping");
            if (node != null)
            {
                OnPropertyChanged(Property.sleeping, null);
            }
            node = doc.SelectSingleNode("//button_behavior");
            if (node != null)
            {
                // Writes the field rather than the WatchListenButtonBehavior property, because the
                // property setter would send SET_BUTTON_BEHAVIOR back to the device. Enum.Parse
                // throws for an unknown behavior name, and an unknown value stops the rest of the
                // message from being handled.
                this.m_WatchListenButtonBehavior = (ButtonBehavior)Enum.Parse(typeof(ButtonBehavior), node.InnerText);
                OnPropertyChanged(Property.button_behavior, this.m_WatchListenButtonBehavior);
            }

            node = doc.SelectSingleNode("//textlevelred");
            if( node != null )
            {
                OnPropertyChanged(Property.textlevelred, Int32.Parse(node.InnerXml));
                return;
            }

            node = doc.SelectSingleNode("//textlevelgreen");
            if (node != null)
            {
                OnPropertyChanged(Property.textlevelgreen, Int32.Parse(node.InnerXml));
                return;
            }

            node = doc.SelectSingleNode("//textlevelblue");
            if (node != null)
            {
                OnPropertyChanged(Property.textlevelblue, Int32.Parse(node.InnerXml));
                return;
            }

            // Also falls through without returning, so display_volume_bar_enabled in the same
            // message is still checked.
            node = doc.SelectSingleNode("//QuickSwitchRooms");
            if (node != null)
            {
                // The raw InnerXml string is passed unparsed, so subscribers receive the markup as
                // it arrived.
                OnPropertyChanged(Property.quickSelectRooms, node.InnerXml );
            }

            // Last check in the chain; an element matching none of the names above produces no
            // notification.
            node = doc.SelectSingleNode("//display_volume_bar_enabled");
            if (node != null)
            {
                OnPropertyChanged(Property.display_volume_bar_enabled, bool.Parse(node.InnerXml));
                return;
            }
        }
        #endregion

        /// <summary>
        /// Every assignment stores the id and sends DEFAULT_ROOM, even when the value has not
        /// changed.
        /// </summary>
        public Int32 RoomId
        {
            get { return m_roomid; }
            set
            {
                this.m_roomid = value;
                // Command id 0 with the name DEFAULT_ROOM; the value travels as a static INTEGER
                // parameter of the same name.
                var data = new DriverCommand( 0, "DEFAULT_ROOM", "", true);
                // The id goes out as its decimal text, so RoomId = 3 sends "3".
                data.AddStaticParameter("DEFAULT_ROOM", "INTEGER", this.m_roomid.ToString());
                base.DataToDriver(data.Data);
            }
        }

        /// <summary>
        /// Plain storage; unlike RoomId, setting it sends nothing to the device.
        /// </summary>
        public String Room
        {
            get { return m_room; }
            set { m_room = value; }
        }

        /// <summary>
        /// Raises ButtonPressed with the new value only when it differs from the stored one.
        /// Assigning the same button twice in a row raises the event once, unless a different value
        /// is assigned in between.
        /// </summary>
        public String Pressed
        {
            get { return m_press; }
            set
            {
                if (value != this.m_press)
                {
                    m_press = value;
                    if (this.ButtonPressed != null)
                    {
                        this.ButtonPressed(m_press);
                    }
                }
            }
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so Boolean.Parse only runs when the capability exists. A
        /// missing capability gives false, and a present one must read "true" or "false" in any
        /// case or Boolean.Parse throws FormatException.
        /// </summary>
        private Boolean GetCapabilityBool(String name)
        {
            return this.HasCapability(name) && Boolean.Parse(this.GetCapability(name));
        }

        /// <summary>
        /// Written in three places: the configuration loader, the device's button_behavior message,
        /// and the public setter. Only the setter pushes the value to the device.
        /// </summary>
        private ButtonBehavior m_WatchListenButtonBehavior;
        private Boolean m_CanSetTextColor;

        /// <summary>
        /// Every set sends SET_BUTTON_BEHAVIOR. The value is the enum's underlying number, written
        /// as a decimal string.
        /// </summary>
        public ButtonBehavior WatchListenButtonBehavior
        {
            get { return this.m_WatchListenButtonBehavior; }
            set
            {
                // The field is stored before the command is sent, so the getter returns the
                // requested value at once, whatever the device reports afterwards.
                this.m_WatchListenButtonBehavior = value;
                var data = new DriverCommand(0, "SET_BUTTON_BEHAVIOR", "", true);
                data.AddStaticParameter("BEHAVIOR", "INTEGER", ((Int32)this.m_WatchListenButtonBehavior).ToString());
                base.DataToDriver(data.Data);
            }
        }

        /// <summary>
        /// Sends only the request. The behavior value itself arrives later as a button_behavior
        /// element in OnDataFromDriver, which updates the field.
        /// </summary>
        private void GetButtonBehavior()
        {
            var data = new DriverCommand(0, "GET_BUTTON_BEHAVIOR", "", true);
            base.DataToDriver(data.Data);
        }

        /// <summary>
        /// This and the capability getters below only report flags read in OnLoadConfigData; none
        /// of them asks the device.
        /// </summary>
        public Boolean HasDisplay
        {
            get { return this.m_HasDisplay; }
        }
      
        public Boolean CanBeFound
        {
            get { return this.m_CanBeFound; }
        }

        public Boolean CanAdjustWakeOnMotion
        {
            get { return this.m_CanAdjustWakeOnMotion; }
        }

        public Boolean WakeOnMotionQuadState
        {
            get { return this.m_WakeOnMotionQuadState; }
        }

        public Boolean CanAdjustRechargeStationEnable
        {
            get { return this.m_canAdjustRechargeStationEnable; }
        }

        public Boolean CanSetTextColor
        {
            get { return this.m_CanSetTextColor; }
        }

        public Boolean CanDisplayVolumeBar
        {
            get { return this.m_CanDisplayVolumeBar; }
        }
        /// <summary>
        /// Same change detection as Pressed, raising ButtonReleased with the new value only when it
        /// differs from the stored one.
        /// </summary>
        public String Released
        {
            get { return m_release; }
            set
            {
                if (value != this.m_release)
                {
                    m_release = value;
                    if (this.ButtonReleased != null)
                    {
                        this.ButtonReleased(m_release);
                    }
                }
            }
        }

        #region events

        /// <summary>
        /// Both handlers receive the button string that was just assigned to Pressed or Released.
        /// </summary>
        public event EventHandlerButton ButtonPressed;
        public event EventHandlerButton ButtonReleased;

        /// <summary>
        /// Raised only from OnDataFromDriver, with a Property key and a value whose type depends on
        /// the element: Int32, String, Boolean, ButtonBehavior or null.
        /// </summary>
        public event EventHandlerProperty OnPropertyChanged;

        #endregion events

        /// <summary>
        /// Sends two separate requests: GET_PROPERTIES first, then GET_BUTTON_BEHAVIOR. Whatever
        /// the device reports back is handled element by element in OnDataFromDriver.
        /// </summary>
        public void GetPropertiesFromDriver()
        {
            // DataToDriver is provided by the base class ProxyProtocolBase and takes one string as a parameter.
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            base.DataToDriver(cmd.Data);

            GetButtonBehavior();
        }

        /// <summary>
        /// Boolean.ToString sends "True" or "False", carried as a STRING parameter named enabled.
        /// The two setters that follow use the same format.
        /// </summary>
        public void SetRechargeStationEnable(bool enabled)
        {
            DriverCommand cmd = new DriverCommand("SET_RECHARGE_STATION_ENABLE");
            cmd.AddStaticParameter("enabled", "STRING", enabled.ToString());
            base.DataToDriver(cmd.Data);
        }
        
        public void SetDiscreteVolumeBarEnable(bool enabled)
        {
            DriverCommand cmd = new DriverCommand("SET_DISPLAY_VOLUME_BAR");
            cmd.AddStaticParameter("enabled", "STRING", enabled.ToString());
            base.DataToDriver(cmd.Data);
        }
        
        public void SetLightSensorEnabled(bool enabled)
        {
            DriverCommand cmd = new DriverCommand("SET_LIGHT_SENSOR_ENABLED");
            cmd.AddStaticParameter("enabled", "STRING", enabled.ToString());
            base.DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Uses the AddStaticParameter overload that takes the integer directly, with no type
        /// string, under the parameter name level.
        /// </summary>
        public void SetWakeOnMovement(Int32 newVal)
        {
            DriverCommand cmd = new DriverCommand("SET_WAKE_ON_MOTION");
            cmd.AddStaticParameter("level", newVal);
            base.DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Sends the entry that Commands returns for the enum's integer value, which is the same
        /// number used as the command id in the constructor.
        /// </summary>
        internal void Send(Command command)
        {
            DriverCommand cmd = this.Commands[(Int32)command];

            base.DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Null before the configuration has been loaded; afterwards it is the list instance
        /// rebuilt by InitializeAvailableButtons.
        /// </summary>
        internal List<ButtonNames> AvailableButtons
        {
            get { return m_availableButtons; }
        }

        /// <summary>
        /// Every read builds a new control bound to this driver, so two reads give two separate
        /// controls. The three properties below behave the same way.
        /// </summary>
        public override System.Windows.Forms.Control ControlControl
        {
            get { return new ControlControl( this ); }
        }
        
        public override System.Windows.Forms.Control PropertiesControl
        {
            get { return new PropertiesControl( this ); }
        }

        public override System.Windows.Forms.Control CommandsControl
        {
            get { return new CommandsControl( this ); }
        }

        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new EventsControl( this );
            }
        }

        /// <summary>
        /// Builds the identify panel from two configuration values, each with a fallback. Like the
        /// other control properties, it loads a fresh image on every read.
        /// </summary>
        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                // With no identify_image setting, the resource name is
                // "brivedex.res.remote_250_ani.gif". The configured value has to match the name of
                // an embedded resource in this assembly.
                String fileName = "brivedex.res." + this.GetConfig("identify_image", "remote_250_ani.gif");
                // The image is read from the resource stream of the assembly that defines this
                // driver type, not from the file system.
                System.Drawing.Image image = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream(fileName) );
                // The doubled quotes are verbatim-string escapes, so the default text shows the
                // digit in ordinary quotes.
                String text = this.GetConfig("identify_text", @"Press the ""4"" button on the System Remote four times, or type the network address below.");
                return new Quasario.Common.Driver.IdentifyControl(image, text);
            }
        }
    }
}
