/*
 * Connects a designer-side device object to its driver through XML. Outgoing changes are built as
 * DriverCommand payloads and handed to base.DataToDriver. Incoming XML enters OnDataFromDriver,
 * which parses one element at a time, stores the value in the matching field and raises the
 * matching event for subscribed UI. SetProperties replays a saved document through that same
 * parser, then pushes the cached colors, contacts and, when dimmable, the dimming numbers back
 * out. GetProperties asks the driver for fresh values and serializes the current cache, and the
 * event, command, conditional and loop control getters request properties first if no message has
 * arrived yet.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;



namespace puck_light
{
	/// <summary>
	/// Keeps the device state reported by the driver; incoming updates are written inside
	/// OnDataFromDriver under lock(this), while the public getters read the fields directly.
	/// </summary>
	public class Driver : ProtocolBase, IDriverProperties
	{
		/// <summary>
		/// Static logger for this type, written to when an incoming message fails to parse.
		/// </summary>
		static readonly Quasario.Designer.Interfaces.IConfiguredLogger log = Quasario.Common.C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Null until a NUM_BUTTONS message arrives. It is then sized once from the button_count
		/// capability, and parseButtonStatus ignores any button number at or past that length.
		/// </summary>
		ButtonInfo[]				Buttons;
		ContactInfo[]				contacts;
		/// <summary>
		/// Slots are filled from TOP_ON_COLOR, TOP_OFF_COLOR, BOTTOM_ON_COLOR and BOTTOM_OFF_COLOR
		/// as indexes 0 to 3. GetProperties writes them in that order and SetProperties sends them
		/// back by index.
		/// </summary>
		Color[] virtualButtonColors; //index 0 is backlight on 1 is backlight off 2 is stand on 3 is stand off

		/// <summary>
		/// Backing field for selectedButton; parseButtonStatus raises SELECTED_BUTTON only when the
		/// updated button matches this index.
		/// </summary>
		int    curButton;
		/// <summary>
		/// Backing field for selectedVirtualButton; when a color arrives for this slot,
		/// SELECTED_VIRTUAL_BUTTON is raised so the shown color can refresh.
		/// </summary>
		int    curVirtualButton;
		/// <summary>
		/// Becomes true on the first call to OnDataFromDriver, even if that message then fails to
		/// parse. The control getters use it to decide whether to request properties first.
		/// </summary>
		bool   propertiesLoaded;
		
		/// <summary>
		/// Set from incoming messages and reported through integerChanged; neither GetProperties
		/// nor SetProperties includes these two.
		/// </summary>
		int    minBacklightLvl;
		int    maxBacklightLvl;

		/// <summary>
		/// Dimmer settings; they are serialized and sent back to the driver only when Dimmable is
		/// true.
		/// </summary>
		int    minOn;
		int    maxOn;
		int    holdUp;
		int    holdDown;
		int    startOn;
		int    startTime;
		DimmingModes dimMode;
		
		Color  backlightColor;

		/// <summary>
		/// colorChanged, faultChanged, integerChanged, networkChanged and contactChanged are raised
		/// inside OnDataFromDriver while lock(this) is held, on whichever thread called it. A
		/// handler that touches controls must therefore marshal to the UI thread.
		/// </summary>
		public delegate void FaultDelegate(FaultConditions value);
		public event FaultDelegate faultChanged;
		public delegate void NetworkDelegate(PuckProperties prop, string value); 
		public event NetworkDelegate networkChanged;
		public delegate void IntegerDelegate(PuckProperties name, int value);
		public event IntegerDelegate integerChanged;
		public delegate void ColorDelegate(PuckProperties name, string color);
		public event ColorDelegate    colorChanged;
		public delegate void ButtonNameDelegate(int index, string name);
		public event ButtonNameDelegate buttonNameChanged;
		public delegate void ContactDelegate(int num, ContactInfo info);
		public event ContactDelegate contactChanged;

		/// <summary>
		/// Field initializers run before the constructor body, so this is already 2 when contacts
		/// is sized. EventsControl also uses it to offset keypad buttons past the two Aux entries.
		/// </summary>
		public readonly int NUM_CONTACTS = 2;

		public Driver() : base( "2ec53aea-19e1-11e0-af2c-0026b9e1941c", "puck_light", "light" )
		{
			selectedButton = 0;
			selectedVirtualButton = 0;

			contacts = new ContactInfo[NUM_CONTACTS];
			virtualButtonColors = new Color[4];
			// Starts false so the first request for a control triggers GetProperties.
			propertiesLoaded = false;
		}
		
		
		public int selectedButton
		{
			get
			{
				return curButton;
			}
			set
			{
				curButton = value;
			}
		}
		public int selectedVirtualButton
		{
			get
			{
				return curVirtualButton;
			}
			set
			{
				curVirtualButton = value;
			}
		}

		/// <summary>
		/// Returns 0 when the capability is absent; Int32.Parse throws if the capability text is
		/// not an integer.
		/// </summary>
		public int NumButtons
		{
			get
			{
				if( HasCapability("button_count") == true )
					return Int32.Parse(GetCapability("button_count"));
				else
					return 0;
			}
		}
		/// <summary>
		/// True only when load_present exists and Boolean.Parse reads it as true, which is
		/// case-insensitive.
		/// </summary>
		public bool LoadAttached
		{
			get
			{
				return (HasCapability("load_present") == true) && 
					   (Boolean.Parse(GetCapability("load_present")) == true);
			}
		}
		/// <summary>
		/// Gates every dimming field in GetProperties and SetProperties, and uses the same
		/// capability test as LoadAttached but on set_level.
		/// </summary>
		public bool Dimmable
		{
			get
			{
				return (HasCapability("set_level") == true) &&
					   (Boolean.Parse(GetCapability("set_level")) == true);
			}
		}
		/// <summary>
		/// These overloads return the enum member name, which is used both as the XML element name
		/// and as the command name. OnDataFromDriver maps it back with Enum.Parse, so the wire
		/// names must stay equal to the enum names.
		/// </summary>
		public string propToString(ButtonProperties prop)
		{
			return System.Enum.GetName(typeof(ButtonProperties), prop);
		}
		public string propToString(PuckProperties prop)
		{
			return System.Enum.GetName(typeof(PuckProperties), prop);
		}
		public string propToString(ContactProperties prop)
		{
			return System.Enum.GetName(typeof(ContactProperties), prop);
		}
		/// <summary>
		/// Reads the first six characters as RRGGBB hex, so "ff8000" gives (255,128,0) with alpha
		/// 255. Any later characters are ignored, and a shorter string makes Substring throw.
		/// </summary>
		public Color stringToColor(string toConvert)
		{
			return Color.FromArgb(Convert.ToInt32(toConvert.Substring(0,2),16), 
								  Convert.ToInt32(toConvert.Substring(2,2),16), 
							      Convert.ToInt32(toConvert.Substring(4,2),16));
		}
		/// <summary>
		/// Inverse of stringToColor: it writes two lowercase hex digits per channel and drops
		/// alpha, so (255,128,0) becomes "ff8000".
		/// </summary>
		public string colorToString(Color toConvert)
		{
			int r = Convert.ToInt32(toConvert.R);
			int g = Convert.ToInt32(toConvert.G);
			int b = Convert.ToInt32(toConvert.B);

			return r.ToString("x02")+g.ToString("x02")+b.ToString("x02");
		}

		/// <summary>
		/// Sends GET_PROPERTIES, then builds the XML from the fields as they stand when
		/// DataToDriver returns. Values the driver sends back update those fields later through
		/// OnDataFromDriver.
		/// </summary>
		public string GetProperties()
		{
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");

			base.DataToDriver(cmd.Data);

			System.IO.StringWriter stWriter = new System.IO.StringWriter();
			System.Xml.XmlTextWriter tWriter = new System.Xml.XmlTextWriter(stWriter);

			// SetProperties feeds each child of this root to OnDataFromDriver, so every element
			// name written here must be one the parser accepts. No XML declaration is written, so
			// the root stays the document's first node.
			tWriter.WriteStartElement("properties");
			tWriter.WriteElementString(propToString(PuckProperties.TOP_ON_COLOR),	 colorToString(virtualButtonColors[0]));
			tWriter.WriteElementString(propToString(PuckProperties.TOP_OFF_COLOR),	 colorToString(virtualButtonColors[1]));
			tWriter.WriteElementString(propToString(PuckProperties.BOTTOM_ON_COLOR), colorToString(virtualButtonColors[2]));
			tWriter.WriteElementString(propToString(PuckProperties.BOTTOM_OFF_COLOR),colorToString(virtualButtonColors[3]));
			
			// NUM_BUTTONS is written only once Buttons exists. On replay its text is ignored and
			// the size comes from the capability.
			if( Buttons != null )
			{
				tWriter.WriteElementString(propToString(PuckProperties.NUM_BUTTONS), Buttons.Length.ToString());
			}

			if( Dimmable )
			{
				tWriter.WriteElementString(propToString(PuckProperties.MIN_ON_CHANGED),   minOn.ToString());
				tWriter.WriteElementString(propToString(PuckProperties.MAX_ON_CHANGED),   maxOn.ToString());
				tWriter.WriteElementString(propToString(PuckProperties.HOLD_RAMP_RATE_UP),holdUp.ToString());
				tWriter.WriteElementString(propToString(PuckProperties.HOLD_RAMP_RATE_DOWN),holdDown.ToString());
				tWriter.WriteElementString(propToString(PuckProperties.START_ON_CHANGED),startOn.ToString());
				tWriter.WriteElementString(propToString(PuckProperties.START_TIME_CHANGED),startTime.ToString());
				tWriter.WriteElementString(propToString(PuckProperties.DIMMING_MODE), dimMode.ToString());
			}
			// One CONTACT_STATUS element per contact, with CONTACT_NUMBER written before the
			// fields that depend on it.
			for( int i = 0; i < NUM_CONTACTS; i++ )
			{
				tWriter.WriteStartElement("CONTACT_STATUS");
				tWriter.WriteElementString(propToString(ContactProperties.CONTACT_NUMBER), i.ToString());
				// Writes the enum member name, which Enum.Parse in parseContactStatus accepts.
				// SendContactInfoToDriver sends the numeric value instead.
				tWriter.WriteElementString(propToString(ContactProperties.AUX_BEHAVIOR), contacts[i].behavior.ToString());
				tWriter.WriteElementString(propToString(ContactProperties.AUX_LEDS), contacts[i].led.ToString());
				tWriter.WriteEndElement();
			}
			tWriter.WriteEndElement();

			return stWriter.ToString();
		}

		public string[] GetDeviceTypes()
		{
			return null;
		}
		
		/// <summary>
		/// A null string does nothing, and malformed XML makes LoadXml throw out of this method.
		/// Each child element is parsed separately, so a bad element is logged and skipped. The
		/// cached colors, contacts and dimming values are then all pushed back to the driver.
		/// </summary>
		public void SetProperties(string properties)
		{
			if (properties == null)
				return;

			System.Xml.XmlDocument doc = new XmlDocument();
			doc.LoadXml(properties);
			
			// Expects the root element as the first node, as GetProperties produces it.
			foreach (XmlNode childnode in doc.FirstChild.ChildNodes)
				OnDataFromDriver(childnode.OuterXml);

			// SendVirtualBtnColorToDriver also writes the color back into the same slot, which
			// leaves the array unchanged here.
			for(int k = 0 ; k < virtualButtonColors.Length ; ++k )
			{
				SendVirtualBtnColorToDriver(virtualButtonColors[k],k);
			}

			for(int j = 0 ; j < NUM_CONTACTS ; ++j )
			{
				SendContactInfoToDriver(j,contacts[j]);
			}

			if( Dimmable == true )
			{
				SendNumberToDriver(PuckProperties.MIN_ON_CHANGED,      "LEVEL", minOn);
				SendNumberToDriver(PuckProperties.MAX_ON_CHANGED,      "LEVEL", maxOn);
				SendNumberToDriver(PuckProperties.START_ON_CHANGED,    "LEVEL", startOn);
				SendNumberToDriver(PuckProperties.START_TIME_CHANGED,  "TIME", startTime);
				SendNumberToDriver(PuckProperties.HOLD_RAMP_RATE_UP,   "RATE", holdUp);
				SendNumberToDriver(PuckProperties.HOLD_RAMP_RATE_DOWN, "RATE", holdDown);
				SendNumberToDriver(PuckProperties.DIMMING_MODE,        "MODE", (int)dimMode);
			}
		}
		
		/// <summary>
		/// Each call carries one element whose name must be a PuckProperties member; otherwise
		/// Enum.Parse throws and the catch logs it. propertiesLoaded is set before the lock and
		/// before parsing.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			propertiesLoaded = true;
			// Serializes concurrent deliveries so that the field updates and events for one
			// message do not interleave with those of another.
			lock(this)
			{
				try
				{
					System.Xml.XmlDocument doc = new XmlDocument();
					doc.LoadXml(xml);
					
					XmlNode node = doc.FirstChild;
					PuckProperties name = (PuckProperties)System.Enum.Parse(typeof(PuckProperties),node.Name);
					// Cases that set this have their text parsed again after the switch and
					// forwarded through integerChanged.
					bool IntUpdated = false;
					switch( name )
					{
						case PuckProperties.Error:
							// Shows a modal box on the calling thread while the lock is still
							// held.
							MessageBox.Show(node.InnerText, "Parameter Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
						case PuckProperties.NUM_BUTTONS:
							// The element's text is ignored. The array is created from the
							// capability only the first time, so later NUM_BUTTONS messages keep
							// the existing buttons.
							if( Buttons == null )
							{
								Buttons = new ButtonInfo[NumButtons];
							}
						break;
						case PuckProperties.BACKLIGHT_COLOR:
							backlightColor = stringToColor(node.InnerText);
							if( colorChanged != null )
								colorChanged(PuckProperties.BACKLIGHT_COLOR,node.InnerText);
						break;
						case PuckProperties.FAULT_DETECTED:
							if( faultChanged != null )
								faultChanged((FaultConditions)Int32.Parse(node.InnerText));
						break;
						case PuckProperties.MIN_BACKLIGHT_LVL:
							minBacklightLvl = int.Parse(node.InnerText);
							IntUpdated = true;
						break;
						case PuckProperties.MAX_BACKLIGHT_LVL:
							maxBacklightLvl = int.Parse(node.InnerText);
							IntUpdated = true;
						break;
						case PuckProperties.MIN_ON_CHANGED:
							minOn = int.Parse(node.InnerText);
							IntUpdated = true;
						break;
						case PuckProperties.MAX_ON_CHANGED:
							maxOn = int.Parse(node.InnerText);
							IntUpdated = true;
						break;
						case PuckProperties.HOLD_RAMP_RATE_UP:
							holdUp = int.Parse(node.InnerText);
							IntUpdated = true;
						break;
						case PuckProperties.HOLD_RAMP_RATE_DOWN:
							holdDown = int.Parse(node.InnerText);
							IntUpdated = true;
						break;
						case PuckProperties.START_ON_CHANGED:
							startOn = int.Parse(node.InnerText);
							IntUpdated = true;
						break;
						case PuckProperties.START_TIME_CHANGED:
							startTime = int.Parse(node.InnerText);
							IntUpdated = true;
						break;
						case PuckProperties.DIMMING_MODE:
							// Enum.Parse accepts either a member name or a number, but the
							// integerChanged step below uses int.Parse, which succeeds only for
							// the numeric form.
							dimMode = (DimmingModes)Enum.Parse(typeof(DimmingModes), node.InnerText);
							IntUpdated = true;
						break;
						// These statistics have no stored field; their value is only forwarded
						// through integerChanged.
						case PuckProperties.MINUTES_ON:
						case PuckProperties.MINUTES_ON_TODAY:
						case PuckProperties.MINUTES_OFF:
						case PuckProperties.CURRENT_POWER:
						case PuckProperties.ENERGY_USED:
						case PuckProperties.ENERGY_USED_TODAY:
							IntUpdated = true;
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
							if( networkChanged != null )
								networkChanged(name, node.InnerText);
						break;
						case PuckProperties.TOP_ON_COLOR:
						case PuckProperties.TOP_OFF_COLOR:
						case PuckProperties.BOTTOM_ON_COLOR:
						case PuckProperties.BOTTOM_OFF_COLOR:
							// Each color stores its slot and re-raises the selection if that slot
							// is the one currently selected. For example, with curVirtualButton 2,
							// BOTTOM_ON_COLOR updates slot 2 and raises
							// integerChanged(SELECTED_VIRTUAL_BUTTON, 2).
							if( name == PuckProperties.TOP_ON_COLOR   )
							{
								virtualButtonColors[0] = stringToColor( node.InnerText );
								if( curVirtualButton == 0 )
									if( integerChanged != null )
										integerChanged( PuckProperties.SELECTED_VIRTUAL_BUTTON, 0 );
							}
							else if( name == PuckProperties.TOP_OFF_COLOR  )
							{
								virtualButtonColors[1] = stringToColor( node.InnerText );
								if( curVirtualButton == 1 ) 
									if( integerChanged != null )
										integerChanged( PuckProperties.SELECTED_VIRTUAL_BUTTON, 1 );
							}
							else if( name == PuckProperties.BOTTOM_ON_COLOR   )
							{
								virtualButtonColors[2] = stringToColor( node.InnerText );
								if( curVirtualButton == 2 )
									if( integerChanged != null )
										integerChanged( PuckProperties.SELECTED_VIRTUAL_BUTTON, 2 );
							}
							else if( name == PuckProperties.BOTTOM_OFF_COLOR  )
							{
								virtualButtonColors[3] = stringToColor( node.InnerText );
								if( curVirtualButton == 3 )
									if( integerChanged != null )
										integerChanged( PuckProperties.SELECTED_VIRTUAL_BUTTON, 3 );
							}
						break;
					}
					// For example, <MIN_ON_CHANGED>10</MIN_ON_CHANGED> sets minOn to 10 and then
					// raises integerChanged(MIN_ON_CHANGED, 10).
					if( IntUpdated == true )
					{
						if( integerChanged != null )
							integerChanged(name, int.Parse(node.InnerText));
					}
				}
				catch (Exception ex)
				{
					// Exceptions thrown by event handlers also land here, so a failing subscriber
					// is logged rather than propagated.
					log.Error("Error parsing xml from driver ", ex);
				}
			}
		}
		/// <summary>
		/// contactChanged is raised once, after all children, for the last contact number read. A
		/// contact number outside 0 to 1 throws, and the caller logs it.
		/// </summary>
		private void parseContactStatus(XmlNode cntNode)
		{
			System.Xml.XmlNodeList list = cntNode.ChildNodes;
			int contactNumber = 0;
			foreach (XmlNode cnode in list )
			{
				// CONTACT_NUMBER must come before AUX_BEHAVIOR and AUX_LEDS in the element,
				// because contactNumber stays 0 until it is read and earlier fields land on contact 0.
				switch( (ContactProperties)System.Enum.Parse(typeof(ContactProperties), cnode.Name) )
				{
					case ContactProperties.CONTACT_NUMBER:
						contactNumber = int.Parse(cnode.InnerText);
					break;
					case ContactProperties.AUX_BEHAVIOR:
						contacts[contactNumber].behavior = (ButtonBehavior)System.Enum.Parse(typeof(ButtonBehavior),cnode.InnerText);
					break;
					case ContactProperties.AUX_LEDS:
						contacts[contactNumber].led = (LEDBehavior)System.Enum.Parse(typeof(LEDBehavior),cnode.InnerText);
					break;
				}
			}
			if( contactChanged != null )
				contactChanged(contactNumber,contacts[contactNumber]);
		}

		/// <summary>
		/// NUM_BUTTONS must have been handled first; while Buttons is null the first field access
		/// throws and the caller logs the message. Fields that come before BUTTON_NUMBER are
		/// applied to button 0.
		/// </summary>
		private void parseButtonStatus(XmlNode btnNode)
		{
			System.Xml.XmlNodeList list = btnNode.ChildNodes;
			int btnIndex = 0;

			foreach (XmlNode bnode in list )
			{
				switch((ButtonProperties)System.Enum.Parse(typeof(ButtonProperties), bnode.Name))
				{
					case ButtonProperties.BUTTON_NUMBER:
						btnIndex = int.Parse(bnode.InnerText);
						// An out-of-range number ends the whole element with no event. For
						// example, with 4 buttons and BUTTON_NUMBER 6, nothing further is applied.
						if( btnIndex >= Buttons.Length)
							return;
					break;
					case ButtonProperties.NAME:
						if( Buttons[btnIndex].name != bnode.InnerText )
						{
							Buttons[btnIndex].name = bnode.InnerText;
						}
					break;
					case ButtonProperties.LED_ON_COLOR:
						Buttons[btnIndex].onColor = bnode.InnerText;
					break;
					case ButtonProperties.LED_OFF_COLOR:
						Buttons[btnIndex].offColor = bnode.InnerText;
					break;
					case ButtonProperties.LED_CUR_COLOR:
						Buttons[btnIndex].CurColor = bnode.InnerText;
					break;
					case ButtonProperties.CURRENT_STATE:
						Buttons[btnIndex].currentlyOn = (ButtonState)System.Enum.Parse(typeof(ButtonState), bnode.InnerText);
					break;
					case ButtonProperties.FOLLOW_BOUND_COLOR:
						Buttons[btnIndex].FollowBoundColor = (Boolean.Parse(bnode.InnerText) == true);
					break;
					case ButtonProperties.CONTROL_BOUND:
						Buttons[btnIndex].IsControlBound = (Boolean.Parse(bnode.InnerText) == true);
					break;
					case ButtonProperties.BEHAVIOR:
						Buttons[btnIndex].behavior = (ButtonBehavior)System.Enum.Parse(typeof(ButtonBehavior), bnode.InnerText);
					break;
					case ButtonProperties.LED_MANAGED:
						Buttons[btnIndex].locallyManaged = Boolean.Parse(bnode.InnerText);
					break;
				}
			}
			// For example, with curButton 1 and BUTTON_NUMBER 1, this raises
			// integerChanged(SELECTED_BUTTON, 1) so the shown button refreshes.
			if( btnIndex == curButton )
			{
				if( integerChanged != null )
					integerChanged(PuckProperties.SELECTED_BUTTON, curButton);
			}
		}	

		/// <summary>
		/// Throws if Buttons is still null or the index is out of range.
		/// </summary>
		public ButtonInfo GetButtonInfo(int index)
		{
			return Buttons[index];
		}
		public Color GetVirtualColor(int index)
		{
			return virtualButtonColors[index];
		}

		/// <summary>
		/// Indexes at or past the array length return false, while a negative index throws. Only
		/// the two latch behaviors count as latched.
		/// </summary>
		public bool ContactIsLatched(int index)
		{
			if( index >= contacts.Length )
				return false;
			if( contacts[index].behavior == ButtonBehavior.LATCH_GENERIC ||
				contacts[index].behavior == ButtonBehavior.LATCH_TOGGLE )
				return true;
			return false;
		}

		/// <summary>
		/// Updates the local cache, then sends the same fields as a BUTTON_STATUS command. Booleans
		/// go as BOOL-typed strings and behavior as its number; CurColor, currentlyOn and
		/// IsControlBound are not sent.
		/// </summary>
		public void updateButton(int index, string name, bool follow, bool managed, string onColor, string offColor, ButtonBehavior behavior)
		{
			Buttons[index].name               = name;
			Buttons[index].FollowBoundColor   = follow;
			Buttons[index].onColor            = onColor;
			Buttons[index].offColor           = offColor;
			Buttons[index].behavior           = behavior;
			Buttons[index].locallyManaged     = managed;

			DriverCommand cmd = new DriverCommand(System.Enum.GetName(typeof(PuckProperties), PuckProperties.BUTTON_STATUS));

			cmd.AddStaticParameter(propToString(ButtonProperties.BUTTON_NUMBER)   ,index);
			cmd.AddStaticParameter(propToString(ButtonProperties.NAME), name);
			cmd.AddStaticParameter(propToString(ButtonProperties.FOLLOW_BOUND_COLOR),"BOOL",follow.ToString());
			cmd.AddStaticParameter(propToString(ButtonProperties.LED_MANAGED),"BOOL",managed.ToString());
			cmd.AddStaticParameter(propToString(ButtonProperties.LED_ON_COLOR),onColor);
			cmd.AddStaticParameter(propToString(ButtonProperties.LED_OFF_COLOR),offColor);
			cmd.AddStaticParameter(propToString(ButtonProperties.BEHAVIOR), (int)behavior);

			base.DataToDriver(cmd.Data);
		}

		public void SendTextToDriver(PuckProperties name, string label, string value )
		{
			DriverCommand cmd = new DriverCommand(propToString(name));
			cmd.AddStaticParameter(label,value);
			base.DataToDriver(cmd.Data);
		}
		/// <summary>
		/// Stores the color before sending. btnIndex must be 0 to 3, or the array write throws
		/// before any command is built.
		/// </summary>
		public void SendVirtualBtnColorToDriver(Color color, int btnIndex)
		{
			virtualButtonColors[btnIndex] = color;
			DriverCommand cmd = new DriverCommand(propToString(PuckProperties.VIRTUAL_COLOR));
			cmd.AddStaticParameter("COLOR",colorToString(color));
			cmd.AddStaticParameter(propToString(ButtonProperties.BUTTON_NUMBER),btnIndex);
			base.DataToDriver(cmd.Data);
		}
		public void SendContactInfoToDriver(int index, ContactInfo info)
		{
			DriverCommand cmd = new DriverCommand(propToString(PuckProperties.CONTACT_STATUS));
			cmd.AddStaticParameter(propToString(ContactProperties.CONTACT_NUMBER), index);
			cmd.AddStaticParameter(propToString(ContactProperties.AUX_BEHAVIOR), (int)info.behavior);
			cmd.AddStaticParameter(propToString(ContactProperties.AUX_LEDS),(int)info.led);
			base.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// The label is the parameter name; SetProperties passes LEVEL, TIME, RATE or MODE
		/// depending on the property.
		/// </summary>
		public void SendNumberToDriver(PuckProperties name, string label, int value)
		{
			DriverCommand cmd = new DriverCommand(propToString(name));
			cmd.AddStaticParameter(label,value);
			base.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// dimMode is left unchanged here; it changes only when the driver reports DIMMING_MODE
		/// back through OnDataFromDriver.
		/// </summary>
		public void SetDimmingMode(int ModeIndex)
		{
			SendNumberToDriver(PuckProperties.DIMMING_MODE, "MODE", ModeIndex);
		}
		public string DimmingModeString
		{
			get
			{
				// AUTO_DETECT is shown as "Unknown", and any value not listed yields an empty
				// string.
				string modeString = "";
				switch(dimMode)
				{
					case DimmingModes.AUTO_DETECT:
						modeString = "Unknown";
					break;
					case DimmingModes.FORWARD_PHASE:
						modeString = "Forward Phase";
					break;
					case DimmingModes.REVERSE_PHASE:
						modeString = "Reverse Phase";
					break;
				}
				return modeString;
			}
		}

		public void SendResetToDriver()
		{
			DriverCommand command = new DriverCommand("RESET_DEVICE");
			base.DataToDriver(command.Data);
		}

		public void SendConvertToDriver()
		{
			DriverCommand command = new DriverCommand("CONVERT_TO_V2");
			base.DataToDriver(command.Data);
		}
		
		public override Control PropertiesControl
		{
			get
			{
				// A new control is created on each access, without requesting properties first.
				return new PropertiesControl(this);
			}
		}

		public override Control EventsControl
		{
			get
			{
				// If nothing has arrived from the driver yet, this requests properties and blocks
				// the calling thread for 100 ms so replies can arrive before the control reads the
				// cache.
				if( propertiesLoaded == false )
				{
					GetProperties();
					System.Threading.Thread.Sleep(100);
				}
				return new EventsControl(this);
			}
		}
		public override Control CommandsControl
		{
			get
			{
				// Same pre-load as EventsControl.
				if( propertiesLoaded == false )
				{
					GetProperties();
					System.Threading.Thread.Sleep(100);
				}
				return new CommandsControl(this);
			}
		}
		public override Control ConditionalsControl
		{
			get
			{
				// Same pre-load; the conditional and loop editors share one control class, chosen
				// by CodeItemType.
				if( propertiesLoaded == false )
				{
					GetProperties();
					System.Threading.Thread.Sleep(100);
				}
				return new ConditionalsControl(this, CodeItemType.CONDITIONAL);
			}
		}
		public override Control LoopsControl
		{
			get
			{
				if( propertiesLoaded == false )
				{
					GetProperties();
					System.Threading.Thread.Sleep(100);
				}
				return new ConditionalsControl(this, CodeItemType.LOOP);
			}
		}
		public override Control IdentifyControl
		{
			get
			{
		  		Image identifyImage = null;
				string identifyStr = null;
				// Compares the raw capability text to "True" to choose the dimmer or switch
				// instructions and image. The resource names must match the assembly's embedded
				// resources.
				if( GetCapability("set_level") == "True" )
				{
					identifyStr = "Press the on-board LED on the Dimmer four times, or press Aux 1 four times, or type the network address below.";
					identifyImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("puck_light.res.Dimmer_ID-animated.gif"));
				}
				else
				{
					identifyStr = "Press the on-board LED on the Switch four times, or press Aux 1 four times, or type the network address below.";
					identifyImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("puck_light.res.Switch_ID-animated.gif"));
				}
				return new Quasario.Common.Driver.IdentifyControl(identifyImage,identifyStr);
			}
		}
	}
}
