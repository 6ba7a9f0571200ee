/*
 * Network fields a driver reports, and fault conditions as bit flags that combine by OR.
 */
using System;

namespace fan_speed_controller
{
    public enum NetworkData
    {
        FIRMWARE_VERSION,
        AUX_FIRMWARE_VERSION,
        MAX_ADDRESS
    };

[Flags]
    public enum FaultConditions
    {
        OK = 0,
        ShortCircuit = 1,
        OverWattage = 2,
        OverTemperature = 4
    };
}
