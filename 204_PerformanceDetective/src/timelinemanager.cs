using System;

namespace PerformanceDetective
{
    // Sealed TimelineManager class
    // This is a singleton. The only way to interface
    // with this class is through its public properties.
    // It keeps the current and maximum x position so the
    // timeline and the graphs stay in sync.
    public sealed class TimelineManager
    {
        // Define our events

        // MaxXChanged will fire when the MaxX property changes
        public event MaxXChangedDelegate MaxXChanged;

        // XChanged will fire when X has changed, so the
        // event can figure out where to be drawn
        public event NextXChangedDelegate XChanged;

        // NeedToShiftLeft will fire when X has changed, but
        // X is still beyond MaxX, so we need to shift events left
        public event NeedToShiftLeftDelegate NeedToShiftLeft;

        // Our private data members

        static readonly TimelineManager instance_ = new TimelineManager();
        /// <summary>
        /// Event handlers run while this lock is held. Monitor locks are reentrant, so handlers
        /// that read X or MaxX on the same thread do not block, while other threads wait. Handlers
        /// change WPF elements, so the setters are called on the UI thread.
        /// </summary>
        static readonly object lock_ = new object();

        // Our current position on the x-axis
        int x_;

        // Our maximum allowed X position.
        int maxX_;

        // Explicit static constructor to tell C#
        // compiler not to mark type as beforefieldinit
        static TimelineManager()
        {
        }

        // Getter methods that allow for the singleton class
        public static TimelineManager Instance
        {
            get
            {
                lock (lock_)
                {
                    return instance_;
                }
            }

        }

        // The maxX_ property wrapper
        // When set, fires the custom MaxXChanged event
        public int MaxX
        {
            get
            {
                lock (lock_)
                {
                    return maxX_;
                }
            }
            set
            {
                lock (lock_)
                {
                    // Fires on every assignment, including an unchanged value.
                    maxX_ = value;
                    // Notify timeline that MaxX has changed
                    if (MaxXChanged != null)
                        MaxXChanged(this, new XChangedEventArgs(maxX_));

                }
            }
        }

        // If X pos returned is beyond XMax, then
        // make sure to return XMax as the X Pos
        public int X
        {
            get
            {
                lock (lock_)
                {
                    // Stays within MaxX even after MaxX shrinks below the stored x_.
                    int xPos = x_ <= maxX_ ? x_ : maxX_;
                    return xPos;
                }
            }
            set
            {
                lock (lock_)
                {
                    // E.g. MaxX 100: setting 101 stores 100, raises XChanged with 100, then
                    // NeedToShiftLeft because the unclamped value exceeded MaxX. Setting exactly
                    // 100 shifts nothing.
                    x_ = value >= maxX_ ? maxX_ : value;

                    // Notify timeline that we are done
                    // with processing the last poll-time
                    // and that it may proceed
                    if (XChanged != null)
                        XChanged(this, new XChangedEventArgs(x_));

                    // Once we fill the timeline graph,
                    // fire NeedToShiftLeft to signal to the
                    // timeline graph that it must shift
                    // events to the left
                    if (value > maxX_ && NeedToShiftLeft != null)
                        NeedToShiftLeft(this, new EventArgs());
                }

            }
        }


        // Nothing unique in this constructor
        public TimelineManager() { }

    }
}
