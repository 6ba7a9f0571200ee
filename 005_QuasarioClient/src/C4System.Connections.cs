// Client library, for the Connections view: the event for a device that the user removed from its network on the device itself.
namespace Quasario.Client
{
	/// <summary>
	/// A device was removed from its network by the user at the device (for example excluded from
	/// a Z-Wave mesh); binding is its network binding, now without an address.
	/// </summary>
	public delegate void DeviceUserInitiatedRemoveHandler(NetworkBinding binding);

	public partial class C4System
	{
		/// <summary>
		/// The Director's DeviceUserInitiatedRemove event: a device left its network from the
		/// device's side.
		/// </summary>
		public event DeviceUserInitiatedRemoveHandler DeviceUserInitiatedRemove;

		internal void OnDeviceUserInitiatedRemove(NetworkBinding binding)
		{
			DeviceUserInitiatedRemoveHandler handler = DeviceUserInitiatedRemove;
			if (handler != null)
			{
				handler(binding);
			}
		}
	}
}
