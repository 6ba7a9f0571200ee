using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Timers;

namespace PerformanceDetective
{
    // Our custom delegate interface
    public delegate void ConnectionStatusChangedDelegate(object sender, ConnectionEventArgs e);
    public delegate void DataAvailableDelegate(object sender, EventArgs e);
    public delegate void MaxXChangedDelegate(object sender, XChangedEventArgs e);
    public delegate void NextXChangedDelegate(object sender, XChangedEventArgs e);
    public delegate void NeedToShiftLeftDelegate(object sender, EventArgs e);

    // Commands that can be sent to the performance daemon
    public enum PerformanceDaemonCommands
    {
        BEGIN_POLL = 0,
        END_POLL = 1,
        POLL_ONCE = 2,
    }

    // Connection state of the performance daemon
    public enum PerformanceDaemonConnectionStatus
    {
        DISCONNECTED = 0,
        CONNECTED = 1,
    }

    // A process name paired with its CPU usage
    public struct ProcessAndUsage
    {
        public string ProcessName;
        public double CpuUsage;
    }

    // A custom class so we can pass up the new max or new X position
    // The TimelineManager, and the graph will use this class when the
    // event is fired
    public class XChangedEventArgs : EventArgs 
    {
        /// <summary>
        /// Carries the new MaxX for MaxXChanged and the clamped X for XChanged; both use this one
        /// field.
        /// </summary>
        public int newMaxX;
        public XChangedEventArgs(int MaxX)
        {
            newMaxX = MaxX;
        }
    };
}
