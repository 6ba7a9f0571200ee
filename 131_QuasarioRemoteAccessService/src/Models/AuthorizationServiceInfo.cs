/*
 * JSON model naming a caller by commonName and listing its services as one string.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class AuthorizationServiceInfo
    {
        [JsonProperty("commonName")]
        public string CommonName { get; set; }
        
        [JsonProperty("services")]
        public string Services { get; set; }
    }
}
