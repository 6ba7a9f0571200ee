/*
 * Image modes, each on its own bit so values can combine; None is zero.
 */
namespace camera
{
	public enum ImageMode
    {
        None        = 0,
        Snapshot    = 0x01,
        Mjpeg       = 0x02,
        H264        = 0x04,
        H264I       = 0x08,
        Capture     = 0x10
    };
}
