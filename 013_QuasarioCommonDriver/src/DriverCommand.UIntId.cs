// The DriverCommand constructor that takes the command's id as an unsigned number (the pool proxy's
// control page, 154 pool).
namespace Quasario.Common.Driver
{
	public partial class DriverCommand
	{
		public DriverCommand(uint id, string name, string description, bool hasparameter)
			: this((int)id, name, description, hasparameter)
		{
		}
	}
}
