/*
 * Event handler signature that delivers a received image frame along with its sender.
 */
namespace camera
{
    public delegate void FrameReceivedHandler(object sender, ImageFrameEventArgs args);
}
