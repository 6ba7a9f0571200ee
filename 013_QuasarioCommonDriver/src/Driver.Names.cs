// The names the driver parts give the connection type and command kind arguments of
// DriverConnection and DriverCommand.
using Quasario.Common;

namespace Quasario.Common.Driver
{
	public partial class DriverConnection
	{
		/// <summary>
		/// The type argument of the constructors that take it as an int; the values are those of
		/// ConnectionType.
		/// </summary>
		public enum ConnTypeArgValues
		{
			CONTROL = ConnectionType.Control,
			PROXY = ConnectionType.Proxy,
		}

		public enum ConnectionClass
		{
			CONTROL = ConnectionType.Control,
		}

		public enum EConnectionType
		{
			Control = ConnectionType.Control,
			Proxy = ConnectionType.Proxy,
		}
	}

	public partial class DriverCommand
	{
		/// <summary>
		/// What a command sets on the device. Every kind goes to the device as the same
		/// devicecommand.
		/// </summary>
		public enum COMMAND_TYPE
		{
			PROPERTY_COMMAND,
		}

		public DriverCommand(COMMAND_TYPE type, string name, string description, bool hasparameter)
			: this(name, description)
		{
		}
	}
}
