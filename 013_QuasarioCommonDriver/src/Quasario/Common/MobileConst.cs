// Leaf constant class the thermostat V2 driver (194_thermostatV2) reads: MobileConst.SPACE.
namespace Quasario.Common
{
	/// <summary>
	/// Text constants the drivers build display strings from (the thermostat schedule puts SPACE
	/// between a setpoint and its units).
	/// </summary>
	public static class MobileConst
	{
		public const string SPACE = " ";
	}
}
