// The kind a driver part gives a command it builds (DriverCommandTypes), and the DriverCommand
// constructors that take it.
namespace Quasario.Common.Driver
{
	/// <summary>
	/// What a command does on the device. Every kind goes to the device as the same
	/// devicecommand.
	/// </summary>
	public enum DriverCommandTypes
	{
		ACTION,
		NOTIFICATION,
	}

	public partial class DriverCommand
	{
		public DriverCommand(DriverCommandTypes type, string name, string description)
			: this(name, description)
		{
		}

		public DriverCommand(DriverCommandTypes type, string name, string description, bool hasparameter)
			: this(name, description)
		{
		}
	}
}
