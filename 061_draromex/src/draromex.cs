/*
 * Implements a designer driver for a family of wireless sensor devices. The contact, relay, PIR
 * and button variants are chosen by capability flags that OnLoadConfigData reads. Those flags
 * decide which battery events exist, which properties and identify controls appear, and which
 * sections SetProperties writes. OnDataFromDriver parses XML pushed by the driver into the public
 * state fields and raises PropertyChanged once per section it finds. The command methods send
 * GET_PROPERTIES, SET_PROPERTIES, GET_STATUS, SET_RELAY and DO_WALKTEST requests. EventsControl
 * lets the user pick the battery low or critical event and reports that pick through
 * EventItemChanged.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver.WizardPages;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace draromex
{	
	public class Driver : ProxyProtocolBase
	{
		/// <summary>
		/// Sizes of the per-channel arrays. The temperature array is sized c_MaxContacts-1, so it
		/// holds two entries, temperature_0 and temperature_1.
		/// </summary>
		public const int c_MaxContacts = 3;
		public const int c_MaxRelays = 2;
		public const int c_MaxPirs = 1;
		public const int c_MaxLights = 1;

		/// <summary>
		/// Per-contact settings, read from and written to the hold and polarity children of a
		/// contact_N element.
		/// </summary>
		public struct ContactStruct
		{
			public int hold;
			public int polarity;
		}
		/// <summary>
		/// Motion sensor settings, read from and written to the pir_0 element.
		/// </summary>
		public struct PirStruct
		{
			public int hold;
			public int sensitivity;
			public bool enabled_night;
			public bool enabled_day;
		}
		/// <summary>
		/// Light sensor settings, read from and written to the light_0 element.
		/// </summary>
		public struct LightStruct
		{
			public int hold_night;
			public int threshold_night;
			public int hold_day;
			public int threshold_day;
			public int delta;
			public bool enabled;
		}

		// status stuff
		public bool[] m_ContactState  = new bool[c_MaxContacts];//  status (contact, relay)
		/// <summary>
		/// Same inversion as m_ContactState: an entry becomes true when the driver reports relay_N
		/// as 0.
		/// </summary>
		public bool[] m_RelayState  = new bool[c_MaxRelays];
		/// <summary>
		/// Raw trimmed text from status temperature_N elements, set to "--" until the first report
		/// arrives.
		/// </summary>
		public string m_Temperature0;
		public string m_Temperature1;
		/// <summary>
		/// Only set from a status light_0 element, so it stays null until one is received.
		/// </summary>
		public string m_Light0;
		public bool m_online;

		// other, just store these
		public bool m_isRelay;
		/// <summary>
		/// Only read from the linked child of relay_0, and only written inside relay_0 by
		/// SetProperties.
		/// </summary>
		public int m_linkRelays;
		public bool m_isPir;
		public bool m_isButton;
		public bool m_isV2;
		/// <summary>
		/// One power-on mode per relay. It is parsed by enum name and written back with ToString,
		/// so the same names round-trip.
		/// </summary>
		public PowerOn[] m_relay_poweron = new PowerOn[c_MaxRelays];
		public bool m_syncprops;
		/// <summary>
		/// Written on every SetProperties call, whatever the device variant.
		/// </summary>
		public int m_checkin_interval;
		public string m_last_checkin;
		public TemperatureScale m_temperature_scale;
		public TemperatureStruct[] m_temperature;
		public ContactStruct[] m_contact;
		public PirStruct[] m_pir;
		public LightStruct[] m_light;
		public struct TemperatureStruct
		{
			public int offset;
			public int delta;
			public bool enabled;
		}
		/// <summary>
		/// "--" until the driver reports a voltage. m_BatteryPercent uses -1 for the same
		/// not-yet-reported state.
		/// </summary>
		public string m_BatteryVoltage;
		public int m_BatteryPercent;
		
		// event handler
		public event EventHandlerProperty PropertyChanged;

		/// <summary>
		/// Constructor
		/// </summary>
		public Driver() : base("WirelessContact", "draromex")
		{
			// c_MaxContacts-1 = 2 entries, which matches the temperature_0 and temperature_1 cases
			// that index 0 and 1.
			m_temperature = new TemperatureStruct[c_MaxContacts-1];
			m_contact = new ContactStruct[c_MaxContacts];
			m_pir = new PirStruct[c_MaxPirs];
			m_light = new LightStruct[c_MaxLights];

			// Connection IDs 1 to 3 are the three contact inputs, matching c_MaxContacts and the
			// contact_0 to contact_2 status elements.
			Connections.Add(new DriverConnection(1, "Contact Sensor 1", 1, false, "CONTACT_SENSOR"));
			Connections.Add(new DriverConnection(2, "Contact Sensor 2", 1, false, "CONTACT_SENSOR"));
			Connections.Add(new DriverConnection(3, "Contact Sensor 3", 1, false, "CONTACT_SENSOR"));
			// Network connection with ID 6001, carrying one port entry for 5100 with a CRLF line
			// terminator.
			DriverConnection netConnection = new DriverConnection(6001, "TCP/IP", 4, true, "TCPIP");
			netConnection.Ports.Add(new ConnectionPort("5100", true, "\r\n", "256"));
			Connections.Add(netConnection);

			m_Temperature0 = "--";
			m_Temperature1 = "--";

			for (int i = 0; i < c_MaxContacts; i++)
			{
				m_ContactState[i] = false;
			}

			m_online = false;
			m_isRelay = false;
			m_linkRelays = 0;
			m_isPir = false;
			m_isButton = false;
			m_isV2 = false;
			m_BatteryVoltage = "--";
			m_BatteryPercent = -1;
		}
		
		#region Virtual Driver Methods
		/// <summary>
		/// Virtual driver wizard with a single information page.
		/// </summary>
		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			VirtualDriverWizard wizard = new VirtualDriverWizard("Wireless Contact");
			wizard.AddPage(new InfoWizardPage(this, "Information"));
			return wizard;
		}

		/// <summary>
		/// Each flag becomes true only when the capability string is exactly "True"; any other
		/// value, including a different case, leaves it as it was. Nothing here resets a flag to
		/// false.
		/// </summary>
		protected override void OnLoadConfigData(XmlNode node)
		{
			// read these from capabilities, since they don't change
			if (GetCapability("is_relay") == "True")
			{
				m_isRelay = true;
			}
			if (GetCapability("is_pir") == "True")
			{
				m_isPir = true;
			}
			if (GetCapability("is_button") == "True")
			{
				m_isButton = true;
			}
			if (GetCapability("is_v2") == "True")
			{
				m_isV2 = true;
			}
		
			// Relays get no battery events. PIR devices use event IDs 10 and 11, and the other
			// variants use 0 and 1. EventsControl selects from Events with the same numbers, so
			// the two places must change together.
			if (m_isRelay == false)
			{
				if (m_isPir == true)
				{
					// add battery low/critical events
					Events.Add(new DriverEvent(10, "BATTERY_LOW", "When NAME battery level becomes low"));
					Events.Add(new DriverEvent(11, "BATTERY_CRITICAL", "When NAME battery level becomes critical"));
				}
				else
				{
					// add battery low/critical events
					Events.Add(new DriverEvent(0, "BATTERY_LOW", "When NAME battery level becomes low"));
					Events.Add(new DriverEvent(1, "BATTERY_CRITICAL", "When NAME battery level becomes critical"));
				}
			}
		}
		#endregion
		
		#region Control Methods
		/// <summary>
		/// Each get builds a new control instance bound to this driver.
		/// </summary>
		public override System.Windows.Forms.Control IconControl
		{
			get
			{
				return new IconControl(this);
			}
		}

		public override System.Windows.Forms.Control EventsControl
		{
			get 
			{
				return new draromex.EventsControl(this);
			}
		}

		public override System.Windows.Forms.Control PropertiesControl
		{
			get
			{
				// m_isPir must already be set by OnLoadConfigData before this is read, or the
				// non-PIR control is returned.
				if (m_isPir == true)
				{
					return new PropertiesControlPir(this);
				}
				else
				{
					return new PropertiesControl(this);
				}
			}
		}

		public override System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				System.Drawing.Image img = null;
				string strHelp = null;
				// Checks run in order relay, PIR, button, so a device flagged as both relay and
				// PIR shows the relay image and text. The button and contact variants reuse the
				// relay animation resource.
				if (m_isRelay == true)
				{
					img = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("draromex.res.velrirex_wirelessrelay_ani.gif"));
					strHelp = "Press the small button on the Wireless Relay four times, or type the network address below.";
				}
				else if (m_isPir == true)
				{
					img = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("draromex.res.velrirex_wirelesspir_ani.gif"));
					strHelp = "Press the button on the inner circuit board of the Wireless Motion Sensor four times, or type the network address below.";
				}
				else if (m_isButton == true)
				{
					img = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("draromex.res.velrirex_wirelessrelay_ani.gif"));
					strHelp = "Press the small button on the Wireless Button four times, or type the network address below.";
				}
				else
				{
					img = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("draromex.res.velrirex_wirelessrelay_ani.gif"));
					strHelp = "Press the small button on the Wireless Contact four times, or type the network address below (note button may be located on inside of unit).";
				}
				return new IdentifyControl(img, strHelp);
			}
		}
		#endregion
		
		#region Driver/Controller Communication Methods
		/// <summary>
		/// Forwards to every PropertyChanged subscriber and does nothing when there are none.
		/// </summary>
		public void OnPropertyOrStatusChanged(Property prop, Object val)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(prop, val);
			}
		}

		/// <summary>
		/// Processes the status, properties, network_channel, network_gateway, firmware_version,
		/// mac_address and reflash sections in that order. Each one is found anywhere in the
		/// document with a "//" XPath query. Any exception, such as a bad number or a missing
		/// sub-element, ends processing at that point. Fields already assigned keep their new
		/// values, and later sections are skipped without notification.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			try
			{
				// create the XML document
				XmlDocument doc = new XmlDataDocument();
				doc.LoadXml(xml);

				// status
				XmlNode node = doc.SelectSingleNode("//status");
				if (node != null)
				{
					// Walks the direct children of status. Unrecognised element names fall through
					// the switch and are ignored.
					for (XmlNode child = node.FirstChild; child != null; child = child.NextSibling)
					{
						switch (child.Name)
						{
							case "last_checkin":
								{
									m_last_checkin = child.InnerXml.Trim();
									break;
								}
							case "battery_voltage":
								{
									String val = child.InnerXml.Trim();
									if (val != m_BatteryVoltage)
									{
										m_BatteryVoltage = val;
									}
									break;
								}
							case "battery_percent":
								{
									// int.Parse throws on empty or non-numeric text, which aborts
									// the rest of the message.
									m_BatteryPercent = int.Parse(child.InnerXml.Trim());
									break;
								}
							case "temperature_0":
								{
									String val = child.InnerXml.Trim();
									if (val != m_Temperature0)
									{
										m_Temperature0 = val;
									}
									break;
								}
							case "temperature_1":
								{
									String val = child.InnerXml.Trim();
									if (val != m_Temperature1)
									{
										m_Temperature1 = val;
									}
									break;
								}
							case "contact_0":
							case "contact_1":
							case "contact_2":
								{
									// The index digit follows the prefix: "contact_2".Substring(8,
									// 1) gives "2". The range check against c_MaxContacts keeps
									// the array access in bounds.
									int i = int.Parse(child.Name.Substring(8, 1));
									int val = System.Convert.ToInt32(child.InnerXml);
									if (i >= 0 && i < c_MaxContacts)
									{
										// The reported value is inverted: 0 becomes true and any
										// non-zero value becomes false. For example,
										// <contact_1>1</contact_1> sets m_ContactState[1] to
										// false.
										bool newValue = val == 0;
										if (newValue != m_ContactState[i])
										{
											m_ContactState[i] = newValue;
										}
									}
									break;
								}
							case "relay_0":
							case "relay_1":
								{
									// "relay_1".Substring(6, 1) gives "1", checked against
									// c_MaxRelays before indexing.
									int i = int.Parse(child.Name.Substring(6, 1));
									int val = System.Convert.ToInt32(child.InnerXml);
									if (i >= 0 && i < c_MaxRelays)
									{
										bool newValue = val == 0;
										if (newValue != m_RelayState[i])
										{
											m_RelayState[i] = newValue;
										}
									}
									break;
								}
							case "light_0":
								{
									String val = child.InnerXml.Trim();
									if (val != m_Light0)
									{
										m_Light0 = val;
									}
									break;
								}
							case "online_changed":
								{
									// The text must parse as a TrueFalse enum name. Only
									// TrueFalse.True sets m_online.
									m_online = (TrueFalse)Enum.Parse(typeof(TrueFalse), child.InnerXml.Trim()) == TrueFalse.True;
									break;
								}
						}
					}
					// Raised once for the whole status block, even when no field actually changed.
					// Listeners re-read the fields themselves because the value passed is null.
					OnPropertyOrStatusChanged(Property.status, null);
				}

				// parameters
				node = doc.SelectSingleNode("//properties");
				if (node != null)
				{
					// Property children carry nested elements. child["name"] looks up the first
					// child element with that name, so a missing sub-element yields null and the
					// InnerXml access throws.
					for (XmlNode child = node.FirstChild; child != null; child = child.NextSibling)
					{
						switch (child.Name)
						{
							case "checkin_interval":
								{
									m_checkin_interval = int.Parse(child.InnerXml);
									break;
								}
							case "last_checkin":
								{
									m_last_checkin = child.InnerXml.Trim();
									break;
								}
							case "temperature_scale":
								{
									m_temperature_scale = (TemperatureScale)Enum.Parse(typeof(TemperatureScale), child.InnerXml);
									break;
								}
							case "temperature_0":
								{
									m_temperature[0].offset = int.Parse(child["offset"].InnerXml);
									m_temperature[0].delta = int.Parse(child["delta"].InnerXml);
									m_temperature[0].enabled = (TrueFalse)Enum.Parse(typeof(TrueFalse), child["enabled"].InnerXml) == TrueFalse.True;
									break;
								}
							case "temperature_1":
								{
									m_temperature[1].offset = int.Parse(child["offset"].InnerXml);
									m_temperature[1].delta = int.Parse(child["delta"].InnerXml);
									m_temperature[1].enabled = (TrueFalse)Enum.Parse(typeof(TrueFalse), child["enabled"].InnerXml) == TrueFalse.True;
									break;
								}
							case "contact_0":
								{
									m_contact[0].hold = int.Parse(child["hold"].InnerXml);
									m_contact[0].polarity = int.Parse(child["polarity"].InnerXml);
									break;
								}
							case "contact_1":
								{
									m_contact[1].hold = int.Parse(child["hold"].InnerXml);
									m_contact[1].polarity = int.Parse(child["polarity"].InnerXml);
									break;
								}
							case "contact_2":
								{
									m_contact[2].hold = int.Parse(child["hold"].InnerXml);
									m_contact[2].polarity = int.Parse(child["polarity"].InnerXml);
									break;
								}
							case "relay_0":
								{
									// The link setting sits under relay_0 only. relay_1 carries
									// just its power-on mode.
									m_linkRelays = int.Parse(child["linked"].InnerXml);
									m_relay_poweron[0] = (PowerOn)Enum.Parse(typeof(PowerOn), child["poweron"].InnerXml);
									break;
								}
							case "relay_1":
								{
									m_relay_poweron[1] = (PowerOn)Enum.Parse(typeof(PowerOn), child["poweron"].InnerXml);
									break;
								}
							case "pir_0":
								{
									m_pir[0].hold = int.Parse(child["hold"].InnerXml);
									m_pir[0].sensitivity = int.Parse(child["sensitivity"].InnerXml);
									m_pir[0].enabled_night = (TrueFalse)Enum.Parse(typeof(TrueFalse), child["enabled_night"].InnerXml) == TrueFalse.True;
									m_pir[0].enabled_day = (TrueFalse)Enum.Parse(typeof(TrueFalse), child["enabled_day"].InnerXml) == TrueFalse.True;
									break;
								}
							case "light_0":
								{
									m_light[0].hold_night = int.Parse(child["hold_night"].InnerXml);
									m_light[0].threshold_night = int.Parse(child["threshold_night"].InnerXml);
									m_light[0].hold_day = int.Parse(child["hold_day"].InnerXml);
									m_light[0].threshold_day = int.Parse(child["threshold_day"].InnerXml);
									m_light[0].delta = int.Parse(child["delta"].InnerXml);
									m_light[0].enabled = (TrueFalse)Enum.Parse(typeof(TrueFalse), child["enabled"].InnerXml) == TrueFalse.True;
									break;
								}
							case "online_changed":
								{
									m_online = (TrueFalse)Enum.Parse(typeof(TrueFalse), child.InnerXml.Trim()) == TrueFalse.True;
									break;
								}
							case "syncprops":
								{
									m_syncprops = (TrueFalse)Enum.Parse(typeof(TrueFalse), child.InnerXml.Trim()) == TrueFalse.True;
									break;
								}
						}
					}
					// Like the status notification, this passes no value; subscribers read the
					// updated struct fields.
					OnPropertyOrStatusChanged(Property.parameters, null);
				}

				// network_channel
				node = doc.SelectSingleNode("//network_channel");
				if (node != null)
				{
					// The single-value sections are forwarded with their raw InnerXml as the value
					// and are not stored on the driver.
					OnPropertyOrStatusChanged(Property.network_channel, node.InnerXml);
				}

				// network_gateway
				node = doc.SelectSingleNode("//network_gateway");
				if (node != null)
				{
					OnPropertyOrStatusChanged(Property.network_gateway, node.InnerXml);
				}

				// firmware_version
				node = doc.SelectSingleNode("//firmware_version");
				if (node != null)
				{
					OnPropertyOrStatusChanged(Property.firmware_version, node.InnerXml);
				}

				// mac_address
				node = doc.SelectSingleNode("//mac_address");
				if (node != null)
				{
					OnPropertyOrStatusChanged(Property.mac_address, node.InnerXml);
				}

				// reflash
				node = doc.SelectSingleNode("//reflash");
				if (node != null)
				{
					OnPropertyOrStatusChanged(Property.reflash, node.InnerXml);
				}
			}
			catch (Exception e)
			{
				String s = e.Message;
			}
		}

		/// <summary>
		/// Sends a GET_PROPERTIES command with no parameters.
		/// </summary>
		public void GetProperties()
		{
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Builds the properties XML from the current fields, using the same element names that
		/// OnDataFromDriver reads. PIR devices get pir_0 and light_0 and no contacts; the others
		/// get contact_0 to contact_2 and the temperature block. Relay sections are added only when
		/// m_isRelay is set. Booleans are written with bool.ToString, giving "True" or "False".
		/// </summary>
		public void SetProperties()
		{
			String strXml = "<properties>";
			strXml += String.Format("<checkin_interval>{0}</checkin_interval>", m_checkin_interval);
			if (m_isPir)
			{
				strXml += "<pir_0>";
				strXml += String.Format("<hold>{0}</hold>", m_pir[0].hold);
				strXml += String.Format("<sensitivity>{0}</sensitivity>", m_pir[0].sensitivity);
				strXml += "<enabled_night>";
				strXml += m_pir[0].enabled_night.ToString();
				strXml += "</enabled_night>";
				strXml += "<enabled_day>";
				strXml += m_pir[0].enabled_day.ToString();
				strXml += "</enabled_day>";
				strXml += "</pir_0>";
				strXml += "<light_0>";
				strXml += String.Format("<hold_night>{0}</hold_night>", m_light[0].hold_night);
				strXml += String.Format("<threshold_night>{0}</threshold_night>", m_light[0].threshold_night);
				strXml += String.Format("<hold_day>{0}</hold_day>", m_light[0].hold_day);
				strXml += String.Format("<threshold_day>{0}</threshold_day>", m_light[0].threshold_day);
				strXml += String.Format("<delta>{0}</delta>", m_light[0].delta);
				strXml += "<enabled>";
				strXml += m_light[0].enabled.ToString();
				strXml += "</enabled>";
				strXml += "</light_0>";
			}
			else
			{
				strXml += "<contact_0>";
				strXml += String.Format("<hold>{0}</hold>", m_contact[0].hold);
				strXml += String.Format("<polarity>{0}</polarity>", m_contact[0].polarity);
				strXml += "</contact_0>";
				strXml += "<contact_1>";
				strXml += String.Format("<hold>{0}</hold>", m_contact[1].hold);
				strXml += String.Format("<polarity>{0}</polarity>", m_contact[1].polarity);
				strXml += "</contact_1>";
				strXml += "<contact_2>";
				strXml += String.Format("<hold>{0}</hold>", m_contact[2].hold);
				strXml += String.Format("<polarity>{0}</polarity>", m_contact[2].polarity);
				strXml += "</contact_2>";
			}

			if (m_isRelay)
			{
				strXml += "<relay_0>";
				strXml += String.Format("<linked>{0}</linked>", m_linkRelays);
				strXml += String.Format("<poweron>{0}</poweron>", m_relay_poweron[0].ToString());
				strXml += "</relay_0>";
				strXml += "<relay_1>";
				strXml += String.Format("<poweron>{0}</poweron>", m_relay_poweron[1].ToString());
				strXml += "</relay_1>";
			}
			if (m_isPir == false)
			{
				strXml += "<temperature_scale>";
				strXml += m_temperature_scale.ToString();
				strXml += "</temperature_scale>";
				strXml += "<temperature_0>";
				strXml += String.Format("<offset>{0}</offset>", m_temperature[0].offset);
				strXml += String.Format("<delta>{0}</delta>", m_temperature[0].delta);
				strXml += "<enabled>";
				strXml += m_temperature[0].enabled.ToString();
				strXml += "</enabled></temperature_0>";
				strXml += "<temperature_1>";
				strXml += String.Format("<offset>{0}</offset>", m_temperature[1].offset);
				strXml += String.Format("<delta>{0}</delta>", m_temperature[1].delta);
				strXml += "<enabled>";
				strXml += m_temperature[1].enabled.ToString();
				strXml += "</enabled></temperature_1>";
			}
			strXml += "</properties>";

			DriverCommand cmd = new DriverCommand("SET_PROPERTIES");
			// The whole properties document travels as the one DATA parameter, typed XML.
			cmd.AddStaticParameter("DATA", "XML", strXml.ToString());
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sends a GET_STATUS command with no parameters.
		/// </summary>
		public void GetStatus()
		{
			DriverCommand cmd = new DriverCommand("GET_STATUS");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// relayNum is sent as-is, with no check against c_MaxRelays. SetRelay(1, true) sends RELAY
		/// "1" and CLOSE "1".
		/// </summary>
		public void SetRelay(int relayNum, bool closeRelay)
		{
			DriverCommand cmd = new DriverCommand("SET_RELAY");
			cmd.AddStaticParameter("RELAY", "INTEGER", relayNum.ToString());
			cmd.AddStaticParameter("CLOSE", "INTEGER", (closeRelay == true) ? "1" : "0");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sends a DO_WALKTEST command with no parameters.
		/// </summary>
		public void DoWalkTest()
		{
			DriverCommand cmd = new DriverCommand("DO_WALKTEST");
			DataToDriver(cmd.Data);
		}
		#endregion
	}

	/// <summary>
	/// Event picker for the driver's battery events, hosted by the designer through IEventControl.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.IEventControl
	{
		private readonly Driver m_driver;
		private System.ComponentModel.Container components = null;
		private const string LowButtonTag = "Low";
		private const string CriticalButtonTag = "Critical";
		private System.Windows.Forms.RadioButton radioBatteryLow;
		private System.Windows.Forms.RadioButton radioBatteryCritical;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Leaves m_driver null and does not assign the radio button tags that
		/// pressReleaseButton_click compares against.
		/// </summary>
		public EventsControl()
		{
			// default
			m_driver = null;
			InitializeComponent();
		}

		public EventsControl(Driver driver)
		{
			// set to driver
			m_driver = driver;
			InitializeComponent();
			// The tags let the shared CheckedChanged handler tell which radio button raised it.
			radioBatteryLow.Tag = LowButtonTag;
			radioBatteryCritical.Tag = CriticalButtonTag;
		}

		/// <summary>
		/// Relays have no battery events, so their options are hidden. Otherwise Low is selected
		/// and the handler is called directly, so the initial choice is reported once.
		/// </summary>
		private void EventsControl_Load(object sender, System.EventArgs e)
		{
			if (m_driver.m_isRelay == true)
			{
				radioBatteryLow.Visible = false;
				radioBatteryCritical.Visible = false;
				label1.Visible = false;
			}
			else
			{
				radioBatteryLow.Checked = true;
				// Passing this as sender skips the RadioButton branch, so released stays true and
				// the event fires.
				pressReleaseButton_click(this, null);
			}
		}

		public event EventItemChangedEventHandler EventItemChanged;

		/// <summary>
		/// Disposes the designer component container, if one exists, before the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//------------------------------------------------
		// Component Designer generated code
		//------------------------------------------------

		private void InitializeComponent()
		{
			this.radioBatteryLow = new System.Windows.Forms.RadioButton();
			this.radioBatteryCritical = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// radioBatteryLow
			// 
			this.radioBatteryLow.Checked = true;
			this.radioBatteryLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioBatteryLow.Location = new System.Drawing.Point(32, 32);
			this.radioBatteryLow.Name = "radioBatteryLow";
			this.radioBatteryLow.Size = new System.Drawing.Size(112, 24);
			this.radioBatteryLow.TabIndex = 0;
			this.radioBatteryLow.TabStop = true;
			this.radioBatteryLow.Text = "Battery is Low";
			this.radioBatteryLow.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
			// 
			// radioBatteryCritical
			// 
			this.radioBatteryCritical.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioBatteryCritical.Location = new System.Drawing.Point(32, 56);
			this.radioBatteryCritical.Name = "radioBatteryCritical";
			this.radioBatteryCritical.Size = new System.Drawing.Size(120, 24);
			this.radioBatteryCritical.TabIndex = 1;
			this.radioBatteryCritical.Text = "Battery is Critical";
			this.radioBatteryCritical.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 48;
			this.label1.Text = "Battery";
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioBatteryCritical);
			this.Controls.Add(this.radioBatteryLow);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(208, 192);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Only the event's ID and RawDescription reach subscribers.
		/// </summary>
		private void FireEventItemChanged(DriverEvent Event, int button)
		{
			if (EventItemChanged != null)
				EventItemChanged(Event.ID, Event.RawDescription);
		}
		
		/// <summary>
		/// Switching the selection raises CheckedChanged on both buttons, once for the one being
		/// unchecked and once for the one being checked. The tag test makes released true only for
		/// the button that is now checked. For example, moving from Low to Critical gives false for
		/// Low's call and true for Critical's, so entry 1, or 11 for a PIR device, is fired once.
		/// </summary>
		private void pressReleaseButton_click(object sender, System.EventArgs e)
		{
			bool released = true;

			if (sender is System.Windows.Forms.RadioButton)
			{
				System.Windows.Forms.RadioButton r = sender as System.Windows.Forms.RadioButton;
				released = ((string)r.Tag == LowButtonTag && radioBatteryLow.Checked) || ((string)r.Tag == CriticalButtonTag && radioBatteryCritical.Checked);
			}

			if (released && (m_driver.m_isRelay == false))
			{
				if (m_driver.m_isPir == true)
				{
					FireEventItemChanged(m_driver.Events[radioBatteryLow.Checked ? 10 : 11], 0);
				}
				else
				{
					FireEventItemChanged(m_driver.Events[radioBatteryLow.Checked ? 0 : 1], 0);
				}
			}
		}
	}
}
