// A room page of the designer wizard, which RoomsSection shows for a room whose RoomInfoPage answer
// asks for it.
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class LightsPage : AddDevicesPage
	{
		/// <summary>
		/// The room's lights (the "Lighting" category).
		/// </summary>
		public LightsPage(Room room) : base(room, "Lighting", DeviceType.Proxies | DeviceType.Combos)
		{
			// The room name replaces the heading applied by the base.
			Heading = string.Format("{0}: What lights are in this room?", room.Name);
		}
	}
}
