using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	public delegate void DiscoveredDeviceAddedEventHandler(PhysicalDevice device);
	public delegate void DiscoveredDeviceChangedEventHandler(PhysicalDevice device);
	public delegate void DiscoveredDeviceRemovedEventHandler(string address);

	/// <summary>
	/// A device the Director found on a network (SDDP, Z-Wave, ZigBee), bound to a project device
	/// or not:
	/// &lt;device&gt;&lt;address/&gt;&lt;addresstype/&gt;&lt;deviceid/&gt;&lt;manufacturer/&gt;&lt;model/&gt;&lt;devicetype/&gt;
	/// &lt;other name="NAME"&gt;VALUE&lt;/other&gt;...&lt;/device&gt;.
	/// </summary>
	public class PhysicalDevice
	{
		private readonly Dictionary<string, string> m_otherData = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// The device's network address (its unique id on that network).
		/// </summary>
		public string Address { get; private set; }
		public AddressType AddressType { get; private set; }

		/// <summary>
		/// The project device it is bound to; 0 when none.
		/// </summary>
		public int DeviceID { get; private set; }
		public string Manufacturer { get; private set; }
		public string Model { get; private set; }
		public string DeviceType { get; private set; }

		/// <summary>
		/// What else the network tells about the device, by name.
		/// </summary>
		public Dictionary<string, string> OtherData
		{
			get { return m_otherData; }
		}

		internal static PhysicalDevice FromXml(XmlElement node)
		{
			PhysicalDevice device = new PhysicalDevice();
			device.Address = XmlConvert.ToText(node["address"]).Trim();
			AddressType type;
			string typeText = XmlConvert.ToText(node["addresstype"]).Trim();
			int number;
			if (int.TryParse(typeText, out number))
			{
				device.AddressType = (AddressType)number;
			}
			else
			{
				device.AddressType = Enum.TryParse(typeText, true, out type) ? type : AddressType.Unknown;
			}
			device.DeviceID = XmlConvert.ToInt(node["deviceid"]);
			device.Manufacturer = XmlConvert.ToText(node["manufacturer"]).Trim();
			device.Model = XmlConvert.ToText(node["model"]).Trim();
			device.DeviceType = XmlConvert.ToText(node["devicetype"]).Trim();
			foreach (XmlElement other in node.GetElementsByTagName("other"))
			{
				string name = other.GetAttribute("name");
				if (name.Length > 0)
				{
					device.m_otherData[name] = other.InnerText;
				}
			}
			return device;
		}

		public override string ToString()
		{
			return string.Format("{0} {1} ({2})", Manufacturer, Model, Address).Trim();
		}
	}

	/// <summary>
	/// The devices the Director discovered (GetDiscoveredDevices, and the events
	/// DiscoveredDeviceAdded, DiscoveredDeviceChanged, DiscoveredDeviceRemoved in PROTOCOL.md);
	/// C4System.Instance.DiscoveryManager. Read when the project is read; the C4System events of
	/// the same names follow the Director's.
	/// </summary>
	public class DiscoveryManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The SSDP search target of Directors.
		/// </summary>
		public const string CONTROLLER_ST = "c4:director";

		/// <summary>
		/// The SSDP search target of the controllers' system managers.
		/// </summary>
		public static readonly string SystemManagerSearchTerm = "c4:sysman";

		private readonly C4System m_system;
		private readonly object m_lock = new object();
		// By address.
		private readonly Dictionary<string, PhysicalDevice> m_devices = new Dictionary<string, PhysicalDevice>(StringComparer.OrdinalIgnoreCase);

		internal DiscoveryManager(C4System system)
		{
			m_system = system;
		}

		public static string ControllerST()
		{
			return CONTROLLER_ST;
		}

		/// <summary>
		/// Reads the discovered devices from the Director again; empty when not connected.
		/// </summary>
		public void GetPhysicalDevices()
		{
			List<PhysicalDevice> devices = new List<PhysicalDevice>();
			if (m_system.Connected)
			{
				try
				{
					XmlElement list = m_system.Controller.Request("GetDiscoveredDevices")["discovered"];
					if (list != null)
					{
						foreach (XmlElement node in list.GetElementsByTagName("device"))
						{
							devices.Add(PhysicalDevice.FromXml(node));
						}
					}
				}
				catch (C4SoapException ex)
				{
					log.Error("Unable to read the discovered devices", ex);
				}
			}
			lock (m_lock)
			{
				m_devices.Clear();
				foreach (PhysicalDevice device in devices)
				{
					if (device.Address.Length > 0)
					{
						m_devices[device.Address] = device;
					}
				}
			}
		}

		/// <summary>
		/// The discovered devices (PhysicalDevice), as last read.
		/// </summary>
		public ArrayList GetDiscoveredDevices()
		{
			lock (m_lock)
			{
				return new ArrayList(m_devices.Values);
			}
		}

		/// <summary>
		/// The discovered device with that address; null when there is none.
		/// </summary>
		public PhysicalDevice GetPhysicalDeviceFromAddress(string address)
		{
			if (string.IsNullOrEmpty(address))
			{
				return null;
			}
			lock (m_lock)
			{
				PhysicalDevice device;
				return m_devices.TryGetValue(address, out device) ? device : null;
			}
		}

		/// <summary>
		/// A Director event, on the reader thread.
		/// </summary>
		internal void OnDirectorEvent(XmlElement message)
		{
			switch (message.GetAttribute("name"))
			{
				case "DiscoveredDeviceAdded":
				case "DiscoveredDeviceChanged":
				{
					XmlElement node = message["device"];
					if (node == null)
					{
						return;
					}
					PhysicalDevice device = PhysicalDevice.FromXml(node);
					bool added;
					lock (m_lock)
					{
						added = !m_devices.ContainsKey(device.Address);
						m_devices[device.Address] = device;
					}
					if (added)
					{
						m_system.OnDiscoveredDeviceAdded(device);
					}
					else
					{
						m_system.OnDiscoveredDeviceChanged(device);
					}
					break;
				}
				case "DiscoveredDeviceRemoved":
				{
					string address = XmlConvert.ToText(message["address"]).Trim();
					bool removed;
					lock (m_lock)
					{
						removed = m_devices.Remove(address);
					}
					if (removed)
					{
						m_system.OnDiscoveredDeviceRemoved(address);
					}
					break;
				}
			}
		}
	}
}
