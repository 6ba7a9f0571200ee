/*
 * Declares numbered player event codes and delegate signatures for notifying listeners of track,
 * autoplay and power changes.
 */
namespace dvd
{
    internal enum Event
    {
        ON               = 1,
        OFF              = 2,
        PLAY             = 3,
        STOP             = 4,
        PAUSE            = 5,
        /// <summary>
        /// No member has value 6, so casting 6 to Event gives an unnamed value.
        /// </summary>
        TRACK_CHANGED    = 7,
        AUTOPLAY_ON      = 8,
        AUTOPLAY_OFF     = 9,
    }

    public delegate void EventTrackChanged(int Track);
    public delegate void EventAutoPlayChanged(bool State);
    public delegate void EventPowerChanged();
}
