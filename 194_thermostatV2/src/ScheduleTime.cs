/*
 * Stores a time of day as minutes since midnight and formats it through a shared TimeDisplay. Hour
 * and Minute are derived from that count by division and remainder. The setter silently keeps the
 * old value when the new one is out of range, but the constructor accepts any value.
 */
using System;
using Quasario.Common.Driver;

namespace thermostatV2
{
	/// <summary>
	/// Summary description for ScheduleTime.
	/// </summary>
	/// 
	public class ScheduleTime
	{
		const int		c_HoursPerDay			= 24;
		const int		c_MinutesPerHour		= 60;
		/// <summary>
		/// 24 times 60 gives 1440, so valid values run from 0 to 1439.
		/// </summary>
		const int		c_MinutesPerDay			= c_HoursPerDay * c_MinutesPerHour;

		//***
		//***  Local Data
		//***
		private int				m_TimeMinutes;
		private TimeDisplay		m_Displayer;


		//***
		//***  Constructor
		//***
		public ScheduleTime(int InTimeMinutes, TimeDisplay InDisplayer):
			base()
		{
			// No range check is done here, unlike in the TimeMinutes setter.
			m_TimeMinutes	= InTimeMinutes;
			m_Displayer		= InDisplayer;
		}
		public ScheduleTime(TimeDisplay InDisplayer):
			this(0, InDisplayer)
		{
		}

		//***
		//***  Properties
		//***
		public int Hour
		{
			get{
				// For example, 570 minutes gives hour 9, and 570 % 60 gives minute 30.
				return m_TimeMinutes / c_MinutesPerHour;
			}
		}
		public int Minute
		{
			get{
				return m_TimeMinutes % c_MinutesPerHour;
			}
		}

		public int TimeMinutes
		{
			get{
				return m_TimeMinutes;
			}
			set{
				// A value such as 1440 or -1 is ignored without any error, and the previous time
				// stays.
				if (value >= 0 && value < c_MinutesPerDay)
				{
					m_TimeMinutes	= value;
				}
			}
		}

		//***
		//***  Overrides
		//***
		public override string ToString()
		{
			return m_Displayer.Display(Hour, Minute);
		}

		//***
		//***  Convert the time given to a string in the time display format
		//***
		public string TimeToString(int TimeValue)
		{
			int				hoursValue;
			int				minutesValue;

			// This formats the given value rather than the stored time, and it does not check the
			// range. For example, 1380 gives 23 and 0, which shows as 11:00 PM in 12-hour mode.
			hoursValue		= TimeValue / c_MinutesPerHour;
			minutesValue	= TimeValue % c_MinutesPerHour;

			return m_Displayer.Display(hoursValue, minutesValue);
		}

	}
}
