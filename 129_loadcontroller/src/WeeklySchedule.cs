/*
 * Models a week of timed relay switching for the schedule dialog. Seven DaySchedule objects,
 * indexed by DayOfWeek with Sunday as 0, each hold a fixed number of ScheduleEntry items, each
 * with a time in minutes since midnight, an enabled flag and a relay state. Every entry keeps
 * committed values, pending values that the dialog shows and edits, and default values; commit,
 * cancel and set-to-default calls cascade from the week through each day to every entry.
 * ApplyCopies spreads one entry's pending values to the same slot on other days, and
 * AddUpdateDocumentXml writes the committed values. All entries share one TimeDisplay.
 */
using System;

namespace load_controller
{
  /// <summary>
  /// Stores a time of day as minutes since midnight; 615 minutes gives Hour 10 and Minute 15.
  /// </summary>
  public class ScheduleTime
  {
    private const int c_HoursPerDay   = 24;
    private const int c_MinutesPerHour= 60;
    private const int c_MinutesPerDay = 1440; //c_HoursPerDay * c_MinutesPerHour

    private int         m_TimeMinutes;
    private TimeDisplay m_Displayer;

    /// <summary>
    /// The constructor keeps the minute count without the range check that the TimeMinutes setter
    /// applies.
    /// </summary>
    public ScheduleTime(int InTimeMinutes, TimeDisplay InDisplayer)
    {
      m_TimeMinutes = InTimeMinutes;
      m_Displayer   = InDisplayer;
    }

    public ScheduleTime( TimeDisplay InDisplayer )
      : this( 0, InDisplayer )
    {
    }

    public int Hour
    {
      get
      {
        return (m_TimeMinutes / c_MinutesPerHour);
      }
    }

    public int Minute
    {
      get
      {
        return (m_TimeMinutes % c_MinutesPerHour);
      }
    }

    public int TimeMinutes
    {
      get
      {
        return m_TimeMinutes;
      }
      set
      {
        // only accept if in normal range
        if ((value >= 0) && (value < c_MinutesPerDay))
        {
          // Values outside 0 to 1439 are ignored without error, so the previous time stays; 1440
          // would otherwise read as hour 24.
          m_TimeMinutes = value;
        }
      }
    }

    public override string ToString()
    {
      return (m_Displayer.Display(Hour, Minute));
    }

    /// <summary>
    /// Formats any minute count, not only the stored one, with no range check, so 1500 gives hour
    /// 25.
    /// </summary>
    public string TimeToString(int TimeValue)
    {
      int LclHour;
      int LclMinute;
      LclHour   = TimeValue / c_MinutesPerHour;
      LclMinute = TimeValue % c_MinutesPerHour;

      return (m_Displayer.Display(LclHour, LclMinute));
    }
  } // class ScheduleTime

  /// <summary>
  /// Committed values are what gets written out, pending values are what the dialog shows and edits
  /// until CommitPending or CancelPending, and defaults are what SetToDefault restores.
  /// </summary>
  public class ScheduleEntry
  {
    private readonly System.DayOfWeek m_DayOfWeek;
    private readonly int              m_EntryIndex;

    private ScheduleTime m_ScheduleTime;
    private string       m_Name = "";
    private int          m_RelayState;
    private bool         m_IsEnabled;
    private bool         m_IsDirty;

    //This is a pending change which allows the dlg to show a new value but
    //the underlying scheduler doesn't act on it until dlg OK'ed
    private int  m_PendingEntryTime;
    private int  m_PendingRelayState;
    private bool m_PendingEnabledFlag;

    /// <summary>
    /// DefaultEntryTime starts as the construction time; the default relay state and enabled flag
    /// stay 0 and false until set.
    /// </summary>
    private int  m_DefaultEntryTime;
    private int  m_DefaultRelayState;
    private bool m_DefaultEnabledFlag;

    public ScheduleEntry(System.DayOfWeek InDayOfWeek, int InEntryIndex,
                         int InTimeMinute, TimeDisplay InDisplayer)
    {
      m_DayOfWeek  = InDayOfWeek;
      m_EntryIndex = InEntryIndex;

      m_ScheduleTime = new ScheduleTime(InTimeMinute, InDisplayer);

      m_DefaultEntryTime = InTimeMinute;
    }

    public System.DayOfWeek WhichDay
    {
      get
      {
        return m_DayOfWeek;
      }
    }

    public int EntryIndex
    {
      get
      {
        return m_EntryIndex;
      }
    }

    public int DayIndex
    {
      get
      {
        return (int)WhichDay;
      }
    }

    public string EntryName
    {
      get
      {
        return m_Name;
      }
      set
      {
        m_Name = value;
      }
    }

    public int EntryTime
    {
      get
      {
        return (m_ScheduleTime.TimeMinutes);
      }
      set
      {
        // Setting the committed time also overwrites the pending time, which discards any
        // uncommitted edit; the pending value takes the given value even when ScheduleTime ignores
        // it as out of range.
        m_ScheduleTime.TimeMinutes = value;
        PendingEntryTime           = value;
      }
    }

    public bool IsEnabled
    {
      get
      {
        return m_IsEnabled;
      }
      set
      {
        m_IsEnabled       = value;
        PendingEnableFlag = value;
      }
    }

    public int RelayState
    {
      get
      {
        return m_RelayState;
      }
      set
      {
        // As with EntryTime and IsEnabled, assigning here also resets the pending value, which is
        // how InitialRelayState seeds both.
        m_RelayState       = value;
        PendingRelayState  = m_RelayState;
      }
    }

    public string DisplayTime
    {
      get
      {
        // Reads the pending time, so the dialog shows an edit before it is committed.
        return m_ScheduleTime.TimeToString(PendingEntryTime);
      }
    }

    public string DisplayRelayState
    {
      get
      {
        // A pending state of 1 shows Closed, the same convention the properties panel uses; any
        // other value shows Open.
        if (PendingRelayState == 1)
        {
          return "Closed";
        }
        return "Open";
      }
    }

    public string DisplayDayOfWeek
    {
      get
      {
        return WhichDay.ToString();
      }
    }

    public string TimeToString(int TimeValue)
    {
      // Normally, TimeValue = Time (in Minutes); however...
      // Passing the time allows for previewing scheduled duration
      // between entries without commiting the change.
      return (m_ScheduleTime.TimeToString(TimeValue));
    }

    public int DefaultEntryTime
    {
      get
      {
        return m_DefaultEntryTime;
      }
      set
      {
        m_DefaultEntryTime = value;
      }
    }

    public int DefaultRelayState
    {
      get
      {
        return m_DefaultRelayState;
      }
      set
      {
        m_DefaultRelayState = value;
      }
    }

    public bool DefaultEnableFlag
    {
      get
      {
        return m_DefaultEnabledFlag;
      }
      set
      {
        m_DefaultEnabledFlag = value;
      }
    }

    public int PendingEntryTime
    {
      get
      {
        return m_PendingEntryTime;
      }
      set
      {
        m_PendingEntryTime = value;
      }
    }

    public int PendingRelayState
    {
      get
      {
        return m_PendingRelayState;
      }
      set
      {
        m_PendingRelayState = value;
      }
    }

    public bool PendingEnableFlag
    {
      get
      {
        return m_PendingEnabledFlag;
      }
      set
      {
        m_PendingEnabledFlag = value;
      }
    }

    public void CommitPending()
    {
      // Dirty is computed before copying, since afterwards both sides would be equal, and the
      // plain assignment clears any earlier dirty flag. For example, a committed time of 420 with
      // a pending time of 480 marks the entry dirty.
      m_IsDirty = (EntryTime     != PendingEntryTime)
               || (IsEnabled     != PendingEnableFlag);
      EntryTime = PendingEntryTime;
      IsEnabled = PendingEnableFlag;
      
      m_IsDirty |= (m_RelayState    != PendingRelayState);
      // The field is set directly; going through the RelayState setter would also rewrite the
      // pending value, which already holds the same number.
      m_RelayState = PendingRelayState;
    }

    public void CancelPending()
    {
      // Restores the pending values from the committed ones, which undoes the dialog's edits.
      PendingEntryTime  = EntryTime;
      PendingEnableFlag = IsEnabled;
      PendingRelayState = m_RelayState;  
    }

    public void SetToDefault()
    {
      // Only pending values change; the defaults take effect when CommitPending runs.
      PendingEntryTime  = DefaultEntryTime;
      PendingEnableFlag = DefaultEnableFlag;
      PendingRelayState = DefaultRelayState;
    }

    public bool IsWeekEnd
    {
      get
      {
        return ((m_DayOfWeek == System.DayOfWeek.Sunday) 
              ||(m_DayOfWeek == System.DayOfWeek.Saturday));
      }
    }

    public bool IsWeekDay
    {
      get
      {
        return (false == IsWeekEnd);
      }
    }

    public void CopyPending( ScheduleEntry OriginalEntry )
    {
      // Copies only the three pending values; name, day, index and committed values stay this
      // entry's own.
      this.PendingEntryTime  = OriginalEntry.PendingEntryTime;
      this.PendingEnableFlag = OriginalEntry.PendingEnableFlag;
      this.PendingRelayState = OriginalEntry.PendingRelayState;
    }

    public bool IsDirty
    {
      get
      {
        return m_IsDirty;
      }
      set
      {
        m_IsDirty = value;
      }
    }

    public void AddUpdateDocumentXml(System.Xml.XmlTextWriter ParentW)
    {
      System.Xml.XmlTextWriter EntryW;
      EntryW = ParentW;
      // Writes one element straight into the caller's open writer, using committed values, so
      // pending edits are left out. DayOfWeek is written as a number with Sunday as 0, and
      // IsEnabled is written as True or False.
      EntryW.WriteStartElement("ScheduleEntryUpdate");

      EntryW.WriteAttributeString("DayOfWeek",
                                  DayIndex.ToString());
      EntryW.WriteAttributeString("EntryIndex",EntryIndex.ToString());
      EntryW.WriteAttributeString("EntryTime", EntryTime.ToString());
      EntryW.WriteAttributeString("IsEnabled", IsEnabled.ToString());
      EntryW.WriteAttributeString("RelayState", RelayState.ToString());
      
      EntryW.WriteEndElement();
    }
  } // class ScheduleEntry

  /// <summary>
  /// Holds one day's fixed array of entries, all created at minute 0, and forwards commit, cancel
  /// and default calls to each entry.
  /// </summary>
  public class DaySchedule
  {
    private readonly System.DayOfWeek m_MyDayOfWeek;
    private readonly int              m_EntriesPerDay;

    private TimeDisplay     m_TimeDisplay;
    private ScheduleEntry[] m_ScheduleEntries;

    public DaySchedule(System.DayOfWeek InDayOfWeek,
                       TimeDisplay      InTimeDisplayMode,
                       int              InEntriesPerDay)
    {
      m_MyDayOfWeek   = InDayOfWeek;
      m_TimeDisplay   = InTimeDisplayMode;
      m_EntriesPerDay = InEntriesPerDay;

      m_ScheduleEntries = new ScheduleEntry[m_EntriesPerDay];
      for (int EntryIndex = 0; EntryIndex < m_EntriesPerDay; EntryIndex++)
      {
        m_ScheduleEntries[EntryIndex] = 
            new ScheduleEntry(m_MyDayOfWeek,
                              EntryIndex,
                              0,
                              m_TimeDisplay);
      }
    }

    public ScheduleEntry GetEntryFromIndex(int SearchIndex)
    {
      // An index outside 0 to entries-per-day minus 1 throws IndexOutOfRangeException.
      return m_ScheduleEntries[SearchIndex];
    }

    public int InitialRelayState
    {
      set
      {
        foreach (ScheduleEntry LclWalk in m_ScheduleEntries)
        {
          // Goes through the RelayState setter, so both the committed and the pending state take
          // the value.
          LclWalk.RelayState = value;
        } // foreach ScheduleEntry
      } // set
    }

    public void CommitPendingChanges()
    {
      foreach (ScheduleEntry LclWalk in m_ScheduleEntries)
      {
        LclWalk.CommitPending();
      } // foreach ScheduleEntry
    } // CommitPendingChanges

    public void CancelPendingChanges()
    {
      foreach (ScheduleEntry LclWalk in m_ScheduleEntries)
      {
        LclWalk.CancelPending();
      } // foreach ScheduleEntry
    } // CancelPendingChanges

    public void SetToDefault()
    {
      foreach (ScheduleEntry LclWalk in m_ScheduleEntries)
      {
        LclWalk.SetToDefault();
      }
    }
  } // class DaySchedule


  /// <summary>
  /// Days and entries are all created in the constructor and never replaced, so entry references
  /// from GetEntry stay valid for the schedule's lifetime.
  /// </summary>
  public class WeeklySchedule
  {
    public const int c_DaysPerWeek         = 7;

    private TimeDisplay  m_DisplayMode;
    private DaySchedule[] m_Days;
    private readonly int     m_EntriesPerDay;
    private string[]      m_EntryLabels;

    public WeeklySchedule(int InEntriesPerDay)
    {
      m_DisplayMode    = new TimeDisplay();
      m_Days           = new DaySchedule[c_DaysPerWeek];
      // The label array has seven slots, so SetEntryLabel and GetEntryLabel accept indexes 0 to 6
      // whatever EntriesPerDay is.
      m_EntryLabels    = new string[c_DaysPerWeek];
      m_EntriesPerDay  = InEntriesPerDay;
      for ( int DayWalk = 0; DayWalk < c_DaysPerWeek; DayWalk++ )
      {
        // m_EntriesPerDay must be assigned before this loop reads it through EntriesPerDay. Every
        // day gets the same TimeDisplay instance.
        m_Days[DayWalk] = new DaySchedule((System.DayOfWeek)DayWalk, m_DisplayMode, this.EntriesPerDay);
      }
    }

    public int EntriesPerDay
    {
      get
      {
        return m_EntriesPerDay;
      }
    }

    public ScheduleEntry GetEntry(System.DayOfWeek WhichDay, int WhichIndex)
    {
      return (m_Days[(int)WhichDay].GetEntryFromIndex(WhichIndex));
    }

    /// <summary>
    /// Indexer form of GetEntry, so schedule[1, 2] is Monday's third entry.
    /// </summary>
    public ScheduleEntry this[int DayIndex, int EntryIndex]
    {
      get
      {
        return GetEntry((System.DayOfWeek)DayIndex, EntryIndex);
      }
    }

    public int InitialRelayState
    {
      set 
      {
        for (int DayWalk = 0; DayWalk < c_DaysPerWeek; DayWalk++)
        {
          m_Days[DayWalk].InitialRelayState = value;
        }
      }
    }

    public void SetEntryLabel(int LabelIndex, string LabelValue)
    {
      m_EntryLabels[LabelIndex] = LabelValue;
    }

    public string GetEntryLabel(int LabelIndex)
    {
      return m_EntryLabels[LabelIndex];
    }

    public TimeDisplay.ModeType TimeMode
    {
      get
      {
        return m_DisplayMode.Mode;
      }
      set
      {
        // Changes the one shared TimeDisplay, so every entry's DisplayTime switches format
        // together.
        m_DisplayMode.Mode = value;
      }
    }

    public void CommitPendingChanges()
    {
      foreach (DaySchedule LclWalk in m_Days)
      {
        // Commits every entry of every day and recomputes each entry's dirty flag.
        LclWalk.CommitPendingChanges();
      } // foreach DaySchedule
    } // CommitPendingChanges

    public void CancelPendingChanges()
    {
      foreach (DaySchedule LclWalk in m_Days)
      {
        LclWalk.CancelPendingChanges();
      } // foreach DaySchedule
    } // CancelPendingChanges

    public void SetToDefault()
    {
      foreach (DaySchedule LclWalk in m_Days)
      {
        LclWalk.SetToDefault();
      }
    }

    public void ApplyCopies(ScheduleEntry   InMasterEntry,
                            ApplyTo         ToWhom)
    {
      int EntryIndex;
      // Copies the master's pending values to the entry with the same index on the chosen days;
      // nothing is committed until CommitPendingChanges runs. ENTIRE_WEEK includes the master's
      // own day and copies the entry onto itself. CURRENT_DAY falls to the default case and copies
      // nothing, since the master already holds the edit.
      EntryIndex = InMasterEntry.EntryIndex;
      switch (ToWhom.Value)
      {
        case ApplyTo.ScheduleApplyTo.ENTIRE_WEEK:
        {
          for (int DayWalk = 0; DayWalk < c_DaysPerWeek; DayWalk++)
          {
            GetEntry((System.DayOfWeek)DayWalk,
                     EntryIndex).CopyPending(InMasterEntry);
          } // for EachDayOfTheWeek
          break;
        }
        case ApplyTo.ScheduleApplyTo.WEEKDAYS:
        {
          // DayOfWeek numbers Monday as 1 and Friday as 5, so this loop covers the five weekdays.
          for (int DayWalk = (int)System.DayOfWeek.Monday;
                   DayWalk <= (int)System.DayOfWeek.Friday; DayWalk++)
          {
            GetEntry((System.DayOfWeek)DayWalk,
                     EntryIndex).CopyPending(InMasterEntry);
          } // for EachDayOfTheWeek
          break;
        }
        case ApplyTo.ScheduleApplyTo.WEEKENDS:
        {
          GetEntry(System.DayOfWeek.Saturday,
                   EntryIndex).CopyPending(InMasterEntry);
          GetEntry(System.DayOfWeek.Sunday,
                   EntryIndex).CopyPending(InMasterEntry);
          break;
        }
        default:
          break;
      }
    } // ApplyCopies
  } // class WeeklySchedule
} // namespace load_controller
