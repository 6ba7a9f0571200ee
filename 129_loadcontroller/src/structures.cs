/*
 * Numeric codes for thermostat commands and for the conditions an if statement can test. Each
 * value is fixed explicitly, so reordering members does not change any code.
 */
namespace load_controller
{
    /// <summary>
    /// TStat command time codes.
    /// </summary>
    public enum TStatCommand {
		SET_SCALE = 0,
		SET_SETPOINT_HEAT = 1,
		SET_SETPOINT_COOL = 2,
		SET_MODE_HVAC = 3,
		SET_MODE_FAN = 4,
		SET_MODE_HOLD = 5,
		SET_BUTTONS_LOCK = 6,
        SET_VACATION_MODE = 7,
        SET_VAC_SETPOINT_HEAT = 8,
        SET_VAC_SETPOINT_COOL = 9,
        SET_REMOTE_SENSOR = 10
    };

    /// <summary>
    /// If statement conditional codes.
    /// </summary>
    public enum Conditional
    {
        /// <summary>
        /// Conditional codes start at 1, unlike TStatCommand, which starts at 0.
        /// </summary>
        IF_TEMPERATURE = 1,
        IF_HEAT_SETPOINT = 2,
        IF_COOL_SETPOINT = 3,
        IF_HVAC_MODE  = 4,
        IF_FAN_MODE = 5,
        IF_HOLD_MODE = 6,
        IF_HVAC_STATE = 7,
        IF_FAN_STATE = 8,
        IF_VACATION_MODE = 9
    };
}
