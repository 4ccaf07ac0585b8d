using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obdelio.Api;

namespace Solarwinds.Api.Tokens
{
    /// <summary>
    /// Puts the configured BearerToken on each request, in the header that the token factory path
    /// sets.
    /// </summary>
    public class BearerTokenHandler : DelegatingHandler
    {
        private readonly BearerTokenApiConfig _apiConfig;

        public BearerTokenHandler(BearerTokenApiConfig apiConfig)
        {
            _apiConfig = apiConfig;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            request.Headers.Add("X-Samanage-Authorization", $"Bearer {_apiConfig.BearerToken}");
            return base.SendAsync(request, cancellationToken);
        }
    }
}
