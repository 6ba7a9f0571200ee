using Quasario.Common.Driver;

namespace avswitch
{
	/// <summary>
	/// Defines a video input object for direct module communication
	/// </summary>
	public class VideoInputConnection
	{
		// Member variables
		private DriverConnection _connection;
		/// <summary>
		/// Defaults to 0 when no audio input is given.
		/// </summary>
		private int _audioInputId;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public VideoInputConnection() 
		{
			_connection = null;
			_audioInputId = 0;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connection">DriverConnection defining a physical video input on the device</param>
		public VideoInputConnection(DriverConnection connection) : this() { _connection = connection; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connection">DriverConnection defining a physical video input on the device</param>
		/// <param name="audioInputId">Audio input assigned to this video source</param>
		public VideoInputConnection(DriverConnection connection, int audioInputId) :
			this(connection) { _audioInputId = audioInputId; }

		/// <summary>
		/// Public property that defines the video input connection
		/// </summary>
		public DriverConnection DriverConnection { get { return _connection; } set { _connection = value; } }

		public string InputName 
		{ 
			get 
			{
				// Returns null until a connection is assigned.
				if (DriverConnection == null) return null;
				else return DriverConnection.Name;
			}
		}

		public int VideoBinding
		{
			get
			{
				// Returns -1 when no connection is assigned. Otherwise it returns that
				// connection's ID.
				if (DriverConnection == null) return -1;
				else return DriverConnection.ID;
			}
		}
	}
}
