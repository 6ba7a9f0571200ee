/*
 * Declares callback delegate types and the modes a thermostat may run in.
 */
namespace thermostat_gen
{
	internal delegate string GetPropertiesEventHandler();

	public delegate void UpdateDisplayHandler();

	public enum AllowedModes
	{
		HEAT,
		COOL,
		HEAT_COOL,
		AUTO
	}
}
