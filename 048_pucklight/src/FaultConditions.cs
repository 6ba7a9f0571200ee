/*
 * The fault values are distinct powers of two, so several faults can combine, and OK means no bit
 * is set.
 */
namespace puck_light
{
    [System.Flags]
    public enum FaultConditions
    {
        OK = 0,
        ShortCircuit = 1,
        OverWattage = 2,
        OverTemperature = 4,
        MosfetFailure = 8,
    }
}
