/*
 * Base for services whose instances are serialized as JSON into service and cancel requests. Each
 * request carries the instance's id, service name, port and transport plus fixed device-id and
 * loopback-address values, while local settings such as LocalPort, the SSDP members and the
 * timeouts are excluded. Subclasses must supply SendKeepAlive and may override Dispose(bool).
 */
using System;
using System.Net;
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public abstract class RasService : IDisposable
    {
        /// <summary>
        /// Static, so one counter is shared by every RasService subclass.
        /// </summary>
        protected static int IdPool;

        protected RasService()
        {
            // Each instance starts with a KeepAliveTimeout of 15000, which callers may change
            // afterwards.
            KeepAliveTimeout = 15000;
        }

        [JsonProperty("requestId")]
        public int RequestId { get; set; }

        /// <summary>
        /// Read-only constants, so every request sends the same device id and the loopback IP
        /// whatever the instance.
        /// </summary>
        [JsonProperty("deviceUUID")]
        public string DeviceUuid => "RAS_Application_UUID";

        [JsonProperty("remoteServiceName")]
        public string RemoteServiceName { get; set; }

        [JsonProperty("remoteServiceIP")]
        public string RemoteServiceIP => "127.0.0.1";

        [JsonProperty("remoteServicePort")]
        public int RemoteServicePort { get; set; }

        [JsonProperty("remoteServiceTransport")]
        public string RemoteServiceTransport { get; set; }

        [JsonIgnore]
        public int? LocalPort { get; set; }

        [JsonIgnore]
        public Action<string> BroadCastSsdp { get; set; }

        [JsonIgnore]
        public string SsdpSearchTerm { get; set; }

        /// <summary>
        /// Compares without case, so "TLS" and "tls" both match; RemoteServiceTransport must be
        /// non-null before this is read.
        /// </summary>
        [JsonIgnore]
        public bool IsTls => RemoteServiceTransport.Equals("tls", StringComparison.OrdinalIgnoreCase);

        [JsonIgnore]
        public int InactivityInterval => 60_000;

        [JsonIgnore]
        public int KeepAliveTimeout { get; set; }

        public abstract void SendKeepAlive(IPAddress address, int port);

        /// <summary>
        /// Builds a new array on each call holding five services in this order, from the subclass
        /// factory methods.
        /// </summary>
        public static RasService[] GetDefaultServices()
        {
            return new RasService[]
            {
                SysmanRasService.CreateSystemManagerTls(),
                SshRasService.CreateSshTcp(),
                HttpRasService.CreateHttp(),
                HttpRasService.CreateHttps(),
                DirectorRasService.CreateDirectorTls()
            };
        }

        /// <summary>
        /// The request holds this instance itself rather than a copy, so property changes made
        /// before sending appear in the JSON.
        /// </summary>
        public ServiceRequest CreateServiceRequest() => new ServiceRequest { Data = this };

        public CancelServiceRequest CreateCancelServiceRequest() => new CancelServiceRequest { CancelRequest = this };

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Standard dispose pattern: subclasses release resources in Dispose(bool), and no
        /// finalizer needs to run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The key ServiceRequest wraps the serialized service object.
    /// </summary>
    public class ServiceRequest
    {
        [JsonProperty("ServiceRequest")]
        public RasService Data { get; set; }
    }

    public class ServiceResponse
    {
        /// <summary>
        /// The response's ServiceResponse key is read into a ServiceInfo.
        /// </summary>
        [JsonProperty("ServiceResponse")]
        public ServiceInfo Data { get; set; }
    }
}
