// Missing from the repository: a room page of the designer wizard, written from RoomsSection,
// which shows it for a room whose RoomInfoPage answer asks for it, and from ControllersPage and
// UserInterfacePage, the pages of the same kind that are in the repository.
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
