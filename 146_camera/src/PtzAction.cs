/*
 * Pan, tilt and zoom commands plus Home, with fixed numeric values starting at zero.
 */
namespace camera
{
    public enum PtzAction
    {
        Home = 0,
        TiltUp = 1,
        TiltDown = 2,
        TiltScan = 3,
        PanLeft = 4,
        PanRight = 5,
        PanScan = 6,
        ZoomIn = 7,
        ZoomOut = 8
    }
}
