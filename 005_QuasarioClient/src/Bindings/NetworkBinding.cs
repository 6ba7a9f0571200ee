using System;
using System.Collections.Generic;

namespace Quasario.Client
{
	/// <summary>
	/// A network connection of a device (a connection of type 4 in its driver file, or one the
	/// Director holds an address for): how the Director reaches the device. Identifying the
	/// device gives it its address (AddNetworkBinding, IdentifyDevice). A snapshot: a change makes
	/// a new one, passed with NetworkBindingChanged.
	/// </summary>
	public class NetworkBinding
	{
		private readonly int m_deviceId;
		private readonly int m_bindingId;
		private readonly string m_name;
		private readonly AddressType m_addressType;
		private readonly string m_address;
		private readonly bool m_hidden;
		private readonly List<string> m_classes;

		internal NetworkBinding(int deviceId, int bindingId, string name, AddressType addressType, string address, bool hidden, List<string> classes)
		{
			m_deviceId = deviceId;
			m_bindingId = bindingId;
			m_name = name ?? "";
			m_addressType = addressType;
			m_address = address ?? "";
			m_hidden = hidden;
			m_classes = classes ?? new List<string>();
		}

		public int DeviceID
		{
			get { return m_deviceId; }
		}

		public int BindingId
		{
			get { return m_bindingId; }
		}

		public int ID
		{
			get { return m_bindingId; }
		}

		public string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// How the device is addressed: the kind the Director holds, else the one the
		/// connection's classes name.
		/// </summary>
		public AddressType AddressType
		{
			get { return m_addressType; }
		}

		/// <summary>
		/// The device's address (an IP address, host name, ZigBee or Z-Wave id); "" while the
		/// device is not identified.
		/// </summary>
		public string Address
		{
			get { return m_address; }
		}

		/// <summary>
		/// True when the device has an address.
		/// </summary>
		public bool Bound
		{
			get { return m_address.Length > 0; }
		}

		public bool Hidden
		{
			get { return m_hidden; }
		}

		public List<string> Classes
		{
			get { return m_classes; }
		}

		/// <summary>
		/// The device (or agent) the binding belongs to; null when it is not in the project.
		/// </summary>
		public SystemItem Device
		{
			get { return C4System.Instance.ItemManager.ItemFromID(m_deviceId); }
		}

		public override string ToString()
		{
			return m_name;
		}
	}

	/// <summary>
	/// One network connection of the Director as it reports them (GetNetworkConnections): the
	/// Director itself and each addressed network binding, with whether the device is online.
	/// </summary>
	public class Connection
	{
		private readonly Dictionary<string, string> m_otherData = new Dictionary<string, string>();

		internal Connection()
		{
			ID = Name = Address = Firmware = Gateway = "";
		}

		/// <summary>
		/// The key of the connection in GetNetworkConnections: "deviceid:bindingid", or "Director".
		/// </summary>
		public string ID { get; internal set; }

		/// <summary>
		/// The device's name; "Director" for the Director itself.
		/// </summary>
		public string Name { get; internal set; }

		public AddressType Type { get; internal set; }

		public string Address { get; internal set; }

		public string Port { get; internal set; }

		public string Firmware { get; internal set; }

		public string Gateway { get; internal set; }

		/// <summary>
		/// True while the device is online.
		/// </summary>
		public bool Connected { get; internal set; }

		public int DeviceID { get; internal set; }

		public int BindingID { get; internal set; }

		/// <summary>
		/// Other values the Director reports for the connection, by name.
		/// </summary>
		public Dictionary<string, string> OtherData
		{
			get { return m_otherData; }
		}

		/// <summary>
		/// The device the connection belongs to; null for the Director and for devices not in the
		/// project.
		/// </summary>
		public Device Device
		{
			get { return DeviceID != 0 ? C4System.Instance.ItemManager.DeviceFromID(DeviceID) : null; }
		}

		/// <summary>
		/// Whether the network status lists the connection: those of a device in the project, and
		/// the Director's.
		/// </summary>
		public bool ShouldShowThisConnectionInNetworkStatus()
		{
			return Name == "Director" || Device != null;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
