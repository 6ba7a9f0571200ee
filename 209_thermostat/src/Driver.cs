// The thermostat proxy driver (Driver), its state, the commands it sends and its pages.
using System;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace thermostat
{
	/// <summary>
	/// Proxy driver of a thermostat. What the thermostat can do comes from its driver file's
	/// capabilities (temp_min, temp_max, temp_heat_min ... in Fahrenheit, split_setpoints,
	/// hvac_modes and fan_modes as comma lists, hold_modes as a comma list of OFF, 2_HOURS, TO_NEXT,
	/// PERMANENT); its state comes from the device (the elements registered in the constructor),
	/// and changes made on the pages go to the device as commands.
	/// </summary>
	public class Driver : ProxyBase
	{
		public event ModeListChangedHandler ModeListChanged;
		public event FanListChangedHandler FanListChanged;
		public event HVACModeChangedHandler HVACModeChanged;
		public event FanModeChangedHandler FanModeChanged;
		public event HoldModeChangedHandler HoldModeChanged;
		public event SetPointChangedHandler SetPointChanged;
		public event HeatSetPointChangedHandler HeatSetPointChanged;
		public event CoolSetPointChangedHandler CoolSetPointChanged;
		public event TemperatureChangedHandler TemperatureChanged;
		public event ScaleChangedHandler ScaleChanged;
		public event EventHandlerProperty OnPropertyChanged;

		private string m_systemModeList;
		private string m_fanModeList;
		private string m_hvacMode = "Off";
		private string m_fanMode = "Auto";
		private HoldModes m_holdMode = HoldModes.OFF;
		private string m_scale = "F";
		private int m_setpoint = 70;
		private int m_heatSetpoint = 70;
		private int m_coolSetpoint = 78;
		private int m_temperature = 70;
		private int m_overshoot;
		private int m_undershoot;
		private readonly ScheduleItemCollection m_schedItems = new ScheduleItemCollection();

		public Driver() : base("14", "Thermostat", "thermostat")
		{
			Commands.Add(new DriverCommand(Command.SET_MODE.ToString(), "Set the mode to STRING on NAME"));
			Commands.Add(new DriverCommand(Command.SET_FAN_MODE.ToString(), "Set the fan mode to STRING on NAME"));
			Commands.Add(new DriverCommand(Command.SET_SETPOINT.ToString(), "Set the setpoint to INTEGER on NAME"));
			Commands.Add(new DriverCommand(Command.SET_HEAT_SETPOINT.ToString(), "Set the heat setpoint to INTEGER on NAME"));
			Commands.Add(new DriverCommand(Command.SET_COOL_SETPOINT.ToString(), "Set the cool setpoint to INTEGER on NAME"));
			Commands.Add(new DriverCommand(Command.SET_HOLD_MODE.ToString(), "Set the hold mode to STRING on NAME"));
			Commands.Add(new DriverCommand(Command.SET_LOCK.ToString(), "Set the button lock STRING on NAME"));
			Commands.Add(new DriverCommand(Command.SET_SCALE.ToString(), "Set the scale to STRING on NAME"));
			Commands.Add(new DriverCommand(Command.SET_SCHEDULE_ENTRY.ToString(), "Change a schedule entry on NAME"));

			Conditionals.Add(new DriverConditional(Conditional.IF_HVACMODE.ToString(), "the mode on NAME is STRING"));
			Conditionals.Add(new DriverConditional(Conditional.IF_FANMODE.ToString(), "the fan mode on NAME is STRING"));
			Conditionals.Add(new DriverConditional(Conditional.IF_SETPOINT.ToString(), "the setpoint on NAME is LOGIC INTEGER"));
			Conditionals.Add(new DriverConditional(Conditional.IF_TEMPERATURE.ToString(), "the temperature on NAME is LOGIC INTEGER"));
			Conditionals.Add(new DriverConditional(Conditional.IF_HEAT_SETPOINT.ToString(), "the heat setpoint on NAME is LOGIC INTEGER"));
			Conditionals.Add(new DriverConditional(Conditional.IF_COOL_SETPOINT.ToString(), "the cool setpoint on NAME is LOGIC INTEGER"));
			Conditionals.Add(new DriverConditional(Conditional.IF_HOLD_MODE.ToString(), "the hold mode on NAME is STRING"));

			// EventsControl picks these by ID.
			Events.Add(new DriverEvent(1, "HVAC Mode Changed", "When the mode on NAME changes"));
			Events.Add(new DriverEvent(2, "Fan Mode Changed", "When the fan mode on NAME changes"));
			Events.Add(new DriverEvent(3, "Set Point Changed", "When the setpoint on NAME changes"));
			Events.Add(new DriverEvent(4, "Temperature Changed", "When the temperature on NAME changes"));
			Events.Add(new DriverEvent(5, "Heat Set Point Changed", "When the heat setpoint on NAME changes"));
			Events.Add(new DriverEvent(6, "Cool Set Point Changed", "When the cool setpoint on NAME changes"));
			Events.Add(new DriverEvent(12, "Fan State Changed", "When the fan state on NAME changes"));

			// Device data: handled with GettingFromDevice set, so the pages do not send it back.
			RegisterDeviceDataHandler("temperature", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_temperature = ToInt(xml, m_temperature);
				if (TemperatureChanged != null) TemperatureChanged();
			});
			RegisterDeviceDataHandler("setpoint", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_setpoint = ToInt(xml, m_setpoint);
				if (SetPointChanged != null) SetPointChanged();
			});
			RegisterDeviceDataHandler("heat_setpoint", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_heatSetpoint = ToInt(xml, m_heatSetpoint);
				if (HeatSetPointChanged != null) HeatSetPointChanged();
			});
			RegisterDeviceDataHandler("cool_setpoint", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_coolSetpoint = ToInt(xml, m_coolSetpoint);
				if (CoolSetPointChanged != null) CoolSetPointChanged();
			});
			RegisterDeviceDataHandler("hvac_mode", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_hvacMode = xml.Trim();
				if (HVACModeChanged != null) HVACModeChanged();
			});
			RegisterDeviceDataHandler("fan_mode", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_fanMode = xml.Trim();
				if (FanModeChanged != null) FanModeChanged(m_fanMode);
			});
			RegisterDeviceDataHandler("hold_mode", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_holdMode = HoldModeFromString(xml.Trim());
				if (HoldModeChanged != null) HoldModeChanged();
			});
			RegisterDeviceDataHandler("hvac_modes", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_systemModeList = xml.Trim();
				if (ModeListChanged != null) ModeListChanged(m_systemModeList);
			});
			RegisterDeviceDataHandler("fan_modes", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_fanModeList = xml.Trim();
				if (FanListChanged != null) FanListChanged();
			});
			RegisterDeviceDataHandler("scale", delegate(string xml, XmlAttributeCollection attributes)
			{
				string scale = xml.Trim().ToUpperInvariant().StartsWith("C") ? "C" : "F";
				if (scale != m_scale)
				{
					m_scale = scale;
					m_schedItems.ChangeScale(scale);
					if (ScaleChanged != null) ScaleChanged();
				}
			});
			RegisterDeviceDataHandler("overshoot", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_overshoot = ToInt(xml, m_overshoot);
			});
			RegisterDeviceDataHandler("undershoot", delegate(string xml, XmlAttributeCollection attributes)
			{
				m_undershoot = ToInt(xml, m_undershoot);
			});
		}

		private static int ToInt(string text, int fallback)
		{
			double value;
			if (double.TryParse(text.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
				return (int)Math.Round(value);
			return fallback;
		}

		#region Abilities
		public bool IsFahrenheit
		{
			get { return m_scale == "F"; }
		}

		public bool HasSplitSetpoints
		{
			get { return string.Compare(GetCapability("split_setpoints"), "True", true) == 0; }
		}

		/// <summary>
		/// The modes the thermostat offers, comma separated: what the device reported, else the
		/// hvac_modes capability.
		/// </summary>
		public string SystemModeList
		{
			get { return m_systemModeList ?? GetCapability("hvac_modes", "Off,Heat,Cool,Auto"); }
		}

		public string FanModeList
		{
			get { return m_fanModeList ?? GetCapability("fan_modes", "Auto,On"); }
		}

		private bool HasHoldMode(string mode)
		{
			foreach (string item in GetCapability("hold_modes").Split(','))
			{
				if (string.Compare(item.Trim(), mode, true) == 0)
					return true;
			}
			return false;
		}

		public bool HasHold
		{
			get { return HasHold2Hour || HasHoldNext || HasHoldPerm; }
		}

		public bool HasHold2Hour
		{
			get { return HasHoldMode("2_HOURS"); }
		}

		public bool HasHoldNext
		{
			get { return HasHoldMode("TO_NEXT"); }
		}

		public bool HasHoldPerm
		{
			get { return HasHoldMode("PERMANENT"); }
		}

		/// <summary>
		/// A limit capability (in Fahrenheit) in the thermostat's scale; the general limit when the
		/// specific one is missing.
		/// </summary>
		private int Limit(string key, string generalKey, int fallback)
		{
			string text = GetCapability(key);
			if (text.Length == 0)
				text = GetCapability(generalKey);
			int value = ToInt(text, fallback);
			return IsFahrenheit ? value : (int)Math.Round((value - 32) * 5.0 / 9.0);
		}

		public int SetpointMin
		{
			get { return Limit("temp_min", "temp_min", 40); }
		}

		public int SetpointMax
		{
			get { return Limit("temp_max", "temp_max", 120); }
		}

		public int HeatSetpointMin
		{
			get { return Limit("temp_heat_min", "temp_min", 40); }
		}

		public int HeatSetpointMax
		{
			get { return Limit("temp_heat_max", "temp_max", 120); }
		}

		public int CoolSetpointMin
		{
			get { return Limit("temp_cool_min", "temp_min", 40); }
		}

		public int CoolSetpointMax
		{
			get { return Limit("temp_cool_max", "temp_max", 120); }
		}

		/// <summary>
		/// Degrees the thermostat lets the temperature pass the heat setpoint, as the device
		/// reported.
		/// </summary>
		public int Overshoot
		{
			get { return m_overshoot; }
		}

		public int Undershoot
		{
			get { return m_undershoot; }
		}
		#endregion

		#region State
		public int CurrentTemperature
		{
			get { return m_temperature; }
		}

		public int Setpoint
		{
			get { return m_setpoint; }
			set { SendSetpoint(Command.SET_SETPOINT, ref m_setpoint, value); }
		}

		public int HeatSetpoint
		{
			get { return m_heatSetpoint; }
			set { SendSetpoint(Command.SET_HEAT_SETPOINT, ref m_heatSetpoint, value); }
		}

		public int CoolSetpoint
		{
			get { return m_coolSetpoint; }
			set { SendSetpoint(Command.SET_COOL_SETPOINT, ref m_coolSetpoint, value); }
		}

		/// <summary>
		/// The new setpoint goes to the device; the driver's value follows what the device reports.
		/// </summary>
		private void SendSetpoint(Command command, ref int field, int value)
		{
			if (GettingFromDevice)
			{
				field = value;
				return;
			}
			Send(command, "SETPOINT", "INTEGER", value.ToString());
		}

		public string CurrentHVACMode
		{
			get { return m_hvacMode; }
			set
			{
				if (!GettingFromDevice && value != null)
					Send(Command.SET_MODE, "HVACMODE", "STRING", value);
			}
		}

		public string CurrentFanMode
		{
			get { return m_fanMode; }
			set
			{
				if (!GettingFromDevice && value != null)
					Send(Command.SET_FAN_MODE, "FANMODE", "STRING", value);
			}
		}

		public HoldModes CurrentHoldMode
		{
			get { return m_holdMode; }
			set
			{
				if (!GettingFromDevice)
					Send(Command.SET_HOLD_MODE, "HOLDMODE", "STRING", HoldModeToString(value));
			}
		}

		/// <summary>
		/// The hold mode a page names ("OFF", "2_HOURS", "TO_NEXT", "PERMANENT"); OFF for others.
		/// </summary>
		public static HoldModes HoldModeFromString(string mode)
		{
			switch ((mode ?? "").Trim().ToUpperInvariant())
			{
				case "2_HOURS":
					return HoldModes.FOR_2_HOURS;
				case "TO_NEXT":
					return HoldModes.TO_NEXT;
				case "PERMANENT":
					return HoldModes.PERMANENT;
			}
			return HoldModes.OFF;
		}

		private static string HoldModeToString(HoldModes mode)
		{
			return mode == HoldModes.FOR_2_HOURS ? "2_HOURS" : mode.ToString();
		}

		private void Send(Command command, string paramName, string paramType, string value)
		{
			DriverCommand toDevice = new DriverCommand(command.ToString());
			toDevice.AddStaticParameter(paramName, paramType, value);
			DataToDriver(toDevice.Data);
		}
		#endregion

		#region Schedule
		/// <summary>
		/// The week's program, 7 days of 6 entries (see ScheduleItemCollection).
		/// </summary>
		public ScheduleItemCollection SchedItems
		{
			get { return m_schedItems; }
		}

		/// <summary>
		/// Changes one schedule entry (day 0 Monday .. 6 Sunday, entry 0..5), sends it to the device
		/// and reports it through OnPropertyChanged with its index.
		/// </summary>
		public void EditSchedule(byte day, byte dayIndex, bool enabled, byte hour, byte min, byte heatSetpoint, byte coolSetpoint)
		{
			m_schedItems.Edit(day, dayIndex, enabled, hour, min, heatSetpoint, coolSetpoint);

			DriverCommand toDevice = new DriverCommand(Command.SET_SCHEDULE_ENTRY.ToString());
			toDevice.AddStaticParameter("DAY", "INTEGER", day.ToString());
			toDevice.AddStaticParameter("INDEX", "INTEGER", dayIndex.ToString());
			toDevice.AddStaticParameter("ENABLED", "STRING", enabled.ToString());
			toDevice.AddStaticParameter("HOUR", "INTEGER", hour.ToString());
			toDevice.AddStaticParameter("MIN", "INTEGER", min.ToString());
			toDevice.AddStaticParameter("HEAT_SETPOINT", "INTEGER", heatSetpoint.ToString());
			toDevice.AddStaticParameter("COOL_SETPOINT", "INTEGER", coolSetpoint.ToString());
			DataToDriver(toDevice.Data);

			if (OnPropertyChanged != null)
				OnPropertyChanged(Property.schedule, day * ScheduleItemCollection.NUM_SETPOINTS_PER_DAY + dayIndex);
		}
		#endregion

		#region Talking to the device
		/// <summary>
		/// Asks the device for what it is and can do (its mode lists, scale, overshoot and
		/// undershoot) and takes in its answer; the pages then redraw.
		/// </summary>
		public void QueryThermostatInfo()
		{
			string reply = DataToDriverEx(new DriverCommand("GET_THERMOSTAT_INFO").Data);
			if (!string.IsNullOrEmpty(reply))
			{
				OnDataToUI(reply);
				DoUpdateDisplay();
			}
		}

		/// <summary>
		/// Asks the device to report its current settings; they arrive as device data.
		/// </summary>
		public void GetCurrentSettings()
		{
			DataToDriver(new DriverCommand("GET_CURRENT_SETTINGS").Data);
		}
		#endregion

		#region Pages
		public override System.Windows.Forms.Control IconControl
		{
			get { return new IconControl(this); }
		}

		public override System.Windows.Forms.Control ControlControl
		{
			get { return new ControlControl(this); }
		}

		public override System.Windows.Forms.Control CommandsControl
		{
			get { return new CommandsControl(this); }
		}

		public override System.Windows.Forms.Control ConditionalsControl
		{
			get { return new ConditionalsControl(this, CodeItemType.Conditional); }
		}

		public override System.Windows.Forms.Control LoopsControl
		{
			get { return new ConditionalsControl(this, CodeItemType.Loop); }
		}

		public override System.Windows.Forms.Control EventsControl
		{
			get { return new EventsControl(this); }
		}
		#endregion
	}
}
