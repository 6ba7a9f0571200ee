using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// The Director's ZigBee servers and access points, its locale and its stored values. The
	/// changes go as commands to the controller devices (SendToDevice), which the Director
	/// records; what is read comes from the Director's ZigBee network (GetZigbeeNetwork), its
	/// EmberNet upgrade (GetMiniAppUpgrade) or from the controller device's answers.
	/// </summary>
	public partial class Controller
	{
		/// <summary>
		/// A device command as drivers send it: &lt;devicecommand&gt;&lt;command/&gt;&lt;params&gt;...&lt;/params&gt;&lt;/devicecommand&gt;.
		/// </summary>
		internal static string DeviceCommand(string name, params string[] nameValuePairs)
		{
			StringBuilder xml = new StringBuilder();
			xml.Append("<devicecommand><command>").Append(SecurityElement.Escape(name)).Append("</command><params>");
			for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
			{
				xml.Append("<param><name>").Append(SecurityElement.Escape(nameValuePairs[i])).Append("</name><value type=\"STRING\"><static>")
					.Append(SecurityElement.Escape(nameValuePairs[i + 1] ?? "")).Append("</static></value></param>");
			}
			return xml.Append("</params></devicecommand>").ToString();
		}

		private C4SoapConnection m_sessionConnection;
		private string m_sessionId;

		/// <summary>
		/// An id of the present connection to the Director (new for each connection), naming it in
		/// diagnostics; null when not connected.
		/// </summary>
		public string ControllerSessionID
		{
			get
			{
				C4SoapConnection connection = m_connection;
				if (connection == null || !connection.Connected)
				{
					return null;
				}
				lock (this)
				{
					if (m_sessionConnection != connection)
					{
						m_sessionConnection = connection;
						m_sessionId = Guid.NewGuid().ToString("N");
					}
					return m_sessionId;
				}
			}
		}

		/// <summary>
		/// The id of the controller the Director runs on.
		/// </summary>
		private int DirectorDeviceId
		{
			get { return m_system.DirectorInformation.DevId; }
		}

		/// <summary>
		/// The answer of the Director's controller device to a command; "" when the project has no
		/// controller device or the command failed (logged).
		/// </summary>
		private string AskDirectorDevice(string command)
		{
			int id = DirectorDeviceId;
			if (id == 0)
			{
				return "";
			}
			try
			{
				return SendToDevice(id, command);
			}
			catch (C4SoapException ex)
			{
				log.Warn("The controller did not answer " + command, ex);
				return "";
			}
		}

		/// <summary>
		/// Removes every node from the mesh of the ZigBee server on that controller.
		/// </summary>
		public void RemoveAllZigbeeNodes(int zserverDeviceId)
		{
			SendToDevice(zserverDeviceId, DeviceCommand("REMOVE_ALL_ZIGBEE_NODES"));
		}

		/// <summary>
		/// Makes another controller's access point the mesh's coordinator, moving the coordinator's
		/// information from the old one.
		/// </summary>
		public void MoveZapCoordinatorInfo(int newCoordinatorId, int oldCoordinatorId)
		{
			SendToDevice(oldCoordinatorId, DeviceCommand("MOVE_ZAP_COORDINATOR_INFO", "TO_DEVICE", newCoordinatorId.ToString(CultureInfo.InvariantCulture)));
			SendToDevice(newCoordinatorId, DeviceCommand("SET_ZAP_COORDINATOR", "FROM_DEVICE", oldCoordinatorId.ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>
		/// Turns off the ZigBee server and the access point of a controller device.
		/// </summary>
		public void DisableZserverAndZap(SystemItem device)
		{
			if (device == null)
			{
				return;
			}
			SendToDevice(device.ID, DeviceCommand("SET_ZSERVER_STATE", "enable", "0"));
			SendToDevice(device.ID, DeviceCommand("DISABLE_ZAP"));
		}

		/// <summary>
		/// Has every ZigBee server report its nodes' signal strength for the minutes given (0: stop).
		/// </summary>
		public void EnableZigbeeSignalStrength(bool enable, decimal minutes)
		{
			foreach (ZServer zserver in m_system.ZigBeeManager.ZServers)
			{
				SendToDevice(zserver.DeviceID, DeviceCommand("SET_ZIGBEE_SIGNAL_STRENGTH", "ENABLED", enable ? "1" : "0",
					"MINUTES", (enable ? minutes : 0m).ToString(CultureInfo.InvariantCulture)));
			}
		}

		/// <summary>
		/// The Director's EmberNet (ZigBee mini application) upgrade (GetMiniAppUpgrade):
		/// &lt;upgrade available="True"&gt;&lt;controller deviceid="" channel=""/&gt;...&lt;node .../&gt;...&lt;/upgrade&gt;;
		/// null when not connected or it cannot answer (logged).
		/// </summary>
		private XmlElement MiniAppUpgrade()
		{
			if (!Connected)
			{
				return null;
			}
			try
			{
				return Request("GetMiniAppUpgrade")["upgrade"];
			}
			catch (C4SoapException ex)
			{
				log.Error("Unable to read the EmberNet upgrade", ex);
				return null;
			}
		}

		private static XmlElement MiniAppController(XmlElement upgrade, int deviceId)
		{
			if (upgrade != null)
			{
				foreach (XmlElement controller in upgrade.GetElementsByTagName("controller"))
				{
					if (XmlConvert.ToInt32(controller.GetAttributeNode("deviceid")) == deviceId)
					{
						return controller;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Each controller of the project, and whether its ZigBee mini application is being upgraded.
		/// </summary>
		public Dictionary<Device, bool> GetMiniAppUpgradeStatus()
		{
			Dictionary<Device, bool> status = new Dictionary<Device, bool>();
			XmlElement upgrade = MiniAppUpgrade();
			foreach (Device controller in m_system.ItemManager.GetAllControllerDevices())
			{
				status[controller] = MiniAppController(upgrade, controller.ID) != null;
			}
			return status;
		}

		/// <summary>
		/// True when a controller upgrades its ZigBee mini application, so that nodes can be added
		/// to the upgrade.
		/// </summary>
		public bool IsMiniAppUpgradeAvailable()
		{
			XmlElement upgrade = MiniAppUpgrade();
			return upgrade != null && XmlConvert.ToBoolean(upgrade.GetAttributeNode("available"));
		}

		/// <summary>
		/// The nodes of the ZigBee upgrade, as XML (&lt;upgrade&gt;&lt;node deviceid="" euid="" online=""
		/// status="" percent="" failurecount="" hopcount="" channel=""/&gt;...&lt;/upgrade&gt;);
		/// "&lt;upgrade /&gt;" when there is none.
		/// </summary>
		public string GetMiniAppUpgradeInfo()
		{
			XmlElement upgrade = MiniAppUpgrade();
			return upgrade != null ? upgrade.OuterXml : "<upgrade />";
		}

		/// <summary>
		/// The ZigBee channel of a controller that upgrades its mini application; "" otherwise.
		/// </summary>
		public string GetCurrentMiniAppChannel(Device controller)
		{
			if (controller == null)
			{
				return "";
			}
			XmlElement entry = MiniAppController(MiniAppUpgrade(), controller.ID);
			return entry != null ? entry.GetAttribute("channel").Trim() : "";
		}

		/// <summary>
		/// Has a controller upgrade its ZigBee mini application, or stop.
		/// </summary>
		public void SetMiniAppUpgrade(Device controller, bool upgrade)
		{
			Request("SetMiniAppUpgradeController", C4SoapParam.Int("deviceid", controller.ID),
				C4SoapParam.String("enabled", upgrade ? "True" : "False"));
		}

		/// <summary>
		/// Adds a ZigBee node (by its EUID) to the upgrade. Throws C4SoapException when the
		/// Director refuses (no controller upgrades, no such node, or it is in the upgrade).
		/// </summary>
		public void AddMiniAppUpgradeNode(string euid)
		{
			Request("AddMiniAppUpgradeNode", C4SoapParam.String("address", euid));
		}

		/// <summary>
		/// Tells the Director that a driver file changed: the file is read again and the project's
		/// devices that use it show it.
		/// </summary>
		public void UpdateProjectC4i(FileInfo file)
		{
			if (file == null)
			{
				return;
			}
			string name = file.Name;
			ConfigInfo info = m_system.ConfigDataManager.GetConfigInfoByFilename(name);
			if (info != null)
			{
				m_system.ConfigDataManager.ReloadConfigInfo(info.Path);
			}
			foreach (Device device in m_system.ItemManager.GetDevicesByFilename(name))
			{
				m_system.OnItemChanged(device);
			}
		}

		/// <summary>
		/// The controller's languages: Locale (the primary, "C" for the default) and SecondaryLocale.
		/// </summary>
		public class LocaleInfo
		{
			public LocaleInfo(string locale, string secondaryLocale)
			{
				Locale = string.IsNullOrEmpty(locale) ? "C" : locale;
				SecondaryLocale = secondaryLocale ?? "";
			}

			public string Locale { get; private set; }
			public string SecondaryLocale { get; private set; }
		}

		/// <summary>
		/// The controller's languages (the answer of the Director's controller device to GET_LOCALE:
		/// the LOCALE and SECONDARY_LOCALE of the last SET_LOCALE; "C" and "" without one); null
		/// when not connected.
		/// </summary>
		public LocaleInfo GetLocale()
		{
			if (!Connected)
			{
				return null;
			}
			string locale = "", secondary = "";
			XmlDocument doc = XmlConvert.CreateDocument("<answer>" + AskDirectorDevice(DeviceCommand("GET_LOCALE")) + "</answer>");
			if (doc != null)
			{
				foreach (XmlElement param in doc.GetElementsByTagName("param"))
				{
					string name = XmlConvert.ToText(param["name"]).Trim();
					XmlNode value = param.SelectSingleNode("value/static");
					if (name.Equals("LOCALE", StringComparison.OrdinalIgnoreCase))
					{
						locale = XmlConvert.ToText(value).Trim();
					}
					else if (name.Equals("SECONDARY_LOCALE", StringComparison.OrdinalIgnoreCase))
					{
						secondary = XmlConvert.ToText(value).Trim();
					}
				}
			}
			return new LocaleInfo(locale, secondary);
		}

		/// <summary>
		/// A value the controller keeps by name (the answer of the Director's controller device to
		/// GET_NAME: the value of the last SET_NAME); "" when it keeps none.
		/// </summary>
		public string GetDataFromVault(string name)
		{
			if (!Connected || string.IsNullOrEmpty(name))
			{
				return "";
			}
			string answer = AskDirectorDevice(DeviceCommand("GET_" + name.ToUpperInvariant()));
			XmlDocument doc = XmlConvert.CreateDocument("<answer>" + answer + "</answer>");
			return doc != null && doc.DocumentElement.SelectSingleNode("*") == null ? doc.DocumentElement.InnerText.Trim() : "";
		}

		/// <summary>
		/// True when a user of that login is logged in to the controller now (the answer to
		/// GET_LOGGED_IN_USERS: the logins, one a line or separated by commas).
		/// </summary>
		public bool isUserLoggedIn(string login)
		{
			if (!Connected || string.IsNullOrEmpty(login))
			{
				return false;
			}
			string users = GetDataFromVault("LOGGED_IN_USERS");
			foreach (string user in users.Split(new char[] { ',', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (user.Trim().Equals(login.Trim(), StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
	}
}
