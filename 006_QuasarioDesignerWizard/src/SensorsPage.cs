// A room page of the designer wizard, which RoomsSection shows for a room whose RoomInfoPage answer
// asks for it.
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class SensorsPage : AddDevicesPage
	{
		/// <summary>
		/// The room's sensors (the "Sensors" category, as SystemInfoPage asks it).
		/// </summary>
		public SensorsPage(Room room) : base(room, "Sensors", DeviceType.Proxies | DeviceType.Combos)
		{
			// The room name replaces the heading applied by the base.
			Heading = string.Format("{0}: What sensors are in this room?", room.Name);
		}
	}
}
