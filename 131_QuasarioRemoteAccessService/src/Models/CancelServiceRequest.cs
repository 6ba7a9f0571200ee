/*
 * JSON request that sends a RasService under the key CancelServiceRequest.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class CancelServiceRequest
    {
        [JsonProperty("CancelServiceRequest")]
        public RasService CancelRequest { get; set; }
    }
}
