using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Solarwinds.Api.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solarwinds.Api
{
    /// <summary>
    /// Client for sites. Requests carry only the client's default headers.
    /// </summary>
    public class Sites : BaseResourceClient, ISites
    {
        private readonly HttpClient _httpClient;
        private readonly string _resource = "sites";

        /// <summary>
        /// Initializes a new instance of the <see cref="Sites"/> class.
        /// </summary>
        public Sites(HttpClient httpClient, ILogger? logger)
            : base(logger)
        {
            ArgumentNullException.ThrowIfNull(httpClient, nameof(httpClient));
            _httpClient = httpClient;
            // Service collection is responsible for setting the API access keys and bearer token.
        }

        /// <summary>
        /// Creates a site. Returns the created site, or null if creation failed.
        /// </summary>
        /// <param name="site">The site to be created.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<SolarwindsSite?> AddAsync(SolarwindsSite site, CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(site, nameof(site));

            // Serializes as {"site": {...}}.
            var requestContent = new { site };
            var requestUrl = $"{_resource}.json";

            using var request = new HttpRequestMessage(HttpMethod.Post, requestUrl);
            request.Content = JsonContent.Create(requestContent, null, SerializerOptions);

            Logger?.LogInformation("Sending an add site request");
            using var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                var message = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
                Logger?.LogError("Add site request was unsuccessful. Status code = {StatusCode}, Message = {Message}",
                    response.StatusCode, message);
                return null;
            }
            return await response.Content.ReadFromJsonAsync<SolarwindsSite>(SerializerOptions, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieves a collection of Solarwinds.Api.Models.SolarwindsSite.
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<IList<SolarwindsSite>> GetAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            using var response = await GetWithHttpMessagesAsync(queryParams, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IList<SolarwindsSite>>(SerializerOptions)!;
        }

        /// <summary>
        /// Sends a request for a collection of Solarwinds.Api.Models.SolarwindsSite.
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            Logger?.LogInformation("Sending a request for a collection of sites");
            // Keys and values are joined unescaped, as in departments.
            queryParams ??= new List<KeyValuePair<string, string>>();
            var requestUrl = _resource + ".json?" + string.Join("&", queryParams.Select(kvp => kvp.Key + "=" + kvp.Value));

            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            return await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
