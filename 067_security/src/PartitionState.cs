/*
 * Holds one partition's state, set from a status string through StateStr, and derives flags and
 * display text from it. InDelay and IsArmed read CurrentState. CurrentStateType returns the
 * separately set arm or alarm type, but only while in the matching state. UIVersionNumber chooses
 * between detailed disarmed labels and a plain "Disarmed".
 */
namespace security
{
	public class PartitionState
	{
		// States enumeration.  States enumerate possibilities for the 'm_CurrentState' member
		public enum States { DISARMED_READY, DISARMED_NOT_READY, ARMED, EXIT_DELAY, ENTRY_DELAY, ALARM, CONFIRMATION_REQUIRED, OFFLINE };

		// Static members represent the actual possible CurrentState strings.
		private const States s_DefaultState = States.OFFLINE;

		private const string s_DisarmedReadyStr = @"DISARMED_READY";
		private const string s_DisarmedNotReadyStr = @"DISARMED_NOT_READY";
		private const string s_ArmedStr = @"ARMED";
		private const string s_ExitDelayStr = @"EXIT_DELAY";
		private const string s_EntryDelayStr = @"ENTRY_DELAY";
		private const string s_AlarmStr = @"ALARM";
		private const string s_ConfirmationRequiredStr = "CONFIRMATION_REQUIRED";
		private const string s_OfflineStr = @"OFFLINE";

		private const string s_DisarmedDispStr = "Disarmed";
		private const string s_DisarmedReadyDispStr = "Disarmed Ready";
		private const string s_DisarmedNotReadyDispStr = "Disarmed Not Ready";
		private const string s_ArmedDispStr = "Armed";
		private const string s_ExitDelayDispStr = "Exit Delay";
		private const string s_EntryDelayDispStr = "Entry Delay";
		private const string s_AlarmDispStr = "Alarm";
		private const string s_ConfirmationRequiredDispStr = "Confirmation Required";
		private const string s_OfflineDispStr = "Offline";

		/// <summary>
		/// Stays OFFLINE until StateStr is first assigned.
		/// </summary>
		private States m_CurrentState = States.OFFLINE;

		private string m_CurrentArmType = "";
		private string m_CurrentAlarmType = "";

		/// <summary>
		/// The default of 2 selects the detailed labels; only versions 0 and 1 get the plain ones.
		/// </summary>
		private uint m_UIVersionNumber = 2;

		public PartitionState()
		{
		}

		public uint UIVersionNumber
		{
			set { m_UIVersionNumber = value; }
		}

		private bool IsNewUI
		{
			get { return m_UIVersionNumber > 1; }
		}

		// Get indication of whether we're in a delay
		public bool InDelay
		{
			get
			{
				return (CurrentState == States.EXIT_DELAY || CurrentState == States.ENTRY_DELAY);
			}
		}

		public bool IsArmed
		{
			get
			{
				// Exit delay, entry delay and alarm all count as armed, not just ARMED.
				return InDelay || CurrentState == States.ARMED || CurrentState == States.ALARM;
			}
		}

		public States CurrentState
		{
			get
			{
				return m_CurrentState;
			}
		}

		public string CurrentArmedType
		{
			get
			{
				return m_CurrentArmType;
			}
			set
			{
				m_CurrentArmType = value;
			}
		}

		public string CurrentAlarmType
		{
			get
			{
				return m_CurrentAlarmType;
			}
			set
			{
				m_CurrentAlarmType = value;
			}
		}

		public string CurrentStateType
		{
			get
			{
				// Any other state yields an empty string, even if a type string was set earlier.
				switch (m_CurrentState)
				{
					case States.ARMED:
						return CurrentArmedType;

					case States.ALARM:
						return CurrentAlarmType;

					default:
						return "";
				}
			}
		}

		public override string ToString()
		{
			switch (m_CurrentState)
			{
				case States.DISARMED_READY:
				// Each enum member has its own case, so default is reached only for values outside
				// the enum.
				default:
					// Example: with UIVersionNumber 1, both disarmed states display as "Disarmed".
					return IsNewUI ? s_DisarmedReadyDispStr : s_DisarmedDispStr;

				case States.DISARMED_NOT_READY:
					return IsNewUI ? s_DisarmedNotReadyDispStr : s_DisarmedDispStr;

				case States.ARMED:
					return s_ArmedDispStr;

				case States.EXIT_DELAY:
					return s_ExitDelayDispStr;

				case States.ENTRY_DELAY:
					return s_EntryDelayDispStr;

				case States.ALARM:
					return s_AlarmDispStr;

				case States.CONFIRMATION_REQUIRED:
					return s_ConfirmationRequiredDispStr;

				case States.OFFLINE:
					return s_OfflineDispStr;
			}
		}

		public string StateStr
		{
			set
			{
				// The comparison is exact and case-sensitive. A null string matches no case and
				// falls to default.
				switch (value)
				{
					case s_DisarmedReadyStr:
						m_CurrentState = States.DISARMED_READY;
						break;

					case s_DisarmedNotReadyStr:
						m_CurrentState = States.DISARMED_NOT_READY;
						break;

					case s_ArmedStr:
						m_CurrentState = States.ARMED;
						break;

					case s_ExitDelayStr:
						m_CurrentState = States.EXIT_DELAY;
						break;

					case s_EntryDelayStr:
						m_CurrentState = States.ENTRY_DELAY;
						break;

					case s_AlarmStr:
						m_CurrentState = States.ALARM;
						break;

					case s_ConfirmationRequiredStr:
						m_CurrentState = States.CONFIRMATION_REQUIRED;
						break;

					case s_OfflineStr:
						m_CurrentState = States.OFFLINE;
						break;

					// Any unrecognised string, including an empty one, gives DISARMED_READY rather
					// than OFFLINE.
					default:
						m_CurrentState = States.DISARMED_READY;
						break;
				}
			}
		}
    }
}
