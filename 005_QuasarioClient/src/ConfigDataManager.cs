using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// Finds and reads driver files (name.c4i, see ConfigInfo.cs for the format), and makes
	/// the drivers and agents the project's items need.
	///
	/// A device's driver: the assembly its driver file names is loaded with Assembly.LoadFrom
	/// from the program folder (else the drivers folder, else beside the driver file); the
	/// driver class (the one named, or the assembly's first public IDriver class) is made with
	/// its parameterless constructor. Then DeviceID, Name and ConfigDataFilePath are set, its
	/// SendToDevice/SendToDeviceEx go to the Director's SendToDevice for the item, and
	/// LoadConfigData gets the item's &lt;itemdata&gt; element (when the item has no data yet, an
	/// &lt;itemdata&gt; holding the content of the driver file's &lt;config&gt;); last Initialize.
	/// Data the Director pushes for the item (DataToUI) goes to IDriver.OnDataToUI.
	///
	/// An agent: its assembly (name.dll, the agent item's c4i field) is loaded the same way and
	/// its first public IAgent class made; SendToDevice/SendToDeviceEx go to the agent's item,
	/// pushed data to IAgent.OnDataFromDriver; last Initialize.
	/// </summary>
	public partial class ConfigDataManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly C4System m_system;
		private readonly object m_lock = new object();
		// By lower-case file name; null for a file looked for and not found.
		private readonly Dictionary<string, ConfigInfo> m_infos = new Dictionary<string, ConfigInfo>(StringComparer.OrdinalIgnoreCase);

		internal ConfigDataManager(C4System system)
		{
			m_system = system;
		}

		private static string[] SearchFolders
		{
			get { return new string[] { FileManager.UserConfigDataLocation, FileManager.ConfigDataLocation, FileManager.StartupPath }; }
		}

		/// <summary>
		/// The driver file of that name ("tv.c4i", or "tv" for tv.c4i); null when it is not
		/// installed or cannot be read (logged).
		/// </summary>
		public ConfigInfo GetConfigInfoByFilename(string filename)
		{
			if (string.IsNullOrEmpty(filename))
			{
				return null;
			}
			filename = Path.GetFileName(filename.Trim());
			if (!filename.EndsWith(".c4i", StringComparison.OrdinalIgnoreCase))
			{
				filename += ".c4i";
			}
			lock (m_lock)
			{
				ConfigInfo info;
				if (m_infos.TryGetValue(filename, out info))
				{
					return info;
				}
				info = null;
				foreach (string folder in SearchFolders)
				{
					string path = Path.Combine(folder, filename);
					if (File.Exists(path))
					{
						info = Read(path);
						if (info != null)
						{
							break;
						}
					}
				}
				m_infos[filename] = info;
				return info;
			}
		}

		/// <summary>
		/// The proxy driver file of that name; null when it is not installed or not a proxy's.
		/// </summary>
		public ProxyConfigInfo GetProxyByFilename(string filename)
		{
			return GetConfigInfoByFilename(filename) as ProxyConfigInfo;
		}

		/// <summary>
		/// Reads the driver file at the path again (after it changed) and returns it; null when
		/// it cannot be read. Files not found before are looked for again.
		/// </summary>
		public ConfigInfo ReloadConfigInfo(string path)
		{
			lock (m_lock)
			{
				List<string> missing = new List<string>();
				foreach (KeyValuePair<string, ConfigInfo> pair in m_infos)
				{
					if (pair.Value == null)
					{
						missing.Add(pair.Key);
					}
				}
				foreach (string name in missing)
				{
					m_infos.Remove(name);
				}
				ConfigInfo info = File.Exists(path) ? Read(path) : null;
				m_infos.Remove(Path.GetFileName(path));
				if (info != null)
				{
					m_infos[info.Filename] = info;
				}
				return info;
			}
		}

		private static ConfigInfo Read(string path)
		{
			try
			{
				return ConfigInfo.Load(path);
			}
			catch (Exception ex)
			{
				log.Error("Unable to read the driver file " + path, ex);
				return null;
			}
		}

		#region Drivers and agents

		/// <summary>
		/// Loads an assembly by file name from the program folder, the drivers folder or the
		/// extra folder; null when it is in none of them.
		/// </summary>
		private static Assembly LoadAssembly(string fileName, string extraFolder)
		{
			if (!fileName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && !fileName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
			{
				fileName += ".dll";
			}
			List<string> folders = new List<string>();
			folders.Add(FileManager.StartupPath);
			folders.Add(FileManager.DriversLocation);
			if (!string.IsNullOrEmpty(extraFolder))
			{
				folders.Add(extraFolder);
			}
			foreach (string folder in folders)
			{
				string path = Path.Combine(folder, fileName);
				if (File.Exists(path))
				{
					return Assembly.LoadFrom(path);
				}
			}
			return null;
		}

		private static Type FindType(Assembly assembly, string className, Type contract)
		{
			if (!string.IsNullOrEmpty(className))
			{
				Type named = assembly.GetType(className, false);
				if (named != null && contract.IsAssignableFrom(named))
				{
					return named;
				}
				return null;
			}
			Type[] types;
			try
			{
				types = assembly.GetExportedTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				types = ex.Types;
			}
			foreach (Type type in types)
			{
				if (type != null && type.IsClass && !type.IsAbstract && contract.IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
				{
					return type;
				}
			}
			return null;
		}

		/// <summary>
		/// Makes the driver of an item from its driver file; null (logged) when it cannot.
		/// </summary>
		internal IDriver CreateDriver(SystemItem item)
		{
			if (string.IsNullOrEmpty(item.ConfigDataFile))
			{
				return null;
			}
			ConfigInfo info = GetConfigInfoByFilename(item.ConfigDataFile);
			if (info == null)
			{
				log.WarnFormat("No driver file {0} for item {1} ({2})", item.ConfigDataFile, item.ID, item.Name);
				return null;
			}
			if (string.IsNullOrEmpty(info.AssemblyName))
			{
				log.WarnFormat("The driver file {0} names no assembly", info.Filename);
				return null;
			}
			try
			{
				Assembly assembly = LoadAssembly(info.AssemblyName, Path.GetDirectoryName(info.Path));
				if (assembly == null)
				{
					log.WarnFormat("The driver assembly {0} of {1} is not installed", info.AssemblyName, info.Filename);
					return null;
				}
				Type type = FindType(assembly, info.DriverClass, typeof(IDriver));
				if (type == null)
				{
					log.WarnFormat("No driver class {0} in {1}", info.DriverClass, info.AssemblyName);
					return null;
				}
				IDriver driver = (IDriver)Activator.CreateInstance(type);
				driver.DeviceID = item.ID;
				driver.Name = item.Name;
				driver.ConfigDataFilePath = info.Path;
				WireDriver(driver, item);
				driver.LoadConfigData(ConfigDataFor(item, info));
				driver.Initialize();
				return driver;
			}
			catch (Exception ex)
			{
				log.Error(string.Format("Unable to make the driver of item {0} ({1}) from {2}", item.ID, item.Name, info.Filename), ex);
				return null;
			}
		}

		/// <summary>
		/// The &lt;itemdata&gt; element the driver loads: the item's own, or when it has none yet,
		/// one holding the driver file's default configuration.
		/// </summary>
		private static XmlElement ConfigDataFor(SystemItem item, ConfigInfo info)
		{
			XmlElement data = item.ItemData;
			if (data.HasChildNodes || info.DefaultConfig == null)
			{
				return data;
			}
			XmlDocument doc = new XmlDocument();
			XmlElement defaults = (XmlElement)doc.AppendChild(doc.CreateElement("itemdata"));
			foreach (XmlNode node in info.DefaultConfig.ChildNodes)
			{
				defaults.AppendChild(doc.ImportNode(node, true));
			}
			return defaults;
		}

		private void WireDriver(IDriver driver, SystemItem item)
		{
			int id = item.ID;
			driver.SendToDevice += delegate(string data) { m_system.Controller.PostToDevice(id, data); };
			driver.SendToDeviceEx += delegate(string data) { return m_system.Controller.SendToDevice(id, data); };
			driver.GetDevicesByType += delegate(string type)
			{
				ArrayList drivers = new ArrayList();
				foreach (Device device in m_system.ItemManager.GetDevicesOfType(type))
				{
					if (device.Driver != null)
					{
						drivers.Add(device.Driver);
					}
				}
				return drivers;
			};
			driver.GetControllers += delegate()
			{
				List<IDriver> drivers = new List<IDriver>();
				foreach (Device device in m_system.ItemManager.GetAllControllerDevices())
				{
					if (device.Driver != null)
					{
						drivers.Add(device.Driver);
					}
				}
				return drivers;
			};
			driver.GetDirectorAddress += delegate() { return m_system.Controller.IPAddress; };
			driver.LoadImage += delegate(string reference) { return m_system.FileManager.LoadImage(reference); };
			driver.MediaScanningProgressChanged += delegate(int deviceId, int total, int current)
			{
				m_system.OnMediaScanProgress(deviceId != 0 ? deviceId : id, total, current);
			};
		}

		/// <summary>
		/// Makes the agent of an agent item from its assembly; null (logged) when it cannot.
		/// </summary>
		internal IAgent CreateAgent(SystemAgent item)
		{
			string assemblyName = item.AssemblyName;
			if (string.IsNullOrEmpty(assemblyName))
			{
				log.WarnFormat("The agent item {0} ({1}) names no assembly", item.ID, item.Name);
				return null;
			}
			try
			{
				Assembly assembly = LoadAssembly(assemblyName, null);
				if (assembly == null)
				{
					log.WarnFormat("The agent assembly {0}.dll is not installed", assemblyName);
					return null;
				}
				Type type = FindType(assembly, null, typeof(IAgent));
				if (type == null)
				{
					log.WarnFormat("No agent class in {0}.dll", assemblyName);
					return null;
				}
				IAgent agent = (IAgent)Activator.CreateInstance(type);
				int id = item.ID;
				agent.SendToDevice += delegate(string data) { m_system.Controller.PostToDevice(id, data); };
				agent.SendToDeviceEx += delegate(string data) { return m_system.Controller.SendToDevice(id, data); };
				IDriver driver = agent as IDriver;
				if (driver != null)
				{
					driver.DeviceID = id;
				}
				agent.Initialize();
				return agent;
			}
			catch (Exception ex)
			{
				log.Error(string.Format("Unable to make the agent of item {0} ({1}) from {2}.dll", item.ID, item.Name, assemblyName), ex);
				return null;
			}
		}

		#endregion
	}
}
