/*
 * Holds an error reported in JSON, where code and subCode are required and message and details may
 * be null. It can also build an error locally, parse one without throwing, or give one a new
 * message while keeping the old text.
 */
using System;
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    public class C4Error
    {
        [JsonProperty(PropertyName = "code", Required = Required.Always)]
        public int Code { get; set; }

        [JsonProperty(PropertyName = "details", Required = Required.AllowNull)]
        public string Details { get; set; }

        [JsonProperty(PropertyName = "message", Required = Required.AllowNull)]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "subCode", Required = Required.Always)]
        public int SubCode { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Details is appended in brackets only when it has visible text; otherwise null adds
            // nothing. Example: Code 5, SubCode 2, Message "Denied" and Details "x" give "(Code:5
            // SubCode:2) Denied [x]".
            var detailsText = !string.IsNullOrWhiteSpace(Details) ? " [" + Details + "]" : null;
            return $"(Code:{Code} SubCode:{SubCode}) {Message}{detailsText}";
        }

        /// <summary>
        /// Code and subCode default to -1 when the caller gives none.
        /// </summary>
        public static C4Error Create(string message, string details = null, int code = -1, int subCode = -1)
        {
            return new C4Error
            {
                Code = code,
                SubCode = subCode,
                Message = message,
                Details = details
            };
        }

        public static bool TryCreateFromJson(string json, out C4Error error)
        {
            try
            {
                error = JsonConvert.DeserializeObject<C4Error>(json);
                // A JSON null literal deserializes to null, which counts as failure here.
                return error != null;
            }
            catch (Exception)
            {
                // Any parse error ends here with false instead of an exception, including a
                // missing code or subCode, which Required.Always rejects.
                error = null;
                return false;
            }
        }

        public static C4Error ReplaceErrorMessage(C4Error error, string newMessage)
        {
            if (error == null)
            {
                return null;
            }

            // Builds a new object and leaves the input unchanged. The old message moves into
            // Details, ahead of any old details on a new line, so no earlier text is lost.
            return new C4Error
            {
                Message = newMessage,
                Details = string.IsNullOrWhiteSpace(error.Details) ? error.Message : error.Message + Environment.NewLine + error.Details,
                Code = error.Code,
                SubCode = error.SubCode
            };
        }
    }
}
