/*
 * Maps a service endpoint's URL, URL type and service name from JSON.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class ServerEndpoint
    {
        [JsonProperty("endPointURL")]
        public string Url { get; set; }

        [JsonProperty("endPointURLType")]
        public string Type { get; set; }

        [JsonProperty("serviceName")]
        public string Name { get; set; }
    }
}
