/*
 * Event data carrying one PtzAction, set in the constructor and exposed read-only, so it cannot
 * change afterwards.
 */
using System;

namespace camera
{
    public class PtzActionEventArgs : EventArgs
    {
        private readonly PtzAction ptzAction;

        public PtzActionEventArgs(PtzAction action)
        {
            ptzAction = action;
        }

        public PtzAction PtzAction { get { return ptzAction; } }
    }
}
