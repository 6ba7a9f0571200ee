// The TemperatureScale enum that TScale and TemperaturePoint (GlobalClasses.cs) convert between.
namespace Quasario.Common
{
	/// <summary>
	/// The scale a temperature is shown in; raw values are tenths of a Kelvin.
	/// </summary>
	public enum TemperatureScale
	{
		FAHRENHEIT,
		CELSIUS,
		KELVIN,
	}
}
