/*
 * Camera states: offline, connecting, error, or one of the named image modes.
 */
namespace camera
{
    public enum CameraStatus
    {
        Offline,
        Connecting,
        Error,
        Snapshot,
        Mjpeg,
        H264,
        H264I,
        Capture
    }
}
