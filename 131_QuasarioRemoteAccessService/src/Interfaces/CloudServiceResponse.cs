using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccessService.Interfaces
{
    /// <inheritdoc cref="ICloudServiceResponse{T}" />
    public class CloudServiceResponse<T> : ICloudServiceResponse<T>
    {
        /// <summary>
        ///     The response data for the given request
        /// </summary>
        public T Data { get; }

        /// <summary>
        ///     An error message or error code in response to an invalid request, an application error or a service error
        /// </summary>
        public C4Error Error { get; }

        /// <summary>
        ///     Provides access to the authorization being used for this entire transaction.
        /// </summary>
        public C4AuthResponse NewAuthentication { get; }

        /// <summary>
        ///     Returns the <see cref="NewAuthentication"/> if it isn't null. Allows us to easily check for a new
        ///     authentication token.
        /// </summary>
        /// <param name="currentAuthorization">The initial authorization</param>
        /// <returns>The new authentication if it isn't null; otherwise initial authentication</returns>
        public C4AuthResponse UpdateAuthentication(C4AuthResponse currentAuthorization)
        {
            // Compares by reference, not by value. A renewed token is returned only when present
            // and a different object from the current one.
            if (NewAuthentication != null && !ReferenceEquals(currentAuthorization, this.NewAuthentication))
            {
                return this.NewAuthentication;
            }

            return currentAuthorization;
        }

        /// <summary>
        ///     Constructor for a cloud service response
        /// </summary>
        /// <param name="data">The data if the response was successful, otherwise null</param>
        /// <param name="error">The error data if the response was NOT successful, otherwise null</param>
        /// <param name="overrideErrorMessage">
        ///     An override error message. Keeps the same error code but replaces
        ///     <see cref="C4Error.ErrorMessage" /> with the one specified
        /// </param>
        /// <param name="newAuthResponse">The new authentication response if the original was renewed</param>
        public CloudServiceResponse(T data, C4Error error = null, string overrideErrorMessage = null,
            C4AuthResponse newAuthResponse = null)
        {
            // Nothing prevents Data and Error from both being set, so callers check Error rather
            // than assume one excludes the other.
            Data = data;
            NewAuthentication = newAuthResponse;
            // A non-blank override keeps the error code and swaps only the message. A blank or
            // whitespace override leaves the error exactly as given.
            Error = string.IsNullOrWhiteSpace(overrideErrorMessage)
                ? error
                : C4Error.ReplaceErrorMessage(error, overrideErrorMessage);
        }
    }
}
