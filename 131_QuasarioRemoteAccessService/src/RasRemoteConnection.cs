/*
 * Brings up a local adapter, obtains cloud authorization for an account, then starts one proxy per
 * configured remote service over a shared control channel, reporting every step through
 * StatusUpdated. Proxies are kept in a list that Disconnect walks to unsubscribe and stop each one
 * before disposing the adapter. A proxy that stops while still subscribed raises ErrorOccured.
 * Each collaborator can be injected through the constructor, with defaults used for null
 * arguments.
 */
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace Quasario.RemoteAccessService
{
    public class RasRemoteConnection : IRemoteConnection
    {
        public event Action<RasMessageEventArgs> StatusUpdated;
        public event Action<string, string> NotifyUser;
        public event Action ErrorOccured;

        /// <summary>
        /// Each null argument is replaced: the shared cloud services instance, the default service
        /// list, and a factory that builds a new RasAdapter on every call.
        /// </summary>
        public RasRemoteConnection(ICloudServices cloudServices = null, RasService[] rasServices = null, Func<IRasAdapter> createNetworkAdapter = null)
        {
            _cloudServices = cloudServices ?? CloudServices.SharedInstance;
            _rasServices = rasServices ?? RasService.GetDefaultServices();
            _createNetworkAdapter = createNetworkAdapter
                ?? (() =>
                    new RasAdapter(null, null, 250, 15000));
            _proxyServers = new List<IRasProxyService>();
        }

        /// <summary>
        /// Null until ConnectAsync has assigned an adapter.
        /// </summary>
        public IPAddress Address => _localAdapter?.Address;

        /// <summary>
        /// Every failure path reports a status and returns false rather than throwing, including
        /// exceptions from any step.
        /// </summary>
        public async Task<bool> ConnectAsync(string accountName, string username, string password)
        {
            try
            {
                OnStatusUpdated("Initializing", Client.RemoteStatus.Initializing1);
                OnStatusUpdated("Initializing TAP adapter", Client.RemoteStatus.Initializing2);
                _localAdapter = await CreateAdapterAsync();
                if (_localAdapter.Status != Client.Network.AdapterStatus.Connected)
                {
                    // Ports the adapter could not bind are joined into the user notice. For
                    // example, failed ports 80 and 443 appear as "80,443". The failed-adapter
                    // status is reported whether or not any ports are listed.
                    if (_localAdapter.FailedBindingPorts.Count > 0)
                    {
                        var portsInUse = string.Join(",", _localAdapter.FailedBindingPorts.Select(p => p.ToString()));

                        var message = $"Network ports required to make a Enhanced Remote Connection are in use on this computer. To make an Enhanced Remote Connection, free up ports ({portsInUse}).{Environment.NewLine}{Environment.NewLine}For more information, visit the online knowledge base and search for \"Ports required for Enhanced Remote Connections.\"{Environment.NewLine}{Environment.NewLine}A Legacy Remote Connection will be established until required ports are available for Enhanced connections.";

                        NotifyUser?.Invoke(message, "Enhanced Remote Connection - Ports in Use");
                    }

                    OnStatusUpdated($"Failed to initialize TAP adapter [{_localAdapter.Status}]", Client.RemoteStatus.TAPAdapterFailed);
                    return false;
                }
                OnStatusUpdated($"TAP adapter IP address set [{_localAdapter.Address}]", Client.RemoteStatus.Initializing2);

                OnStatusUpdated("Requesting remote authorization access", Client.RemoteStatus.CreatingChannel);
                // Authentication runs before the authorization lookup, and only a null
                // authorization result stops the connect at this point.
                await _cloudServices.AuthenticateAsync(username, password);
                var authInfo = await _cloudServices.GetAuthorizationAccessAsync(accountName, username);
                if (authInfo == null)
                {
                    OnStatusUpdated("Remote authorization access request failed", Client.RemoteStatus.ChannelCreationFailed);
                    return false;
                }
                OnStatusUpdated($"Acquired remote authorization access [{authInfo}]", Client.RemoteStatus.CreatingChannel);

                // This single channel is shared by all proxies created in the loop below.
                var channel = new RasControlChannel(authInfo);
                var allServicesInitialized = true;
                foreach (var rasServ in _rasServices)
                {
                    // A failure for one service is logged and reported, and the loop moves on to
                    // the next service. Only proxies whose Start returned are added to the list.
                    try
                    {
                        var proxy = new RasProxyService(rasServ, _localAdapter, channel);
                        proxy.Stopped += ProxyStopped;
                        proxy.Start();
                        _proxyServers.Add(proxy);
                        OnStatusUpdated($"Connected remote proxy [{proxy}]", Client.RemoteStatus.Connecting);
                    }
                    catch (Exception ex)
                    {
                        _log.Error($"Error initializing remote proxy rasService: {ex}");
                        OnStatusUpdated($"Failed to initialize remote proxy [{rasServ.RemoteServiceName}({rasServ.RemoteServicePort}) {ex.Message}]", Client.RemoteStatus.ProxyFailed);
                        allServicesInitialized = false;
                    }
                }

                // Example: with three services where one fails, that one reports ProxyFailed, then
                // the error status follows and false is returned. The two started proxies keep
                // running and stay listed until Disconnect.
                if (allServicesInitialized)
                    OnStatusUpdated("Connected", Client.RemoteStatus.Connected);
                else
                    OnStatusUpdated("Failed to connect one or more proxies", Client.RemoteStatus.ErrorDisconnectFromServerHasStopped);

                return allServicesInitialized;
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                OnStatusUpdated($"Error [{ex}]", Client.RemoteStatus.ErrorDisconnectFromServerHasStopped);
                return false;
            }
        }

        public bool Disconnect()
        {
            foreach (var proxy in _proxyServers)
            {
                OnStatusUpdated($"Stopping remote proxy [{proxy}]", Client.RemoteStatus.DisconnectRemoteStopping);
                // Unsubscribing before Stop keeps a requested stop from being reported through
                // ErrorOccured as unexpected.
                proxy.Stopped -= ProxyStopped;
                proxy.Stop();
            }
            _localAdapter?.Dispose();
            // Emptying the list lets a later ConnectAsync start with no leftover proxies.
            _proxyServers.Clear();
            return true;
        }

        private async Task<IRasAdapter> CreateAdapterAsync()
        {
            // The adapter is only returned after its initialization completes. Its Status is then
            // checked by the caller.
            var adapter = _createNetworkAdapter();
            await adapter.InitializeAsync();
            return adapter;
        }

        private void OnStatusUpdated(string message, Client.RemoteStatus status)
        {
            // Each status goes to the debug log as well as to subscribers.
            _log.Debug($"({status}){message}");
            StatusUpdated?.Invoke(new RasMessageEventArgs(message, status));
        }

        private void ProxyStopped(IRasProxyService proxy)
        {
            // A null sender is ignored, so it never raises ErrorOccured.
            if (proxy is null)
                return;
            _log.Debug($"PROXY({proxy}) STOPPED UNEXPECTEDLY");
            ErrorOccured?.Invoke();
        }

        private readonly ICloudServices _cloudServices;
        private readonly RasService[] _rasServices;
        private readonly Func<IRasAdapter> _createNetworkAdapter;
        private readonly List<IRasProxyService> _proxyServers;
        private IRasAdapter _localAdapter;

        /// <summary>
        /// The logger is keyed by this class's type.
        /// </summary>
        private static readonly Designer.Interfaces.IConfiguredLogger _log = Client.Logger.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
