// The filter of the system item trees.
using System;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Which system items a DeviceTree shows. The single-bit values combine; the plural and Show
	/// names are the usual combinations under the names callers use.
	/// </summary>
	[Flags]
	public enum ItemFilter
	{
		NoFilter = 0,

		/// <summary>Rooms (with their floors, buildings and the project above them).</summary>
		Room = 0x0001,
		/// <summary>Variables that are not hidden by their driver.</summary>
		MinorVariable = 0x0002,
		/// <summary>Variables that hold state (not event-only variables).</summary>
		StateVariables = 0x0004,
		/// <summary>Variables that can fire events.</summary>
		EventVariables = 0x0008,
		/// <summary>Devices and agents in the rooms.</summary>
		Device = 0x0010,
		/// <summary>Only variables defined by a driver.</summary>
		isDriverVariable = 0x0020,
		/// <summary>Only items that have engraving (keypads and their buttons).</summary>
		ItemFilterEngraving = 0x0040,
		/// <summary>Leave out hidden items.</summary>
		NoHidden = 0x0080,
		/// <summary>Variables of the items shown.</summary>
		Variable = 0x0100,
		/// <summary>Leave out items of external (remote) systems.</summary>
		NoExternal = 0x0200,
		/// <summary>Also show the project's global variables.</summary>
		ShowGlobals = 0x0400,
		/// <summary>Also show system agents.</summary>
		ShowSystemAgent = 0x0800,
		/// <summary>Proxy devices: the devices that speak for other drivers.</summary>
		ProxyDevice = 0x1000,

		Rooms = Room,
		Devices = Room | Device,
		Variables = Room | Device | Variable,
		Items = Room | Device | ProxyDevice | Variable,
		ShowDevice = Device,
		ShowProxyDevice = ProxyDevice,
		ShowVariable = Variable,
		VAR_DRIVER = Variable | isDriverVariable,
	}
}
