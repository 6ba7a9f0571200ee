using Quasario.Common.Driver.Lighting;

namespace meltavia
{
    // ****  NOTE: the order of these enums is insanely important.  Changing the order will break everything.  *** /
    public enum DinRailProperties
    {
        /// <summary>
        /// Values are exchanged with the driver as integers by position, so members must keep this
        /// order.
        /// </summary>
        DIMMABLE,
        WATTS,
        DIMMING_MODE,
        MODULE_OVERRIDE_LEVEL,
        MINUTES_ON,
        MINUTES_ON_TODAY,
        MINUTES_OFF,
        CURRENT_POWER,
        ENERGY_USED,
        ENERGY_USED_TODAY,
        SET_LOAD_TYPE,
        LOAD_NUMBER,
        POWER_BOOST,
        EXTERNAL_RELAY,
        ARC_FAULT,
        ERROR_MESSAGE
    }

    // ****  NOTE: the order of these enums is insanely important.  Changing the order will break everything.  *** /
    public enum LoadTypes
    {
        /// <summary>
        /// Positions are the numbers the driver uses for each load type.
        /// </summary>
        REGULAR_0_10V,
        REGULAR_1_10V,
        INVERTED_0_10V,
        INVERTED_1_10V
    }

    // ****  NOTE: the order of these enums is insanely important.  Changing the order will break everything.  *** /
    public enum DimmingModes
    {
        /// <summary>
        /// 0 to 2 are auto-detect states reported back, 3 and 4 are forced modes; PropertiesControl
        /// subtracts 2 from the forced ones to get combo indices.
        /// </summary>
        AUTO_DETECT = 0,
        AUTO_DETECT_FW,
        AUTO_DETECT_RV,
        FORCE_FORWARD_PHASE,
        FORCE_REVERSE_PHASE,
    }

    public delegate void EnergyDelegate(EnergyData data, int value);
}
