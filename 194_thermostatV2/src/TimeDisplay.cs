namespace thermostatV2
{
	/// <summary>
	/// Thermostat schedule uses time expressed in minutes.  This class is intended
	/// to display the time in the particular format (e.g. 12 hour or 24 hour display mode).
	/// </summary>
	/// 
	public class TimeDisplay
	{
		public enum ModeType
		{
			DISP_12,			//*** 12 hour display mode
			DISP_24				//*** 24 hour display mode
		}



		//***
		//***  Local Data
		//***
		private ModeType		m_Value;


		//***
		//***  Constructor
		//***
		public TimeDisplay():
			base()
		{

		}

		public ModeType Mode
		{
			get{
				return m_Value;
			}
			set{
				m_Value	= value;
			}
		}

		//***
		//***  Format the time in the desired format
		//***
		public string Display(int Hour, int Minute)
		{
			string ReturnString;

			if (Mode == ModeType.DISP_12)
			{
				bool	amFlag;
				// Hours 0 through 11 are AM, and hour 12 is PM.
				amFlag	= Hour < 12;

				int					AdjustedHour;
				AdjustedHour		= Hour;
				// This maps 13 to 23 onto 1 to 11, and maps 0 to 12. For example, (0, 5) gives
				// "12:05 AM", (12, 30) gives "12:30 PM" and (23, 0) gives "11:00 PM".
				if (Hour > 12)
				{
					AdjustedHour	-= 12;
				}
				else if (AdjustedHour == 0)
				{
					AdjustedHour = 12;
				}
				ReturnString		= AdjustedHour.ToString() + ":" + Minute.ToString("00") +((amFlag) ? " AM" : " PM");
			}
			else
			{
				// The 24-hour form keeps the hour without padding, so 7:05 shows as "7:05".
				ReturnString		= Hour.ToString() + ":" + Minute.ToString("00");
			}
			return ReturnString;
		}
	}
}
