// What the engraving editors need of a keypad-like device (EngravingDevice is its one
// implementation).
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design.util
{
	/// <summary>
	/// A device whose buttons carry engravings: its name and place for the review pages, its
	/// engraving settings and buttons, and the way to send it engraving commands.
	/// </summary>
	public interface IEngravingDevice
	{
		string Name { get; }

		/// <summary>
		/// Where the device is, "Building > Floor > Room".
		/// </summary>
		string Location { get; }

		/// <summary>
		/// Keypads take the keypad forms of the finish and engraving commands.
		/// </summary>
		bool IsKeypad { get; }

		IEngravingProperties EngravingProperties { get; }

		/// <summary>
		/// Sends a command (XML, as DriverCommand.Data makes it) to the device's driver.
		/// </summary>
		void SendCommandToDriver(string command);
	}
}
