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
	/// records; what is read comes from the Director's ZigBee network (GetZigbeeNetwork: a
	/// &lt;zserver&gt; or &lt;zap&gt; may carry &lt;miniappupgrade&gt;True&lt;/miniappupgrade&gt; and
	/// &lt;miniappchannel/&gt;; the network may carry &lt;upgrade available="True"&gt;&lt;node .../&gt;...&lt;/upgrade&gt;)
	/// or from the controller device's answers.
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

		private XmlElement ZigbeeNetwork()
		{
			try
			{
				return Request("GetZigbeeNetwork")["zigbee"];
			}
			catch (C4SoapException ex)
			{
				log.Error("Unable to read the ZigBee network", ex);
				return null;
			}
		}

		/// <summary>
		/// The ZigBee server or access point element of a controller device; null when it has none.
		/// </summary>
		private static XmlElement ZigbeeEntry(XmlElement network, int deviceId)
		{
			if (network == null)
			{
				return null;
			}
			foreach (XmlElement entry in network.SelectNodes("zserver|zserver/zaps/zap"))
			{
				if (XmlConvert.ToInt(entry["deviceid"]) == deviceId)
				{
					return entry;
				}
			}
			return null;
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
		/// Each controller of the project, and whether its ZigBee mini application is being upgraded.
		/// </summary>
		public Dictionary<Device, bool> GetMiniAppUpgradeStatus()
		{
			Dictionary<Device, bool> status = new Dictionary<Device, bool>();
			XmlElement network = Connected ? ZigbeeNetwork() : null;
			foreach (Device controller in m_system.ItemManager.GetAllControllerDevices())
			{
				XmlElement entry = ZigbeeEntry(network, controller.ID);
				status[controller] = entry != null && XmlConvert.ToBoolean(entry["miniappupgrade"]);
			}
			return status;
		}

		/// <summary>
		/// True when the Director has a ZigBee mini application upgrade to install.
		/// </summary>
		public bool IsMiniAppUpgradeAvailable()
		{
			XmlElement network = Connected ? ZigbeeNetwork() : null;
			XmlElement upgrade = network != null ? network["upgrade"] : null;
			return upgrade != null && XmlConvert.ToBoolean(upgrade.GetAttributeNode("available"));
		}

		/// <summary>
		/// The nodes of the ZigBee upgrade, as XML (&lt;upgrade&gt;&lt;node .../&gt;...&lt;/upgrade&gt;);
		/// "&lt;upgrade /&gt;" when there is none.
		/// </summary>
		public string GetMiniAppUpgradeInfo()
		{
			XmlElement network = Connected ? ZigbeeNetwork() : null;
			XmlElement upgrade = network != null ? network["upgrade"] : null;
			return upgrade != null ? upgrade.OuterXml : "<upgrade />";
		}

		/// <summary>
		/// The ZigBee channel of a controller's mini application; "" when unknown.
		/// </summary>
		public string GetCurrentMiniAppChannel(Device controller)
		{
			if (controller == null || !Connected)
			{
				return "";
			}
			XmlElement entry = ZigbeeEntry(ZigbeeNetwork(), controller.ID);
			return entry != null ? XmlConvert.ToText(entry["miniappchannel"]).Trim() : "";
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
