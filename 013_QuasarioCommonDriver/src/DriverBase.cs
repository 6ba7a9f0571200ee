// DriverBase, the IDriver base class that every driver part derives from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Raised when the installer renames the device. The new name is passed.
	/// </summary>
	public delegate void NameChangedEventHandler(string name);

	/// <summary>
	/// Raised when a driver's current state changes, with the driver whose state moved.
	/// </summary>
	public delegate void StateChangedEventHandler(DriverBase driver);

	/// <summary>
	/// Base of every driver. It keeps the driver's commands, conditionals, events, connections,
	/// capabilities and configuration values, reads the driver file named by ConfigDataFilePath,
	/// writes its configuration XML (GetConfigData) and reads it back (LoadConfigData), and builds
	/// the designer pages through CreateControl. Everything sent to the device goes out through
	/// the SendToDevice and SendToDeviceEx events; everything the device sends back arrives in
	/// OnDataToUI, which hands it to the registered data handlers and then to OnDataFromDriver.
	/// </summary>
	public partial class DriverBase : IDriver
	{
		#region IDriver events
		public event SendToDeviceEventHandler SendToDevice;
		public event SendToDeviceExEventHandler SendToDeviceEx;
		public event DataFromDeviceEventHandler DataFromDevice;
		public event GetDevicesByTypeEventHandler GetDevicesByType;
		public event GetControllersEventHandler GetControllers;
		public event GetDirectorAddressEventHandler GetDirectorAddress;
		public event LoadImageEventHandler LoadImage;
		public event SaveImageEventHandler SaveImage;
		public event MediaScanningProgressChangedEventHandler MediaScanningProgressChanged;
		#endregion

		#region Driver events
		public event NameChangedEventHandler NameChanged;
		public event AVConnectionsChangedHandler AVConnectionsChanged;
		public event CapabilitiesChangedHandler CapabilitiesChanged;
		public event StateChangedEventHandler StateChanged;
		#endregion

		#region Members
		/// <summary>
		/// The drivers' shared logger.
		/// </summary>
		protected static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(typeof(DriverBase));

		private readonly string m_driverID;
		private readonly string m_control;
		private string m_serviceType;
		private string m_name;
		private int m_deviceID = -1;
		private string m_smallImage = "";
		private string m_largeImage = "";
		private string m_configDataFilePath = "";
		private string m_model = "";
		private string m_manufacturer = "";
		private string m_createdBy = "";
		private string m_driverVersion = "";

		private readonly DriverCommandList m_commands = new DriverCommandList();
		private readonly DriverConditionalList m_conditionals = new DriverConditionalList();
		/// <summary>
		/// The driver's events. Parts add to it directly or through Events.
		/// </summary>
		protected DriverEventList m_events = new DriverEventList();
		private readonly DriverConnectionList m_connections = new DriverConnectionList();
		private readonly DriverStateList m_states = new DriverStateList();
		private DriverState m_currentState;

		/// <summary>
		/// The capabilities element of the driver; each child is one capability, its element name
		/// the key and its text the value.
		/// </summary>
		private readonly XmlDocument m_capabilityDoc = new XmlDocument();
		private XmlElement m_capabilities;

		/// <summary>
		/// Configuration values kept by key, in the order they were added.
		/// </summary>
		private readonly List<KeyValuePair<string, string>> m_configs = new List<KeyValuePair<string, string>>();

		private readonly Dictionary<string, List<DataFromUIHandler>> m_dataHandlers = new Dictionary<string, List<DataFromUIHandler>>();
		private readonly Dictionary<string, List<DataFromUIXMLHandler>> m_xmlHandlers = new Dictionary<string, List<DataFromUIXMLHandler>>();
		private readonly Dictionary<string, List<DataFromUIHandler>> m_dataHooks = new Dictionary<string, List<DataFromUIHandler>>();
		private int m_gettingFromDevice;
		/// <summary>Set while OnDataToUI calls OnDataFromDriver (its handlers have run).</summary>
		private int m_inDataToUI;
		private int m_mediaCount = -1;
		private MediaTypes? m_mediaTypes;
		#endregion

		#region Constructors
		public DriverBase(string DriverID, string Control)
			: this(DriverID, Control, Control)
		{
		}

		/// <summary>
		/// DriverID identifies the driver code, Control is the driver's control name (the name of
		/// its driver file without extension) and ServiceType the kind of device it drives.
		/// </summary>
		public DriverBase(string DriverID, string Control, string ServiceType)
		{
			m_driverID = DriverID;
			m_control = Control;
			m_serviceType = ServiceType;
			m_name = Control;
			m_capabilities = m_capabilityDoc.CreateElement("capabilities");
			m_capabilityDoc.AppendChild(m_capabilities);
		}
		#endregion

		#region Identity
		public string DriverID
		{
			get { return m_driverID; }
		}

		/// <summary>
		/// The driver's control name, as given to the constructor.
		/// </summary>
		public string Control
		{
			get { return m_control; }
		}

		public virtual string Name
		{
			get { return m_name; }
			set
			{
				if (m_name != value)
				{
					m_name = value;
					if (NameChanged != null)
						NameChanged(m_name);
				}
			}
		}

		public int DeviceID
		{
			get { return m_deviceID; }
			set { m_deviceID = value; }
		}

		public string SmallImage
		{
			get { return m_smallImage; }
			set { m_smallImage = value ?? ""; }
		}

		public string LargeImage
		{
			get { return m_largeImage; }
			set { m_largeImage = value ?? ""; }
		}

		public string ServiceType
		{
			get { return m_serviceType; }
			set { m_serviceType = value; }
		}

		public virtual string Model
		{
			get { return m_model; }
			set { m_model = value ?? ""; }
		}

		public virtual string Manufacturer
		{
			get { return m_manufacturer; }
			set { m_manufacturer = value ?? ""; }
		}

		/// <summary>
		/// The creator named in the driver file, "" when it names none.
		/// </summary>
		public string CreatedBy
		{
			get { return m_createdBy; }
		}

		/// <summary>
		/// The version text of the driver file, "" when it has none.
		/// </summary>
		public string DriverVersion
		{
			get { return m_driverVersion; }
			set { m_driverVersion = value ?? ""; }
		}

		/// <summary>
		/// Adds one to the driver version when it is a whole number; other texts start at "1".
		/// </summary>
		public void IncrementVersion()
		{
			int version;
			if (int.TryParse(m_driverVersion, out version))
				m_driverVersion = (version + 1).ToString();
			else
				m_driverVersion = "1";
		}

		public string[] GetServiceType()
		{
			return new string[] { m_serviceType };
		}

		public string GetServiceTypeName()
		{
			return m_serviceType;
		}

		/// <summary>
		/// Path of the driver file. Setting it reads the file: name (unless the device was
		/// renamed), model, manufacturer, creator, version, images, capabilities, connections, events.
		/// Its config element is not read here: the client hands it to LoadConfigData. A missing
		/// file changes nothing.
		/// </summary>
		public string ConfigDataFilePath
		{
			get { return m_configDataFilePath; }
			set
			{
				m_configDataFilePath = value ?? "";
				if (m_configDataFilePath.Length > 0 && File.Exists(m_configDataFilePath))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(m_configDataFilePath);
					LoadDriverFile(doc.DocumentElement);
				}
			}
		}

		/// <summary>
		/// Reads a driver file's root element (devicedata): the identity elements, capabilities,
		/// connections and events (keyed by id; an event read again replaces the older one).
		/// </summary>
		protected virtual void LoadDriverFile(XmlNode root)
		{
			if (root == null)
				return;
			XmlNode node = root.SelectSingleNode("name");
			if (node != null && m_name == m_control)
				m_name = node.InnerText.Trim();
			node = root.SelectSingleNode("model");
			if (node != null)
				m_model = node.InnerText.Trim();
			node = root.SelectSingleNode("manufacturer");
			if (node != null)
				m_manufacturer = node.InnerText.Trim();
			node = root.SelectSingleNode("creator");
			if (node != null)
				m_createdBy = node.InnerText.Trim();
			node = root.SelectSingleNode("version");
			if (node != null)
				m_driverVersion = node.InnerText.Trim();
			node = root.SelectSingleNode("small");
			if (node != null)
				m_smallImage = node.InnerText.Trim();
			node = root.SelectSingleNode("large");
			if (node != null)
				m_largeImage = node.InnerText.Trim();

			node = root.SelectSingleNode("capabilities");
			if (node != null)
				LoadCapabilities(node);

			node = root.SelectSingleNode("connections");
			if (node != null)
				LoadConnections(node);

			foreach (XmlNode eventNode in root.SelectNodes("events/event"))
			{
				DriverEvent driverEvent = new DriverEvent(eventNode);
				m_events[driverEvent.ID] = driverEvent;
			}
		}
		#endregion

		#region Commands, conditionals, events, connections, states
		public DriverCommandList Commands
		{
			get { return m_commands; }
		}

		public DriverConditionalList Conditionals
		{
			get { return m_conditionals; }
		}

		public DriverEventList Events
		{
			get { return m_events; }
		}

		/// <summary>
		/// Events the driver learns at run time (from the device). None by default.
		/// </summary>
		public virtual DriverEventList DynamicEvents
		{
			get { return new DriverEventList(); }
		}

		public DriverConnectionList Connections
		{
			get { return m_connections; }
		}

		public DriverStateList States
		{
			get { return m_states; }
		}

		/// <summary>
		/// The state last chosen with SetState, null before the first.
		/// </summary>
		public DriverState CurrentState
		{
			get { return m_currentState; }
		}

		/// <summary>
		/// Makes the state with this ID current; an unknown ID changes nothing.
		/// </summary>
		public void SetState(int id)
		{
			DriverState state = m_states[id];
			if (state == null || state == m_currentState)
				return;
			m_currentState = state;
			if (StateChanged != null)
				StateChanged(this);
		}

		/// <summary>
		/// Adds a connection (replacing one with the same ID) and tells listeners.
		/// </summary>
		public void AddConnection(DriverConnection connection)
		{
			if (connection == null)
				return;
			if (m_connections.Contains(connection.ID))
				m_connections.Remove(connection.ID);
			m_connections.Add(connection);
			OnAVConnectionsChanged();
		}

		public void RemoveConnection(DriverConnection connection)
		{
			if (connection == null || !m_connections.Contains(connection.ID))
				return;
			m_connections.Remove(connection.ID);
			OnAVConnectionsChanged();
		}

		protected void OnAVConnectionsChanged()
		{
			if (AVConnectionsChanged != null)
				AVConnectionsChanged();
		}

		/// <summary>
		/// Consumer connections of the type (DriverConnection items), ordered by ID. Audio_Video
		/// also takes the audio and the video connections.
		/// </summary>
		public ArrayList GetInputs(ConnectionType type)
		{
			return GetConnections(type, true);
		}

		public ArrayList GetInputs()
		{
			return GetConnections(null, true);
		}

		/// <summary>
		/// Provider connections of the type, ordered by ID.
		/// </summary>
		public ArrayList GetOutputs(ConnectionType type)
		{
			return GetConnections(type, false);
		}

		public ArrayList GetOutputs()
		{
			return GetConnections(null, false);
		}

		private ArrayList GetConnections(ConnectionType? type, bool consumer)
		{
			List<DriverConnection> list = new List<DriverConnection>();
			foreach (DriverConnection connection in m_connections.Values)
			{
				if (connection.Consumer != consumer)
					continue;
				if (type == null || connection.Type == type.Value
					|| (type.Value == ConnectionType.Audio_Video && connection.IsAV()))
				{
					list.Add(connection);
				}
			}
			list.Sort();
			return new ArrayList(list);
		}

		/// <summary>
		/// The first free connection ID of the type's range: control connections from 1, video
		/// from 1000 (inputs) or 2000 (outputs), audio from 3000 or 4000, audio/video from 5000,
		/// room connections from 7000 and the rest from 8000.
		/// </summary>
		public int GetNextId(ConnectionType type, bool input)
		{
			int id;
			switch (type)
			{
				case ConnectionType.Control:
					id = 1;
					break;
				case ConnectionType.Video:
					id = input ? 1000 : 2000;
					break;
				case ConnectionType.Audio:
					id = input ? 3000 : 4000;
					break;
				case ConnectionType.Audio_Video:
				case ConnectionType.Proxy:
					id = 5000;
					break;
				case ConnectionType.Room:
					id = 7000;
					break;
				default:
					id = 8000;
					break;
			}
			while (m_connections.Contains(id))
				id++;
			return id;
		}

		/// <summary>
		/// IDs of the other connections sharing the physical port of the connection with this ID:
		/// the connections with the same name and the same consumer side. An unknown ID gives an
		/// empty list.
		/// </summary>
		public virtual List<int> GetSharedConnections(int id)
		{
			List<int> shared = new List<int>();
			DriverConnection connection = m_connections[id];
			if (connection == null)
				return shared;
			foreach (DriverConnection other in m_connections.Values)
			{
				if (other.ID != id && other.Name == connection.Name && other.Consumer == connection.Consumer)
					shared.Add(other.ID);
			}
			shared.Sort();
			return shared;
		}
		#endregion

		#region Capabilities
		public bool HasCapability(string key)
		{
			return FindCapability(key) != null;
		}

		/// <summary>
		/// The capability's text, or "" when the driver does not have it.
		/// </summary>
		public string GetCapability(string Key)
		{
			XmlNode node = FindCapability(Key);
			return node == null ? "" : node.InnerText.Trim();
		}

		/// <summary>
		/// The capability's text, or defaultValue when the driver does not have it.
		/// </summary>
		public string GetCapability(string key, string defaultValue)
		{
			XmlNode node = FindCapability(key);
			return node == null ? defaultValue : node.InnerText.Trim();
		}

		/// <summary>
		/// True when the capability is present and its text reads as true ("true", "True" or "1").
		/// </summary>
		public bool GetBoolCapability(string key)
		{
			string value = GetCapability(key);
			bool result;
			if (bool.TryParse(value, out result))
				return result;
			return value == "1";
		}

		/// <summary>
		/// The capability's element, so capabilities holding XML can be read; null when absent.
		/// </summary>
		public XmlNode GetCapabilityNode(string key)
		{
			return FindCapability(key);
		}

		/// <summary>
		/// Sets the capability's text, adding the capability when it is new.
		/// </summary>
		public void AddCapability(string key, string value)
		{
			XmlNode node = FindCapability(key);
			if (node == null)
			{
				node = m_capabilityDoc.CreateElement(key);
				m_capabilities.AppendChild(node);
			}
			node.InnerText = value ?? "";
			OnCapabilitiesChanged();
		}

		public void RemoveCapability(string key)
		{
			XmlNode node = FindCapability(key);
			if (node != null)
			{
				m_capabilities.RemoveChild(node);
				OnCapabilitiesChanged();
			}
		}

		private XmlNode FindCapability(string key)
		{
			if (string.IsNullOrEmpty(key))
				return null;
			foreach (XmlNode node in m_capabilities.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element && node.Name == key)
					return node;
			}
			return null;
		}

		/// <summary>
		/// Replaces or adds the capabilities found under the capabilities element.
		/// </summary>
		private void LoadCapabilities(XmlNode capabilitiesNode)
		{
			foreach (XmlNode child in capabilitiesNode.ChildNodes)
			{
				if (child.NodeType != XmlNodeType.Element)
					continue;
				XmlNode existing = FindCapability(child.Name);
				if (existing != null)
					m_capabilities.RemoveChild(existing);
				m_capabilities.AppendChild(m_capabilityDoc.ImportNode(child, true));
			}
			OnCapabilitiesChanged();
		}

		protected void OnCapabilitiesChanged()
		{
			if (CapabilitiesChanged != null)
				CapabilitiesChanged();
		}
		#endregion

		#region Configuration values
		/// <summary>
		/// Sets a configuration value, kept in the configuration XML.
		/// </summary>
		public void AddConfig(string key, string value)
		{
			for (int i = 0; i < m_configs.Count; i++)
			{
				if (m_configs[i].Key == key)
				{
					m_configs[i] = new KeyValuePair<string, string>(key, value ?? "");
					return;
				}
			}
			m_configs.Add(new KeyValuePair<string, string>(key, value ?? ""));
		}

		/// <summary>
		/// The configuration value, or null when it was never set.
		/// </summary>
		public string GetConfig(string key)
		{
			foreach (KeyValuePair<string, string> pair in m_configs)
			{
				if (pair.Key == key)
					return pair.Value;
			}
			return null;
		}

		public string GetConfig(string key, string defaultValue)
		{
			string value = GetConfig(key);
			return value ?? defaultValue;
		}

		public void RemoveConfig(string key)
		{
			m_configs.RemoveAll(pair => pair.Key == key);
		}
		#endregion

		#region Configuration XML
		/// <summary>
		/// Writes the driver's configuration: name, images, connections and configuration values,
		/// then whatever the part adds in OnSaveConfigData, then the capabilities. LoadConfigData
		/// reads the same shape back.
		/// </summary>
		public void GetConfigData(XmlWriter writer)
		{
			writer.WriteStartElement("config");
			writer.WriteElementString("name", m_name ?? "");
			writer.WriteElementString("small_image", m_smallImage);
			writer.WriteElementString("large_image", m_largeImage);
			if (m_model.Length > 0)
				writer.WriteElementString("model", m_model);
			if (m_manufacturer.Length > 0)
				writer.WriteElementString("manufacturer", m_manufacturer);
			if (m_driverVersion.Length > 0)
				writer.WriteElementString("version", m_driverVersion);

			writer.WriteStartElement("connections");
			ArrayList connections = new ArrayList(m_connections.Values);
			connections.Sort(new DriverConnectionIDComparer());
			foreach (DriverConnection connection in connections)
				connection.ToXml(writer);
			writer.WriteEndElement();

			if (m_configs.Count > 0)
			{
				writer.WriteStartElement("settings");
				foreach (KeyValuePair<string, string> pair in m_configs)
				{
					writer.WriteStartElement("setting");
					writer.WriteAttributeString("key", pair.Key);
					writer.WriteString(pair.Value);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}

			OnSaveConfigData(writer);

			// Written last: parts add capabilities in OnSaveConfigData (can_stop, media_count ...)
			// and expect them saved with it.
			writer.WriteStartElement("capabilities");
			foreach (XmlNode node in m_capabilities.ChildNodes)
				node.WriteTo(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads what GetConfigData wrote. The node may be the config element itself or an
		/// element holding it. Elements that are missing leave the current values.
		/// </summary>
		public virtual void LoadConfigData(XmlNode node)
		{
			if (node == null)
				return;
			if (node.Name != "config")
			{
				XmlNode inner = node.SelectSingleNode("config");
				if (inner != null)
					node = inner;
			}

			XmlNode child = node.SelectSingleNode("name");
			if (child != null && child.InnerText.Trim().Length > 0)
				m_name = child.InnerText.Trim();
			child = node.SelectSingleNode("small_image");
			if (child != null && child.InnerText.Trim().Length > 0)
				m_smallImage = child.InnerText.Trim();
			child = node.SelectSingleNode("large_image");
			if (child != null && child.InnerText.Trim().Length > 0)
				m_largeImage = child.InnerText.Trim();
			child = node.SelectSingleNode("model");
			if (child != null)
				m_model = child.InnerText.Trim();
			child = node.SelectSingleNode("manufacturer");
			if (child != null)
				m_manufacturer = child.InnerText.Trim();
			child = node.SelectSingleNode("version");
			if (child != null)
				m_driverVersion = child.InnerText.Trim();

			child = node.SelectSingleNode("capabilities");
			if (child != null)
				LoadCapabilities(child);

			child = node.SelectSingleNode("connections");
			if (child != null)
				LoadConnections(child);

			XmlNodeList settings = node.SelectNodes("settings/setting");
			foreach (XmlNode setting in settings)
			{
				XmlAttribute key = setting.Attributes["key"];
				if (key != null)
					AddConfig(key.Value, setting.InnerText);
			}

			OnLoadConfigData(node);
		}

		/// <summary>
		/// Replaces the connections with those listed; an empty list keeps the current ones.
		/// </summary>
		private void LoadConnections(XmlNode connectionsNode)
		{
			XmlNodeList list = connectionsNode.SelectNodes("connection");
			if (list.Count == 0)
				return;
			m_connections.Clear();
			foreach (XmlNode connectionNode in list)
			{
				DriverConnection connection = new DriverConnection(connectionNode);
				if (!m_connections.Contains(connection.ID))
					m_connections.Add(connection);
			}
			OnAVConnectionsChanged();
		}

		/// <summary>
		/// Called inside the config element after the base values are written; parts write their
		/// own elements here.
		/// </summary>
		protected virtual void OnSaveConfigData(XmlWriter writer)
		{
		}

		/// <summary>
		/// Called with the config element after the base values are read.
		/// </summary>
		protected virtual void OnLoadConfigData(XmlNode node)
		{
		}
		#endregion

		#region Talking to the device
		/// <summary>
		/// True while data from the device is being handled, so property setters know not to
		/// send the value back.
		/// </summary>
		public bool GettingFromDevice
		{
			get { return m_gettingFromDevice > 0; }
		}

		/// <summary>
		/// Sends the data to the device without waiting. Without a listener it is dropped.
		/// </summary>
		public void DataToDriver(string data)
		{
			if (SendToDevice != null)
				SendToDevice(data);
		}

		/// <summary>
		/// Sends the data and returns the device's reply, or null without a listener.
		/// </summary>
		public string DataToDriverEx(string data)
		{
			if (SendToDeviceEx != null)
				return SendToDeviceEx(data);
			return null;
		}

		/// <summary>
		/// Sends the command and returns the device's reply as XML, or null when there is no reply
		/// or it is not XML.
		/// </summary>
		public XmlNode DataToDriverEx(DriverCommand command)
		{
			string reply = DataToDriverEx(command.Data);
			if (string.IsNullOrEmpty(reply))
				return null;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(reply);
				return doc;
			}
			catch (XmlException)
			{
				return null;
			}
		}

		public void SendCommandToDriver(string CmdString)
		{
			DataToDriver(new DriverCommand(CmdString).Data);
		}

		public void SendCommandToDriver(string CmdString, string Param1Name, string Param1Value)
		{
			DriverCommand cmd = new DriverCommand(CmdString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			DataToDriver(cmd.Data);
		}

		public void SendCommandToDriver(string CmdString, string Param1Name, string Param1Value, string Param2Name, string Param2Value)
		{
			DriverCommand cmd = new DriverCommand(CmdString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			cmd.AddStaticParameter(Param2Name, Param2Value);
			DataToDriver(cmd.Data);
		}

		public void SendCommandToDriver(string CmdString, string Param1Name, string Param1Value, string Param2Name, string Param2Value, string Param3Name, string Param3Value)
		{
			DriverCommand cmd = new DriverCommand(CmdString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			cmd.AddStaticParameter(Param2Name, Param2Value);
			cmd.AddStaticParameter(Param3Name, Param3Value);
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sends the command with parameters given as name, value, name, value ...
		/// </summary>
		public void SendCommandToDriver(string CmdString, params string[] nameValuePairs)
		{
			DataToDriver(MakeCommand(CmdString, nameValuePairs).Data);
		}

		/// <summary>
		/// Sends the request with parameters given as name, value, name, value ... and returns the
		/// reply.
		/// </summary>
		public string SendRequestToDriver(string ReqString, params string[] nameValuePairs)
		{
			return DataToDriverEx(MakeCommand(ReqString, nameValuePairs).Data);
		}

		private static DriverCommand MakeCommand(string name, string[] nameValuePairs)
		{
			DriverCommand cmd = new DriverCommand(name);
			if (nameValuePairs != null)
			{
				for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
					cmd.AddStaticParameter(nameValuePairs[i], nameValuePairs[i + 1]);
			}
			return cmd;
		}

		public string SendRequestToDriver(string ReqString)
		{
			return DataToDriverEx(new DriverCommand(ReqString).Data);
		}

		public string SendRequestToDriver(string ReqString, string Param1Name, string Param1Value)
		{
			DriverCommand cmd = new DriverCommand(ReqString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			return DataToDriverEx(cmd.Data);
		}

		public string SendRequestToDriver(string ReqString, string Param1Name, string Param1Value, string Param2Name, string Param2Value)
		{
			DriverCommand cmd = new DriverCommand(ReqString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			cmd.AddStaticParameter(Param2Name, Param2Value);
			return DataToDriverEx(cmd.Data);
		}

		/// <summary>
		/// Parses the text as one XML document; null or empty text gives null.
		/// </summary>
		public static XmlDocument CreateDocument(string xml)
		{
			if (string.IsNullOrEmpty(xml))
				return null;
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(xml);
				return doc;
			}
			catch (XmlException ex)
			{
				throw new Exception("XML Parsing Error. XML follows:\r\n" + xml, ex);
			}
		}

		/// <summary>
		/// The handler gets the inner XML and attributes of every element with this name in the
		/// data the device sends.
		/// </summary>
		public void RegisterDeviceDataHandler(string tag, DataFromUIHandler handler)
		{
			AddHandler(m_dataHandlers, tag, handler);
		}

		/// <summary>
		/// The handler gets every element with this name in the data the device sends.
		/// </summary>
		public void RegisterDeviceXMLHandler(string tag, DataFromUIXMLHandler handler)
		{
			AddHandler(m_xmlHandlers, tag, handler);
		}

		/// <summary>
		/// Like RegisterDeviceDataHandler, but the hook runs before the other handlers of the
		/// message and while GettingFromDevice is false.
		/// </summary>
		public void RegisterDeviceDataHook(string tag, DataFromUIHandler handler)
		{
			AddHandler(m_dataHooks, tag, handler);
		}

		private static void AddHandler<T>(Dictionary<string, List<T>> table, string tag, T handler)
		{
			List<T> list;
			if (!table.TryGetValue(tag, out list))
			{
				list = new List<T>();
				table[tag] = list;
			}
			list.Add(handler);
		}

		/// <summary>
		/// Data from the device: runs the hooks, then the registered handlers (with
		/// GettingFromDevice set), then OnDataFromDriver, and raises DataFromDevice.
		/// </summary>
		public void OnDataToUI(string xml)
		{
			if (string.IsNullOrEmpty(xml))
				return;
			XmlDocument doc = Parse(xml);
			if (doc != null)
			{
				Dispatch(doc, m_dataHooks);
				RunHandlers(doc);
			}

			m_inDataToUI++;
			try
			{
				OnDataFromDriver(xml);
			}
			finally
			{
				m_inDataToUI--;
			}

			if (DataFromDevice != null)
				DataFromDevice(xml);
		}

		private static XmlDocument Parse(string xml)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				return doc;
			}
			catch (XmlException)
			{
				return null;
			}
		}

		private void RunHandlers(XmlDocument doc)
		{
			m_gettingFromDevice++;
			try
			{
				Dispatch(doc, m_dataHandlers);
				foreach (KeyValuePair<string, List<DataFromUIXMLHandler>> pair in m_xmlHandlers)
				{
					foreach (XmlNode node in doc.GetElementsByTagName(pair.Key))
					{
						foreach (DataFromUIXMLHandler handler in pair.Value.ToArray())
							handler(node);
					}
				}
			}
			finally
			{
				m_gettingFromDevice--;
			}
		}

		private static void Dispatch(XmlDocument doc, Dictionary<string, List<DataFromUIHandler>> table)
		{
			foreach (KeyValuePair<string, List<DataFromUIHandler>> pair in table)
			{
				foreach (XmlNode node in doc.GetElementsByTagName(pair.Key))
				{
					foreach (DataFromUIHandler handler in pair.Value.ToArray())
						handler(node.InnerXml, node.Attributes);
				}
			}
		}

		/// <summary>
		/// Parts override this to read what the device sent; from OnDataToUI the registered
		/// handlers have already run. A reply a part hands here itself (as after GET_SETUP) goes
		/// to the registered handlers.
		/// </summary>
		public virtual void OnDataFromDriver(string xml)
		{
			if (m_inDataToUI == 0 && !string.IsNullOrEmpty(xml))
			{
				XmlDocument doc = Parse(xml);
				if (doc != null)
					RunHandlers(doc);
			}
		}

		/// <summary>
		/// The Director's address as the client reports it, "" without a listener.
		/// </summary>
		public string GetDirectorIP()
		{
			if (GetDirectorAddress != null)
				return GetDirectorAddress() ?? "";
			return "";
		}

		/// <summary>
		/// The project's devices of the type, through the client; empty without a listener.
		/// </summary>
		public ArrayList GetDevices(string type)
		{
			if (GetDevicesByType != null)
				return GetDevicesByType(type) ?? new ArrayList();
			return new ArrayList();
		}

		/// <summary>
		/// The project's controllers, through the client; empty without a listener.
		/// </summary>
		public List<IDriver> GetAllControllers()
		{
			if (GetControllers != null)
				return GetControllers() ?? new List<IDriver>();
			return new List<IDriver>();
		}
		#endregion

		#region Kind and media
		public virtual bool IsController
		{
			get { return false; }
		}

		public virtual bool IsControllerProxy
		{
			get { return false; }
		}

		public virtual bool CanResizeCtrlCtrl
		{
			get { return false; }
		}

		/// <summary>
		/// Number of media (discs) the device holds; the capability media_count until set.
		/// </summary>
		public virtual int MediaCount
		{
			get
			{
				if (m_mediaCount >= 0)
					return m_mediaCount;
				int count;
				return int.TryParse(GetCapability("media_count"), out count) ? count : 0;
			}
			set { m_mediaCount = value; }
		}

		/// <summary>
		/// The kinds of media the device holds; the capability media_type (the number of the
		/// MediaTypes) until set.
		/// </summary>
		public virtual MediaTypes MediaTypes
		{
			get
			{
				if (m_mediaTypes.HasValue)
					return m_mediaTypes.Value;
				int types;
				return int.TryParse(GetCapability("media_type"), out types) ? (MediaTypes)types : MediaTypes.None;
			}
			set { m_mediaTypes = value; }
		}

		public virtual bool CanIdentifyMedia
		{
			get { return false; }
		}

		public virtual bool HideInMedia
		{
			get { return false; }
		}

		public virtual void IdentifyMedia(ArrayList IndicesToScan)
		{
		}

		public virtual void StopIdentifyMedia()
		{
		}

		public virtual void Initialize()
		{
		}

		/// <summary>
		/// Address of the driver's documentation, "" when it has none.
		/// </summary>
		public virtual string GetDocumentation()
		{
			return "";
		}
		#endregion

		#region Forms and pages
		/// <summary>
		/// The wizard that creates the driver; null when it has none.
		/// </summary>
		protected virtual Form OnGetWizardForm()
		{
			return null;
		}

		/// <summary>
		/// The wizard that edits the driver; by default the creation wizard.
		/// </summary>
		protected virtual Form OnGetEditWizardForm()
		{
			return OnGetWizardForm();
		}

		public Form CreateForm(DriverFormType formType)
		{
			switch (formType)
			{
				case DriverFormType.NewDriverWizard:
					return OnGetWizardForm();
				case DriverFormType.EditDriverWizard:
					return OnGetEditWizardForm();
			}
			return null;
		}

		/// <summary>
		/// True when the part supplies the wizard, that is overrides OnGetWizardForm (or, for
		/// editing, OnGetEditWizardForm). No form is built to find out.
		/// </summary>
		public virtual bool HasForm(DriverFormType formType)
		{
			if (formType == DriverFormType.EditDriverWizard && IsOverridden("OnGetEditWizardForm", false))
				return true;
			return IsOverridden("OnGetWizardForm", false);
		}

		/// <summary>
		/// True when a class below DriverBase overrides the virtual method or property getter of
		/// this name.
		/// </summary>
		private bool IsOverridden(string memberName, bool isProperty)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type type = GetType(); type != null && type != typeof(DriverBase); type = type.BaseType)
			{
				MethodInfo method = null;
				if (isProperty)
				{
					PropertyInfo property = type.GetProperty(memberName, flags | BindingFlags.DeclaredOnly);
					if (property != null)
						method = property.GetGetMethod(true);
				}
				else
				{
					method = type.GetMethod(memberName, flags | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				if (method != null && method.IsVirtual && method.GetBaseDefinition().DeclaringType == typeof(DriverBase))
					return true;
			}
			return false;
		}

		public virtual Control IconControl
		{
			get { return null; }
		}

		public virtual Control PropertiesControl
		{
			get { return null; }
		}

		public virtual Control ControlControl
		{
			get { return null; }
		}

		public virtual Control EventsControl
		{
			get { return null; }
		}

		/// <summary>
		/// By default a list of the driver's commands.
		/// </summary>
		public virtual Control CommandsControl
		{
			get { return m_commands.Count > 0 ? new DriverCommandListControl(this) : null; }
		}

		public virtual Control ConditionalsControl
		{
			get { return null; }
		}

		public virtual Control LoopsControl
		{
			get { return null; }
		}

		public virtual Control IdentifyControl
		{
			get { return null; }
		}

		public virtual Control ConnectionsControl
		{
			get { return null; }
		}

		public virtual Control CreateControl(DriverControlType controlType)
		{
			switch (controlType)
			{
				case DriverControlType.Icon:
					return IconControl;
				case DriverControlType.Properties:
					return PropertiesControl;
				case DriverControlType.Control:
					return ControlControl;
				case DriverControlType.Events:
					return EventsControl;
				case DriverControlType.Commands:
					return CommandsControl;
				case DriverControlType.Conditionals:
					return ConditionalsControl;
				case DriverControlType.Loops:
					return LoopsControl;
				case DriverControlType.Identify:
					return IdentifyControl;
				case DriverControlType.Connections:
					return ConnectionsControl;
			}
			return null;
		}

		/// <summary>
		/// True when the driver has a page of the type: the part (or a base below DriverBase)
		/// supplies it, or, for Commands, the driver has commands for the default list. No page is
		/// built to find out.
		/// </summary>
		public virtual bool HasControl(DriverControlType controlType)
		{
			switch (controlType)
			{
				case DriverControlType.Icon:
					return IsOverridden("IconControl", true);
				case DriverControlType.Properties:
					return IsOverridden("PropertiesControl", true);
				case DriverControlType.Control:
					return IsOverridden("ControlControl", true);
				case DriverControlType.Events:
					return IsOverridden("EventsControl", true);
				case DriverControlType.Commands:
					return IsOverridden("CommandsControl", true) || m_commands.Count > 0;
				case DriverControlType.Conditionals:
					return IsOverridden("ConditionalsControl", true);
				case DriverControlType.Loops:
					return IsOverridden("LoopsControl", true);
				case DriverControlType.Identify:
					return IsOverridden("IdentifyControl", true);
				case DriverControlType.Connections:
					return IsOverridden("ConnectionsControl", true);
			}
			return false;
		}
		#endregion

		public override string ToString()
		{
			return Name;
		}
	}
}
