/*
 * JSON model that reads the c4ServerEndpoint list into an array of endpoints.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class C4LocationResponse
    {
        [JsonProperty("c4ServerEndpoint")]
        public ServerEndpoint[] Endpoints { get; set; }
    }
}
