// A room page of the designer wizard, which RoomsSection shows for a room whose RoomInfoPage answer
// asks for it.
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class DigitalAudioPage : AddDevicesPage
	{
		/// <summary>
		/// Shown instead of SwitchedAudioPage when the home's multi-room audio is digital: the room's devices that play it (the "Audio/Video" category).
		/// </summary>
		public DigitalAudioPage(Room room) : base(room, "Audio/Video", DeviceType.Proxies | DeviceType.Combos)
		{
			// The room name replaces the heading applied by the base.
			Heading = string.Format("{0}: Which devices play the digitally distributed audio in this room?", room.Name);
		}
	}
}
