using System;

namespace PerformanceDetective
{
    // The class ConnectionStatusChangedDelegate (view.xaml.cs) passes up when the connection to the
    // performance daemon is made or lost
    public class ConnectionEventArgs : EventArgs
    {
        public PerformanceDaemonConnectionStatus status;
        public ConnectionEventArgs(PerformanceDaemonConnectionStatus Status)
        {
            status = Status;
        }
    };
}
