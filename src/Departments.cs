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
    /// Client for departments. Requests carry only the client's default headers.
    /// </summary>
    public class Departments : BaseResourceClient, IDepartments
    {
        private readonly HttpClient _httpClient;
        private readonly string _resource = "departments";

        /// <summary>
        /// Initializes a new instance of the <see cref="Departments"/> class.
        /// </summary>
        public Departments(HttpClient httpClient, ILogger? logger)
            : base(logger)
        {
            ArgumentNullException.ThrowIfNull(httpClient, nameof(httpClient));
            _httpClient = httpClient;
            // Service collection is responsible for setting the API access keys and bearer token.
        }

        /// <summary>
        /// Retrieves a collection of Solarwinds.Api.Models.SolarwindsDepartment.
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<IList<SolarwindsDepartment>> GetAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            using var response = await GetWithHttpMessagesAsync(queryParams, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IList<SolarwindsDepartment>>(SerializerOptions)!;
        }
        /// <summary>
        /// Sends a request for a collection of Solarwinds.Api.Models.SolarwindsDepartment.
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            Logger?.LogInformation("Sending a request for a collection of departments");
            // Null means no filters. The URL then ends in a bare "?", as in "departments.json?".
            queryParams ??= new List<KeyValuePair<string, string>>();
            // Keys and values are joined unescaped, so callers must pass them already URL-encoded.
            // For example, [("name","IT"),("page","2")] gives "departments.json?name=IT&page=2".
            var requestUrl = _resource + ".json?" + string.Join("&", queryParams.Select(kvp => kvp.Key + "=" + kvp.Value));

            // Debug-only log of the full URL, query values included.
            Logger?.LogDebug("SolarwindsDepartment request url = {Url}", requestUrl);
            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            return await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
