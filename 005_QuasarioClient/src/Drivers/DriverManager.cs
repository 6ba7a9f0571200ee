using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using Quasario.Client.Managers.Interfaces;

namespace Quasario.Client.Managers.Interfaces
{
	/// <summary>
	/// Lists the drivers for the driver manager window.
	/// </summary>
	public interface IDriverManager
	{
		List<DriverInfo> GetDriverList();
	}
}

namespace Quasario.Client
{
	/// <summary>
	/// The state of a driver in the driver manager window.
	/// </summary>
	public enum DriverStatus
	{
		Current,
		InProject,
		ReadOnly,
		Obselete,
		UpdateOnlineAvailable,
		UpdateLocalAvailable,
		UpdateLocalAvailableFromController,
		UpdateOnControllerAvailable
	}

	/// <summary>
	/// One driver of the driver manager window: its installed driver file (ConfigInfo, null when
	/// only the project has it), the project's copy (DriverItem, null when the project does not
	/// use it), and the versions of both and of the online driver service.
	/// </summary>
	public class DriverInfo
	{
		internal DriverInfo(ConfigInfo configInfo, DriverItem driverItem, bool inProject)
		{
			ConfigInfo = configInfo;
			DriverItem = driverItem;
			IsInProject = inProject;
		}

		public ConfigInfo ConfigInfo { get; private set; }
		public DriverItem DriverItem { get; private set; }
		public bool IsInProject { get; private set; }

		public string Filename
		{
			get { return ConfigInfo != null ? ConfigInfo.Filename : DriverItem != null ? DriverItem.Filename : ""; }
		}

		public string Name
		{
			get { return ConfigInfo != null ? ConfigInfo.Name : DriverItem != null ? DriverItem.Name : ""; }
		}

		public string Manufacturer
		{
			get { return ConfigInfo != null ? ConfigInfo.Manufacturer : DriverItem != null ? DriverItem.Manufacturer : ""; }
		}

		public string Model
		{
			get { return ConfigInfo != null ? ConfigInfo.Model : DriverItem != null ? DriverItem.Model : ""; }
		}

		public string DeviceType
		{
			get { return ConfigInfo != null ? ConfigInfo.DeviceType : ""; }
		}

		/// <summary>
		/// "driver" or "agent" (C4DriverType's name).
		/// </summary>
		public string DriverType
		{
			get { return (ConfigInfo != null ? ConfigInfo.DriverType : DriverItem != null ? DriverItem.DriverType : C4DriverType.driver).ToString(); }
		}

		public string ControlMethod
		{
			get { return ConfigInfo != null ? ConfigInfo.ControlMethod : ""; }
		}

		public bool Certified
		{
			get { return ConfigInfo != null && ConfigInfo.Certified; }
		}

		public string Creator
		{
			get { return ConfigInfo != null ? ConfigInfo.Creator : ""; }
		}

		public DateTime Created
		{
			get { return ConfigInfo != null ? ConfigInfo.Created : DateTime.MinValue; }
		}

		public DateTime Modified
		{
			get { return ConfigInfo != null ? ConfigInfo.Modified : DateTime.MinValue; }
		}

		public Image Icon
		{
			get { return ConfigInfo != null && ConfigInfo.SmallImagePath.Length > 0 ? C4System.Instance.FileManager.LoadImage(ConfigInfo.SmallImagePath) : null; }
		}

		/// <summary>
		/// The installed driver file's path; "" when none is installed.
		/// </summary>
		public string LocalPath
		{
			get { return ConfigInfo != null ? ConfigInfo.Path : ""; }
		}

		public int LocalVersion
		{
			get { return ConfigInfo != null ? ConfigInfo.Version : 0; }
		}

		public int ControllerVersion
		{
			get { return DriverItem != null ? DriverItem.Version : 0; }
		}

		/// <summary>
		/// The online driver service's version; 0, as it is not reached.
		/// </summary>
		public int OnlineVersion { get; internal set; }

		/// <summary>
		/// True for driver files installed with the program, which are not changed.
		/// </summary>
		public bool ReadOnly
		{
			get { return ConfigInfo != null && ConfigInfo.ReadOnly; }
		}

		public bool IsObsolete
		{
			get { return ConfigInfo != null && ConfigInfo.IsObsolete; }
		}

		public bool IsUpdateAvailable
		{
			get { return OnlineVersion > Math.Max(LocalVersion, ControllerVersion); }
		}

		public DriverStatus DrvStatus
		{
			get
			{
				if (IsObsolete)
				{
					return DriverStatus.Obselete;
				}
				if (IsUpdateAvailable)
				{
					return DriverStatus.UpdateOnlineAvailable;
				}
				if (ConfigInfo != null && DriverItem != null && LocalVersion > ControllerVersion)
				{
					return DriverStatus.UpdateOnControllerAvailable;
				}
				if (ConfigInfo != null && DriverItem != null && ControllerVersion > LocalVersion)
				{
					return DriverStatus.UpdateLocalAvailableFromController;
				}
				if (ReadOnly)
				{
					return DriverStatus.ReadOnly;
				}
				return IsInProject ? DriverStatus.InProject : DriverStatus.Current;
			}
		}

		public string StatusDetail
		{
			get
			{
				switch (DrvStatus)
				{
					case DriverStatus.Obselete: return "Obsolete";
					case DriverStatus.UpdateOnlineAvailable: return string.Format("Version {0} is available online", OnlineVersion);
					case DriverStatus.UpdateOnControllerAvailable: return string.Format("The project uses version {0}; version {1} is installed", ControllerVersion, LocalVersion);
					case DriverStatus.UpdateLocalAvailableFromController: return string.Format("The project uses version {0}; version {1} is installed", ControllerVersion, LocalVersion);
					case DriverStatus.ReadOnly: return IsInProject ? "Installed with the program, in the project" : "Installed with the program";
					case DriverStatus.InProject: return "In the project";
					default: return "";
				}
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// Lists the installed driver files and those the project's devices and agents use, for the
	/// driver manager window; run on a BackgroundWorker, whose progress it reports.
	/// </summary>
	public class DriverManager : IDriverManager
	{
		private readonly BackgroundWorker m_worker;
		private readonly DoWorkEventArgs m_args;
		private readonly bool m_excludeReadOnly;

		public DriverManager(BackgroundWorker worker, DoWorkEventArgs args, bool excludeReadOnly)
		{
			m_worker = worker;
			m_args = args;
			m_excludeReadOnly = excludeReadOnly;
		}

		public List<DriverInfo> GetDriverList()
		{
			C4System system = C4System.Instance;
			Dictionary<string, bool> inProject = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
			if (system.SystemRoot != null)
			{
				foreach (SystemItem item in system.ItemManager.GetAllItems())
				{
					if (!string.IsNullOrEmpty(item.ConfigDataFile))
					{
						string name = item.ConfigDataFile.EndsWith(".c4i", StringComparison.OrdinalIgnoreCase) ? item.ConfigDataFile : item.ConfigDataFile + ".c4i";
						inProject[name] = true;
					}
				}
			}

			List<DriverInfo> list = new List<DriverInfo>();
			List<ConfigInfo> installed = system.ConfigDataManager.GetAllConfigInfos();
			int total = installed.Count + inProject.Count;
			int done = 0;
			foreach (ConfigInfo info in installed)
			{
				if (Cancelled)
				{
					return list;
				}
				Report(++done, total);
				bool used = inProject.ContainsKey(info.Filename);
				if (m_excludeReadOnly && info.ReadOnly && !used)
				{
					continue;
				}
				list.Add(new DriverInfo(info, used ? new DriverItem(info, 0) : null, used));
				inProject.Remove(info.Filename);
			}
			foreach (string missing in inProject.Keys)
			{
				Report(++done, total);
				DriverItem item = new DriverItem();
				item.Name = System.IO.Path.GetFileNameWithoutExtension(missing);
				item.Filename = missing;
				list.Add(new DriverInfo(null, item, true));
			}
			return list;
		}

		private bool Cancelled
		{
			get
			{
				if (m_worker != null && m_worker.WorkerSupportsCancellation && m_worker.CancellationPending)
				{
					if (m_args != null)
					{
						m_args.Cancel = true;
					}
					return true;
				}
				return false;
			}
		}

		private void Report(int done, int total)
		{
			if (m_worker != null && m_worker.WorkerReportsProgress && total > 0)
			{
				m_worker.ReportProgress(done * 100 / total);
			}
		}
	}
}
