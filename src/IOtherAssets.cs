using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Solarwinds.Api.Models;

namespace Solarwinds.Api;

/// <summary>
/// Add and Update take the writable shape and return the full asset. UpdateAsync identifies the
/// asset by a numeric long id, but GetByAssetIdWithHttpMessagesAsync takes a string assetId, so do
/// not treat the two as interchangeable. GetAllAsync returns a PagedCollection rather than the
/// plain IList used by other areas. The asset ID lookup exists only as a raw call. Every
/// WithHttpMessages call hands back an IDisposable response that the caller must dispose.
/// </summary>
public interface IOtherAssets
{
    /// <summary>
    /// Adds an asset.
    /// </summary>
    /// <param name="asset">The input.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The new asset.</returns>
    Task<SolarwindsOtherAsset> AddAsync(SolarwindsOtherAssetWritable asset, CancellationToken cancellationToken = default);
    /// <summary>
    /// Adds an asset.
    /// </summary>
    /// <param name="asset">The input.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The response from the service.</returns>
    Task<HttpResponseMessage> AddWithHttpMessagesAsync(SolarwindsOtherAssetWritable asset, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all assets that match the specified criteria.
    /// </summary>
    /// <param name="queryParams">The parameters to filter by.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The collection.</returns>
    Task<PagedCollection<SolarwindsOtherAsset>> GetAllAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates the specified asset.
    /// </summary>
    /// <param name="id">The asset ID.</param>
    /// <param name="asset">The asset.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The asset.</returns>
    Task<SolarwindsOtherAsset> UpdateAsync(long id, SolarwindsOtherAssetWritable asset, CancellationToken cancellationToken = default);
    /// <summary>
    /// Updates the specified asset.
    /// </summary>
    /// <param name="id">The asset ID.</param>
    /// <param name="asset">The asset.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The response from the service.</returns>
    Task<HttpResponseMessage> UpdateWithHttpMessagesAsync(long id, SolarwindsOtherAssetWritable asset, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all assets that match the specified criteria.
    /// </summary>
    /// <param name="queryParams">The parameters to filter by.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The response from the service.</returns>
    Task<HttpResponseMessage> GetAllWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// Gets an asset selecting it by the asset ID.
    /// </summary>
    /// <param name="assetId">The ID of the asset.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The response from the service.</returns>
    Task<HttpResponseMessage> GetByAssetIdWithHttpMessagesAsync(string assetId, CancellationToken cancellationToken = default);
}
