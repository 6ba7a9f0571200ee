/*
 * Two tree models feed the IP network view from the same stream of Connection objects.
 * IpDeviceListModel keeps a flat list of labeled connections, while IpDeviceTreeModel groups them
 * as rooms, devices and connections, with device-less connections at the top level. Each
 * UpdateConnection call either updates the node whose ID matches or creates one, raising the
 * matching changed, inserted or removed event so the view stays in step. IpDeviceTreeSorter orders
 * nodes by the column whose header text it was given, and flips the result for descending order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Aga.Controls.Tree;

using Quasario.Client;

namespace Quasario.NetworkTools
{
	class IpDeviceTreeSorter : IComparer
	{
		string m_column;
		SortOrder m_order;
		
		public IpDeviceTreeSorter(string column, SortOrder order)
		{
			m_column = column;
			m_order = order;
		}

		#region IComparer Members

		public int Compare(object x, object y)
		{
			IpConnectionNode xConnection = x as IpConnectionNode;
			IpConnectionNode yConnection = y as IpConnectionNode;
			
			// The same reference is equal, which includes both being null or both not being an
			// IpConnectionNode; otherwise a non-node sorts before a node.
			if (xConnection == yConnection)
				return 0;
			if (xConnection == null)
				return -1;
			if (yConnection == null)
				return 1;

			int result = 0;
			
			// The column is matched by header text; any other header leaves result at 0, so all
			// nodes compare equal.
			switch(m_column)
			{
				case "Device Name":
					result = String.Compare(xConnection.Name, yConnection.Name);
					break;
				
				case "Address":
					// String.Compare places a null address before any string.
					result = String.Compare(xConnection.Address, yConnection.Address);
					break;
				
				case "Port":
					int xPort = -1;
					int yPort = -1;
					// TryParse writes 0 on failure, so a null or non-numeric port sorts as 0
					// rather than -1; for example, null against "80" gives -80.
					Int32.TryParse(xConnection.Port, out xPort);
					Int32.TryParse(yConnection.Port, out yPort);
					result = xPort - yPort;
					break;
				
				case "Status":
					// Status sorts by text length: empty (0) before Online (6), Offline (7) and
					// Not Addressed (13).
					result = xConnection.StatusText.Length - yConnection.StatusText.Length;
					break;
			}
				
			// Descending negates the result, so it reverses the natural comparison as the code
			// defines it, and ascending keeps it.
			if (m_order == SortOrder.Descending)
				return -result;
			else
				return result;
		}

		#endregion
	}	
	
	class IpDeviceListModel : TreeModelBase
	{
		List<IpDeviceConnectionNode> m_deviceConnections = new List<IpDeviceConnectionNode>();
		
		public IpDeviceListModel()
		{
		}
		
		public List<IpDeviceConnectionNode> DeviceConnections
		{
			get { return m_deviceConnections; }
		}

		/// <summary>
		/// Matches on connection ID; a match is refreshed in place and reported as changed,
		/// otherwise a new top-level row is appended and reported as inserted.
		/// </summary>
		public void UpdateConnection(Connection connection)
		{
			bool found = false;
			foreach(IpDeviceConnectionNode ipDevice in m_deviceConnections)
			{
				if (ipDevice.Id == connection.ID)
				{
					ipDevice.Update(connection);
					OnNodesChanged(new TreeModelEventArgs(TreePath.Empty, new object[] { ipDevice }));
					found = true;
					break;
				}
			}
				
			if (!found)
			{
				IpDeviceConnectionNode ipDeviceNode = new IpDeviceConnectionNode(connection);
				m_deviceConnections.Add(ipDeviceNode);
				OnNodesInserted(new TreeModelEventArgs(TreePath.Empty, new object[] { ipDeviceNode }));
			}
		}
		
		#region ITreeModel Members

		public override IEnumerable GetChildren(TreePath treePath)
		{
			if (treePath.IsEmpty())
			{
				// Returns a new ArrayList, so the caller gets a snapshot of the list as it stands.
				ArrayList nodes = new ArrayList();
				nodes.AddRange(m_deviceConnections);
				return nodes;
			}
			else
			{
				return null;
			}
		}

		public override bool IsLeaf(TreePath treePath)
		{
			// Only the root has children, and only while at least one connection exists.
			return !treePath.IsEmpty() || m_deviceConnections.Count == 0;
		}

		#endregion
	}
	
	class IpDeviceTreeModel : TreeModelBase
	{
		List<IpRoomNode> m_rooms = new List<IpRoomNode>();
		List<IpConnectionNode> m_connections = new List<IpConnectionNode>();
				
		public IpDeviceTreeModel()
		{
		}
		
		public List<IpRoomNode> Rooms
		{
			get { return m_rooms; }
		}
		
		public List<IpConnectionNode> Connections
		{
			get { return m_connections; }
		}
		
		public void UpdateConnection(Connection connection)
		{
			// Connections without a device become top-level rows; the rest are placed under room
			// and device nodes, each created the first time it is seen.
			if (connection.Device == null)
			{
				// top level connections (not the children of devices in rooms)
				bool found = false;
				foreach(IpConnectionNode connectionNode in m_connections)
				{
					if (connectionNode.Id == connection.ID)
					{
						connectionNode.Update(connection);
						OnNodesChanged(new TreeModelEventArgs(TreePath.Empty, new object[] { connectionNode }));
						found = true;
						break;
					}
				}
				
				if (!found)
				{
					IpConnectionNode connectionNode = new IpConnectionNode(connection);
					m_connections.Add(connectionNode);
					OnNodesInserted(new TreeModelEventArgs(TreePath.Empty, new object[] { connectionNode }));
				}
			}
			else
			{
				IpRoomNode roomNode = null;
				foreach(IpRoomNode ipRoom in m_rooms)
				{
					// NOTE: comparing String to Int32.ToString()
					if (ipRoom.Id == connection.Device.Room.ID.ToString())
					{
						roomNode = ipRoom;
						break;				
					}
				}
					
				if (roomNode == null)
				{
					roomNode = new IpRoomNode(connection.Device.Room);
					m_rooms.Add(roomNode);
					OnNodesInserted(new TreeModelEventArgs(TreePath.Empty, new object[] { roomNode }));
				}
				
				IpDeviceNode deviceNode = null;
				foreach(IpDeviceNode ipDevice in roomNode.Devices)
				{
					// NOTE: comparing String to Int32.ToString()
					if (ipDevice.Id == connection.Device.ID.ToString())
					{
						deviceNode = ipDevice;
						break;				
					}
				}
					
				if (deviceNode == null)
				{
					deviceNode = new IpDeviceNode(connection.Device);
					roomNode.Devices.Add(deviceNode);
					OnNodesInserted(new TreeModelEventArgs(new TreePath(roomNode), new object[] { deviceNode }));
				}
				
				IpConnectionNode connectionNode = null;
				
				// Example: a device has one child with an address and an unaddressed connection
				// arrives, so all children are removed and cleared, connectionNode stays null and
				// the new node is added alone. The reverse case replaces a lone unaddressed child
				// with the addressed one, even when both share an ID.
				if (
					(String.IsNullOrEmpty(connection.Address) && deviceNode.Connections.Count > 0 && !String.IsNullOrEmpty(deviceNode.Connections[0].Address)) ||
					(!String.IsNullOrEmpty(connection.Address) && deviceNode.Connections.Count == 1 && String.IsNullOrEmpty(deviceNode.Connections[0].Address))
				)
				{
					// remove the root connection only when the device has connections with addresses
					// OR 
					// remove the device connection when it becomes available (and the only connection)
					OnNodesRemoved(new TreeModelEventArgs(new TreePath(new object[] { roomNode, deviceNode }), deviceNode.Connections.ToArray()));
					// Cleared only after the removal event, whose arguments were copied with
					// ToArray while the children were still present.
					deviceNode.Connections.Clear();
				}
				else
				{
					// try to find the existing connection
					foreach(IpConnectionNode ipConnection in deviceNode.Connections)
					{
						if (ipConnection.Id == connection.ID)
						{
							connectionNode = ipConnection;
							break;				
						}
					}
				}
					
				if (connectionNode == null)
				{
					connectionNode = new IpConnectionNode(connection);
					deviceNode.Connections.Add(connectionNode);
					OnNodesInserted(new TreeModelEventArgs(new TreePath(new object[] { roomNode, deviceNode }), new object[] { connectionNode }));
				}
				else
				{
					connectionNode.Update(connection);
					OnNodesChanged(new TreeModelEventArgs(new TreePath(new object[] { roomNode, deviceNode }), new object[] { connectionNode }));
				}
			}
		}
		
		#region ITreeModel Members

		public override IEnumerable GetChildren(TreePath treePath)
		{
			if (treePath.IsEmpty())
			{
				ArrayList nodes = new ArrayList();
				nodes.AddRange(m_rooms);
				nodes.AddRange(m_connections);
				return nodes;
			}
			
			// Rooms are tested before devices because IpRoomNode derives from IpDeviceNode;
			// reversing the order would treat rooms as devices.
			IpRoomNode roomNode = treePath.LastNode as IpRoomNode;
			if (roomNode != null)
				return roomNode.Devices;
			
			IpDeviceNode deviceNode = treePath.LastNode as IpDeviceNode;
			// A device with one connection shows that connection's values on its own row, so it
			// only expands when it has two or more.
			if (deviceNode != null && deviceNode.Connections.Count > 1)
				return deviceNode.Connections;
			
			return null;
		}

		public override bool IsLeaf(TreePath treePath)
		{
			if (treePath.IsEmpty())
				return m_rooms.Count + m_connections.Count == 0;

			IpRoomNode roomNode = treePath.LastNode as IpRoomNode;
			if (roomNode != null)
				return roomNode.Devices.Count == 0;
			
			IpDeviceNode deviceNode = treePath.LastNode as IpDeviceNode;
			// Mirrors GetChildren: a device with zero or one connection is a leaf.
			if (deviceNode != null)
				return deviceNode.Connections.Count <= 1;
			
			return (treePath.LastNode as IpConnectionNode) != null; // IpConnectionNodes are always leaves
		}

		#endregion
	}
}
