/*
 * Drives a light for the designer: keeps local copies of its settings, turns setter calls into
 * commands for the device, and turns XML from the device back into property values and OnEvent
 * notifications. OnDataFromDriver raises m_UpdatingFromDevice for the length of one parse, so the
 * setters it calls report events instead of echoing commands back. Outside that window the rate
 * and preset setters send commands. SetProperties forwards values from a properties XML string as
 * commands without touching local state. The control getters build designer panels bound to this
 * driver.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;

namespace light
{
	public class Driver : Quasario.Common.Driver.DriverBase, IDriverProperties
	{
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Hooks a no-op handler first so the setters can invoke OnEvent without a null check. It
		/// then registers six tap events, 5001 to 5003 for one, two and three taps on the top
		/// button and 5101 to 5103 for the bottom.
		/// </summary>
		public Driver() : base("10", "Light", "light")
		{
			//register a dummy handler so the event is never null
			this.OnEvent += new EventHandlerEvent(this.EventHandlerDummy);

			// setup events
			m_events.Add(new DriverEvent(5001,"When NAME top button is single tapped"));
			m_events.Add(new DriverEvent(5002,"When NAME top button is double tapped"));
			m_events.Add(new DriverEvent(5003,"When NAME top button is triple tapped"));

			m_events.Add(new DriverEvent(5101,"When NAME bottom button is single tapped"));
			m_events.Add(new DriverEvent(5102,"When NAME bottom button is double tapped"));
			m_events.Add(new DriverEvent(5103,"When NAME bottom button is triple tapped"));
		}

		/// <summary>
		/// Removal with a new delegate on the same method and instance matches, and so removes, the
		/// one added in the constructor.
		/// </summary>
		~Driver()
		{
			this.OnEvent -= new EventHandlerEvent(this.EventHandlerDummy);
		}

		private void EventHandlerDummy(Event e, int val)
		{
			// dummy handler so there are no problems with null references
		}

		/// <summary>
		/// Carries an Event kind and an integer: 1 or 0 for Online, the new setting for the others.
		/// </summary>
		public event EventHandlerEvent OnEvent;

		// Properties
		private bool m_Online;
		public bool Online
		{
			get { return m_Online; }
			// Acts only on a real change, so a repeated report of the same state raises nothing.
			// Going online first calls the public GetProperties, which sends GET_PROPERTIES, and
			// then raises Online.
			set
			{
				if (m_Online != value)
				{
					m_Online = value;
					if (m_Online)
					{
						this.GetProperties();
					}
					this.OnEvent(Event.Online, m_Online ? 1 : 0);
				}
			}
		}
	
		// this bool is a flag to the set properties method below
		// so if its being set because of data from the driver we dont send a command
		// but still send an event
		private bool m_UpdatingFromDevice = false;

		/// <summary>
		/// Copies of the ramp rates as last reported by the device, taken right after
		/// OnDataFromDriver assigns the public properties.
		/// </summary>
		private int m_currentClickRampRateUp;
		private int m_currentClickRampRateDown;
		
		private int m_propClickRampRateUp;
		public int ClickRampRateUp
		{
			get { return m_propClickRampRateUp; }
			// No range check here. The value is stored first, then either reported through OnEvent
			// during a device update or sent as SET_CLICK_RAMP_RATE_UP with RATE set to it.
			set
			{
				m_propClickRampRateUp = value;

				if (m_UpdatingFromDevice)
				{
					this.OnEvent(Event.ClickRampRateUp, m_propClickRampRateUp);
					return;
				}

				DriverCommand cmd = new DriverCommand("SET_CLICK_RAMP_RATE_UP");			
				cmd.AddStaticParameter("RATE", m_propClickRampRateUp);
				this.DataToDriver(cmd.Data);
			}
		}

		private int m_propClickRampRateDown;
		public int ClickRampRateDown
		{
			get { return m_propClickRampRateDown; }
			set
			{
				m_propClickRampRateDown = value;

				// this section is so its ok to update a property without sending a command
				// this will be used for when the driver is asking us to update properties
				if (m_UpdatingFromDevice)
				{
					this.OnEvent(Event.ClickRampRateDown, m_propClickRampRateDown);
					return;
				}

				DriverCommand cmd = new DriverCommand("SET_CLICK_RAMP_RATE_DOWN");			
				cmd.AddStaticParameter("RATE", ClickRampRateDown);
				this.DataToDriver(cmd.Data);
			}
		}

		private int m_propPresetLevel;
		public int PresetLevel
		{
			get { return m_propPresetLevel; }
			set
			{
				// Values outside 0 to 100 are dropped without storing, sending or raising
				// anything; for example 150 keeps the old preset and sends no SET_PRESET_LEVEL.
				if (value >= Driver.c_LightMinLevel && value <= Driver.c_LightMaxLevel)
				{
					m_propPresetLevel = value;

					// this section is so its ok to update a property without sending a command
					// this will be used for when the driver is asking us to update properties
					if (m_UpdatingFromDevice)
					{
						this.OnEvent(Event.PresetLevel, m_propPresetLevel);
						return;
					}

					DriverCommand cmd = new DriverCommand("SET_PRESET_LEVEL");			
					cmd.AddStaticParameter("LEVEL", m_propPresetLevel);
					this.DataToDriver(cmd.Data);
				}
			}
		}

		private int m_lastLightLevel = 0;
		public int LastLightLevel
		{
			get { return m_lastLightLevel; }
			// Never sends a command. A level from 0 to 100 is stored and reported as LEVEL_CHANGED
			// even when unchanged; other values are ignored.
			set
			{
				if (value >= Driver.c_LightMinLevel && value <= Driver.c_LightMaxLevel)
				{
					m_lastLightLevel = value;
					this.OnEvent(Event.LEVEL_CHANGED, m_lastLightLevel);
				}
			}
		}
		public const int c_LightMaxLevel = 100;
		public const int c_LightMinLevel = 0;
		/// <summary>
		/// Starts at 100 while the other on-levels start at 0. These three setters only store
		/// in-range values, with no event and no command, so device reports of them are silent.
		/// </summary>
		private int m_maxOnLevel = c_LightMaxLevel;
		public int MaxOnLevel
		{
	        get { return m_maxOnLevel; }
	        set
	        {
                if (value >= Driver.c_LightMinLevel && value <= Driver.c_LightMaxLevel)
                {
                    m_maxOnLevel = value;
                }
            }
        }
	    private int m_minOnLevel;
		public int MinOnLevel
		{
	        get { return m_minOnLevel; }
	        set
	        {
                if (value >= Driver.c_LightMinLevel && value <= Driver.c_LightMaxLevel)
                {
                    m_minOnLevel = value;
                }
            }
        }

		private int m_startOnLevel;
		public int StartOnLevel
		{
	        get { return m_startOnLevel; }
	        set
	        {
                if (value >= Driver.c_LightMinLevel && value <= Driver.c_LightMaxLevel)
                {
                    m_startOnLevel = value;
                }
           }
        }
	    private int m_startOnRate;
		public int StartOnRate
		{
	        get { return m_startOnRate; }
	        set
	        {
                m_startOnRate = value;
            }
       }

        /// <summary>
        /// Distinct from the public GetProperties below: returns whatever the OnGetProperties
        /// subscriber supplies, or null when none is attached.
        /// </summary>
        string IDriverProperties.GetProperties()
        {
            if(this.OnGetProperties != null)
                return this.OnGetProperties();

            return null;
        }

        string[] IDriverProperties.GetDeviceTypes()
        {
            return null;
        }

		internal event GetPropertiesEventHandler OnGetProperties;

		public void SetProperties(string properties)
		{
			// Null or empty input sends nothing. Malformed XML throws from LoadXml and is not
			// caught here.
			if ((properties == null) || (properties.Length == 0))
			{
				return;
			}

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(properties);

			// Each element found anywhere in the document becomes one command through
			// DataToDriverEx, carrying its text as an INTEGER parameter; local fields and range
			// checks are bypassed. For example, preset_level containing 50 sends only
			// SET_PRESET_LEVEL with LEVEL 50.
			XmlNode node = doc.SelectSingleNode("//click_ramp_rate_up");
			if (node != null)
			{
				string rate = node.InnerText;

				DriverCommand cmd = new DriverCommand("SET_CLICK_RAMP_RATE_UP");			
				cmd.AddStaticParameter("RATE", "INTEGER", rate);
				this.DataToDriverEx(cmd.Data);
			}

			node = doc.SelectSingleNode("//click_ramp_rate_down");
			if (node != null)
			{
				string rate = node.InnerText;

				DriverCommand cmd = new DriverCommand("SET_CLICK_RAMP_RATE_DOWN");			
				cmd.AddStaticParameter("RATE", "INTEGER", rate);
				this.DataToDriverEx(cmd.Data);
			}

			node = doc.SelectSingleNode("//preset_level");
			if (node != null)
			{
				string level = node.InnerText;

				DriverCommand cmd = new DriverCommand("SET_PRESET_LEVEL");			
				cmd.AddStaticParameter("LEVEL", "INTEGER", level);
				this.DataToDriverEx(cmd.Data);
			}
		}


		#region DriverBase abstract implementation
		/// <summary>
		/// Maps each listed Command to its own spelling; any other value yields an empty string.
		/// </summary>
		public string BC_CommandToName(Command command)
		{
			string ret = "";
			switch (command)
			{
				case Command.ON:
					ret = "ON";
					break;
				case Command.OFF:
					ret = "OFF";
					break;
				case Command.SET_LEVEL:
					ret = "SET_LEVEL";
					break;
				case Command.RAMP_TO_LEVEL:
					ret = "RAMP_TO_LEVEL";
					break;
				case Command.TOGGLE:
					ret = "TOGGLE";
					break;
				case Command.SET_ALL_LED:
					ret = "SET_ALL_LED";
					break;
				case Command.SET_TOP_LED_ON:
					ret = "SET_TOP_LED_ON";
					break;
				case Command.SET_TOP_LED_OFF:
					ret = "SET_TOP_LED_OFF";
					break;
				case Command.SET_BOTTOM_LED_OFF:
					ret = "SET_BOTTOM_LED_OFF";
					break;
				case Command.SET_BOTTOM_LED_ON:
					ret = "SET_BOTTOM_LED_ON";
					break;
				case Command.PUSH_TOP_BUTTON:
					ret = "PUSH_TOP_BUTTON";
					break;
				case Command.RELEASE_TOP_BUTTON:
					ret = "RELEASE_TOP_BUTTON";
					break;
				case Command.CLICK_TOP_BUTTON:
					ret = "CLICK_TOP_BUTTON";
					break;
				case Command.PUSH_BOTTOM_BUTTON:
					ret = "PUSH_BOTTOM_BUTTON";
					break;
				case Command.RELEASE_BOTTOM_BUTTON:
					ret = "RELEASE_BOTTOM_BUTTON";
					break;
				case Command.CLICK_BOTTOM_BUTTON:
					ret = "CLICK_BOTTOM_BUTTON";
					break;
				case Command.PUSH_TOGGLE_BUTTON:
					ret = "PUSH_TOGGLE_BUTTON";
					break;
				case Command.RELEASE_TOGGLE_BUTTON:
					ret = "RELEASE_TOGGLE_BUTTON";
					break;
				case Command.CLICK_TOGGLE_BUTTON:
					ret = "CLICK_TOGGLE_BUTTON";
					break;
			}
			return ret;
		}

		public string BC_CommandToDescription(Command command)
		{
			string ret =  "";

			// Level and LED commands read UNSUPPORTED, the rest are sentences containing the
			// literal NAME, and unlisted values give an empty string.
			switch (command)
			{
				case Command.ON:
					ret = "Turn on the NAME";
					break;
				case Command.OFF:
					ret = "Turn off the NAME";
					break;
				case Command.SET_LEVEL:
					ret = "UNSUPPORTED";
					break;
				case Command.RAMP_TO_LEVEL:
					ret = "UNSUPPORTED";
					break;
				case Command.TOGGLE:
					ret = "Toggle the NAME";
					break;
				case Command.SET_ALL_LED:
					ret = "UNSUPPORTED";
					break;
				case Command.SET_TOP_LED_ON:
					ret = "UNSUPPORTED";
					break;
				case Command.SET_TOP_LED_OFF:
					ret = "UNSUPPORTED";
					break;
				case Command.SET_BOTTOM_LED_OFF:
					ret = "UNSUPPORTED";
					break;
				case Command.SET_BOTTOM_LED_ON:
					ret = "UNSUPPORTED";
					break;
				case Command.PUSH_TOP_BUTTON:
					ret = "Press the top button on the NAME";
					break;
				case Command.RELEASE_TOP_BUTTON:
					ret = "Release the top button on the NAME";
					break;
				case Command.CLICK_TOP_BUTTON:
					ret = "Click the top button on the NAME";
					break;
				case Command.PUSH_BOTTOM_BUTTON:
					ret = "Press the bottom button on the NAME";
					break;
				case Command.RELEASE_BOTTOM_BUTTON:
					ret = "Release the bottom button on the NAME";
					break;
				case Command.CLICK_BOTTOM_BUTTON:
					ret = "Click the bottom button on the NAME";
					break;
				case Command.PUSH_TOGGLE_BUTTON:
					ret = "Push the toggle button on the NAME";
					break;
				case Command.RELEASE_TOGGLE_BUTTON:
					ret = "Release the toggle button on the NAME";
					break;
				case Command.CLICK_TOGGLE_BUTTON:
					ret = "Click the toggle button on the NAME";
					break;
			}
			return ret;
		}

		public override void OnDataFromDriver(string xml)
		{
			// Set before parsing so every setter called below reports through OnEvent instead of
			// sending a command back.
			m_UpdatingFromDevice = true;
			
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);

				// An Error element shows a blocking message box, after which parsing carries on
				// with the other elements of the same message.
				XmlNode node = doc.SelectSingleNode("//Error");
				if (node != null)
				{
					MessageBox.Show(node.InnerXml, "Ramp Rate Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				node = doc.SelectSingleNode("//click_ramp_rate_up");
				if (node != null)
				{
					this.ClickRampRateUp = Int32.Parse(node.InnerXml.ToString());
					m_currentClickRampRateUp = this.ClickRampRateUp;
				}

				node = doc.SelectSingleNode("//click_ramp_rate_down");
				if (node != null)
				{
					this.ClickRampRateDown = Int32.Parse(node.InnerXml.ToString());
					m_currentClickRampRateDown = this.ClickRampRateDown;
				}

				node = doc.SelectSingleNode("//preset_level");
				if (node != null)
				{
					this.PresetLevel = Int32.Parse(node.InnerXml.ToString());
				}

				// Applied after the rates and preset. Going online here sends GET_PROPERTIES
				// directly, which the flag does not hold back.
				node = doc.SelectSingleNode("//online");
				if (node != null)
				{
					this.Online = Convert.ToBoolean(node.InnerXml.ToString());
				}

				node = doc.SelectSingleNode("//light_level");
				if (node != null)
				{
					this.LastLightLevel = Int32.Parse(node.InnerXml.ToString());
				}

				// When both light_level and light_level_init are present, both raise
				// LEVEL_CHANGED, and the init value is the one kept because it is applied second.
				node = doc.SelectSingleNode("//light_level_init");
				if (node != null)
				{
					this.LastLightLevel = Int32.Parse(node.InnerXml.ToString());
				}

				node = doc.SelectSingleNode("//max_on_level");
				if (node != null)
				{
					this.MaxOnLevel = Int32.Parse(node.InnerXml.ToString());
				}

				node = doc.SelectSingleNode("//min_on_level");
				if (node != null)
				{
					this.MinOnLevel = Int32.Parse(node.InnerXml.ToString());
				}

				node = doc.SelectSingleNode("//start_on_level");
				if (node != null)
				{
					this.StartOnLevel = Int32.Parse(node.InnerXml.ToString());
				}

				node = doc.SelectSingleNode("//start_on_rate");
				if (node != null)
				{
					this.StartOnRate = Int32.Parse(node.InnerXml.ToString());
				}
			}
			catch (Exception ex)
			{
				// A parse failure, such as non-numeric text given to Int32.Parse, stops at that
				// element. Settings applied earlier stay, later ones are skipped, and the error is
				// only logged.
				log.Error("Error parsing xml from driver ", ex);
			}

			// Also reached after a caught failure, so later setter calls send commands again.
			m_UpdatingFromDevice = false;
		}

		/// <summary>
		/// Each of these three requests only sends a command; nothing is returned or awaited.
		/// </summary>
		public void GetProperties()
		{
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			this.DataToDriver(cmd.Data);
		}

		public void GetConnectedState()
		{
			DriverCommand cmd = new DriverCommand("GET_CONNECTED_STATE");
			this.DataToDriver(cmd.Data);
		}

		public void GetLightLevel()
		{
			DriverCommand cmd = new DriverCommand("GET_LIGHT_LEVEL");
			this.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Every access builds a new control bound to this driver, as do the getters below.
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
				// Returns no panel when hide_proxy_properties is true; bool.Parse throws if the
				// value is neither true nor false.
				if (this.HasCapability("hide_proxy_properties") && bool.Parse(this.GetCapability("hide_proxy_properties")))
				{
					return null;
				}
				else
				{
					return new PropertiesControl(this);
				}
			}
		}

		public override System.Windows.Forms.Control IconControl
		{
			get
			{
				return new IconControl(this);
			}
		}	

		public override System.Windows.Forms.Control CommandsControl
		{
			get
			{
				return new CommandsControl(this);
			}
		}	

		public override System.Windows.Forms.Control ConditionalsControl
		{
			get
			{
				// Conditionals and loops share one control class, told apart by the CodeItemType
				// passed in.
				return new ConditionalsControl(this, CodeItemType.Conditional);
			}
		}

		public override System.Windows.Forms.Control LoopsControl
		{
			get
			{
				return new ConditionalsControl(this, CodeItemType.Loop);
			}
		}	

		public override System.Windows.Forms.Control EventsControl
		{
			get
			{
				// Checks the same capability that EventsControl's Load uses to hide itself.
				if (this.HasCapability("hide_proxy_events") && bool.Parse(this.GetCapability("hide_proxy_events")))
				{
					return null;
				}
				else
				{
					return new EventsControl(this);
				}
			}
		}
		#endregion
	}
}
