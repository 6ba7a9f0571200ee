using System;

namespace PerformanceDetective
{
    // Written from its caller (ConnectionStatusChangedDelegate in view.xaml.cs): the class
    // passed up when the connection to the performance daemon is made or lost
    public class ConnectionEventArgs : EventArgs
    {
        public PerformanceDaemonConnectionStatus status;
        public ConnectionEventArgs(PerformanceDaemonConnectionStatus Status)
        {
            status = Status;
        }
    };
}
