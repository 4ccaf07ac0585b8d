using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Solarwinds.Api.Models;

namespace Solarwinds.Api
{
    /// <summary>
    /// Client for groups and for the group list endpoint.
    /// </summary>
    public class Groups : BaseResourceClient, IGroups
    {
        private readonly HttpClient _httpClient;
        private readonly string _resource = "groups";

        /// <summary>
        /// Initializes a new instance of the <see cref="Groups"/> class.
        /// </summary>
        public Groups(HttpClient httpClient, ILogger? logger)
            : base(logger)
        {
            ArgumentNullException.ThrowIfNull(httpClient, nameof(httpClient));
            _httpClient = httpClient;
        }

        /// <summary>
        /// Sends a request for a collection of Solarwinds.Api.Models.SolarwindsGroup.
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            // Same unescaped query building as departments, so values must arrive URL-encoded.
            queryParams ??= new List<KeyValuePair<string, string>>();

            var requestUrl = _resource + ".json?" + string.Join("&", queryParams.Select(kvp => kvp.Key + "=" + kvp.Value));

            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            return await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieves a list of groups. Optional filters supported by API (e.g., 'name').
        /// </summary>
        /// <param name="name">Optional group name filter.</param>
        /// <param name="page">Optional page for pagination (if API supports query param `page`).</param>
        /// <param name="perPage">Optional page size (if API supports query param `per_page`).</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        public async Task<IList<SolarwindsGroupList>> GetListAsync(string? name = null, int? page = null, int? perPage = null,
            CancellationToken cancellationToken = default)
        {
            // These parts are built here rather than passed in. Only name needs escaping, because
            // page values are plain numbers.
            var queryParts = new List<string>();
            // A null or whitespace-only name adds no filter. "A B" becomes "name=A%20B".
            if (!string.IsNullOrWhiteSpace(name)) queryParts.Add("name=" + Uri.EscapeDataString(name));
            if (page.HasValue) queryParts.Add($"page={page}");
            if (perPage.HasValue) queryParts.Add($"per_page={perPage}");

            var url = _resource + "/group_list.json";
            // The "?" is added only when there is at least one part. For example, name "A B" with
            // page 2 gives "groups/group_list.json?name=A%20B&page=2".
            if (queryParts.Count > 0) url += "?" + string.Join("&", queryParts);

            // Request and response are both disposed here, since the list is fully read before
            // returning.
            using var request = new HttpRequestMessage(HttpMethod.Get, url);
            using var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                Logger?.LogError("Group list request was unsuccessful. Status code = {StatusCode}", response.StatusCode);
                // A failed request and an empty group list both return an empty list; only the log
                // tells them apart.
                return new List<SolarwindsGroupList>();
            }

            var result = await response.Content.ReadFromJsonAsync<List<SolarwindsGroupList>>(SerializerOptions, cancellationToken).ConfigureAwait(false);
            // A JSON null body also maps to an empty list, so this method never returns null.
            return result ?? new List<SolarwindsGroupList>();
        }

        /// <summary>
        /// Sends a request for a collection of Solarwinds.Api.Models.SolarwindsGroupList.
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetListWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            queryParams ??= new List<KeyValuePair<string, string>>();

            // Raw counterpart of GetListAsync. Query values are not escaped, and the caller owns
            // the response.
            var requestUrl = _resource + "/group_list.json?" + string.Join("&", queryParams.Select(kvp => kvp.Key + "=" + kvp.Value));

            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            return await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
