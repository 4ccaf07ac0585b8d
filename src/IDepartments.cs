/*
 * Declares department lookups; each takes optional key-value query pairs and a cancellation token.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Solarwinds.Api.Models;

namespace Solarwinds.Api;

public interface IDepartments
{
    Task<IList<SolarwindsDepartment>> GetAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// Same inputs as GetAsync, but yields the HTTP response instead of a typed list.
    /// </summary>
    Task<HttpResponseMessage> GetWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);
}
