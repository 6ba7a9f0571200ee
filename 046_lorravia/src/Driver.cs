/*
 * Holds the cached state of a two-outlet module and translates between that state and XML messages
 * exchanged through ProtocolBase. Outgoing messages are built as DriverCommand objects. The relay
 * and LED setters send them immediately, SetProperties turns a properties XML blob into LED and
 * hold-ramp commands, and GetProperties requests a full report. Incoming reports go through
 * OnDataFromDriver, which updates the cache and raises OnPropertyChanged for each element found.
 * During that update m_UpdatingFromDriver is set, so the setters do not send commands back. The
 * Control properties build a new UI object on every read.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace lorravia
{
	/// <summary>
	/// This is the device driver class for an outlet module
	/// </summary>
	public class Driver : ProtocolBase, IDriverProperties
	{
		#region Private member variables
		/// <summary>
		/// These placeholders remain until a report supplies firmware_version or mac_address.
		/// </summary>
		private string m_CurrentFirmwareVersion = "-";
		private string m_CurrentMACAddress = "-";
		private bool m_LEDStateFlag = true;
		/// <summary>
		/// Both relays are cached as closed (true) until a relay_N_state element arrives.
		/// </summary>
		private bool m_Relay1StateFlag = true;
		private bool m_Relay2StateFlag = true;
		private bool m_online = false;
		private PowerState m_Device1State = PowerState.UNLEARNED;
		private PowerState m_Device2State = PowerState.UNLEARNED;

		private bool m_AreLoading = false;
		private bool m_HasBeenInitialized = false;
		/// <summary>
		/// Set during most of OnDataFromDriver, so LEDStateFlag, Relay1Flag and Relay2Flag store
		/// reported values without sending SET commands back to the device.
		/// </summary>
		private bool m_UpdatingFromDriver = false;

		private BindingState m_Bound1State;
		private BindingState m_Bound2State;

		private SettlingTime m_Settling1Time;
		private SettlingTime m_Settling2Time;

		/// <summary>
		/// These are the relay strings in both directions. OnDataFromDriver treats any relay text
		/// other than STATE_CLOSED as open.
		/// </summary>
		private const string m_RelayStateStr_CLOSED = "STATE_CLOSED";
		private const string m_RelayStateStr_OPENED = "STATE_OPENED";
		/// <summary>
		/// Device power reports reuse the relay strings, so STATE_CLOSED reads as ON. Any text
		/// other than STATE_CLOSED or UNLEARNED reads as OFF.
		/// </summary>
		private const string m_DeviceStr_OFF = "STATE_OPENED";
		private const string m_DeviceStr_ON = "STATE_CLOSED";
		private const string m_DeviceStr_UNLEARNED = "UNLEARNED";
		private const string c_UnknownProperty = "-";
		#endregion

		#region Events
		/// <summary>
		/// Supplies the properties XML for IDriverProperties.GetProperties. With no subscriber,
		/// that method returns null.
		/// </summary>
		internal event GetPropertiesEventHandler OnGetProperties;
		public event EventHandlerProperty OnPropertyChanged;
		#endregion

		#region Constructors
		public Driver()
			: base("100059", "lorravia", "light")
		{
		}
		#endregion

		#region IDriverProperties Members - Related to building the Properties dialog
		string IDriverProperties.GetProperties()
		{
			if (OnGetProperties != null)
			{
				return OnGetProperties();
			}

			return null;
		}

		string[] IDriverProperties.GetDeviceTypes()
		{
			// Our driver doesn't specify device types.
			return null;
		}

		/// <summary>
		/// Nothing is sent for a null or zero-length string, and malformed XML makes LoadXml throw
		/// before any command goes out. Each recognized element found anywhere in the document
		/// sends one command, in the order LED, outlet 1 up, outlet 1 down, outlet 2 up, outlet 2
		/// down. None of the cached fields change here.
		/// </summary>
		public void SetProperties( string properties )
		{
			if ( properties != null && properties.Length != 0)
			{
				// Convert the XML property blob to a document
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(properties);

				// Look for LEDSTate changes
				XmlNode node = doc.SelectSingleNode( "//leds_enabled" );
				if( node != null )
				{
					// Convert.ToBoolean accepts True or False in any letter case and throws
					// FormatException for other text. The parameter then carries
					// newState.ToString(), which is True or False.
					bool newState = Convert.ToBoolean( node.InnerText );
					DriverCommand cmd = new DriverCommand( "SET_LED_STATE" );
					cmd.AddStaticParameter("LED_State", "INTEGER", newState.ToString() );
					DataToDriver(cmd.Data);
				}

				// Now handle any property settings for HOLD_RAMP_RATE
				// Outlet 1 - Up Hold Ramp
				node = doc.SelectSingleNode( "//hold_ramp_rate_up_1" );
				if( node != null )
				{
					// The rate text is passed on unchecked. For example, an element
					// hold_ramp_rate_up_1 containing 5 sends SET_HOLD_RAMP_RATE_UP with OUTLET 1
					// and RATE 5.
					string newRate = node.InnerText;
					DriverCommand cmd = new DriverCommand( "SET_HOLD_RAMP_RATE_UP" );
					cmd.AddStaticParameter( "OUTLET", "STRING", "1" );
					cmd.AddStaticParameter( "RATE", "STRING", newRate );
					DataToDriverEx(cmd.Data);
				}

				// Outlet 1 - Down Hold Ramp
                node = doc.SelectSingleNode("//hold_ramp_rate_down_1");
                if( node != null )
				{
					string newRate = node.InnerText;
					DriverCommand cmd = new DriverCommand( "SET_HOLD_RAMP_RATE_DOWN" );
					cmd.AddStaticParameter( "OUTLET", "STRING", "1" );
					cmd.AddStaticParameter( "RATE", "STRING", newRate );
					DataToDriverEx( cmd.Data );
				}

				// Outlet 2 - Up Hold Ramp
				node = doc.SelectSingleNode( "//hold_ramp_rate_up_2" );
				if( node != null )
				{
					string newRate = node.InnerText;
					DriverCommand cmd = new DriverCommand( "SET_HOLD_RAMP_RATE_UP" );
					cmd.AddStaticParameter( "OUTLET", "STRING", "2" );
					cmd.AddStaticParameter( "RATE", "STRING", newRate );
					DataToDriverEx( cmd.Data );
				}

				// Oulet 2 - Down Hold Ramp
				node = doc.SelectSingleNode( "//hold_ramp_rate_down_2" );
				if( node != null )
				{
					string newRate = node.InnerText;
					DriverCommand cmd = new DriverCommand( "SET_HOLD_RAMP_RATE_DOWN" );
					cmd.AddStaticParameter( "OUTLET", "STRING", "2" );
					cmd.AddStaticParameter( "RATE", "STRING", newRate );
					DataToDriverEx( cmd.Data );
				}
			}
		}

		/// <summary>
		/// This only sends the request; the values come back later through OnDataFromDriver.
		/// </summary>
		public void GetProperties()
	    {
			// Send a GET_PROPERTIES command to the driver the first time we're "shown". 
		    // This will provide the current MAC address, current firmware version, and 
		    // current LED state to our properties page.
		    DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
		    DataToDriver(cmd.Data);
	    }

	    #endregion

		#region Driver Commands and Event Handlers
		public bool Online
		{
			get
			{
				return m_online;
			}

			// Raises Property.online on every assignment, even when the value is unchanged.
			set
			{
				m_online = value;
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.online, m_online);
				}
			}
		}
		#endregion

		#region Test Mode

		public override System.Windows.Forms.Control ControlControl 
		{
			get 
			{
				// Returns null when set_level holds some value other than FALSE, compared without
				// regard to case. Otherwise each read builds a new ControlControl, which
				// subscribes itself to OnPropertyChanged.
				string value = GetCapability("set_level");
				if (value != "" && value.ToUpper() != "FALSE")
					return null;

				return new ControlControl( this );
			}
		}

		public override Control PropertiesControl
		{
            get
            {
                return new PropertiesControl(this);
            }
		}

		/// <summary>
		/// Only records that initialization was requested, so repeated calls change nothing
		/// further. Nothing shown here reads m_HasBeenInitialized.
		/// </summary>
		public void CheckInitialization()
		{
			if ( !m_HasBeenInitialized )
			{
				m_HasBeenInitialized = true;
			}
		}
		#endregion

		#region Identify

		public override System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				// The picture is read from an embedded assembly resource, and a new
				// IdentifyControl is built on every read of this property.
				Image idimage = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("lorravia.res.outletdimmer_identify.gif"));
				string helptext = null;

				helptext = "Press the button on the Outlet Module four times, or type the network address below.";

				return new IdentifyControl( idimage, helptext );
			}
		}

		#endregion

		#region Properties
		public bool AreLoading
		{
			get { return m_AreLoading; }
			set { m_AreLoading = value; }
		}

		public string CurrentFirmwareVersion
		{
			get { return m_CurrentFirmwareVersion; }
			set { m_CurrentFirmwareVersion = value; }
		}

		public string CurrentMACAddress
		{
			get { return m_CurrentMACAddress; }
			set { m_CurrentMACAddress = value; }
		}

		public bool LEDStateFlag
		{
			get { return m_LEDStateFlag; }
			set
			{
				m_LEDStateFlag = value;
				// Skipped while a report is being applied, so a led_state value coming from the
				// device is cached without being sent back to it.
				if (!m_UpdatingFromDriver)
				{
					DriverCommand cmd = new DriverCommand( "SET_LED_STATE" );
					cmd.AddStaticParameter( "LED_State", "INTEGER", m_LEDStateFlag.ToString() );
					DataToDriver( cmd.Data );
				}
			}
		}

		public bool Relay1Flag
		{
			get { return m_Relay1StateFlag; }
			set
			{
				m_Relay1StateFlag = value;
				// When the UI assigns Relay1Flag = true, this sends SET_RELAY_STATE with ID 1 and
				// State STATE_CLOSED. The same assignment inside OnDataFromDriver only updates the
				// cache.
				if (!m_UpdatingFromDriver)
				{
					DriverCommand cmd = new DriverCommand( "SET_RELAY_STATE" );
					cmd.AddStaticParameter( "ID", "INTEGER", "1" );
					cmd.AddStaticParameter( "State", "INTEGER", ( m_Relay1StateFlag ) ? m_RelayStateStr_CLOSED : m_RelayStateStr_OPENED );
					DataToDriver( cmd.Data );
				}
			}
		}

		public bool Relay2Flag
		{
			get { return m_Relay2StateFlag; }
			set
			{
				m_Relay2StateFlag = value;
				if (!m_UpdatingFromDriver)
				{
					DriverCommand cmd = new DriverCommand( "SET_RELAY_STATE" );
					cmd.AddStaticParameter( "ID", "INTEGER", "2" );
					cmd.AddStaticParameter( "State", "INTEGER", ( m_Relay2StateFlag ) ? m_RelayStateStr_CLOSED : m_RelayStateStr_OPENED );
					DataToDriver( cmd.Data );
				}
			}
		}

		/// <summary>
		/// The device, binding and settling setters only store the value and raise no event.
		/// OnDataFromDriver raises the matching events itself after assigning them.
		/// </summary>
		public PowerState Device1State
		{
			get { return m_Device1State; }
			set
			{
				m_Device1State = value;
			}
		}

		public PowerState Device2State
		{
			get { return m_Device2State; }
			set
			{
				m_Device2State = value;
			}
		}

		public BindingState Bound1State
		{
			get { return m_Bound1State; }
			set { m_Bound1State = value; }
		}

		public BindingState Bound2State
		{
			get { return m_Bound2State; }
			set { m_Bound2State = value; }
		}

		public SettlingTime Settling1Time
		{
			get { return m_Settling1Time; }
			set { m_Settling1Time = value; }
		}

		public SettlingTime Settling2Time
		{
			get { return m_Settling2Time; }
			set { m_Settling2Time = value; }
		}
		#endregion

		/// <summary>
		/// Parses one XML report in which every element is optional. Each element is searched
		/// anywhere in the document with //name, except online_changed, which only matches as the
		/// root element.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			// we're updating the UI from the driver, so don't fire change events
			m_UpdatingFromDriver = true; 

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);

			// With no subscriber, the report is dropped entirely and the cache is not updated
			// either. The flag is cleared before returning.
			if (OnPropertyChanged == null)
			{
				m_UpdatingFromDriver = false;
				return;
			}

			// Handle any errors from the driver
			XmlNode node = doc.SelectSingleNode( "//Error" );
			// Any Error element is shown in a modal message box titled as a ramp rate error, and
			// processing then continues with the remaining elements.
			if( node != null )
			{
				// Show the user a dialog that their property set failed...
				MessageBox.Show( node.InnerXml, "Ramp Rate Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		
			// firmware version
			node = doc.SelectSingleNode("//firmware_version");
			if (node != null)
			{
				// Double-quote characters are removed from the reported text before it is cached
				// and announced.
				CurrentFirmwareVersion = node.InnerXml.Replace("\"", "");
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.firmware_version, CurrentFirmwareVersion);
				}
			}

			// mac address
			node = doc.SelectSingleNode("//mac_address");
			if (node != null)
			{
				CurrentMACAddress = node.InnerXml;
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.mac_address, CurrentMACAddress);
				}
			}

			// LED state
			node = doc.SelectSingleNode("//led_state");
			if (node != null)
			{
				// Only the exact text 1 means enabled; any other text reads as disabled.
				if (node.InnerXml == "1")
				{
					LEDStateFlag = true;
				}
				else
				{
					LEDStateFlag = false;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.led_state, LEDStateFlag);
				}
			}

			// relay 1 state
			node = doc.SelectSingleNode("//relay_1_state");
			if (node != null)
			{
				// For example, a relay_1_state element containing STATE_OPENED sets Relay1Flag to
				// false without sending a command. It then raises relay_1_state, so ControlControl
				// checks Open.
				if (node.InnerXml == m_RelayStateStr_CLOSED)
				{
					Relay1Flag = true;
				}
				else 
				{
					Relay1Flag = false;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.relay_1_state, Relay1Flag);
				}
			}

			// relay 2 state
			node = doc.SelectSingleNode("//relay_2_state");
			if (node != null)
			{
				if (node.InnerXml == m_RelayStateStr_CLOSED)
				{
					Relay2Flag = true;
				}
				else 
				{
					Relay2Flag = false;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.relay_2_state, Relay2Flag);
				}
			}

			// outlet 1 bound state
			node = doc.SelectSingleNode("//outlet_1_bound");
			if (node != null)
			{
				// Text other than LIGHT, RELAY or CONTACT maps to BINDING_NONE, which
				// ControlControl treats as relays the user may switch.
				if (node.InnerXml == "LIGHT")
				{
					Bound1State = BindingState.BINDING_LIGHT;
				}
				else if (node.InnerXml == "RELAY")
				{
					Bound1State = BindingState.BINDING_RELAY;
				}
				else if (node.InnerXml == "CONTACT")
				{
					Bound1State = BindingState.BINDING_CONTACT;
				}
				else
				{
					Bound1State = BindingState.BINDING_NONE;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.bound_1_state, Bound1State);
				}
			}

			// outlet 2 bound state
			node = doc.SelectSingleNode("//outlet_2_bound");
			if (node != null)
			{
				if (node.InnerXml == "LIGHT")
				{
					Bound2State = BindingState.BINDING_LIGHT;
				}
				else if (node.InnerXml == "RELAY")
				{
					Bound2State = BindingState.BINDING_RELAY;
				}
				else if (node.InnerXml == "CONTACT")
				{
					Bound2State = BindingState.BINDING_CONTACT;
				}
				else
				{
					Bound2State = BindingState.BINDING_NONE;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.bound_2_state, Bound2State);
				}
			}

			// device 1 state
			node = doc.SelectSingleNode("//device_1_state");
			if (node != null)
			{
				// ON is tested first, then UNLEARNED; every other text, including STATE_OPENED,
				// gives OFF.
				if (node.InnerXml == m_DeviceStr_ON)
				{
					Device1State = PowerState.ON;
				}
				else if (node.InnerXml == m_DeviceStr_UNLEARNED)
				{
					Device1State = PowerState.UNLEARNED;
				}
				else 
				{
					Device1State = PowerState.OFF;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.device_1_state, Device1State);
				}
			}

			// device 2 state
			node = doc.SelectSingleNode("//device_2_state");
			if (node != null)
			{
				if (node.InnerXml == m_DeviceStr_ON)
				{
					Device2State = PowerState.ON;
				}
				else if (node.InnerXml == m_DeviceStr_UNLEARNED)
				{
					Device2State = PowerState.UNLEARNED;
				}
				else 
				{
					Device2State = PowerState.OFF;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.device_2_state, Device2State);
				}
			}

			// device 1 settling time
			node = doc.SelectSingleNode("//device_1_settling_time");
			if (node != null)
			{
				// The value 0 gives FAST and 1 gives MEDIUM; any other text, such as 2, gives
				// SLOW. The field is written directly, and the event reads it back through the
				// property.
				if (node.InnerXml == "0")
				{
					m_Settling1Time = SettlingTime.FAST;
				}
				else if (node.InnerXml == "1")
				{
					m_Settling1Time = SettlingTime.MEDIUM;
				}
				else 
				{
					m_Settling1Time = SettlingTime.SLOW;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.settling_1_time, Settling1Time);
				}
			}

			// device 2 settling time
			node = doc.SelectSingleNode("//device_2_settling_time");
			if (node != null)
			{
				if (node.InnerXml == "0")
				{
					m_Settling2Time = SettlingTime.FAST;
				}
				else if (node.InnerXml == "1")
				{
					m_Settling2Time = SettlingTime.MEDIUM;
				}
				else 
				{
					m_Settling2Time = SettlingTime.SLOW;
				}
				if (OnPropertyChanged != null)
				{
					OnPropertyChanged(Property.settling_2_time, Settling2Time);
				}
			}

			// online/offline
			node = doc.SelectSingleNode("online_changed");
			if (node != null)
			{
				// Assigning through Online, rather than the field, raises Property.online.
				Online = Convert.ToBoolean(node.InnerXml);
			}

			// We're done updating the UI from the driver.
			m_UpdatingFromDriver = false; 

			// Outlet 1 - Hold Ramp Up
			node = doc.SelectSingleNode( "//hold_ramp_rate_up_1" );
			if( node != null )
			{
				// The hold-ramp events are raised after the update flag is cleared. No null check
				// is needed because the early return has already ensured a subscriber. int.Parse
				// throws FormatException on non-integer text, which ends the method at that
				// element.
				OnPropertyChanged( Property.hold_ramp_rate_up_1, int.Parse( node.InnerXml ) );
			}

			// Outlet 1 - Hold Ramp Down
			node = doc.SelectSingleNode( "//hold_ramp_rate_down_1" );
			if( node != null )
			{
				OnPropertyChanged( Property.hold_ramp_rate_down_1, int.Parse( node.InnerXml ) );
			}

			// Outlet 2 - Hold Ramp Up
			node = doc.SelectSingleNode( "//hold_ramp_rate_up_2" );
			if( node != null )
			{
				OnPropertyChanged( Property.hold_ramp_rate_up_2, int.Parse( node.InnerXml ) );
			}

			// Outlet 2 - Hold Ramp Down
			node = doc.SelectSingleNode( "//hold_ramp_rate_down_2" );
			if( node != null )
			{
				OnPropertyChanged( Property.hold_ramp_rate_down_2, int.Parse( node.InnerXml ) );
			}
		}

		/// <summary>
		/// Sends a CONVERT_TO_V2 command with no parameters; no cached state changes here.
		/// </summary>
		public void SendConvertToDriver()
		{
			DriverCommand cmd = new DriverCommand( "CONVERT_TO_V2" );
			DataToDriver( cmd.Data );
		}
	}
}
