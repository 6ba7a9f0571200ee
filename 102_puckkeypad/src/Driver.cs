/*
 * Designer-side proxy for the keypad driver. It sends commands as DriverCommand data through
 * DataToDriver and parses incoming XML notifications in OnDataFromDriver. Button and contact state
 * is cached locally and values are forwarded to the UI controls through the events. The Buttons
 * array is created only when a NUM_BUTTONS notification arrives, sized from the button_count
 * capability, so that notification must come before any BUTTON_STATUS message. Each read of one of
 * the control properties creates a new control bound to this driver; ConditionalsControl serves
 * both conditions and loops.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

using System.Reflection;

namespace puck_keypad
{
	public class Driver : ProtocolBase, IDriverProperties
	{
		public delegate void ButtonNameDelegate(int index, string name);
		/// <summary>
		/// Raised for every NAME element in a BUTTON_STATUS message, with the button number taken
		/// from that message.
		/// </summary>
		public event ButtonNameDelegate buttonNameChanged;

		public delegate void NetworkDelegate(PuckProperties prop, string value);
		public event NetworkDelegate networkChanged;

		public delegate void IntegerDelegate(PuckProperties name, int value);
		public event IntegerDelegate integerChanged;

		public delegate void ColorDelegate(PuckProperties name, string color);
		public event ColorDelegate colorChanged;

		public delegate void ContactDelegate(int num, ContactInfo info);
		public event ContactDelegate contactChanged;

		private ButtonInfo[] Buttons;
		/// <summary>
		/// Sizes the contacts array and tells ConditionalsControl how many selector entries precede
		/// the buttons.
		/// </summary>
		public readonly int NUM_CONTACTS = 2;
		private ContactInfo[] contacts;

		/// <summary>
		/// Backing field for selectedButton; parseButtonStatus compares incoming button numbers
		/// against it.
		/// </summary>
		private int curButton;

		private readonly static IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public Driver() : base("9e95a490-03c5-11e0-9ab4-0026b9e1941c", "puck_keypad", "puck_proxy")
		{
			//initialize some variables. 
			selectedButton = 0;
			contacts = new ContactInfo[NUM_CONTACTS];

		}
		public int selectedButton
		{
			set {curButton = value;}
			get {return curButton;}
		}
		public int NumButtons
		{
			get {
				// A missing capability yields 0 buttons; a non-numeric value makes int.Parse
				// throw.
				if(HasCapability("button_count"))
				{
					return int.Parse(GetCapability("button_count"));
				}
				return 0;
			}
		}
		public bool LoadAttached
		{
			get {
				if(HasCapability("load_present"))
				{
					return bool.Parse(GetCapability("load_present"));
				}
				return false;
			}
		}
		public string propToString(ButtonProperties prop)
		{
			// Enum member names serve as command and parameter names, matching what
			// OnDataFromDriver parses back with Enum.Parse; an undefined value yields null.
			return Enum.GetName(typeof(ButtonProperties), prop);
		}
		public string propToString(PuckProperties prop)
		{
			return Enum.GetName(typeof(PuckProperties), prop);
		}
		public string propToString(ContactProperties prop)
		{
			return Enum.GetName(typeof(ContactProperties), prop);
		}

		public System.Drawing.Color stringToColor(string toConvert)
		{
			// Expects at least six hex digits "rrggbb" with full alpha, e.g. "00ff80" gives (0,
			// 255, 128); a shorter string makes Substring throw.
			return Color.FromArgb(System.Convert.ToInt32(toConvert.Substring(0, 2), 16),
												System.Convert.ToInt32(toConvert.Substring(2, 2), 16),
												System.Convert.ToInt32(toConvert.Substring(4, 2), 16) );
		}
		public string colorToString(System.Drawing.Color toConvert)
		{
			// "x02" pads to two lowercase hex digits, e.g. R = 10 gives "0a"; alpha is dropped,
			// making this the inverse of stringToColor.
			string r = System.Convert.ToInt32(toConvert.R).ToString("x02");
			string g = System.Convert.ToInt32(toConvert.G).ToString("x02");
			string b = System.Convert.ToInt32(toConvert.B).ToString("x02");
			return r+g+b;
		}

		public string GetProperties()
		{
			// Replies come back asynchronously through OnDataFromDriver, not through the return
			// value.
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			DataToDriver(cmd.Data);
			return null;
		}
		public string[] GetDeviceTypes()
		{
			return null;
		}
		public void SetProperties(string properties)
		{
		}
		public override void OnDataFromDriver(string xml)   // Driver is sending a notification
		{

			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				XmlNode node = doc.FirstChild;
				string name = node.Name.ToUpper();

				// The first child's name must exactly match a PuckProperties member, because
				// Enum.Parse is case-sensitive here; otherwise it throws and the catch below logs
				// the message.
				PuckProperties prop = (PuckProperties) Enum.Parse(typeof(PuckProperties), node.Name);
				switch(prop)
				{
					case PuckProperties.NUM_BUTTONS:
					// Created once; later NUM_BUTTONS messages do not resize it, and the size
					// comes from the capability, not from the message text.
					if (Buttons == null)
					{
						Buttons = new ButtonInfo[NumButtons];
					}
					break;
					case PuckProperties.BACKLIGHT_COLOR:
					colorChanged(PuckProperties.BACKLIGHT_COLOR, node.InnerText);
					break;
					case PuckProperties.MIN_BACKLIGHT_LVL:
					case PuckProperties.MAX_BACKLIGHT_LVL:
					integerChanged(prop, int.Parse(node.InnerText));
					break;
					case PuckProperties.BUTTON_STATUS:
					parseButtonStatus(node);
					break;
					case PuckProperties.CONTACT_STATUS:
					parseContactStatus(node);
					break;
					case PuckProperties.firmware_version:
					case PuckProperties.aux_firmware_version:
					case PuckProperties.mac_address:
					networkChanged(prop, node.InnerText);
					break;

				}
			}
			catch (Exception e)
			{
				// Any failure while parsing or inside an event handler is logged, and the rest of
				// the message is dropped; fields already updated keep their new values.
				log.Error("Error parsing xml from driver ", e);
			}
		}
		private void parseContactStatus(XmlNode cntNode)
		{
			XmlNodeList nodes = cntNode.ChildNodes;
			// Child elements are applied in document order, so CONTACT_NUMBER must come before the
			// fields it governs; otherwise those fields go to contact 0.
			int cNum = 0;
			foreach(XmlNode node in nodes)
			{
				ContactProperties prop = (ContactProperties)Enum.Parse(typeof(ContactProperties), node.Name);
				switch(prop)
				{
					case ContactProperties.CONTACT_NUMBER:	cNum = int.Parse(node.InnerText);	 break;
					case ContactProperties.AUX_BEHAVIOR:   	contacts[cNum].behavior = (ButtonBehavior)Enum.Parse(typeof(ButtonBehavior), node.InnerText); break;
					case ContactProperties.AUX_LEDS:   	contacts[cNum].led = (LEDBehavior)Enum.Parse(typeof(LEDBehavior), node.InnerText); break;
				}
			}
			// Raised once per message, for the last contact number seen.
			contactChanged(cNum, contacts[cNum]);
		}
		private void parseButtonStatus(XmlNode btnNode)
		{
			XmlNodeList nodes = btnNode.ChildNodes;
			int bNum = 0;
			foreach(XmlNode nNode in nodes)
			{
				ButtonProperties prop = (ButtonProperties) Enum.Parse(typeof(ButtonProperties), nNode.Name);
				switch(prop)
				{
					case ButtonProperties.BUTTON_NUMBER:
					bNum = int.Parse(nNode.InnerText);
					break;
					case ButtonProperties.NAME:
					// The cache is updated only on a change, but the event is raised for every
					// NAME element.
					if(Buttons[bNum].name != nNode.InnerText)
					{
						Buttons[bNum].name = nNode.InnerText;
					}
					buttonNameChanged(bNum, nNode.InnerText);
					break;
					case ButtonProperties.LED_ON_COLOR:
					Buttons[bNum].onColor = nNode.InnerText;
					break;
					case ButtonProperties.LED_OFF_COLOR:
					Buttons[bNum].offColor = nNode.InnerText;
					break;
					case ButtonProperties.LED_CUR_COLOR:
					Buttons[bNum].CurColor = nNode.InnerText;
					break;
					case ButtonProperties.CURRENT_STATE:
					Buttons[bNum].currentlyOn = (ButtonState)Enum.Parse(typeof(ButtonState) ,nNode.InnerText);
					break;
					case ButtonProperties.FOLLOW_BOUND_COLOR:
					Buttons[bNum].FollowBoundColor = bool.Parse(nNode.InnerText);
					break;
					case ButtonProperties.CONTROL_BOUND:
					Buttons[bNum].IsControlBound = bool.Parse(nNode.InnerText);
					break;
					case ButtonProperties.BEHAVIOR:
					Buttons[bNum].behavior = (ButtonBehavior)Enum.Parse(typeof(ButtonBehavior) ,nNode.InnerText);
					break;

				}
			}
			// After all fields are applied, a message for the selected button tells listeners to
			// refresh it.
			if(bNum == curButton)
			{
				integerChanged(PuckProperties.SELECTED_BUTTON, curButton);
			}
		}
		public ButtonInfo GetButtonInfo(int index)
		{
			return Buttons[index];
		}

		/// <summary>
		/// Updates the local cache first, then sends a BUTTON_STATUS command built from the same
		/// element names the parser reads; index must lie within Buttons.
		/// </summary>
		public void updateButton(int index, string name, bool follow, string onColor, string offColor, ButtonBehavior behavior)
		{
			Buttons[index].name  = name;
			Buttons[index].FollowBoundColor = follow;
			Buttons[index].onColor = onColor;
			Buttons[index].offColor = offColor;
			Buttons[index].behavior = behavior;

			DriverCommand cmd = new DriverCommand(Enum.GetName(typeof(PuckProperties), PuckProperties.BUTTON_STATUS) );
			cmd.AddStaticParameter(propToString(ButtonProperties.BUTTON_NUMBER), index);
			cmd.AddStaticParameter(propToString(ButtonProperties.NAME), name);
			// The follow flag is typed BOOL explicitly, while behavior is sent as its integer
			// value.
			cmd.AddStaticParameter(propToString(ButtonProperties.FOLLOW_BOUND_COLOR), "BOOL", follow.ToString());
			cmd.AddStaticParameter(propToString(ButtonProperties.LED_ON_COLOR), onColor);
			cmd.AddStaticParameter(propToString(ButtonProperties.LED_OFF_COLOR), offColor);
			cmd.AddStaticParameter(propToString(ButtonProperties.BEHAVIOR), (int)behavior);
			DataToDriver(cmd.Data);

		}
		public void SendTextToDriver(PuckProperties name, string label, string value)
		{
			DriverCommand cmd = new DriverCommand(propToString(name));
			cmd.AddStaticParameter(label, value);
			DataToDriver(cmd.Data);

		}
		public void SendContactInfoToDriver(int index, ContactInfo info)
		{
			DriverCommand cmd = new DriverCommand(propToString(PuckProperties.CONTACT_STATUS) );
			cmd.AddStaticParameter(propToString(ContactProperties.CONTACT_NUMBER), index);
			cmd.AddStaticParameter(propToString(ContactProperties.AUX_BEHAVIOR), (int) info.behavior);
			cmd.AddStaticParameter(propToString(ContactProperties.AUX_LEDS), (int) info.led);
			DataToDriver(cmd.Data);
		}
		public void SendNumberToDriver(PuckProperties name, string label, int value)
		{
			DriverCommand cmd = new DriverCommand(propToString(name));
			cmd.AddStaticParameter(label, value);
			DataToDriver(cmd.Data);

		}

		public override System.Windows.Forms.Control PropertiesControl
		{
			get {
				// Each read returns a new control; the caller owns it.
				return new PropertiesControl(this);
			}
		}
		public override System.Windows.Forms.Control EventsControl
		{
			get {
				return new EventsControl(this);
			}
		}
		public override System.Windows.Forms.Control CommandsControl
		{
			get {
				return new CommandsControl(this);
			}
		}
		public override System.Windows.Forms.Control ConditionalsControl
		{
			get {
				return new ConditionalsControl(this, CodeItemType.Condition);
			}
		}
		public override System.Windows.Forms.Control LoopsControl
		{
			get {
				// Same control as ConditionalsControl, but it reports Loop items with the "While "
				// prefix.
				return new ConditionalsControl(this, CodeItemType.Loop);
			}
		}
	}
}
