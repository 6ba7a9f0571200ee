// The ZigBee network as the Director sends it (GetZigbeeNetwork):
//   <zigbee>
//     <zserver>
//       <deviceid/>                the controller item that runs the ZigBee server
//       <version/><channel/><panid/><extpanid/><online>True</online><started/>(a date)<diagstarted/>(a date)
//       <mesh><status/>(1: up)<nodecount/><channel/><panid/><extpanid/></mesh>
//       <nodes>
//         <node><deviceid/><address/>(EUID)<shortid/>(its logical address)<name/><online/><parent/>(short id)
//           <devicetype/><manufacturer/><model/><firmware/><lqi/>(signal, 0-255)<rssi/><lastcontact/>(a date)
//           <sourceroutefailures/><manytoonefailures/><inboundfailures/><outboundfailures/>(percent)
//           <updating/><updatefailed/><updatepercentage/><reboots/><product/><outboundpackets/><inboundunicasts/>
//           <routes><route><zap/>(EUID)<hop/>(short id)...</route></routes>
//           <hops><hop><neighbor/>(short id)<lqi/></hop></hops>
//           <accesspoints><accesspoint><index/><destination/>(short id)</accesspoint></accesspoints>
//           <manytoone><route><destination/><nexthop/>(short ids)<status/>(updated, ...)</route></manytoone></node>
//       </nodes>
//       <zaps><zap><deviceid/><address/><shortid/><name/><status/>(up, down)<zapenabled/><coordinator/>
//         <panid/><started/><nobuffer/><rssi/><rollovers/></zap></zaps>
//     </zserver>
//   </zigbee>
// Every element is optional (a node without <rssi/> has reported none); numbers are decimal.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Quasario.Client
{
	internal static class ZigBeeXml
	{
		internal static string Text(XmlElement node, string name)
		{
			return XmlConvert.ToText(node[name]).Trim();
		}

		internal static int Int(XmlElement node, string name)
		{
			int value;
			return int.TryParse(Text(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		internal static bool Bool(XmlElement node, string name)
		{
			return XmlConvert.ToBoolean(node[name]);
		}

		internal static DateTime Date(XmlElement node, string name)
		{
			DateTime value;
			return DateTime.TryParse(Text(node, name), CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
		}

		internal static IEnumerable<XmlElement> Children(XmlElement node, string list, string item)
		{
			XmlElement container = list != null ? node[list] : node;
			if (container == null)
			{
				yield break;
			}
			foreach (XmlNode child in container.ChildNodes)
			{
				XmlElement element = child as XmlElement;
				if (element != null && element.Name == item)
				{
					yield return element;
				}
			}
		}
	}

	/// <summary>
	/// A ZigBee device's unique address (its EUID).
	/// </summary>
	public class Euid
	{
		public Euid(string address)
		{
			Address = address ?? "";
		}

		public string Address { get; private set; }

		/// <summary>
		/// The address as a number (its hex digits); 0 when it has none.
		/// </summary>
		public ulong Addr
		{
			get
			{
				ulong value;
				string digits = Address.Replace(":", "").Replace("-", "");
				return ulong.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : 0;
			}
		}

		public override bool Equals(object obj)
		{
			Euid other = obj as Euid;
			return other != null && string.Equals(other.Address, Address, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return Address.ToUpperInvariant().GetHashCode();
		}

		public override string ToString()
		{
			return Address;
		}
	}

	/// <summary>
	/// A controller that runs a ZigBee server, and its network.
	/// </summary>
	public class ZServer
	{
		private readonly List<ZigBeeNode> m_nodes = new List<ZigBeeNode>();
		private readonly List<ZapNode> m_zaps = new List<ZapNode>();

		/// <summary>
		/// The controller item's id.
		/// </summary>
		public int DeviceID { get; private set; }

		/// <summary>
		/// The controller item; null when the project has no item with that id.
		/// </summary>
		public Device Device { get; private set; }

		public ZServerInfo Info { get; private set; }
		public ZigBeeMeshInfo MeshInfo { get; private set; }

		public List<ZigBeeNode> Nodes
		{
			get { return m_nodes; }
		}

		public List<ZapNode> Zaps
		{
			get { return m_zaps; }
		}

		/// <summary>
		/// True when one of the server's access points is enabled.
		/// </summary>
		public bool ZapEnabled
		{
			get { return m_zaps.Exists(delegate(ZapNode z) { return z.ZapEnabled; }); }
		}

		internal static ZServer FromXml(XmlElement node, C4System system)
		{
			ZServer zserver = new ZServer();
			zserver.DeviceID = ZigBeeXml.Int(node, "deviceid");
			zserver.Device = system.ItemManager.DeviceFromID(zserver.DeviceID);
			zserver.Info = ZServerInfo.FromXml(node, zserver.Device);
			XmlElement mesh = node["mesh"];
			zserver.MeshInfo = mesh != null ? ZigBeeMeshInfo.FromXml(mesh) : null;
			foreach (XmlElement zap in ZigBeeXml.Children(node, "zaps", "zap"))
			{
				zserver.m_zaps.Add(ZapNode.FromXml(zap, zserver, system));
			}
			foreach (XmlElement child in ZigBeeXml.Children(node, "nodes", "node"))
			{
				zserver.m_nodes.Add(ZigBeeNode.FromXml(child, zserver, system));
			}
			return zserver;
		}

		public override string ToString()
		{
			return Device != null ? Device.Name : DeviceID.ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// A ZigBee server's state.
	/// </summary>
	public class ZServerInfo
	{
		/// <summary>
		/// The controller item that runs the server; null when the project has none of its id.
		/// </summary>
		public Device Device { get; private set; }
		public string Version { get; private set; }
		public int Channel { get; private set; }
		public string PanId { get; private set; }
		public string ExtendedPanId { get; private set; }
		public bool Online { get; private set; }

		/// <summary>
		/// When the server started; DateTime.MinValue when unknown.
		/// </summary>
		public DateTime TimeStarted { get; private set; }

		/// <summary>
		/// When the server started gathering diagnostics, as the server reports it.
		/// </summary>
		public DateTime DiagStarted { get; private set; }

		internal static ZServerInfo FromXml(XmlElement node, Device device)
		{
			ZServerInfo info = new ZServerInfo();
			info.Device = device;
			info.TimeStarted = ZigBeeXml.Date(node, "started");
			info.DiagStarted = ZigBeeXml.Date(node, "diagstarted");
			info.Version = ZigBeeXml.Text(node, "version");
			info.Channel = ZigBeeXml.Int(node, "channel");
			info.PanId = ZigBeeXml.Text(node, "panid");
			info.ExtendedPanId = ZigBeeXml.Text(node, "extpanid");
			info.Online = ZigBeeXml.Bool(node, "online");
			return info;
		}
	}

	/// <summary>
	/// A ZigBee server's mesh.
	/// </summary>
	public class ZigBeeMeshInfo
	{
		/// <summary>
		/// 1 when the mesh is up.
		/// </summary>
		public int Status { get; private set; }
		public int NodeCount { get; private set; }
		public int Channel { get; private set; }
		public string PanId { get; private set; }
		public Euid XPanId { get; private set; }

		/// <summary>
		/// When the mesh was read.
		/// </summary>
		public DateTime Timestamp { get; private set; }

		internal static ZigBeeMeshInfo FromXml(XmlElement node)
		{
			ZigBeeMeshInfo info = new ZigBeeMeshInfo();
			info.Status = ZigBeeXml.Int(node, "status");
			info.NodeCount = ZigBeeXml.Int(node, "nodecount");
			info.Channel = ZigBeeXml.Int(node, "channel");
			info.PanId = ZigBeeXml.Text(node, "panid");
			info.XPanId = new Euid(ZigBeeXml.Text(node, "extpanid"));
			info.Timestamp = DateTime.Now;
			return info;
		}
	}

	/// <summary>
	/// A device on a ZigBee mesh.
	/// </summary>
	public class ZigBeeNode
	{
		/// <summary>
		/// The node's role on the mesh.
		/// </summary>
		public enum ZigBeeDeviceType
		{
			UNKNOWN,
			COORDINATOR,
			ROUTER,
			END_DEVICE,
			SLEEPY_END_DEVICE,
			MANY_TO_ONE
		}

		/// <summary>
		/// The names of the roles, by their value.
		/// </summary>
		public static readonly string[] ZigBeeDeviceTypeNames = { "Unknown", "Coordinator", "Router", "End Device", "Sleepy End Device", "Many To One" };

		private readonly List<ZigBeeRoute> m_sourceRoutes = new List<ZigBeeRoute>();
		private readonly List<Hop> m_hops = new List<Hop>();
		private readonly List<AccessPoint> m_accessPoints = new List<AccessPoint>();
		private readonly List<ManyToOneRoute> m_manyToOneRoutes = new List<ManyToOneRoute>();

		public ZigBeeNode()
		{
			Euid = new Euid("");
			Name = Manufacturer = Model = FirmwareVersion = Product = "";
		}

		/// <summary>
		/// The node of a project device's ZigBee network binding (not yet seen on a mesh).
		/// </summary>
		public ZigBeeNode(NetworkBinding binding) : this()
		{
			if (binding != null)
			{
				Binding = binding;
				DeviceID = binding.DeviceID;
				Euid = new Euid(binding.Address);
				Device = binding.Device;
				Name = Device != null ? Device.Name : binding.Name ?? "";
			}
		}

		/// <summary>
		/// A node known only by its logical address (a hop of a route).
		/// </summary>
		public ZigBeeNode(int logicalAddress) : this()
		{
			LogicalAddress = logicalAddress;
		}

		/// <summary>
		/// The project device bound to the node; 0 when none.
		/// </summary>
		public int DeviceID { get; internal set; }
		public SystemItem Device { get; internal set; }
		public NetworkBinding Binding { get; internal set; }

		public Euid Euid { get; internal set; }

		/// <summary>
		/// The node's EUID as text.
		/// </summary>
		public string Uuid
		{
			get { return Euid.Address; }
		}

		/// <summary>
		/// The node's short (network) address.
		/// </summary>
		public int LogicalAddress { get; internal set; }

		public int ShortId
		{
			get { return LogicalAddress; }
		}

		/// <summary>
		/// The logical address of the node it joined through; 0 for the server.
		/// </summary>
		public int ParentShortId { get; internal set; }

		public string Name { get; internal set; }
		public bool IsOnline { get; internal set; }
		public ZigBeeDeviceType DeviceType { get; internal set; }
		public string Manufacturer { get; internal set; }
		public string Model { get; internal set; }
		public string FirmwareVersion { get; internal set; }

		/// <summary>
		/// The link quality of the node's radio (0-255).
		/// </summary>
		public int Signal { get; internal set; }
		public int? Rssi { get; internal set; }
		public DateTime LastContactTime { get; internal set; }
		public int SourceRouteFailures { get; internal set; }
		public int ManyToOneRouteFailures { get; internal set; }
		public int InboundFailurePercentage { get; internal set; }
		public int OutboundFailurePercentage { get; internal set; }
		public int RebootCount { get; internal set; }
		public string Product { get; internal set; }
		public int OutboundPacketCount { get; internal set; }
		public int InboundUnicastCount { get; internal set; }

		/// <summary>
		/// Whether the node's firmware is being updated, and how far (ZigbeeNodeUpdateStatusChanged
		/// reports the progress).
		/// </summary>
		public bool IsUpdating { get; internal set; }
		public bool UpdateFailed { get; internal set; }
		public int UpdatePercentage { get; set; }

		public ZServer ZServer { get; internal set; }

		/// <summary>
		/// The routes from the node to an access point.
		/// </summary>
		public List<ZigBeeRoute> SourceRoutes
		{
			get { return m_sourceRoutes; }
		}

		/// <summary>
		/// The node's neighbours and the link quality to each.
		/// </summary>
		public List<Hop> Hops
		{
			get { return m_hops; }
		}

		/// <summary>
		/// The access points the node sends to, in the order of its table.
		/// </summary>
		public List<AccessPoint> AccessPoints
		{
			get { return m_accessPoints; }
		}

		/// <summary>
		/// The routes a many-to-one node keeps toward the access points.
		/// </summary>
		public List<ManyToOneRoute> ManyToOneRoutes
		{
			get { return m_manyToOneRoutes; }
		}

		internal static ZigBeeNode FromXml(XmlElement node, ZServer zserver, C4System system)
		{
			ZigBeeNode result = new ZigBeeNode();
			result.ZServer = zserver;
			result.DeviceID = ZigBeeXml.Int(node, "deviceid");
			result.Device = result.DeviceID != 0 ? system.ItemManager.ItemFromID(result.DeviceID) : null;
			result.Euid = new Euid(ZigBeeXml.Text(node, "address"));
			result.LogicalAddress = ZigBeeXml.Int(node, "shortid");
			result.ParentShortId = ZigBeeXml.Int(node, "parent");
			result.Name = ZigBeeXml.Text(node, "name");
			if (result.Name.Length == 0 && result.Device != null)
			{
				result.Name = result.Device.Name;
			}
			result.IsOnline = ZigBeeXml.Bool(node, "online");
			result.DeviceType = ParseDeviceType(ZigBeeXml.Text(node, "devicetype"));
			result.Manufacturer = ZigBeeXml.Text(node, "manufacturer");
			result.Model = ZigBeeXml.Text(node, "model");
			result.FirmwareVersion = ZigBeeXml.Text(node, "firmware");
			result.Signal = ZigBeeXml.Int(node, "lqi");
			result.Rssi = node["rssi"] != null ? ZigBeeXml.Int(node, "rssi") : (int?)null;
			result.LastContactTime = ZigBeeXml.Date(node, "lastcontact");
			result.SourceRouteFailures = ZigBeeXml.Int(node, "sourceroutefailures");
			result.ManyToOneRouteFailures = ZigBeeXml.Int(node, "manytoonefailures");
			result.InboundFailurePercentage = ZigBeeXml.Int(node, "inboundfailures");
			result.OutboundFailurePercentage = ZigBeeXml.Int(node, "outboundfailures");
			result.IsUpdating = ZigBeeXml.Bool(node, "updating");
			result.UpdateFailed = ZigBeeXml.Bool(node, "updatefailed");
			result.UpdatePercentage = ZigBeeXml.Int(node, "updatepercentage");
			result.RebootCount = ZigBeeXml.Int(node, "reboots");
			result.Product = ZigBeeXml.Text(node, "product");
			result.OutboundPacketCount = ZigBeeXml.Int(node, "outboundpackets");
			result.InboundUnicastCount = ZigBeeXml.Int(node, "inboundunicasts");
			foreach (XmlElement route in ZigBeeXml.Children(node, "routes", "route"))
			{
				result.m_sourceRoutes.Add(ZigBeeRoute.FromXml(route, zserver));
			}
			foreach (XmlElement hop in ZigBeeXml.Children(node, "hops", "hop"))
			{
				result.m_hops.Add(new Hop(ZigBeeXml.Int(hop, "neighbor"), ZigBeeXml.Int(hop, "lqi")));
			}
			foreach (XmlElement ap in ZigBeeXml.Children(node, "accesspoints", "accesspoint"))
			{
				result.m_accessPoints.Add(new AccessPoint(ZigBeeXml.Int(ap, "index"), ZigBeeXml.Int(ap, "destination")));
			}
			foreach (XmlElement route in ZigBeeXml.Children(node, "manytoone", "route"))
			{
				result.m_manyToOneRoutes.Add(ManyToOneRoute.FromXml(route));
			}
			return result;
		}

		/// <summary>
		/// The role named by the text (its name or its enum name, in any case); UNKNOWN otherwise.
		/// </summary>
		private static ZigBeeDeviceType ParseDeviceType(string text)
		{
			for (int i = 0; i < ZigBeeDeviceTypeNames.Length; i++)
			{
				if (string.Equals(text, ZigBeeDeviceTypeNames[i], StringComparison.OrdinalIgnoreCase)
					|| string.Equals(text, ((ZigBeeDeviceType)i).ToString(), StringComparison.OrdinalIgnoreCase))
				{
					return (ZigBeeDeviceType)i;
				}
			}
			return ZigBeeDeviceType.UNKNOWN;
		}

		public override string ToString()
		{
			return Name.Length > 0 ? Name : Uuid;
		}
	}

	/// <summary>
	/// A route from a node to an access point: the access point and the logical addresses of
	/// the nodes between.
	/// </summary>
	public class ZigBeeRoute
	{
		private readonly List<int> m_route = new List<int>();

		/// <summary>
		/// The EUID of the access point the route ends at.
		/// </summary>
		public Euid Zap { get; private set; }

		/// <summary>
		/// The logical addresses of the nodes between, nearest to the node first.
		/// </summary>
		public List<int> Route
		{
			get { return m_route; }
		}

		internal static ZigBeeRoute FromXml(XmlElement node, ZServer zserver)
		{
			ZigBeeRoute route = new ZigBeeRoute();
			route.Zap = new Euid(ZigBeeXml.Text(node, "zap"));
			foreach (XmlElement hop in ZigBeeXml.Children(node, null, "hop"))
			{
				int shortId;
				if (int.TryParse(hop.InnerText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out shortId))
				{
					route.m_route.Add(shortId);
				}
			}
			return route;
		}
	}

	/// <summary>
	/// A node's neighbour and the quality of the link to it (0-255).
	/// </summary>
	public class Hop
	{
		public Hop(int neighbor, int lqi)
		{
			Neighbor = neighbor;
			LQI = lqi;
		}

		/// <summary>
		/// The neighbour's short id.
		/// </summary>
		public int Neighbor { get; private set; }
		public int LQI { get; private set; }
	}

	/// <summary>
	/// An entry of a node's access point table: the short id of an access point it sends to.
	/// </summary>
	public class AccessPoint
	{
		public AccessPoint(int tableIndex, int destination)
		{
			TableIndex = tableIndex;
			Destination = destination;
		}

		public int TableIndex { get; private set; }
		public int Destination { get; private set; }
	}

	/// <summary>
	/// A route a many-to-one node keeps toward an access point: the access point's short id, the
	/// short id of the next hop and the route's state.
	/// </summary>
	public class ManyToOneRoute
	{
		public enum RouteStatus
		{
			ROUTE_UNKNOWN,
			ROUTE_UPDATED,
			ROUTE_FAILED
		}

		public int Destination { get; private set; }
		public int NextHop { get; private set; }
		public RouteStatus Status { get; private set; }

		internal static ManyToOneRoute FromXml(XmlElement node)
		{
			ManyToOneRoute route = new ManyToOneRoute();
			route.Destination = ZigBeeXml.Int(node, "destination");
			route.NextHop = ZigBeeXml.Int(node, "nexthop");
			string status = ZigBeeXml.Text(node, "status");
			route.Status = string.Equals(status, "updated", StringComparison.OrdinalIgnoreCase) ? RouteStatus.ROUTE_UPDATED
				: string.Equals(status, "failed", StringComparison.OrdinalIgnoreCase) ? RouteStatus.ROUTE_FAILED : RouteStatus.ROUTE_UNKNOWN;
			return route;
		}
	}

	/// <summary>
	/// A ZigBee access point (ZAP): a controller that joins the mesh for its server.
	/// </summary>
	public class ZapNode
	{
		private readonly List<ZigBeeNode> m_childNodes = new List<ZigBeeNode>();

		public ZapNode()
		{
			Euid = new Euid("");
			Name = Status = PanId = "";
		}

		/// <summary>
		/// The access point of a project controller's ZigBee network binding.
		/// </summary>
		public ZapNode(NetworkBinding binding) : this()
		{
			if (binding != null)
			{
				DeviceID = binding.DeviceID;
				Device = binding.Device as Device;
				Euid = new Euid(binding.Address);
				Name = Device != null ? Device.Name : binding.Name ?? "";
			}
		}

		/// <summary>
		/// An access point known only by its EUID (the end of a route).
		/// </summary>
		public ZapNode(Euid euid) : this()
		{
			if (euid != null)
			{
				Euid = euid;
			}
		}

		/// <summary>
		/// A copy of an access point.
		/// </summary>
		public ZapNode(ZapNode zap) : this()
		{
			if (zap != null)
			{
				DeviceID = zap.DeviceID;
				Device = zap.Device;
				Euid = zap.Euid;
				ShortId = zap.ShortId;
				Name = zap.Name;
				Status = zap.Status;
				ZapEnabled = zap.ZapEnabled;
				IsCoordinator = zap.IsCoordinator;
				PanId = zap.PanId;
				TimeStarted = zap.TimeStarted;
				NoBufferCount = zap.NoBufferCount;
				RSSI = zap.RSSI;
				RolloverCount = zap.RolloverCount;
				m_childNodes.AddRange(zap.m_childNodes);
			}
		}

		public int DeviceID { get; internal set; }

		/// <summary>
		/// The controller item; null when the project has none of its id.
		/// </summary>
		public Device Device { get; internal set; }
		public Euid Euid { get; internal set; }

		/// <summary>
		/// The access point's EUID as text.
		/// </summary>
		public string Address
		{
			get { return Euid.Address; }
		}

		public int ShortId { get; internal set; }

		/// <summary>
		/// The access point's short id.
		/// </summary>
		public int SID
		{
			get { return ShortId; }
		}

		public string Name { get; internal set; }

		/// <summary>
		/// "up" or "down", as the server reports it.
		/// </summary>
		public string Status { get; internal set; }

		public bool Online
		{
			get { return Status.IndexOf("up", StringComparison.OrdinalIgnoreCase) >= 0; }
		}

		public bool ZapEnabled { get; internal set; }
		public bool IsCoordinator { get; internal set; }
		public string PanId { get; internal set; }
		public DateTime TimeStarted { get; internal set; }
		public int NoBufferCount { get; internal set; }
		public int RSSI { get; internal set; }
		public int RolloverCount { get; internal set; }

		/// <summary>
		/// The nodes that joined through this access point.
		/// </summary>
		public List<ZigBeeNode> ChildNodes
		{
			get { return m_childNodes; }
		}

		internal static ZapNode FromXml(XmlElement node, ZServer zserver, C4System system)
		{
			ZapNode zap = new ZapNode();
			zap.DeviceID = ZigBeeXml.Int(node, "deviceid");
			zap.Device = zap.DeviceID != 0 ? system.ItemManager.DeviceFromID(zap.DeviceID) : null;
			zap.Euid = new Euid(ZigBeeXml.Text(node, "address"));
			zap.ShortId = ZigBeeXml.Int(node, "shortid");
			zap.Name = ZigBeeXml.Text(node, "name");
			if (zap.Name.Length == 0 && zap.Device != null)
			{
				zap.Name = zap.Device.Name;
			}
			zap.Status = ZigBeeXml.Text(node, "status");
			zap.ZapEnabled = ZigBeeXml.Bool(node, "zapenabled");
			zap.IsCoordinator = ZigBeeXml.Bool(node, "coordinator");
			zap.PanId = ZigBeeXml.Text(node, "panid");
			zap.TimeStarted = ZigBeeXml.Date(node, "started");
			zap.NoBufferCount = ZigBeeXml.Int(node, "nobuffer");
			zap.RSSI = ZigBeeXml.Int(node, "rssi");
			zap.RolloverCount = ZigBeeXml.Int(node, "rollovers");
			return zap;
		}

		public override string ToString()
		{
			return Name.Length > 0 ? Name : Address;
		}
	}

	/// <summary>
	/// The progress of a node's firmware update (the Director's ZigbeeNodeUpdateStatus event:
	/// &lt;deviceid/&gt;(the server)&lt;address/&gt;&lt;status/&gt;&lt;percentage/&gt;).
	/// </summary>
	public class ZigbeeNodeStatusUpdateEvent
	{
		/// <summary>
		/// The node's EUID.
		/// </summary>
		public string EUID { get; private set; }
		public string Status { get; private set; }
		public int UpdatePercentage { get; private set; }

		internal static ZigbeeNodeStatusUpdateEvent FromXml(XmlElement message)
		{
			ZigbeeNodeStatusUpdateEvent update = new ZigbeeNodeStatusUpdateEvent();
			update.EUID = ZigBeeXml.Text(message, "address");
			update.Status = ZigBeeXml.Text(message, "status");
			update.UpdatePercentage = ZigBeeXml.Int(message, "percentage");
			return update;
		}
	}
}
