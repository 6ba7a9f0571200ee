// The drivers read a capability by name with this[name] and test it against null (tv232fujitsu,
// avswitch232keydigitalflash4, receiveripralralixavr, garrinia).
namespace Quasario.Common.Driver
{
	public partial class DriverBase
	{
		/// <summary>
		/// The capability's text, or null when the driver does not have it.
		/// </summary>
		public string this[string key]
		{
			get { return HasCapability(key) ? GetCapability(key) : null; }
		}
	}
}
