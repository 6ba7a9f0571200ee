/*
 * Probes an HTTP or HTTPS endpoint as a keep-alive by sending a GET to the root of address:port
 * through an injected or default REST client. Non-success status codes are logged as warnings and
 * exceptions as errors, so a probe never throws. Two factories set up a plain service on port 80
 * over tcp and a secure one on port 443 over tls, each with a unique name and the next id. The
 * service owns the client and disposes it with itself.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccessService.Interfaces;

namespace Quasario.RemoteAccessService.Models
{
    public class HttpRasService : RasService
    {
        private static IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IRestClient _client;

        private const string ERROR_MESSAGE_FORMAT = "RAS {0} keep alive failure: {1}";

        public HttpRasService(IRestClient client = null, IConfiguredLogger logger = null)
        {
            // Unit testing (DI)
            _client = client ?? new RestClient();
            // The logger is static, so a logger passed here replaces it for all HttpRasService
            // instances.
            if (logger != null) { _log = logger; }
        }

        public override void SendKeepAlive(IPAddress address, int port)
        {
            var protocol = IsTls ? "https" : "http";
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, $"{protocol}://{address}:{port}");
                var response = _client.SendAsync(request).Result;
                if (!response.IsSuccessStatusCode)
                {
                    _log.WarnFormat(ERROR_MESSAGE_FORMAT, protocol, $"{request.RequestUri}({response.StatusCode})");
                }
            }
            catch (Exception ex)
            {
                _log.ErrorFormat(ERROR_MESSAGE_FORMAT, protocol, ex);
            }
        }

        public static RasService CreateHttp()
        {
            return new HttpRasService()
            {
                RequestId = Interlocked.Increment(ref RasService.IdPool), 
                RemoteServiceName = "http-" + Guid.NewGuid().ToString(),
                RemoteServicePort = 80, 
                RemoteServiceTransport = "tcp"
            };
        }

        public static RasService CreateHttps()
        {
            return new HttpRasService()
            {
                RequestId = Interlocked.Increment(ref RasService.IdPool), 
                RemoteServiceName = "https-" + Guid.NewGuid().ToString(),
                RemoteServicePort = 443, 
                RemoteServiceTransport = "tls"
            };
        }

        protected override void Dispose(bool disposing)
        {
            // The client is disposed only on explicit disposal, following the standard pattern in
            // which finalization leaves other managed objects alone.
            if (disposing)
            {
                _client.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
