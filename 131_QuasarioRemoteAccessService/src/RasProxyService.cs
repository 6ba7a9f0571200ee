/*
 * Exposes one remote service on the local adapter address. Start asks the control channel for the
 * service endpoint and link key, then launches a long-running listener, a keep-alive loop and an
 * optional SSDP broadcast. Each accepted client may first go through server-side TLS. It then gets
 * a TLS connection to the endpoint, which receives the link key before both streams go to a
 * SocketProxy. Stop cancels the shared token, stops the listener and broadcast, releases the
 * service, and always raises Stopped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Quasario.Client;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccessService
{
    public class RasProxyService : IRasProxyService
    {
        private static readonly Designer.Interfaces.IConfiguredLogger _log =
            Quasario.Client.Logger.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IRasAdapter _adapter;
        private readonly IRasControlChannel _controlChannel;
	    private readonly Stopwatch _idleTimer;
        private readonly SsdpSource _ssdpBroadcast;
        /// <summary>
        /// Resolved when the first TLS client connects, using the supplied delegate or else
        /// FileManager.ComposerCert.
        /// </summary>
        private readonly Lazy<X509Certificate2> _getCertificateLazy;

        private TcpListener _listener;
        private CancellationTokenSource _tokenSource;
        /// <summary>
        /// Set by Start, and replaced when a failed remote connection triggers a new service
        /// request.
        /// </summary>
        private ServiceResponse _serviceResponse;
        public RasService ServiceModel { get; }

        public event Action<IRasProxyService> Stopped;

        public RasProxyService(RasService rasService, IRasAdapter adapter, IRasControlChannel controlChannel, Func<X509Certificate2> getCertificate = null)
        {
            _getCertificateLazy = new Lazy<X509Certificate2>(() => getCertificate != null ? getCertificate.Invoke() : FileManager.ComposerCert);
            ServiceModel = rasService;
            _adapter = adapter ?? throw new ArgumentNullException(nameof(adapter));
            _controlChannel = controlChannel ?? throw new ArgumentNullException(nameof(controlChannel));
            _idleTimer = new Stopwatch();
            // Built here, so a service with a search term but no adapter address or controller
            // name makes the constructor throw.
            _ssdpBroadcast = GetSsdpBroadcast(_adapter, ServiceModel, _controlChannel.Invite);
        }

        /// <summary>
        /// Equality and hash use ToString, so that text, and the hash with it, changes once a
        /// service response with data exists.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is RasProxyService other && ToString().Equals(other.ToString());
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();    
        }

        public override string ToString()
        {
            if(ServiceModel == null)
            {
                return "<Unknown RasProxyService>";
            }

            return _serviceResponse?.Data != null && _adapter != null
                ? $"{ServiceModel.RemoteServiceName} ({(ServiceModel.IsTls ? "tls" : "tcp")}){_adapter.Address}:{ServiceModel.LocalPort ?? ServiceModel.RemoteServicePort} -> {_serviceResponse.Data.ServiceIP}:{_serviceResponse.Data.ServicePort}" 
                : $"{ServiceModel.RemoteServiceName} <Not Established>";
        }
        
        public void Start()
        {
            // Waits up to 15000 ms. With no data it throws before any task or listener exists.
            _serviceResponse = _controlChannel.RequestService(ServiceModel, 15000);
            if (_serviceResponse?.Data == null)
                throw new RasException($"Failed to establish connection for {ServiceModel.RemoteServiceName}");
            
            _tokenSource = new CancellationTokenSource();
            Task.Factory.StartNew(RunListener, _tokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            Task.Factory.StartNew(async () => { await KeepAliveAsync(); }, _tokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            _ssdpBroadcast?.Start();
        }
        
        public void Stop()
        {
            try
            {
                ServiceModel?.Dispose();
                _ssdpBroadcast?.Stop();
                _tokenSource?.Cancel();
                // Stopping the listener makes the blocked AcceptTcpClient throw, and RunListener
                // treats the Interrupted error as a normal shutdown.
                _listener?.Stop();
                _listener = null;
                // Not awaited, so Stop returns before the control channel answers.
                Task.Run(() => _controlChannel.CancelService(ServiceModel, 15000));
            }
            catch (Exception ex)
            {
                _log.Error($"Error stopping proxy ({ToString()}): {ex}");
            }
            finally
            {
                Stopped?.Invoke(this);
            }
        }

        /// <summary>
        /// With no service response it stops the proxy and returns null. Otherwise it connects with
        /// keep-alive and authenticates as a TLS client, using the service IP as host name, no
        /// client certificates and no revocation check. It then writes the link key
        /// length-prefixed, so "0A1B" is sent as 02 0A 1B.
        /// </summary>
        private SslStream ConnectRemoteStream()
        {
            if (_serviceResponse == null)
            {
                Stop();
                return null;
            }

            // Create Tcp/Tls stream to RasService.
            TcpClient remoteClient = new TcpClient();
            var remoteEndPoint = new IPEndPoint(IPAddress.Parse(_serviceResponse.Data.ServiceIP),
                _serviceResponse.Data.ServicePort);
            remoteClient.Connect(remoteEndPoint);
            if (!remoteClient.Connected)
                throw new RasException(
                    $"Failed to connect to remote rasService {_serviceResponse.Data.ServiceIP}:{_serviceResponse.Data.ServicePort}");

            remoteClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            var remoteStreamSecure = new SslStream(remoteClient.GetStream(), false, CertificateValidationCallback);
            remoteStreamSecure.AuthenticateAsClient(_serviceResponse.Data.ServiceIP,
                new X509Certificate2Collection(), false);
            var keyBytes = _serviceResponse.Data.ServiceLinkKey.ConvertToLengthByteArray();
            remoteStreamSecure.Write(keyBytes, 0, keyBytes.Length);
            return remoteStreamSecure;
        }

        /// <summary>
        /// Any policy error, including a name mismatch with the service IP, fails the handshake.
        /// </summary>
        private bool CertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            _log.Error($"Certificate validation failed for remote rasService ({sslPolicyErrors})");
            return false;
        }
        
        private void RunListener()
        {
            try
            {
                int port = ServiceModel.LocalPort ?? ServiceModel.RemoteServicePort;
                
                // Uses the adapter address, so RasAdapter initialization must have set it before
                // Start.
                _listener = new TcpListener(_adapter.Address, port) { ExclusiveAddressUse = false };
                _listener.Start();
                _log.Debug("TCP Listener Started " + ToString());
                _idleTimer.Start();
                while (!_tokenSource.IsCancellationRequested)
                {
                    var client = _listener.AcceptTcpClient();
                    client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                    _log.Debug($"Connection established {_adapter.Address}:{port}");
                    Stream stream = client.GetStream();
                    if (ServiceModel.IsTls)
                    {
                        try
                        {
                            var t = new SslStream(stream);
                            // Accepts TLS 1.2 only, asks for no client certificate, and checks
                            // revocation. A failed handshake drops only this client.
                            t.AuthenticateAsServer(_getCertificateLazy.Value, false, SslProtocols.Tls12, true);
                            stream = t;
                        }
                        catch (Exception e)
                        {
                            _log.Warn($"{this} failed to create SslStream", e);
                            continue;
                        }
                    }

                    // On failure it requests the service again, which refreshes _serviceResponse,
                    // and retries once. A second failure throws a RasException, and the outer
                    // catch turns that into Stop.
                    var remoteStreamSecure =
                        new Func<SslStream>(ConnectRemoteStream).ExecuteWithFixAttempt(() => _serviceResponse = _controlChannel.RequestService(ServiceModel, 15000));

                    var socketProxy = new SocketProxy(this, stream, remoteStreamSecure, $"{_adapter.Address}:{port} -> {_serviceResponse.Data.ServiceIP}:{_serviceResponse.Data.ServicePort}");

                    socketProxy.Start();
                }
            }
            catch (SocketException se)
            {
                if (se.ErrorCode != (int) SocketError.Interrupted)
                {
                    _log.ErrorFormat($"Socket Exception ({se.ErrorCode}) with RAS proxy({ToString()}): {se}");
                    Stop();
                }
            }
            catch (Exception e)
            {
                _log.ErrorFormat($"Unexpected exception in RAS proxy({ToString()}): {e}");
                Stop();
            }
        }

        /// <summary>
        /// Does nothing without a service response. While the idle timer is below
        /// InactivityInterval it waits one interval; after that it sends a keep-alive every
        /// interval. With 60000, the first send comes at least 60 s after the listener starts. Send
        /// errors are logged, and cancellation ends the loop.
        /// </summary>
        private async Task KeepAliveAsync()
        {
            if (_serviceResponse == null)
                return;
            
            try
            {
                var keepAliveMessage = ServiceModel.RemoteServiceName + " RAS Idle KeepAlive";
                while (!_tokenSource.IsCancellationRequested)
                {
                    if (_idleTimer.ElapsedMilliseconds < ServiceModel.InactivityInterval)
                    {
                        await Task.Delay(ServiceModel.InactivityInterval, _tokenSource.Token);
                        continue;
                    }

                    try
                    {
						ServiceModel.SendKeepAlive(_adapter.Address, ServiceModel.LocalPort ?? ServiceModel.RemoteServicePort);
                    }
                    catch (Exception e)
                    {
                        _log.Error($"{keepAliveMessage} Error: {e}");
                    }

                    await Task.Delay(ServiceModel.InactivityInterval, _tokenSource.Token);
                }
            }
            catch (TaskCanceledException)
            {
                return;
            }
            catch (Exception ex)
            {
                _log.Error($"KeepAlive exception: {ex}");
            }
        }

        /// <summary>
        /// Returns null when there is no search term, which is why Start and Stop use null checks.
        /// The name delegate calls CallSysman for the adapter address on each invocation and falls
        /// back to the controller common name when the call throws or gives no host name.
        /// </summary>
        private SsdpSource GetSsdpBroadcast(IRasAdapter adapter, RasService rasService, InviteInfo accessInfo)
        {
            var searchTerm = rasService?.SsdpSearchTerm;
            if (string.IsNullOrWhiteSpace(searchTerm))
            {
                return null;
            }
            
            string address = adapter?.Address?.ToString() ?? throw new ArgumentException("Missing adapter for SSDP broadcast", nameof(adapter));
            var defaultName = accessInfo?.ControllerCommonName ?? throw new ArgumentException("Missing default SSDP broadcast name", nameof(accessInfo));
            Func<string> getSsdpBroadcastName = () =>
            {
                string hostname = null;
                try
                {
                    Utilities.CallSysman(address, sysman => { hostname = sysman.FullHostname; });
                }
                catch (Exception ex)
                {
                    _log.Error($"Error communicating with SystemManger to get host name for controller SSDP broadcast({defaultName}:{address}): {ex}");
                }

                return hostname ?? defaultName;
            };

            return new SsdpSource(adapter, searchTerm, getSsdpBroadcastName);
        }
    }
}
