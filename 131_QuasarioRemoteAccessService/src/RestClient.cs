using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Quasario.RemoteAccessService.Interfaces;

namespace Quasario.RemoteAccessService
{
    /// <summary>
    /// IRestClient over one HttpClient. The overloads with a timeout give that request its own
    /// deadline and throw TimeoutException when it passes; the others use the client's Timeout.
    /// </summary>
    public class RestClient : IRestClient
    {
        private readonly HttpClient _client;

        public RestClient()
            : this(new HttpClientHandler())
        {
        }

        public RestClient(HttpMessageHandler handler)
        {
            _client = new HttpClient(handler ?? throw new ArgumentNullException(nameof(handler)), true);
        }

        public IReadOnlyDictionary<string, string[]> DefaultRequestHeaders =>
            _client.DefaultRequestHeaders.ToDictionary(h => h.Key, h => h.Value.ToArray());

        public TimeSpan Timeout => _client.Timeout;

        public uint MaxResponseContentBufferSize => (uint)_client.MaxResponseContentBufferSize;

        public Uri BaseAddress => _client.BaseAddress;

        public void Dispose()
        {
            _client.Dispose();
        }

        public void CancelPendingRequests()
        {
            _client.CancelPendingRequests();
        }

        #region Send

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request) => _client.SendAsync(request);

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cToken) => _client.SendAsync(request, cToken);

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption option) => _client.SendAsync(request, option);

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption option, CancellationToken cToken) =>
            _client.SendAsync(request, option, cToken);

        #endregion

        #region Put

        public Task<HttpResponseMessage> PutAsync(string uri, HttpContent content) => _client.PutAsync(uri, content);

        public Task<HttpResponseMessage> PutAsync(string uri, HttpContent content, TimeSpan timeout) =>
            WithTimeout(timeout, token => _client.PutAsync(uri, content, token));

        public Task<HttpResponseMessage> PutAsync(Uri uri, HttpContent content) => _client.PutAsync(uri, content);

        public Task<HttpResponseMessage> PutAsync(Uri uri, HttpContent content, TimeSpan timeout) =>
            WithTimeout(timeout, token => _client.PutAsync(uri, content, token));

        public Task<HttpResponseMessage> PutAsync(Uri uri, HttpContent content, CancellationToken cToken) => _client.PutAsync(uri, content, cToken);

        public Task<HttpResponseMessage> PutAsync(string uri, HttpContent content, CancellationToken cToken) => _client.PutAsync(uri, content, cToken);

        #endregion

        #region Post

        public Task<HttpResponseMessage> PostAsync(string uri, HttpContent content) => _client.PostAsync(uri, content);

        public Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, TimeSpan timeout) =>
            WithTimeout(timeout, token => _client.PostAsync(uri, content, token));

        public Task<HttpResponseMessage> PostAsync(Uri uri, HttpContent content) => _client.PostAsync(uri, content);

        public Task<HttpResponseMessage> PostAsync(Uri uri, HttpContent content, TimeSpan timeout) =>
            WithTimeout(timeout, token => _client.PostAsync(uri, content, token));

        public Task<HttpResponseMessage> PostAsync(Uri uri, HttpContent content, CancellationToken cToken) => _client.PostAsync(uri, content, cToken);

        public Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, CancellationToken cToken) => _client.PostAsync(uri, content, cToken);

        #endregion

        #region Get content

        public Task<string> GetStringAsync(string uri) => _client.GetStringAsync(uri);

        public Task<string> GetStringAsync(string uri, TimeSpan timeout) => GetStringAsync(new Uri(uri, UriKind.RelativeOrAbsolute), timeout);

        public Task<string> GetStringAsync(Uri uri) => _client.GetStringAsync(uri);

        public Task<string> GetStringAsync(Uri uri, TimeSpan timeout) =>
            WithTimeout(timeout, async token => await (await GetSuccessAsync(uri, token)).Content.ReadAsStringAsync());

        public Task<Stream> GetStreamAsync(string uri) => _client.GetStreamAsync(uri);

        public Task<Stream> GetStreamAsync(string uri, TimeSpan timeout) => GetStreamAsync(new Uri(uri, UriKind.RelativeOrAbsolute), timeout);

        public Task<Stream> GetStreamAsync(Uri uri) => _client.GetStreamAsync(uri);

        public Task<Stream> GetStreamAsync(Uri uri, TimeSpan timeout) =>
            WithTimeout(timeout, async token => await (await GetSuccessAsync(uri, token)).Content.ReadAsStreamAsync());

        public Task<byte[]> GetByteArrayAsync(string uri) => _client.GetByteArrayAsync(uri);

        public Task<byte[]> GetByteArrayAsync(string uri, TimeSpan timeout) => GetByteArrayAsync(new Uri(uri, UriKind.RelativeOrAbsolute), timeout);

        public Task<byte[]> GetByteArrayAsync(Uri uri) => _client.GetByteArrayAsync(uri);

        public Task<byte[]> GetByteArrayAsync(Uri uri, TimeSpan timeout) =>
            WithTimeout(timeout, async token => await (await GetSuccessAsync(uri, token)).Content.ReadAsByteArrayAsync());

        #endregion

        #region Get

        public Task<HttpResponseMessage> GetAsync(string uri) => _client.GetAsync(uri);

        public Task<HttpResponseMessage> GetAsync(string uri, TimeSpan timeout) => WithTimeout(timeout, token => _client.GetAsync(uri, token));

        public Task<HttpResponseMessage> GetAsync(Uri uri) => _client.GetAsync(uri);

        public Task<HttpResponseMessage> GetAsync(Uri uri, TimeSpan timeout) => WithTimeout(timeout, token => _client.GetAsync(uri, token));

        public Task<HttpResponseMessage> GetAsync(string uri, CancellationToken cToken) => _client.GetAsync(uri, cToken);

        public Task<HttpResponseMessage> GetAsync(Uri uri, CancellationToken cToken) => _client.GetAsync(uri, cToken);

        public Task<HttpResponseMessage> GetAsync(string uri, HttpCompletionOption option) => _client.GetAsync(uri, option);

        public Task<HttpResponseMessage> GetAsync(Uri uri, HttpCompletionOption option) => _client.GetAsync(uri, option);

        public Task<HttpResponseMessage> GetAsync(string uri, HttpCompletionOption option, CancellationToken cToken) => _client.GetAsync(uri, option, cToken);

        public Task<HttpResponseMessage> GetAsync(Uri uri, HttpCompletionOption option, CancellationToken cToken) => _client.GetAsync(uri, option, cToken);

        #endregion

        #region Delete

        public Task<HttpResponseMessage> DeleteAsync(string uri) => _client.DeleteAsync(uri);

        public Task<HttpResponseMessage> DeleteAsync(string uri, TimeSpan timeout) => WithTimeout(timeout, token => _client.DeleteAsync(uri, token));

        public Task<HttpResponseMessage> DeleteAsync(Uri uri) => _client.DeleteAsync(uri);

        public Task<HttpResponseMessage> DeleteAsync(Uri uri, TimeSpan timeout) => WithTimeout(timeout, token => _client.DeleteAsync(uri, token));

        public Task<HttpResponseMessage> DeleteAsync(string uri, CancellationToken cToken) => _client.DeleteAsync(uri, cToken);

        public Task<HttpResponseMessage> DeleteAsync(Uri uri, CancellationToken cToken) => _client.DeleteAsync(uri, cToken);

        #endregion

        /// <summary>
        /// A GET whose response must succeed, as HttpClient's GetString/GetStream/GetByteArray
        /// require (HttpRequestException otherwise).
        /// </summary>
        private async Task<HttpResponseMessage> GetSuccessAsync(Uri uri, CancellationToken token)
        {
            HttpResponseMessage response = await _client.GetAsync(uri, HttpCompletionOption.ResponseContentRead, token);
            return response.EnsureSuccessStatusCode();
        }

        private static async Task<T> WithTimeout<T>(TimeSpan timeout, Func<CancellationToken, Task<T>> operation)
        {
            using (var source = new CancellationTokenSource(timeout))
            {
                try
                {
                    return await operation(source.Token);
                }
                catch (OperationCanceledException) when (source.IsCancellationRequested)
                {
                    throw new TimeoutException($"The request did not complete within {timeout}");
                }
            }
        }
    }
}
