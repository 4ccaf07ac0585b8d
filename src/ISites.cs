/*
 * Declares site operations: adding a site and querying sites by optional key-value pairs, with the
 * query available as a typed list or a raw HTTP response.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Solarwinds.Api.Models;

namespace Solarwinds.Api;

public interface ISites
{
    /// <summary>
    /// Adds the specified site.
    /// </summary>
    /// <param name="site">The site.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The site.</returns>
    Task<SolarwindsSite> AddAsync(SolarwindsSite site, CancellationToken cancellationToken = default);

    Task<IList<SolarwindsSite>> GetAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// Same query as GetAsync; only this read has a response-message form, while adding has none.
    /// </summary>
    Task<HttpResponseMessage> GetWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);
}
