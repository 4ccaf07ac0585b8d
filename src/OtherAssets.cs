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
    /// Client for other assets: paged listing, lookup by asset id, create and update.
    /// </summary>
    public class OtherAssets : BaseResourceClient, IOtherAssets
    {
        private readonly HttpClient _httpClient;
        private readonly string _resource = "other_assets";

        /// <summary>
        /// Initializes a new instance of the <see cref="OtherAssets"/> class.
        /// </summary>
        public OtherAssets(HttpClient httpClient, ILogger? logger)
            : base(logger)
        {
            ArgumentNullException.ThrowIfNull(httpClient, nameof(httpClient));
            _httpClient = httpClient;
            // Service collection is responsible for setting the API access keys and bearer token.
        }
        /// <summary>
        /// Retrieves a collection of Solarwinds.Api.Models.SolarwindsOtherAsset, paged using the "X-Total-Pages" HTTP header
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<PagedCollection<SolarwindsOtherAsset>> GetAllAsync(
            IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            using var response = await GetAllWithHttpMessagesAsync(queryParams, cancellationToken).ConfigureAwait(false);
            var pagedCollectionResult =  new PagedCollection<SolarwindsOtherAsset>();
            // A non-success status throws HttpRequestException, so a failure never reads as an
            // empty page.
            response.EnsureSuccessStatusCode();
            if (response.IsSuccessStatusCode)
            {
                // Paging comes from response headers, not the body. For example, "X-Current-Page:
                // 2" and "X-Total-Pages: 5" give CurrentPage 2 and TotalPages 5.
                if (response.Headers.TryGetValues("X-Current-Page", out var currentPageValues))
                {
                    var currentPage = currentPageValues.FirstOrDefault();
                    if (currentPage != null)
                    {
                        // Only the first header value is used. Convert.ToInt32 throws
                        // FormatException on a non-numeric value and OverflowException outside the
                        // int range.
                        pagedCollectionResult.CurrentPage = Convert.ToInt32(currentPage);
                    }
                }

                if (response.Headers.TryGetValues("X-Total-Pages", out var totalPageValues))
                {
                    var totalPages = totalPageValues.FirstOrDefault();
                    if (totalPages != null)
                    {
                        // Same parsing rules as the current page.
                        pagedCollectionResult.TotalPages = Convert.ToInt32(totalPages);
                    }
                }
                // A JSON null body leaves Items as PagedCollection initialised it.
                var assetList = await response.Content.ReadFromJsonAsync<IList<SolarwindsOtherAsset>>(SerializerOptions);
                if (assetList != null)
                {
                    pagedCollectionResult.Items = assetList;
                }
            }

            return pagedCollectionResult;
        }
        /// <summary>
        /// Sends a request for a collection of Solarwinds.Api.Models.SolarwindsOtherAsset.
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetAllWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            // Same unescaped joining as the other list calls, so values must already be
            // URL-encoded.
            queryParams ??= new List<KeyValuePair<string, string>>();
            var requestUrl = _resource + ".json?" + string.Join("&", queryParams.Select(kvp => kvp.Key + "=" + kvp.Value));

            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            // The v2.1 Accept is set only for listing; add and update rely on the client defaults.
            request.Headers.Add("Accept", "application/vnd.samanage.v2.1+json");
            return await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a request for a collection of Solarwinds.Api.Models.SolarwindsOtherAsset with the provided asset id.
        /// </summary>
        /// <param name="assetId">The asset id to search for.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetByAssetIdWithHttpMessagesAsync(string assetId, CancellationToken cancellationToken = default)
        {
            List<KeyValuePair<string, string>> queryParams = new List<KeyValuePair<string, string>>();
            // The asset id goes into the query unescaped, e.g. "other_assets.json?asset_id=AB-1".
            // An id containing "&" or "=" alters the query.
            queryParams.Add(new KeyValuePair<string, string>("asset_id", assetId));
            return await GetAllWithHttpMessagesAsync(queryParams, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// Adds the specified asset.
        /// </summary>
        /// <param name="asset">The asset.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public async Task<SolarwindsOtherAsset?> AddAsync(SolarwindsOtherAssetWritable asset, CancellationToken cancellationToken = default)
        {
            using var result = await AddWithHttpMessagesAsync(asset, cancellationToken).ConfigureAwait(false);
            if (!result.IsSuccessStatusCode) return null;
            Logger?.LogInformation("Deserializing response from request");
            return await result.Content.ReadFromJsonAsync<SolarwindsOtherAsset>(SerializerOptions, cancellationToken: cancellationToken);
        }
        /// <summary>
        /// Sends a request to creates a new asset record.
        /// </summary>
        /// <param name="asset">The asset to be created.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> AddWithHttpMessagesAsync(SolarwindsOtherAssetWritable asset,
            CancellationToken cancellationToken = default)
        {
            // Serializes as {"other_asset": {...}}. The name is already snake case, so the naming
            // policy leaves it unchanged.
            var requestContent = new
            {
                other_asset = asset
            };
            // No ".json" suffix here, unlike the listing path.
            var requestUrl = _resource;

            var request = new HttpRequestMessage(HttpMethod.Post, requestUrl);
            request.Content = JsonContent.Create(requestContent, null, SerializerOptions);

            Logger?.LogInformation("Sending an add asset request");
            Logger?.LogDebug("Asset details = {@Asset}", asset);

            var response = await _httpClient.SendAsync(request, cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                Logger?.LogError("Add asset request was unsuccessful.");
                // The body is read only for the log; AddAsync returns null on this status.
                var message = await response.Content.ReadAsStringAsync();
                Logger?.LogError("Request status code = {StatusCode}, Message = {Message}", response.StatusCode, message);
            }
            return response;
        }
        /// <summary>
        /// Updates the asset with the specified identifier.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="asset">The asset.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public async Task<SolarwindsOtherAsset?> UpdateAsync(long id, SolarwindsOtherAssetWritable asset, CancellationToken cancellationToken = default)
        {
            using var response = await UpdateWithHttpMessagesAsync(id, asset, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode) return null;
            Logger?.LogInformation("Deserializing response from request");
            return await response.Content.ReadFromJsonAsync<SolarwindsOtherAsset>(SerializerOptions, cancellationToken: cancellationToken);
        }
        /// <summary>
        /// Sends a request to update an asset record.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="asset">The asset.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public async Task<HttpResponseMessage> UpdateWithHttpMessagesAsync(long id, SolarwindsOtherAssetWritable asset, CancellationToken cancellationToken = default)
        {
            var requestContent = new
            {
                other_asset = asset
            };
            // Update path has no ".json" suffix, e.g. id 7 gives "other_assets/7".
            var requestUrl = $"{_resource}/{id}";

            var request = new HttpRequestMessage(HttpMethod.Put, requestUrl);
            // Same {"other_asset": ...} envelope as add.
            request.Content = JsonContent.Create(requestContent, null, SerializerOptions);
            Logger?.LogInformation("Sending an update asset request");
            Logger?.LogDebug("Asset details = {@Asset}", asset);

            var response = await _httpClient.SendAsync(request, cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                Logger?.LogError("Update asset request was unsuccessful.");
                // The body is read only for the log; UpdateAsync returns null on this status.
                var message = await response.Content.ReadAsStringAsync();
                Logger?.LogError("Request status code = {StatusCode}, Message = {Message}", response.StatusCode, message);
            }
            return response;

        }
    }
}
