using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Quasario.RemoteAccessService.Interfaces
{
    /// <summary>
    /// A wrapper around the HttpClient for Quasario to utilize
    /// </summary>
    public interface IRestClient : IDisposable
    {
        #region Exposed Members of HttpClient

        /// <summary>
        ///     Headers which should be sent with each request.
        /// </summary>
        IReadOnlyDictionary<string, string[]> DefaultRequestHeaders { get; }

        /// <summary>
        ///     Gets or sets the timeout.
        /// </summary>
        /// <value>
        ///     The timeout.
        /// </value>
        TimeSpan Timeout { get; }

        /// <summary>
        ///     Gets or sets the maximum size of the response content buffer.
        /// </summary>
        /// <value>
        ///     The maximum size of the response content buffer.
        /// </value>
        uint MaxResponseContentBufferSize { get; }

        /// <summary>
        ///     Gets or sets the base address.
        /// </summary>
        /// <value>
        ///     The base address.
        /// </value>
        Uri BaseAddress { get; }

        /// <summary>
        ///     Send an HTTP request as an asynchronous operation.
        ///     The task object representing the asynchronous operation. The default cancellation token is used.
        /// </summary>
        /// <param name="request">
        ///     The HTTP request message to send.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     The <paramref name="request" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The request timed out.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure,
        ///     server certificate validation or timeout).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <see cref="P:System.Net.Http.HttpRequestMessage.RequestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);

        /// <summary>
        ///     Send an HTTP request as an asynchronous operation.
        ///     The token to monitor for cancellation requests.
        ///     The task object representing the asynchronous operation.
        /// </summary>
        /// <param name="request">
        ///     The HTTP request message to send.
        /// </param>
        /// <param name="cToken">
        ///     A cancellation token to cancel operation.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="request" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task has timed out.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <see cref="P:System.Net.Http.HttpRequestMessage.RequestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cToken);

        /// <summary>
        ///     Send an HTTP request as an asynchronous operation.
        /// </summary>
        /// <param name="request">The HTTP request message to send.</param>
        /// <param name="option">
        ///     When the operation should complete (as soon as a response is available or after reading the
        ///     whole response content).
        /// </param>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption option);

        /// <summary>
        ///     Send an HTTP request as an asynchronous operation.
        /// </summary>
        /// <param name="request">The HTTP request message to send.</param>
        /// <param name="option">When the operation should complete (as soon as a response is available or after reading the whole response content).</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption option,
            CancellationToken cToken);

        /// <summary>
        ///     Send a PUT request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <param name="content">
        ///     The HTTP request content sent to the server.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> PutAsync(string uri, HttpContent content);

        /// <summary>
        ///     Send a PUT request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="content">The HTTP request content sent to the server.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<HttpResponseMessage> PutAsync(string uri, HttpContent content, TimeSpan timeout);

        /// <summary>
        ///     Send a PUT request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <param name="content">
        ///     The HTTP request content sent to the server.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> PutAsync(Uri uri, HttpContent content);

        /// <summary>
        ///     Send a PUT request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="content">The HTTP request content sent to the server.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<HttpResponseMessage> PutAsync(Uri uri, HttpContent content, TimeSpan timeout);

        /// <summary>
        ///     Send a PUT request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="content">The HTTP request content sent to the server.</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> PutAsync(Uri uri, HttpContent content, CancellationToken cToken);

        /// <summary>
        ///     Send a PUT request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="content">The HTTP request content sent to the server.</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> PutAsync(string uri, HttpContent content, CancellationToken cToken);

        /// <summary>
        ///     Send a POST request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <param name="content">The HTTP request content sent to the server.</param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> PostAsync(string uri, HttpContent content);

        /// <summary>
        ///     Send a POST request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="content">The HTTP request content sent to the server.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, TimeSpan timeout);

        /// <summary>
        ///     Send a POST request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <param name="content">The HTTP request content sent to the server.</param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> PostAsync(Uri uri, HttpContent content);

        /// <summary>
        ///     Sends a POST request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="content">The HTTP request content sent to the server.</param> 
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<HttpResponseMessage> PostAsync(Uri uri, HttpContent content, TimeSpan timeout);

        /// <summary>
        ///     Sends a POST request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="content">The HTTP request content sent to the server.</param> 
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> PostAsync(Uri uri, HttpContent content, CancellationToken cToken);

        /// <summary>
        ///     Sends a POST request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="content">The HTTP request content sent to the server.</param> 
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, CancellationToken cToken);

        /// <summary>
        ///     Get the string response from an asynchronous GET operation on the provided Uri.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<string> GetStringAsync(string uri);


        /// <summary>
        ///     Gets the string response from an asynchronous GET operation on the provided Uri.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<string> GetStringAsync(string uri, TimeSpan timeout);

        /// <summary>
        ///     Get the string response from an asynchronous GET operation on the provided Uri.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<string> GetStringAsync(Uri uri);


        /// <summary>
        ///     Gets the string response from an asynchronous GET operation on the provided Uri.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<string> GetStringAsync(Uri uri, TimeSpan timeout);

        /// <summary>
        ///     Get a stream response from an asynchronous GET operation on the provided Uri.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<Stream> GetStreamAsync(string uri);


        /// <summary>
        ///     Gets a stream response from an asynchronous GET operation on the provided Uri.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<Stream> GetStreamAsync(string uri, TimeSpan timeout);

        /// <summary>
        ///     Gets a stream response from an asynchronous GET operation on the provided Uri.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<Stream> GetStreamAsync(Uri uri);


        /// <summary>
        ///     Gets a stream response from an asynchronous GET operation on the provided Uri.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<Stream> GetStreamAsync(Uri uri, TimeSpan timeout);

        /// <summary>
        ///     Gets a byte array response from an asynchronous GET operation on the provided Uri
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<byte[]> GetByteArrayAsync(string uri);


        /// <summary>
        ///     Gets a byte array from an the asynchronous GET operation on the provided Uri
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<byte[]> GetByteArrayAsync(string uri, TimeSpan timeout);

        /// <summary>
        ///     Gets a byte array response from an asynchronous GET operation on the provided Uri
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<byte[]> GetByteArrayAsync(Uri uri);


        /// <summary>
        ///     Gets a byte array from an the asynchronous GET operation on the provided Uri
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<byte[]> GetByteArrayAsync(Uri uri, TimeSpan timeout);

        /// <summary>
        ///     Send a GET request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> GetAsync(string uri);


        /// <summary>
        ///     Sends a GET request as an asynchronous operation
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<HttpResponseMessage> GetAsync(string uri, TimeSpan timeout);

        /// <summary>
        ///     Send a GET request as an asynchronous operation.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> GetAsync(Uri uri);


        /// <summary>
        ///     Sends a GET request as an asynchronous operation
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<HttpResponseMessage> GetAsync(Uri uri, TimeSpan timeout);

        /// <summary>
        ///     Sends a GET request as an asynchronous operation
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> GetAsync(string uri, CancellationToken cToken);

        /// <summary>
        ///     Sends a GET request as an asynchronous operation
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> GetAsync(Uri uri, CancellationToken cToken);

        /// <summary>
        ///     Send a GET request as an asynchronous operation.
        /// </summary>
        Task<HttpResponseMessage> GetAsync(string uri, HttpCompletionOption option);

        /// <summary>
        ///     Sends a GET request as an asynchronous operation
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="option">When the operation should complete (as soon as a response is available or after reading the whole response content).</param>
        Task<HttpResponseMessage> GetAsync(Uri uri, HttpCompletionOption option);

        /// <summary>
        ///     Sends a GET request as an asynchronous operation
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="option">When the operation should complete (as soon as a response is available or after reading the whole response content).</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> GetAsync(string uri, HttpCompletionOption option, CancellationToken cToken);

        /// <summary>
        ///     Sends a GET request as an asynchronous operation
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="option">When the operation should complete (as soon as a response is available or after reading the whole response content).</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> GetAsync(Uri uri, HttpCompletionOption option, CancellationToken cToken);

        /// <summary>
        ///     Send a DELETE request to the specified Uri as an asynchronous operation.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> DeleteAsync(string uri);

        /// <summary>
        ///     Sends a DELETE request to the specified Uri as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<HttpResponseMessage> DeleteAsync(string uri, TimeSpan timeout);

        /// <summary>
        ///     Sends a DELETE request to the specified Uri as an asynchronous operation.
        /// </summary>
        /// <param name="uri">
        ///     The Uri the request is sent to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="requestUri" /> was null.
        /// </exception>
        /// <exception cref="TimeoutException">
        ///     The task was canceled.
        /// </exception>
        /// <exception cref="HttpRequestException">
        ///     The request failed due to an underlying issue (such as network connectivity, DNS failure, or
        ///     server certificate validation).
        /// </exception>
        /// <exception cref="InvalidOperationException">
        ///     <paramref name="requestUri" /> must be an absolute URI.
        /// </exception>
        Task<HttpResponseMessage> DeleteAsync(Uri uri);

        /// <summary>
        ///     Sends a DELETE request to the specified Uri as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="timeout">TimeSpan representing the amount of time to wait for the request to time out</param>
        Task<HttpResponseMessage> DeleteAsync(Uri uri, TimeSpan timeout);

        /// <summary>
        ///     Sends a DELETE request to the specified Uri as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> DeleteAsync(string uri, CancellationToken cToken);

        /// <summary>
        ///     Sends a DELETE request to the specified Uri as an asynchronous operation.
        /// </summary>
        /// <param name="uri">The Uri the request is sent to.</param>
        /// <param name="cToken">A cancellation token to cancel operation.</param>
        Task<HttpResponseMessage> DeleteAsync(Uri uri, CancellationToken cToken);

        /// <summary>
        /// Cancels all pending requests on this instance.
        /// </summary>
        void CancelPendingRequests();
        #endregion
    }
}
