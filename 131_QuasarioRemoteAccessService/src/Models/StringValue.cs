/*
 * Wraps one string under the JSON key value.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class StringValue
    {
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
