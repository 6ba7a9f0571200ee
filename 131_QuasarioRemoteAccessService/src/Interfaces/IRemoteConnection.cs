/*
 * Declares a connection with an IPAddress that connects asynchronously using account name and
 * credentials, and exposes StatusUpdated, NotifyUser and ErrorOccured events.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccessService.Interfaces
{
    public interface IRemoteConnection
    {
        IPAddress Address { get; }

        event Action<RasMessageEventArgs> StatusUpdated;

        event Action<string, string> NotifyUser;

        event Action ErrorOccured;

        Task<bool> ConnectAsync(string accountName, string username, string password);

        bool Disconnect();
    }
}
