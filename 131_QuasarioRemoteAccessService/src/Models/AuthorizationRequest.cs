/*
 * JSON request body that wraps service info under the key serviceInfo.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class AuthorizationRequest
    {
        [JsonProperty("serviceInfo")]
        public AuthorizationServiceInfo ServiceInfo { get; set; }
    }
}
