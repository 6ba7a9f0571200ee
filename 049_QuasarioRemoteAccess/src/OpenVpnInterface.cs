/*
 * Declares callback signatures for activity messages and VPN status changes.
 */
namespace Quasario.RemoteAccess
{
    public delegate void ActivityChangedEventHandler(string message);
    public delegate void StatusChangedEventHandler(VPNStatus status);
}
