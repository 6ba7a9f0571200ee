using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

using Quasario.Client.Managers;

namespace Quasario.Client
{
	public delegate void ParseConfigDataProgressEventHandler(int current, int total);
	public delegate void AdvancedLightingSceneUpdateHandler();
	public delegate void LocateInstalledComposersEventHandler(string message);

	/// <summary>
	/// What a Director answered about itself before connecting (C4System.QueryAddress).
	/// </summary>
	public class ControllerQueryResult
	{
		public ControllerQueryResult(string address, bool reached, ControllerVersion version)
		{
			Address = address;
			Reached = reached;
			Version = version;
		}

		public string Address { get; private set; }

		/// <summary>
		/// False when no Director answered at the address.
		/// </summary>
		public bool Reached { get; private set; }

		/// <summary>
		/// The Director's version; 0.0.0.0 when not reached.
		/// </summary>
		public ControllerVersion Version { get; private set; }
	}

	/// <summary>
	/// The signed-in dealer's details as the account services gave them; all null when no one is
	/// signed in.
	/// </summary>
	public class DealerAccountDetails
	{
		public string UserHash { get; internal set; }
		public string DealerHash { get; internal set; }
		public string Employee { get; internal set; }
	}

	/// <summary>
	/// C4System's services: the dealer's account and the account services (online, never signed
	/// in), system restrictions, project backups, driver packages and updates, fonts, controller
	/// languages, and the program's state flags.
	/// </summary>
	public partial class C4System
	{
		private const string DEALER_LOGIN_SETTING = "DealerLogin";
		private const string DEALER_PASSWORD_SETTING = "DealerPassword";

		private readonly DealerAccountServices m_dealerAccountServices = new DealerAccountServices();
		private readonly DealerAccountDetails m_dealerAccountInfo = new DealerAccountDetails();
		private readonly AccountServicesManager m_accountServicesManager = new AccountServicesManager();
		private readonly SystemRestrictionsManager m_systemRestrictionsManager = new SystemRestrictionsManager();
		private readonly UpdateManager m_updateManager = new UpdateManager();
		private readonly InstalledComposerApplications m_installedComposerApplications = new InstalledComposerApplications();
		private readonly FontManager m_fontManager = new FontManager();
		private readonly ControllerVersion m_minimumSecureVersion = new ControllerVersion("3.0.0.0");
		private List<DeviceRestriction> m_systemRestrictionResults;
		private ProjectBackupRestoreOptions m_backupOptions = ProjectBackupRestoreOptions.SENTINEL;
		private Timer m_validateProjectTimer;

		#region Dealer account

		/// <summary>
		/// The account services (online; not reached in this build).
		/// </summary>
		public DealerAccountServices DealerAccountServices
		{
			get { return m_dealerAccountServices; }
		}

		/// <summary>
		/// The dealer's sign-in name, kept in the settings.
		/// </summary>
		public string DealerLogin
		{
			get { return Settings.Settings.Instance[DEALER_LOGIN_SETTING] ?? ""; }
			set
			{
				Settings.Settings.Instance[DEALER_LOGIN_SETTING] = value;
				Settings.Settings.Instance.Save();
			}
		}

		/// <summary>
		/// The dealer's password, encrypted (Crypto), kept in the settings.
		/// </summary>
		public string DealerPassword
		{
			get { return Settings.Settings.Instance[DEALER_PASSWORD_SETTING] ?? ""; }
			set
			{
				Settings.Settings.Instance[DEALER_PASSWORD_SETTING] = value;
				Settings.Settings.Instance.Save();
			}
		}

		/// <summary>
		/// The token of the dealer's sign-in; null while not signed in. Set by the one that signed
		/// in (the remote access services), cleared by a failed Authenticate.
		/// </summary>
		public string DealerAuthorizationToken { get; set; }

		/// <summary>
		/// The signed-in dealer's details.
		/// </summary>
		public DealerAccountDetails DealerAccountInfo
		{
			get { return m_dealerAccountInfo; }
		}

		/// <summary>
		/// Which account services the system may use.
		/// </summary>
		public AccountServicesManager AccountServicesManager
		{
			get { return m_accountServicesManager; }
		}

		#endregion

		#region Restrictions

		public SystemRestrictionsManager SystemRestrictionsManager
		{
			get { return m_systemRestrictionsManager; }
		}

		/// <summary>
		/// The project's items that restrictions apply to, found by the last
		/// CheckForSystemRestrictions; null before the first check.
		/// </summary>
		public List<DeviceRestriction> SystemRestrictionResults
		{
			get { return m_systemRestrictionResults; }
		}

		/// <summary>
		/// True when the last check found items that block the project: forbidden items, items
		/// at their end of support, or items that must be removed before adding others.
		/// </summary>
		public bool FoundSystemRestrictions
		{
			get
			{
				List<DeviceRestriction> results = m_systemRestrictionResults;
				return results != null && results.Exists(delegate(DeviceRestriction r)
				{
					return r.Restriction.Condition == ProjectRestrictionCondition.FORBIDDEN
						|| r.Restriction.Condition == ProjectRestrictionCondition.END_OF_SUPPORT
						|| (r.Restriction.Condition == ProjectRestrictionCondition.PROJ_REQUIRES_DISCONT && r.Restriction.Result == ProjectRestrictionResult.ON_ADD);
				});
			}
		}

		/// <summary>
		/// Checks the project's items against the restrictions that hold at the target version
		/// (SystemRestrictionResults, FoundSystemRestrictions).
		/// </summary>
		public void CheckForSystemRestrictions(ControllerVersion target)
		{
			m_systemRestrictionResults = m_systemRestrictionsManager.Check(m_itemManager, target ?? m_controllerVersion);
		}

		/// <summary>
		/// True while the project is locked against changes and updates: the last restriction
		/// check found blocking items.
		/// </summary>
		public bool IsProjectLocked()
		{
			return FoundSystemRestrictions;
		}

		/// <summary>
		/// Checks the project against the restrictions at the Director's version again after the
		/// delay (milliseconds); a later call replaces an earlier one still waiting.
		/// </summary>
		public void UpdateValidateProjectTimer(int delay)
		{
			Timer old = Interlocked.Exchange(ref m_validateProjectTimer, new Timer(delegate(object state)
			{
				try
				{
					CheckForSystemRestrictions(m_controllerVersion);
				}
				catch (Exception ex)
				{
					log.Error("Unable to check the project's restrictions", ex);
				}
			}, null, Math.Max(0, delay), Timeout.Infinite));
			if (old != null)
			{
				old.Dispose();
			}
		}

		#endregion

		#region Backup

		/// <summary>
		/// The parts of the project a backup or restore takes; SENTINEL (every part) until chosen.
		/// </summary>
		public ProjectBackupRestoreOptions BackupOptions
		{
			get { return m_backupOptions; }
			set { m_backupOptions = value; }
		}

		/// <summary>
		/// True while a backup or restore of the controller runs.
		/// </summary>
		public bool ControllerPerformingBackupOrRestore { get; private set; }

		/// <summary>
		/// Writes the Director's project to a backup file (.c4p), with the parts of BackupOptions;
		/// false (logged) when it could not.
		/// </summary>
		public bool BackupProject(string fileName)
		{
			ControllerPerformingBackupOrRestore = true;
			try
			{
				return new BackupManager(fileName, null, null, null, null).Backup();
			}
			finally
			{
				ControllerPerformingBackupOrRestore = false;
			}
		}

		/// <summary>
		/// Replaces the Director's project with the one of a backup file (.c4p), and writes back
		/// its controller files of the parts of BackupOptions; false (logged) when it could not.
		/// The caller reads the project again (Refresh).
		/// </summary>
		public bool LoadProject(string fileName)
		{
			ControllerPerformingBackupOrRestore = true;
			try
			{
				return new BackupManager(fileName, null, null, null, null).Restore();
			}
			finally
			{
				ControllerPerformingBackupOrRestore = false;
			}
		}

		#endregion

		#region Updates and driver packages

		public UpdateManager UpdateManager
		{
			get { return m_updateManager; }
		}

		/// <summary>
		/// The driver packages installed on this computer.
		/// </summary>
		public InstalledComposerApplications InstalledComposerApplications
		{
			get { return m_installedComposerApplications; }
		}

		/// <summary>
		/// Raised while driver files are read: how many of how many.
		/// </summary>
		public event ParseConfigDataProgressEventHandler ParseConfigDataProgress;

		/// <summary>
		/// Raised with a message while the installed programs and driver packages are looked for.
		/// </summary>
		public event LocateInstalledComposersEventHandler LocateInstalledComposers;

		internal void OnParseConfigDataProgress(int current, int total)
		{
			ParseConfigDataProgressEventHandler handler = ParseConfigDataProgress;
			if (handler != null)
			{
				handler(current, total);
			}
		}

		internal void OnLocateInstalledComposers(string message)
		{
			LocateInstalledComposersEventHandler handler = LocateInstalledComposers;
			if (handler != null)
			{
				handler(message);
			}
		}

		#endregion

		#region Controller

		/// <summary>
		/// The oldest controller version that signs in securely (C4SshSession) and needs no
		/// user name and password sent along.
		/// </summary>
		public ControllerVersion MinimumSecureVersion
		{
			get { return m_minimumSecureVersion; }
		}

		public bool Is340OrGreater
		{
			get { return m_controllerVersion.CompareMajorMinorRevisionTo(new ControllerVersion("3.4.0.0")) >= 0; }
		}

		public bool Is341OrGreater
		{
			get { return m_controllerVersion.CompareMajorMinorRevisionTo(new ControllerVersion("3.4.1.0")) >= 0; }
		}

		/// <summary>
		/// Asks the Director at the address (at the DirectorPort of the settings) for its version,
		/// without connecting to it.
		/// </summary>
		public ControllerQueryResult QueryAddress(string address)
		{
			C4SoapConnection connection = new C4SoapConnection();
			try
			{
				connection.Connect(address, Settings.Settings.Instance.DirectorPort);
				XmlVersions versions = new XmlVersions(connection.Request("GetVersionInfo"));
				return new ControllerQueryResult(address, true, versions.Director);
			}
			catch (Exception ex)
			{
				log.Warn("No Director answered at " + address, ex);
				return new ControllerQueryResult(address, false, new ControllerVersion("0.0.0.0"));
			}
			finally
			{
				connection.Close();
			}
		}

		private class XmlVersions
		{
			internal readonly ControllerVersion Director = new ControllerVersion("0.0.0.0");

			internal XmlVersions(System.Xml.XmlElement reply)
			{
				System.Xml.XmlElement versions = reply != null ? reply["versions"] : null;
				if (versions == null)
				{
					return;
				}
				foreach (System.Xml.XmlElement version in versions.GetElementsByTagName("version"))
				{
					if (version.GetAttribute("name") == "Director")
					{
						Director = new ControllerVersion(version.InnerText);
					}
				}
			}
		}

		#endregion

		#region Program

		/// <summary>
		/// The fonts the keypad engravings use.
		/// </summary>
		public FontManager FontManager
		{
			get { return m_fontManager; }
		}

		/// <summary>
		/// Set while this program changes the project in several steps, so that its own changes
		/// are not taken for another program's.
		/// </summary>
		public bool ComposerModifyingProject { get; set; }

		/// <summary>
		/// Raised (on the UI thread) after the lighting scenes of the project changed
		/// (UpdateAdvancedLightingScenes).
		/// </summary>
		public event AdvancedLightingSceneUpdateHandler AdvancedLightingScenesListUpdated;

		/// <summary>
		/// Tells the views that the lighting scenes changed: raises AdvancedLightingScenesListUpdated.
		/// </summary>
		public void UpdateAdvancedLightingScenes()
		{
			Raise(delegate() { if (AdvancedLightingScenesListUpdated != null) AdvancedLightingScenesListUpdated(); });
		}

		/// <summary>
		/// Raised when the remote connection to the controller is to be closed (the remote access
		/// part closes it). Nothing in this build asks for that yet.
		/// </summary>
		public event Action RemoteDisconnectRequested
		{
			add { }
			remove { }
		}

		/// <summary>
		/// True when Google Chrome (or Chromium) is installed: found on the PATH.
		/// </summary>
		public bool ChromeInstalled
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PATH") ?? "";
				foreach (string folder in path.Split(Path.PathSeparator))
				{
					foreach (string name in new string[] { "chrome.exe", "google-chrome", "chromium", "chromium-browser" })
					{
						try
						{
							if (folder.Length > 0 && File.Exists(Path.Combine(folder, name)))
							{
								return true;
							}
						}
						catch (ArgumentException)
						{
						}
					}
				}
				return false;
			}
		}

		#endregion
	}
}
