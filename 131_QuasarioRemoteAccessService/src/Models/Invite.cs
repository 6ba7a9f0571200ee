/*
 * JSON shapes for the invite exchange: Invite wraps an InviteDetails under InviteRequest, and
 * InviteResponse carries an InviteInfo under inviteAnswer.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class Invite
    {
        /// <summary>
        /// With no JsonProperty, the JSON key is the property name InviteRequest, unlike the
        /// camel-case keys inside InviteDetails.
        /// </summary>
        public InviteDetails InviteRequest { get; set; }
    }

    public class InviteDetails
    {
        [JsonProperty(PropertyName = "deviceUUID")]
        public string DeviceUUID { get; set; }
        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }
        [JsonProperty(PropertyName = "displayName")]
        public string DisplayName { get; set; }
        [JsonProperty(PropertyName = "from")]
        public string From { get; set; }
        [JsonProperty(PropertyName = "remoteServiceIP")]
        public string RemoteServiceIP { get; set; }
        [JsonProperty(PropertyName = "remoteServiceName")]
        public string RemoteServiceName { get; set; }
        /// <summary>
        /// The port is a string here, whereas RasService writes remoteServicePort as an int.
        /// </summary>
        [JsonProperty(PropertyName = "remoteServicePort")]
        public string RemoteServicePort { get; set; }
        [JsonProperty(PropertyName = "sendRecvMode")]
        public string SendRecvMode { get; set; }
        /// <summary>
        /// A non-nullable bool, so secure is always written, false included.
        /// </summary>
        [JsonProperty(PropertyName = "secure")]
        public bool Secure { get; set; }
        [JsonProperty(PropertyName = "to")]
        public string To { get; set; }
        /// <summary>
        /// Nests an object whose ipAddress key holds an array of objects, each with one value
        /// string.
        /// </summary>
        [JsonProperty(PropertyName = "deviceIPAddresses")]
        public IpAddresses DeviceIPAddresses { get; set; }
    }

    public class InviteResponse
    {
        [JsonProperty("inviteAnswer")]
        public InviteInfo InviteAnswer { get; set; }
    }
}
