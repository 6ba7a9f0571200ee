using System;
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    /// <summary>
    /// Represents a Quasario JWT response from the authorization server.
    /// </summary>
    public class C4AuthResponse
    {
        /// <summary>
        /// Stamped at construction, before the reply arrives, so expiry computed from Created plus
        /// ValidSeconds errs early.
        /// </summary>
        public C4AuthResponse()
        {
            // Local time; comparisons must also use DateTime.Now.
            Created = DateTime.Now;
        }

        /// <summary>
        /// The realm (and username) associated with this token.
        /// </summary>
        [JsonProperty("realm")]
        public string Realm { get; set; }

        /// <summary>
        /// The secret used to sign this token.
        /// </summary>
        [JsonProperty("secret")]
        public string Secret { get; set; }

        /// <summary>
        /// The JWT value.
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// The validity time of this token, in seconds.
        /// </summary>
        [JsonProperty("validSeconds")]
        public int ValidSeconds { get; set; }

        /// <summary>
        /// The username used to obtain this JWT from the server.
        /// </summary>
        [JsonIgnore]
        public string Username { get; set; }

        /// <summary>
        /// The cloud connection endpoints.
        /// </summary>
        [JsonIgnore]
        public ServerEndpoint[] Endpoints { get; set; }

        /// <summary>
        /// The DateTime this object was created. Importantly, this is set before a JWT 
        /// response is recieved, so it should disccount the roundtrip time to the server.
        /// </summary>
        [JsonIgnore]
        public DateTime Created { get; }

        /// <summary>
        /// This object is held in memory and used hereafter. 
        /// </summary>
        [JsonIgnore]
        public string EncryptedPassword { get; set; }
    }
}
