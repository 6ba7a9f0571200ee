/*
 * Describes one backup entry parsed by GetBackupList and orders entries newest first. The creation
 * text is parsed with the current culture, falling back to a fixed invariant format after removing
 * a three-letter token before the year. Text that neither parse accepts becomes default(DateTime),
 * which ToString and CompareTo treat as "unknown".
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Quasario.Common.Driver;

namespace lorretia
{
  public partial class Agent : AgentBase
  {
    public class BackupInfo : IComparable<BackupInfo>
    {
      public string m_ID;
      public string m_Name;
      public string m_Created;
      public BackupOptions m_options;
      public int m_Size;
      public string m_URL;
      public string m_BuildNumber;

      public override string ToString()
      {
        string dateTimeString;
        DateTime dateTime = this.ToDateTime();
        DateTime zeroDateTime = new System.DateTime(0);
        if (dateTime == zeroDateTime)
        {
          dateTimeString = this.m_Created;
        }
        else
        {
          dateTimeString = dateTime.ToString();
        }
        return m_Name + " " + this.m_BuildNumber + " " + dateTimeString;
      }

      /// <summary>
      /// For example, "Tue Mar 03 10:20:30 XYZ 1999" fails the first parse, becomes "Tue Mar 03
      /// 10:20:30 1999", and then matches the exact format.
      /// </summary>
      public DateTime ToDateTime()
      {
        DateTime dateTime;
        try
        {
          dateTime = DateTime.Parse(this.m_Created);
        }
        catch (FormatException)
        {
          string format = "ddd MMM dd HH:mm:ss yyyy";
          try
          {
            dateTime = DateTime.ParseExact(this.ToStringNoTimeZone(), format, CultureInfo.InvariantCulture);
          }
          catch (FormatException)
          {
            dateTime = default(DateTime);
          }
        }
        return dateTime;
      }

      /// <summary>
      /// A parsed date sorts before an unknown one, two unknown dates compare equal, and the
      /// negated comparison puts later dates first.
      /// </summary>
      public int CompareTo(BackupInfo compareBackupInfo)
      {
        if (compareBackupInfo == null)
        {
          return 1;
        }
        DateTime zeroDateTime = new System.DateTime(0);
        DateTime dateTimeThis = this.ToDateTime();
        if (dateTimeThis == zeroDateTime)
        {
          return compareBackupInfo.ToDateTime() == zeroDateTime ? 0 : 1;
        }
        DateTime dateTimeThat = compareBackupInfo.ToDateTime();
        if (dateTimeThat == zeroDateTime)
        {
          return -1;
        }
        return -dateTimeThis.CompareTo(dateTimeThat);
      }

      public string ToStringNoTimeZone()
      {
        // Drops the three-character token between the time and a trailing four-digit year; text
        // that does not match is returned unchanged.
        Regex rg = new Regex(@"^(.+) \w\w\w (\d\d\d\d)$");
        return rg.Replace(this.m_Created, "$1 $2");
      }
    }
  }
}
