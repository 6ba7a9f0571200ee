using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class PermissionItem
    {
        [JsonProperty("granted")]
        public bool Granted { get; set; }
        
        [JsonProperty("permission")]
        public string Permission { get; set; }
        
        [JsonProperty("reason")]
        public string Reason { get; set; }
        
        /// <summary>
        /// Despite the plural name, ReasonCodes is a single integer.
        /// </summary>
        [JsonProperty("reasonCodes")]
        public int ReasonCodes { get; set; }
    }
}
