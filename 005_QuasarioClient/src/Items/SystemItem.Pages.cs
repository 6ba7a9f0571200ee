using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	public partial class SystemItem
	{
		/// <summary>
		/// The item's id as text, keying it in lists.
		/// </summary>
		public string Key
		{
			get { return ID.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// The item's device types (its device type name, several separated by commas); empty
		/// when it has none.
		/// </summary>
		public string[] DeviceType
		{
			get
			{
				List<string> types = new List<string>();
				foreach (string type in (DeviceTypeName ?? "").Split(','))
				{
					if (type.Trim().Length > 0)
					{
						types.Add(type.Trim());
					}
				}
				return types.ToArray();
			}
		}

		/// <summary>
		/// The room the item is in (itself for a room); null when it is in none.
		/// </summary>
		public Room Room
		{
			get
			{
				for (SystemItem item = this; item != null; item = item.Parent)
				{
					Room room = item as Room;
					if (room != null)
					{
						return room;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Drops the item's driver, so the next use makes it anew from the item's driver file.
		/// </summary>
		internal void ForgetDriver()
		{
			lock (m_driverLock)
			{
				m_driver = null;
				m_driverTried = false;
			}
		}

		/// <summary>
		/// Whether the item's driver has a page of that kind.
		/// </summary>
		internal bool HasPage(DriverControlType type)
		{
			// A protocol device sharing its proxy's driver has no pages of its own: the proxy shows them.
			ProtocolDevice protocol = this as ProtocolDevice;
			if (protocol != null && protocol.SharesProxyDriver)
			{
				return false;
			}
			IDriver driver = Driver;
			return driver != null && driver.HasControl(type);
		}

		/// <summary>
		/// A new page of that kind from the item's driver; null without one.
		/// </summary>
		internal Control Page(DriverControlType type)
		{
			return HasPage(type) ? Driver.CreateControl(type) : null;
		}
	}

	/// <summary>
	/// The pages a device's driver shows in the views (IDriver.CreateControl); each is made anew,
	/// null when the driver has none of that kind.
	/// </summary>
	public partial class Device
	{
		public new string DeviceType
		{
			get { return DeviceTypeName; }
		}

		public Control IconControl { get { return Page(DriverControlType.Icon); } }
		public bool HasControlsControl { get { return HasPage(DriverControlType.Control); } }
		public Control ControlsControl { get { return Page(DriverControlType.Control); } }
		public bool HasCommandsControl { get { return HasPage(DriverControlType.Commands); } }
		public Control CommandsControl { get { return Page(DriverControlType.Commands); } }
		public bool HasConditionalsControl { get { return HasPage(DriverControlType.Conditionals); } }
		public Control ConditionalsControl { get { return Page(DriverControlType.Conditionals); } }
		public Control EventsControl { get { return Page(DriverControlType.Events); } }
		public bool HasLoopsControl { get { return HasPage(DriverControlType.Loops); } }
		public Control LoopsControl { get { return Page(DriverControlType.Loops); } }
		public bool HasNetworkControl { get { return HasPage(DriverControlType.Network); } }
		public Control NetworkControl { get { return Page(DriverControlType.Network); } }
		public bool HasIdentifyControl { get { return HasPage(DriverControlType.Identify); } }
		public Control IdentifyControl { get { return Page(DriverControlType.Identify); } }
		public bool HasConnectionsControl { get { return HasPage(DriverControlType.Connections); } }
		public Control ConnectionsControl { get { return Page(DriverControlType.Connections); } }

		/// <summary>
		/// The driver's properties interface; null when it has none.
		/// </summary>
		public IDriverProperties IDriverProperties
		{
			get { return Driver as IDriverProperties; }
		}

		/// <summary>
		/// Points the device at another driver file (SetItemC4i on the Director); its driver is
		/// made anew from that file when next used.
		/// </summary>
		public void ChangeConfigDataFile(string fileName)
		{
			// A combo's protocol device shares its proxy's driver file, so it changes with it.
			ProxyDevice proxy = this as ProxyDevice;
			ProtocolDevice protocol = proxy != null ? proxy.ProtocolDevice : null;
			if (protocol != null && protocol.SharesProxyDriver)
			{
				Manager.System.Controller.Request("SetItemC4i", C4SoapParam.Int("id", protocol.ID), C4SoapParam.String("c4i", fileName ?? ""));
			}
			Manager.System.Controller.Request("SetItemC4i", C4SoapParam.Int("id", ID), C4SoapParam.String("c4i", fileName ?? ""));
			Manager.System.Controller.Sync();
			ForgetDriver();
		}

		/// <summary>
		/// Tells the driver the service it is bound to (its network binding's address).
		/// </summary>
		public void SetServiceType(string serviceType)
		{
			IDriver driver = Driver;
			if (driver != null)
			{
				driver.ServiceType = serviceType;
			}
		}
	}

	/// <summary>
	/// A room's programming pages, from its driver.
	/// </summary>
	public partial class Room
	{
		public Control CommandsControl { get { return Page(DriverControlType.Commands); } }
		public Control ConditionalsControl { get { return Page(DriverControlType.Conditionals); } }
		public Control EventsControl { get { return Page(DriverControlType.Events); } }
		public Control LoopsControl { get { return Page(DriverControlType.Loops); } }
	}
}
