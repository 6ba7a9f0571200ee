using System;
using System.Collections.Generic;

namespace Quasario.Client
{
	/// <summary>
	/// C4System's ZigBee network and discovered devices: the two managers and their events. The
	/// managers are made on first use; from then on they read the Director's data whenever the
	/// project is read and follow the Director's events. The events are raised on the UI thread
	/// when there is one.
	/// </summary>
	public partial class C4System
	{
		private readonly object m_networksLock = new object();
		private ZigBeeManager m_zigBeeManager;
		private DiscoveryManager m_discoveryManager;

		public ZigBeeManager ZigBeeManager
		{
			get
			{
				if (m_zigBeeManager == null)
				{
					lock (m_networksLock)
					{
						if (m_zigBeeManager == null)
						{
							ZigBeeManager manager = new ZigBeeManager(this);
							DirectorEvent += manager.OnDirectorEvent;
							SystemRead += manager.Load;
							m_zigBeeManager = manager;
						}
					}
				}
				return m_zigBeeManager;
			}
		}

		public DiscoveryManager DiscoveryManager
		{
			get
			{
				if (m_discoveryManager == null)
				{
					lock (m_networksLock)
					{
						if (m_discoveryManager == null)
						{
							DiscoveryManager manager = new DiscoveryManager(this);
							DirectorEvent += manager.OnDirectorEvent;
							SystemRead += manager.GetPhysicalDevices;
							manager.GetPhysicalDevices();
							m_discoveryManager = manager;
						}
					}
				}
				return m_discoveryManager;
			}
		}

		#region ZigBee events

		public event ZServerChangedHandler ZServerChanged;
		public event MeshStatusChangedHandler MeshStatusChanged;
		public event NodesChangedHandler NodesChanged;
		public event ZapsChangedHandler ZapsChanged;
		public event ZigbeeNodeUpdateStatusChangedHandler ZigbeeNodeUpdateStatusChanged;

		internal void OnZServerChanged(ZServer zserver, ZServerInfo info)
		{
			Raise(delegate() { if (ZServerChanged != null) ZServerChanged(zserver, info); });
		}

		internal void OnMeshStatusChanged(ZServer zserver, ZigBeeMeshInfo mesh)
		{
			Raise(delegate() { if (MeshStatusChanged != null) MeshStatusChanged(zserver, mesh); });
		}

		internal void OnNodesChanged(ZServer zserver, List<ZigBeeNode> nodes)
		{
			Raise(delegate() { if (NodesChanged != null) NodesChanged(zserver, nodes); });
		}

		internal void OnZapsChanged(ZServer zserver, List<ZapNode> zaps)
		{
			Raise(delegate() { if (ZapsChanged != null) ZapsChanged(zserver, zaps); });
		}

		internal void OnZigbeeNodeUpdateStatusChanged(ZServer zserver, ZigbeeNodeStatusUpdateEvent update)
		{
			Raise(delegate() { if (ZigbeeNodeUpdateStatusChanged != null) ZigbeeNodeUpdateStatusChanged(zserver, update); });
		}

		#endregion

		#region Discovery events

		public event DiscoveredDeviceAddedEventHandler DiscoveredDeviceAdded;
		public event DiscoveredDeviceChangedEventHandler DiscoveredDeviceChanged;
		public event DiscoveredDeviceRemovedEventHandler DiscoveredDeviceRemoved;

		internal void OnDiscoveredDeviceAdded(PhysicalDevice device)
		{
			Raise(delegate() { if (DiscoveredDeviceAdded != null) DiscoveredDeviceAdded(device); });
		}

		internal void OnDiscoveredDeviceChanged(PhysicalDevice device)
		{
			Raise(delegate() { if (DiscoveredDeviceChanged != null) DiscoveredDeviceChanged(device); });
		}

		internal void OnDiscoveredDeviceRemoved(string address)
		{
			Raise(delegate() { if (DiscoveredDeviceRemoved != null) DiscoveredDeviceRemoved(address); });
		}

		#endregion
	}
}
