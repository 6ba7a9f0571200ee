/*
 * Lists the project's Z-Wave network bindings on the left, either flat or grouped under room rows,
 * and on the right shows a tree of Z-Wave meshes whose nodes come from the agent's controllers,
 * discovered physical devices and network connections. Dragging a node onto a binding whose device
 * type matches creates a binding through the binding manager. Buttons and menus add or remove
 * nodes on the mesh, disconnect bindings, remove failed nodes or request neighbor updates through
 * the Z-Wave agent. System and agent events can arrive on any thread; handlers either guard and
 * re-post themselves with BeginInvoke or call methods that do. BuildZwaveTree reads the agent's
 * controllers first, so the tree stays empty until ZwaveAgent is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.Client;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Connections {
	/// <summary>
	/// The Z-Wave collection panel isn't a stand-alone collection panel.
	/// Instead, it is designed to be present within another collection panel.
	/// </summary>
	public class ZWaveBindingPanel : UserControl {
		#region Private Class ZwaveMesh

		/// <summary>
		/// Z-Wave mesh is a collection of metadata gleaned from the C4 object
		/// model and the Z-Wave cio network connector assemblies.
		/// </summary>
		private class ZwaveMesh {
			/// <summary>
			/// Gets the meshid display name.
			/// </summary>
			public string DisplayName {
				// Prefers the controller item's display text from the item manager, so mesh "1a2b"
				// whose controller item shows as "Main" reads "Main (1a2b)"; a zero DeviceID and
				// an ID the item manager cannot resolve both fall back to "Mesh ID: 1a2b".
				get {
					if (DeviceID != 0) {
						SystemItem item = C4System.Instance.ItemManager.ItemFromID(DeviceID);
						if (item != null) {
							return $"{item.DisplayItem} ({MeshIDName})";
						}

						return $"Mesh ID: {MeshIDName}";
					}

					return $"Mesh ID: {MeshIDName}";
				}
			}

			/// <summary>
			/// The IZWaveController device ID to use.
			/// </summary>
			public int DeviceID;

			/// <summary>
			/// Gets the "Network Status" image to visually represent the value of the networkstatus item.
			/// </summary>
			public Image NetworkStatusImage {
				// Returns null, so mesh rows show no image in the health column; only ZwaveNode
				// rows get a coloured status icon.
				get { return null; }
			}

			/// <summary>
			/// Nodes attached to the mesh.
			/// </summary>
			public List<ZwaveNode> Nodes = new List<ZwaveNode>();

			/// <summary>
			/// The Mesh ID.
			/// </summary>
			public string MeshIDName = string.Empty;

			/// <summary>
			/// Default constructor.
			/// </summary>
			public ZwaveMesh() { }

			/// <summary>
			/// Convert the mesh to a string.
			/// </summary>
			/// <returns>The Mesh ID as a string.</returns>
			public override string ToString() {
				// Returns the bare mesh ID, without the controller name that DisplayName adds.
				return MeshIDName;
			}

			/// <summary>
			/// Checks if this mesh equals another object.
			/// </summary>
			/// <param name="obj">Any object.</param>
			/// <returns>True if this mesh matches the other object.</returns>
			public override bool Equals(object obj) {
				// Equality rests on MeshIDName alone, and a null or non-mesh argument gives false,
				// so two mesh objects for the same ID compare equal whatever their DeviceID or
				// nodes.
				var otherMesh = obj as ZwaveMesh;
				if (otherMesh == null)
					return false;

				return MeshIDName.Equals(otherMesh.MeshIDName);
			}

			/// <summary>
			/// Generate a hash code for this object.
			/// </summary>
			/// <returns>A hash code for this object.</returns>
			public override int GetHashCode() {
				// Hashes the same field Equals compares, so equal meshes also hash alike.
				return MeshIDName.GetHashCode();
			}

			/// <summary>
			/// Produces a properly formated string for tooltip display.
			/// </summary>
			/// <returns>Help on this item.</returns>
			public string GetTextForTooltip() {
				// Builds a three-line tip such as "Mesh ID: 1a2b", "Mesh Nodes: 3" and "Device ID:
				// 12"; the first line ends in a carriage return and the other two in line feeds.
				string tip = string.Format("Mesh ID: {0}\r", MeshIDName);
				tip += string.Format("Mesh Nodes: {0}\n", Nodes.Count);
				tip += string.Format("Device ID: {0}\n", DeviceID.ToString());

				return tip;
			}
		}

		#endregion

		#region Private Class ZwaveNode

		/// <summary>
		/// Z-Wave node is a collection of metadata gleaned from the C4 object
		/// model and the Z-Wave cio network connector assemblies.
		/// </summary>
		private class ZwaveNode {
			/// <summary>
			/// Gets or sets the name of the bound device.
			/// </summary>
			public string Name { get; set; }

			/// <summary>
			/// Gets or sets the device type.
			/// </summary>
			public string DeviceType { get; set; }

			/// <summary>
			/// Gets or sets the manufacturer.
			/// </summary>
			public string Manufacturer { get; set; }

			/// <summary>
			/// Gets or sets the model.
			/// </summary>
			public string Model { get; set; }

			/// <summary>
			/// Gets or sets the product type.
			/// </summary>
			public string ProductType { get; set; }

			/// <summary>
			/// Gets or sets the product ID.
			/// </summary>
			public string ProductId { get; set; }

			/// <summary>
			/// Gets or sets the node address.
			/// </summary>
			public string Uuid { get; set; }

			/// <summary>
			/// Gets or sets the network status.
			/// </summary>
			public string NetworkStatus { get; set; }

			/// <summary>
			/// Gets or sets the device status.
			/// </summary>
			public string DeviceStatus { get; set; }

			/// <summary>
			/// Gets or sets the device lights.
			/// </summary>
			public string DeviceLights { get; set; }

			/// <summary>
			/// Gets or sets the security status.
			/// </summary>
			public string SecurityStatus { get; set; }

			/// <summary>
			/// Gets or sets the wake status.
			/// </summary>
			public string WakeStatus { get; set; }

			/// <summary>
			/// Gets or sets whether the driver is enabled.
			/// </summary>
			public bool DriverEnabled { get; set; }

			/// <summary>
			/// Gets the Nodeid display name.
			/// </summary>
			public string DisplayName {
				// Takes the third colon-separated part of Uuid as the node number: Uuid
				// "zw:1a2b:0f" with Name "Lamp" gives "Node ID: 0x0f - Lamp". Name is set only by
				// the Connection constructor or copied in by Update, so nodes known only from
				// discovery show just the number. AddDiscoveredDevice rejects addresses with fewer
				// than three parts before a node reaches the tree.
				get {
					if (Name != null) {
						return $"Node ID: 0x{Uuid.Split(':')[2]} - {Name}";
					}

					return $"Node ID: 0x{Uuid.Split(':')[2]}";
				}
			}

			/// <summary>
			/// Node DeviceID.
			/// </summary>
			public int DeviceID = -1;

			/// <summary>
			/// Gets the "Network Status" image to visually represent the value of the networkstatus item.
			/// </summary>
			public Image NetworkStatusImage {
				// Maps the exact lowercase strings "online" and "offline" to the green and yellow
				// icons; null or any other value, including differently cased text, gets the red
				// unknown icon. The health column reads this property through its ImageAspectName.
				get {
					switch (NetworkStatus) {
						case "online": return ONLINE_ICON;
						case "offline": return OFFLINE_ICON;
						default: return UNKNOWN_ICON;
					}
				}
			}

			/// <summary>
			/// Construct a Z-Wave node out of a physical device.
			/// </summary>
			/// <param name="device">The device to construct a Z-Wave node out of.</param>
			public ZwaveNode(PhysicalDevice device) {
				// DeviceType and Address are lowercased here, so nodes from discovered devices
				// carry lowercase addresses, matching the lowercased address
				// RemoveDiscoveredDevice compares against. Name stays null, which keeps the Remove
				// Failed menu available for this node.
				DeviceID = device.DeviceID;
				Manufacturer = device.Manufacturer;
				Model = device.Model;
				DeviceType = device.DeviceType.ToLower();
				Uuid = device.Address.ToLower();

				string other;
				// The manufacturer_name entry replaces Manufacturer only when it is non-empty, not
				// "Unknown" in any letter case, and the device itself reported a manufacturer;
				// otherwise the device's own value, possibly null, is kept.
				if (device.OtherData.TryGetValue("manufacturer_name", out other) &&
					!other.Equals("Unknown", StringComparison.InvariantCultureIgnoreCase) &&
					!string.IsNullOrEmpty(other) && !string.IsNullOrEmpty(Manufacturer))
					Manufacturer = other;

				// Each status entry is copied only when present and left null otherwise; Update
				// treats null as "nothing new" and keeps the value already held by an existing
				// node.
				if (device.OtherData.TryGetValue("network_status", out other))
					NetworkStatus = other;

				if (device.OtherData.TryGetValue("device_status", out other))
					DeviceStatus = other;

				if (device.OtherData.TryGetValue("device_lights", out other))
					DeviceLights = other;

				if (device.OtherData.TryGetValue("security_status", out other))
					SecurityStatus = other;

				if (device.OtherData.TryGetValue("wake_status", out other))
					WakeStatus = other;

				// Only the exact string "True" counts as enabled; "true", "1" or a missing entry
				// leave DriverEnabled false.
				if (device.OtherData.TryGetValue("driver_enabled", out other))
					DriverEnabled = other == "True";
			}

			/// <summary>
			/// Constructs a Z-Wave node out of a connection.
			/// </summary>
			public ZwaveNode(Connection connection) {
				// Builds a node for a device that is bound in the project; Name comes from the
				// device, so DisplayName shows it and the Remove Failed menu stays disabled for
				// such nodes.
				DeviceID = connection.Device.DeviceID;

				Name = connection.Device.ToString();
				// Takes the first of the item's device types, lowercased; with an empty list
				// DeviceType stays null, and the drag-and-drop checks refuse any node without a
				// DeviceType.
				if (((SystemItem)connection.Device).DeviceType.Count() > 0) {
					DeviceType = ((SystemItem)connection.Device).DeviceType[0].ToLower();
				}

				Device device = connection.Device;
				// The device's own manufacturer and model are used first and then overwritten
				// below by the connection's manufacturer_name and model entries when those exist.
				if (!string.IsNullOrEmpty(device?.Manufacturer)) {
					Manufacturer = device.Manufacturer;
				}

				if (!string.IsNullOrEmpty(device?.Model)) {
					Model = device.Model;
				}

				string other;
				// Uuid is taken from the connection data as stored, with no lowercasing; a
				// connection without a uuid entry leaves Uuid null, and AddDiscoveredDevice drops
				// such a node with a warning.
				if (connection.OtherData.TryGetValue("uuid", out other)) {
					Uuid = other;
				}

				if (connection.OtherData.TryGetValue("network_status", out other)) {
					NetworkStatus = other;
				}

				if (connection.OtherData.TryGetValue("device_status", out other))
					DeviceStatus = other;

				if (connection.OtherData.TryGetValue("device_lights", out other))
					DeviceLights = other;

				if (connection.OtherData.TryGetValue("security_status", out other))
					SecurityStatus = other;

				if (connection.OtherData.TryGetValue("wake_status", out other))
					WakeStatus = other;

				if (connection.OtherData.TryGetValue("manufacturer_name", out other)) {
					Manufacturer = other;
				}

				// The model entry fills both ProductType and Model, so the node tooltip shows it
				// as the product type with a 0x prefix.
				if (connection.OtherData.TryGetValue("model", out other)) {
					ProductType = other;
					Model = other;
				}

				if (connection.OtherData.TryGetValue("product_id", out other)) {
					ProductId = other;
				}

				if (connection.OtherData.TryGetValue("driver_enabled", out other))
					DriverEnabled = other == "True";
			}

			/// <summary>
			/// Constructs a Z-Wave node out of its constituent parts.
			/// </summary>
			/// <param name="uuid">The address of the node.</param>
			/// <param name="networkStatus">The status of the node.</param>
			/// <param name="deviceStatus">The status of the node.</param>
			/// <param name="deviceLights">The status of the node.</param>
			/// <param name="securityStatus">The status of the node.</param>
			/// <param name="wakeStatus">The status of the node.</param>
			/// <param name="driverEnabled">True if the driver is enabled.</param>
			public ZwaveNode(string uuid, string networkStatus, string deviceStatus, string deviceLights, string securityStatus, string wakeStatus,
				bool driverEnabled) {
				// Used for agent device status events, which carry only the address and status
				// fields. Name, types and manufacturer stay null and DeviceID stays -1, so merging
				// this node into an existing one through Update changes only status values.
				Uuid = uuid.ToLower();
				NetworkStatus = networkStatus;
				DeviceStatus = deviceStatus;
				DeviceLights = deviceLights;
				SecurityStatus = securityStatus;
				WakeStatus = wakeStatus;
				DriverEnabled = driverEnabled;
			}

			/// <summary>
			/// Constructs a Z-Wave node out of its constituent pieces.
			/// </summary>
			/// <param name="node">The rest of the node.</param>
			public ZwaveNode(ZwaveNode node) {
				// Copies through Update onto a fresh node, so null source fields stay null and
				// DeviceID stays -1 when the source has -1; AddDiscoveredDevice stores this copy
				// instead of the caller's object.
				Update(node);
			}

			/// <summary>
			/// Updates the current node with another node object.
			/// </summary>
			public void Update(ZwaveNode node) {
				// Merges another node's data: every string property is overwritten only by a
				// non-null incoming value. For example, a node with Name "Lamp" and NetworkStatus
				// "offline" merged with a status-only node carrying "online" ends with Name "Lamp"
				// and status "online".
				if (node.Name != null)
					Name = node.Name;

				if (node.DeviceType != null)
					DeviceType = node.DeviceType;

				if (node.Manufacturer != null)
					Manufacturer = node.Manufacturer;

				if (node.Model != null)
					Model = node.Model;

				if (node.Uuid != null)
					Uuid = node.Uuid;

				if (node.NetworkStatus != null)
					NetworkStatus = node.NetworkStatus;

				if (node.DeviceStatus != null)
					DeviceStatus = node.DeviceStatus;

				if (node.DeviceLights != null)
					DeviceLights = node.DeviceLights;

				if (node.SecurityStatus != null)
					SecurityStatus = node.SecurityStatus;

				if (node.WakeStatus != null)
					WakeStatus = node.WakeStatus;

				// DriverEnabled is combined with OR, so once any merged source reports the driver
				// enabled it stays true on this node object; a later false never clears it, only a
				// rebuild with new nodes does.
				DriverEnabled |= node.DriverEnabled;
				// -1 is the field's initial "no device" value, so only a real device ID replaces
				// the stored one.
				if (node.DeviceID != -1)
					DeviceID = node.DeviceID;
			}

			/// <summary>
			/// Produces a properly formated string for tooltip display.
			/// </summary>
			/// <returns>Help on this item.</returns>
			public string GetTextForTooltip() {
				// Missing values print as "Unknown". When ProductId or ProductType is unset, it is
				// taken from the colon-separated DeviceType and stored back on the node:
				// DeviceType "a:b:c:d" has four parts, giving ProductType "c" and ProductId "d",
				// shown as "0xc" and "0xd".
				string manufacturer = Manufacturer != null ? Manufacturer : "Unknown";
				string deviceType = DeviceType != null ? DeviceType : "Unknown";

				if (string.IsNullOrEmpty(ProductId) && !string.IsNullOrEmpty(deviceType) && deviceType.Split(':').Count() > 3) {
					ProductId = deviceType.Split(':')[3];
				}

				if (string.IsNullOrEmpty(ProductType) && !string.IsNullOrEmpty(deviceType) && deviceType.Split(':').Count() > 2) {
					ProductType = deviceType.Split(':')[2];
				}

				// Lines are separated by carriage returns; the disabled-driver note is appended
				// only when DriverEnabled is false.
				string tip = string.Format("Manufacturer: {0}\r", manufacturer);
				tip += string.Format("Product ID: {0}\r", ProductId != null ? "0x" + ProductId : "Unknown");
				tip += string.Format("Product Type: {0}\r", ProductType != null ? "0x" + ProductType : "Unknown");
				tip += string.Format("Network Status: {0}\r", NetworkStatus != null ? NetworkStatus : "Unknown");
				tip += string.Format("Device Type: {0}\r", deviceType);
				tip += string.Format("Device Status: {0}\r", DeviceStatus != null ? DeviceStatus : "Unknown");
				tip += string.Format("Device Lights: {0}\r", DeviceLights != null ? DeviceLights : "Unknown");
				tip += string.Format("Security: {0}\r", SecurityStatus != null ? SecurityStatus : "Unknown");
				tip += string.Format("Wake: {0}\r", WakeStatus != null ? WakeStatus : "Unknown");

				if (!DriverEnabled)
					tip += "Driver is disabled.\r";

				return tip;
			}

			/// <summary>
			/// Icon shown for an unknown network status.
			/// </summary>
			public static readonly Bitmap UNKNOWN_ICON = Quasario.Designer.Connections.Properties.Resources.led_red.ToBitmap();

			/// <summary>
			/// Icon shown for an offline network status.
			/// </summary>
			public static readonly Bitmap OFFLINE_ICON = Quasario.Designer.Connections.Properties.Resources.led_yellow.ToBitmap();

			/// <summary>
			/// Icon shown for an online network status.
			/// </summary>
			public static readonly Bitmap ONLINE_ICON = Quasario.Designer.Connections.Properties.Resources.led_green.ToBitmap();
		}

		#endregion

		#region Private Class RoomObject

		/// <summary>
		/// A class for containing a room and its devices.
		/// </summary>
		private class RoomObject {
			/// <summary>
			/// Gets or sets the actual room.
			/// </summary>
			public Room Room { get; set; }

			/// <summary>
			/// List of devices in the room.
			/// </summary>
			public List<NetworkBinding> Devices = new List<NetworkBinding>();

			/// <summary>
			/// Name of the room.
			/// </summary>
			public string Name = string.Empty;

			public RoomObject() {
			}

			/// <summary>
			/// BuildDeviceList names rooms after the parent item of each bound device and sets Room
			/// only when that parent is a Room.
			/// </summary>
			public RoomObject(string name) {
				Name = name;
			}

			/// <summary>
			/// Convert the room to a string.
			/// </summary>
			/// <returns>The room name as a string.</returns>
			public override string ToString() {
				// Returns the room name, the same text the device column shows for room rows.
				return Name;
			}

			/// <summary>
			/// Checks if this room equals another object.
			/// </summary>
			/// <param name="obj">Any object.</param>
			/// <returns>True if this room matches the other object.</returns>
			public override bool Equals(object obj) {
				// Rooms are equal by Name alone, so rooms with the same name count as one; a null
				// argument gives false.
				if (obj == null)
					return false;
				return Name.Equals(((RoomObject)obj).Name);
			}

			/// <summary>
			/// Generate a hash code for this object.
			/// </summary>
			/// <returns>A hash code for this object.</returns>
			public override int GetHashCode() {
				// Hashes the same Name that Equals compares.
				return Name.GetHashCode();
			}
		}
		#endregion

		#region Private Class HealthComparer
		/// <summary>
		/// A comparer class for the health column.
		/// </summary>
		private class HealthComparer : IComparer {
			/// <summary>
			/// Sort direction given when the column is sorted; the custom sorter builds a new
			/// comparer for every sort.
			/// </summary>
			private SortOrder _order;

			public HealthComparer(SortOrder order) {
				_order = order;
			}

			/// <summary>
			/// Compares rows by their nodes' NetworkStatus strings, so ascending puts "offline"
			/// before "online"; descending swaps the operands instead of negating the result. A
			/// failed cast of either row counts the pair as equal.
			/// </summary>
			public int Compare(object x, object y) {
				ZwaveNode node1, node2;

				try {
					node1 = ((OLVListItem)x).RowObject as ZwaveNode;
					node2 = ((OLVListItem)y).RowObject as ZwaveNode;
				} catch {
					return 0;
				}

				// An ArgumentException from the comparison also counts the pair as equal.
				try {
					if (_order == SortOrder.Ascending) {
						return node1.NetworkStatus.CompareTo(node2.NetworkStatus);
					} else {
						return node2.NetworkStatus.CompareTo(node1.NetworkStatus);
					}
				} catch (ArgumentException) {
					return 0;
				}
			}
		}
		#endregion

		/// <summary>
		/// One logger for the class, named after the declaring type found through reflection.
		/// </summary>
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Backing field of SelectedBinding; null when the list selection is a room row or empty.
		/// </summary>
		private NetworkBinding m_selectedBinding;
		/// <summary>
		/// Backing field of ZwaveAgent; the load handler and BuildZwaveTree read it directly rather
		/// than through the property.
		/// </summary>
		private IZWaveAgent m_agent;
		/// <summary>
		/// True when the binding list shows rooms with their devices as children, false for a flat
		/// list of bindings; set from the view radio buttons and saved on Leave.
		/// </summary>
		private bool m_treeMode = false;
		/// <summary>
		/// Non-null only while addButton_Click shows its dialog; agent events about adding return
		/// early when it is null.
		/// </summary>
		private ZWaveTimedWaitDialog addDialog;
		/// <summary>
		/// Non-null only while removeButton_Click shows its dialog; remove events update it only
		/// then.
		/// </summary>
		private TimedWaitDialog removeDialog;
		/// <summary>
		/// Container that owns the context menus created in InitializeComponent; disposed in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The Z-Wave Agent in use by this dialog.
		/// </summary>
		public IZWaveAgent ZwaveAgent {
			get { return m_agent; }
			// Detaches every handler from the previous agent before attaching to the new one, so
			// replacing the agent, or assigning the same one again, leaves no duplicate
			// subscriptions; assigning null, as RemoveEventHandlers does, only detaches.
			set {
				if (m_agent != null) {
					m_agent.ZWaveRemoveEvent       -= ZwaveAgent_ZWaveRemoveEvent;
					m_agent.ZWaveIdentifyChanged   -= ZwaveAgent_ZWaveIdentifyChanged;
					// The second identify and DSK events are wired only when the agent also
					// implements IZWave2Agent, and the project refresh and S2 configuration events
					// only when it implements IZWave2AgentProjectExtension.
					if (m_agent is IZWave2Agent) {
						(m_agent as IZWave2Agent).ZWaveIdentifyChanged2 -= ZwaveAgent_ZWaveIdentifyChanged2;
						(m_agent as IZWave2Agent).ZWaveDskStatusChanged -= ZWaveAgent_ZWaveDskStatusChanged;
					}

					if (m_agent is IZWave2AgentProjectExtension) {
						(m_agent as IZWave2AgentProjectExtension).ZWave2ProjectRefreshEvent      -= ZWaveAgent_ZWave2ProjectRefresh;
						(m_agent as IZWave2AgentProjectExtension).ZWave2ConfigurationMessageEvent -= ZwaveAgent_ZWave2ConfigurationMessageEvent;
					}

					m_agent.ZWaveConfigurationMessageEvent -= ZwaveAgent_ZWaveConfigurationMessageEvent;
					m_agent.ZWaveDaemonStatusEvent         -= ZwaveAgent_ZWaveDaemonStatusEvent;
					m_agent.ZWaveDeviceStatusEvent         -= ZwaveAgent_ZWaveDeviceStatusEvent;
					m_agent.ZWaveRemoveFailedEvent         -= ZwaveAgent_ZWaveRemoveFailedEvent;
				}

				m_agent = value;

				if (m_agent != null) {
					m_agent.ZWaveRemoveEvent += ZwaveAgent_ZWaveRemoveEvent;
					m_agent.ZWaveIdentifyChanged += ZwaveAgent_ZWaveIdentifyChanged;

					if (m_agent is IZWave2Agent) {
						(m_agent as IZWave2Agent).ZWaveIdentifyChanged2 += ZwaveAgent_ZWaveIdentifyChanged2;
						(m_agent as IZWave2Agent).ZWaveDskStatusChanged += ZWaveAgent_ZWaveDskStatusChanged;
					}

					if (m_agent is IZWave2AgentProjectExtension) {
						(m_agent as IZWave2AgentProjectExtension).ZWave2ProjectRefreshEvent += ZWaveAgent_ZWave2ProjectRefresh;
						(m_agent as IZWave2AgentProjectExtension).ZWave2ConfigurationMessageEvent += ZwaveAgent_ZWave2ConfigurationMessageEvent;
					}

					m_agent.ZWaveConfigurationMessageEvent += ZwaveAgent_ZWaveConfigurationMessageEvent;
					m_agent.ZWaveDaemonStatusEvent         += ZwaveAgent_ZWaveDaemonStatusEvent;
					m_agent.ZWaveDeviceStatusEvent         += ZwaveAgent_ZWaveDeviceStatusEvent;
					m_agent.ZWaveRemoveFailedEvent         += ZwaveAgent_ZWaveRemoveFailedEvent;
				}
			}
		}

		/// <summary>
		/// Address of the device last reported as added; addButton_Click clears it before add mode
		/// begins, and configuration finish, failure or timeout clear it again.
		/// </summary>
		private string m_configuringUuid = "";

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ZWaveBindingPanel() {
			// InitializeComponent creates the controls and columns configured below, so it must
			// run first.
			InitializeComponent();

			// The list button starts unchecked, so checking it fires
			// viewRadioButtons_CheckedChanged, which sets list mode; its BuildDeviceList call
			// returns at once because no handle exists yet, and the real fill happens after Load.
			listRadioButton.Checked = true;
			zwaveListView.Roots = null;
			// Tree lines stay hidden in the default list mode; viewRadioButtons_CheckedChanged
			// turns them on for tree mode.
			zwaveListView.TreeColumnRenderer.IsShowLines = false;

			// Add sink for handling drops on Zwave objects in the listview.
		    var sink = new OLVRowDropSink {
                AcceptableLocations = DropTargetLocation.Item | DropTargetLocation.SubItem,
		        AcceptExternal = true,
		        AutoScroll = true,
		        CanDropOnItem = true,
		        CanDropOnSubItem = true
		    };
			// The sink accepts rows dragged from availableTreeView, a simple drag source, onto
			// binding rows or their cells; zwaveListView_ModelCanDrop and
			// zwaveListView_ModelDropped decide what the drop does.
			zwaveListView.DropSink = sink;

			// Type the deviceColumn properly.
			deviceColumn.AspectGetter = delegate(object x) {
				// Room rows show the room name and binding rows the device name; a binding without
				// a device shows nothing.
				if (x == null) {
					return string.Empty;
				}

					var room = x as RoomObject;
				if (room != null) {
					return room.Name;
				}

					var networkBinding = x as NetworkBinding;
				if (networkBinding != null) {
					return networkBinding.Device?.Name;
				}

				return string.Empty;
			};

			// Work on deviceColumn images.
			deviceColumn.ImageGetter = delegate(object x) {
				// Returns a key into the list's SmallImageList and adds the image on first use.
				// Room images are keyed by file name alone, binding images by device ID plus file
				// name, so device 42 with image "icons/light.png" uses key "42-light" and each
				// device gets its own entry. BuildDeviceList clears the image list, and entries
				// are recreated here as rows draw.
				if (x == null) {
					return string.Empty;
				}

				string image = string.Empty;

					RoomObject room = x as RoomObject;
				if (room != null) {
					image = System.IO.Path.GetFileNameWithoutExtension(room.Room.SmallImagePath);
					if (!zwaveListView.SmallImageList.Images.ContainsKey(image)) {
						zwaveListView.SmallImageList.Images.Add(image, room.Room.SmallImage);
					}
				} else {
					NetworkBinding binding = x as NetworkBinding;
					if (binding != null && binding.Device != null) {
						image = string.Format("{0}-{1}", binding.DeviceID, System.IO.Path.GetFileNameWithoutExtension(binding.Device.SmallImagePath));
						if (!zwaveListView.SmallImageList.Images.ContainsKey(image)) {
							zwaveListView.SmallImageList.Images.Add(image, binding.Device.SmallImage);
						}
					}
				}

				return image;
			};

			// Type the roomColumn properly.
			roomColumn.AspectGetter = delegate(object x) {
				// Room rows leave this blank; binding rows show the name of the device's parent
				// item. The column is hidden in tree mode, where rooms are parent rows.
				if (x == null) {
					return string.Empty;
				}

				if (x is RoomObject) {
					return string.Empty;
				}

					var networkBinding = x as NetworkBinding;
				if (networkBinding?.Device == null) {
					return string.Empty;
				}

				return networkBinding.Device.Parent.Name;
			};

			// Work on CanExpandGetter for zwaveListView.
			zwaveListView.CanExpandGetter = delegate(object x) {
				// Only room rows with at least one device can expand; bindings are always leaves.
				if (x == null) {
					return false;
				}

				RoomObject room = x as RoomObject;
				if (room != null && room.Devices.Count > 0) {
					return true;
				}

				return false;
			};

			// Work on ChildrenGetter for zwaveListView.
			zwaveListView.ChildrenGetter = delegate(object x) {
					// Room rows return their own Devices list; every other row has no children.
					if (x == null) {
					return new List<object>();
				}

				RoomObject room = x as RoomObject;
					if (room != null) {
					return room.Devices;
				}

				return new List<object>();
			};

			// Type the typeColumn properly.
			typeColumn.AspectGetter = delegate(object x) {
				// Shows the device's type name for bindings; room rows and bindings without a
				// device stay blank.
				if (x == null) {
					return string.Empty;
				}

				if (x is RoomObject) {
					return string.Empty;
				}

				var networkBinding = x as NetworkBinding;
				if (networkBinding?.Device == null) {
					return string.Empty;
				}

				return networkBinding.Device.DeviceTypeName;
			};

			// Type the addressColumn properly.
			addressColumn.AspectGetter = delegate(object x) {
				// Shows the binding's address, blank for room rows.
				if (x == null) {
					return string.Empty;
				}

				if (x is RoomObject) {
					return string.Empty;
				}

				var binding = x as NetworkBinding;
				return binding == null ? string.Empty : binding.Address;
			};

			// Meshes with nodes can expand and nodes are leaves, so the available tree is two
			// levels deep.
			availableTreeView.CanExpandGetter = delegate(object x) {
				if (x == null) {
					return false;
				}

				ZwaveMesh mesh = x as ZwaveMesh;
				if (mesh != null && mesh.Nodes.Count > 0) {
					return true;
				}

				return false;
			};

			// Returns the mesh's own Nodes list, so nodes added or removed there appear once the
			// mesh row is updated.
			availableTreeView.ChildrenGetter = delegate(object x) {
				if (x == null) {
					return new List<object>();
				}

				ZwaveMesh mesh = x as ZwaveMesh;
				if (mesh != null) {
					return mesh.Nodes;
				}

				return new List<object>();
			};

			// Work on the custom sorter for the health column.
			availableTreeView.CustomSorter = delegate(OLVColumn column, SortOrder order) {
				// The health column has an empty AspectName and shows only an image, so it sorts
				// by NetworkStatus through HealthComparer; every other column uses the library's
				// ColumnComparer.
				if (column == healthColumn) {
					availableTreeView.ListViewItemSorter = new HealthComparer(order);
				} else {
					availableTreeView.ListViewItemSorter = new ColumnComparer(column, order);
				}
			};
		}

		/// <summary>
		/// Work on the load event - Link in the event handlers.
		/// </summary>
		private void ZWaveBindingPanel_Load(object sender, EventArgs e) {
			// Subscribes to system events when the panel loads; RemoveEventHandlers, run from
			// Dispose, undoes this same set.
			C4System.Instance.DiscoveredDeviceAdded   += OnDiscoveredDeviceAdded;
			C4System.Instance.DiscoveredDeviceChanged += OnDiscoveredDeviceChanged;
			C4System.Instance.DiscoveredDeviceRemoved += OnDiscoveredDeviceRemoved;
			C4System.Instance.NetworkBindingChanged   += OnNetworkBindingChanged;
			C4System.Instance.SystemChanged           += OnSystemChanged;
			C4System.Instance.ItemAdded               += OnItemAdded;
			C4System.Instance.ItemRemoved             += OnItemRemoved;
			C4System.Instance.ItemChanged             += OnItemChanged;
			C4System.Instance.ItemMoved               += OnItemMoved;
			C4System.Instance.DeviceUserInitiatedRemove += OnDeviceUserInitiatedRemove;

			// Asks the agent to refresh its controller list before the first tree build.
			if (m_agent != null)
				m_agent.UpdateZwaveControllers();

			// Posted rather than called, so the first fill runs after loading completes, when the
			// handle exists and the handle guards in the build methods let it through.
			BeginInvoke((MethodInvoker)PopulateLists);
		}

		/// <summary>
		/// Remove event handlers.
		/// </summary>
		private void RemoveEventHandlers() {
			// The C4System singleton's events hold references to these handlers, so without
			// removal they would keep calling into a disposed panel.
			C4System.Instance.DiscoveredDeviceAdded   -= OnDiscoveredDeviceAdded;
			C4System.Instance.DiscoveredDeviceChanged -= OnDiscoveredDeviceChanged;
			C4System.Instance.DiscoveredDeviceRemoved -= OnDiscoveredDeviceRemoved;
			C4System.Instance.NetworkBindingChanged   -= OnNetworkBindingChanged;
			C4System.Instance.SystemChanged           -= OnSystemChanged;
			C4System.Instance.ItemAdded               -= OnItemAdded;
			C4System.Instance.ItemRemoved             -= OnItemRemoved;
			C4System.Instance.ItemChanged             -= OnItemChanged;
			C4System.Instance.ItemMoved               -= OnItemMoved;
			C4System.Instance.DeviceUserInitiatedRemove -= OnDeviceUserInitiatedRemove;
			// Going through the property runs its setter, which detaches from the agent's events.
			ZwaveAgent = null;
		}

		/// <summary>
		/// Work on a binding change event.
		/// </summary>
		private void OnNetworkBindingChanged(NetworkBinding binding) {
			// Handlers in this class share this guard: nothing happens once the control has no
			// handle or is being disposed, and a call from another thread is re-posted to the UI
			// thread with BeginInvoke while the current call returns.
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((NetworkBindingChangedEventHandler)OnNetworkBindingChanged, new object[] { binding });
				return;
			}

			// Only serve up our binding address types.
			if (binding.AddressType != AddressType.Zwave)
				return;

			// In tree mode bindings live inside RoomObject.Devices, so the first matching entry is
			// replaced with the new object and its room refreshed; in list mode the binding row
			// itself is refreshed.
			if (m_treeMode) {
				// Handle the tree add.
				foreach (var room in zwaveListView.Objects.Cast<RoomObject>()) {
					int index = room.Devices.FindIndex(delegate(NetworkBinding b) { return b.Equals(binding); });
					if (index >= 0) {
						room.Devices[index] = binding;
						zwaveListView.RefreshObject(room);
						break;
					}
				}
			} else {
				// Handle the simple list type.
				zwaveListView.RefreshObject(binding);
			}

			// See if this is our current selected binding.
			if (binding.Equals(SelectedBinding))
				SelectedBinding = binding;

			// The mesh tree is rebuilt as well, since it includes nodes built from the binding
			// manager's network connections.
			BuildZwaveTree();
		}

		/// <summary>
		/// Work on a item moved event.
		/// </summary>
		private void OnItemMoved(SystemItem item, SystemItem oldParent, SystemItem before) {

			// Only proxy devices matter here, since moving one can change the room it is listed
			// under.
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			if (InvokeRequired) {
				BeginInvoke((ItemMovedEventHandler)OnItemMoved, new object[] { item, oldParent, before });
				return;
			}

			if (item is ProxyDevice) {
				BuildDeviceList();
			}
		}

		/// <summary>
		/// Work on a item changed event.
		/// </summary>
		private void OnItemChanged(SystemItem item) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			if (InvokeRequired) {
				BeginInvoke((ItemChangedEventHandler)OnItemChanged, new object[] { item });
				return;
			}

			// Changes to proxy devices or rooms can change names, images or room grouping, so the
			// binding list is rebuilt.
			if (item is ProxyDevice || item is Room) {
				BuildDeviceList();
			}
		}
		/// <summary>
		/// Work on a item removed event.
		/// </summary>
		private void OnItemRemoved(SystemItem item) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			if (InvokeRequired) {
				BeginInvoke((ItemRemovedEventHandler)OnItemRemoved, new object[] { item });
				return;
			}

			// Removing a proxy device also rebuilds the mesh tree, which holds nodes built from
			// connections to devices.
			if (item is ProxyDevice) {
				BuildDeviceList();
				BuildZwaveTree();
			}
		}

		/// <summary>
		/// Work on an item added event.
		/// </summary>
		private void OnItemAdded(SystemItem item) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			if (InvokeRequired) {
				BeginInvoke((ItemAddedEventHandler)OnItemAdded, new object[] { item });
				return;
			}

			// A new proxy device affects only the binding list.
			if (item is ProxyDevice) {
				BuildDeviceList();
			}
		}

		/// <summary>
		/// Work on system changed event.
		/// </summary>
		private void OnSystemChanged() {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((SystemChangedEventHandler)OnSystemChanged);
				return;
			}

			// A system-wide change rebuilds both views.
			PopulateLists();
		}

		/// <summary>
		/// Work on discovered device removed event.
		/// </summary>
		private void OnDiscoveredDeviceRemoved(string address) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((DiscoveredDeviceRemovedEventHandler)OnDiscoveredDeviceRemoved, new object[] { address });
				return;
			}
			// RemoveDiscoveredDevice repeats the guard, so it can also be called directly from any
			// thread.
			RemoveDiscoveredDevice(address);
		}

		private void RemoveDiscoveredDevice(string address) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((Action<string>)RemoveDiscoveredDevice, new object[] { address });
				return;
			}

			// The mesh list is copied with ToList because a mesh may be removed from the tree
			// inside the loop. Addresses compare in lowercase, so "ZW:1A2B:0F" matches node
			// "zw:1a2b:0f". After a removal the inner loop breaks at once, since changing Nodes
			// during its foreach would invalidate the enumerator; a mesh left with no nodes is
			// removed from the tree.
			foreach (var mesh in availableTreeView.Objects.Cast<ZwaveMesh>().ToList()) {
				foreach (var node in mesh.Nodes) {
					if (node.Uuid.Equals(address.ToLower())) {
						mesh.Nodes.Remove(node);
						if (mesh.Nodes.Count == 0) {
							availableTreeView.RemoveObject(mesh);
							break;
						} else {
							availableTreeView.UpdateObject(mesh);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Work on adding a discovered device.
		/// </summary>
		private void OnDiscoveredDeviceAdded(PhysicalDevice device) {
			// only serve up our devices.
			if (device.AddressType != AddressType.Zwave)
				return;

			// The address-type filter runs before the guard, so devices of other network types are
			// never posted to the UI thread.
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((DiscoveredDeviceAddedEventHandler)OnDiscoveredDeviceAdded, new object[] { device });
				return;
			}

			// Wraps the device in a new node; AddDiscoveredDevice merges it into an existing node
			// with the same Uuid or stores a copy.
			AddDiscoveredDevice(new ZwaveNode(device));
		}

		/// <summary>
		/// Work on discovered device changed event.
		/// </summary>
		private void OnDiscoveredDeviceChanged(PhysicalDevice device) {
			// only serve up our devices.
			if (device.AddressType != AddressType.Zwave)
				return;

			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((DiscoveredDeviceChangedEventHandler)OnDiscoveredDeviceChanged, new object[] { device });
				return;
			}

			// A changed device takes the same merge path as an added one, so only its non-null
			// fields overwrite the existing node.
			AddDiscoveredDevice(new ZwaveNode(device));
		}

		/// <summary>
		/// Populate the listview with devices.
		/// </summary>
		internal void PopulateLists() {
			// Update repaints any invalidated areas before the wait cursor appears; both views are
			// then rebuilt from the system's current data.
			Update();

			Cursor.Current = Cursors.WaitCursor;
			BuildDeviceList();
			BuildZwaveTree();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Populate the Zwave tree with devices.
		/// </summary>
		internal void BuildZwaveTree() {
			// If this isn't the thread that made the handle, invoke it properly.
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// Same handle and thread guard as the event handlers, so callers on any thread may use
			// this method.
			if (InvokeRequired) {
				BeginInvoke((MethodInvoker)BuildZwaveTree);
				return;
			}

			// The tree is cleared and refilled between BeginUpdate and EndUpdate, so the view
			// redraws once.
			Cursor.Current = Cursors.WaitCursor;
			try {
				availableTreeView.BeginUpdate();
				availableTreeView.ClearObjects();

				// One mesh row per controller that is installed, with the mesh ID taken from the
				// second colon-separated part of ModuleUuid, lowercased: ModuleUuid "zc:1A2B"
				// gives "1a2b", the key AddDiscoveredDevice also uses.
				foreach (IZWaveController controller in m_agent.ZWaveControllers) {
					if (controller.Status != ZWaveDaemonStatus.NotInstalled) {
						ZwaveMesh mesh = new ZwaveMesh { MeshIDName = controller.ModuleUuid.Split(':')[1].ToLower(), DeviceID = controller.DeviceID };
						availableTreeView.AddObject(mesh);
					}
				}

				// Discovered devices come first, then connections; when both give the same Uuid
				// they merge into one node, with the connection's non-null fields such as Name
				// applied last.
				foreach (var physicalDevice in C4System.Instance.DiscoveryManager.GetDiscoveredDevices().Cast<PhysicalDevice>().Where(zd => zd.AddressType == AddressType.Zwave).ToList()) {
					AddDiscoveredDevice(new ZwaveNode(physicalDevice));
				}

				// Only Z-Wave connections with a non-empty address and a device are added.
				foreach (var connection in C4System.Instance.BindingManager.GetNetworkConnections().Values.Cast<Connection>().Where(
					c => c.Type == AddressType.Zwave && !string.IsNullOrEmpty(c.Address)).ToList()) {
					if (connection.Device != null) {
						// Don't forget the nodes that are connected but not 'bound'.
						AddDiscoveredDevice(new ZwaveNode(connection));
					}
				}

				// Refresh the list of controllers.
				m_agent.UpdateZwaveControllers();
			} catch (NullReferenceException ex) {
				// A NullReferenceException anywhere in the fill, for instance with no agent set,
				// is logged at debug level and the tree keeps what was added so far.
				log.DebugFormat("NullReferenceException Found: {0}", ex);
			}

			// These run after the catch too, so BeginUpdate is matched by EndUpdate even after a
			// caught NullReferenceException.
			availableTreeView.ExpandAll();
			availableTreeView.EndUpdate();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Add a discovered device.
		/// </summary>
		private void AddDiscoveredDevice(ZwaveNode node) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((Action<ZwaveNode>)AddDiscoveredDevice, new object[] { node });
				return;
			}

			// A node without a Uuid, such as one from a connection lacking a uuid entry, is logged
			// and dropped.
			if (node == null || node.Uuid == null) {
				// Alert the user that we can't parse that physical device.
				log.Warn("Attempted to parse a null or empty physical device.");
				return;
			}

			// The address needs at least three colon-separated parts: parts[1] names the mesh and
			// parts[2] the node number that DisplayName reads. "zw:1a2b:0f" goes under mesh
			// "1a2b".
			string[] parts = node.Uuid.Split(':');
			if (parts == null || parts.Length < 3) {
				// Alert the user that we can't parse that address.
				log.Warn("Address " + node.Uuid + " can't be parsed as a Z-Wave address.");
				return;
			}

			// Meshes match on the lowercased ID. A mesh not created by BuildZwaveTree is made here
			// and gets a DeviceID only when a controller with the same mesh ID exists; otherwise
			// it keeps 0 and DisplayName shows just the ID.
			ZwaveMesh objMesh = availableTreeView.Objects.Cast<ZwaveMesh>().FirstOrDefault(m => m.MeshIDName == parts[1].ToLower());
			if (objMesh == null) {
				objMesh = new ZwaveMesh();
				objMesh.MeshIDName = parts[1].ToLower();
				IZWaveController zwavec = ZwaveAgent.ZWaveControllers.FirstOrDefault(z => z.ModuleUuid.Split(':')[1].ToLower().Equals(parts[1].ToLower()));
				if (zwavec != null) {
					objMesh.DeviceID = zwavec.DeviceID;
				}

				availableTreeView.AddObject(objMesh);
			}

			// Nodes match on Uuid with exact, case-sensitive equality.
			ZwaveNode objNode = objMesh.Nodes.FirstOrDefault(n => n.Uuid == node.Uuid);
			if (objNode != null) {
				// When a node first reports "ready" the whole tree is rebuilt, posted with
				// BeginInvoke so it runs only after the current call, including any BuildZwaveTree
				// loop that called this method, has finished.
				if (objNode.DeviceStatus != "ready" && node.DeviceStatus == "ready")
					BeginInvoke((MethodInvoker)BuildZwaveTree);
				// The old security status is read before the merge so that a change to "notSecure"
				// can be detected; a node already "notSecure" does not raise the message again.
				string oldSecurity = objNode.SecurityStatus;
				objNode.Update(node);
				if (oldSecurity != "notSecure" && node.SecurityStatus == "notSecure") {
					// Disaster here - Popup!
					MessageBox.Show(this,
						"The device " + node.Uuid + " is a secure Z-Wave device but it failed to join the mesh securely." +
						" Please remove and then re-identify the device before it can be used properly.",
						"Device Security Failure",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			} else {
				// A copy is stored, so later changes to the caller's node object do not reach the
				// tree.
				objNode = new ZwaveNode(node);
				objMesh.Nodes.Add(objNode);
			}

			// UpdateObject redraws the mesh row and its children from its Nodes list.
			availableTreeView.UpdateObject(objMesh);
		}

		/// <summary>
		/// Populate the listview with devices.
		/// </summary>
		private void BuildDeviceList() {
			// Same handle and thread guard as BuildZwaveTree.
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((MethodInvoker)BuildDeviceList);
				return;
			}

			zwaveListView.BeginUpdate();
			// The Z-Wave bindings are fetched, then the list and its image cache are cleared
			// before refilling; ImageGetter adds images again as rows draw.
			ArrayList bindings = C4System.Instance.BindingManager.GetNetworkBindings(AddressType.Zwave);
			zwaveListView.ClearObjects();
			zwaveListView.SmallImageList.Images.Clear();

			foreach (NetworkBinding binding in bindings) {
				// Bindings without a device are skipped, though they still count toward enabling
				// the disconnect-all button below.
				if (binding.Device != null && binding.AddressType == AddressType.Zwave) {
					if (!m_treeMode) {
						zwaveListView.AddObject(binding);
					} else {
						// Populate the tree.
						RoomObject room = null;
						// In tree mode bindings are grouped by the name of the device's parent
						// item, so rooms with equal names share one group; a binding already in a
						// room's list is not added twice.
						foreach (RoomObject roomCheck in zwaveListView.Roots) {
							if (roomCheck.Name.Equals(binding.Device.Parent.Name)) {
								room = roomCheck;
								break;
							}
						}

						if (room == null) {
							room = new RoomObject(binding.Device.Parent.Name);
							if (binding.Device.Parent is Room) {
								room.Room = binding.Device.Parent as Room;
							}
						}
						if (!room.Devices.Contains(binding)) {
							room.Devices.Add(binding);
						}

						zwaveListView.UpdateObject(room);
					}
				}
			}

			// Room rows are disabled so they cannot be selected, and AdvanceNext and
			// AdvancePrevious step over them; every room is then expanded.
			if (m_treeMode) {
				foreach (var obj in zwaveListView.Roots) {
					if (obj is RoomObject) {
						zwaveListView.DisableObject(obj);
					}
				}

				zwaveListView.ExpandAll();
			}

			// Enabled when the binding manager reports any Z-Wave binding.
			disconnectallButton.Enabled = bindings.Count > 0;
			zwaveListView.EndUpdate();
		}

		/// <summary>
		/// Paint a boder around the treelistview.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void OnPaintBorder(object sender, PaintEventArgs e) {
			// Draws a one-pixel solid border on all four sides of the left split panel in the
			// scheme's border colour.
			Panel panel = sender as Panel;
			if (panel != null) {
				Color bcolor = Scheme.BorderColor;
				ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle,
					bcolor, 1, ButtonBorderStyle.Solid,
					bcolor, 1, ButtonBorderStyle.Solid,
					bcolor, 1, ButtonBorderStyle.Solid,
					bcolor, 1, ButtonBorderStyle.Solid);
			}
		}

		/// <summary>
		/// Save state mode when we leave.
		/// </summary>
		private void ZWaveBindingPanel_Leave(object sender, EventArgs e) {
			// Saves the mode as "True" or "False" and the list's column state as Base64 text;
			// UpdatePanelSettings reads both keys back.
			ConnectionsView.Instance.Settings["ZWaveTreeMode"] = m_treeMode.ToString();
			ConnectionsView.Instance.Settings["ZWaveBindingSettings"] = Convert.ToBase64String(zwaveListView.SaveState());
		}

		/// <summary>
		/// Check if next is available for simple binding.
		/// </summary>
		/// <returns>True if next is available.</returns>
		internal bool NextAvailable() {
			// True when any row follows the selected one, disabled room rows included; false with
			// no selection.
			bool available = false;
			if (zwaveListView.SelectedObject == null) {
				return available;
			}

			if (zwaveListView.GetNextItem(zwaveListView.SelectedItem) != null) {
				available = true;
			}

			return available;
		}

		/// <summary>
		/// Check if previous is available for simple binding.
		/// </summary>
		/// <returns>True if previous is available.</returns>
		internal bool PreviousAvailable() {
			// True when any row precedes the selected one, disabled room rows included; false with
			// no selection.
			bool available = false;
			if (zwaveListView.SelectedObject == null) {
				return available;
			}

			if (zwaveListView.GetPreviousItem(zwaveListView.SelectedItem) != null) {
				available = true;
			}

			return available;
		}

		/// <summary>
		/// Select the next available Zwave node.
		/// </summary>
		internal void AdvanceNext() {
			// Moves the selection one row down, stepping over one disabled room row: in tree mode,
			// from the last device of one room it passes the next room's header and lands on that
			// room's first device. If the skipped row is the last one, the selection stays where
			// it was.
			if (zwaveListView.SelectedObject == null) {
				return;
			}

			OLVListItem item = zwaveListView.GetNextItem(zwaveListView.SelectedItem);
			if (item != null) {
				if (zwaveListView.IsDisabled(item.RowObject)) {
					item = zwaveListView.GetNextItem(item);
				}

				if (item == null) {
					return;
				}
				zwaveListView.SelectedItem = item;
				zwaveListView.SelectedItem.EnsureVisible();
			}
		}

		/// <summary>
		/// Select the previous available Zwave node.
		/// </summary>
		internal void AdvancePrevious() {
			// Mirror of AdvanceNext: one row up, stepping over one disabled room row, and no
			// change when nothing lies beyond it.
			if (zwaveListView.SelectedObject == null) {
				return;
			}

			OLVListItem item = zwaveListView.GetPreviousItem(zwaveListView.SelectedItem);
			if (item != null) {
				if (zwaveListView.IsDisabled(item.RowObject)) {
					item = zwaveListView.GetPreviousItem(item);
				}

				if (item == null) {
					return;
				}
				zwaveListView.SelectedItem = item;
				zwaveListView.SelectedItem.EnsureVisible();
			}
		}

		/// <summary>
		/// Gets or sets the selected binding.
		/// </summary>
		internal NetworkBinding SelectedBinding {
			get {
				return m_selectedBinding;
			}

			// The disconnect button follows the selection here: enabled for any non-null binding,
			// disabled otherwise. zwaveListView_SelectionChanged also sets this button and
			// additionally requires a non-empty address.
			set {
				m_selectedBinding = value;
				disconnectButton.Enabled = false;
				if (m_selectedBinding != null) {
					disconnectButton.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Identify the selected zwave binding.
		/// </summary>
		private void identifyButton_Click(object sender, EventArgs e) {
			Identify();
		}

		/// <summary>
		/// Identify the selected zwave binding.
		/// </summary>
		private void zwaveListView_DoubleClick(object sender, EventArgs e) {
			Identify();
		}

		/// <summary>
		/// Identify the selected binding.
		/// </summary>
		private void Identify() {
			// No device for binding.
			if (zwaveListView.SelectedObject == null) {
				return;
			}

			// An emulated controller cannot identify Z-Wave devices, so the user is told and the
			// form is not opened.
			if (C4System.Instance.Controller.Emulated) {
				MessageBox.Show(this, "Virtual Director does not support identification of Z-Wave devices.",
						"Cannot Identify", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// The identify form receives this panel, is shown modally and is disposed once it
			// closes.
			var identifyForm = new ZWaveIdentifyForm(this);
			identifyForm.ShowDialog(this);
			identifyForm.Dispose();
		}

		/// <summary>
		/// Disconnect the selected binding.
		/// </summary>
		private void Disconnect() {
			// A single selection asks about that device, removes its binding, puts its physical
			// device back among the available nodes and then offers to remove it from the mesh;
			// several selections do the same without the mesh offer and end with a notice.
			if (zwaveListView.SelectedObjects.Count == 1) {
				if (MessageBox.Show(this, string.Format("Are you sure you want to disconnect '{0}' from the project?", ((NetworkBinding)zwaveListView.SelectedObject).Device), Application.ProductName, 
				                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
					var binding = zwaveListView.SelectedObject as NetworkBinding;
					if (binding != null) {
						C4System.Instance.BindingManager.RemoveNetworkBinding(binding.DeviceID, binding.BindingId);
					}

					// When the discovery manager still knows a physical device at the binding's
					// address, it goes back into the available tree through AddDiscoveredDevice.
					var pd = C4System.Instance.DiscoveryManager.GetPhysicalDeviceFromAddress(binding.Address);
					if (pd != null) {
						AddDiscoveredDevice(new ZwaveNode(pd));
					}

					// Removing from the mesh runs the same flow as the Remove button.
					RemoveDeviceFromMeshIfUserWants();
				}
			} else if (zwaveListView.SelectedObjects.Count > 1) {
				if (MessageBox.Show(this, "Are you sure you want to disconnect all selected bindings?",
					                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
					foreach (var obj in zwaveListView.SelectedObjects) {
						var binding = obj as NetworkBinding;
						if (binding != null) {
							C4System.Instance.BindingManager.RemoveNetworkBinding(binding.DeviceID, binding.BindingId);
							var pd = C4System.Instance.DiscoveryManager.GetPhysicalDeviceFromAddress(binding.Address);
							if (pd != null) {
								AddDiscoveredDevice(new ZwaveNode(pd));
							}
						}
					}

					MessageBox.Show(this, "The selected bindings have been disconnected but the devices will still remain on the Z-Wave mesh unless removed.", "Bindings Removed");
				}
			}
		}

		/// <summary>
		/// Remove the device from the mesh if the user responds positively.
		/// </summary>
		internal void RemoveDeviceFromMeshIfUserWants() {
			// Answering Yes runs removeButton_Click, which reads neither its sender nor its event
			// arguments, so null is passed for both.
			string message = "The device has been disconnected but it is still connected to the Z-Wave mesh.\r\r" +
				"Would you like to remove the device from the mesh as well?";
			if (MessageBox.Show(this, message, "Remove device from mesh?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes) {
				removeButton_Click(null, null);
			}
		}

		/// <summary>
		/// Disconnect all bindings.
		/// </summary>
		private void disconnectallButton_Click(object sender, EventArgs e) {
			if (MessageBox.Show(this, "Are you sure you want to disconnect all bindings?",
					Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
				// Tree mode walks each room's device list and list mode the bindings themselves;
				// every binding is removed and its physical device, if still discovered, shown
				// again in the available tree.
				if (m_treeMode) {
					foreach (var room in zwaveListView.Objects.Cast<RoomObject>()) {
						foreach (var binding in room.Devices) {
							C4System.Instance.BindingManager.RemoveNetworkBinding(binding.DeviceID, binding.BindingId);

							var pd = C4System.Instance.DiscoveryManager.GetPhysicalDeviceFromAddress(binding.Address);
							if (pd != null) {
								AddDiscoveredDevice(new ZwaveNode(pd));
							}
						}
					}
				} else {
					foreach (var binding in zwaveListView.Objects.Cast<NetworkBinding>()) {
						C4System.Instance.BindingManager.RemoveNetworkBinding(binding.DeviceID, binding.BindingId);
						var pd = C4System.Instance.DiscoveryManager.GetPhysicalDeviceFromAddress(binding.Address);
						if (pd != null) {
							AddDiscoveredDevice(new ZwaveNode(pd));
						}
					}
				}

				MessageBox.Show(this, "All Z-Wave bindings have been disconnected but the devices will still remain on the Z-Wave mesh unless removed.", "Bindings Removed");
			}
		}

		/// <summary>
		/// Work on selected index changed event.
		/// </summary>
		private void zwaveListView_SelectedIndexChanged(object sender, EventArgs e) {
			// The selection is reset first, so a room row or an empty selection leaves
			// SelectedBinding null; only the first selected object is considered.
			SelectedBinding = null;
			if (zwaveListView.SelectedObjects.Count > 0) {
				var zwaveData = zwaveListView.SelectedObjects[0] as NetworkBinding;
				if (zwaveData != null) {
					SelectedBinding = zwaveData;
				}
			}
		}

		/// <summary>
		/// Check the model - Is our drag and drop valid.
		/// </summary>
		private void zwaveListView_ModelCanDrop(object sender, ModelDropEventArgs e) {
			// The effect starts as None and becomes Copy only for a valid pairing. Only the first
			// dragged object is checked: it must be a node with a DeviceType, dropped on a binding
			// whose device lists a type that, lowercased, begins the node's type. A node type
			// "zw:a:b:c" matches a device type "ZW:A" because it starts with "zw:a".
			e.Effect = DragDropEffects.None;
			if (e.SourceModels.Contains(e.TargetModel)) {
				e.InfoMessage = "Cannot drop on self";
				return; // can't drop on self.
			}

			ZwaveNode node = e.SourceModels[0] as ZwaveNode;
			NetworkBinding binding = e.TargetModel as NetworkBinding;
			if (binding != null && node != null && node.DeviceType != null) {
				// Do our device types match?
				foreach (string s in binding.Device.DeviceType) {
					// If it starts with the same text we can bind them together.
					if (node.DeviceType.StartsWith(s.ToLower())) {
						e.Effect = DragDropEffects.Copy;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Work on a drop event.
		/// </summary>
		private void zwaveListView_ModelDropped(object sender, ModelDropEventArgs e) {
			// Repeats the type check from zwaveListView_ModelCanDrop before acting. On the first
			// matching type, the binding for that device and binding ID is created with the node's
			// address, the dropped rows refreshed and the mesh tree rebuilt.
			if (e.TargetModel == null) {
				return;
			}

			ZwaveNode node = e.SourceModels[0] as ZwaveNode;
			NetworkBinding binding = e.TargetModel as NetworkBinding;
			if (binding != null && node != null && node.DeviceType != null) {
				// Do our device types match?
				foreach (string s in binding.Device.DeviceType) {
					// If it starts with the same text we can bind them together.
					if (node.DeviceType.StartsWith(s.ToLower())) {
						C4System.Instance.BindingManager.AddNetworkBinding(binding.Device, binding.BindingId, AddressType.Zwave, node.Uuid);
						e.RefreshObjects();
						BuildZwaveTree();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Work on selection changed event.
		/// </summary>
		private void zwaveListView_SelectionChanged(object sender, EventArgs e) {
			// Identify needs any binding row; disconnect also needs that binding to have an
			// address. Room rows disable both buttons and their menu items.
			var zwaveData = zwaveListView.SelectedObject as NetworkBinding;
			identifyButton.Enabled = identifyToolStripMenuItem.Enabled = zwaveData != null;
			disconnectButton.Enabled = disconnectToolStripMenuItem.Enabled = zwaveData != null && !string.IsNullOrEmpty(zwaveData.Address);
		}

		/// <summary>
		/// Disconnect button click.
		/// </summary>
		private void disconnectButton_Click(object sender, EventArgs e) {
			Disconnect();
		}

		/// <summary>
		/// Add button click.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e) {
			// The first controller marked selected and in one of the four active statuses is used;
			// none found, or one with the secondary role, stops the add with a message.
			IZWaveController controller = ZwaveAgent.ZWaveControllers.FirstOrDefault(zc => zc.Selected == true && 
				(zc.Status == ZWaveDaemonStatus.ActiveSecured ||
				 zc.Status == ZWaveDaemonStatus.ActiveUnsecured ||
				 zc.Status == ZWaveDaemonStatus.ActiveSecured2 ||
				 zc.Status == ZWaveDaemonStatus.ActiveSecuredLocked));

			if (controller == null) {
				MessageBox.Show(this, "Devices cannot be added to the mesh without a selected and secure Z-Wave controller.", "Add Mode Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (controller.Role.HasFlag(ZWaveControllerRole.SecondaryController)) {
				MessageBox.Show(this, "Devices cannot be added to the mesh with a secondary Z-Wave controller.", "Add Mode Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The dialog is stored in addDialog before add mode starts, so agent events posted
			// while it is shown find it and update its text.
			addDialog = new ZWaveTimedWaitDialog { Title = "Adding Z-Wave Device to mesh...",
																		 Instructions = "Press the Z-Wave button of the device you wish to join to the mesh.",
																		 TimeoutMessage = "No device was added before the timeout." };

			// reset the session config queue to prevent premature displaying that the device is configured
			// and fully added
			m_configuringUuid = "";

			// Add mode is requested before the modal dialog blocks; the identify, DSK and
			// configuration events then drive the dialog while it is open.
			ZwaveAgent.AddNodeToMesh();
			addDialog.UpdateMessage("Initiating add mode...", false, false);
			// Cancelling the dialog also cancels add mode on the agent; any other result leaves
			// the agent alone.
			if (addDialog.ShowDialog(this) == DialogResult.Cancel) {
				ZwaveAgent.CancelAddNodeToMesh();
			}

			addDialog.Dispose();
			// Clearing addDialog after disposal makes later add events return early.
			addDialog = null;
		}

		/// <summary>
		/// Work on project refresh event.
		/// </summary>
		public void ZWaveAgent_ZWave2ProjectRefresh() {
			// Called from the agent without marshalling; BuildZwaveTree checks the handle and
			// posts itself to the UI thread when needed.
			BuildZwaveTree();
		}

		/// <summary>
		/// Work on a DSK status changed event.
		/// </summary>
		public void ZWaveAgent_ZWaveDskStatusChanged(string result) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((ZWaveDskStatusChangedHandler)ZWaveAgent_ZWaveDskStatusChanged, new object[] { result });
				return;
			}

			// Once the DSK status arrives, DSK input is turned off and the dialog shows that
			// joining continues.
			if (addDialog != null) {
				addDialog.EnableDskInput = false;
				addDialog.UpdateMessage("Adding device into mesh...", false, true);
			}
		}

		/// <summary>
		/// Work on the identify changed event.
		/// </summary>
		private void ZwaveAgent_ZWaveIdentifyChanged(int seconds, bool identifyEnabled, string result, string address) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((ZWaveIdentifyChangedHandler)ZwaveAgent_ZWaveIdentifyChanged, new object[] { seconds, identifyEnabled, result, address });
				return;
			}

			// Identify events matter only while the add dialog is open.
			if (addDialog == null) {
				return;
			}

			// A success with an address means a device joined: the dialog says so, the address is
			// stored and the tree rebuilt. A success without an address but with positive seconds
			// means add mode has begun, and the countdown starts from that many seconds; a success
			// with neither changes nothing.
			if (identifyEnabled && result == "success") {
				if (!string.IsNullOrEmpty(address)) {
						addDialog.UpdateMessage("Device " + address + " was added to the mesh.", false, true);
					m_configuringUuid = address;
					BuildZwaveTree();
				} else if (seconds > 0) {
					addDialog.Timeout = seconds;
					addDialog.UpdateMessage("The mesh is in add mode...", false, false);
					addDialog.Start();
				}
			} else {
				// Failures map known result codes to messages, and any other code reads as no
				// device added; the tree is rebuilt in each failure case. Final messages pass true
				// as UpdateMessage's first flag, progress messages false.
				if (result == "driverDisabled") {
					addDialog.UpdateMessage("A device was added to the mesh but the driver is disabled.", true, false);
				} else if (result == "busy") {
					addDialog.UpdateMessage("Z-Wave Agent is busy", true, false);
				} else if (result == "noSelectedController") {
					addDialog.UpdateMessage("No Z-Wave controller is enabled.", true, false);
				} else if (result == "failure") {
					addDialog.UpdateMessage("A failure occurred during the add operation.", true, false);
				} else {
					addDialog.UpdateMessage("No device was added.", true, false);
				}
				BuildZwaveTree();
			}
		}

		/// <summary>
		/// Work on the identify2 changed event.
		/// </summary>
		private void ZwaveAgent_ZWaveIdentifyChanged2(int seconds, bool identifyEnabled, string result, string address, string dsk) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((ZWaveIdentifyChanged2Handler)ZwaveAgent_ZWaveIdentifyChanged2, new object[] { seconds, identifyEnabled, result, address, dsk });
				return;
			}

			if (addDialog == null) {
				return;
			}

			// Only a successful event carrying a DSK opens DSK entry: the dialog times out after
			// the given seconds, sets EnableCloseButtonRemaining to 240 and turns on DSK input.
			// Every "xxxxx-" in the DSK becomes "-", so "xxxxx-12345-67890" is stored as
			// "-12345-67890". The agent is handed to the dialog as well.
			if (identifyEnabled && result == "success" && !string.IsNullOrEmpty(dsk)) {
					addDialog.UpdateMessage("Input DSK from device to improve security.", false, true);
				addDialog.Timeout = seconds;
				addDialog.EnableCloseButtonRemaining = 240;
				addDialog.Start();
				addDialog.EnableDskInput = true;
				addDialog.RemainingDsk = dsk.Replace("xxxxx-", "-");
				addDialog.Agent = ZwaveAgent;
			}
		}


		/// <summary>
		/// Work on the Z-Wave 2 configuration message event.
		/// </summary>
		private void ZwaveAgent_ZWave2ConfigurationMessageEvent( string result, string operation, string security_status, string uuid ) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			if (InvokeRequired) {
				BeginInvoke((ZWave2ConfigurationMessageHandler)ZwaveAgent_ZWave2ConfigurationMessageEvent, new object[] { result, operation, security_status, uuid });
				return;
			}

			// Acts only on a successful finish whose security text is present and lacks "Z-Wave
			// S2"; a null security status makes the ?. comparison false and skips everything. An
			// active selected controller in ActiveSecured2 status gets an S0 note when the text
			// names S0 and a general warning otherwise; any other or missing controller gets the
			// note that the controller lacks S2.
			if (result == "success" && operation == "finish" && security_status?.Contains("Z-Wave S2") == false) {
				IZWaveController controller = ZwaveAgent.ZWaveControllers.FirstOrDefault(zc => zc.Selected == true &&
				                                                                               (zc.Status == ZWaveDaemonStatus.ActiveSecured ||
				                                                                                zc.Status == ZWaveDaemonStatus.ActiveUnsecured ||
				                                                                                zc.Status == ZWaveDaemonStatus.ActiveSecured2 ||
				                                                                                zc.Status == ZWaveDaemonStatus.ActiveSecuredLocked));

				if (addDialog == null) {
					return;
				}

				if (controller != null && controller.Status == ZWaveDaemonStatus.ActiveSecured2) {
					if (security_status?.Contains("Z-Wave S0") == true) {
						addDialog.ShowErrorMessage("This device joined the mesh with a lower security level (S0) to a Z-Wave S2 capable network.");
					} else {
						addDialog.ShowErrorMessage("Please be aware that this node is unable to be included securely, or there was an error during joining a Z-Wave S2 capable network.");
					}

				} else {
					addDialog.ShowErrorMessage("This device joined the mesh with a lower security level (Z-Wave S0) because the controller is not capable of higher security (Z-Wave S2).");
				}
			
			}
		}

		/// <summary>
		/// Work on configuration message event.
		/// </summary>
		private void ZwaveAgent_ZWaveConfigurationMessageEvent(string result, string operation, string uuid) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			if (InvokeRequired) {
				BeginInvoke((ZWaveConfigurationMessageHandler)ZwaveAgent_ZWaveConfigurationMessageEvent, new object[] { result, operation, uuid });
				return;
			}

			if (addDialog == null) {
				return;
			}

			// The interview check stands apart from the chain below; "interview" matches none of
			// its operations, so such an event shows only the interview message.
			if (result == "success" && operation == "interview")
				addDialog.UpdateMessage("The device " + uuid + " has been interviewing ", false, true);
			// Start and configuring messages keep the dialog in progress, while finish, failure
			// and timeout show a final message and clear m_configuringUuid. Other results, and
			// success with other operations, change nothing.
			if (result == "success") {
				if (operation == "start") {
					addDialog.UpdateMessage("The device " + uuid + " has been added to the mesh and is being configured...", false, true);
				} else if (operation == "configuring") {
					addDialog.UpdateMessage("Configuration in progress on device " + uuid + ".", false, true);
				} else if (operation == "finish") {
					addDialog.UpdateMessage("Configuration completed successfully on device " + uuid + ".", true, false);
					m_configuringUuid = "";
				}
			} else if (result == "failure") {
				addDialog.UpdateMessage("Configuration failed to complete on device " + uuid + ".", true, false);
				m_configuringUuid = "";
			} else if (result == "timeout") {
				addDialog.UpdateMessage("Configuration timed out for device " + uuid, true, false);
				m_configuringUuid = "";
			}
		}

		/// <summary>
		/// Work on remove button click.
		/// </summary>
		private void removeButton_Click(object sender, EventArgs e) {
			// Same controller rules as adding: a selected controller in an active status whose
			// role is not secondary.
			IZWaveController controller = ZwaveAgent.ZWaveControllers.FirstOrDefault(zc => zc.Selected == true &&
				(zc.Status == ZWaveDaemonStatus.ActiveSecured ||
				 zc.Status == ZWaveDaemonStatus.ActiveUnsecured ||
				 zc.Status == ZWaveDaemonStatus.ActiveSecured2 ||
				 zc.Status == ZWaveDaemonStatus.ActiveSecuredLocked));

			if (controller == null) {
				MessageBox.Show(this, "Devices cannot be removed from the mesh without a selected and secure Z-Wave controller.", "Remove Mode Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (controller.Role.HasFlag(ZWaveControllerRole.SecondaryController)) {
				MessageBox.Show(this, "Devices cannot be removed from the mesh with a secondary Z-Wave controller.", "Remove Mode Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (availableTreeView.SelectedObject != null) {
				availableTreeView.SelectedObject = null;
			}

			removeDialog = new TimedWaitDialog { Title = "Removing Z-Wave Device from mesh...",
												   Instructions = "Press the Z-Wave button on the device you want to remove from the mesh.",
												   TimeoutMessage = "No device was removed before the timeout." };

			// Remove mode starts before the modal dialog, and ZwaveAgent_ZWaveRemoveEvent and
			// OnDeviceUserInitiatedRemove update the dialog while it is shown; cancelling cancels
			// remove mode, and removeDialog is cleared afterwards so later remove events return
			// early.
			ZwaveAgent.RemoveNodeFromMesh();

			removeDialog.UpdateMessage("Initiating remove mode...", false);
			if (removeDialog.ShowDialog(this) == DialogResult.Cancel) {
				ZwaveAgent.CancelRemoveNodeFromMesh();
			}

			removeDialog.Dispose();
			removeDialog = null;
		}

		/// <summary>
		/// Handles when a device is removed from the mesh by a user pushing the button.
		/// </summary>
		/// <param name="binding">The binding to the device being removed.</param>
		private void OnDeviceUserInitiatedRemove(NetworkBinding binding) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((DeviceUserInitiatedRemoveHandler)OnDeviceUserInitiatedRemove, new object[] { binding });
				return;
			}

			// An open remove dialog names the removed device; the tree is rebuilt whether or not a
			// dialog is open.
			if (removeDialog != null) {
				removeDialog.UpdateMessage(binding.Device + " was removed and disconnected.", true);
			}

			BuildZwaveTree();
		}

		/// <summary>
		/// Work on remove event.
		/// </summary>
		private void ZwaveAgent_ZWaveRemoveEvent(int seconds, bool identifyEnabled, string result, string address) {

			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((ZWaveRemoveEventHandler)ZwaveAgent_ZWaveRemoveEvent, new object[] { seconds, identifyEnabled, result, address });
				return;
			}

			if (removeDialog == null) {
				return;
			}

			// A success with identify enabled and positive seconds either starts the countdown,
			// when no address is given, or reports the removed address and rebuilds the tree.
			if (identifyEnabled && seconds > 0 && result == "success") {
				if (string.IsNullOrEmpty(address)) {
					removeDialog.Timeout = seconds;
					removeDialog.UpdateMessage("Beginning node removal...", false);
					removeDialog.Start();
				} else {
					removeDialog.UpdateMessage("Device " + address + " was removed from the mesh.", true);
					BuildZwaveTree();
				}
			} else {
				// Any other event maps known codes to messages; "noSuchDevice", or any unlisted
				// event arriving while the countdown still runs, reports an unknown device
				// removed. An unlisted result with 10 seconds left gives that message, while the
				// same result after the countdown ends gives "No device was removed." The tree is
				// rebuilt in each case.
				if (result == "busy") {
					removeDialog.UpdateMessage("Z-Wave Agent is busy", true);
				} else if (result == "noSelectedController") {
					removeDialog.UpdateMessage("No Z-Wave controller is enabled.", true);
				} else if (result == "noNodeTimeout") {
					removeDialog.UpdateMessage("No device was removed.", true);
				} else if (result == "noSuchDevice" || removeDialog.TimeRemaining > 0) {
					removeDialog.UpdateMessage("An unknown device was removed.", true);
				} else {
					removeDialog.UpdateMessage("No device was removed.", true);
				}

				BuildZwaveTree();
			}
		}

		/// <summary>
		/// Handle tooltip events.
		/// </summary>
		private void availableTreeView_CellToolTipShowing(object sender, ToolTipShowingEventArgs e) {
			// Mesh and node rows get a titled tooltip held for 15000 milliseconds; other rows keep
			// the default.
			ZwaveMesh mesh = e.Model as ZwaveMesh;
			if (mesh != null) {
				e.Title = "Z-Wave Mesh";
				e.Text = mesh.GetTextForTooltip();
				e.AutoPopDelay = 15000;
			} else {
				ZwaveNode node = e.Model as ZwaveNode;
				if (node != null) {
					e.Title = "Z-Wave Node";
					e.Text = node.GetTextForTooltip();
					e.AutoPopDelay = 15000;
				}
			}
		}

		/// <summary>
		/// Change view events.
		/// </summary>
		private void viewRadioButtons_CheckedChanged(object sender, EventArgs e) {
			// Only the list button is wired to this handler, but both buttons share a panel, so
			// checking either unchecks the other and fires it; the mode is read from
			// treeRadioButton.
			m_treeMode = treeRadioButton.Checked;
			zwaveListView.BeginUpdate();
			// Clearing Roots empties the view before the new layout; the room column is hidden in
			// tree mode since rooms appear as parent rows.
			zwaveListView.Roots = null;
			zwaveListView.TreeColumnRenderer.IsShowLines = m_treeMode;
			roomColumn.IsVisible = !m_treeMode;
			zwaveListView.RebuildColumns(); // Forces a rebuild of the TreeListView rows.
			zwaveListView.EndUpdate();
			BuildDeviceList();

			// Reselect the selected binding if needed.
			if (SelectedBinding != null) {
				// The previous selection is selected again by index if it is still in the rebuilt
				// list, and scrolled into view.
				int index = zwaveListView.IndexOf(SelectedBinding);
				if (index > -1) {
					zwaveListView.SelectedIndex = index;
					zwaveListView.SelectedItem.EnsureVisible();
				}
			}
		}

		/// <summary>
		/// Update the panel contents with settings read in elsewhere.
		/// </summary>
		internal void UpdatePanelSettings() {
			string setting = string.Empty;
			// Reads back the keys written on Leave; checking treeRadioButton switches the view
			// through the list button's handler, and missing or empty entries leave the current
			// state.
			if (ConnectionsView.Instance.Settings.TryGetValue("ZWaveTreeMode", out setting) && !string.IsNullOrEmpty(setting)) {
				treeRadioButton.Checked = Convert.ToBoolean(setting);
			}

			// read in tree settings
			string treeSettings = string.Empty;
			if (ConnectionsView.Instance.Settings.TryGetValue("ZWaveBindingSettings", out treeSettings) && !string.IsNullOrEmpty(treeSettings)) {
				// The Base64 text is decoded back to the bytes SaveState produced and restored
				// onto the list.
				zwaveListView.RestoreState(Convert.FromBase64String(treeSettings));
			}

			zwaveListView.RebuildColumns();
		}

		/// <summary>
		/// Work on the selection changed event.
		/// </summary>
		private void availableTreeView_SelectionChanged(object sender, EventArgs e) {
			// Remove Failed is offered only for nodes with no Name, that is nodes not built from a
			// project connection; mesh rows and named nodes disable it.
			ZwaveNode node = availableTreeView.SelectedObject as ZwaveNode;
			if (node != null && string.IsNullOrEmpty(node.Name)) {
				nodeRemoveFailedToolStripMenuItem.Enabled = true;
			} else {
				nodeRemoveFailedToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Work on the Remove Failed Device menu item click event.
		/// </summary>
		private void nodeRemoveFailedToolStripMenuItem_Click(object sender, EventArgs e) {
			// Acts on the first selected row, the only one since the tree does not allow multiple
			// selection; it applies the same controller checks as adding, then asks through the
			// system's message box before the agent removes the node by address.
			if (availableTreeView.SelectedObjects.Count > 0) {
				IZWaveController controller = ZwaveAgent.ZWaveControllers.FirstOrDefault(zc => zc.Selected == true &&
					(zc.Status == ZWaveDaemonStatus.ActiveSecured ||
						zc.Status == ZWaveDaemonStatus.ActiveUnsecured ||
						zc.Status == ZWaveDaemonStatus.ActiveSecured2 ||
						zc.Status == ZWaveDaemonStatus.ActiveSecuredLocked));

				if (controller == null) {
					MessageBox.Show(this, "Remove Failed cannot be performed without a selected and secure Z-Wave controller.", "Remove Failed Mode Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				if (controller.Role.HasFlag(ZWaveControllerRole.SecondaryController)) {
					MessageBox.Show(this, "Remove Failed cannot be performed with a secondary Z-Wave controller.", "Remove Failed Mode Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				ZwaveNode node = availableTreeView.SelectedObjects[0] as ZwaveNode;
				if (node != null) {
					string messageToShow = "Remove Failed Device can generate network conflicts in cases where the removed device later returns to the network. Remove Failed Device should only be performed when a device is no longer capable of use within the system. Attempting to add a device to the network that has been previously replaced using this feature requires resetting that device using hardware reset first, prior to adding the device back to the network.\r\rAre you sure you want to remove this failed device?";
					if (C4System.Instance.ShowMessageBox(messageToShow, "Remove failed device", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes) {
						ZwaveAgent.RemoveFailed(node.Uuid);
					}

				}
			}
		}

		/// <summary>
		/// Work on the remove failed event.
		/// </summary>
		private void ZwaveAgent_ZWaveRemoveFailedEvent(string result, string status) {
			if (!IsHandleCreated || Disposing || IsDisposed)
				return;

			// If this isn't the thread that made the handle, invoke it properly.
			if (InvokeRequired) {
				BeginInvoke((ZWaveRemoveFailedHandler)ZwaveAgent_ZWaveRemoveFailedEvent, new object[] { result, status });
				return;
			}

			// Success rebuilds the tree, and "inProgress" or "inProcess" are ignored as interim;
			// anything else shows a message, checking "busy" first, then status "nodeNotFailed",
			// otherwise the raw result and status, and rebuilds.
			if (result == "success") {
				BuildZwaveTree();
			} else if (!(result == "inProgress" || result == "inProcess")) {
				if (result == "busy") {
					MessageBox.Show(this, "Z-Wave Agent is busy.", "Z-Wave Agent Busy", MessageBoxButtons.OK, MessageBoxIcon.Error);
				} else if (status == "nodeNotFailed") {
					MessageBox.Show(this, "The Remove Failed action could not complete. Node is not in failed state.", "Remove Failed Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				} else {
					MessageBox.Show(this, "The Remove Failed action could not complete. Result: " + result + " Status: " + status + ".", "Remove Failed Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				BuildZwaveTree();
			}
		}

		/// <summary>
		/// Work on the daemon status change event.
		/// </summary>
		private void ZwaveAgent_ZWaveDaemonStatusEvent(string result, int deviceId, string homeId, ZWaveDaemonStatus status, ZWaveDaemonStatusDetail detail) {
			// Any daemon status change rebuilds the tree; the event's arguments are not read, and
			// BuildZwaveTree marshals to the UI thread itself.
			BuildZwaveTree();
		}

		/// <summary>
		/// Work on the device status change event.
		/// </summary>
		private void ZwaveAgent_ZWaveDeviceStatusEvent(string uuid, string networkStatus, string deviceStatus, string deviceLights, string securityStatus, string wakeStatus,
			bool driverEnabled) {
			// The status-only node merges into an existing node with the same Uuid or is added as
			// new; AddDiscoveredDevice marshals to the UI thread itself.
			AddDiscoveredDevice(new ZwaveNode(uuid, networkStatus, deviceStatus, deviceLights, securityStatus, wakeStatus, driverEnabled));
		}

		/// <summary>
		/// Work on the Request NeighborUpdate click event.
		/// </summary>
		private void requestNeighborUpdateToolStripMenuItem_Click(object sender, EventArgs e) {
			if (availableTreeView.SelectedObjects.Count > 0) {
				// Same controller checks as Remove Failed; a selected mesh row instead of a node
				// sends nothing.
				IZWaveController controller = ZwaveAgent.ZWaveControllers.FirstOrDefault(zc => zc.Selected == true &&
					(zc.Status == ZWaveDaemonStatus.ActiveSecured ||
						zc.Status == ZWaveDaemonStatus.ActiveUnsecured ||
						zc.Status == ZWaveDaemonStatus.ActiveSecured2 ||
						zc.Status == ZWaveDaemonStatus.ActiveSecuredLocked));

				if (controller == null) {
					MessageBox.Show(this, "Neighbor Update cannot be performed without a selected and secure Z-Wave controller.", "Neighbor Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				if (controller.Role.HasFlag(ZWaveControllerRole.SecondaryController)) {
					MessageBox.Show(this, "Neighbor Update cannot be performed with a secondary Z-Wave controller.", "Neighbor Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				ZwaveNode node = availableTreeView.SelectedObjects[0] as ZwaveNode;
				if (node != null) {
					ZwaveAgent.RequestNeighborUpdate(node.Uuid);
				}
			}
		}

		/// <summary>
		/// Collapse all rooms in the treelist.
		/// </summary>
		private void collapseToRoomToolStripMenuItem_Click(object sender, EventArgs e) {
			// Collapses every room to its header row; BeginUpdate and EndUpdate keep it to one
			// redraw.
			zwaveListView.BeginUpdate();
			zwaveListView.CollapseAll();
			zwaveListView.EndUpdate();
		}

		/// <summary>
		/// Expand all rooms in the treelist.
		/// </summary>
		private void expandAllToolStripMenuItem_Click(object sender, EventArgs e) {
			zwaveListView.BeginUpdate();
			zwaveListView.ExpandAll();
			zwaveListView.EndUpdate();
		}

		/// <summary>
		/// Work on menu opening event.
		/// </summary>
		private void devicesMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			// In list mode the menu needs a selected row; in tree mode it always opens so Collapse
			// All and Expand All stay reachable, and the separator shows only when a row is
			// selected.
			if (zwaveListView.SelectedItem == null && !m_treeMode) {
				e.Cancel = true;
			}

			toolStripSeparator1.Visible = m_treeMode && zwaveListView.SelectedItem != null;
			collapseToRoomToolStripMenuItem.Visible
				= expandAllToolStripMenuItem.Visible
				= m_treeMode;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			// Managed cleanup detaches from the system and agent events before disposing the
			// components; with disposing false only the base runs.
			if( disposing ) {
				RemoveEventHandlers();
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_deviceSubHeader1 = new Quasario.Designer.Controls.GradientPanel();
            this.listRadioButton = new System.Windows.Forms.RadioButton();
            this.treeRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.zwaveListView = new BrightIdeasSoftware.TreeListView();
            this.deviceColumn = new BrightIdeasSoftware.OLVColumn();
            this.roomColumn = new BrightIdeasSoftware.OLVColumn();
            this.typeColumn = new BrightIdeasSoftware.OLVColumn();
            this.addressColumn = new BrightIdeasSoftware.OLVColumn();
            this.devicesMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.identifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.collapseToRoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gradientPanel3 = new Quasario.Designer.Controls.GradientPanel();
            this.disconnectallButton = new System.Windows.Forms.Button();
            this.disconnectButton = new System.Windows.Forms.Button();
            this.identifyButton = new System.Windows.Forms.Button();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.availableTreeView = new BrightIdeasSoftware.TreeListView();
            this.availablenodeColumn = new BrightIdeasSoftware.OLVColumn();
            this.healthColumn = new BrightIdeasSoftware.OLVColumn();
            this.nodesMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nodeRemoveFailedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestNeighborUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gradientPanel4 = new Quasario.Designer.Controls.GradientPanel();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.gradientPanel2 = new Quasario.Designer.Controls.GradientPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.m_deviceSubHeader1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zwaveListView)).BeginInit();
            this.devicesMenuStrip.SuspendLayout();
            this.gradientPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableTreeView)).BeginInit();
            this.nodesMenuStrip.SuspendLayout();
            this.gradientPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_deviceSubHeader1);
            this.splitContainer1.Panel1.Controls.Add(this.zwaveListView);
            this.splitContainer1.Panel1.Controls.Add(this.gradientPanel3);
            this.splitContainer1.Panel1.Controls.Add(this.gradientPanel1);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintBorder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.availableTreeView);
            this.splitContainer1.Panel2.Controls.Add(this.gradientPanel4);
            this.splitContainer1.Panel2.Controls.Add(this.gradientPanel2);
            this.splitContainer1.Size = new System.Drawing.Size(778, 454);
            this.splitContainer1.SplitterDistance = 513;
            this.splitContainer1.TabIndex = 0;
            // 
            // m_deviceSubHeader1
            // 
            this.m_deviceSubHeader1.Controls.Add(this.listRadioButton);
            this.m_deviceSubHeader1.Controls.Add(this.treeRadioButton);
            this.m_deviceSubHeader1.Controls.Add(this.label1);
            this.m_deviceSubHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_deviceSubHeader1.HasBottomBorder = true;
            this.m_deviceSubHeader1.HasTopBorder = false;
            this.m_deviceSubHeader1.Location = new System.Drawing.Point(0, 46);
            this.m_deviceSubHeader1.Name = "m_deviceSubHeader1";
            this.m_deviceSubHeader1.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.m_deviceSubHeader1.Size = new System.Drawing.Size(513, 23);
            this.m_deviceSubHeader1.TabIndex = 2;
            // 
            // listRadioButton
            // 
            this.listRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.listRadioButton.AutoSize = true;
            this.listRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.listRadioButton.Location = new System.Drawing.Point(464, 2);
            this.listRadioButton.Name = "listRadioButton";
            this.listRadioButton.Size = new System.Drawing.Size(41, 17);
            this.listRadioButton.TabIndex = 10;
            this.listRadioButton.TabStop = true;
            this.listRadioButton.Text = "List";
            this.listRadioButton.UseVisualStyleBackColor = false;
            this.listRadioButton.CheckedChanged += new System.EventHandler(this.viewRadioButtons_CheckedChanged);
            // 
            // treeRadioButton
            // 
            this.treeRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.treeRadioButton.AutoSize = true;
            this.treeRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.treeRadioButton.Location = new System.Drawing.Point(411, 2);
            this.treeRadioButton.Name = "treeRadioButton";
            this.treeRadioButton.Size = new System.Drawing.Size(47, 17);
            this.treeRadioButton.TabIndex = 9;
            this.treeRadioButton.TabStop = true;
            this.treeRadioButton.Text = "Tree";
            this.treeRadioButton.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(364, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "View as: ";
            // 
            // zwaveListView
            // 
            this.zwaveListView.AllColumns.Add(this.deviceColumn);
            this.zwaveListView.AllColumns.Add(this.roomColumn);
            this.zwaveListView.AllColumns.Add(this.typeColumn);
            this.zwaveListView.AllColumns.Add(this.addressColumn);
            this.zwaveListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zwaveListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.deviceColumn,
            this.roomColumn,
            this.typeColumn,
            this.addressColumn});
            this.zwaveListView.ContextMenuStrip = this.devicesMenuStrip;
            this.zwaveListView.FullRowSelect = true;
            this.zwaveListView.HideSelection = false;
            this.zwaveListView.Location = new System.Drawing.Point(0, 66);
            this.zwaveListView.Name = "zwaveListView";
            this.zwaveListView.OwnerDraw = true;
            this.zwaveListView.ShowCommandMenuOnRightClick = true;
            this.zwaveListView.ShowGroups = false;
            this.zwaveListView.ShowImagesOnSubItems = true;
            this.zwaveListView.ShowItemCountOnGroups = true;
            this.zwaveListView.Size = new System.Drawing.Size(513, 388);
            this.zwaveListView.TabIndex = 0;
            this.zwaveListView.UseCompatibleStateImageBehavior = false;
            this.zwaveListView.UseFilterIndicator = true;
            this.zwaveListView.UseFiltering = true;
            this.zwaveListView.View = System.Windows.Forms.View.Details;
            this.zwaveListView.VirtualMode = true;
            this.zwaveListView.ModelCanDrop += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.zwaveListView_ModelCanDrop);
            this.zwaveListView.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.zwaveListView_ModelDropped);
            this.zwaveListView.SelectionChanged += new System.EventHandler(this.zwaveListView_SelectionChanged);
            this.zwaveListView.SelectedIndexChanged += new System.EventHandler(this.zwaveListView_SelectedIndexChanged);
            this.zwaveListView.DoubleClick += new System.EventHandler(this.zwaveListView_DoubleClick);
            // 
            // deviceColumn
            // 
            this.deviceColumn.IsEditable = false;
            this.deviceColumn.MinimumWidth = 120;
            this.deviceColumn.Text = "Device";
            this.deviceColumn.Width = 150;
            // 
            // roomColumn
            // 
            this.roomColumn.AspectName = "";
            this.roomColumn.IsEditable = false;
            this.roomColumn.MinimumWidth = 100;
            this.roomColumn.Text = "Room";
            this.roomColumn.Width = 100;
            // 
            // typeColumn
            // 
            this.typeColumn.IsEditable = false;
            this.typeColumn.MinimumWidth = 160;
            this.typeColumn.Text = "Type";
            this.typeColumn.Width = 180;
            // 
            // addressColumn
            // 
            this.addressColumn.IsEditable = false;
            this.addressColumn.MinimumWidth = 100;
            this.addressColumn.Text = "Address";
            this.addressColumn.Width = 120;
            // 
            // devicesMenuStrip
            // 
            this.devicesMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.identifyToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripSeparator1,
            this.collapseToRoomToolStripMenuItem,
            this.expandAllToolStripMenuItem});
            this.devicesMenuStrip.Name = "devicesMenuStrip";
            this.devicesMenuStrip.Size = new System.Drawing.Size(153, 120);
            this.devicesMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.devicesMenuStrip_Opening);
            // 
            // identifyToolStripMenuItem
            // 
            this.identifyToolStripMenuItem.Name = "identifyToolStripMenuItem";
            this.identifyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.identifyToolStripMenuItem.ShowShortcutKeys = false;
            this.identifyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.identifyToolStripMenuItem.Text = "Identify";
            this.identifyToolStripMenuItem.Click += new System.EventHandler(this.identifyButton_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.disconnectToolStripMenuItem.ShowShortcutKeys = false;
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // collapseToRoomToolStripMenuItem
            // 
            this.collapseToRoomToolStripMenuItem.Name = "collapseToRoomToolStripMenuItem";
            this.collapseToRoomToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.collapseToRoomToolStripMenuItem.Text = "Collapse All";
            this.collapseToRoomToolStripMenuItem.Click += new System.EventHandler(this.collapseToRoomToolStripMenuItem_Click);
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.expandAllToolStripMenuItem.Text = "Expand All";
            this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.expandAllToolStripMenuItem_Click);
            // 
            // gradientPanel3
            // 
            this.gradientPanel3.Controls.Add(this.disconnectallButton);
            this.gradientPanel3.Controls.Add(this.disconnectButton);
            this.gradientPanel3.Controls.Add(this.identifyButton);
            this.gradientPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel3.HasBottomBorder = true;
            this.gradientPanel3.HasTopBorder = false;
            this.gradientPanel3.Location = new System.Drawing.Point(0, 23);
            this.gradientPanel3.Name = "gradientPanel3";
            this.gradientPanel3.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.gradientPanel3.Size = new System.Drawing.Size(513, 23);
            this.gradientPanel3.TabIndex = 1;
            // 
            // disconnectallButton
            // 
            this.disconnectallButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.disconnectallButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.disconnectallButton.Location = new System.Drawing.Point(381, 2);
            this.disconnectallButton.Name = "disconnectallButton";
            this.disconnectallButton.Size = new System.Drawing.Size(127, 19);
            this.disconnectallButton.TabIndex = 4;
            this.disconnectallButton.Text = "Disconnect All Z-Wave";
            this.disconnectallButton.UseVisualStyleBackColor = false;
            this.disconnectallButton.Click += new System.EventHandler(this.disconnectallButton_Click);
            // 
            // disconnectButton
            // 
            this.disconnectButton.Enabled = false;
            this.disconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.disconnectButton.Location = new System.Drawing.Point(84, 2);
            this.disconnectButton.Name = "disconnectButton";
            this.disconnectButton.Size = new System.Drawing.Size(75, 19);
            this.disconnectButton.TabIndex = 1;
            this.disconnectButton.Text = "Disconnect";
            this.disconnectButton.UseVisualStyleBackColor = false;
            this.disconnectButton.Click += new System.EventHandler(this.disconnectButton_Click);
            // 
            // identifyButton
            // 
            this.identifyButton.Enabled = false;
            this.identifyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.identifyButton.Location = new System.Drawing.Point(3, 2);
            this.identifyButton.Name = "identifyButton";
            this.identifyButton.Size = new System.Drawing.Size(75, 19);
            this.identifyButton.TabIndex = 0;
            this.identifyButton.Text = "Identify";
            this.identifyButton.UseVisualStyleBackColor = false;
            this.identifyButton.Click += new System.EventHandler(this.identifyButton_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Title;
            this.gradientPanel1.Size = new System.Drawing.Size(513, 23);
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.Text = "Z-Wave Network Connections";
            // 
            // availableTreeView
            // 
            this.availableTreeView.AllColumns.Add(this.availablenodeColumn);
            this.availableTreeView.AllColumns.Add(this.healthColumn);
            this.availableTreeView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.availablenodeColumn,
            this.healthColumn});
            this.availableTreeView.ContextMenuStrip = this.nodesMenuStrip;
            this.availableTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.availableTreeView.EmptyListMsg = "No Z-Wave Information Found.";
            this.availableTreeView.EmptyListMsgFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.availableTreeView.FullRowSelect = true;
            this.availableTreeView.IsSimpleDragSource = true;
            this.availableTreeView.Location = new System.Drawing.Point(0, 46);
            this.availableTreeView.MultiSelect = false;
            this.availableTreeView.Name = "availableTreeView";
            this.availableTreeView.OwnerDraw = true;
            this.availableTreeView.SelectAllOnControlA = false;
            this.availableTreeView.SelectColumnsMenuStaysOpen = false;
            this.availableTreeView.SelectColumnsOnRightClick = false;
            this.availableTreeView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.availableTreeView.ShowGroups = false;
            this.availableTreeView.ShowImagesOnSubItems = true;
            this.availableTreeView.ShowItemToolTips = true;
            this.availableTreeView.Size = new System.Drawing.Size(261, 408);
            this.availableTreeView.TabIndex = 0;
            this.availableTreeView.UseCompatibleStateImageBehavior = false;
            this.availableTreeView.View = System.Windows.Forms.View.Details;
            this.availableTreeView.VirtualMode = true;
            this.availableTreeView.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.availableTreeView_CellToolTipShowing);
            this.availableTreeView.SelectionChanged += new System.EventHandler(this.availableTreeView_SelectionChanged);
            // 
            // availablenodeColumn
            // 
            this.availablenodeColumn.AspectName = "DisplayName";
            this.availablenodeColumn.FillsFreeSpace = true;
            this.availablenodeColumn.Groupable = false;
            this.availablenodeColumn.IsEditable = false;
            this.availablenodeColumn.Text = "Nodes";
            this.availablenodeColumn.Width = 200;
            // 
            // healthColumn
            // 
            this.healthColumn.AspectName = "";
            this.healthColumn.Groupable = false;
            this.healthColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.healthColumn.ImageAspectName = "NetworkStatusImage";
            this.healthColumn.IsEditable = false;
            this.healthColumn.Searchable = false;
            this.healthColumn.Text = "Online";
            this.healthColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.healthColumn.UseFiltering = false;
            this.healthColumn.Width = 50;
            // 
            // nodesMenuStrip
            // 
            this.nodesMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeRemoveFailedToolStripMenuItem,
            this.requestNeighborUpdateToolStripMenuItem});
            this.nodesMenuStrip.Name = "devicesMenuStrip";
            this.nodesMenuStrip.Size = new System.Drawing.Size(211, 70);
            // 
            // nodeRemoveFailedToolStripMenuItem
            // 
            this.nodeRemoveFailedToolStripMenuItem.Name = "nodeRemoveFailedToolStripMenuItem";
            this.nodeRemoveFailedToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.nodeRemoveFailedToolStripMenuItem.Text = "Remove Failed Device";
            this.nodeRemoveFailedToolStripMenuItem.Click += new System.EventHandler(this.nodeRemoveFailedToolStripMenuItem_Click);
            // 
            // requestNeighborUpdateToolStripMenuItem
            // 
            this.requestNeighborUpdateToolStripMenuItem.Name = "requestNeighborUpdateToolStripMenuItem";
            this.requestNeighborUpdateToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.requestNeighborUpdateToolStripMenuItem.Text = "Request Neighbor Update";
            this.requestNeighborUpdateToolStripMenuItem.Click += new System.EventHandler(this.requestNeighborUpdateToolStripMenuItem_Click);
            // 
            // gradientPanel4
            // 
            this.gradientPanel4.Controls.Add(this.addButton);
            this.gradientPanel4.Controls.Add(this.removeButton);
            this.gradientPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel4.HasBottomBorder = true;
            this.gradientPanel4.HasTopBorder = false;
            this.gradientPanel4.Location = new System.Drawing.Point(0, 23);
            this.gradientPanel4.Name = "gradientPanel4";
            this.gradientPanel4.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.gradientPanel4.Size = new System.Drawing.Size(261, 23);
            this.gradientPanel4.TabIndex = 0;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addButton.Location = new System.Drawing.Point(102, 2);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 19);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = false;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.removeButton.Location = new System.Drawing.Point(183, 2);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 19);
            this.removeButton.TabIndex = 1;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = false;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel2.HasBottomBorder = true;
            this.gradientPanel2.HasTopBorder = false;
            this.gradientPanel2.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.PanelType = Quasario.Designer.Controls.GradientPanelType.Title;
            this.gradientPanel2.Size = new System.Drawing.Size(261, 23);
            this.gradientPanel2.TabIndex = 0;
            this.gradientPanel2.Text = "Available Devices";
            // 
            // ZWaveBindingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ZWaveBindingPanel";
            this.Size = new System.Drawing.Size(778, 454);
            this.Load += new System.EventHandler(this.ZWaveBindingPanel_Load);
            this.Leave += new System.EventHandler(this.ZWaveBindingPanel_Leave);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.m_deviceSubHeader1.ResumeLayout(false);
            this.m_deviceSubHeader1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zwaveListView)).EndInit();
            this.devicesMenuStrip.ResumeLayout(false);
            this.gradientPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.availableTreeView)).EndInit();
            this.nodesMenuStrip.ResumeLayout(false);
            this.gradientPanel4.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private SplitContainer splitContainer1;
		private GradientPanel gradientPanel1;
		private GradientPanel gradientPanel2;
		private GradientPanel gradientPanel3;
		private GradientPanel gradientPanel4;
		private Button identifyButton;
		private Button disconnectallButton;
		private Button disconnectButton;
		/// <summary>
		/// Binding view on the left; a TreeListView so that tree mode can show room rows with their
		/// devices as children.
		/// </summary>
		private TreeListView zwaveListView;
		private OLVColumn roomColumn;
		private OLVColumn deviceColumn;
		private OLVColumn typeColumn;
		private OLVColumn addressColumn;
		private Button removeButton;
		/// <summary>
		/// Mesh and node view on the right; its rows are the drag source for creating bindings.
		/// </summary>
		private TreeListView availableTreeView;
		private OLVColumn availablenodeColumn;
		private ContextMenuStrip devicesMenuStrip;
		private ToolStripMenuItem identifyToolStripMenuItem;
		private ToolStripMenuItem disconnectToolStripMenuItem;
		private Button addButton;
		private GradientPanel m_deviceSubHeader1;
		private RadioButton listRadioButton;
		private RadioButton treeRadioButton;
		private Label label1;
		private ContextMenuStrip nodesMenuStrip;
		private ToolStripMenuItem nodeRemoveFailedToolStripMenuItem;
		/// <summary>
		/// Shows NetworkStatusImage for each row and sorts through HealthComparer.
		/// </summary>
		private OLVColumn healthColumn;
		private ToolStripMenuItem requestNeighborUpdateToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem collapseToRoomToolStripMenuItem;
		private ToolStripMenuItem expandAllToolStripMenuItem;
    }
}
