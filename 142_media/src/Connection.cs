// The id of the media player's one serial control connection, as the driver file declares it.
namespace media
{
	public enum Connection
	{
		SERIAL = 1
	}
}
