/*
 * Acts as the host-side proxy for a button-based remote device. The constructor declares one
 * connection, the commands the host can send and 98 events: 49 press-begins and 49 matching
 * press-ends. Loading configuration fills the list of buttons the device offers, and that list
 * stays null until then. Outgoing traffic goes through DataToDriver as one-way commands, or
 * through DataToDriverEx when a reply XML has to be parsed, as in the password queries. Incoming
 * XML arrives in OnDataFromDriver and becomes OnPropertyChanged calls, while the Pressed and
 * Released setters raise the button events only when their value changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using remote_commissioning;

namespace remote_commissioning
{
	public class Driver : ProxyProtocolBase
	{
		#region Commands

		/// <summary>
		/// The base class runs first, then the button list is rebuilt from the same node, so
		/// AvailableButtons reflects only the latest configuration loaded.
		/// </summary>
		protected override void OnLoadConfigData(XmlNode node)
		{
			base.OnLoadConfigData(node);

			InitializeAvailableButtons(node);
		}

		/// <summary>
		/// Everything the host can see (the connection, every command and every event) is
		/// registered here, before any configuration is loaded.
		/// </summary>
		public Driver()
			: base("219566F6-C800-4633-9BFC-5299F762E0AE", "remote_commissioning")
		{
			// Declares the single connection this driver offers; the port added below is named by
			// the same number, 6001, as text, so the two must be changed together.
			DriverConnection connection = new DriverConnection(6001, "ZIGBEE", 4, true, "ZIGBEE");
			ConnectionPort port = new ConnectionPort(6001.ToString(), true);
			connection.Ports.Add(port);
			Connections.Add(connection);

			// The command id is the enum's numeric value and the command name is the enum member's
			// name, so renaming an enum member changes the name the host sees. "NAME" in each
			// description is the same placeholder token that AddCommand inserts.
			Commands.Add(new DriverCommand((int)Command.DISPLAY, Command.DISPLAY.ToString(), "Hit display on the NAME"));
			Commands.Add(new DriverCommand((int)Command.ROOM_OFF, Command.ROOM_OFF.ToString(), "Turns the room off"));
			Commands.Add(new DriverCommand((int)Command.RADIO, Command.RADIO.ToString(), "Go to my radio on the NAME"));
			Commands.Add(new DriverCommand((int)Command.MUSIC, Command.MUSIC.ToString(), "Go to my music on  the NAME"));
			Commands.Add(new DriverCommand((int)Command.TV, Command.TV.ToString(), "Go to my TV on  the NAME"));
			Commands.Add(new DriverCommand((int)Command.VIDEOS, Command.VIDEOS.ToString(), "Go to my videos on  the NAME"));
			Commands.Add(new DriverCommand((int)Command.PROGRAM_A, Command.PROGRAM_A.ToString(), "Go to my pictures on  the NAME"));
			Commands.Add(new DriverCommand((int)Command.PROGRAM_B, Command.PROGRAM_B.ToString(), "Go to my lights on  the NAME"));
			Commands.Add(new DriverCommand((int)Command.PROGRAM_C, Command.PROGRAM_C.ToString(), "Go to my house on  the NAME"));
			Commands.Add(new DriverCommand((int)Command.PROGRAM_D, Command.PROGRAM_D.ToString(), "Go to my info on  the NAME"));
			Commands.Add(new DriverCommand((int)Command.QUASARIO, Command.QUASARIO.ToString(), "Go to Quasario on  the NAME"));
			Commands.Add(new DriverCommand((int)Command.PIP, Command.PIP.ToString(), "Go to PIP on the NAME"));
			Commands.Add(new DriverCommand((int)Command.MENU, Command.MENU.ToString(), "Go to the NAME menu"));
			Commands.Add(new DriverCommand((int)Command.MUTE, Command.MUTE.ToString(), "Go to the NAME mute"));
			Commands.Add(new DriverCommand((int)Command.PAGE_UP, Command.PAGE_UP.ToString(), "Page up on the NAME"));
			Commands.Add(new DriverCommand((int)Command.PAGE_DOWN, Command.PAGE_DOWN.ToString(), "Page down on the NAME"));
			Commands.Add(new DriverCommand((int)Command.GUIDE, Command.GUIDE.ToString(), "Go to the NAME guide"));
			Commands.Add(new DriverCommand((int)Command.UP, Command.UP.ToString(), "Arrow up on the NAME"));
			Commands.Add(new DriverCommand((int)Command.DOWN, Command.DOWN.ToString(), "Arrow down on the NAME"));
			Commands.Add(new DriverCommand((int)Command.LEFT, Command.LEFT.ToString(), "Arrow left on the NAME"));
			Commands.Add(new DriverCommand((int)Command.RIGHT, Command.RIGHT.ToString(), "Arrow right on the NAME"));
			Commands.Add(new DriverCommand((int)Command.ENTER, Command.ENTER.ToString(), "Hit enter on the NAME"));
			Commands.Add(new DriverCommand((int)Command.RECALL, Command.RECALL.ToString(), "Recall the previous action on the NAME"));
			Commands.Add(new DriverCommand((int)Command.INFO, Command.INFO.ToString(), "Get info from the NAME on the current selection"));
			Commands.Add(new DriverCommand((int)Command.BACK, Command.BACK.ToString(), "Go back on the current action on the NAME"));
			Commands.Add(new DriverCommand((int)Command.CANCEL, Command.CANCEL.ToString(), "Cancel the current action on the NAME"));
			Commands.Add(new DriverCommand((int)Command.PVR, Command.PVR.ToString(), "Go to PVR feature on the NAME"));
			Commands.Add(new DriverCommand((int)Command.SKIP_FWD, Command.SKIP_FWD.ToString(), "Skip forward the NAME"));
			Commands.Add(new DriverCommand((int)Command.SKIP_REV, Command.SKIP_REV.ToString(), "Skip reverse the NAME"));
			Commands.Add(new DriverCommand((int)Command.SCAN_FWD, Command.SCAN_FWD.ToString(), "Scan forward the NAME"));
			Commands.Add(new DriverCommand((int)Command.SCAN_REV, Command.SCAN_REV.ToString(), "Scan reverse the NAME"));
			Commands.Add(new DriverCommand((int)Command.PLAY, Command.PLAY.ToString(), "Play the NAME"));
			Commands.Add(new DriverCommand((int)Command.STOP, Command.STOP.ToString(), "Stop the NAME"));
			Commands.Add(new DriverCommand((int)Command.PAUSE, Command.PAUSE.ToString(), "Pause the NAME"));
			Commands.Add(new DriverCommand((int)Command.RECORD, Command.RECORD.ToString(), "Start recording the current channel on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_1, Command.NUMBER_1.ToString(), "Enter number 1 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_2, Command.NUMBER_2.ToString(), "Enter number 2 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_3, Command.NUMBER_3.ToString(), "Enter number 3 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_4, Command.NUMBER_4.ToString(), "Enter number 4 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_5, Command.NUMBER_5.ToString(), "Enter number 5 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_6, Command.NUMBER_6.ToString(), "Enter number 6 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_7, Command.NUMBER_7.ToString(), "Enter number 7 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_8, Command.NUMBER_8.ToString(), "Enter number 8 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_9, Command.NUMBER_9.ToString(), "Enter number 9 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.ASTERIK, Command.ASTERIK.ToString(), "Enter * on the NAME"));
			Commands.Add(new DriverCommand((int)Command.NUMBER_0, Command.NUMBER_0.ToString(), "Enter number 0 on the NAME"));
			Commands.Add(new DriverCommand((int)Command.POUND, Command.POUND.ToString(), "Enter # on the NAME"));
			Commands.Add(new DriverCommand((int)Command.BEEP, Command.BEEP.ToString(), "Make the NAME beep"));
			Commands.Add(new DriverCommand((int)Command.START_VOL_UP, Command.START_VOL_UP.ToString(), "Push the NAME volume up button"));
			Commands.Add(new DriverCommand((int)Command.START_VOL_DOWN, Command.START_VOL_DOWN.ToString(), "Push the NAME volume down button"));
			Commands.Add(new DriverCommand((int)Command.STOP_VOL_UP, Command.STOP_VOL_UP.ToString(), "Release the NAME volume up button"));
			Commands.Add(new DriverCommand((int)Command.STOP_VOL_DOWN, Command.STOP_VOL_DOWN.ToString(), "Release the NAME volume down button"));
			// From here the descriptions are built by AddCommand, which yields the same shape as
			// the explicit lines above, e.g. POWER gives "Push the NAME Power button".
			AddCommand(Command.SELECT_LAST_WATCH, "Push the ", " Watch button");
			AddCommand(Command.SELECT_LAST_LISTEN, "Push the ", " Listen button");
			// With an empty suffix the description ends at the placeholder: "Turn the TV off using
			// the NAME".
			AddCommand(Command.TV_OFF, "Turn the TV off using the ", "");
			AddCommand(Command.ORDER, "Push the ", " ORder button");
			AddCommand(Command.CLOSED_CAPTIONED, "Push the ", " CC button");
			AddCommand(Command.EXIT, "Push the ", " Exit button");
			AddCommand(Command.FUNCTION, "Push the ", " Function button");
			AddCommand(Command.POWER, "Push the ", " Power button");
			AddCommand(Command.CHANNEL_UP, "Push the ", " Channel Up button");
			AddCommand(Command.CHANNEL_DOWN, "Push the ", " Channel Down button");

			// Press-begin events use ids 1 to 49; each button's press-end event below uses the
			// begin id plus 49, e.g. Display 1 and 50, "#" 49 and 98.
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
			// Press-end ids 50 to 98 mirror the begin block above in the same order, so adding a
			// button means adding one line to each block and keeping that offset of 49.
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
		}

		/// <summary>
		/// Builds the description as prefix + "NAME" + suffix and uses the enum's numeric value and
		/// name as the id and command name.
		/// </summary>
		private void AddCommand(Command cmd, string prefix, string suffix)
		{
			Commands.Add(new DriverCommand((int)cmd, cmd.ToString(), prefix + "NAME" + suffix));
		}

		/// <summary>
		/// Reads every "button" element that has a "name" attribute under the config's "buttons"
		/// child and keeps those whose name parses as a ButtonNames value, in document order.
		/// </summary>
		private void InitializeAvailableButtons(System.Xml.XmlNode config)
		{
			// A new list replaces any earlier one, so buttons from an earlier configuration do not
			// carry over.
			this.m_availableButtons = new List<ButtonNames>();

			// Elements without a name attribute are filtered out by the XPath itself; a null
			// config is not caught here and throws.
			XmlNodeList nodes = config.SelectNodes("buttons/button[@name]");
			foreach (XmlNode node in nodes)
			{
				try
				{
					string name_text = node.Attributes["name"].InnerText;
					// Enum.Parse is case-sensitive here, and it also accepts numeric strings, so
					// "3" parses even if no member has that value; a name that does not parse
					// throws and is skipped by the empty catch. Duplicate names are added twice.
					ButtonNames b = (ButtonNames)System.Enum.Parse(typeof(ButtonNames), name_text);
					this.m_availableButtons.Add(b);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The wizard has a single information page; the returned form is new on each call.
		/// </summary>
		protected override Form OnGetWizardForm()
		{
			VirtualDriverWizard wizard = new VirtualDriverWizard("Quasario Remote Control");
			wizard.AddPage(new InfoWizardPage(this, "Information"));

			return wizard;
		}

		/// <summary>
		/// Handles one XML message from the driver and raises at most one OnPropertyChanged call,
		/// for the first element found in this order: backlightlevel, batterylevel,
		/// firmware_version, mac_address, keybacklightlevel, wake_on_motion, sleeping.
		/// </summary>
		public override void OnDataFromDriver(String xml)
		{
			XmlDocument doc = new XmlDocument();
			// Setting XmlResolver to null stops the parser from fetching external DTDs or entities
			// named in the incoming XML.
			doc.XmlResolver = null;
			// Malformed XML throws here, before the subscriber check, so a bad message fails even
			// when nobody is listening.
			doc.LoadXml(xml);

			// With no subscribers the message is parsed but otherwise ignored.
			if (OnPropertyChanged == null)
				return;
			XmlNode node;
			// "//" finds the element at any depth. Because this is an else-if chain, a message
			// carrying both batterylevel and mac_address raises only battery_level.
			if ((node = doc.SelectSingleNode("//backlightlevel")) != null)
			{
				// The inner text must be an integer; "75" passes 75, while text such as "75%"
				// makes int.Parse throw out of this method.
				OnPropertyChanged(Property.backlight_level, int.Parse(node.InnerXml));
			}
			else if ((node = doc.SelectSingleNode("//batterylevel")) != null)
			{
				OnPropertyChanged(Property.battery_level, int.Parse(node.InnerXml));
			}
			else if ((node = doc.SelectSingleNode("//firmware_version")) != null)
			{
                if (OnPropertyChanged != null)
				    OnPropertyChanged(Property.firmware_version, node.InnerXml);
			}
			else if ((node = doc.SelectSingleNode("//mac_address")) != null)
			{
				OnPropertyChanged(Property.mac_address, node.InnerXml);
			}
			else if ((node = doc.SelectSingleNode("//keybacklightlevel")) != null)
			{
				OnPropertyChanged(Property.keybacklight_level, int.Parse(node.InnerXml));
			}
			else if ((node = doc.SelectSingleNode("//wake_on_motion")) != null)
			{
				// bool.Parse accepts "True" or "false" in any letter case; any other text throws.
				OnPropertyChanged(Property.wake_on_motion, bool.Parse(node.InnerXml));
			}
			else if ((node = doc.SelectSingleNode("//sleeping")) != null)
			{
				// Sleeping carries no value, so the handler receives null and must tell this
				// property apart by its name, not by the value.
				OnPropertyChanged(Property.sleeping, null);
			}
			return;
		}

        #endregion

        #region Public properties

		/// <summary>
		/// Holds the room id locally; the setter also pushes it to the driver at once.
		/// </summary>
		public int RoomId
		{
			get
			{
				return m_roomid;
			}
			set
			{
				m_roomid = value;
				// Every assignment sends a DEFAULT_ROOM command with the id as an INTEGER
				// parameter, even when the value has not changed; the command is built with id 0
				// rather than taken from Commands.
				DriverCommand command = new DriverCommand(0, "DEFAULT_ROOM", "", true);
				command.AddStaticParameter("DEFAULT_ROOM", "INTEGER", m_roomid.ToString());
				DataToDriver(command.Data);
			}
		}

		
		/// <summary>
		/// Kept only on this side: setting it sends nothing to the driver. It starts as "Default".
		/// </summary>
		public string Room
		{
			get
			{
				return m_room;
			}
			set
			{
				m_room = value;
			}
		}

		//
		// Property Press - Sent when a button is pressed
		// Don't put anything into this function or it will be called *MANY* times
		//
		public string Pressed
		{
			get
			{
				return m_press;
			}
			set
			{
				// Only a change raises ButtonPressed; assigning "Menu" twice in a row fires once,
				// and the same button fires again only after a different value has been stored.
				if (value != m_press)
				{
					m_press = value;
					if (ButtonPressed != null)
						ButtonPressed(m_press);
				}
			}
		}

		//
		// Property Release - Sent when a button is released
		// Don't put anything into this function or it will be called *MANY* times
		//
		public string Released
		{
			get
			{
				return m_release;
			}
			set
			{
				// Tracked apart from Pressed, so a release is reported even if the matching press
				// value was unchanged; a repeated equal value does not fire.
				if (value != m_release)
				{
					m_release = value;
					if (ButtonReleased != null)
						ButtonReleased(m_release);
				}
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Asks the driver to report its properties; any replies come back asynchronously through
		/// OnDataFromDriver.
		/// </summary>
		public void GetPropertiesFromDriver()
		{

			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			DataToDriver(command.Data);
		}

		public void SetWakeOnMovement(bool enabled)
		{
			DriverCommand command = new DriverCommand("SET_WAKE_ON_MOTION");
			// bool.ToString sends "True" or "False", passed as a STRING parameter.
			command.AddStaticParameter("enabled", "STRING", enabled.ToString());
			DataToDriver(command.Data);
		}

		/// <summary>
		/// The new password is sent as a plain STRING parameter; the driver's result, if any, is
		/// not read here.
		/// </summary>
		public void SetPassword(string newPassword)
		{
			DriverCommand command = new DriverCommand("SET_PASSWORD");
			command.AddStaticParameter("password", "STRING", newPassword);
			DataToDriver(command.Data);
		}

		public void ClearPassword()
		{
			DriverCommand command = new DriverCommand("CLEAR_PASSWORD");
			DataToDriver(command.Data);
		}

		/// <summary>
		/// Sends IS_PASSWORD_SET and waits for the reply XML through DataToDriverEx, then looks for
		/// a "set" element at any depth.
		/// </summary>
		public bool IsPasswordSet()
		{
			DriverCommand command = new DriverCommand("IS_PASSWORD_SET");
			// A reply that is not well-formed XML makes LoadXml throw out of this method.
			String xml = DataToDriverEx(command.Data);
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			XmlNode node = doc.SelectSingleNode("//set");
			// The comparison is exact and case-sensitive: only "True" counts, so "true", "1" or a
			// missing element all yield false.
			if(node != null && node.InnerText == "True")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sends GET_PASSWORD and returns the text of the first "password" element in the reply.
		/// </summary>
		public string GetPassword()
		{
			DriverCommand command = new DriverCommand("GET_PASSWORD");
			String xml = DataToDriverEx(command.Data);
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			XmlNode node = doc.SelectSingleNode("//password");
			if(node != null)
			{
				return node.InnerText;
			}
			// A reply without a password element returns an empty string, which callers cannot
			// tell apart from an empty password.
			return "";
		}

        #endregion

		#region Local message handling

		/// <summary>
		/// Raised by the Pressed and Released setters with the new value.
		/// </summary>
		public event EventHandlerButton ButtonPressed;
		public event EventHandlerButton ButtonReleased;
		/// <summary>
		/// Raised from OnDataFromDriver with a Property key and a value that is an int, a string, a
		/// bool or null depending on the element received.
		/// </summary>
		public event EventHandlerProperty OnPropertyChanged;

		#endregion

		#region Users Controls

		/// <summary>
		/// Sends a command that was registered in the constructor, without parameters.
		/// </summary>
		internal void Send(Command command)
		{
			// Commands is indexed by the command's numeric value rather than by its name, so
			// whatever DriverCommand sits under that index is what gets sent.
			DataToDriver(Commands[(int)command].Data);
		}


		private int m_roomid;

		/// <summary>
		/// Null until OnLoadConfigData has run; after that, holds only the button names that
		/// parsed.
		/// </summary>
		private List<ButtonNames> m_availableButtons;
		private string m_room = "Default";

		/// <summary>
		/// Gets the AvailableButtons from the driver property
		/// </summary>
		internal List<ButtonNames> AvailableButtons
		{
			get { return this.m_availableButtons; }
		}



		private string m_press = "";
		private string m_release = "";

		/// <summary>
		/// Each read creates a new control bound to this driver, so callers should keep the
		/// instance they get rather than reading the property again.
		/// </summary>
		public override System.Windows.Forms.Control ControlControl
		{
			get
			{
				return new ControlControl(this);
			}
		}

		public override System.Windows.Forms.Control PropertiesControl
		{
			get
			{
				return new PropertiesControl(this);
			}
		}
		public override System.Windows.Forms.Control CommandsControl
		{
			get
			{
				return new CommandsControl(this);
			}
		}
		/// <summary>
		/// Builds the identification panel from an image embedded in this assembly and a label,
		/// both overridable through configuration.
		/// </summary>
		public override System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				// The resource name is the fixed prefix plus the config value, so an
				// "identify_image" setting must name a file embedded under that prefix, e.g. the
				// default resolves to "remote_commissioning.res.remote_250_ani.gif".
				string name = "remote_commissioning.res." + GetConfig("identify_image", "remote_250_ani.gif");
				System.Drawing.Image image = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(name));
				// The default text is used only when no "identify_text" setting is present.
				string label_text = GetConfig("identify_text", "Press the \"4\" button on the System Remote four times"
						+ ", or type the network address below.");
				return new Quasario.Common.Driver.IdentifyControl(image, label_text);
			}
		}

		/// <summary>
		/// Builds a command whose description contains the driver's Name, but does not add it to
		/// Commands or send it; the caller does that.
		/// </summary>
		internal DriverCommand CreateIdentifyMe()
		{
			string description = string.Format("Activate identification for the driver {0}", Name);
			DriverCommand Identify = new DriverCommand((int)Command.IDENTIFY_ME, "IDENTIFY_ME", description);
			return Identify;
		}
		/// <summary>
		/// Same pattern as CreateIdentifyMe: the command is only built and returned, not registered
		/// or sent.
		/// </summary>
		internal DriverCommand CreateDisconnectMe()
		{
			string description = string.Format("Disconnect the driver {0}", Name);
			DriverCommand Identify = new DriverCommand((int)Command.DISCONNECT_ME, "DISCONNECT_ME", description);
			return Identify;
		}

		#endregion
	}
}
