using System;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Temperature;

namespace thermostatV2
{
	/// <summary>
	/// Summary description for ScheduleEntry.
	/// </summary>
	public class ScheduleEntry
	{
		//***
		//***  Local Data
		//***
		private readonly System.DayOfWeek		m_DayOfWeek;
		private readonly int					m_EntryIndex;

		private ScheduleTime					m_ScheduleTime;
		private TemperatureValue				m_HeatSetpoint;
		private TemperatureValue				m_CoolSetpoint;
		private bool							m_IsEnabled;

		//** Indicates whether the value has been altered from the original
		private bool			m_IsDirty;

		//** Contains values waiting to be activated
		//*********************************************************************
		private int				m_PendingEntryTime;
		private double			m_PendingHeatValue;
		private double			m_PendingCoolValue;
		private bool			m_PendingEnabledFlag;

		//** Contains values to restore if we currently need to go to the default
		//*********************************************************************
		private int				m_DefaultEntryTime;
		private double			m_DefaultHeatValue;
		private double			m_DefaultCoolValue;
		private bool			m_DefaultEnabledFlag;

		// when adjusting setpoints, we need to ensure that the high setpoint is at least this much higher than the low setpoint
		private const double	c_MinimumSetpointSeparation				= 10.0;


		//** Name
		//*********************************************************************
		private string			m_Name				= "";


		public ScheduleEntry(System.DayOfWeek InDayOfWeek, int InEntryIndex, int InTimeMinute, TimeDisplay InDisplayer)
		{
			//***
			//***  Initialize data
			//***
			m_DayOfWeek			= InDayOfWeek;
			m_EntryIndex		= InEntryIndex;
			m_ScheduleTime		= new ScheduleTime(InTimeMinute, InDisplayer);
			m_DefaultEntryTime	= InTimeMinute;

		}

		//***
		//***  Properties
		//***
		public System.DayOfWeek WhichDay
		{
			get{
				return m_DayOfWeek;
			}
		}
		public int EntryIndex
		{
			get{
				return m_EntryIndex;
			}
		}
		public int DayIndex
		{
			get{
				return (int)WhichDay;
			}
		}
		public string EntryName
		{
			get{
				return m_Name;
			}
			set{
				m_Name	= value;
			}
		}

		//***
		//***  ScheduleTime Properties
		//***
		public int EntryTime
		{
			get{
				return m_ScheduleTime.TimeMinutes;
			}
			set{
				m_ScheduleTime.TimeMinutes	= value;
				// Setting the committed time also resets the pending time, so a change made here
				// cannot be told apart from an uncommitted edit.
				PendingEntryTime			= value;
			}
		}

		public bool IsEnabled
		{
			get{
				return m_IsEnabled;
			}
			set{
				m_IsEnabled		= value;
				PendingEnableFlag	= value;
			}
		}


		//***
		//***  TemperatureValue Properties (Get)
		//***
		public TemperatureValue HeatSetpoint
		{
			get{
				return m_HeatSetpoint;
			}
			set{
				// The entry keeps its own copy of the setpoint, so DaySchedule can give the same
				// value to every entry without the entries sharing it. Assigning null turns off
				// that setpoint for the entry.
				m_HeatSetpoint	= (value != null) ? new TemperatureValue(value) : null;
			}
		}

		public TemperatureValue CoolSetpoint
		{
			get{
				return m_CoolSetpoint;
			}
			set{
				m_CoolSetpoint	= (value != null) ? new TemperatureValue(value) : null;
			}
		}

		//*************************************************************************
		// returns true if the schedule entry supports a heat setpoint
		//*************************************************************************
		private bool HasHeatSetpoint
		{
			get
			{
				return (m_HeatSetpoint != null);
			}
		}

		//*************************************************************************
		// returns true if the schedule entry supports a cool setpoint
		//*************************************************************************
		private bool HasCoolSetpoint
		{
			get
			{
				return (m_CoolSetpoint != null);
			}
		}


		//***
		//***  Convenient properties
		//***
		public double HeatSetpointValue
		{
			get{
				// if we don't have a heat setpoint, then we don't have a value
				if (!HasHeatSetpoint)
				{
					return 0;
				}

				return m_HeatSetpoint.CurRawValue;
			}
			set{
				// if we don't have a heat setpoint, then don't do anything
				if (!HasHeatSetpoint)
				{
					return;
				}

				m_HeatSetpoint.CurRawValue			= value;
				// The raw value becomes pending in display units, while the setpoint itself keeps
				// the new raw value right away.
				PendingHeatValue				= m_HeatSetpoint.CurValue;

				// ensure that the _displayed_ value of the heat setpoint is at least "c_MinimumSetpointSeparation" below the displayed value of the cool setpoint
				double								minimumCoolValue;
				// The raw heat value plus 10 is converted to the display scale and used as a lower
				// limit on the pending cool value. Only the pending cool value is raised; the cool
				// setpoint itself is not changed.
				minimumCoolValue					= HeatSetpoint.LevelScale.
														ScaleValue(m_HeatSetpoint.CurRawValue + c_MinimumSetpointSeparation);
				if (minimumCoolValue > PendingCoolValue)
				{
					PendingCoolValue				= minimumCoolValue;
				}
			}
		}
		public double CoolSetpointValue
		{
			get{
				// if we don't have a cool setpoint, then we don't have a value
				if (!HasCoolSetpoint)
				{
					return 0;
				}

				return m_CoolSetpoint.CurRawValue;
			}
			set{
				// if we don't have a cool setpoint, then don't do anything
				if (!HasCoolSetpoint)
				{
					return;
				}

				m_CoolSetpoint.CurRawValue			= value;
				PendingCoolValue				= m_CoolSetpoint.CurValue;

				// enusre that the _displayed_ value of the cool setpoint is at least "c_MinumumSetpointSeparation" above the displayed value of the heat setpoint
				double								maximumHeatValue;
				// This uses the heat setpoint's LevelScale even on the cool path, so it needs a
				// heat setpoint to be present as well as a cool one.
				maximumHeatValue					= HeatSetpoint.LevelScale.
														ScaleValue(m_CoolSetpoint.CurRawValue - c_MinimumSetpointSeparation);
				if (maximumHeatValue < PendingHeatValue)
				{
					PendingHeatValue				= maximumHeatValue;
				}
			}
		}

		//***
		//***  Display portions
		//***
		public string DisplayTime
		{
			get{
				return m_ScheduleTime.TimeToString(PendingEntryTime);
			}
		}

		public string DisplayHeatSetpoint
		{
			get{
				if (!HasHeatSetpoint)
				{
					return "-";
				}

				// Midpoints round away from zero, so 72.5 shows as 73 and 71.5 shows as 72, not
				// the even value that banker's rounding would give.
				return System.Math.Round(PendingHeatValue, MidpointRounding.AwayFromZero).ToString() + MobileConst.SPACE + m_HeatSetpoint.UnitsAbbreviation;
			}
		}

		public string DisplayCoolSetpoint
		{
			get{
				if (!HasCoolSetpoint)
				{
					return "-";
				}

				return System.Math.Round(PendingCoolValue, MidpointRounding.AwayFromZero).ToString() + MobileConst.SPACE + m_CoolSetpoint.UnitsAbbreviation;
			}
		}

		public string DisplayDayOfWeek
		{
			get{
				return WhichDay.ToString();
			}
		}

		public string TimeToString(int TimeValue)
		{
			return m_ScheduleTime.TimeToString(TimeValue);
		}

		//*****************************************************************************
		#region Default Values
		//		These are for doing defaults, with a set and restore
		
		//***
		//***  DefaultEntryTime 
		//***
		public int DefaultEntryTime
		{
			get{
				return m_DefaultEntryTime;
			}
			set{
				m_DefaultEntryTime	= value;
			}
		}

		public double DefaultHeatValue
		{
			get{
				return m_DefaultHeatValue;
			}
			set{
				m_DefaultHeatValue	= value;
			}
		}

		public double DefaultCoolValue
		{
			get{
				return m_DefaultCoolValue;
			}
			set{
				m_DefaultCoolValue	= value;
			}
		}

		public bool DefaultEnableFlag
		{
			get{
				return m_DefaultEnabledFlag;
			}
			set{
				m_DefaultEnabledFlag	= value;
			}
		}

		#endregion

		//***
		//***  Pending values
		//***

		public int PendingEntryTime
		{
			get
			{
				return m_PendingEntryTime;
			}

			set
			{
				m_PendingEntryTime	= value;
			}
		}

		public double PendingHeatValue
		{
			get
			{
				return m_PendingHeatValue;
			}

			set
			{
				m_PendingHeatValue	= value;
			}
		}

		public double PendingCoolValue
		{
			get
			{
				return m_PendingCoolValue;
			}

			set
			{
				m_PendingCoolValue	= value;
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
				m_PendingEnabledFlag	= value;
			}
		}

		//*****************************************************************
		//
		//			Allow pending changes to be committed or cancelled
		//
		//*****************************************************************

		public void CommitPending ()
		{
			// The dirty flag is worked out before the setters run, because EntryTime and IsEnabled
			// also overwrite the pending fields.
			m_IsDirty				= (EntryTime != PendingEntryTime) || (IsEnabled != PendingEnableFlag);

			EntryTime				= PendingEntryTime;
			IsEnabled				= PendingEnableFlag;

			if (HasHeatSetpoint)
			{
				// This uses |= so that a time or enable change already found is not cleared by an
				// unchanged setpoint.
				m_IsDirty			|= (m_HeatSetpoint.CurValue != PendingHeatValue);
				m_HeatSetpoint.CurValue		= PendingHeatValue;
			}

			if (HasCoolSetpoint)
			{
				m_IsDirty			|= (m_CoolSetpoint.CurValue != PendingCoolValue);
				m_CoolSetpoint.CurValue		= PendingCoolValue;
			}
		}

		//*****************************************************************
		public void CancelPending ()
		{
			PendingEntryTime				= EntryTime;
			PendingEnableFlag				= IsEnabled;

			if (HasHeatSetpoint)
			{
				PendingHeatValue			= m_HeatSetpoint.CurValue;
			}
			if (HasCoolSetpoint)
			{
				PendingCoolValue			= m_CoolSetpoint.CurValue;
			}
		}

		public void SetToDefault()
		{
			PendingEntryTime		= DefaultEntryTime;
			PendingEnableFlag		= DefaultEnableFlag;

			if (HasHeatSetpoint)
			{
				// Default values are stored unscaled and are converted to the display scale only
				// when they are applied.
				PendingHeatValue	= HeatSetpoint.LevelScale.ScaleValue(DefaultHeatValue);
			}

			if (HasCoolSetpoint)
			{
				PendingCoolValue	= CoolSetpoint.LevelScale.ScaleValue(DefaultCoolValue);
			}
		}

		public bool IsWeekEnd
		{
			get{
				// DayOfWeek counts from Sunday as 0, so the weekend is days 0 and 6.
				return ((WhichDay == DayOfWeek.Sunday) || (WhichDay == DayOfWeek.Saturday));
			}
		}
		public bool IsWeekDay
		{
			get{
				return ! IsWeekEnd;
			}
		}
		public void CopyPending(ScheduleEntry OriginalEntry)
		{
			PendingEntryTime		= OriginalEntry.PendingEntryTime;
			PendingEnableFlag		= OriginalEntry.PendingEnableFlag;
			PendingHeatValue		= OriginalEntry.PendingHeatValue;
			PendingCoolValue		= OriginalEntry.PendingCoolValue;
		}
	
		public bool IsDirty
		{
			get{
				return m_IsDirty;
			}
			set{
				m_IsDirty	= value;
			}
		}

		//*****************************************************************
		public void AddUpdateDocumentXml (XmlTextWriter ParentW)
		{
			ParentW.WriteStartElement("ScheduleEntryUpdate");

			ParentW.WriteAttributeString("DayOfWeek", DayIndex.ToString());
			ParentW.WriteAttributeString("EntryIndex", EntryIndex.ToString());
			ParentW.WriteAttributeString("EntryTime", EntryTime.ToString());
			ParentW.WriteAttributeString("IsEnabled", IsEnabled.ToString());
			// Convert.ToInt32 rounds halves to even, so 71.5 becomes 72 and 72.5 becomes 72. An
			// entry with no setpoint is written as 0.
			ParentW.WriteAttributeString("HeatSetpoint", Convert.ToInt32(HeatSetpointValue).ToString());
			ParentW.WriteAttributeString("CoolSetpoint", Convert.ToInt32(CoolSetpointValue).ToString());

			ParentW.WriteEndElement();
		}

	}
}
