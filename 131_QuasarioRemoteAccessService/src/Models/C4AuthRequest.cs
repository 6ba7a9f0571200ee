/*
 * Builds the JSON body for a sign-in request: a single userInfo object carrying a user name, a
 * password and an application key. Both factory methods copy their arguments through unchanged,
 * with no check for null or empty values.
 */
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class C4AuthRequest
    {
        public const string HE_APPLICATION_KEY = "HE_APPLICATION_KEY_PLACEHOLDER";
        public const string PRO_APPLICATION_KEY = "PRO_APPLICATION_KEY_PLACEHOLDER";

        [JsonProperty("userInfo")]
        public C4UserInfo UserInfo { get; set; }

        /// <summary>
        /// Differs from CreateComposerHERequest only in placing PRO_APPLICATION_KEY rather than
        /// HE_APPLICATION_KEY in ApplicationKey.
        /// </summary>
        public static C4AuthRequest CreateComposerProRequest(string userName, string password)
        {
            return new C4AuthRequest
            {
                UserInfo = new C4UserInfo
                {
                    UserName = userName,
                    Password = password,
                    ApplicationKey = PRO_APPLICATION_KEY
                }
            };
        }

        public static C4AuthRequest CreateComposerHERequest(string userName, string password)
        {
            return new C4AuthRequest
            {
                UserInfo = new C4UserInfo
                {
                    UserName = userName,
                    Password = password,
                    ApplicationKey = HE_APPLICATION_KEY
                }
            };
        }
    }
}
