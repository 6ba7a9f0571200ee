/*
 * Holds one day's fixed-size set of schedule entries and applies bulk operations to every entry of
 * that day. The constructor builds all entries up front, each starting at minute 0 and sharing one
 * TimeDisplay. Setting initial setpoints, committing, cancelling and resetting to defaults each
 * loop over the same array in index order.
 */
using System;

namespace thermostatV2
{
	/// <summary>
	/// Summary description for DaySchedule.
	/// </summary>
	public class DaySchedule
	{
		//***
		//***  Local Data
		//***
		readonly System.DayOfWeek		m_MyDayOfWeek;
		TimeDisplay						m_TimeDisplay;
		readonly int					m_EntriesPerDay;
		ScheduleEntry[]					m_ScheduleEntries;

		public DaySchedule(System.DayOfWeek InDayOfWeek, TimeDisplay InTimeDisplayMode, int InEntriesPerDay)
		{
			//***
			//***  Initialize data
			//***
			m_MyDayOfWeek		= InDayOfWeek;
			m_TimeDisplay		= InTimeDisplayMode;
			m_EntriesPerDay		= InEntriesPerDay;

			// The array length is fixed here, so the entry count never changes later. A count of
			// zero gives an empty array, and then every loop below does nothing.
			m_ScheduleEntries	= new ScheduleEntry[m_EntriesPerDay];

			for (int Index = 0; Index < m_EntriesPerDay; Index++)
			{
				// Every entry gets the same TimeDisplay object, so a mode change on it affects how
				// all of this day's times are shown.
				m_ScheduleEntries[Index]	= new ScheduleEntry(m_MyDayOfWeek, Index, 0, m_TimeDisplay);
			}
		}

		public ScheduleEntry GetEntryFromIndex(int SearchIndex)
		{
			// There is no check beyond the array's own, so an index outside 0 to EntriesPerDay-1
			// throws IndexOutOfRangeException.
			return m_ScheduleEntries[SearchIndex];
		}

		public Quasario.Common.Driver.Temperature.TemperatureValue InitialHeatSetpoint
		{
			set {
				// iterate through the schedule entries and set the heat setpoint
				foreach (ScheduleEntry entry in m_ScheduleEntries)
				{
					// The ScheduleEntry setter stores its own copy of a non-null value, so entries
					// never share one TemperatureValue object.
					entry.HeatSetpoint		= value;
				}
			}
		}

		public Quasario.Common.Driver.Temperature.TemperatureValue InitialCoolSetpoint
		{
			set {
				// iterate through the schedule entries and set the cool setpoint
				foreach (ScheduleEntry entry in m_ScheduleEntries)
				{
					entry.CoolSetpoint	= value;
				}
			}
		}

		public void CommitPendingChanges()
		{
			foreach (ScheduleEntry entry in m_ScheduleEntries)
			{
				entry.CommitPending();
			}
		}

		public void CancelPendingChanges()
		{
			foreach (ScheduleEntry entry in m_ScheduleEntries)
			{
				entry.CancelPending();
			}
		}

		public void SetToDefault()
		{
			foreach (ScheduleEntry entry in m_ScheduleEntries)
			{
				entry.SetToDefault();
			}
		}

	}
}
