// The capability bits of ICamera.ImageModes, the same bits as the ImageMode values the driver ORs
// in.
namespace camera
{
	/// <summary>
	/// One bit per image mode a camera can deliver, as Driver.ImageModes holds them.
	/// </summary>
	public enum ImageModeCaps : uint
	{
		Snapshot       = ImageMode.Snapshot,
		Mjpeg          = ImageMode.Mjpeg,
		H264           = ImageMode.H264,
		H264Interlaced = ImageMode.H264I
	}
}
