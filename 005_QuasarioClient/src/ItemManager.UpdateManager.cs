// The project's devices by the identities the controller's update log names them with (161 garvador's
// ViewLogForm sorts the log by device).
using System.Collections;

namespace Quasario.Client
{
	public partial class ItemManager
	{
		/// <summary>
		/// The project's devices keyed by their identity in lower case: each addressed network
		/// binding's address (an IP address, host name, ZigBee or Z-Wave id), and the Director's
		/// UUID for the primary controller.
		/// </summary>
		public Hashtable GetUUIDToDeviceMap()
		{
			Hashtable map = new Hashtable();
			foreach (NetworkBinding binding in m_system.BindingManager.GetNetworkBindings(AddressType.Unknown))
			{
				if (binding.Bound && binding.Device != null)
					map[binding.Address.ToLower()] = binding.Device;
			}
			DirectorInfo info = m_system.DirectorInformation;
			if (info != null && !string.IsNullOrEmpty(info.Uuid))
			{
				SystemItem controller = ItemFromID(info.DevId);
				if (controller != null)
					map[info.Uuid.ToLower()] = controller;
			}
			return map;
		}
	}
}
