/*
 * Numeric codes for pool and spa state: change-event identifiers, variable identifiers in a
 * separate range starting at 1000, button states, body types and temperature scale units.
 */
namespace pool
{
    public enum Event
    {
        SPAMODE_CHANGED = 1,
        PUMPMODE_CHANGED = 2,
        POOL_SETPOINT_CHANGED = 3,
        SPA_SETPOINT_CHANGED = 4,
        POOL_TEMP_CHANGED = 5,
        SPA_TEMP_CHANGED = 6,
        SCALE_CHANGED = 7,
        AIR_TEMP_CHANGED = 8,
        AUX_MODE_CHANGED = 9,
        POOL_HEAT_MODE_CHANGED = 10,
        SPA_HEAT_MODE_CHANGED = 11,
    }

    /// <summary>
    /// Kept above the Event values, so the two code sets never overlap; some numbers in this range
    /// are left unused.
    /// </summary>
    public enum Variable
    {
        SPAMODE = 1000,
        PUMPMODE = 1001,
        POOL_SETPOINT = 1002,
        SPA_SETPOINT = 1003,
        POOL_TEMPERATURE = 1004,
        SPA_TEMPERATURE = 1005,
        SCALE = 1006,
        AIR_TEMPERATURE = 1007,
        AUXMODES = 1010,
        POOL_HEATMODE = 1016,
        SPA_HEATMODE = 1017
    }

    public enum BUTTON_STATUS {
        /// <summary>
        /// Since it is zero, ON is the default value of an unset BUTTON_STATUS.
        /// </summary>
        ON = 0,
        OFF = 1,
        HEATING = 2
    }

    public enum Pool_Types
    {
        POOL = 0,
        SPA = 1,
    }

    public enum TemperatureScaleUnits
    {
        C = 0,
        F = 1,
    }
}
