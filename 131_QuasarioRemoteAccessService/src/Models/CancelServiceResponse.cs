/*
 * JSON reply that reads service info from the key CancelServiceResponse.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class CancelServiceResponse
    {
        [JsonProperty("CancelServiceResponse")]
        public ServiceInfo Data { get; set; }
    }
}
