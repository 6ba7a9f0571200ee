// A driver declares a connection with
// new DriverConnection(id, description, eConnectionOwnership.X, consumer, name)
// (avswitch232extronMAV: ePrivate for its proxy binding, eDriverOwned for its RS-232 input).
namespace Quasario.Common.Driver
{
	/// <summary>
	/// Who owns a connection a driver declares: the proxy binding private to the driver, or a
	/// control connection the driver owns. Each has the value of the ConnectionType it stands for.
	/// </summary>
	public enum eConnectionOwnership
	{
		ePrivate = ConnectionType.Proxy,
		eDriverOwned = ConnectionType.Control,
	}

	public partial class DriverConnection
	{
		public DriverConnection(int id, string desc, eConnectionOwnership ownership, bool consumer, string name)
			: this(id, desc, (ConnectionType)ownership, consumer, name)
		{
		}
	}
}
