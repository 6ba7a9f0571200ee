using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using Aga.Controls.Tree;

using Quasario.Client;

namespace Quasario.NetworkTools
{
	/// <summary>
	/// A row of the ZigBee page's tree: a ZigBee server, an access point (ZAP), a ZigBee device or
	/// a room. The tree's columns read Icon, Name, Address, Version, StatusIcon, StatusText and
	/// SignalIcon; ZigBeeDeviceTreeSorter compares Name, Address, Version, StatusText and Signal.
	/// </summary>
	public abstract class ZigBeeNetworkNode
	{
		public const string NOT_REPORTED_TEXT = "Not Reported";

		private readonly List<ZigBeeNetworkNode> m_children = new List<ZigBeeNetworkNode>();

		[Browsable(false)]
		public List<ZigBeeNetworkNode> Children
		{
			get { return m_children; }
		}

		public abstract string Name { get; }

		public virtual string Address
		{
			get { return ""; }
		}

		public virtual string Version
		{
			get { return ""; }
		}

		public virtual string StatusText
		{
			get { return ""; }
		}

		public virtual int Signal
		{
			get { return 0; }
		}

		[Browsable(false)]
		public virtual Image Icon
		{
			get { return null; }
		}

		/// <summary>
		/// Green when online, yellow when offline, red when the network did not report it.
		/// </summary>
		[Browsable(false)]
		public Image StatusIcon
		{
			get
			{
				switch (StatusText)
				{
					case IpConnectionNode.ONLINE_TEXT:
						return IpConnectionNode.ONLINE_ICON;
					case IpConnectionNode.OFFLINE_TEXT:
						return IpConnectionNode.OFFLINE_ICON;
					case NOT_REPORTED_TEXT:
						return IpConnectionNode.NOT_ADDRESSED_ICON;
					default:
						return null;
				}
			}
		}

		/// <summary>
		/// The link quality as a light: green from 170, yellow from 85, red below; none without a
		/// signal.
		/// </summary>
		[Browsable(false)]
		public Image SignalIcon
		{
			get
			{
				if (Signal <= 0)
					return null;
				if (Signal >= 170)
					return IpConnectionNode.ONLINE_ICON;
				if (Signal >= 85)
					return IpConnectionNode.OFFLINE_ICON;
				return IpConnectionNode.NOT_ADDRESSED_ICON;
			}
		}

		/// <summary>
		/// Every row below this one, at any depth.
		/// </summary>
		public int TotalChildren
		{
			get
			{
				int total = 0;
				foreach (ZigBeeNetworkNode child in m_children)
					total += 1 + child.TotalChildren;
				return total;
			}
		}

		protected static string OnlineText(bool reported, bool online)
		{
			if (!reported)
				return NOT_REPORTED_TEXT;
			return online ? IpConnectionNode.ONLINE_TEXT : IpConnectionNode.OFFLINE_TEXT;
		}

		/// <summary>
		/// The room of a project item, if it is in one.
		/// </summary>
		internal static Room RoomOf(SystemItem item)
		{
			Device device = item as Device;
			return device != null ? device.Room : null;
		}
	}

	/// <summary>
	/// A ZigBee server (a controller that runs a mesh) with its mesh.
	/// </summary>
	public class ZServerNode : ZigBeeNetworkNode
	{
		private readonly ZServer m_zServer;

		public ZServerNode(ZServer zServer)
		{
			m_zServer = zServer;
		}

		[Browsable(false)]
		public int DeviceId
		{
			get { return m_zServer.DeviceID; }
		}

		[Browsable(false)]
		public ZServerInfo Info { get; set; }

		[Browsable(false)]
		public ZigBeeMeshInfo MeshInfo { get; set; }

		public override string Name
		{
			get { return m_zServer.ToString(); }
		}

		public override string Address
		{
			get { return Info != null ? Info.PanId : ""; }
		}

		public override string Version
		{
			get { return Info != null ? Info.Version : ""; }
		}

		public override string StatusText
		{
			get { return OnlineText(Info != null, Info != null && Info.Online); }
		}

		public override Image Icon
		{
			get { return m_zServer.Device != null ? m_zServer.Device.SmallImage : null; }
		}

		public int Channel
		{
			get { return MeshInfo != null ? MeshInfo.Channel : (Info != null ? Info.Channel : 0); }
		}

		public string ExtendedPanId
		{
			get { return Info != null ? Info.ExtendedPanId : ""; }
		}
	}

	/// <summary>
	/// A ZigBee access point; Reported is false for one only known from the project's bindings.
	/// </summary>
	public class ZapDeviceNode : ZigBeeNetworkNode
	{
		public ZapDeviceNode(ZapNode zap, bool reported)
		{
			Update(zap, reported);
		}

		public void Update(ZapNode zap, bool reported)
		{
			Node = zap;
			Reported = reported;
		}

		public ZapNode Node { get; private set; }

		public bool Reported { get; private set; }

		public override string Name
		{
			get
			{
				Room room = RoomOf(Node.Device);
				return room != null ? room.Name + " -> " + Node.ToString() : Node.ToString();
			}
		}

		public override string Address
		{
			get { return Node.Address; }
		}

		public override string StatusText
		{
			get { return OnlineText(Reported, Node.Online); }
		}

		public override int Signal
		{
			get { return Node.RSSI; }
		}

		public override Image Icon
		{
			get { return Node.Device != null ? Node.Device.SmallImage : null; }
		}
	}

	/// <summary>
	/// A ZigBee device of a mesh; Reported is false for one only known from the project's
	/// bindings.
	/// </summary>
	public class ZigBeeDeviceNode : ZigBeeNetworkNode
	{
		public ZigBeeDeviceNode(ZigBeeNode node, bool reported)
		{
			Update(node, reported);
		}

		public void Update(ZigBeeNode node, bool reported)
		{
			Node = node;
			Reported = reported;
		}

		public ZigBeeNode Node { get; private set; }

		public bool Reported { get; private set; }

		public override string Name
		{
			get
			{
				Room room = RoomOf(Node.Device);
				return room != null ? room.Name + " -> " + Node.ToString() : Node.ToString();
			}
		}

		public override string Address
		{
			get { return Node.Uuid; }
		}

		public override string Version
		{
			get { return Node.FirmwareVersion; }
		}

		public override string StatusText
		{
			get { return OnlineText(Reported, Node.IsOnline); }
		}

		public override int Signal
		{
			get { return Node.Signal; }
		}

		public override Image Icon
		{
			get { return Node.Device != null ? Node.Device.SmallImage : null; }
		}
	}

	/// <summary>
	/// A room of the room tree, holding its ZigBee devices and access points.
	/// </summary>
	public class ZigBeeRoomNode : ZigBeeNetworkNode
	{
		private readonly Room m_room;

		public ZigBeeRoomNode(Room room)
		{
			m_room = room;
		}

		[Browsable(false)]
		public Room Room
		{
			get { return m_room; }
		}

		public override string Name
		{
			get { return m_room.Name; }
		}

		public override Image Icon
		{
			get { return m_room.SmallImage; }
		}
	}

	/// <summary>
	/// Keeps the access points and devices of the last reports by address. A row that a report
	/// gave (reported) is not replaced by one only known from the project's bindings.
	/// </summary>
	internal class ZigBeeNodeIndex
	{
		private readonly Dictionary<string, ZigBeeNetworkNode> m_nodes = new Dictionary<string, ZigBeeNetworkNode>(StringComparer.OrdinalIgnoreCase);

		public IEnumerable<ZigBeeNetworkNode> Nodes
		{
			get { return m_nodes.Values; }
		}

		public ZigBeeNetworkNode UpdateZap(ZapNode zap, bool reported)
		{
			ZigBeeNetworkNode row;
			if (m_nodes.TryGetValue(zap.Address, out row))
			{
				ZapDeviceNode zapRow = row as ZapDeviceNode;
				if (zapRow != null && (reported || !zapRow.Reported))
					zapRow.Update(zap, reported);
				return row;
			}
			row = new ZapDeviceNode(zap, reported);
			m_nodes[zap.Address] = row;
			return row;
		}

		public ZigBeeNetworkNode UpdateZigBeeNode(ZigBeeNode node, bool reported)
		{
			string key = node.Uuid.Length > 0 ? node.Uuid : "#" + node.ShortId;
			ZigBeeNetworkNode row;
			if (m_nodes.TryGetValue(key, out row))
			{
				ZigBeeDeviceNode deviceRow = row as ZigBeeDeviceNode;
				if (deviceRow != null && (reported || !deviceRow.Reported))
					deviceRow.Update(node, reported);
				return row;
			}
			row = new ZigBeeDeviceNode(node, reported);
			m_nodes[key] = row;
			return row;
		}
	}

	/// <summary>
	/// The flat list of the ZigBee page: every access point and device.
	/// </summary>
	class ZigBeeListModel : TreeModelBase
	{
		private readonly ZigBeeNodeIndex m_index = new ZigBeeNodeIndex();

		public void UpdateZap(ZapNode zap, bool reported)
		{
			m_index.UpdateZap(zap, reported);
			OnStructureChanged(new TreeModelEventArgs(TreePath.Empty, new object[0]));
		}

		public void UpdateZigBeeNode(ZigBeeNode node, bool reported)
		{
			m_index.UpdateZigBeeNode(node, reported);
			OnStructureChanged(new TreeModelEventArgs(TreePath.Empty, new object[0]));
		}

		public override IEnumerable GetChildren(TreePath treePath)
		{
			if (!treePath.IsEmpty())
				return null;
			return new ArrayList(new List<ZigBeeNetworkNode>(m_index.Nodes));
		}

		public override bool IsLeaf(TreePath treePath)
		{
			return !treePath.IsEmpty();
		}
	}

	/// <summary>
	/// The room tree of the ZigBee page: rooms with their access points and devices; those in no
	/// room stand at the top.
	/// </summary>
	class ZigBeeRoomTreeModel : TreeModelBase
	{
		private readonly ZigBeeNodeIndex m_index = new ZigBeeNodeIndex();
		private readonly List<ZigBeeNetworkNode> m_top = new List<ZigBeeNetworkNode>();
		private readonly Dictionary<int, ZigBeeRoomNode> m_rooms = new Dictionary<int, ZigBeeRoomNode>();

		public void UpdateZap(ZapNode zap, bool reported)
		{
			Place(m_index.UpdateZap(zap, reported), RoomOf(zap.Device));
		}

		public void UpdateZigBeeNode(ZigBeeNode node, bool reported)
		{
			Place(m_index.UpdateZigBeeNode(node, reported), RoomOf(node.Device));
		}

		private static Room RoomOf(SystemItem item)
		{
			return ZigBeeNetworkNode.RoomOf(item);
		}

		private void Place(ZigBeeNetworkNode row, Room room)
		{
			List<ZigBeeNetworkNode> parent = m_top;
			if (room != null)
			{
				ZigBeeRoomNode roomRow;
				if (!m_rooms.TryGetValue(room.ID, out roomRow))
				{
					roomRow = new ZigBeeRoomNode(room);
					m_rooms[room.ID] = roomRow;
					m_top.Add(roomRow);
				}
				parent = roomRow.Children;
			}
			if (!parent.Contains(row))
				parent.Add(row);
			OnStructureChanged(new TreeModelEventArgs(TreePath.Empty, new object[0]));
		}

		public override IEnumerable GetChildren(TreePath treePath)
		{
			if (treePath.IsEmpty())
				return new ArrayList(m_top);
			ZigBeeNetworkNode row = treePath.LastNode as ZigBeeNetworkNode;
			return row != null ? new ArrayList(row.Children) : null;
		}

		public override bool IsLeaf(TreePath treePath)
		{
			if (treePath.IsEmpty())
				return m_top.Count == 0;
			ZigBeeNetworkNode row = treePath.LastNode as ZigBeeNetworkNode;
			return row == null || row.Children.Count == 0;
		}
	}

	/// <summary>
	/// The routing tree of the ZigBee page: each ZigBee server, its access points, and each
	/// device under the node it reaches the mesh through (its parent's short id). Sweep, after a
	/// report of all nodes, drops the devices the report left out and places the rest again.
	/// </summary>
	class ZigBeeNodeTreeModel : TreeModelBase
	{
		private readonly List<ZServerNode> m_servers = new List<ZServerNode>();
		private readonly Dictionary<ZServerNode, Dictionary<string, ZapDeviceNode>> m_zaps = new Dictionary<ZServerNode, Dictionary<string, ZapDeviceNode>>();
		private readonly Dictionary<ZServerNode, Dictionary<string, ZigBeeDeviceNode>> m_devices = new Dictionary<ZServerNode, Dictionary<string, ZigBeeDeviceNode>>();
		private readonly HashSet<ZigBeeDeviceNode> m_seen = new HashSet<ZigBeeDeviceNode>();

		private ZServerNode ServerNode(ZServer zServer)
		{
			ZServerNode server = m_servers.Find(delegate(ZServerNode s) { return s.DeviceId == zServer.DeviceID; });
			if (server == null)
			{
				server = new ZServerNode(zServer);
				m_servers.Add(server);
				m_zaps[server] = new Dictionary<string, ZapDeviceNode>(StringComparer.OrdinalIgnoreCase);
				m_devices[server] = new Dictionary<string, ZigBeeDeviceNode>(StringComparer.OrdinalIgnoreCase);
			}
			return server;
		}

		public void UpdateZServerInfo(ZServer zServer, ZServerInfo zServerInfo)
		{
			ServerNode(zServer).Info = zServerInfo;
			OnStructureChanged(new TreeModelEventArgs(TreePath.Empty, new object[0]));
		}

		public void UpdateMeshInfo(ZServer zServer, ZigBeeMeshInfo meshInfo)
		{
			ServerNode(zServer).MeshInfo = meshInfo;
			OnStructureChanged(new TreeModelEventArgs(TreePath.Empty, new object[0]));
		}

		public void UpdateZap(ZServer zServer, ZapNode zap)
		{
			ZServerNode server = ServerNode(zServer);
			ZapDeviceNode row;
			if (m_zaps[server].TryGetValue(zap.Address, out row))
			{
				row.Update(zap, true);
			}
			else
			{
				row = new ZapDeviceNode(zap, true);
				m_zaps[server][zap.Address] = row;
				server.Children.Add(row);
			}
			OnStructureChanged(new TreeModelEventArgs(TreePath.Empty, new object[0]));
		}

		public void UpdateZigBeeNode(ZServer zServer, ZigBeeNode node)
		{
			ZServerNode server = ServerNode(zServer);
			string key = node.Uuid.Length > 0 ? node.Uuid : "#" + node.ShortId;
			ZigBeeDeviceNode row;
			if (m_devices[server].TryGetValue(key, out row))
				row.Update(node, true);
			else
			{
				row = new ZigBeeDeviceNode(node, true);
				m_devices[server][key] = row;
			}
			m_seen.Add(row);
		}

		public void Sweep()
		{
			foreach (ZServerNode server in m_servers)
			{
				Dictionary<string, ZigBeeDeviceNode> devices = m_devices[server];
				foreach (string key in new List<string>(devices.Keys))
				{
					if (!m_seen.Contains(devices[key]))
						devices.Remove(key);
				}

				// Every row is placed again under the node with its parent's short id; a parent
				// that is not known, or one that would close a loop, leaves it under the server.
				Dictionary<int, ZigBeeNetworkNode> byShortId = new Dictionary<int, ZigBeeNetworkNode>();
				foreach (ZapDeviceNode zap in m_zaps[server].Values)
				{
					zap.Children.Clear();
					byShortId[zap.Node.ShortId] = zap;
				}
				foreach (ZigBeeDeviceNode device in devices.Values)
				{
					device.Children.Clear();
					byShortId[device.Node.ShortId] = device;
				}
				server.Children.Clear();
				server.Children.AddRange(m_zaps[server].Values);

				Dictionary<ZigBeeDeviceNode, ZigBeeNetworkNode> parents = new Dictionary<ZigBeeDeviceNode, ZigBeeNetworkNode>();
				foreach (ZigBeeDeviceNode device in devices.Values)
				{
					ZigBeeNetworkNode parent;
					if (!byShortId.TryGetValue(device.Node.ParentShortId, out parent) || parent == device)
						parent = server;
					parents[device] = parent;
				}
				foreach (ZigBeeDeviceNode device in devices.Values)
				{
					ZigBeeNetworkNode parent = parents[device];
					if (ClosesLoop(device, parents))
						parent = server;
					parent.Children.Add(device);
				}
			}
			m_seen.Clear();
			OnStructureChanged(new TreeModelEventArgs(TreePath.Empty, new object[0]));
		}

		private static bool ClosesLoop(ZigBeeDeviceNode device, Dictionary<ZigBeeDeviceNode, ZigBeeNetworkNode> parents)
		{
			HashSet<ZigBeeNetworkNode> visited = new HashSet<ZigBeeNetworkNode>();
			ZigBeeNetworkNode walk = device;
			while (walk is ZigBeeDeviceNode)
			{
				if (!visited.Add(walk))
					return true;
				walk = parents[(ZigBeeDeviceNode)walk];
			}
			return false;
		}

		public override IEnumerable GetChildren(TreePath treePath)
		{
			if (treePath.IsEmpty())
				return new ArrayList(m_servers);
			ZigBeeNetworkNode row = treePath.LastNode as ZigBeeNetworkNode;
			return row != null ? new ArrayList(row.Children) : null;
		}

		public override bool IsLeaf(TreePath treePath)
		{
			if (treePath.IsEmpty())
				return m_servers.Count == 0;
			ZigBeeNetworkNode row = treePath.LastNode as ZigBeeNetworkNode;
			return row == null || row.Children.Count == 0;
		}
	}
}
