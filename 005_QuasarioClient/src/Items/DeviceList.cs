using System.Collections.Generic;

namespace Quasario.Client
{
	/// <summary>
	/// A list of devices (ItemManager.GetDevicesOfType). Callers keep it as an ArrayList, an item
	/// list, or a List of devices.
	/// </summary>
	public class DeviceList : ItemList<Device>
	{
		public DeviceList()
		{
		}

		public DeviceList(IEnumerable<Device> devices) : base(devices)
		{
		}

		public static implicit operator List<Device>(DeviceList devices)
		{
			return devices == null ? null : new List<Device>(devices);
		}
	}
}
