using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccessService.Interfaces
{
    /// <summary>
    ///     The interface for which cloud related API's implement to respond
    /// </summary>
    public interface ICloudServiceResponse<out T>
    {
        /// <summary>
        ///     The response data for the given request
        /// </summary>
        T Data { get; }

        /// <summary>
        ///     An error message or error code in response to an invalid request, an application error or a service error
        /// </summary>
        C4Error Error { get; }

        /// <summary>
        ///     Provides access to the authorization being used for this entire transaction.
        /// </summary>
        C4AuthResponse NewAuthentication { get; }

        /// <summary>
        ///     Returns the <see cref="NewAuthentication"/> if it isn't null. Allows us to easily check for a new
        ///     authentication token.
        /// </summary>
        /// <param name="currentAuthorization">The initial authorization</param>
        /// <returns>The new authentication if it isn't null; otherwise initial authentication</returns>
        C4AuthResponse UpdateAuthentication(C4AuthResponse currentAuthorization);
    }
}
