/*
 * Wraps the JSON ipAddress array, each entry an object holding one string.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class IpAddresses
    {
        [JsonProperty(PropertyName = "ipAddress")]
        public StringValue[] IpAddress { get; set; }
    }
}
