namespace thermostatV2
{
	/// <summary>
	/// This class holds the ApplyTo parameter for specifying how
	/// preset schedule changes are applied to the different days.
	/// </summary>
	/// 
	public class ApplyTo
	{

		public enum ScheduleApplyTo
		{
			CURRENT_DAY,
			WEEKDAYS,
			WEEKENDS,
			ENTIRE_WEEK
		}

		/// <summary>
		/// A new ApplyTo applies changes only to the current day unless Value is set.
		/// </summary>
		const ApplyTo.ScheduleApplyTo	c_DefaultValue = ScheduleApplyTo.CURRENT_DAY;

		//***
		//***  Local Data
		//***
		private ScheduleApplyTo		m_Value;


		//***
		//***  Constructors
		//***
		public ApplyTo():
			base()
		{
			m_Value		= c_DefaultValue;
		}

		public ScheduleApplyTo Value
		{
			get{
				return m_Value;
			}
			set{
				m_Value	= value;
			}
		}
	}
}
