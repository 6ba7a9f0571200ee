using System;
using System.Reflection;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The Director the program is connected to, and the requests to it (PROTOCOL.md in
	/// stubs/director). C4System.Instance.Controller.
	/// </summary>
	public partial class Controller
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly C4System m_system;
		private C4SoapConnection m_connection;

		internal Controller(C4System system)
		{
			m_system = system;
		}

		/// <summary>
		/// The address connected to; null when not connected yet.
		/// </summary>
		public string IPAddress
		{
			get { return m_connection != null ? m_connection.Host : null; }
		}

		/// <summary>
		/// The port connected to; 0 when not connected yet.
		/// </summary>
		public int Port
		{
			get { return m_connection != null ? m_connection.Port : 0; }
		}

		/// <summary>
		/// True when the Director is a virtual one that this program started on this machine.
		/// Set by whoever starts it.
		/// </summary>
		public bool Emulated { get; set; }

		public bool isVirtual()
		{
			return Emulated;
		}

		internal bool Connected
		{
			get { return m_connection != null && m_connection.Connected; }
		}

		internal void Connect(string host, int port, Action<XmlElement> onEvent, Action onLost)
		{
			Close();
			C4SoapConnection connection = new C4SoapConnection();
			connection.EventReceived += delegate(XmlElement message) { if (!m_eventsDisabled) onEvent(message); };
			connection.Disconnected += onLost;
			connection.Connect(host, port);
			m_connection = connection;
		}

		internal void Close()
		{
			C4SoapConnection connection = m_connection;
			if (connection != null)
			{
				connection.Close();
			}
		}

		internal XmlElement Request(string name, params C4SoapParam[] parameters)
		{
			C4SoapConnection connection = m_connection;
			if (connection == null)
			{
				throw new C4SoapException("Not connected to the Director");
			}
			return connection.Request(name, parameters);
		}

		/// <summary>
		/// Returns once the Director has answered everything sent before, and the events those
		/// requests caused have been taken into the item tree (the Director sends events before
		/// it answers the next request).
		/// </summary>
		internal void Sync()
		{
			Request("Ping");
		}

		/// <summary>
		/// The Director's version (GetVersionInfo).
		/// </summary>
		public string GetSystemVersion()
		{
			return m_system.ControllerVersion.Version;
		}

		/// <summary>
		/// The Director's host name, or its name when it gives no host name.
		/// </summary>
		public string GetCommonName()
		{
			DirectorInfo info = m_system.DirectorInformation;
			return info.Hostname.Length > 0 ? info.Hostname : info.Name;
		}

		/// <summary>
		/// Asks the Director about itself (GetDirectorInfo).
		/// </summary>
		public DirectorInfo GetDirectorInfo()
		{
			DirectorInfo info = DirectorInfo.FromXml(Request("GetDirectorInfo")["directorinfo"]);
			if (info.DevId == 0)
			{
				foreach (Device controller in m_system.ItemManager.GetAllControllerDevices())
				{
					info.DevId = controller.ID;
					break;
				}
			}
			return info;
		}

		internal ControllerVersion GetVersionInfo()
		{
			XmlElement versions = Request("GetVersionInfo")["versions"];
			if (versions != null)
			{
				foreach (XmlElement version in versions.GetElementsByTagName("version"))
				{
					if (version.GetAttribute("name") == "Director")
					{
						return new ControllerVersion(version.InnerText);
					}
				}
			}
			return new ControllerVersion("0.0.0.0");
		}

		private static C4SoapParam DataParam(string data)
		{
			// The command goes as XML; text that is not XML goes as text.
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml("<data>" + data + "</data>");
				return C4SoapParam.Xml("data", data);
			}
			catch (XmlException)
			{
				return C4SoapParam.String("data", data);
			}
		}

		/// <summary>
		/// Sends a command (XML, usually a &lt;devicecommand&gt;) to a device through the Director
		/// and returns the device's answer (the reply's content as XML text; "" for none).
		/// </summary>
		public string SendToDevice(int deviceId, string data)
		{
			XmlElement reply = Request("SendToDevice", C4SoapParam.Int("iddevice", deviceId), DataParam(data));
			return reply.InnerXml;
		}

		/// <summary>
		/// Adds a code item to an event's programming (CodeItemManager.AddCodeItem by ids): under
		/// parentId (0: the top), before the code item beforeId (0: last); returns its id.
		/// </summary>
		public int AddCodeItem(int eventSource, int eventId, int parentId, int beforeId, int creatorId, CodeItemType type, int deviceId, string description, string xmlData)
		{
			return m_system.CodeItemManager.AddByIds(eventSource, eventId, parentId, beforeId, false, type, deviceId, creatorId, description, xmlData);
		}

		/// <summary>
		/// Adds a condition or operator to the expression of the conditional parentId, before
		/// beforeId (0: last); returns its id.
		/// </summary>
		public int AddCodeItemExp(int eventSource, int eventId, int parentId, int beforeId, CodeItemType type, int deviceId, string description, string xmlData)
		{
			return m_system.CodeItemManager.AddByIds(eventSource, eventId, parentId, beforeId, true, type, deviceId, 0, description, xmlData);
		}

		/// <summary>
		/// Sends a command without waiting for the answer; a failure is logged. The device's
		/// answer, when it comes, goes to the device as data from it (as DataToUI does).
		/// </summary>
		internal void PostToDevice(int deviceId, string data)
		{
			C4SoapConnection connection = m_connection;
			if (connection == null || !connection.Connected)
			{
				log.WarnFormat("Not connected: command for device {0} dropped", deviceId);
				return;
			}
			try
			{
				connection.Post(delegate(XmlElement reply) { OnDeviceAnswer(deviceId, reply); },
					"SendToDevice", C4SoapParam.Int("iddevice", deviceId), DataParam(data));
			}
			catch (C4SoapException ex)
			{
				log.Error(string.Format("Unable to send a command to device {0}", deviceId), ex);
			}
		}

		/// <summary>
		/// An answer holding data (XML) goes to the device's item. A set command answers with the
		/// command itself, which the Director also hands to the device as DataToUI: not an answer.
		/// </summary>
		private void OnDeviceAnswer(int deviceId, XmlElement reply)
		{
			XmlElement answer = reply.FirstChild as XmlElement;
			SystemItem item = m_system.ItemManager.ItemFromID(deviceId);
			if (answer == null || answer.Name == "devicecommand" || item == null)
			{
				return;
			}
			string xml = reply.InnerXml;
			m_system.Raise(delegate() { item.OnDataToUI(xml); });
		}
	}
}
