/*
 * JSON model holding the array of permission entries under the key item.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class AuthorizationPermissions
    {
        [JsonProperty("item")]
        public PermissionItem[] Item { get; set; }
    }
}
