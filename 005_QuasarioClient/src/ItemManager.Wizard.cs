// The devices of one category in one room, which the designer wizard's device pages
// (006_QuasarioDesignerWizard AddDevicesPage, RoomInfoPage) list.
namespace Quasario.Client
{
	public partial class ItemManager
	{
		/// <summary>
		/// The room's devices of a driver category ("Lighting"), as GetDevicesFromCategory finds them
		/// in the whole project: those in the room (its proxies), not the protocol devices behind them.
		/// </summary>
		public ItemList<Device> GetDevicesFromCategoryInRoom(Room room, string category)
		{
			ItemList<Device> result = new ItemList<Device>();
			foreach (Device device in GetDevicesFromCategory(category))
			{
				if (room != null && device.Room == room && !(device is ProtocolDevice))
				{
					result.Add(device);
				}
			}
			return result;
		}
	}
}
