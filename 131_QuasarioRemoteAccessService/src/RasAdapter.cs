/*
 * Brings up the local network adapter that remote services are exposed on. Initialization checks
 * that the adapter exists and waits for it to report media disconnected. It then picks a random
 * 10.123.x.y address outside every local subnet that uses the same mask, connects the adapter with
 * that address, polls until the address appears, and test-binds every default service port on it.
 * The result is left in Status, Address and FailedBindingPorts, and Dispose disconnects the
 * adapter again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Quasario.Client.Network;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccessService
{
    public class RasAdapter : IRasAdapter, IDisposable
    {
        private static readonly Designer.Interfaces.IConfiguredLogger _log =
            Quasario.Client.Logger.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly int _waitDelay;
        private readonly int _interfaceReadyTimeout;
        private readonly Func<IPAddress, int, int> _testBinding;
        private readonly INetworkAdapter _adapter;
        private readonly INetworkAdapterConnector _adapterConnector;
        public const string IP_PREFIX = "10.123";
        public const string SUBNET_MASK = "255.255.255.0";
        public const int RETRY_ATTEMPTS = 4;
        
        public AdapterStatus Status { get; private set; }
        public IPAddress Address { get; private set; }
        public uint Index => _adapter.Index;
        
        public List<int> FailedBindingPorts { get; }
        
        /// <summary>
        /// waitDelay, in milliseconds, is both the poll interval and the retry delay.
        /// interfaceReadyTimeout bounds each of the two waits separately, so initialization can
        /// take about twice that long.
        /// </summary>
        public RasAdapter(INetworkAdapter adapter = null, INetworkAdapterConnector adapterConnector = null, 
            int waitDelay = 250, int interfaceReadyTimeout = 15000, Func<IPAddress, int, int> testBinding = null)
        {
            _waitDelay = waitDelay;
            _interfaceReadyTimeout = interfaceReadyTimeout;
            _adapter = adapter ?? new TapAdapter();
            _adapterConnector = adapterConnector ?? new TAPAdapterConnector();
            _testBinding = testBinding ?? TryTcpBind;
            FailedBindingPorts = new List<int>();
        }
        
        /// <summary>
        /// Returns 0 when a listener can start on the address and port, the socket error code when
        /// binding fails, and -1 for any other exception. ExclusiveAddressUse is false here as it
        /// is for the proxy listener.
        /// </summary>
        private int TryTcpBind(IPAddress address, int port)
        {
            try
            {
                _log.DebugFormat($"Testing binding {address}:{port}");
                var testListener = new TcpListener(address, port) { ExclusiveAddressUse = false };
                testListener.Start();
                testListener.Stop();
                return 0;
            }
            catch (SocketException se)
            {
                _log.ErrorFormat($"Socket Exception({se.ErrorCode}) testing binding {address}:{port}: {se}");
                return se.ErrorCode;
            }
            catch (Exception e)
            {
                _log.ErrorFormat($"Unexpected exception testing binding {address}:{port}: {e}");
                return -1;
            }
        }
        
        /// <summary>
        /// The task ends once Status is set, and InitializeImplAsync catches every exception, so
        /// awaiting it does not throw.
        /// </summary>
        public Task InitializeAsync()
        {
            return Task.Run(async () => { await InitializeImplAsync(); });
        }

        private async Task InitializeImplAsync()
        {
            try
            {
                if (!_adapter.IsFound)
                {
                    Status = AdapterStatus.NotFound;
                    return;
                }

                var pollDelay = TimeSpan.FromMilliseconds(_waitDelay);
                var timeOut = TimeSpan.FromMilliseconds(_interfaceReadyTimeout);
                // With the defaults of 250 ms and 15000 ms, the adapter is checked about 60 times
                // before Status becomes Unavailable.
                if (await WaitFor(() => _adapter.ConnectionStatus == NetworkConnectionStatus.MediaDisconnected, pollDelay, timeOut))
                {
                    var subNet = IPAddress.Parse(SUBNET_MASK);
                    var attemptAddress = GetRandomIPAddress(IP_PREFIX, subNet);
                    _adapterConnector.Connect(_adapter.Guid, attemptAddress, subNet);
                    
                    // Address is reassigned on every poll and stays null until the adapter lists
                    // the chosen address.
                    bool addressFound = await WaitFor(() => 
                    { 
                        Address = GetAddress(attemptAddress); 
                        return Address != null; 
                    }, pollDelay, timeOut);

                    if (!addressFound)
                    {
                        Status = AdapterStatus.Error;
                        return;
                    }

                    var portStatus = await TestPortBindings(attemptAddress);
                    Status = portStatus ? AdapterStatus.Connected : AdapterStatus.Conflict;
                }
                else
                {
                    Status = AdapterStatus.Unavailable;
                }
            }
            catch (NetworkAdapterException nae)
            {
                _log.ErrorFormat($"Error initializing RAS adapter: {nae}");
                Status = nae.Status;
            }
            catch (Exception ex)
            {
                _log.ErrorFormat($"Error initializing RAS adapter: {ex}");
                Status = AdapterStatus.Unknown;
            }
        }
        
        /// <summary>
        /// Clears earlier results, then tries each default service's local port, or its remote port
        /// when no local port is set. Each port gets up to RETRY_ATTEMPTS tries with waitDelay
        /// between them. A port that never binds costs about 1 s with the defaults and is recorded
        /// in FailedBindingPorts.
        /// </summary>
        private async Task<bool> TestPortBindings(IPAddress address)
        {
            FailedBindingPorts.Clear();
            foreach (int port in RasService.GetDefaultServices().Select(s => s.LocalPort ?? s.RemoteServicePort))
            {
                bool result = await Attempt(() => _testBinding.Invoke(address, port) == 0, 
                    TimeSpan.FromMilliseconds(_waitDelay), RETRY_ATTEMPTS);
                if (!result)
                    FailedBindingPorts.Add(port);
            }
            
            return FailedBindingPorts.Count == 0;
        }

        private IPAddress GetAddress(IPAddress expectedAddress)
        {
            // The null-conditional skips null entries in the adapter's address list.
            return _adapter.Ipv4Addresses.FirstOrDefault(a => a?.Equals(expectedAddress) == true);
        }

        /// <summary>
        /// Draws the last two octets from 1 to 253, because Random.Next excludes the upper bound. A
        /// candidate is rejected when it shares a subnet with a local IPv4 address whose mask
        /// equals mask. After attempts rejections it throws a RasException that lists them.
        /// </summary>
        private IPAddress GetRandomIPAddress(string prefix, IPAddress mask, int attempts = 5)
        {
            var r = new Random();
            var fails = new List<string>();
            do
            {
                var attempt = IPAddress.Parse($"{prefix}.{r.Next(1, 254)}.{r.Next(1, 254)}");
                if (GetMachineIpv4Addresses().Any(mip => mip.IPv4Mask.Equals(mask) && Client.Network.Extensions.IsInSameSubnet(mip.Address, attempt, mask)))
                    fails.Add(attempt.ToString());
                else
                    return attempt;
            } while (fails.Count < attempts);

            throw new RasException($"Unable to find random IP from attempt(s) {fails.Aggregate((s1, s2) => $"{s1},{s2}")}");
        }

        private static IEnumerable<UnicastIPAddressInformation> GetMachineIpv4Addresses()
        {
            foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces().Where(adapter => adapter.Supports(NetworkInterfaceComponent.IPv4)))
            {
                foreach (var ip in adapter.GetIPProperties().UnicastAddresses.Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork))
                {
                    yield return ip;
                }
            }
        }

        /// <summary>
        /// Checks the condition and sleeps pollInterval until it holds or timeOut passes. A zero
        /// timeOut returns false without checking at all.
        /// </summary>
        private static async Task<bool> WaitFor(Func<bool> checkPollComplete, TimeSpan pollInterval, TimeSpan timeOut)
        {
            var pollTimer = Stopwatch.StartNew();
            while(pollTimer.Elapsed < timeOut)
            {
                if (checkPollComplete()) 
                    return true;
                
                await Task.Delay(pollInterval);
            }

            return false;
        }

        /// <summary>
        /// Also waits once after the final failed attempt before returning false.
        /// </summary>
        private static async Task<bool> Attempt(Func<bool> action, TimeSpan delayInterval, int maxAttempts = 3)
        {
            var attempt = 0;
            while (attempt < maxAttempts)
            {
                attempt++;
                if (action()) 
                    return true;
                await Task.Delay(delayInterval);
            }

            return false;
        }

        /// <summary>
        /// Status becomes Disconnected even when the connector throws, and in that case the error
        /// is only logged.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
          if (!disposing) return;
          
            try
          {
              _adapterConnector.Disconnect();
          }
          catch (Exception e)
          {
              _log.Error($"Error disposing RAS network adapter: {e}");
          }
          finally
          {
              Status = AdapterStatus.Disconnected;
          }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
