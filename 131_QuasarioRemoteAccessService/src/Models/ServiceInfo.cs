/*
 * Holds the service response fields read from JSON, plus a GrantedLifetimeSeconds that is always
 * 240 and never comes from the response.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class ServiceInfo
    {
        [JsonIgnore]
        public int GrantedLifetimeSeconds => GRANTED_LIFETIME_SECONDS;

        [JsonProperty("requestId")]
        public int RequestId { get; set; }

        [JsonProperty("serviceIP")]
        public string ServiceIP { get; set; }

        [JsonProperty("serviceLinkKey")]
        public string ServiceLinkKey { get; set; }

        [JsonProperty("serviceName")]
        public string ServiceName { get; set; }

        /// <summary>
        /// The key is ServicePort with a capital S, unlike the other camel-case keys.
        /// </summary>
        [JsonProperty("ServicePort")]
        public int ServicePort { get; set; }

        const int GRANTED_LIFETIME_SECONDS = 240;
    }
}
