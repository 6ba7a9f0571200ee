// A room page of the designer wizard, which RoomsSection shows for a room whose RoomInfoPage answer
// asks for it.
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class HomeTheaterPage : AddDevicesPage
	{
		/// <summary>
		/// The room's audio/video devices (the "Audio/Video" category).
		/// </summary>
		public HomeTheaterPage(Room room) : base(room, "Audio/Video", DeviceType.Proxies | DeviceType.Combos)
		{
			// The room name replaces the heading applied by the base.
			Heading = string.Format("{0}: What audio/video devices are in this room?", room.Name);
		}
	}
}
