// Stand-in for the updates web service (the online list of driver packages and their downloads): an online service that this build never reaches, so it answers as an unreachable service does.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;

using Microsoft.Win32;

using Quasario.Client.Logger;
using Quasario.Client.UpdatesWebService;
using Quasario.Designer.Interfaces;

namespace Quasario.Client.UpdatesWebService
{
	/// <summary>
	/// A package the updates service offers for download.
	/// </summary>
	public class Package
	{
		public string FileName { get; set; }
		public string Description { get; set; }
		public string Version { get; set; }
		public string Url { get; set; }

		public override string ToString()
		{
			return Description ?? FileName ?? "";
		}
	}
}

namespace Quasario.Client
{
	/// <summary>
	/// Driver package downloads and installs, and the update addresses the user entered
	/// (C4System.Instance.UpdateManager). The updates service is not reached: there is nothing
	/// to download.
	/// </summary>
	public class UpdateManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string URLS_SETTING = "UpdateURLs";

		internal UpdateManager()
		{
		}

		public event WebFileDownloadProgressHandler DriverDownloadProgress;
		public event WebFileDownloadCompleteHandler DriverDownloadComplete;

		/// <summary>
		/// The update addresses the user entered, kept in the settings.
		/// </summary>
		public StringCollection URLs
		{
			get { return Settings.Settings.Instance.List(URLS_SETTING); }
		}

		public void RemoveURL(object url)
		{
			if (url == null)
			{
				return;
			}
			StringCollection urls = URLs;
			urls.Remove(url.ToString());
			Settings.Settings.Instance.Save();
		}

		public void RemoveAllURLs()
		{
			URLs.Clear();
			Settings.Settings.Instance.Save();
		}

		/// <summary>
		/// The driver packages the updates service offers; throws WebException as the service
		/// cannot be reached.
		/// </summary>
		public List<Package> GetAvailableDriverPackages()
		{
			throw new WebException("Unable to connect to the remote server: the updates service could not be reached.", WebExceptionStatus.ConnectFailure);
		}

		/// <summary>
		/// Downloads the package to the path; DriverDownloadComplete is raised when the download
		/// ends, with the error when it failed (always, as the service cannot be reached).
		/// </summary>
		public void DownloadDriverPackage(Package package, string path)
		{
			WebException error = new WebException("Unable to connect to the remote server: the updates service could not be reached.", WebExceptionStatus.ConnectFailure);
			log.Warn("Unable to download the driver package " + (package != null ? package.FileName : ""), error);
			WebFileDownloadCompleteHandler handler = DriverDownloadComplete;
			if (handler != null)
			{
				handler(new AsyncCompletedEventArgs(error, false, package));
			}
		}

		/// <summary>
		/// Runs a downloaded package's installer and waits for it; false when there is no such
		/// file or it could not be run.
		/// </summary>
		public bool InstallPackage(string path)
		{
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				log.Warn("No package to install at " + path);
				return false;
			}
			try
			{
				using (Process process = Process.Start(path))
				{
					if (process != null)
					{
						process.WaitForExit();
					}
				}
				C4System.Instance.InstalledComposerApplications.RefreshInstalledApplications();
				return true;
			}
			catch (Exception ex)
			{
				log.Error("Unable to install the package " + path, ex);
				return false;
			}
		}

		/// <summary>
		/// Removes an installed driver package (its folder) and reads the installed ones again.
		/// </summary>
		public bool RemoveInstalledPackage(C4DriversEntry entry)
		{
			if (entry == null || entry.CurrentlyLoaded || string.IsNullOrEmpty(entry.InstallLocation))
			{
				return false;
			}
			try
			{
				if (Directory.Exists(entry.InstallLocation))
				{
					Directory.Delete(entry.InstallLocation, true);
				}
				return true;
			}
			catch (Exception ex)
			{
				log.Error("Unable to remove the driver package " + entry.InstallLocation, ex);
				return false;
			}
			finally
			{
				C4System.Instance.InstalledComposerApplications.RefreshInstalledApplications();
			}
		}
	}

	/// <summary>
	/// A driver package (OS management package) installed on this computer.
	/// </summary>
	public class C4DriversEntry
	{
		public ControllerVersion DisplayVersion { get; internal set; }

		/// <summary>
		/// The package's folder.
		/// </summary>
		public string InstallLocation { get; internal set; }

		/// <summary>
		/// When the program last used the package (the folder's last access).
		/// </summary>
		public DateTime LastUsed { get; internal set; }

		/// <summary>
		/// Whether the updates service offers a newer package; null when it was not asked.
		/// </summary>
		public bool? UpdateAvailable { get; internal set; }

		/// <summary>
		/// The newer package when UpdateAvailable.
		/// </summary>
		public Package Package { get; internal set; }

		/// <summary>
		/// True for the package whose drivers the program uses now (FileManager.SystemDriversPath).
		/// </summary>
		public bool CurrentlyLoaded
		{
			get
			{
				return !string.IsNullOrEmpty(InstallLocation)
					&& string.Equals(Path.GetFullPath(InstallLocation).TrimEnd('/', '\\'), Path.GetFullPath(FileManager.SystemDriversPath).TrimEnd('/', '\\'), StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Removes the package's entry from the list of installed programs (the registry key
		/// HKEY_CURRENT_USER\Software\Quasario\DriverPackages\version), when it has one.
		/// </summary>
		public void RemoveRegistryEntry()
		{
			if (DisplayVersion == null)
			{
				return;
			}
			try
			{
				using (RegistryKey packages = Registry.CurrentUser.OpenSubKey(@"Software\Quasario\DriverPackages", true))
				{
					if (packages != null && packages.OpenSubKey(DisplayVersion.ToString()) != null)
					{
						packages.DeleteSubKeyTree(DisplayVersion.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				log.Warn("Unable to remove the registry entry of the driver package " + DisplayVersion, ex);
			}
		}

		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public override string ToString()
		{
			return DisplayVersion != null ? DisplayVersion.ToString() : "";
		}
	}

	/// <summary>
	/// The driver packages installed on this computer (C4System.Instance.InstalledComposerApplications):
	/// each subfolder of "DriverPackages" in FileManager.AppDataPath named by its version
	/// ("3.3.0") is one package.
	/// </summary>
	public class InstalledComposerApplications
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private List<C4DriversEntry> m_packages;

		internal InstalledComposerApplications()
		{
		}

		public static string PackagesLocation
		{
			get { return Path.Combine(FileManager.AppDataPath, "DriverPackages"); }
		}

		public List<C4DriversEntry> DriverPackages
		{
			get
			{
				if (m_packages == null)
				{
					RefreshInstalledApplications();
				}
				return m_packages;
			}
		}

		/// <summary>
		/// Reads the installed packages again (C4System.LocateInstalledComposers tells so).
		/// </summary>
		public void RefreshInstalledApplications()
		{
			C4System.Instance.OnLocateInstalledComposers("Locating installed driver packages...");
			List<C4DriversEntry> packages = new List<C4DriversEntry>();
			try
			{
				if (Directory.Exists(PackagesLocation))
				{
					foreach (string folder in Directory.GetDirectories(PackagesLocation))
					{
						string name = Path.GetFileName(folder);
						if (name.Length == 0 || !char.IsDigit(name[0]))
						{
							continue;
						}
						C4DriversEntry entry = new C4DriversEntry();
						entry.DisplayVersion = new ControllerVersion(name);
						entry.InstallLocation = folder;
						entry.LastUsed = Directory.GetLastAccessTime(folder);
						packages.Add(entry);
					}
				}
			}
			catch (Exception ex)
			{
				log.Error("Unable to read the installed driver packages", ex);
			}
			packages.Sort(delegate(C4DriversEntry a, C4DriversEntry b) { return b.DisplayVersion.CompareTo(a.DisplayVersion); });
			m_packages = packages;
		}
	}
}
