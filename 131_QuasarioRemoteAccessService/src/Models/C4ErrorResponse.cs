/*
 * Wraps a C4Error under the JSON key C4ErrorResponse and parses it without throwing.
 */
using System;
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class C4ErrorResponse
    {
        [JsonProperty(PropertyName = "C4ErrorResponse", Required = Required.Always)]
        public C4Error Details { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // A response with no inner error prints as an empty string rather than null.
            return Details == null ? string.Empty : Details.ToString();
        }

        public static bool TryCreateFromJson(string json, out C4ErrorResponse error)
        {
            try
            {
                error = JsonConvert.DeserializeObject<C4ErrorResponse>(json);
                // If deserialization yields null, reading Details throws, and the catch below
                // returns false.
                if (error.Details != null)
                {
                    return true;
                }

                error = null;
                return false;
            }
            catch (Exception)
            {
                // Malformed JSON, or a missing or null C4ErrorResponse key that Required.Always
                // rejects, lands here.
                error = null;
                return false;
            }
        }
    }
}
