using System.Collections.Generic;

namespace Quasario.Client
{
	/// <summary>
	/// A device (type 6), and the base of the other device kinds. Its driver comes from its
	/// driver file (ConfigDataFile).
	/// </summary>
	public partial class Device : SystemItem
	{
		internal Device(ItemManager manager, int type) : base(manager, type)
		{
		}

		/// <summary>
		/// The room the device is in: the nearest room above it; null when there is none.
		/// </summary>
		public Room Room
		{
			get
			{
				for (SystemItem item = Parent; item != null; item = item.Parent)
				{
					if (item is Room)
					{
						return (Room)item;
					}
				}
				return null;
			}
		}

		public bool HasCapability(string key)
		{
			return Driver != null && Driver.HasCapability(key);
		}

		/// <summary>
		/// The driver's value of a capability; null when there is no driver.
		/// </summary>
		public string GetCapability(string key)
		{
			return Driver != null ? Driver.GetCapability(key) : null;
		}

		public override string GetDeviceTypeString()
		{
			return "Device";
		}
	}

	/// <summary>
	/// A protocol device (type 5): the driver that talks to the equipment. Its proxies are its
	/// children.
	/// </summary>
	public class ProtocolDevice : Device
	{
		internal ProtocolDevice(ItemManager manager) : base(manager, ItemManager.TYPE_PROTOCOL)
		{
		}

		public ItemList<ProxyDevice> Proxies
		{
			get { return SystemRoot.ChildrenOfKind<ProxyDevice>(this); }
		}

		/// <summary>
		/// The first proxy, which stands for the protocol device; the device itself when it has none.
		/// </summary>
		public override SystemItem DisplayItem
		{
			get
			{
				ItemList<ProxyDevice> proxies = Proxies;
				return proxies.Count > 0 ? (SystemItem)proxies[0] : this;
			}
		}

		public override string GetDeviceTypeString()
		{
			return "Protocol";
		}
	}

	/// <summary>
	/// A proxy device (type 7): the device as the user and programming see it. It is a child of
	/// its protocol device, or right in a room when it has none.
	/// </summary>
	public class ProxyDevice : Device
	{
		internal ProxyDevice(ItemManager manager) : base(manager, ItemManager.TYPE_PROXY)
		{
		}

		public ProtocolDevice ProtocolDevice
		{
			get { return Parent as ProtocolDevice; }
		}

		/// <summary>
		/// True for the first proxy of its protocol device, and for a proxy without one.
		/// </summary>
		public bool IsPrimaryProxy
		{
			get
			{
				ProtocolDevice protocol = ProtocolDevice;
				return protocol == null || protocol.DisplayItem == this;
			}
		}

		public override string GetDeviceTypeString()
		{
			return "Proxy";
		}
	}

	/// <summary>
	/// A controller (type 10): a device that runs the Director or extends it.
	/// </summary>
	public class ControllerDevice : Device
	{
		internal ControllerDevice(ItemManager manager) : base(manager, ItemManager.TYPE_CONTROLLER)
		{
		}

		public override string GetDeviceTypeString()
		{
			return "Controller";
		}
	}
}
