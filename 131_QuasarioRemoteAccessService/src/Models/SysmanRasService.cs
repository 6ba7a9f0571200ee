/*
 * Checks a System Manager endpoint by connecting through an injected or default ISysManager and
 * reading its Hostname. A blank Hostname or a failed connect is logged as a warning and exceptions
 * as errors. The manager is closed after every probe. The factory creates a service on port 5810
 * with an SSDP search term taken from DiscoveryManager.
 */
using System;
using System.Net;
using System.Reflection;
using System.Threading;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.RemoteAccessService.Models
{
    public class SysmanRasService : RasService
    {
        private static IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ISysManager _sysManager;

        private const string ERROR_MESSAGE_FORMAT = "RAS Sysman keep alive failure: {0}";
        private const int SECURE_SYSMAN_PORT = 5810;

        public SysmanRasService(ISysManager sysManager = null, IConfiguredLogger logger = null)
        {
            // Unit testing (DI)
            _sysManager = sysManager ?? new SysManager();
            // The logger is static, so a logger passed here replaces it for all SysmanRasService
            // instances.
            if (logger != null) { _log = logger; }
        }

        public override void SendKeepAlive(IPAddress address, int port)
        {
            try
            {
                if (_sysManager.Connect(address.ToString(), port, true))
                {
                    // A connection that reports a blank Hostname still counts as a failed probe.
                    if (string.IsNullOrWhiteSpace(_sysManager.Hostname))
                    {
                        _log.WarnFormat(ERROR_MESSAGE_FORMAT, "No response");
                    }
                }
                else
                {
                    _log.WarnFormat(ERROR_MESSAGE_FORMAT, $"Unable to connect to {address}:{port}");
                }
            }
            catch (Exception ex)
            {
                _log.ErrorFormat(ERROR_MESSAGE_FORMAT, ex);
            }
            finally
            {
                // Close runs whether or not Connect succeeded or threw, so the one manager
                // instance this service reuses is closed after each probe.
                _sysManager.Close();
            }
        }

        public static RasService CreateSystemManagerTls()
        {
            return new SysmanRasService
            {
                RequestId = Interlocked.Increment(ref RasService.IdPool), 
                RemoteServiceName = "sysman-" + Guid.NewGuid().ToString(),
                RemoteServicePort = SECURE_SYSMAN_PORT, 
                RemoteServiceTransport = "tcp",
                SsdpSearchTerm = DiscoveryManager.SystemManagerSearchTerm
            };
        }
    }
}
