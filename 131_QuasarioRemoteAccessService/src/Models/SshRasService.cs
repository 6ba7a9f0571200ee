/*
 * Keeps an SSH service alive by opening a plain TCP connection and sending the SSH-2.0
 * identification prefix. It waits up to KeepAliveTimeout for a reply that starts with the same
 * prefix. An empty reply is logged as a warning and exceptions as errors, so a probe never throws.
 * The factory creates a port-22 tcp service with a unique "ssh-" name and the next id from IdPool.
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
    public class SshRasService : RasService
    {
        private static IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly INetworkFactory _networkFactory;

        private const string ERROR_MESSAGE_FORMAT = "RAS SSH keep alive failure: {0}";
        private const string KEEP_ALIVE_MESSAGE = "SSH-2.0";

        public SshRasService(INetworkFactory networkFactory = null, IConfiguredLogger logger = null)
        {
            // Unit testing (DI)
            _networkFactory = networkFactory ?? new NetworkFactory();
            // The logger is static, so a logger passed here replaces it for all SshRasService
            // instances.
            if (logger != null) { _log = logger; }
        }

        public override void SendKeepAlive(IPAddress address, int port)
        {
            try
            {
                using (var tcpClient = _networkFactory.CreateTcpClient())
                using (var networkStream = tcpClient.Connect(address, port))
                {
                    // The predicate accepts a reply only if it opens with "SSH-2.0", which is how
                    // an SSH server's banner begins.
                    var response = networkStream.SendTextAsync(KEEP_ALIVE_MESSAGE, KeepAliveTimeout, value => value.StartsWith(KEEP_ALIVE_MESSAGE)).Result;
                    if (string.IsNullOrWhiteSpace(response))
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

        public static RasService CreateSshTcp()
        {
            return new SshRasService
            {
                RequestId = Interlocked.Increment(ref RasService.IdPool), 
                RemoteServiceName = "ssh-" + Guid.NewGuid().ToString(),
                RemoteServicePort = 22, 
                RemoteServiceTransport = "tcp"
            };
        }
    }
}
