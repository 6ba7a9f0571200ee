/*
 * Supported frame sizes, largest first, numbered from zero upward.
 */
namespace camera
{
    public enum ImageResolution
    {
        Res_640x480 = 0,
        Res_320x240 = 1,
        Res_192x144 = 2
    }
}
