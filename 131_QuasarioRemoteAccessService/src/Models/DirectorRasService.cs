/*
 * Keeps a remote-access service on a controller's Director port alive. Each probe opens a secure
 * TCP connection, sends a fixed Ping request in c4soap form and checks the reply for result="1".
 * Failures are logged as warnings and exceptions as errors, so a probe never throws. The factory
 * builds an instance with the next id from the shared IdPool counter, a unique "director-" name
 * and port 5021 both locally and remotely.
 */
using System;
using System.Net;
using System.Reflection;
using System.Threading;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccessService.Interfaces;

namespace Quasario.RemoteAccessService.Models
{
    public class DirectorRasService : RasService
    {
        private static IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly INetworkFactory _networkFactory;

        private const string ERROR_MESSAGE_FORMAT = "RAS Director keep alive failure: {0}";

        public DirectorRasService(INetworkFactory networkFactory = null, IConfiguredLogger logger = null)
        {
            // Unit testing (DI)
            _networkFactory = networkFactory ?? new NetworkFactory();
            // The logger is static, so passing one to any constructor replaces it for every
            // instance of this class.
            if (logger != null) { _log = logger; }
        }

        public override void SendKeepAlive(IPAddress address, int port)
        {
            try
            {
                using (var tcpClient = _networkFactory.CreateTcpClient())
                using (var networkStream = tcpClient.ConnectSecure(address, port))
                {
                    var request = "<c4soap name=\"Ping\" session=\"0\" operation=\"RWX\" category=\"composer\" async=\"false\"/>";
                    // Waits on the async send for up to KeepAliveTimeout. Reading Result wraps any
                    // failure in AggregateException, which the catch below logs.
                    var response = networkStream.SendTextAsync(request, KeepAliveTimeout, null).Result;

                    // An empty reply and a reply without result="1" both log the same "No
                    // response" warning.
                    if (string.IsNullOrWhiteSpace(response) || !response.Contains("result=\"1\""))
                    {
                        _log.WarnFormat(ERROR_MESSAGE_FORMAT, "No response");
                    }
                }
            }
            catch (Exception ex)
            {
                _log.ErrorFormat(ERROR_MESSAGE_FORMAT, ex);
            }
        }

        public static RasService CreateDirectorTls()
        {
            return new DirectorRasService
            {
                RequestId = Interlocked.Increment(ref RasService.IdPool),
                RemoteServiceName = "director-" + Guid.NewGuid().ToString(),
                LocalPort = 5021,
                RemoteServicePort = 5021,
                RemoteServiceTransport = "tcp",
                SsdpSearchTerm = DiscoveryManager.ControllerST()
            };
        }
    }
}
