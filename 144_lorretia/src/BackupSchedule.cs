/*
 * Holds a backup time of day and a flag for each weekday, converting between those flags and a
 * comma-separated list of three-letter lowercase day names. The string constructor reads the list
 * that GetSetup receives, and GetDaysString produces the list that SetBackupSchedule sends, so the
 * two are round-trip compatible.
 */
using System;

namespace lorretia
{
  public class BackupSchedule
  {
    private int m_hour;
    private int m_minute;
    private bool m_sundayEnabled;
    private bool m_mondayEnabled;
    private bool m_tuesdayEnabled;
    private bool m_wednesdayEnabled;
    private bool m_thursdayEnabled;
    private bool m_fridayEnabled;
    private bool m_saturdayEnabled;

    /// <summary>
    /// Hour and minute of -1 and all days off mark a schedule that has not been set.
    /// </summary>
    public BackupSchedule()
    {
      m_hour = -1;
      m_minute = -1;
      m_sundayEnabled = false;
      m_mondayEnabled = false;
      m_tuesdayEnabled = false;
      m_wednesdayEnabled = false;
      m_thursdayEnabled = false;
      m_fridayEnabled = false;
      m_saturdayEnabled = false;
    }

    /// <summary>
    /// Create backup schedule
    /// </summary>
    /// <param name="daysToBackup">Comma separated list of three letter abbreviations</param>
    public BackupSchedule(string daysToBackup, int hour, int minute)
    {
      m_hour = hour;
      m_minute = minute;
      m_sundayEnabled = daysToBackup.Contains("sun");
      m_mondayEnabled = daysToBackup.Contains("mon");
      m_tuesdayEnabled = daysToBackup.Contains("tue");
      m_wednesdayEnabled = daysToBackup.Contains("wed");
      m_thursdayEnabled = daysToBackup.Contains("thu");
      m_fridayEnabled = daysToBackup.Contains("fri");
      m_saturdayEnabled = daysToBackup.Contains("sat");
    }

    public int Hour
    {
      get { return m_hour; }
      set { m_hour = value; }
    }

    public int Minute
    {
      get { return m_minute; }
      set { m_minute = value; }
    }

    public bool SundayEnabled
    {
      get { return m_sundayEnabled; }
      set { m_sundayEnabled = value; }
    }

    public bool MondayEnabled
    {
      get { return m_mondayEnabled; }
      set { m_mondayEnabled = value; }
    }

    public bool TuesdayEnabled
    {
      get { return m_tuesdayEnabled; }
      set { m_tuesdayEnabled = value; }
    }

    public bool WednesdayEnabled
    {
      get { return m_wednesdayEnabled; }
      set { m_wednesdayEnabled = value; }
    }

    public bool ThursdayEnabled
    {
      get { return m_thursdayEnabled; }
      set { m_thursdayEnabled = value; }
    }

    public bool FridayEnabled
    {
      get { return m_fridayEnabled; }
      set { m_fridayEnabled = value; }
    }

    public bool SaturdayEnabled
    {
      get { return m_saturdayEnabled; }
      set { m_saturdayEnabled = value; }
    }

    /// <summary>
    /// Days are always written from Sunday to Saturday, with a comma only between entries. For
    /// example, Monday and Friday give "mon,fri", and no days gives an empty string.
    /// </summary>
    public string GetDaysString()
    {
      string days = "";
      bool bNeedsComma = false;
      if (this.m_sundayEnabled)
      {
        days += "sun";
        bNeedsComma = true;
      }
      if (this.MondayEnabled)
      {
        if (bNeedsComma)
          days += ",";
        days += "mon";
        bNeedsComma = true;
      }
      if (this.m_tuesdayEnabled)
      {
        if (bNeedsComma)
          days += ",";
        days += "tue";
        bNeedsComma = true;
      }
      if (this.m_wednesdayEnabled)
      {
        if (bNeedsComma)
          days += ",";
        days += "wed";
        bNeedsComma = true;
      }
      if (this.m_thursdayEnabled)
      {
        if (bNeedsComma)
          days += ",";
        days += "thu";
        bNeedsComma = true;
      }
      if (this.m_fridayEnabled)
      {
        if (bNeedsComma)
          days += ",";
        days += "fri";
        bNeedsComma = true;
      }
      if (this.m_saturdayEnabled)
      {
        if (bNeedsComma)
          days += ",";
        days += "sat";
        bNeedsComma = true;
      }
      return days;
    }
  }
}
