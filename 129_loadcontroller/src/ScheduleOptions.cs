/*
 * Holds two small schedule options: ApplyTo records which days an edit should be copied to,
 * starting at the current day, and TimeDisplay formats an hour and minute in 12- or 24-hour style.
 */
using System.Windows.Forms;

namespace load_controller
{
  public class ApplyTo
  {
    public enum ScheduleApplyTo 
    { 
      CURRENT_DAY, 
      WEEKDAYS, 
      WEEKENDS, 
      ENTIRE_WEEK
    };

    private const ScheduleApplyTo c_DefaultValue = ScheduleApplyTo.CURRENT_DAY;
    private ScheduleApplyTo m_Value;

    public ApplyTo()
    {
      m_Value = c_DefaultValue;
    }

    public ScheduleApplyTo Value
    {
      get
      {
        return m_Value;
      }
      set
      {
        m_Value = value;
      }
    }
  } // class ApplyTo

  public class TimeDisplay
  {
    public enum ModeType 
    { 
      DISP_12, 
      DISP_24
    };

    private ModeType m_Value;

    public ModeType Mode
    {
      get
      {
        return m_Value;
      }
      set
      {
        m_Value = value;
      }
    }

    /// <summary>
    /// In 12-hour mode, hour 0 becomes 12 AM, 12 stays 12 PM and 13 becomes 1 PM, so 13 and 5 give
    /// "1:05 PM". In 24-hour mode, 9 and 5 give "9:05" with the hour unpadded. Mode starts as
    /// DISP_12, the enum's zero value.
    /// </summary>
    public string Display( int Hour, int Minute )
    {
      string Result;
      if (Mode == ModeType.DISP_12)
      {
        bool AmFlag;
        int  DisplayHour;
        AmFlag =  (Hour < 12); // 0-11 is AM, 12-23 is PM

        // 12:00 - 23:59 is PM, 00:00 - 11:59 is AM
        if (Hour > 12)
        {
          DisplayHour = Hour - 12;
        }
        else if (Hour != 0)
        {
          DisplayHour = Hour;
        }
        else
        {
          DisplayHour = 12;
        }
        Result = DisplayHour.ToString() + ":" + Minute.ToString("00");
        if (AmFlag)
        {
          Result = Result + " AM";
        }
        else
        {
          Result = Result + " PM";
        }
      }
      else
      {
        Result = Hour.ToString() + ":" + Minute.ToString("00");
      }
      return Result;
    }
  } // class TimeDisplay
}
