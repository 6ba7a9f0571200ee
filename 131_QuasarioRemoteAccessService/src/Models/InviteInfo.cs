/*
 * Holds the host, port and link key read from JSON, plus a ControllerCommonName kept out of JSON.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class InviteInfo
    {
        [JsonProperty("host")]
        public string Host { get; set; }

        [JsonProperty("port")]
        public string Port { get; set; }

        [JsonProperty("linkKey")]
        public string LinkKey { get; set; }

        /// <summary>
        /// Never read from or written to JSON; code must set it after deserialization.
        /// </summary>
        [JsonIgnore]
        public string ControllerCommonName { get; set; }

        /// <summary>
        /// Prints the three JSON fields behind a [TURN] prefix.
        /// </summary>
        public override string ToString()
        {
            return $"[TURN] Host={Host}, Port={Port}, LinkKey={LinkKey}";
        }
    }
}
