// IRProtocolBase, the base of drivers controlled by IR codes only.
using Quasario.Common;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// A protocol driver whose device is controlled by IR: its control method is IR and its
	/// commands are the command codes the part registers.
	/// </summary>
	public class IRProtocolBase : ProtocolBase
	{
		public IRProtocolBase(string DriverID, string Control, string ServiceType)
			: base(DriverID, Control, ServiceType)
		{
			DriverControlMethod = ControlMethod.IR;
		}
	}
}
