/*
 * Proxy for a fan device built on ProxyBase. It keeps speed, preset and direction state in Speeds
 * and Spin objects, fills them from tagged data through the handlers registered in the
 * constructor, and turns UI actions into named commands via SendCommandToDriver. The state
 * properties share one pattern: a changed value either only raises DoUpdateDisplay when
 * GettingFromDevice is set, or is sent to the device as a command. QueryFanInfo primes the state
 * by feeding the GET_SETUP and GET_STATE replies through OnDataFromDriver. The control properties
 * at the end build the designer panels that use this class.
 */
using System;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace fan
{
	public class Driver : ProxyBase
	{
        private Speeds m_Speeds;
        private Spin m_Spin;
        private bool m_HaveBeenInitialized;
		/// <summary>
		/// The preset index is 1-based. Because it starts at 1, an incoming preset_speed of 1
		/// counts as no change and triggers nothing.
		/// </summary>
		private uint m_PresetSpeed = 1; 

        public Driver()
            : base("20130118", "Fan", "fan")
		{
            m_Speeds = new Speeds();
            m_Spin = new Spin();

			// Each tag is routed to its handler. The handlers assign through the public
			// properties, so GettingFromDevice at that moment decides whether they only refresh or
			// also send a command.
			RegisterDeviceDataHandler("speeds_count",  new DataFromUIHandler(OnDriverData_SpeedsCount));
			RegisterDeviceDataHandler("speed_names",   new DataFromUIHandler(OnDriverData_SpeedNames));
			RegisterDeviceDataHandler("current_speed", new DataFromUIHandler(OnDriverData_CurrentSpeed));
			RegisterDeviceDataHandler("is_reversed",   new DataFromUIHandler(OnDriverData_IsReversed));
			RegisterDeviceDataHandler("preset_speed",  new DataFromUIHandler(OnDriverData_PresetSpeed));

			// EventsControl fetches these as Events[(int)value] and casts the result to
			// DriverEvent, so that lookup depends on each entry being reachable at its enum value.
			Events.Add(new DriverEvent((int)Event.ON,			   "Fan On", "When NAME turns on"));
			Events.Add(new DriverEvent((int)Event.OFF,			   "Fan Off", "When NAME turns off"));
			Events.Add(new DriverEvent((int)Event.SPEED_CHANGED,   "Fan Speed Changed", "When NAME changes fan speed"));
			Events.Add(new DriverEvent((int)Event.DIRECTION_CHANGED,   "Fan Direction Changed", "When NAME changes fan direction"));
		}

		public uint SpeedsCount
		{
			get { return m_Speeds.SpeedsCount; }
		}

		public bool IsOn
		{
			get { return m_Speeds.IsOn; }
		}

		public bool CanSetPreset
		{
			get 
			{
				// && short-circuits, so a missing capability gives false without reading it. A
				// present value must be text bool.Parse accepts ("true" or "false", any case), or
				// a FormatException is thrown.
				return ((HasCapability("can_set_preset")) && bool.Parse(GetCapability("can_set_preset")));
			}
		}

		public bool CanReverse
		{
			get 
			{
				// Same rule as CanSetPreset. When this is false, ControlControl hides the
				// direction items and EventsControl disables them.
				return ((HasCapability("can_reverse")) && bool.Parse(GetCapability("can_reverse")));
			}
		}

		public void QueryFanInfo(Boolean ForceIt)
		{
			// Runs once unless forced. ControlControl forces it on every load, while EventsControl
			// relies on the first run.
			if ((!m_HaveBeenInitialized) || (ForceIt))
			{
				// Do whatever any other driver would do for GETSETUP, because we're not
				// actually a driver.
				string retStr = SendRequestToDriver("GET_SETUP");
				OnDataFromDriver(retStr);

				// Do whatever any other driver would do for GETSTATE, because we're not
				// actually a driver.
				string retState = SendRequestToDriver("GET_STATE");
				OnDataFromDriver(retState);

				// Set only after both replies are processed. If either request or handler throws,
				// the flag stays false and the next call tries again.
				m_HaveBeenInitialized = true;
			}
		}
		
		//----------------------
		// SpeedMode Array, Property and method...
		public string[] SpeedNamesArray
		{
			get
			{
                return m_Speeds.ModeArray;
			}
		}

		//----------------------
		// PresetSpeed value (the index) & the string is the SpeedName...
		public uint PresetSpeed
		{
			get
			{
				return m_PresetSpeed;
			}
			set
			{
                // Out-of-range or unchanged values are dropped without notice. With SpeedsCount 3
                // and preset 1, the values 0 and 4 are ignored, 1 does nothing and 2 is stored. A
                // preset that arrives before a large enough speeds_count is lost the same way.
                if ((value>=1) && (value<=SpeedsCount) && (value != m_PresetSpeed))
				{

					m_PresetSpeed = value;
					
					if (GettingFromDevice) 
						DoUpdateDisplay();
					else
						SendCommandPreset();
				}
			}
		}
		public string PresetSpeedName
		{
			get 
            {
                return m_Speeds.NameFromIndex(PresetSpeed);
            }
			set
			{
                // The index goes through the PresetSpeed setter, so its range check and its
                // send-or-refresh choice apply to names too.
                PresetSpeed = m_Speeds.IndexFromName(value);
			}
		}

		//----------------------
		// CurrentSpinDirection Value (or)...
		public string CurrentSpinDirection 
        {
            get
            {
                return m_Spin.CurrentSpinDirection;
            } 
            set
            {
                // The change check keeps a repeated identical direction from being resent or
                // redrawn.
                if (m_Spin.CurrentSpinDirection != value)
				{
                    m_Spin.CurrentSpinDirection = value;
					
                    if (GettingFromDevice) 
						DoUpdateDisplay();
					else
                        SendCommandDirection(m_Spin.CurrentSpinDirection);
				}
            } 
        }

		//----------------------
		// CurrentSpeed - Numeric.
		public uint CurrentSpeed
        {
            get
            {
                return m_Speeds.CurrentSpeed;
            } 
            set
            {
                // Only a real change acts here. The same-value case is covered by the explicit
                // refresh in OnDriverData_CurrentSpeed.
                if (m_Speeds.CurrentSpeed != value)
				{
                    m_Speeds.CurrentSpeed = value;
					
                    if (GettingFromDevice)
                        DoUpdateDisplay();
					else 
                        SendCommandSpeed(m_Speeds.CurrentSpeed);
				}
            } 
		}

		//-----------------------
		// CurrentSpeedName - Property (which is separate from an Index)
        public string CurrentSpeedName
        {
            get
            {
                return m_Speeds.CurrentSpeedName;
            }
            set
            {
                if (m_Speeds.CurrentSpeedName != value)
				{
                    m_Speeds.CurrentSpeedName = value;
					
                    // The command carries the numeric CurrentSpeed, not the name, so the device
                    // sees whatever number Speeds holds after the name is set.
                    if (GettingFromDevice) 
						DoUpdateDisplay();
					else
                        SendCommandSpeed(m_Speeds.CurrentSpeed);
				}
            }
		}


		// Handler Functions...
		private void OnDriverData_SpeedsCount(string xml, XmlAttributeCollection Attributes)
		{
            // uint.Parse throws on empty, negative or non-numeric text, and nothing here catches
            // it.
            m_Speeds.SpeedsCount = uint.Parse(xml);
        }

		private void OnDriverData_SpeedNames(string xml, XmlAttributeCollection Attributes)
		{
            // The raw text is handed to Speeds as is, and ModeArray is read back from there.
            m_Speeds.SpeedsNameList = xml;
		}

		private void OnDriverData_PresetSpeed(string xml, XmlAttributeCollection Attributes)
		{
			PresetSpeed = uint.Parse(xml);
		}

		private void OnDriverData_CurrentSpeed(string xml, XmlAttributeCollection Attributes)
		{
			CurrentSpeed = uint.Parse(xml);
            // Needed because the setter does nothing when the value is unchanged. This forces a
            // display refresh on every current_speed reply.
            DoUpdateDisplay();
		}

		private void OnDriverData_IsReversed(string xml, XmlAttributeCollection Attributes)
		{
			// "true" maps to REVERSE and "false" to FORWARD. Both are stored as the enum name
			// strings that SendCommandDirection also sends.
			CurrentSpinDirection = bool.Parse(xml) ? Spin.SpinDirection.REVERSE.ToString() : Spin.SpinDirection.FORWARD.ToString();		
		}

		//----------------------
		// Method Functions...
		public void SendCommandOn()
		{
			SendCommandToDriver(Command.ON.ToString());
		}

		public void SendCommandOff()
		{
			SendCommandToDriver(Command.OFF.ToString());
		}

		public void SendCommandToggle()
		{
			SendCommandToDriver(Command.TOGGLE.ToString());
		}

		public void SendCommandCycleUp()
		{
			SendCommandToDriver(Command.CYCLE_SPEED_UP.ToString());
		}
		public void SendCommandCycleDown()
		{
			SendCommandToDriver(Command.CYCLE_SPEED_DOWN.ToString());
		}

		public void SendCommandDirForward()
		{
			SendCommandDirection(Spin.SpinDirection.FORWARD.ToString());
		}

		public void SendCommandDirReverse()
		{
			SendCommandDirection(Spin.SpinDirection.REVERSE.ToString());
		}

		public void SendCommandDirToggle()
		{
			// Driver dictates what "Toggle" does.
			SendCommandToDriver(Command.TOGGLE_DIRECTION.ToString());
		}

		//----------------------
		// Command Functions with Parameters...
		
		public void SendCommandSpeed(ulong TargSpeed)
		{	// No TargSpeed needed, we use the defined CurrentSpeed Value and Name...
			SendCommandToDriver(Command.SET_SPEED.ToString(), "SPEED", CurrentSpeed.ToString());
		}

		public void SendCommandDirection(string TargDirection)
		{	// Driver will reject the direction if it doesn't support reverse...
			SendCommandToDriver(Command.SET_DIRECTION.ToString(), "DIRECTION", TargDirection);
		}

		public void SendCommandPreset()
		{
			SendCommandToDriver(Command.DESIGNATE_PRESET.ToString(), "PRESET", PresetSpeed.ToString());
		}
	

		//----------------------
		// Bottom of "Driver" Class
		#region Control Functions
		public override System.Windows.Forms.Control ControlControl
		{
			get 
			{
				// Each access builds a fresh panel bound to this driver, which stays subscribed to
				// UpdateDisplay until that panel is disposed.
				return new ControlControl(this);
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
				return new ConditionalsControl(this, CodeItemType.CONDITIONALS); 
			}
		}

		public override System.Windows.Forms.Control LoopsControl
		{
			get
			{
				// Loops and conditionals share ConditionalsControl and are told apart by
				// CodeItemType.
				return new ConditionalsControl(this, CodeItemType.LOOPS);  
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
				// No properties panel is offered unless the can_set_preset capability is true.
				if (!CanSetPreset)
					return null;		// Return null if cannot set.
				else
					return new PropertiesControl(this);
			}
		}
		#endregion


    }// End of Driver Class
}
