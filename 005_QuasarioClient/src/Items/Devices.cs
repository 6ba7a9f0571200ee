using System;
using System.Collections.Generic;

using Quasario.Designer.Interfaces;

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
		/// The room the device is in: the nearest room above it; for a protocol device, which
		/// stands outside the rooms, the room of its primary proxy; null when there is none.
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
				Device shown = DisplayItem as Device;
				return shown != null && shown != this ? shown.Room : null;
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
	/// A protocol device (type 5): the driver that talks to the equipment. It stands outside the
	/// rooms, right under the project; its proxies are in the rooms, each bound to it by a proxy
	/// binding (see BindingManager.ProxyIdsOf).
	/// </summary>
	public class ProtocolDevice : Device
	{
		internal ProtocolDevice(ItemManager manager) : base(manager, ItemManager.TYPE_PROTOCOL)
		{
		}

		/// <summary>
		/// The proxies bound to it, in the order of its proxy bindings; the first is the primary one.
		/// </summary>
		public ItemList<ProxyDevice> Proxies
		{
			get
			{
				ItemList<ProxyDevice> proxies = new ItemList<ProxyDevice>();
				foreach (int id in Manager.System.BindingManager.ProxyIdsOf(ID))
				{
					ProxyDevice proxy = Manager.ItemFromID(id) as ProxyDevice;
					if (proxy != null)
					{
						proxies.Add(proxy);
					}
				}
				return proxies;
			}
		}

		/// <summary>
		/// True when its primary proxy has its driver file (a combo driver file, protocol and
		/// proxy in one): then both items have one driver, the proxy's, whose pages the proxy shows.
		/// </summary>
		internal bool SharesProxyDriver
		{
			get
			{
				Device shown = DisplayItem as Device;
				return shown != null && shown != this && string.Equals(shown.ConfigDataFile, ConfigDataFile, StringComparison.OrdinalIgnoreCase);
			}
		}

		public override IDriver Driver
		{
			get { return SharesProxyDriver ? ((Device)DisplayItem).Driver : base.Driver; }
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
	/// A proxy device (type 7): the device as the user and programming see it, right in a room,
	/// bound to its protocol device (see BindingManager.ProtocolIdOf).
	/// </summary>
	public class ProxyDevice : Device
	{
		internal ProxyDevice(ItemManager manager) : base(manager, ItemManager.TYPE_PROXY)
		{
		}

		/// <summary>
		/// The protocol device its proxy binding is bound to; null when it has none.
		/// </summary>
		public ProtocolDevice ProtocolDevice
		{
			get { return Manager.ItemFromID(Manager.System.BindingManager.ProtocolIdOf(ID)) as ProtocolDevice; }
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
