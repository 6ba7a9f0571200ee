// Written for this part from its callers (Driver, NewScheduleDialog, PropertiesControl): the
// thermostat's week of schedule entries, seven DaySchedule objects indexed by System.DayOfWeek.
using System;
using Quasario.Common.Driver.Temperature;

namespace thermostatV2
{
	/// <summary>
	/// Seven DaySchedule objects, Sunday 0 through Saturday 6, sharing one TimeDisplay, with one
	/// label per entry slot.
	/// </summary>
	public class WeeklySchedule
	{
		public const int c_DaysPerWeek = 7;

		private readonly TimeDisplay m_DisplayMode;
		private readonly DaySchedule[] m_Days;
		private readonly int m_EntriesPerDay;
		private readonly string[] m_EntryLabels;

		public WeeklySchedule(int InEntriesPerDay)
		{
			m_DisplayMode = new TimeDisplay();
			m_Days = new DaySchedule[c_DaysPerWeek];
			m_EntriesPerDay = InEntriesPerDay;
			m_EntryLabels = new string[InEntriesPerDay];
			for (int DayWalk = 0; DayWalk < c_DaysPerWeek; DayWalk++)
			{
				m_Days[DayWalk] = new DaySchedule((DayOfWeek)DayWalk, m_DisplayMode, m_EntriesPerDay);
			}
		}

		public int EntriesPerDay
		{
			get { return m_EntriesPerDay; }
		}

		public ScheduleEntry GetEntry(DayOfWeek WhichDay, int WhichIndex)
		{
			return m_Days[(int)WhichDay].GetEntryFromIndex(WhichIndex);
		}

		public ScheduleEntry this[int DayIndex, int EntryIndex]
		{
			get { return GetEntry((DayOfWeek)DayIndex, EntryIndex); }
		}

		public TemperatureValue InitialHeatSetpoint
		{
			set
			{
				foreach (DaySchedule Day in m_Days)
				{
					Day.InitialHeatSetpoint = value;
				}
			}
		}

		public TemperatureValue InitialCoolSetpoint
		{
			set
			{
				foreach (DaySchedule Day in m_Days)
				{
					Day.InitialCoolSetpoint = value;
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
			get { return m_DisplayMode.Mode; }
			set { m_DisplayMode.Mode = value; }
		}

		public void CommitPendingChanges()
		{
			foreach (DaySchedule Day in m_Days)
			{
				Day.CommitPendingChanges();
			}
		}

		public void CancelPendingChanges()
		{
			foreach (DaySchedule Day in m_Days)
			{
				Day.CancelPendingChanges();
			}
		}

		public void SetToDefault()
		{
			foreach (DaySchedule Day in m_Days)
			{
				Day.SetToDefault();
			}
		}

		/// <summary>
		/// Copies the master entry's pending values to the same slot on the days ToWhom names.
		/// </summary>
		public void ApplyCopies(ScheduleEntry InMasterEntry, ApplyTo ToWhom)
		{
			int EntryIndex = InMasterEntry.EntryIndex;
			switch (ToWhom.Value)
			{
				case ApplyTo.ScheduleApplyTo.ENTIRE_WEEK:
					for (int DayWalk = 0; DayWalk < c_DaysPerWeek; DayWalk++)
					{
						GetEntry((DayOfWeek)DayWalk, EntryIndex).CopyPending(InMasterEntry);
					}
					break;
				case ApplyTo.ScheduleApplyTo.WEEKDAYS:
					for (int DayWalk = (int)DayOfWeek.Monday; DayWalk <= (int)DayOfWeek.Friday; DayWalk++)
					{
						GetEntry((DayOfWeek)DayWalk, EntryIndex).CopyPending(InMasterEntry);
					}
					break;
				case ApplyTo.ScheduleApplyTo.WEEKENDS:
					GetEntry(DayOfWeek.Saturday, EntryIndex).CopyPending(InMasterEntry);
					GetEntry(DayOfWeek.Sunday, EntryIndex).CopyPending(InMasterEntry);
					break;
				default:
					break;
			}
		}
	}
}
