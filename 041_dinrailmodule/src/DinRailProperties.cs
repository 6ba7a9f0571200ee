/*
 * Enumerates the properties of a DIN rail module; members take implicit values from zero in
 * declaration order.
 */
namespace din_rail_module
{
    public enum DinRailProperties
    {
        NUM_LIGHTS,
        FREQUENCY,
        TEMPERATURE,
        OVER_FAULT_TEMP,
        VOLTAGE,
        CHANNEL_INFO,
        ONLINE,
        NUM_CIRCUITS,
        OVER_WATTAGE,
        NOMINAL_VOLTAGE,
        CIRCUIT_INFO,
        PANEL_TYPE,
        MAX_MODULE_WATTS,
        AUX_LOCATION,
        IP_ADDRESS,
        mac_address,
        firmware_version,
        ARC_FAULT_VIOLATION,
        USE_DHCP,
        CLIENT_NAME,
        USER_MODULEIP,
        USER_NETMASK,
        USER_ROUTERIP,
        /// <summary>
        /// Separate from NOMINAL_VOLTAGE; inserting members earlier shifts later numeric values.
        /// </summary>
        NOMINAL_VOLTAGES,
    }
}
