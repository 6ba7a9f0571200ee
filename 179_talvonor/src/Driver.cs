/*
 * Acts as the proxy for a single relay device. The constructor registers a handler for each
 * incoming data key, then declares the commands, conditionals, events and two states that the
 * designer pages use. Incoming data goes through the handlers, which parse the text into fields
 * and then call DoUpdateDisplay. Changes go the other way: each settings property sends a driver
 * command only when its value changes, and the three SendCommand methods send OPEN, CLOSE or
 * TOGGLE. Every read of a Controls property builds a new page bound to this driver.
 */
using System;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System.Windows.Forms;

namespace talvonor
{
	public class Driver : ProxyBase
	{
		#region Private_Member_Variables

		private bool m_bInvertRelay = false;
		private bool m_bPulseType = false;
		private bool m_UseContactSensorFeedback = false;
		private bool m_SensorDebounceTimerEnabled = false;
		private int m_watts = 0;

		/// <summary>
		/// The relay counts as opened until current_state data arrives. The constructor passes this
		/// value to SetState.
		/// </summary>
		private RelayState m_CurrentRelayState = RelayState.OPENED;
		/// <summary>
		/// This field is only assigned here, so SupportsPulse always reads true.
		/// </summary>
		private bool m_SupportsPulse = true;
		/// <summary>
		/// These defaults are also the starting values of the matching fields, used until
		/// pulse_length or sensor_debounce_length data arrives.
		/// </summary>
		private const UInt32 c_DefaultPulseLength = 500;
		private UInt32 m_PulseLength = c_DefaultPulseLength;
		private const UInt32 c_DefaultSensorDebounceTime = 100;
		private UInt32 m_SensorDebounceTime = c_DefaultSensorDebounceTime;
		/// <summary>
		/// Both flags start true, so ControlControl shows neither warning icon until is_verified or
		/// feedback_bound data says otherwise.
		/// </summary>
		private bool m_IsVerified = true;
		private bool m_FeedbackBound = true;

		#endregion

		#region Constructor
		public Driver() : base("100004", "Relay Single", "talvonor")
		{
			// Each key names one item of incoming device data. Its handler receives that item's
			// text and parses it.
			RegisterDeviceDataHandler("relay_inverted", OnDriverData_RelayInverted);
			RegisterDeviceDataHandler("pulse_type", OnDriverData_PulseType);
			RegisterDeviceDataHandler("pulse_length", OnDriverData_PulseLength);
			RegisterDeviceDataHandler("sensor_debounce", OnDriverData_SensorDebounce);
			RegisterDeviceDataHandler("sensor_debounce_length", OnDriverData_SensorDebounceLength);
			RegisterDeviceDataHandler("watts", OnDriverData_Watts);
			RegisterDeviceDataHandler("use_contact_sensor_feedback", OnDriverData_UseContactSensorFeedback);
			RegisterDeviceDataHandler("current_state", OnDriverData_CurrentState);
			RegisterDeviceDataHandler("is_verified", OnDriverData_IsVerified);
			RegisterDeviceDataHandler("feedback_bound", OnDriverData_FeedbackBound);

			//Commands
			base.Commands.Add(new DriverCommand(Command.OPEN.ToString(), "Open the NAME"));
			base.Commands.Add(new DriverCommand(Command.CLOSE.ToString(), "Close the NAME"));
			base.Commands.Add(new DriverCommand(Command.TOGGLE.ToString(), "Toggle the NAME"));
			// Each entry found by name is also stored at the enum's integer position, so lookups
			// by name and by number reach the same command.
			base.Commands[(int)Command.OPEN] = base.Commands[Command.OPEN.ToString()];
			base.Commands[(int)Command.CLOSE] = base.Commands[Command.CLOSE.ToString()];
			base.Commands[(int)Command.TOGGLE] = base.Commands[Command.TOGGLE.ToString()];

			//Conditionals
			base.Conditionals.Add(new DriverConditional(Conditional.IS_OPEN.ToString(), "NAME is open"));
			base.Conditionals.Add(new DriverConditional(Conditional.IS_CLOSED.ToString(), "NAME is closed"));
			base.Conditionals.Add(new DriverConditional(Conditional.IS_VERIFIED.ToString(), "State of NAME is verified"));
			base.Conditionals[(int)Conditional.IS_OPEN] = base.Conditionals[Conditional.IS_OPEN.ToString()];
			base.Conditionals[(int)Conditional.IS_CLOSED] = base.Conditionals[Conditional.IS_CLOSED.ToString()];

			//Events
			Events.Clear();
			Events.Add(new DriverEvent((int)EventType.OPENED, "Opened", "When NAME opens"));
			Events.Add(new DriverEvent((int)EventType.CLOSED, "Closed", "When NAME closes"));

			// The states the pages and SetState index by RelayState value; the relay starts opened.
			States.Add(new DriverState((int)RelayState.OPENED, "Opened"));
			States.Add(new DriverState((int)RelayState.CLOSED, "Closed"));
			// This selects the state that ControlControl reads through CurrentState for the toggle
			// button image.
			SetState((int)m_CurrentRelayState);
		}
		#endregion

		/// <summary>
		/// For IS_OPEN and IS_CLOSED, this copies the RawDescription of the entry keyed "0" or "1"
		/// onto the named entry. It does so only when both entries exist; otherwise the conditional
		/// keeps the description set in the constructor.
		/// </summary>
		public override void Initialize()
		{
			// workaround for c4 bug not migrating these over from prior driver versions, for existing projects
			if (base.Conditionals.Contains(Conditional.IS_OPEN.ToString()) && base.Conditionals.Contains("0") )
				base.Conditionals[Conditional.IS_OPEN.ToString()].RawDescription = base.Conditionals["0"].RawDescription;
			if (base.Conditionals.Contains(Conditional.IS_CLOSED.ToString()) && base.Conditionals.Contains("1") )
				base.Conditionals[Conditional.IS_CLOSED.ToString()].RawDescription = base.Conditionals["1"].RawDescription;
		}

		#region DeviceDataHandlers

		public bool UseContactSensorFeedback { get { return m_UseContactSensorFeedback; } }
		
		public bool SupportsPulse { get { return m_SupportsPulse; } }

		public RelayState CurrentRelayState { get { return m_CurrentRelayState; } }

		public bool IsVerified { get { return m_IsVerified; } }

		public bool FeedbackBound { get { return m_FeedbackBound; } }


		private void OnDriverData_RelayInverted(string xml, XmlAttributeCollection Attributes)
		{
			// bool.Parse accepts "true" or "False" in any letter case and throws on anything else,
			// such as "1". The same holds for every flag handler below.
			m_bInvertRelay = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_PulseType(string xml, XmlAttributeCollection Attributes)
		{
			m_bPulseType = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_PulseLength(string xml, XmlAttributeCollection Attributes)
		{
			UInt32 PulseLength = UInt32.Parse(xml);
			// A zero length is raised to 1. For example, "0" gives 1 and "250" stays 250. A
			// negative or non-numeric text makes UInt32.Parse throw.
			m_PulseLength = PulseLength > 0 ? PulseLength : 1;
			DoUpdateDisplay();
		}

		private void OnDriverData_SensorDebounce(string xml, XmlAttributeCollection Attributes)
		{
			m_SensorDebounceTimerEnabled = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_UseContactSensorFeedback(string xml, XmlAttributeCollection Attributes)
		{
			m_UseContactSensorFeedback = bool.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_SensorDebounceLength(string xml, XmlAttributeCollection Attributes)
		{
		    UInt32 DebouceTime = UInt32.Parse(xml);
			// Times below 100 are raised to 100. For example, "50" and "99" give 100, while "150"
			// stays 150.
			m_SensorDebounceTime = DebouceTime > 99 ? DebouceTime : 100;
			DoUpdateDisplay();
		}

		private void OnDriverData_Watts(string xml, XmlAttributeCollection Attributes)
		{
			m_watts = int.Parse(xml);
			DoUpdateDisplay();
		}

		private void OnDriverData_CurrentState(string xml, XmlAttributeCollection Attributes)
		{
			// Passing ignoreCase as true lets "closed" and "CLOSED" parse alike. A name that is
			// not a RelayState member throws before the state changes.
			m_CurrentRelayState = (RelayState) Enum.Parse(typeof(RelayState), xml, true);
			SetState((int)m_CurrentRelayState);

			DoUpdateDisplay();
		}

		// "is_verified"
		private void OnDriverData_IsVerified(string xml, XmlAttributeCollection Attributes)
		{
			m_IsVerified = bool.Parse(xml);
			DoUpdateDisplay();
		}

		// "feedback_bound"
		private void OnDriverData_FeedbackBound(string xml, XmlAttributeCollection Attributes)
		{
			m_FeedbackBound = bool.Parse(xml);
			DoUpdateDisplay();
		}

		#endregion

		public void QueryRelayStatus()
		{
			// The full query reply goes to OnDataFromDriver first. The relay state request is sent
			// afterwards.
			string returnedXML = SendRequestToDriver("QUERY_ALL");
			OnDataFromDriver(returnedXML);

			SendCommandToDriver("GET_RELAY_STATE");
		}

		#region Properties

		public bool InvertRelay
		{
			get { return m_bInvertRelay; }
			// Each settings setter stores the value before sending, and sends nothing when the
			// value is unchanged. None of them call DoUpdateDisplay.
			set
			{
				if (value != m_bInvertRelay)
				{
					m_bInvertRelay = value;
					SendCommandToDriver("SET_RELAY_TYPE", "INVERT_RELAY", m_bInvertRelay.ToString());
				}
			}
		}

		public bool PulseType
		{
			get { return m_bPulseType; }
			set
			{
				if (value != m_bPulseType)
				{
					m_bPulseType = value;
					SendCommandToDriver("SET_PULSE_TYPE", "PULSE_TYPE", m_bPulseType.ToString());
				}
			}
		}

		public uint PulseLength
		{
			get { return m_PulseLength; }
			set
			{
				if (value != m_PulseLength)
				{
					m_PulseLength = value;
					SendCommandToDriver("SET_PULSE_LENGTH", "PULSE_LENGTH", m_PulseLength.ToString());
				}
			}
		}

		public bool SensorDebounceTimerEnabled
		{
			get { return m_SensorDebounceTimerEnabled; }
			set
			{
				if (m_SensorDebounceTimerEnabled != value)
				{
					m_SensorDebounceTimerEnabled = value;
					SendCommandToDriver("ENABLE_SENSOR_DEBOUNCE", "DEBOUNCE_SENSOR", m_SensorDebounceTimerEnabled.ToString());
				}
			}
		}

		public uint SensorDebounceTime
		{
			get { return m_SensorDebounceTime; }
			set
			{
				if (value != m_SensorDebounceTime)
				{
					m_SensorDebounceTime = value;
					SendCommandToDriver("SET_SENSOR_DEBOUNCE_TIME", "DEBOUNCE_TIME", m_SensorDebounceTime.ToString());
				}
			}
		}

		public int Watts
		{
			get { return m_watts; }
			set
			{
				if (value != m_watts)
				{
					m_watts = value;
					// The watts value goes out under the "WATTS" command as its "RATE" parameter.
					SendCommandToDriver("WATTS", "RATE", m_watts.ToString());
				}
			}
		}

		#endregion

		#region SendCommandToDriver

		public void SendCommandOpen()
		{
			// Command.OPEN.ToString() yields the name "OPEN", the same string used when the
			// command was registered.
			base.SendCommandToDriver(Command.OPEN.ToString());
		}

		public void SendCommandClose()
		{
			base.SendCommandToDriver(Command.CLOSE.ToString());
		}

		public void SendCommandToggle()
		{
			base.SendCommandToDriver(Command.TOGGLE.ToString());
		}

		#endregion

		#region Controls

		/// <summary>
		/// DriverControlControl is designed to return the User Control to be shown in a scene for a device
		/// If a device does not have user control, this function can be removed from the Driver class to remove the User Control
		/// tab for the device in Composer
		/// </summary>
		/// <value>
		/// Should return the User Control element to be shown in a scene for the driver
		/// </value>
		public override System.Windows.Forms.Control ControlControl { get { return new ControlControl(this); } }

		/// <summary>
		/// Each getter creates a new control on every read, and ControlControl subscribes to
		/// UpdateDisplay each time one is made.
		/// </summary>
		public override System.Windows.Forms.Control IconControl    { get { return new IconControl(this); } }

		public override System.Windows.Forms.Control CommandsControl { get { return new CommandsControl(this); } }

		public override System.Windows.Forms.Control ConditionalsControl { get { return new ConditionalsControl(this, CodeItemType.Condition); } }

		/// <summary>
		/// A single ConditionalsControl class serves both conditions and loops. The CodeItemType
		/// passed in tells them apart.
		/// </summary>
		public override System.Windows.Forms.Control LoopsControl { get { return new ConditionalsControl(this, CodeItemType.Loop); } }

		public override System.Windows.Forms.Control EventsControl { get { return new EventsControl(this); } }

		public override System.Windows.Forms.Control PropertiesControl { get { return new PropertiesControl(this); } }

		#endregion
	}
}
