using Quasario.Common.Driver;

namespace avswitch
{
	/// <summary>
	/// Defines a video output object for direct module communication
	/// </summary>
	public class VideoOutputConnection
	{
		// Member variables
		private int m_CurrentInputId;
		/// <summary>
		/// Defaults to 0 when no audio output is given.
		/// </summary>
		private int _audioOutputId;
		private DriverConnection _connection;
		private const int DEFAULT_INPUT_ID = 0;
		private const int DEFAULT_AUDIO_ID = 0;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public VideoOutputConnection() 
		{
			// Current input starts at 0 until CurrentInputID is set.
			m_CurrentInputId = 0;
			_audioOutputId = 0;
			_connection = null;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connection">Video output connection on the device</param>
		public VideoOutputConnection(DriverConnection connection) : this() { _connection = connection; }
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connection">Video output connection on the device</param>
		/// <param name="audioOutputId">Audio output connection assigned to this output</param>
		public VideoOutputConnection(DriverConnection connection, int audioOutputId) :
			this(connection) { _audioOutputId = audioOutputId; }

		/// <summary>
		/// Public variable representing the currently selected video input
		/// </summary>
		public int CurrentInputID { get { return m_CurrentInputId; } set { m_CurrentInputId = value; } }
		/// <summary>
		/// Public property representing the video output connection
		/// </summary>
		public DriverConnection DriverConnection { get { return _connection; } set { _connection = value; } }

		public string OutputName
		{ 
			get 
			{
				// Returns null until a connection is assigned.
				if (DriverConnection == null) return null;
				else return DriverConnection.Name;
			}
		}

		public int AudioBinding
		{
			get
			{
				// Returns -1 when no connection is assigned. Otherwise it returns the audio output
				// ID assigned to this output.
				if (DriverConnection == null) return -1;
				else return _audioOutputId;
			}
		}
	}
}
