// The thermostat driver's commands, conditionals, hold modes, properties and change delegates.
namespace thermostat
{
	/// <summary>
	/// The thermostat's commands, sent by name (Driver.Commands is keyed by the names).
	/// </summary>
	internal enum Command
	{
		SET_MODE,
		SET_FAN_MODE,
		SET_SETPOINT,
		SET_HEAT_SETPOINT,
		SET_COOL_SETPOINT,
		SET_HOLD_MODE,
		SET_LOCK,
		SET_SCALE,
		SET_SCHEDULE_ENTRY
	}

	/// <summary>
	/// The thermostat's conditionals, tested by name (Driver.Conditionals is keyed by the names).
	/// </summary>
	internal enum Conditional
	{
		IF_HVACMODE,
		IF_FANMODE,
		IF_SETPOINT,
		IF_TEMPERATURE,
		IF_HEAT_SETPOINT,
		IF_COOL_SETPOINT,
		IF_HOLD_MODE
	}

	/// <summary>
	/// How long the thermostat holds its setpoints against its schedule.
	/// </summary>
	public enum HoldModes
	{
		OFF,
		FOR_2_HOURS,
		TO_NEXT,
		PERMANENT
	}

	/// <summary>
	/// The driver properties OnPropertyChanged reports.
	/// </summary>
	public enum Property
	{
		/// <summary>
		/// A schedule entry changed; the value is its index in Driver.SchedItems.
		/// </summary>
		schedule
	}

	public delegate void ModeListChangedHandler(string modeList);
	public delegate void FanListChangedHandler();
	public delegate void HVACModeChangedHandler();
	public delegate void FanModeChangedHandler(string fanMode);
	public delegate void HoldModeChangedHandler();
	public delegate void SetPointChangedHandler();
	public delegate void HeatSetPointChangedHandler();
	public delegate void CoolSetPointChangedHandler();
	public delegate void TemperatureChangedHandler();
	public delegate void ScaleChangedHandler();
	public delegate void EventHandlerProperty(Property prop, object val);
}
