// Stand-in for the online bucket the diagnostics pages are downloaded from (an online service):
// every request fails as a request to an unreachable service does, and nothing leaves the machine.
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Quasario.Designer.Diagnostics
{
    public class UnreachableHttpHandler : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return Task.FromException<HttpResponseMessage>(
                new HttpRequestException(string.Format("The remote name could not be resolved: '{0}'", request.RequestUri.Host)));
        }
    }
}
