/*
 * Lists VPN connection states, each with an explicit numeric value from 0 to 10.
 */
namespace Quasario.RemoteAccess
{
    public enum VPNStatus
    {
        Initializing = 0,
        HostNotFound = 1,
        Connecting = 2,
        ConnectingFailed = 3,
        Authenticating = 4,
        AuthenticationFailed = 5,
        TAPDriverFailed = 6,
        InitializingInterface = 7,
        /// <summary>
        /// VPN.Connect disconnects first when the status is already Connected.
        /// </summary>
        Connected = 8,
        ProcessExited = 9,
        TimedOut = 10,
    }
}
