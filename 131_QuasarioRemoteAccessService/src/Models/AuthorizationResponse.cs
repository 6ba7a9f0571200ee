/*
 * JSON model of an authorization reply, read from permissions, token and validSeconds, with the
 * validity held as an integer number of seconds.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class AuthorizationResponse
    {
        [JsonProperty("permissions")]
        public AuthorizationPermissions Permissions { get; set; }
        
        [JsonProperty("token")]
        public string Token { get; set; }
        
        [JsonProperty("validSeconds")]
        public int ValidSeconds { get; set; }
    }
}
