/*
 * Node objects behind the rows of the IP network view, each exposing Name, Id, Address, Port,
 * StatusIcon and StatusText for display. IpConnectionNode reads these straight from a Connection,
 * while IpDeviceNode overrides them to summarize its child connections, showing a value only when
 * every child agrees. IpRoomNode adds a list of device nodes, and IpDeviceConnectionNode labels a
 * connection with its room and device. Update swaps in a fresh Connection so a node keeps its
 * place while its data changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Aga.Controls.Tree;

using Quasario.Client;

namespace Quasario.NetworkTools
{
	class IpConnectionNode
	{
		public const string NOT_ADDRESSED_TEXT = "Not Addressed";
		public const string OFFLINE_TEXT = "Offline";
		public const string ONLINE_TEXT = "Online";
		
		/// <summary>
		/// Loaded once when the type initializes, from icon resources found relative to
		/// IpDeviceNode; being shared instances, they can be compared by reference.
		/// </summary>
		public static readonly Bitmap NOT_ADDRESSED_ICON = new Icon(typeof(IpDeviceNode), "led_red.ico").ToBitmap();
		public static readonly Bitmap OFFLINE_ICON = new Icon(typeof(IpDeviceNode), "led_yellow.ico").ToBitmap();
		public static readonly Bitmap ONLINE_ICON = new Icon(typeof(IpDeviceNode), "led_green.ico").ToBitmap();
		
		protected Connection m_connection;
		
		public IpConnectionNode(Connection connection)
		{
			m_connection = connection;
		}
		
		public void Update(Connection connection)
		{
			m_connection = connection;
		}
		
		public virtual string Name
		{
			get	{ return m_connection.Name; }
		}
		
		public virtual string Id
		{
			get	{ return m_connection.ID; }
		}
		
		public virtual string Address
		{
			get	{ return m_connection.Address; }
		}
		
		public virtual string Port
		{
			get	{ return m_connection.Port; }
		}
		
		public virtual Image StatusIcon
		{
			get
			{
				// An empty or null address wins over the connection state, so not addressed is
				// reported even when Connected is true.
				if (String.IsNullOrEmpty(m_connection.Address))
					return NOT_ADDRESSED_ICON;
				
				if (m_connection.Connected)
					return ONLINE_ICON;
				return OFFLINE_ICON;
			}
		}

		public virtual string StatusText
		{
			get
			{
				if (String.IsNullOrEmpty(m_connection.Address))
					return NOT_ADDRESSED_TEXT;
				
				if (m_connection.Connected)
					return ONLINE_TEXT;
				return OFFLINE_TEXT;
			}
		}
	}

	class IpDeviceNode : IpConnectionNode
	{
		private SystemItem m_device;
		private List<IpConnectionNode> m_connections = new List<IpConnectionNode>();
		
		/// <summary>
		/// Passes null as the base connection, so the properties a device shows come from its
		/// overrides, which read m_device or m_connections.
		/// </summary>
		public IpDeviceNode(SystemItem device)
			: base(null)
		{
			m_device = device;
		}

		public Image Icon
		{
			get { return m_device.SmallImage; }
		}
			
		public override string Name
		{
			get	{ return m_device.Name; }
		}
		
		public override string Id
		{
			get	{ return m_device.ID.ToString(); }
		}
		
		public override string Address
		{
			get
			{
				// No children gives null, children that all agree give that address, and any
				// mismatch gives an empty string; for example, addresses A and A give A, while A
				// and B give empty.
				if (m_connections.Count == 0)
					return null;
				
				string address = m_connections[0].Address;
				foreach(IpConnectionNode connection in m_connections)
				{
					if (connection.Address != address)
					{
						address = "";
						break;
					}
				}
				return address;
			}
		}
		
		public override string Port
		{
			get
			{
				// A port is shown only for a device with exactly one connection; none or several
				// give null.
				if (m_connections.Count == 1)
					return m_connections[0].Port;
				return null;
			}
		}
		
		public override Image StatusIcon
		{
			get
			{
				if (m_connections.Count == 0)
					return null;
				
				Image icon = m_connections[0].StatusIcon;
				foreach(IpConnectionNode connection in m_connections)
				{
					// Reference comparison works because each child returns one of the three
					// shared bitmaps; a null result marks children whose states differ.
					if (connection.StatusIcon != icon)
					{
						icon = null;
						break;
					}
				}
				return icon;
			}
		}
		
		public override string StatusText
		{
			get
			{
				if (m_connections.Count == 0)
					return "";
				
				string status = m_connections[0].StatusText;
				foreach(IpConnectionNode connection in m_connections)
				{
					if (connection.StatusText != status)
					{
						status = "";
						break;
					}
				}
				return status;
			}
		}

		public List<IpConnectionNode> Connections
		{
			get { return m_connections; }
		}
	}
	
	class IpRoomNode : IpDeviceNode
	{
		private List<IpDeviceNode> m_devices = new List<IpDeviceNode>();
		
		public IpRoomNode(Room room)
			: base(room)
		{
		}
		
		public List<IpDeviceNode> Devices
		{
			get { return m_devices; }
		}
	}
	
	class IpDeviceConnectionNode : IpConnectionNode
	{
		public IpDeviceConnectionNode(Connection connection)
			: base(connection)
		{
			
		}
		
		public Image Icon
		{
			get { return m_connection.Device == null ? null : m_connection.Device.SmallImage; }
		}
		
		public override string Name
		{
			get
			{
				if (m_connection.Device == null)
					return m_connection.Name;
				
				// Example: device "Amp" with connection "Amp" gives "Den -> Amp", while connection
				// "Zone 2" gives "Den -> Amp, Zone 2".
				if (m_connection.Device.Name == m_connection.Name)
					return m_connection.Device.Room.Name + " -> " + m_connection.Device.Name;
				else
					return m_connection.Device.Room.Name + " -> " + m_connection.Device.Name + ", " + m_connection.Name;
			}
		}
		
		public string ConnectionName
		{
			get { return m_connection.Name; }
		}
	}
}
