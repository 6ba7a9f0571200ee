/*
 * Declares a parameterless delegate type whose handlers return a string.
 */
namespace thermostatV2
{
	internal delegate string GetPropertiesEventHandler();
}
