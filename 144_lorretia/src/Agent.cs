/*
 * Acts as the client for a backup driver: commands such as GET_STATE, GET_SETUP, GET_BACKUP_LIST,
 * CREATE_AND_UPLOAD_BACKUP and RESTORE_BACKUP go out through DataToDriver or DataToDriverEx, and
 * the XML replies are parsed into cached fields. The getters return the cached state, schedule,
 * options and backup list, and send a fresh request only when a cache is null or refresh is true.
 * XML pushed by the driver arrives in OnDataFromDriver and is turned into internal events.
 * SetBackupSchedule, SetBackupOptions and CreateBackup send whatever the cached objects hold, so
 * GetSetup must have loaded them, and callers edit them, before these calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;
using System.Reflection;

namespace lorretia
{
  public partial class Agent : AgentBase
  {
    /// <summary>
    /// Used only for warnings when a command gets no reply or a reply that is not valid XML.
    /// </summary>
    static private readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Starts as DateTime.MinValue, the default, which BackupCreatedRecently treats as "no backup
    /// pending". CreatingBackup sets it and FireBackupCreated clears it again.
    /// </summary>
    private DateTime m_timeLastBackupCreated;
	/// <summary>
	/// One list instance that GetBackupList clears and refills in place, so every caller holding
	/// the returned reference sees each reload.
	/// </summary>
	private List<BackupInfo> m_backups = new List<BackupInfo>();
    /// <summary>
    /// Stays null until GetSetup runs; SetBackupSchedule reads it without a null check.
    /// </summary>
    private BackupSchedule m_schedule;
    /// <summary>
    /// Holds the text of the last license element that GetState read; it is null before any such
    /// reply.
    /// </summary>
    private string m_license;
    private State m_state;
    /// <summary>
    /// Filled by GetSetup; SetBackupOptions and CreateBackup send its current values.
    /// </summary>
    private BackupOptions m_options;

    #region events

    /// <summary>
    /// Each event is raised through a Fire method or directly in OnDataFromDriver, always after a
    /// null check, so raising one with no subscribers does nothing.
    /// </summary>
    internal event BackupSelectionChangedHandler OnBackupSelectionChanged;
    internal event BackupDeletedHandler OnBackupDeleted;
    internal event BackupListChangedHandler OnBackupListChanged;
    internal event BackupListEmptyHandler OnBackupListEmpty;
    internal event BackupStateHandler OnBackupStateChanged;

	internal event BackupSetupHandler OnBackupSetupChanged;
	internal event ErrorHandler OnError;
	internal event BackupCreatedHandler OnBackupCreated;

	#endregion

	public Agent()
        : base("ignored", "Backup", "lorretia")
    {
    }

    /// <summary>
    /// Publishes one driver event, id 1, named "backupEvent".
    /// </summary>
    public override DriverEventList GetEvents()
    {
      DriverEventList lst = new DriverEventList();
	  lst.Add(new DriverEvent( 1, "backupEvent", "When backup is created" ) );
      return lst;
    }

    /// <summary>
    /// The message is ignored when CreateDocument returns null. Otherwise each element is checked
    /// on its own, so one message can raise several events in this order: deleted, created, failed,
    /// state changed, setup changed, list changed.
    /// </summary>
    public override void OnDataFromDriver(string xml)
    {
      XmlDocument xmlDoc = AgentBase.CreateDocument(xml);
      if (xmlDoc != null)
      {
        // Has the current backup been removed?
        XmlNode xmlNode = xmlDoc.SelectSingleNode("//backup_deleted");
        if (xmlNode != null)
        {
          // The id is read from the element's InnerText and converted to an integer.
          XmlNode node = xmlDoc.SelectSingleNode("//backupid");
          // Without a backupid element the deletion notice is dropped and no event is raised.
          if (node != null)
          {
            // Convert.ToInt32 throws on non-numeric text. FireBackupDeleted also raises
            // OnBackupListChanged, so a message that also carries backup_list_changed raises that
            // event twice.
            FireBackupDeleted(Convert.ToInt32(node.InnerText));
          }
        }

        // Has anything changed?
        xmlNode = xmlDoc.SelectSingleNode("//backup_created");
        if (xmlNode != null)
        {
          // Both calls pass the 30-second gate in FireBackupCreated. If one message carries both
          // backup_created and backup_failed, the first call clears the timestamp and the failure
          // is then suppressed.
          this.FireBackupCreated(true, xmlNode.InnerText);
        }
        xmlNode = xmlDoc.SelectSingleNode("//backup_failed");
        if (xmlNode != null)
        {
          this.FireBackupCreated(false, "Error while trying to create backup: " + xmlNode.InnerText);
        }
        xmlNode = xmlDoc.SelectSingleNode("//state_changed");
        if (xmlNode != null)
        {
          if (this.OnBackupStateChanged != null)
          {
            this.OnBackupStateChanged();
          }
        }

        // Schedule and option changes are merged so that OnBackupSetupChanged fires at most once
        // per message, even when both elements appear.
        bool bSetupChanged = false;
        xmlNode = xmlDoc.SelectSingleNode("//backup_schedule_changed");
        if (xmlNode != null)
        {
          bSetupChanged = true;
        }
        xmlNode = xmlDoc.SelectSingleNode("//backup_options_changed");
        if (xmlNode != null)
        {
          bSetupChanged = true;
        }
        if (bSetupChanged && this.OnBackupSetupChanged != null)
        {
          this.OnBackupSetupChanged();
        }

        xmlNode = xmlDoc.SelectSingleNode("//backup_list_changed");
        if (xmlNode != null)
        {
          if (this.OnBackupListChanged != null)
          {
            this.OnBackupListChanged();
          }
        }
      }
    }

	/// <summary>
	/// Returns false only when an agent whose assembly name equals "talvavio" (ignoring case)
	/// exposes IScreenSaverAgent and its device ID matches a device of the listed type. It returns
	/// true when no such agent exists or no device matches.
	/// </summary>
	public bool isScreensaverAllowed()
	{
		IScreenSaverAgent ssa = null;
		
		// GET SCREEN SAVER AGENT
		foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
		{
			if (agent.AssemblyName.Equals("talvavio", StringComparison.InvariantCultureIgnoreCase))
			{
				ssa = agent.Agent as IScreenSaverAgent;
				// The first matching agent wins; later agents with the same name are not examined.
				break;
			}
		}
		
		// IF SCREEN SAVER AGENT IS FOUND
		if (ssa != null)
		{
			// GET CURRENT SCREEN SAVER ID
			string ssID = ssa.GetDeviceID();
			
			// GET LIST OF NET STORAGE DEVICES
			foreach(Device dev in C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "quasario_network_mediastorage"}))
			{
				// IF CURRENT SCREEN SAVER DEVICE IS NET STORAGE old and new
				if (ssID == dev.Driver.DeviceID.ToString())
				{
					// The match is an exact string comparison against the text form of each
					// device's DeviceID.
					return false;
				}
			}
		}
		
        return true;
    }

    public override string SmallImage
    {
      get { return @"devices_sm\c4.gif"; }
    }

    public override string LargeImage
    {
      get { return @"devices_sm\c4.gif"; }
    }

    internal void FireBackupSelectionChanged(object item)
    {
      if (OnBackupSelectionChanged != null)
        OnBackupSelectionChanged(item);
    }

    /// <summary>
    /// Raises OnBackupDeleted first and then OnBackupListChanged, so list subscribers refresh after
    /// the deletion handlers have run.
    /// </summary>
    internal void FireBackupDeleted(int id)
    {
      if (OnBackupDeleted != null)
        OnBackupDeleted(id);

		FireBackupListChanged();
    }

    internal void FireBackupListChanged()
    {
      if (OnBackupListChanged != null)
        OnBackupListChanged();
    }

    internal void FireBackupListEmpty()
    {
      if (OnBackupListEmpty != null)
        OnBackupListEmpty();
    }

	internal void FireError(String error)
	{
		if (OnError != null)
			OnError(error);
	}

	/// <summary>
	/// Raises OnBackupCreated only if CreatingBackup ran within the last 30 seconds, and clears the
	/// timestamp even when no one subscribes. For example, CreatingBackup at t=0 followed by a
	/// notice at t=12 fires the event; a second notice at t=15 finds MinValue and is dropped. A
	/// notice at t=45 with no earlier notice is also dropped.
	/// </summary>
	internal void FireBackupCreated(bool success, string message)
	{
		// Keep backup-created message from being fired multiple times
		if (BackupCreatedRecently())
		{
			ClearTimeOfLastBackupCreated();
			if (OnBackupCreated != null)
				OnBackupCreated(success, message);
		}
	}

    /// <summary>
    /// Reports true for AgentNavigation, AgentView, Configuration and Events, and false for any
    /// other control type.
    /// </summary>
    public override bool HasControl(DriverControlType controlType)
    {
      bool bHasControl = false;
      switch (controlType)
      {
          case DriverControlType.AgentNavigation:
              bHasControl = true;
              break;

          case DriverControlType.AgentView:
              bHasControl = true;
              break;

          case DriverControlType.Configuration:
              bHasControl = true;
              break;

          case DriverControlType.Events:
              bHasControl = true;
              break;

          default:
              bHasControl = false;
              break;
      }
      return bHasControl;
    }

    /// <summary>
    /// Builds a new control on each call and passes this agent in. It returns null for
    /// Configuration, AgentNavigation and any unlisted type.
    /// </summary>
    public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
    {
      System.Windows.Forms.Control control = null;
      switch (controlType)
      {
          case DriverControlType.AgentView:
              control = new ViewControl(this);
              break;

          case DriverControlType.Events:
              control = new EventsControl(this);
              break;

          case DriverControlType.Configuration:
              break;

          case DriverControlType.AgentNavigation:
              break;

          default:
              control = null;
              break;
      }
      return control;
    }

    /// <summary>
    /// Holds the result of GetState. m_CurOp stays null when the reply has no current operation
    /// name.
    /// </summary>
    public class State
    {
      public string m_CurOp;
      public string m_StatusMessage;
    }

    /// <summary>
    /// Opens the 30-second window in which a backup-created or backup-failed notice is passed on.
    /// It must run before the driver's notice arrives.
    /// </summary>
    public void CreatingBackup()
    {
		m_timeLastBackupCreated = DateTime.Now;
    }

    /// <summary>
    /// Returns false after a clear. Otherwise the window is inclusive: 30.0 seconds elapsed gives
    /// true and 30.5 seconds gives false.
    /// </summary>
    public bool BackupCreatedRecently()
    {
		if (m_timeLastBackupCreated == DateTime.MinValue)
		{
			return false;
		}
		double secsSinceLastBackup = DateTime.Now.Subtract(m_timeLastBackupCreated).TotalSeconds;
		if (secsSinceLastBackup <= 30) // Since uploading to installer can take time
		{
			return true;
		}
		return false;
    }

    public void ClearTimeOfLastBackupCreated()
    {
        m_timeLastBackupCreated = DateTime.MinValue;
    }

      /// <summary>
      /// GetSetup replaces both m_schedule and m_options, so refreshing here also discards unsent
      /// edits to the cached options.
      /// </summary>
      public BackupSchedule GetBackupSchedule(bool refresh = false)
    {
      if ((m_schedule == null) | refresh)
        GetSetup();
      return m_schedule;
    }

	/// <summary>
	/// Returns the value cached by the last GetState that saw a license element, or null if there
	/// was none.
	/// </summary>
	public string License()
	{
		return m_license;
	}

    /// <summary>
    /// Sends the flag as "True" or "False" and reads no reply; m_license changes only when GetState
    /// later reads a license element.
    /// </summary>
    public void CheckLicense(bool fForce = false)
	{
      DriverCommand cmd = new DriverCommand("CHECK_LICENSE");
      cmd.AddStaticParameter( "FORCE_NOW", fForce.ToString() );
      DataToDriver(cmd.Data);
	}

    /// <summary>
    /// Only asks the driver to refresh; m_backups is unchanged until GetBackupList(true) runs.
    /// </summary>
    public void RefreshBackupList()
    {
			DriverCommand cmd = new DriverCommand("REFRESH_BACKUP_LIST");
			DataToDriver(cmd.Data);
    }

	/// <summary>
	/// Starts true and is updated only by GetSetup when the reply has backups_enabled;
	/// EnableBackups does not change it.
	/// </summary>
	bool backupsEnabled = true;
	public bool BackupsEnabled()
	{
		return backupsEnabled;
	}

	public void EnableBackups(bool enable)
    {
		DriverCommand cmd = new DriverCommand("ENABLE_BACKUPS");
		cmd.AddStaticParameter("backups_enabled", enable.ToString());
		DataToDriver(cmd.Data);
    }

    /// <summary>
    /// m_state is replaced before the request is sent, so after a missing or unparsable reply the
    /// cached state carries the error text. That text is returned to later calls until refresh is
    /// true.
    /// </summary>
    public State GetState(bool refresh = false)
    {
      if (m_state == null || refresh)
      {
        m_state = new State();
        DriverCommand cmd = new DriverCommand("GET_STATE");
        XmlDocument xmlDoc = new XmlDocument();
        string xml = DataToDriverEx(cmd.Data);
        if (string.IsNullOrEmpty(xml))
        {
          m_state.m_StatusMessage = "The controller did not respond to the GET_STATE command.";
          log.Warn(m_state.m_StatusMessage);
          return m_state;
        }
        try
        {
           xmlDoc.LoadXml(xml);
        }
        catch (XmlException exception)
        {
          m_state.m_StatusMessage = "Unable to parse response from GET_STATE.";
          log.Warn(m_state.m_StatusMessage, exception);
          return m_state;
        }
        // Missing elements leave these defaults; times fall back to the current moment, so a
        // missing start_time shows "now".
        string curop = "";
        string lastop = "";
        string curBackupFile = "";
        string lastopMessage = "";
        bool fBackupSeen = false;
        bool fBackupSuccess = true;
        DateTime startTime = DateTime.Now;
        DateTime lastopTime = DateTime.Now;
        DateTime backupEndTime = DateTime.Now;

        XmlNode node = xmlDoc.SelectSingleNode("//current_operation//name");
        if (node != null)
        {
          curop = node.InnerText;
		  m_state.m_CurOp = curop;
        }
        node = xmlDoc.SelectSingleNode("//current_operation//start_time");
        if (node != null)
        {
          // The text is read as seconds since the Unix epoch in UTC, so 3600 gives one hour past
          // the epoch, which is later shown through ToLocalTime. ulong.Parse throws on negative or
          // non-numeric text, and the exception leaves GetState.
          ulong t = ulong.Parse(node.InnerText);
          startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(t);
        }
        node = xmlDoc.SelectSingleNode("//current_operation//backup_file_name");
        if (node != null)
        {
          curBackupFile = node.InnerText;
        }

        node = xmlDoc.SelectSingleNode("//previous_operation//name");
        if (node != null)
        {
          lastop = node.InnerText;
        }
        node = xmlDoc.SelectSingleNode("//previous_operation//end_time");
        if (node != null)
        {
          ulong t = ulong.Parse(node.InnerText);
          lastopTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(t);
        }

        // fBackupSeen is set only when success is present; without it an idle controller shows an
        // empty status line.
        node = xmlDoc.SelectSingleNode("//previous_backup//success");
        if (node != null)
        {
          fBackupSeen = true;
          fBackupSuccess = Boolean.Parse(node.InnerText);
        }
        node = xmlDoc.SelectSingleNode("//previous_backup//message");
        if (node != null)
        {
          lastopMessage = node.InnerText;
        }
        node = xmlDoc.SelectSingleNode("//previous_backup//end_time");
        if (node != null)
        {
          ulong t = ulong.Parse(node.InnerText);
          backupEndTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(t);
        }

        // As a side effect, this updates the value that License returns.
        node = xmlDoc.SelectSingleNode("//license");
        if (node != null)
        {
          m_license = node.InnerText;
        }

        // When both operations are Idle the status is empty. With only the current one Idle, the
        // status reports the previous backup. Otherwise it describes the running operation.
        if (curop == "Idle" && lastop == "Idle")
        {
          m_state.m_StatusMessage = "";
        }
        else
        {
          if (curop == "Idle")
          {
            if (fBackupSeen)
            {
              if (fBackupSuccess)
              {
                m_state.m_StatusMessage = "Last Backup: " + backupEndTime.ToLocalTime().ToString();
              }
              else
              {
                // A failure shows the previous operation's end time and message, not the previous
                // backup's end_time.
                m_state.m_StatusMessage = "Last Backup Failure " + lastopTime.ToLocalTime().ToString() + " " + lastopMessage;
              }
            }
            else
            {
              m_state.m_StatusMessage = "";
            }
          }
          else
          {
            switch (curop)
            {
              // An unlisted name N yields "N " followed by the start time. A missing name leaves
              // curop empty, which also lands in the default case.
              case "Create Backup":   m_state.m_StatusMessage = "Creating Backup File " + startTime.ToLocalTime().ToString(); break;
              case "Upload Backup":   m_state.m_StatusMessage = "Uploading File " + curBackupFile; break;
              case "Check License":   m_state.m_StatusMessage = "Checking License " + startTime.ToLocalTime().ToString(); break;
              default:                   m_state.m_StatusMessage = curop + " " + startTime.ToLocalTime().ToString(); break;
            }
          }
        }
      }
      return m_state;
    }

    /// <summary>
    /// Sends a blocking request and reply. On a missing or unparsable reply the current schedule
    /// and options are kept, and defaults are created only when they are null, so the getters then
    /// have an object to return.
    /// </summary>
    public void GetSetup()
    {
      DriverCommand cmd = new DriverCommand("GET_SETUP");
      XmlDocument xmlDoc = new XmlDocument();
      string xml = DataToDriverEx(cmd.Data);
      if (string.IsNullOrEmpty(xml))
      {
        log.Warn( "The controller did not respond to the GET_SETUP command.");
        if (m_schedule == null)
        {
          m_schedule = new BackupSchedule("", 0, 0);
        }
        if (m_options == null)
        {
          m_options = new BackupOptions();
        }
        return;
      }
      try
      {
         xmlDoc.LoadXml(xml);
      }
      catch (XmlException exception)
      {
        log.Warn("Unable to parse response from GET_SETUP.", exception);
        if (m_schedule == null)
        {
          m_schedule = new BackupSchedule("", 0, 0);
        }
        if (m_options == null)
        {
          m_options = new BackupOptions();
        }
        return;
      }

      string days = "";
      int hour = 0;
      int minute = 0;

	  // backupsEnabled is left unchanged when the reply lacks this element. Boolean.Parse accepts
	  // only "True" or "False" in any case and throws on other text.
	  XmlNode node = xmlDoc.SelectSingleNode( "//backups_enabled" );
	  if (node != null)
	  {
	      backupsEnabled = Boolean.Parse(node.InnerText);
	  }

      node = xmlDoc.SelectSingleNode("//days");
      if (node != null)
      {
        days = node.InnerText;
      }

      node = xmlDoc.SelectSingleNode("//hour");
      if (node != null)
      {
        hour = int.Parse(node.InnerText);
      }

      node = xmlDoc.SelectSingleNode("//minute");
      if (node != null)
      {
        minute = int.Parse(node.InnerText);
      }

      // With days, hour and minute all absent, the result is a schedule with no days enabled at
      // 0:00.
      m_schedule = new BackupSchedule(days, hour, minute);

      // A fresh object, so an option whose element is absent takes the BackupOptions default
      // rather than its previous value.
      m_options = new BackupOptions();

      node = xmlDoc.SelectSingleNode("//INCLUDE_PROJECT_DATA");
      if (node != null)
      {
        m_options.IncludeProjectData = Boolean.Parse(node.InnerText);
      }
      node = xmlDoc.SelectSingleNode("//INCLUDE_PERSONAL_INFO");
      if (node != null)
      {
        m_options.IncludePersonalInfo = Boolean.Parse(node.InnerText);
      }
      node = xmlDoc.SelectSingleNode("//INCLUDE_DRIVERS");
      if (node != null)
      {
        m_options.IncludeDrivers = Boolean.Parse(node.InnerText);
      }
      node = xmlDoc.SelectSingleNode("//INCLUDE_MEDIA");
      if (node != null)
      {
        m_options.IncludeMedia = Boolean.Parse(node.InnerText);
      }
      node = xmlDoc.SelectSingleNode("//INCLUDE_COVER_ART");
      if (node != null)
      {
        m_options.IncludeCoverArt = Boolean.Parse(node.InnerText);
      }
      node = xmlDoc.SelectSingleNode("//INCLUDE_SCREEN_SAVER");
      if (node != null)
      {
        m_options.IncludeScreenSaver = Boolean.Parse(node.InnerText);
      }
      node = xmlDoc.SelectSingleNode("//INCLUDE_ANNOUNCEMENTS");
      if (node != null)
      {
        m_options.IncludeAnnouncements = Boolean.Parse(node.InnerText);
      }
      node = xmlDoc.SelectSingleNode("//INCLUDE_WALLPAPER");
      if (node != null)
      {
        m_options.IncludeWallpaper = Boolean.Parse(node.InnerText);
      }
    }

    /// <summary>
    /// Shares GetSetup with GetBackupSchedule, so a refresh here also replaces the cached schedule.
    /// </summary>
    public BackupOptions GetBackupOptions(bool refresh = false)
    {
      if ((m_options == null) | refresh)
        GetSetup();
      return m_options;
    }

    /// <summary>
    /// Loads when refresh is true (or the list is null), parsing each backup child of the root into
    /// BackupInfo entries in the shared list.
    /// </summary>
    public List<BackupInfo> GetBackupList(bool refresh = false)
    {
      if ((m_backups == null) | refresh)
      {
        DriverCommand cmd = new DriverCommand("GET_BACKUP_LIST");
        XmlDocument xmlDoc = new XmlDocument();
        string xml = DataToDriverEx(cmd.Data);
        if (string.IsNullOrEmpty(xml))
        {
          log.Warn( "The controller did not respond to the GET_BACKUP_LIST command.");
          // On a failed request the previous entries are returned unchanged.
          return m_backups;
        }
        try
        {
           xmlDoc.LoadXml(xml);
        }
        catch (XmlException exception)
        {
          log.Warn("Unable to parse response from GET_BACKUP_LIST.", exception);
          return m_backups;
        }

        // Only a root element named backup_list is read; any other root leaves the old entries in
        // place without clearing them.
        XmlNode listNode = xmlDoc.SelectSingleNode("/backup_list");
      if (listNode != null)
      {
          m_backups.Clear();

          foreach (XmlNode node in listNode.SelectNodes("backup"))
          {
            BackupInfo info = new BackupInfo();

            // get backup ID
            XmlNode subNode = node.SelectSingleNode("id");
            if (subNode != null)
            {
              info.m_ID = subNode.InnerText;
            }

            // get backup name
            subNode = node.SelectSingleNode("name");
            if (subNode != null)
            {
              info.m_Name = subNode.InnerText;
            }

            // get backup date created
            subNode = node.SelectSingleNode("time");
            if (subNode != null)
            {
              info.m_Created = subNode.InnerText;
            }

            // get backup size
            subNode = node.SelectSingleNode("size");
            if (subNode != null)
            {
              // int.Parse throws on non-numeric text or on sizes above 2147483647.
              info.m_Size = int.Parse(subNode.InnerText);
            }

            // Get backup URL
            subNode = node.SelectSingleNode("url");
            if (subNode != null)
            {
              info.m_URL = subNode.InnerText;
            }

            // get build number
            subNode = node.SelectSingleNode("build_number");
            if (subNode != null)
            {
              info.m_BuildNumber = subNode.InnerText;
            }

            // Get backup Options
            BackupOptions options = new BackupOptions();
            // Every entry gets an options object, so when backup_options is missing all options
            // keep their BackupOptions defaults.
            XmlNode optionsListNode = node.SelectSingleNode("backup_options");
            if (optionsListNode != null)
            {
              subNode = optionsListNode.SelectSingleNode("INCLUDE_PROJECT_DATA");
              if (subNode != null)
              {
                options.IncludeProjectData = Boolean.Parse(subNode.InnerText);
              }
              subNode = optionsListNode.SelectSingleNode("INCLUDE_PERSONAL_INFO");
              if (subNode != null)
              {
                options.IncludePersonalInfo = Boolean.Parse(subNode.InnerText);
              }
              subNode = optionsListNode.SelectSingleNode("INCLUDE_DRIVERS");
              if (subNode != null)
              {
                options.IncludeDrivers = Boolean.Parse(subNode.InnerText);
              }
              subNode = optionsListNode.SelectSingleNode("INCLUDE_MEDIA");
              if (subNode != null)
              {
                options.IncludeMedia = Boolean.Parse(subNode.InnerText);
              }
              subNode = optionsListNode.SelectSingleNode("INCLUDE_COVER_ART");
              if (subNode != null)
              {
                options.IncludeCoverArt = Boolean.Parse(subNode.InnerText);
              }
              subNode = optionsListNode.SelectSingleNode("INCLUDE_SCREEN_SAVER");
              if (subNode != null)
              {
                options.IncludeScreenSaver = Boolean.Parse(subNode.InnerText);
              }
              subNode = optionsListNode.SelectSingleNode("INCLUDE_ANNOUNCEMENTS");
              if (subNode != null)
              {
                options.IncludeAnnouncements = Boolean.Parse(subNode.InnerText);
              }
              subNode = optionsListNode.SelectSingleNode("INCLUDE_WALLPAPER");
              if (subNode != null)
              {
                options.IncludeWallpaper = Boolean.Parse(subNode.InnerText);
              }
            }
            info.m_options = options;

            m_backups.Add(info);
          }
          // Sorting uses BackupInfo.CompareTo: newest first, with entries whose time cannot be
          // parsed placed last.
          m_backups.Sort();
        }
      }
      return m_backups;
    }

    /// <summary>
    /// Requires m_schedule to be loaded first; callers edit the object returned by
    /// GetBackupSchedule and then call this to send it.
    /// </summary>
    public void SetBackupSchedule()
    {
      DriverCommand cmd = new DriverCommand("SET_BACKUP_SCHEDULE");
      cmd.AddStaticParameter("hour", m_schedule.Hour);
      cmd.AddStaticParameter("minute", m_schedule.Minute);
      cmd.AddStaticParameter("days", m_schedule.GetDaysString());
      DataToDriver(cmd.Data);
    }

    /// <summary>
    /// Each option goes out with type BOOL and the text "True" or "False" taken from the cached
    /// m_options.
    /// </summary>
    public void SetBackupOptions()
    {
      DriverCommand cmd = new DriverCommand("SET_BACKUP_OPTIONS");
      cmd.AddStaticParameter("INCLUDE_PROJECT_DATA", "BOOL", m_options.IncludeProjectData.ToString());
      cmd.AddStaticParameter("INCLUDE_PERSONAL_INFO", "BOOL", m_options.IncludePersonalInfo.ToString());
      cmd.AddStaticParameter("INCLUDE_DRIVERS", "BOOL", m_options.IncludeDrivers.ToString());
      cmd.AddStaticParameter("INCLUDE_MEDIA", "BOOL", m_options.IncludeMedia.ToString());
      cmd.AddStaticParameter("INCLUDE_COVER_ART", "BOOL", m_options.IncludeCoverArt.ToString());
      cmd.AddStaticParameter("INCLUDE_SCREEN_SAVER", "BOOL", m_options.IncludeScreenSaver.ToString());
      cmd.AddStaticParameter("INCLUDE_ANNOUNCEMENTS", "BOOL", m_options.IncludeAnnouncements.ToString());
      cmd.AddStaticParameter("INCLUDE_WALLPAPER", "BOOL", m_options.IncludeWallpaper.ToString());
      DataToDriver(cmd.Data);
    }

    /// <summary>
    /// Uses the cached options, not per-call ones. It does not call CreatingBackup, so the caller
    /// must do so for the completion notice to get through FireBackupCreated.
    /// </summary>
    public void CreateBackup()
    {
      DriverCommand cmd = new DriverCommand("CREATE_AND_UPLOAD_BACKUP");
      cmd.AddStaticParameter("INCLUDE_PROJECT_DATA", "BOOL", m_options.IncludeProjectData.ToString());
      cmd.AddStaticParameter("INCLUDE_PERSONAL_INFO", "BOOL", m_options.IncludePersonalInfo.ToString());
      cmd.AddStaticParameter("INCLUDE_DRIVERS", "BOOL", m_options.IncludeDrivers.ToString());
      cmd.AddStaticParameter("INCLUDE_MEDIA", "BOOL", m_options.IncludeMedia.ToString());
      cmd.AddStaticParameter("INCLUDE_COVER_ART", "BOOL", m_options.IncludeCoverArt.ToString());
      cmd.AddStaticParameter("INCLUDE_SCREEN_SAVER", "BOOL", m_options.IncludeScreenSaver.ToString());
      cmd.AddStaticParameter("INCLUDE_ANNOUNCEMENTS", "BOOL", m_options.IncludeAnnouncements.ToString());
      cmd.AddStaticParameter("INCLUDE_WALLPAPER", "BOOL", m_options.IncludeWallpaper.ToString());
      cmd.AddStaticParameter("SOURCE", "Backup Agent - Manual");
      cmd.AddStaticParameter("PERSISTENCE", "archive");
      DataToDriver(cmd.Data);
    }

    /// <summary>
    /// Sends the options passed in rather than the cached ones, plus REMOVE_MEDIA, which only
    /// restore sends.
    /// </summary>
    public void RestoreBackup(string backupID, BackupOptions opts)
    {
      DriverCommand cmd = new DriverCommand("RESTORE_BACKUP");
      cmd.AddStaticParameter("BACKUP_ID", backupID);
      cmd.AddStaticParameter("INCLUDE_PROJECT_DATA", "BOOL", opts.IncludeProjectData.ToString());
      cmd.AddStaticParameter("INCLUDE_PERSONAL_INFO", "BOOL", opts.IncludePersonalInfo.ToString());
      cmd.AddStaticParameter("INCLUDE_DRIVERS", "BOOL", opts.IncludeDrivers.ToString());
      cmd.AddStaticParameter("INCLUDE_MEDIA", "BOOL", opts.IncludeMedia.ToString());
      cmd.AddStaticParameter("INCLUDE_COVER_ART", "BOOL", opts.IncludeCoverArt.ToString());
      cmd.AddStaticParameter("INCLUDE_SCREEN_SAVER", "BOOL", opts.IncludeScreenSaver.ToString());
      cmd.AddStaticParameter("INCLUDE_ANNOUNCEMENTS", "BOOL", opts.IncludeAnnouncements.ToString());
      cmd.AddStaticParameter("INCLUDE_WALLPAPER", "BOOL", opts.IncludeWallpaper.ToString());
      cmd.AddStaticParameter("REMOVE_MEDIA", "BOOL", opts.RemoveMedia.ToString());
      DataToDriver(cmd.Data);
    }

    /// <summary>
    /// m_backups is not touched here; it changes only on a later GetBackupList(true).
    /// </summary>
    public void DeleteBackup(string backupID)
    {
      DriverCommand cmd = new DriverCommand("DELETE_BACKUP");
      cmd.AddStaticParameter("BACKUP_ID", backupID);
      DataToDriver(cmd.Data);
    }
  }
}
