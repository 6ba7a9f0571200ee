// Holds, in its "Online driver service" region, a stand-in for the online driver service (driver search, versions and downloads): an online service that this build never reaches, so it answers as an unreachable service does.
using System;
using System.Collections.Generic;
using System.IO;

namespace Quasario.Client
{
	/// <summary>
	/// Installing driver files (into FileManager.UserConfigDataLocation), listing the installed
	/// ones, and the online driver service (not reached in this build: it offers no drivers).
	/// </summary>
	public partial class ConfigDataManager
	{
		private readonly Dictionary<string, string> m_onlineReplaces = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Every installed driver file: the user's first, then the program's; a name the user's
		/// folder has hides the program's file of that name. ParseConfigDataProgress is raised
		/// while they are read.
		/// </summary>
		public List<ConfigInfo> GetAllConfigInfos()
		{
			List<string> names = new List<string>();
			foreach (string folder in SearchFolders)
			{
				if (!Directory.Exists(folder))
				{
					continue;
				}
				foreach (string path in Directory.GetFiles(folder, "*.c4i"))
				{
					string name = Path.GetFileName(path);
					if (!names.Exists(delegate(string n) { return string.Equals(n, name, StringComparison.OrdinalIgnoreCase); }))
					{
						names.Add(name);
					}
				}
			}
			List<ConfigInfo> infos = new List<ConfigInfo>();
			for (int i = 0; i < names.Count; i++)
			{
				m_system.OnParseConfigDataProgress(i + 1, names.Count);
				ConfigInfo info = GetConfigInfoByFilename(names[i]);
				if (info != null)
				{
					infos.Add(info);
				}
			}
			return infos;
		}

		/// <summary>
		/// The installed driver files of a category ("Audio/Video"), by name.
		/// </summary>
		public List<ConfigInfo> GetConfigInfosByComposerCategory(string category)
		{
			List<ConfigInfo> infos = GetAllConfigInfos().FindAll(delegate(ConfigInfo info)
			{
				return info.Categories.Exists(delegate(string c) { return string.Equals(c, category, StringComparison.OrdinalIgnoreCase); });
			});
			infos.Sort(delegate(ConfigInfo a, ConfigInfo b) { return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase); });
			return infos;
		}

		/// <summary>
		/// Installs a driver file: copies it into the user's driver folder (unless it is there
		/// already) and reads it. Without overwrite an installed file of that name is kept:
		/// false, with resolved true (the caller may ask and call again with overwrite). A file
		/// that is no driver file gives false with resolved false; failedMessage says why.
		/// </summary>
		public bool UpdateConfigInfo(string path, bool overwrite, out bool resolved, out string failedMessage)
		{
			resolved = false;
			failedMessage = "";
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				failedMessage = "The file " + path + " does not exist.";
				return false;
			}
			ConfigInfo read;
			try
			{
				read = ConfigInfo.Load(path);
			}
			catch (Exception ex)
			{
				failedMessage = ex.Message;
				return false;
			}
			string target = Path.Combine(FileManager.UserConfigDataLocation, Path.GetFileName(path));
			bool same = string.Equals(Path.GetFullPath(path), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase);
			if (!same && File.Exists(target) && !overwrite)
			{
				resolved = true;
				failedMessage = string.Format("A driver or agent named {0} ({1}) is installed already.", read.Filename, read.Name);
				return false;
			}
			try
			{
				if (!same)
				{
					Directory.CreateDirectory(FileManager.UserConfigDataLocation);
					File.Copy(path, target, true);
				}
			}
			catch (Exception ex)
			{
				failedMessage = ex.Message;
				return false;
			}
			ResetReplacements();
			if (ReloadConfigInfo(target) == null)
			{
				failedMessage = "The file " + target + " could not be read.";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Installs the driver file at path under the file name (overwriting), and reads it; false
		/// when it is no driver file.
		/// </summary>
		public bool UpdateConfigInfo(string path, string fileName)
		{
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return false;
			}
			string target = Path.Combine(FileManager.UserConfigDataLocation, string.IsNullOrEmpty(fileName) ? Path.GetFileName(path) : Path.GetFileName(fileName));
			try
			{
				ConfigInfo.Load(path);
				if (!string.Equals(Path.GetFullPath(path), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
				{
					Directory.CreateDirectory(FileManager.UserConfigDataLocation);
					File.Copy(path, target, true);
				}
			}
			catch (Exception ex)
			{
				log.Error("Unable to install the driver file " + path, ex);
				return false;
			}
			ResetReplacements();
			return ReloadConfigInfo(target) != null;
		}

		#region Replacements

		private Dictionary<string, ConfigInfo> m_replacementProtocols;
		private Dictionary<string, ConfigInfo> m_replacementCombos;

		private void ResetReplacements()
		{
			m_replacementProtocols = null;
			m_replacementCombos = null;
		}

		private void ReadReplacements()
		{
			Dictionary<string, ConfigInfo> protocols = new Dictionary<string, ConfigInfo>(StringComparer.OrdinalIgnoreCase);
			Dictionary<string, ConfigInfo> combos = new Dictionary<string, ConfigInfo>(StringComparer.OrdinalIgnoreCase);
			foreach (ConfigInfo info in GetAllConfigInfos())
			{
				Dictionary<string, ConfigInfo> into = info is ComboConfigInfo ? combos : info is ProtocolConfigInfo ? protocols : null;
				if (into == null)
				{
					continue;
				}
				foreach (string replaced in info.Replaces)
				{
					into[replaced] = info;
				}
			}
			m_replacementProtocols = protocols;
			m_replacementCombos = combos;
		}

		/// <summary>
		/// The installed protocol drivers that replace other driver files (their &lt;replaces&gt;),
		/// by the replaced file's name.
		/// </summary>
		public Dictionary<string, ConfigInfo> ReplacementProtocols
		{
			get
			{
				if (m_replacementProtocols == null)
				{
					ReadReplacements();
				}
				return m_replacementProtocols;
			}
		}

		/// <summary>
		/// The installed combo drivers that replace other driver files, by the replaced file's name.
		/// </summary>
		public Dictionary<string, ConfigInfo> ReplacementCombos
		{
			get
			{
				if (m_replacementCombos == null)
				{
					ReadReplacements();
				}
				return m_replacementCombos;
			}
		}

		#endregion

		#region Online driver service (not reached)

		/// <summary>
		/// The driver files the online driver service says replace others, by the replaced file's
		/// name; empty, as the service is not reached.
		/// </summary>
		public Dictionary<string, string> OnlineReplaces
		{
			get { return m_onlineReplaces; }
		}

		/// <summary>
		/// Searches the online driver service; no drivers, as it is not reached.
		/// </summary>
		public List<DriverItem> GetDriverInfo(string query, string fields, string sort, string filter, bool includeObsolete, C4DriverType type, ref int totalItems)
		{
			log.WarnFormat("The online driver service could not be reached: no results for {0}", query);
			totalItems = 0;
			return new List<DriverItem>();
		}

		/// <summary>
		/// The newest versions the online driver service has of the driver files, by file name;
		/// empty, as it is not reached.
		/// </summary>
		public Dictionary<string, int> GetOnlineDriversVersion(IEnumerable<string> fileNames)
		{
			log.Warn("The online driver service could not be reached: no driver versions");
			return new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Downloads a driver from the online driver service into the user's driver folder; false,
		/// as the service is not reached.
		/// </summary>
		public bool DownloadDriver(DriverItem item, C4DriverType type)
		{
			return DownloadDriver(item != null ? item.Filename : null, type, FileManager.UserConfigDataLocation);
		}

		/// <summary>
		/// Downloads a driver into the folder; false, as the service is not reached.
		/// </summary>
		public bool DownloadDriver(DriverItem item, C4DriverType type, string folder)
		{
			return DownloadDriver(item != null ? item.Filename : null, type, folder);
		}

		public bool DownloadDriver(string fileName, C4DriverType type)
		{
			return DownloadDriver(fileName, type, FileManager.UserConfigDataLocation);
		}

		public bool DownloadDriver(string fileName, C4DriverType type, string folder)
		{
			log.WarnFormat("The online driver service could not be reached: {0} {1} not downloaded to {2}", type, fileName, folder);
			return false;
		}

		#endregion
	}
}
