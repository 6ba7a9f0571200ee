using Quasario.Common;
using Quasario.Common.Driver;

namespace receiver
{
	/// <summary>
	/// Class containing information about individual outputs.
	/// </summary>
	public class OutputConnectionInfo
	{
		public OutputConnectionInfo()
		{
			// -1 means no connection has been selected yet, so a new output starts with nothing
			// chosen rather than the first connection.
			m_CurrentConnection = DEFAULT_CONNECTION_INDEX;
			m_CurrentVideoConnection = DEFAULT_CONNECTION_INDEX;
			// Volume 70, treble 60, bass 65 and balance 50 stand until the device reports real
			// values; 50 is the midpoint of the 0-100 range.
			m_CurrentVolumeLevel = DEFAULT_VOLUME_LEVEL;
			m_CurrentTrebleLevel = DEFAULT_TREBLE_LEVEL;
			m_CurrentBassLevel = DEFAULT_BASS_LEVEL;
			m_CurrentBalanceValue = DEFAULT_BALANCE_VALUE;
			m_CurrentLoudnessState = DEFAULT_LOUDNESS_SETTING;
			m_CurrentMuteState = DEFAULT_MUTE_SETTING;
			// Both connections stay null until a driver assigns them; OutputName, AudioBinding and
			// VideoBinding all check for null.
			m_AudioConnection = null;
			m_VideoConnection = null;
		}

		/// <summary>
		/// The currently selected connection index for this output. (0-based)
		/// </summary>
		public int CurrentConnectionIndex
		{
			get
			{
				return m_CurrentConnection;
			}
			set
			{
				m_CurrentConnection = value;
			}
		}

		/// <summary>
		/// The currently selected video connection index for this output. (0-based)
		/// </summary>
		public int CurrentVideoConnectionIndex
		{
			get
			{
				return m_CurrentVideoConnection;
			}
			set
			{
				m_CurrentVideoConnection = value;
			}
		}

		/// <summary>
		/// The current volume level for this output. (0-100)
		/// </summary>
		public int CurrentVolumeLevel
		{
			get
			{
				return m_CurrentVolumeLevel;
			}
			set
			{
				m_CurrentVolumeLevel = value;
			}
		}

		/// <summary>
		/// The current treble level for this output. (0-100)
		/// </summary>
		public int CurrentTrebleLevel
		{
			get
			{
				return m_CurrentTrebleLevel;
			}
			set
			{
				m_CurrentTrebleLevel = value;
			}
		}

		/// <summary>
		/// The current bass level for this output. (0-100)
		/// </summary>
		public int CurrentBassLevel
		{
			get
			{
				return m_CurrentBassLevel;
			}
			set
			{
				m_CurrentBassLevel = value;
			}
		}

		/// <summary>
		/// The current balance value for this output. (0-100)
		/// </summary>
		public int CurrentBalanceValue
		{
			get
			{
				return m_CurrentBalanceValue;
			}
			set
			{
				m_CurrentBalanceValue = value;
			}
		}

		/// <summary>
		/// The current loudness state for this output.
		/// </summary>
		public bool CurrentLoudnessState
		{
			get
			{
				return m_CurrentLoudnessState;
			}
			set
			{
				m_CurrentLoudnessState = value;
			}
		}

		/// <summary>
		/// The current mute state for this output.
		/// </summary>
		public bool CurrentMuteState
		{
			get
			{
				return m_CurrentMuteState;
			}
			set
			{
				m_CurrentMuteState = value;
			}
		}

		/// <summary>
		/// The audio connection object for this output.
		/// </summary>
		public DriverConnection AudioConnection
		{
			get
			{
				return m_AudioConnection;
			}
			set
			{
				m_AudioConnection = value;
			}
		}

		/// <summary>
		/// The video connection object for this output.
		/// </summary>
		public DriverConnection VideoConnection
		{
			get
			{
				return m_VideoConnection;
			}
			set
			{
				m_VideoConnection = value;
			}
		}

		/// <summary>
		/// The string name of this output.
		/// </summary>
		public string OutputName
		{
			get
			{
				// The audio connection's name wins when both exist; if neither is assigned the
				// name is null, and so is ToString.
				if (AudioConnection != null) return AudioConnection.Name;
				if (VideoConnection != null) return VideoConnection.Name;
				return null;
			}
		}

		/// <summary>
		/// The binding ID for this output's audio connection.
		/// </summary>
		public int AudioBinding
		{
			get
			{
				// With no audio connection this reports Driver.INVALID_BINDING_ID (-1) instead of
				// throwing.
				if (AudioConnection == null) return Driver.INVALID_BINDING_ID;
				return AudioConnection.ID;
			}
		}

		/// <summary>
		/// The binding ID for this output's video connection.
		/// </summary>
		public int VideoBinding
		{
			get
			{
				// Same fallback as AudioBinding: -1 when no video connection is assigned.
				if (VideoConnection == null) return Driver.INVALID_BINDING_ID;
				return VideoConnection.ID;
			}
		}

		/// <summary>
		/// A string representing the name of this output.
		/// </summary>
		/// <returns>The output name string.</returns>
		public override string ToString()
		{
			return OutputName;
		}

		/// <summary>
		/// Maximum possible value for volume, bass, treble, and balance controls.
		/// </summary>
		public const int LEVEL_VALUE_MAX = 100;

		/// <summary>
		/// Minimum possible value for volume, bass, treble, and balance controls.
		/// </summary>
		public const int LEVEL_VALUE_MIN = 0;

		// Local constants.
		private const int DEFAULT_CONNECTION_INDEX = -1;
		/// <summary>
		/// These defaults sit inside LEVEL_VALUE_MIN..LEVEL_VALUE_MAX; the setters do no clamping,
		/// so callers must keep values in that range.
		/// </summary>
		private const int DEFAULT_VOLUME_LEVEL = 70;
		private const int DEFAULT_TREBLE_LEVEL = 60;
		private const int DEFAULT_BASS_LEVEL = 65;
		private const int DEFAULT_BALANCE_VALUE = 50;
		private const bool DEFAULT_LOUDNESS_SETTING = false;
		private const bool DEFAULT_MUTE_SETTING = false;

		// Local data.
		private int m_CurrentConnection;
		private int m_CurrentVideoConnection;
		private int m_CurrentVolumeLevel;
		private int m_CurrentTrebleLevel;
		private int m_CurrentBassLevel;
		private int m_CurrentBalanceValue;
		private bool m_CurrentLoudnessState;
		private bool m_CurrentMuteState;
		private DriverConnection m_AudioConnection;
		private DriverConnection m_VideoConnection;
	}
}
