/*
 * Contract for a named remote connection method. It connects with an Account, returns a Result,
 * and raises events for status, activity text, user notices and errors.
 */
using Quasario.Client;

namespace Quasario.RemoteAccess
{
    public interface IRemoteMethod
    {
        event System.Action<RemoteStatus> StatusChanged;
        event System.Action<string> ActivityChanged;
        event System.Action<string, string> NotifyUser;
        event System.Action ErrorOccurred;

        string Name { get; }
        string TelemetryName { get; }
        Account Account { get; }
        RemoteStatus CurrentStatus { get; }
        
        Result Connect(Account account);
        void Disconnect();
    }
}
