// A driver declares a connection with
// new DriverConnection(id, description, DriverConnectionType.X, consumer, name)
// (avswitch232keydigitalflash4).
namespace Quasario.Common.Driver
{
	/// <summary>
	/// The connection types drivers name this way; each has the value of the ConnectionType member
	/// of the same name.
	/// </summary>
	public enum DriverConnectionType
	{
		Control = ConnectionType.Control,
		Proxy = ConnectionType.Proxy,
	}

	public partial class DriverConnection
	{
		public DriverConnection(int id, string desc, DriverConnectionType type, bool consumer, string name)
			: this(id, desc, (ConnectionType)type, consumer, name)
		{
		}
	}
}
