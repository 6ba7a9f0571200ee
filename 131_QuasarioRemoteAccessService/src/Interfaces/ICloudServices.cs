using System.Collections.Generic;
using System.Threading.Tasks;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccessService.Interfaces
{
    /// <summary>
    /// Responses may carry a renewed token in NewAuthentication, so pass the current authorization
    /// through UpdateAuthentication after each call. Each search filter pairs a term with an
    /// exact-match flag; false means a contains match. Null limit or offset leaves them out.
    /// </summary>
    public interface ICloudServices
    {
        /// <summary>
        ///     Authenticates using /oauth/token
        /// </summary>
        /// <param name="username">Credential username/email</param>
        /// <param name="password">Credential password</param>
        /// <returns>CloudServiceResponse with a CloudAuthToken or null</returns>
        Task<ICloudServiceResponse<C4AuthResponse>> AuthenticateAsync(string username, string password);

        /// <summary>
        ///     Assigns remote access of a dealer/customer to a director using it's common name
        ///     The common name is similar to a serial number of the director
        /// </summary>
        /// <param name="accountName">The account to assign remote access to (usually a dealer)</param>
        /// <param name="username">The director's common name</param>
        /// <returns>Remote access details used for Remote Access Services</returns>
        Task<InviteInfo> GetAuthorizationAccessAsync(string accountName, string username);

        /// <summary>
        ///     Gets a customers data
        ///     Usually used to check the status of a customer's account
        /// </summary>
        /// <param name="username">The dealer's username (can be the customer's username)</param>
        /// <param name="href">The customer to retrieve</param>
        /// <returns>A cloud service response with a Customer</returns>
        Task<ICloudServiceResponse<Customer>> GetCustomerAsync(string username, string href);

        /// <summary>
        ///     Executes a search on a customer or dealer account
        ///     Returns matching customers based on the provided enumerated <see cref="CustomerSearchField" /> and the term
        /// </summary>
        /// <param name="username">The username of the dealer/customer/etc</param>
        /// <param name="filters">
        ///     A dictionary of filters defined within a <see cref="CustomerSearchField" />. Specifies exact match or
        ///     'CONTAINS'
        /// </param>
        /// <param name="limit">Restricts the number of results returned</param>
        /// <param name="offset">Sets the index used to return the results</param>
        /// <returns>A cloud service response with a CustomerSearchResult</returns>
        Task<ICloudServiceResponse<CustomerSearchResult>> SearchCustomersAsync(string username,
            Dictionary<CustomerSearchField, (string Term, bool ExactMatch)> filters, int? limit = null,
            int? offset = null);

        /// <summary>
        ///     Returns the credentials for the account used that made the request
        /// </summary>
        Task<ICloudServiceResponse<Customer>> GetAccountAsync(string username);
    }
}
