// The controller's broker (its driver store and API session). The drivers it keeps are the files of
// the controller's "drivers" folder, read and written through the Director's file requests
// (GetFiles, GetFile, PutFile, DeleteFile in stubs/director/PROTOCOL.md); its session is the
// client's present connection to the Director.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Newtonsoft.Json.Linq;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Broker
{
	/// <summary>
	/// Raised when the broker's session token was replaced (the client reconnected to the
	/// Director): pages holding the old token in an address swap it for the new one.
	/// </summary>
	public delegate void BrokerTimerExpiredHandler(string oldToken, string newToken);

	/// <summary>
	/// The broker of the controller the client is connected to. Connect opens a session on the
	/// controller at that address; its token (BrokerResponse["token"]) names the client's present
	/// connection to the Director and changes when that connection does, which raises
	/// BrokerTimerExpired.
	/// </summary>
	public class Broker
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private static readonly Broker s_instance = new Broker();

		private readonly BrokerDrivers m_drivers;
		private readonly object m_lock = new object();
		private string m_location;
		private string m_token;
		private JObject m_response;
		private string m_errorMessage = "";

		public event BrokerTimerExpiredHandler BrokerTimerExpired;

		private Broker()
		{
			m_drivers = new BrokerDrivers(this);
		}

		public static Broker Instance
		{
			get { return s_instance; }
		}

		/// <summary>
		/// The certificate the program shows the broker.
		/// </summary>
		public X509Certificate2 Certificate { get; set; }

		/// <summary>
		/// Whether the broker asks for the user name and password (controllers older than the
		/// secure version).
		/// </summary>
		public bool IncludeUsernameAndPassword { get; set; }

		/// <summary>
		/// The address of the last Connect; null before the first.
		/// </summary>
		public string LastLocation
		{
			get { return m_location; }
		}

		/// <summary>
		/// Why the last broker call failed; "" after one that worked.
		/// </summary>
		public string BrokerErrorMessage
		{
			get { return m_errorMessage; }
		}

		/// <summary>
		/// The answer to the last Connect (with "token" and "address"); null while not connected.
		/// </summary>
		public JObject BrokerResponse
		{
			get
			{
				RefreshToken();
				return m_response;
			}
		}

		/// <summary>
		/// True while a session is open and the client is still connected to that controller.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				RefreshToken();
				return m_response != null;
			}
		}

		public BrokerDrivers Drivers
		{
			get { return m_drivers; }
		}

		/// <summary>
		/// Starts the broker without a session.
		/// </summary>
		public void Initialize()
		{
			lock (m_lock)
			{
				m_location = null;
				m_token = null;
				m_response = null;
				m_errorMessage = "";
			}
		}

		/// <summary>
		/// Opens a session on the controller at the address; false (BrokerErrorMessage says why)
		/// when the client is not connected to a controller there.
		/// </summary>
		public bool Connect(string address, string password)
		{
			lock (m_lock)
			{
				m_location = address;
				m_response = null;
				m_token = null;
			}
			string token = CurrentToken();
			if (token == null)
			{
				return Fail(string.Format("No controller at {0} is connected", address));
			}
			lock (m_lock)
			{
				m_token = token;
				m_response = new JObject(new JProperty("token", token), new JProperty("address", address));
				m_errorMessage = "";
			}
			return true;
		}

		/// <summary>
		/// The token of the client's connection to the controller at LastLocation; null when it is
		/// not connected to that controller.
		/// </summary>
		private string CurrentToken()
		{
			C4System system = C4System.Instance;
			if (system == null || system.Controller == null || !system.Connected || m_location == null)
			{
				return null;
			}
			if (!SameHost(m_location, system.Controller.IPAddress))
			{
				return null;
			}
			return system.Controller.ControllerSessionID;
		}

		private static bool SameHost(string a, string b)
		{
			if (string.Equals(a, b, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			return IsLocal(a) && IsLocal(b);
		}

		private static bool IsLocal(string host)
		{
			return string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) || host == "127.0.0.1" || host == "::1";
		}

		/// <summary>
		/// Follows the client's connection: a new connection gives a new token (BrokerTimerExpired),
		/// a lost one ends the session.
		/// </summary>
		private void RefreshToken()
		{
			string oldToken;
			string newToken;
			lock (m_lock)
			{
				if (m_token == null)
				{
					return;
				}
				newToken = CurrentToken();
				oldToken = m_token;
				if (newToken == oldToken)
				{
					return;
				}
				m_token = newToken;
				m_response = newToken == null ? null : new JObject(new JProperty("token", newToken), new JProperty("address", m_location));
			}
			BrokerTimerExpiredHandler handler = BrokerTimerExpired;
			if (newToken != null && handler != null)
			{
				handler(oldToken, newToken);
			}
		}

		internal bool Fail(string message)
		{
			m_errorMessage = message ?? "";
			log.Warn("Broker: " + m_errorMessage);
			return false;
		}

		internal void Succeeded()
		{
			m_errorMessage = "";
		}
	}

	/// <summary>
	/// A driver file kept by the controller, as the broker describes it.
	/// </summary>
	public class DriverInfo
	{
		internal DriverInfo(string filename, string version, string name, string manufacturer, string model)
		{
			Filename = filename;
			Version = version;
			Name = name;
			Manufacturer = manufacturer;
			Model = model;
		}

		public string Filename { get; private set; }

		/// <summary>
		/// The version text of the driver file; null when it gives none.
		/// </summary>
		public string Version { get; private set; }

		public string Name { get; private set; }
		public string Manufacturer { get; private set; }
		public string Model { get; private set; }
	}

	/// <summary>
	/// The controller's driver files (its "drivers" folder).
	/// </summary>
	public class BrokerDrivers
	{
		/// <summary>
		/// The controller folder the drivers are kept in.
		/// </summary>
		internal const string DRIVERS_FOLDER = "drivers";

		private readonly Broker m_broker;
		private List<JObject> m_localDrivers;

		internal BrokerDrivers(Broker broker)
		{
			m_broker = broker;
		}

		private static FileManager Files
		{
			get { return C4System.Instance.FileManager; }
		}

		/// <summary>
		/// Puts the driver file at the local path onto the controller, replacing its copy.
		/// </summary>
		public bool UpdateDriver(string path)
		{
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return m_broker.Fail(string.Format("The driver file {0} does not exist", path));
			}
			if (!m_broker.IsConnected)
			{
				return m_broker.Fail("The broker is not connected");
			}
			if (!Files.WriteFileToController(DRIVERS_FOLDER, Path.GetFileName(path), File.ReadAllBytes(path)))
			{
				return m_broker.Fail(string.Format("The controller did not take {0}", Path.GetFileName(path)));
			}
			m_localDrivers = null;
			m_broker.Succeeded();
			return true;
		}

		/// <summary>
		/// Copies the controller's driver file of that name into the local folder.
		/// </summary>
		public bool GetDriver(string folder, string fileName)
		{
			byte[] data = ReadDriver(fileName);
			if (data == null)
			{
				return false;
			}
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(Path.Combine(folder, fileName), data);
			m_broker.Succeeded();
			return true;
		}

		/// <summary>
		/// The controller's driver file of that name; null when the controller has none.
		/// </summary>
		public DriverInfo GetDriverInfo(string fileName)
		{
			byte[] data = ReadDriver(fileName);
			if (data == null)
			{
				return null;
			}
			m_broker.Succeeded();
			return Describe(fileName, data);
		}

		/// <summary>
		/// Removes the driver file from the controller.
		/// </summary>
		public bool RemoveDriver(string fileName)
		{
			if (!m_broker.IsConnected)
			{
				return m_broker.Fail("The broker is not connected");
			}
			if (!Files.DeleteFileOnController(DRIVERS_FOLDER, fileName))
			{
				return m_broker.Fail(string.Format("The controller did not remove {0}", fileName));
			}
			m_localDrivers = null;
			m_broker.Succeeded();
			return true;
		}

		/// <summary>
		/// The controller's driver files, one object each with "filename", "version", "name",
		/// "manufacturer" and "model" (empty while not connected). The list is read once and kept
		/// until a driver is added or removed; refresh reads it again.
		/// </summary>
		public List<JObject> GetLocalDriverList(bool refresh)
		{
			if (!m_broker.IsConnected)
			{
				m_broker.Fail("The broker is not connected");
				return new List<JObject>();
			}
			if (m_localDrivers == null || refresh)
			{
				List<JObject> list = new List<JObject>();
				foreach (string fileName in Files.GetFilesOnController(DRIVERS_FOLDER, "*.c4i|*.c4z").Keys)
				{
					byte[] data = Files.ReadFileOnController(DRIVERS_FOLDER, fileName);
					if (data == null)
					{
						continue;
					}
					DriverInfo info = Describe(fileName, data);
					list.Add(new JObject(
						new JProperty("filename", info.Filename),
						new JProperty("version", info.Version ?? ""),
						new JProperty("name", info.Name ?? ""),
						new JProperty("manufacturer", info.Manufacturer ?? ""),
						new JProperty("model", info.Model ?? "")));
				}
				m_localDrivers = list;
			}
			m_broker.Succeeded();
			return new List<JObject>(m_localDrivers);
		}

		private byte[] ReadDriver(string fileName)
		{
			if (!m_broker.IsConnected)
			{
				m_broker.Fail("The broker is not connected");
				return null;
			}
			byte[] data = Files.ReadFileOnController(DRIVERS_FOLDER, fileName);
			if (data == null)
			{
				m_broker.Fail(string.Format("The controller has no driver {0}", fileName));
			}
			return data;
		}

		/// <summary>
		/// Reads the driver file's description: a .c4i is the driver XML itself, a .c4z a zip
		/// holding it as driver.xml.
		/// </summary>
		private static DriverInfo Describe(string fileName, byte[] data)
		{
			XmlElement root = null;
			try
			{
				XmlDocument doc = new XmlDocument();
				if (fileName.EndsWith(".c4z", StringComparison.OrdinalIgnoreCase))
				{
					using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(new MemoryStream(data)))
					{
						Ionic.Zip.ZipEntry entry = zip["driver.xml"];
						if (entry != null)
						{
							MemoryStream xml = new MemoryStream();
							entry.Extract(xml);
							xml.Position = 0;
							doc.Load(xml);
						}
					}
				}
				else
				{
					doc.Load(new MemoryStream(data));
				}
				root = doc.DocumentElement;
			}
			catch (Exception ex)
			{
				log.Warn(string.Format("Unable to read the driver {0} of the controller", fileName), ex);
			}
			if (root == null)
			{
				return new DriverInfo(fileName, null, null, null, null);
			}
			XmlElement version = root["version"];
			return new DriverInfo(fileName, version == null ? null : version.InnerText.Trim(),
				Quasario.Client.XmlConvert.ToText(root["name"]).Trim(),
				Quasario.Client.XmlConvert.ToText(root["manufacturer"]).Trim(),
				Quasario.Client.XmlConvert.ToText(root["model"]).Trim());
		}

		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
