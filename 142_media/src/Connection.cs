// Missing part code, written from its caller (Driver's constructor): the id of the media player's
// one serial control connection, as the driver file declares it.
namespace media
{
	public enum Connection
	{
		SERIAL = 1
	}
}
