/*
 * Gives fixed numeric ids to the proxy and room connection bindings.
 */
using System.Windows.Forms;

namespace tv
{
	// connections in .c4z
	enum ProxyConnection
	{ 
		TV = 5001
	}

	enum RoomConnection
	{
		VIDEO_SELECTION = 7000,
		AUDIO_SELECTION = 7001,
		AUDIO_VOLUME = 7002,
		VIDEO_SELECTION_X = 7003,
		AUDIO_SELECTION_X = 7004
	}
}
