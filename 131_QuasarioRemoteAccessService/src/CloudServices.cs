/*
 * Wraps REST calls to a cloud account service. A locator URL taken from system information returns
 * named endpoints, and authenticating against the AUTHENTICATION endpoint yields a token, which is
 * cached per username in _activeUsers together with the encrypted password. The public methods
 * look up that cached entry, build absolute URIs from endpoint URLs, and send requests through
 * ProcessRequestAsync; that method delegates headers, timeout and error mapping to
 * SendRequestAsync and then deserializes the JSON body. On a 401 for a cached user,
 * IsNewTokenRequired either reuses a token stored in the meantime or logs in again with the stored
 * credentials, and the request is resent. AuthenticateAsync must succeed for a username before the
 * other public methods work for it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService
{
    public class CloudServices : ICloudServices
    {
        /// <summary>
        /// Code placed on errors created locally (transport failures, timeouts, bad JSON, missing
        /// authentication), as opposed to codes parsed from a server error body; the two sub codes
        /// separate request processing from the customer lookup in GetCustomerAsync.
        /// </summary>
        public const int CLOUD_SERVICES_ERROR_CODE = -1;
        public const int PROCESSES_REQUEST_SUB_CODE = -1;
        public const int GET_CUSTOMER_SUB_CODE = -2;
        public const int CACHE_OFFSET_SECONDS = 5;

        /// <summary>
        /// Names compared against the Name of each endpoint returned by the locator: AUTHENTICATION
        /// serves login and authorization, HTTPPROXY the controller invite, and ACCOUNT the account
        /// and customer calls.
        /// </summary>
        public const string AUTHENTICATION_KEY = "AUTHENTICATION";
        public const string HTTP_PROXY_KEY = "HTTPPROXY";
        public const string ACCOUNT_KEY = "ACCOUNT";
        public const string AUTHENTICATION_FAILURE_MESSAGE = "Authentication failed";
        /// <summary>
        /// Override texts passed to ProcessRequestAsync, which hands them to CloudServiceResponse
        /// along with the error of a failed call.
        /// </summary>
        public const string GET_ACCOUNT_FAILURE_MESSAGE = "Failed to load account details";

        private const string JSON_MIME_TYPE = "application/json";

        private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Uri _serviceLocatorUrl;
        private readonly IRestClient _client;
        private readonly ICryptography _cryptography;
        private readonly ISystemInformation _systemInformation;
        /// <summary>
        /// Keyed by username; each value holds the token, realm, endpoints and encrypted password
        /// from the latest authentication, and is read by every public call and by the token
        /// refresh in IsNewTokenRequired.
        /// </summary>
        private readonly ConcurrentDictionary<string, C4AuthResponse> _activeUsers;
        /// <summary>
        /// Single-slot semaphore shared by AuthenticateAsync and IsNewTokenRequired, so at most one
        /// of them performs a cloud login at a time and concurrent callers can pick up the token
        /// another caller just stored.
        /// </summary>
        private readonly SemaphoreSlim _authenticationSemaphore;

        private static ICloudServices _cloudServices;
        /// <summary>
        /// Created on first access with the default client and factory; later accesses return that
        /// same instance.
        /// </summary>
        public static ICloudServices SharedInstance => _cloudServices ?? (_cloudServices = new CloudServices());

        /// <summary>
        /// Both parameters default to concrete implementations when null, so a caller can supply
        /// its own client and factory in their place.
        /// </summary>
        public CloudServices(IRestClient restClient = null, ISystemFactory systemFactory = null)
        {
            _client = restClient ?? new RestClient();
            systemFactory = systemFactory ?? new C4SystemFactory();
            _systemInformation = systemFactory.CreateSystemInformation();

            // The locator URL is the starting point of all endpoint discovery, so a missing or
            // relative DealerAccountLocatorUrl stops construction with an exception.
            if (!Uri.TryCreate(_systemInformation.DealerAccountLocatorUrl, UriKind.Absolute, out _serviceLocatorUrl))
            {
                throw new ArgumentException("Invalid Uri", "urlString");
            }

            _cryptography = systemFactory.CreateCryptography();
            _activeUsers = new ConcurrentDictionary<string, C4AuthResponse>();

            // When a legacy web service is present, tokens it obtains are fed into the cache
            // through HandleLegacyAuthentication; the semaphore is created after this
            // subscription.
            if (_systemInformation.LegacyWebServices != null) { _systemInformation.LegacyWebServices.UserAuthenticated += HandleLegacyAuthentication; }
            _authenticationSemaphore = new SemaphoreSlim(1, 1);
        }

        /// <summary>
        /// Returns the cached authentication when the username is known and the password matches
        /// the decrypted stored one; otherwise it logs in to the cloud. Whitespace-only arguments
        /// throw ArgumentNullException.
        /// </summary>
        public async Task<ICloudServiceResponse<C4AuthResponse>> AuthenticateAsync(string username, string password)
        {
            // Access of _activeUsers during authentication needs to be synchronized
            if (string.IsNullOrWhiteSpace(username)) { throw new ArgumentNullException(nameof(username)); }
            if (string.IsNullOrWhiteSpace(password)) { throw new ArgumentNullException(nameof(password)); }

            // Lock-free fast path; a cache hit avoids waiting on the semaphore and makes no
            // network call.
            if (_activeUsers.TryGetValue(username, out C4AuthResponse response) && password == _cryptography.Decrypt(response.EncryptedPassword))
            {
                return new CloudServiceResponse<C4AuthResponse>(response, null, null, null);
            }

            try
            {
                await _authenticationSemaphore.WaitAsync();

                // Checked again under the semaphore because another caller may have authenticated
                // the same user while this one waited, which saves a second login.
                if (_activeUsers.TryGetValue(username, out response) && password == _cryptography.Decrypt(response.EncryptedPassword))
                {
                    return new CloudServiceResponse<C4AuthResponse>(response, null, null, null);
                }

                return await AuthenticateToCloudServicesAsync(username, password);
            }
            finally
            {
                _authenticationSemaphore.Release();
            }
        }

        private async Task<ICloudServiceResponse<C4AuthResponse>> AuthenticateToCloudServicesAsync(string username, string password)
        {
            // The application target picks the request form: ComposerHomeEdition gets the HE
            // request, and every other target gets the Pro request.
            C4AuthRequest authenticationRequest = _systemInformation.ApplicationTarget == C4System.appTarget.ComposerHomeEdition
                        ? C4AuthRequest.CreateComposerHERequest(username, password)
                        : C4AuthRequest.CreateComposerProRequest(username, password);

            // The first locator call is sent without a token and only has to supply the
            // AUTHENTICATION endpoint; a locator error ends the login with a replaced error
            // message.
            ICloudServiceResponse<C4LocationResponse> locatorResponse = await GetEndpointsAsync(null);

            if (locatorResponse.Error != null)
            {
                return new CloudServiceResponse<C4AuthResponse>(null, C4Error.ReplaceErrorMessage(locatorResponse.Error, "Could not retrieve service endpoints"), null, null);
            }

            // The name match ignores case; SingleOrDefault throws if two endpoints share the name,
            // and a missing or blank URL gives the "not found" error below.
            string authenticationUrl = locatorResponse.Data?.Endpoints?.SingleOrDefault(e => e.Name.Equals(AUTHENTICATION_KEY, StringComparison.OrdinalIgnoreCase))?.Url;

            if (string.IsNullOrWhiteSpace(authenticationUrl))
            {
                return new CloudServiceResponse<C4AuthResponse>(null, C4Error.Create("Authentication URL not found", null, -1, -1), null, null);
            }

            // The path is appended to the endpoint URL as plain text, and CreateUri throws
            // CloudServicesException if the result is not an absolute URI.
            Uri authenticationRequestUri = CreateUri(authenticationUrl + "/v2/rest/user");
            var request = new HttpRequestMessage(HttpMethod.Post, authenticationRequestUri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(authenticationRequest), Encoding.UTF8, JSON_MIME_TYPE)
            };

            // No token or username is passed, so a 401 from the login call is returned as an error
            // and not retried through IsNewTokenRequired.
            ICloudServiceResponse<C4AuthResponse> response = await ProcessRequestAsync<C4AuthResponse>(request, null, null, AUTHENTICATION_FAILURE_MESSAGE);

            if (response.Data != null)
            {
                // The cache key is the username stored in the request object, not the method
                // parameter, so later lookups must use that same form of the name.
                response.Data.Username = authenticationRequest.UserInfo.UserName;

                // A second locator call made with the new token; if it fails or returns no
                // endpoints, the list from the anonymous call is kept.
                ICloudServiceResponse<C4LocationResponse> locationResponse = await GetEndpointsAsync(response.Data);
                response.Data.Endpoints = locationResponse?.Data?.Endpoints ?? locatorResponse.Data.Endpoints;
                // The encrypted password is stored so AuthenticateAsync can match later logins
                // against it and IsNewTokenRequired can log in again without the caller.
                response.Data.EncryptedPassword = _cryptography.Encrypt(password);

                // Replaces any earlier entry for the user, so the newest token always wins.
                _activeUsers.AddOrUpdate(response.Data.Username, response.Data, (s, existingCache) => response.Data);
                _systemInformation.AccountAuthenticated(username, response.Data.Token);
            }

            return response;
        }

        /// <summary>
        /// Chains four calls: find the customer by account name, read its controller common name,
        /// request authorization for the "director,sysman" services on that controller, and post an
        /// invite through the HTTPPROXY endpoint. Each failed step is logged at debug level and
        /// yields null. A missing required endpoint throws CloudServicesException from the helpers
        /// instead.
        /// </summary>
        public async Task<InviteInfo> GetAuthorizationAccessAsync(string accountName, string username)
        {
            if (string.IsNullOrWhiteSpace(accountName)) { throw new ArgumentNullException(nameof(accountName)); }
            if (string.IsNullOrWhiteSpace(username)) { throw new ArgumentNullException(nameof(username)); }

            if (!_activeUsers.TryGetValue(username, out C4AuthResponse authentication))
            {
                _log.Debug($"Authentication data not found for {username}.  Call AuthenticateAsync before using GetAuthorizationAccessAsync");
                return null;
            }

            // Holds the authentication that is passed along, so a token refreshed during the
            // customer lookup is used for the authorization call.
            C4AuthResponse activeAuthentication = authentication;

            ICloudServiceResponse<Customer> customerResponse = await GetCustomerByAccountNameAsync(activeAuthentication, accountName);

            if (customerResponse.Data == null)
            {
                _log.Debug($"Failed to find customer account {accountName}");
                return null;
            }

            Customer customer = customerResponse.Data;

            if (string.IsNullOrWhiteSpace(customer.ControllerCommonName))
            {
                _log.Debug($"Controller common name missing for account {accountName}");
                return null;
            }

            // Takes any authentication refreshed by the customer lookup in place of the one used
            // so far.
            activeAuthentication = customerResponse.UpdateAuthentication(activeAuthentication);

            ICloudServiceResponse<AuthorizationResponse> authorizationResponse = await AuthorizeAsync(activeAuthentication, customer.ControllerCommonName, "director,sysman");

            if (authorizationResponse.Data == null)
            {
                _log.Debug($"Failed to get authorization for controller: {customer.ControllerCommonName}");
                return null;
            }

            // The invite is sent with the token from the authorization response; the cached
            // authentication only supplies the username, realm and endpoints.
            InviteInfo remoteAccessUrl = await GetRemoteAuthorizationAccessAsync(authentication, authorizationResponse.Data, customer.ControllerCommonName);

            if (remoteAccessUrl == null)
            {
                _log.Debug($"Failed to get remote authorization access for controller {customer.ControllerCommonName}");
                return null;
            }

            remoteAccessUrl.ControllerCommonName = customer.ControllerCommonName;

            return remoteAccessUrl;
        }

        /// <summary>
        /// href must be an absolute URL; CreateUri throws for anything else, and the catch below
        /// turns that, like any other exception, into an error with GET_CUSTOMER_SUB_CODE. A null
        /// username throws from the dictionary lookup, which sits outside the try.
        /// </summary>
        public async Task<ICloudServiceResponse<Customer>> GetCustomerAsync(string username, string href)
        {
            if (!_activeUsers.TryGetValue(username, out C4AuthResponse authentication))
            {
                _log.Debug($"Authentication data not found for {username}.  Call AuthenticateAsync before using GetCustomerAsync");
                return new CloudServiceResponse<Customer>(null, C4Error.Create("Need to authenticate", null, CLOUD_SERVICES_ERROR_CODE, -1), null, null);
            }

            try
            {
                var uri = CreateUri(href);
                var request = new HttpRequestMessage(HttpMethod.Get, uri);

                return await ProcessRequestAsync<Customer>(request, authentication.Token, authentication.Username);
            }
            catch (Exception ex)
            {
                C4Error cloudError = C4Error.Create(ex.Message, ex.StackTrace, CLOUD_SERVICES_ERROR_CODE, GET_CUSTOMER_SUB_CODE);
                return new CloudServiceResponse<Customer>(null, cloudError, null, null);
            }
        }

        /// <summary>
        /// filters are flattened into the _s query value; offset and limit are appended only when
        /// given. For example, offset 20 and limit 10 add "&amp;startIndex=20&amp;count=10".
        /// </summary>
        public async Task<ICloudServiceResponse<CustomerSearchResult>> SearchCustomersAsync(string username, Dictionary<CustomerSearchField, (string Term, bool ExactMatch)> filters, int? limit = null, int? offset = null)
        {
            if (string.IsNullOrWhiteSpace(username)) { throw new ArgumentNullException(nameof(username)); }

            if (!_activeUsers.TryGetValue(username, out C4AuthResponse authentication))
            {
                _log.Debug($"Authentication data not found for {username}.  Call AuthenticateAsync before using SearchCustomersAsync");
                return new CloudServiceResponse<CustomerSearchResult>(null, C4Error.Create("Need to authenticate", null, CLOUD_SERVICES_ERROR_CODE, -1), null, null);
            }

            // A missing or malformed ACCOUNT endpoint throws CloudServicesException instead of
            // returning an error response.
            if (!authentication.Endpoints.Any(endpoint => endpoint.Name.Equals(ACCOUNT_KEY) && Uri.IsWellFormedUriString(endpoint.Url, UriKind.Absolute)))
            {
                throw new CloudServicesException("Required service(ACCOUNT) url not found");
            }

            string serviceUri = authentication.Endpoints.SingleOrDefault(e => e.Name.Equals(ACCOUNT_KEY, StringComparison.OrdinalIgnoreCase))?.Url
                              + "/v2/rest/customers?_s=" + filters.FlattenSearch(true);

            if (offset != null)
            {
                serviceUri += $"&startIndex={offset}";
            }

            if (limit != null)
            {
                serviceUri += $"&count={limit}";
            }

            var uri = CreateUri(serviceUri);
            var request = new HttpRequestMessage(HttpMethod.Get, uri);

            ICloudServiceResponse<CustomerSearchResult> response = await ProcessRequestAsync<CustomerSearchResult>(request, authentication.Token, authentication.Username);

            // A 404 from the search is treated as "no matches" and returned as an empty result
            // with TotalCount 0 and no error.
            if (response.Error != null && response.Error.Code == 404)
            {
                return new CloudServiceResponse<CustomerSearchResult>(new CustomerSearchResult { TotalCount = 0, Results = new List<Customer>() }, null, null, null);
            }

            return response;
        }

        /// <summary>
        /// Reads the current account and then the current user from the ACCOUNT endpoint, copying
        /// the user's first name, last name and email into the account data. An error from either
        /// call is returned as it is.
        /// </summary>
        public async Task<ICloudServiceResponse<Customer>> GetAccountAsync(string username)
        {
            if (!_activeUsers.TryGetValue(username, out C4AuthResponse authentication))
            {
                _log.Debug($"Authentication data not found for {username}.  Call AuthenticateAsync before using GetAccountAsync");
                return new CloudServiceResponse<Customer>(null, C4Error.Create("Need to authenticate", null, CLOUD_SERVICES_ERROR_CODE, -1), null, null);
            }

            string accountUrl = authentication.Endpoints.SingleOrDefault(e => e.Name.Equals(ACCOUNT_KEY, StringComparison.OrdinalIgnoreCase))?.Url;

            string currentAccountUrl = accountUrl + "/v2/rest/accounts/current";
            string currentAccountUserUrl = accountUrl + "/v2/rest/accounts/current/users/current";

            C4AuthResponse currentAuthentication = authentication;

            // The request is built from a string instead of through CreateUri, so the URL here
            // gets no absolute-URI check before sending.
            ICloudServiceResponse<Customer> accountRequest = await ProcessRequestAsync<Customer>(new HttpRequestMessage(HttpMethod.Get, currentAccountUrl), currentAuthentication.Token, currentAuthentication.Username, GET_ACCOUNT_FAILURE_MESSAGE);

            if (accountRequest.Error != null) { return accountRequest; }

            // A token refreshed by the first call is carried into the second call.
            currentAuthentication = accountRequest.UpdateAuthentication(currentAuthentication);

            ICloudServiceResponse<Customer> userRequest = await ProcessRequestAsync<Customer>(new HttpRequestMessage(HttpMethod.Get, currentAccountUserUrl), currentAuthentication.Token, currentAuthentication.Username, GET_ACCOUNT_FAILURE_MESSAGE);

            if (userRequest.Error != null) { return userRequest; }

            accountRequest.Data.FirstName = userRequest.Data.FirstName;
            accountRequest.Data.LastName = userRequest.Data.LastName;
            accountRequest.Data.Email = userRequest.Data.Email;

            return accountRequest;
        }

        #region helper methods

        /// <summary>
        /// Posts the controller common name and a service list to the authorization endpoint. It
        /// requires an endpoint named exactly AUTHENTICATION with a well-formed absolute URL and
        /// throws CloudServicesException otherwise.
        /// </summary>
        private async Task<ICloudServiceResponse<AuthorizationResponse>> AuthorizeAsync(C4AuthResponse authentication, string uuid, string services)
        {
            if (authentication == null) { throw new ArgumentNullException(nameof(authentication)); }
            if (string.IsNullOrWhiteSpace(uuid)) { throw new ArgumentNullException(nameof(uuid)); }
            if (string.IsNullOrWhiteSpace(services)) { throw new ArgumentNullException(nameof(services)); }

            if (!authentication.Endpoints.Any(endpoint => endpoint.Name.Equals(AUTHENTICATION_KEY) && Uri.IsWellFormedUriString(endpoint.Url, UriKind.Absolute)))
            {
                throw new CloudServicesException("Required service(AUTHENTICATION) url not found");
            }
            string authenticationUrl = authentication.Endpoints.SingleOrDefault(e => e.Name.Equals(AUTHENTICATION_KEY, StringComparison.OrdinalIgnoreCase))?.Url;

            Uri uri = CreateUri(authenticationUrl + "/v2/rest/authorization");
            var authorizationRequest = new AuthorizationRequest
            {
                ServiceInfo = new AuthorizationServiceInfo
                {
                    CommonName = uuid,
                    Services = services
                }
            };

            var request = new HttpRequestMessage(HttpMethod.Post, uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(authorizationRequest), Encoding.UTF8, JSON_MIME_TYPE)
            };

            return await ProcessRequestAsync<AuthorizationResponse>(request, authentication.Token, authentication.Username);
        }

        /// <summary>
        /// Plain GET to the locator URL, with a bearer token only when an authentication is given.
        /// No username is passed, so a 401 here is never retried.
        /// </summary>
        private Task<ICloudServiceResponse<C4LocationResponse>> GetEndpointsAsync(C4AuthResponse authorization = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, _serviceLocatorUrl);
            return ProcessRequestAsync<C4LocationResponse>(request, authorization?.Token);
        }

        /// <summary>
        /// Posts an invite for the controller through the HTTPPROXY endpoint and returns the
        /// InviteAnswer, or null when the request failed or the body was empty.
        /// </summary>
        private async Task<InviteInfo> GetRemoteAuthorizationAccessAsync(C4AuthResponse authentication, AuthorizationResponse authorization, string uuid, string ipAddress = "0.0.0.0")
        {
            if (authentication == null) { throw new ArgumentNullException(nameof(authentication)); }
            if (authorization == null) { throw new ArgumentNullException(nameof(authorization)); }
            if (uuid == null) { throw new ArgumentNullException(nameof(uuid)); }

            if (!authentication.Endpoints.Any(endpoint => endpoint.Name.Equals(HTTP_PROXY_KEY) && Uri.IsWellFormedUriString(endpoint.Url, UriKind.Absolute)))
            {
                throw new CloudServicesException("Required service(HTTPPROXY) url not found");
            }

            var invite = new Invite
            {
                InviteRequest = new InviteDetails
                {
                    DeviceUUID = "RAS_Application_UUID",
                    ContentType = "XML",
                    DisplayName = "RAS_Application_display_name",
                    From = authentication.Username,
                    RemoteServiceIP = "0.0.0.0",
                    RemoteServiceName = "control-channel",
                    RemoteServicePort = "0",
                    SendRecvMode = "sendrecv",
                    Secure = true,
                    To = uuid + "@" + authentication.Realm,
                    DeviceIPAddresses = new IpAddresses { IpAddress = new[] { new StringValue { Value = ipAddress } } }
                }
            };

            string httpProxyUrl = authentication.Endpoints.SingleOrDefault(e => e.Name.Equals(HTTP_PROXY_KEY, StringComparison.OrdinalIgnoreCase))?.Url;

            Uri uri = CreateUri(httpProxyUrl + "/v1/rest/controllers/" + uuid + "/invite");
            var request = new HttpRequestMessage(HttpMethod.Post, uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(invite), Encoding.UTF8, JSON_MIME_TYPE)
            };

            // The authorization token, not the login token, authorizes the proxy call.
            ICloudServiceResponse<InviteResponse> response = await ProcessRequestAsync<InviteResponse>(request, authorization.Token, authorization.Token);

            return response.Data?.InviteAnswer;
        }

        /// <summary>
        /// Returns the current account when its name matches accountName, ignoring case. Otherwise
        /// it searches customers by exact name and returns the single match, or an error with code
        /// 404. The returned response carries any refreshed authentication so the caller can pick
        /// it up through UpdateAuthentication.
        /// </summary>
        private async Task<ICloudServiceResponse<Customer>> GetCustomerByAccountNameAsync(C4AuthResponse authentication, string accountName)
        {
            if (authentication == null) { throw new ArgumentNullException(nameof(authentication)); }
            if (string.IsNullOrWhiteSpace(accountName)) { throw new ArgumentNullException(nameof(accountName)); }

            if (!authentication.Endpoints.Any(endpoint => endpoint.Name.Equals(ACCOUNT_KEY) && Uri.IsWellFormedUriString(endpoint.Url, UriKind.Absolute)))
            {
                throw new CloudServicesException("Required service(ACCOUNT) url not found");
            }

            string accountUrl = authentication.Endpoints.SingleOrDefault(e => e.Name.Equals(ACCOUNT_KEY, StringComparison.OrdinalIgnoreCase))?.Url;

            C4AuthResponse currentAuthenticationResponse = authentication;

            Uri uri = CreateUri(accountUrl + "/v2/rest/accounts/current");
            var request = new HttpRequestMessage(HttpMethod.Get, uri);

            ICloudServiceResponse<Customer> currentAccountCall = await ProcessRequestAsync<Customer>(request, currentAuthenticationResponse.Token, currentAuthenticationResponse.Username);

            // The current account is the one we're looking for, return it
            if (currentAccountCall.Data?.Name != null && currentAccountCall.Data.Name.Equals(accountName, StringComparison.OrdinalIgnoreCase))
            {
                return currentAccountCall;
            }

            // Keeps a token refreshed by the account call for the search that follows.
            currentAuthenticationResponse = currentAccountCall.UpdateAuthentication(currentAuthenticationResponse);

            uri = CreateUri(accountUrl + "/v2/rest/customers?_s=name==" + accountName);
            var search = new HttpRequestMessage(HttpMethod.Get, uri);
            ICloudServiceResponse<CustomerSearchResult> searchResult = await ProcessRequestAsync<CustomerSearchResult>(search, currentAuthenticationResponse.Token, currentAuthenticationResponse.Username);

            currentAuthenticationResponse = searchResult.UpdateAuthentication(currentAuthenticationResponse);
            // SingleOrDefault throws if the search returns more than one customer; a failed search
            // leaves Data null, which ends up as the not-found error.
            Customer customer = searchResult.Data?.Results.SingleOrDefault();
            // The 404 code here is set locally, not taken from an HTTP status.
            C4Error error = customer == null ? C4Error.Create($"Customer not found for account {accountName}", null, 404, -1) : null;

            return new CloudServiceResponse<Customer>(customer, error, null, currentAuthenticationResponse);
        }

        /// <summary>
        /// Accepts only absolute URIs; anything else throws CloudServicesException, which most
        /// callers let propagate.
        /// </summary>
        private Uri CreateUri(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                throw new CloudServicesException("Invalid URL: '" + url + "'");
            }

            return uri;
        }

        /// <summary>
        /// This method wraps the API call to the cloud services and casts the response string into the specified type
        /// </summary>
        /// <typeparam name="T">The class type of T must be a c4 cloud service response object</typeparam>
        /// <param name="request">The cloud services request to get or post information</param>
        /// <param name="token">The user's authorization token to verify the permissions for the data they are trying to access</param>
        /// <param name="username">Optional username used to obtain a new token when the request is rejected as unauthorized</param>
        /// <param name="overrideErrorMessage">Optional message that replaces the error message of a failed request</param>
        /// <returns>On success: A cloud service response object that contains an instance of T in the Data attribute
        ///                          and a copy of the C4AuthenticationResponse in the AuthenticationResponse attribute
        ///          On failure: A cloud service response object that contains a copy of the C4Error object in the Error attribute </returns>
        private async Task<ICloudServiceResponse<T>> ProcessRequestAsync<T>(HttpRequestMessage request, string token = null, string username = null, string overrideErrorMessage = null) where T : class
        {
            T data = default(T);

            (string content, C4Error error, C4AuthResponse authResponse) = await SendRequestAsync(request, token, username);

            // Deserialization runs only on success with a non-blank body, so an empty successful
            // response gives null Data with no error.
            if (error == null && !string.IsNullOrWhiteSpace(content))
            {
                try
                {
                    data = JsonConvert.DeserializeObject<T>(content);
                }
                catch (Exception ex)
                {
                    _log.ErrorFormat("Error deserializing response from request: ({0}) {1}{2}Content:{3}{2}Exception:{4}", request?.Method, request?.RequestUri, Environment.NewLine, content, ex);
                    // A body that cannot be parsed into T becomes a local error, and Data stays
                    // null.
                    error = C4Error.Create(ex.Message, ex.StackTrace, CLOUD_SERVICES_ERROR_CODE, -1);
                }
            }

            // authResponse is non-null only when SendRequestAsync resent the request with a new
            // token; callers use it to adopt that token.
            return new CloudServiceResponse<T>(data, error, overrideErrorMessage, authResponse);
        }

        /// <summary>
        /// Sets the headers, sends the request with a timeout, and maps failures to C4Error instead
        /// of throwing. On a 401 for a known user it resends once with a fresh token and returns
        /// that authentication as the third tuple value.
        /// </summary>
        private async Task<(string content, C4Error error, C4AuthResponse updatedAuthentication)> SendRequestAsync(HttpRequestMessage request, string token, string username, C4AuthResponse newAuthResponse = null)
        {
            string content = null;
            C4Error error = null;

            try
            {
                // Accept is added only if absent, so a request reaching this method again keeps a
                // single Accept header.
                if (!request.Headers.Contains("Accept"))
                {
                    request.Headers.Add("Accept", JSON_MIME_TYPE);
                }

                // A blank token removes any Authorization header instead of sending an empty
                // bearer token.
                request.Headers.Authorization = !string.IsNullOrWhiteSpace(token) ? new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token) : null;

                // The Authorization header is left out of the log so the bearer token is never
                // written there.
                string loggedHeaders = string.Join(", ", request.Headers
                    .Where(h => !h.Key.Equals("Authorization", StringComparison.OrdinalIgnoreCase))
                    .Select(h => h.Key + ": " + string.Join(",", h.Value)));
                _log.Debug(string.Format("Sending request: ({0}) {1} [HEADERS]: {2}", request.Method, request.RequestUri, loggedHeaders));

                // The timeout comes from system information; when it expires the send is cancelled
                // and surfaces as the TaskCanceledException handled below.
                var cancellationTokenSource = new CancellationTokenSource(_systemInformation.CloudServicesRequestTimeout);
                using (HttpResponseMessage response = await _client.SendAsync(request, cancellationTokenSource.Token))
                {
                    if (IsNewTokenRequired(response, username, out C4AuthResponse updatedAuthentication))
                    {
                        // The request will throw an error if we try to reuse the original HttpRequestMessage after it has already been used
                        var temp = new HttpRequestMessage(request.Method, request.RequestUri) { Content = request.Content };
                        // Passing updatedAuthentication as newAuthResponse makes the inner call
                        // return it, so the new token reaches the caller.
                        return await SendRequestAsync(temp, updatedAuthentication.Token, username, updatedAuthentication);
                    }

                    // The body is read on failures too, so CreateErrorFromResponse can parse a
                    // server error from it.
                    content = await response.Content.ReadAsStringAsync();

                    if (!response.IsSuccessStatusCode)
                    {
                        error = CreateErrorFromResponse(response, content);
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // Cancellation from the timeout is reported as "Request timed out" with the method
                // and URI in place of a stack trace.
                _log.ErrorFormat("Request timed out and was canceled: ({0}) {1}", request?.Method, request?.RequestUri);
                error = C4Error.Create("Request timed out", $"({request?.Method}){request?.RequestUri}", CLOUD_SERVICES_ERROR_CODE, PROCESSES_REQUEST_SUB_CODE);
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("Error processing request: ({0}) {1}{2}{3}", request?.Method, request?.RequestUri, Environment.NewLine, ex);
                error = C4Error.Create(ex.Message, ex.StackTrace, CLOUD_SERVICES_ERROR_CODE, PROCESSES_REQUEST_SUB_CODE);
            }

            // newAuthResponse is returned even when the resent request failed.
            return (content, error, newAuthResponse);
        }

        /// <summary>
        /// Returns true with a usable authentication when a 401 can be answered with a fresh token.
        /// It returns false for other statuses, for a blank username, for users with no cached
        /// entry, and when logging in again fails.
        /// </summary>
        private bool IsNewTokenRequired(HttpResponseMessage response, string existingUser, out C4AuthResponse updatedAuthentication)
        {
            updatedAuthentication = null;

            if (response.StatusCode != HttpStatusCode.Unauthorized || string.IsNullOrWhiteSpace(existingUser) || !_activeUsers.TryGetValue(existingUser, out C4AuthResponse existingAuthentication))
            {
                return false;
            }

            try
            {
                // Waits synchronously on the same semaphore as AuthenticateAsync, so only one
                // login for expired tokens runs at a time.
                _authenticationSemaphore.Wait();

                //If we have retrieved a new token since sending our failed request, update our request with that new token
                if (_activeUsers.TryGetValue(existingUser, out C4AuthResponse latestAuthentication) && latestAuthentication.Token != existingAuthentication.Token)
                {
                    updatedAuthentication = latestAuthentication;
                    return true;
                }

                // We don't have a new token, see if auth details will give us one
                ICloudServiceResponse<C4AuthResponse> cloudResponse = AuthenticateToCloudServicesAsync(existingAuthentication.Username, _cryptography.Decrypt(existingAuthentication.EncryptedPassword)).Result;

                if (cloudResponse.Data == null)
                {
                    return false;
                }

                updatedAuthentication = cloudResponse.Data;
                // TryUpdate replaces the entry only if it still equals existingAuthentication.
                _activeUsers.TryUpdate(updatedAuthentication.Username, updatedAuthentication, existingAuthentication);

                return true;
            }
            finally
            {
                _authenticationSemaphore.Release();
            }
        }

        /// <summary>
        /// Tries two JSON error shapes in turn, a bare C4Error and then a wrapper whose Details
        /// holds one. Anything else becomes a generic error: for example, a 503 with an HTML body
        /// gives code 503, sub code -1 and the raw body as detail.
        /// </summary>
        private C4Error CreateErrorFromResponse(HttpResponseMessage response, string content)
        {
            C4Error error;

            if (C4Error.TryCreateFromJson(content, out C4Error serviceError))
            {
                error = serviceError;
            }
            else if (C4ErrorResponse.TryCreateFromJson(content, out C4ErrorResponse serviceErrorResponse))
            {
                error = serviceErrorResponse.Details;
            }
            else
            {
                // We don't know this error object type, unclear what we've received. To ensure we don't break, we'll assume
                // it's an error by setting the code as this is what our caller should be expecting
                error = C4Error.Create("Unknown response from server", content, (int)response.StatusCode, CLOUD_SERVICES_ERROR_CODE);
            }

            _log.Error(string.Format("Error Response: (HTTP Status Code:{0}) {1}", response.StatusCode, error));

            return error;
        }

        /// <summary>
        /// Applies a token from the legacy service's XML response to an existing cache entry. Blank
        /// usernames, unparsable XML, a missing token and unknown users are all ignored, so this
        /// path never creates new entries.
        /// </summary>
        private void HandleLegacyAuthentication(string username, string responseXml, System.Collections.Specialized.NameValueCollection serviceEndPoints)
        {
            // Attempt to extract the token from the response xml string, return if we can't parse
            if (string.IsNullOrWhiteSpace(username) || !responseXml.TryParseXml(out XElement xml)) { return; }

            string newToken = xml.Element("token")?.Value;
            if (string.IsNullOrWhiteSpace(newToken)) { return; }

            if (!_activeUsers.TryGetValue(username, out C4AuthResponse old)) { return; }

            // We have a valid token and a previous login for this account
            string newRealm = xml.Element("realm")?.Value;
            // A missing or non-numeric validSeconds leaves 0, because int.TryParse sets its output
            // to 0 on failure.
            int.TryParse(xml.Element("validSeconds")?.Value, out int validSeconds);

            var authResponse = new C4AuthResponse
            {
                Username = old.Username,
                Realm = newRealm,
                Token = newToken,
                Endpoints = serviceEndPoints.ConvertToServerEndpoints(),
                ValidSeconds = validSeconds,
                EncryptedPassword = old.EncryptedPassword
            };
            // TryUpdate applies only if the entry is still the one read above; if another update
            // happened first, that one is kept.
            _activeUsers.TryUpdate(username, authResponse, old);
        }
        #endregion
    }
}
