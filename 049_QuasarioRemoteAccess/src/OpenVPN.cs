// Stand-in for the legacy VPN tunnel to the dealer's online VPN server (no internet here): the server is never reached, so every connection ends as an unreachable host does.
using System;
using Quasario.Client;

namespace Quasario.RemoteAccess
{
    /// <summary>
    /// The legacy remote connection: a VPN tunnel through the online VPN server to the customer's
    /// system. The server cannot be reached from here, so Connect reports Initializing and then
    /// HostNotFound, and fails.
    /// </summary>
    public class OpenVPN : IRemoteMethod
    {
        public event Action<RemoteStatus> StatusChanged;
        public event Action<string> ActivityChanged;
        public event Action<string, string> NotifyUser;
        public event Action ErrorOccurred;

        public string Name => "Legacy";
        public string TelemetryName => "OpenVPN";
        public Account Account { get; private set; }
        public RemoteStatus CurrentStatus { get; private set; } = RemoteStatus.Initializing;

        public Result Connect(Account account)
        {
            Account = null;
            UpdateStatus(RemoteStatus.Initializing);
            ActivityChanged?.Invoke("Looking up the VPN server for account " + account?.Name);
            ActivityChanged?.Invoke("The VPN server cannot be reached");
            UpdateStatus(RemoteStatus.HostNotFound);
            return new Result(false, "Host not found");
        }

        public void Disconnect()
        {
            Account = null;
        }

        private void UpdateStatus(RemoteStatus status)
        {
            CurrentStatus = status;
            StatusChanged?.Invoke(status);
        }
    }
}
