/*
 * JSON model of sign-in credentials.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class C4UserInfo
    {
        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("applicationKey")]
        public string ApplicationKey { get; set; }

        /// <summary>
        /// Joins only the user name and the application key with a colon, so the password never
        /// appears in the text.
        /// </summary>
        public override string ToString()
        {
            return UserName + ":" + ApplicationKey;
        }
    }
}
