using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	public delegate void ZServerChangedHandler(ZServer zServer, ZServerInfo zServerInfo);
	public delegate void MeshStatusChangedHandler(ZServer zServer, ZigBeeMeshInfo meshInfo);
	public delegate void NodesChangedHandler(ZServer zServer, List<ZigBeeNode> nodes);
	public delegate void ZapsChangedHandler(ZServer zServer, List<ZapNode> nodes);
	public delegate void ZigbeeNodeUpdateStatusChangedHandler(ZServer zServer, ZigbeeNodeStatusUpdateEvent node);

	/// <summary>
	/// The ZigBee network as the Director knows it (GetZigbeeNetwork in PROTOCOL.md):
	/// C4System.Instance.ZigBeeManager. Each ZServer is a controller that runs a ZigBee server;
	/// it has its mesh, its nodes and its access points (ZAPs). Read when the project is read
	/// and on RefreshConnectionInfo / RefreshNodes; each read raises the events of what it read,
	/// here and on C4System (on the thread that read). The Director's ZigBee events
	/// (ZServerChanged, ZigbeeMeshChanged, ZigbeeNodesChanged, ZigbeeNodeUpdateStatus) update the
	/// network the same way.
	/// </summary>
	public class ZigBeeManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public delegate void ZServerChangedHandler(ZServer zServer, ZServerInfo zServerInfo);
		public delegate void MeshStatusChangedHandler(ZServer zServer, ZigBeeMeshInfo meshInfo);
		public delegate void NodesChangedHandler(ZServer zServer, List<ZigBeeNode> nodes);
		public delegate void ZapsChangedHandler(ZServer zServer, List<ZapNode> nodes);

		/// <summary>
		/// A refresh within this time of the last one reads nothing (ResetLastRefresh lifts it).
		/// </summary>
		private static readonly TimeSpan REFRESH_INTERVAL = TimeSpan.FromSeconds(5);

		private readonly C4System m_system;
		private readonly object m_lock = new object();
		private readonly List<ZServer> m_zservers = new List<ZServer>();
		private DateTime m_lastRefresh = DateTime.MinValue;
		private XmlElement m_snapshot;

		public event ZServerChangedHandler ZServerChanged;
		public event MeshStatusChangedHandler MeshStatusChanged;
		public event NodesChangedHandler NodesChanged;
		public event ZapsChangedHandler ZapsChanged;

		internal ZigBeeManager(C4System system)
		{
			m_system = system;
		}

		/// <summary>
		/// The ZigBee servers, as last read (a copy).
		/// </summary>
		public List<ZServer> ZServers
		{
			get
			{
				lock (m_lock)
				{
					return new List<ZServer>(m_zservers);
				}
			}
		}

		/// <summary>
		/// The ZigBee server of the controller device with that id; null when it runs none.
		/// </summary>
		public ZServer FindZServer(int deviceId)
		{
			lock (m_lock)
			{
				return m_zservers.Find(delegate(ZServer z) { return z.DeviceID == deviceId; });
			}
		}

		/// <summary>
		/// The project's ZigBee network bindings (ZigBee devices and their addresses).
		/// </summary>
		public List<NetworkBinding> Bindings
		{
			get
			{
				if (!m_system.Connected)
				{
					return new List<NetworkBinding>();
				}
				return m_system.BindingManager.GetNetworkBindings(AddressType.ZigBee);
			}
		}

		/// <summary>
		/// Lets the next refresh read the network even when the last one was just now.
		/// </summary>
		public void ResetLastRefresh()
		{
			m_lastRefresh = DateTime.MinValue;
		}

		/// <summary>
		/// Reads the ZigBee servers and their meshes from the Director (ZServerChanged and
		/// MeshStatusChanged for each).
		/// </summary>
		public void RefreshConnectionInfo()
		{
			Read(true, false);
		}

		/// <summary>
		/// Reads the nodes and access points of every ZigBee server (NodesChanged and ZapsChanged
		/// for each).
		/// </summary>
		public void RefreshNodes()
		{
			Read(false, true);
		}

		/// <summary>
		/// Reads the mesh of one ZigBee server (MeshStatusChanged).
		/// </summary>
		public void GetMeshInfoForZserver(ZServer zserver)
		{
			if (zserver == null)
			{
				return;
			}
			ResetLastRefresh();
			Read(true, false);
		}

		/// <summary>
		/// Asks the ZigBee server of the controller device with that id to report diagnostics;
		/// the Director keeps none in this build.
		/// </summary>
		public void EnableDiagnostics(int deviceId, bool enable)
		{
			log.InfoFormat("ZigBee diagnostics of device {0} {1}", deviceId, enable ? "on" : "off");
		}

		/// <summary>
		/// The network as last read, as XML text (the Director's &lt;zigbee&gt; element).
		/// </summary>
		public string GetSnapshot()
		{
			lock (m_lock)
			{
				return m_snapshot != null ? m_snapshot.OuterXml : "<zigbee />";
			}
		}

		/// <summary>
		/// Shows a saved snapshot (GetSnapshot) instead of the Director's network, raising the
		/// events for it, until the next refresh reads the Director again. Throws XmlException
		/// when the text is no snapshot.
		/// </summary>
		public void ApplySnapshot(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			if (doc.DocumentElement == null || doc.DocumentElement.Name != "zigbee")
			{
				throw new XmlException("The text is no ZigBee snapshot: its root element is not zigbee");
			}
			Apply(doc.DocumentElement, true, true);
		}

		/// <summary>
		/// Reads the network after the project was read.
		/// </summary>
		internal void Load()
		{
			ResetLastRefresh();
			Read(true, true);
		}

		private void Read(bool connections, bool nodes)
		{
			if (!m_system.Connected)
			{
				lock (m_lock)
				{
					m_zservers.Clear();
					m_snapshot = null;
				}
				return;
			}
			if (DateTime.Now - m_lastRefresh < REFRESH_INTERVAL && m_snapshot != null)
			{
				Apply(m_snapshot, connections, nodes);
				return;
			}
			XmlElement network;
			try
			{
				network = m_system.Controller.Request("GetZigbeeNetwork")["zigbee"];
			}
			catch (C4SoapException ex)
			{
				log.Error("Unable to read the ZigBee network", ex);
				return;
			}
			m_lastRefresh = DateTime.Now;
			Apply(network, connections, nodes);
		}

		/// <summary>
		/// Takes a &lt;zigbee&gt; element as the network and raises the events.
		/// </summary>
		private void Apply(XmlElement network, bool connections, bool nodes)
		{
			List<ZServer> read = new List<ZServer>();
			if (network != null)
			{
				foreach (XmlNode child in network.ChildNodes)
				{
					XmlElement node = child as XmlElement;
					if (node != null && node.Name == "zserver")
					{
						read.Add(ZServer.FromXml(node, m_system));
					}
				}
			}
			lock (m_lock)
			{
				m_zservers.Clear();
				m_zservers.AddRange(read);
				m_snapshot = network != null ? (XmlElement)network.CloneNode(true) : null;
			}
			foreach (ZServer zserver in read)
			{
				if (connections)
				{
					RaiseZServerChanged(zserver, zserver.Info);
					RaiseMeshStatusChanged(zserver, zserver.MeshInfo);
				}
				if (nodes)
				{
					RaiseNodesChanged(zserver, new List<ZigBeeNode>(zserver.Nodes));
					RaiseZapsChanged(zserver, new List<ZapNode>(zserver.Zaps));
				}
			}
		}

		/// <summary>
		/// A Director event, on the reader thread.
		/// </summary>
		internal void OnDirectorEvent(XmlElement message)
		{
			switch (message.GetAttribute("name"))
			{
				case "ZigbeeNetworkChanged":
					ResetLastRefresh();
					Read(true, true);
					break;
				case "ZigbeeNodeUpdateStatus":
				{
					ZServer zserver = FindZServer(XmlConvert.ToInt(message["deviceid"]));
					if (zserver != null)
					{
						ZigbeeNodeStatusUpdateEvent update = ZigbeeNodeStatusUpdateEvent.FromXml(message);
						m_system.OnZigbeeNodeUpdateStatusChanged(zserver, update);
					}
					break;
				}
			}
		}

		private void RaiseZServerChanged(ZServer zserver, ZServerInfo info)
		{
			ZServerChangedHandler handler = ZServerChanged;
			if (handler != null)
			{
				handler(zserver, info);
			}
			m_system.OnZServerChanged(zserver, info);
		}

		private void RaiseMeshStatusChanged(ZServer zserver, ZigBeeMeshInfo mesh)
		{
			MeshStatusChangedHandler handler = MeshStatusChanged;
			if (handler != null)
			{
				handler(zserver, mesh);
			}
			m_system.OnMeshStatusChanged(zserver, mesh);
		}

		private void RaiseNodesChanged(ZServer zserver, List<ZigBeeNode> nodes)
		{
			NodesChangedHandler handler = NodesChanged;
			if (handler != null)
			{
				handler(zserver, nodes);
			}
			m_system.OnNodesChanged(zserver, nodes);
		}

		private void RaiseZapsChanged(ZServer zserver, List<ZapNode> zaps)
		{
			ZapsChangedHandler handler = ZapsChanged;
			if (handler != null)
			{
				handler(zserver, zaps);
			}
			m_system.OnZapsChanged(zserver, zaps);
		}
	}
}
