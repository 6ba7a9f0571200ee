// A room page of the designer wizard, which RoomsSection shows for a room whose RoomInfoPage answer
// asks for it.
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class MotorizationPage : AddDevicesPage
	{
		/// <summary>
		/// The room's motorized devices, such as blinds (the "Motorization" category).
		/// </summary>
		public MotorizationPage(Room room) : base(room, "Motorization", DeviceType.Proxies | DeviceType.Combos)
		{
			// The room name replaces the heading applied by the base.
			Heading = string.Format("{0}: What motorized devices are in this room?", room.Name);
		}
	}
}
