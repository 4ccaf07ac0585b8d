/*
 * Declares group queries: a typed list call with named filter and paging arguments, and two calls
 * returning raw HTTP responses.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Solarwinds.Api.Models;

namespace Solarwinds.Api;

public interface IGroups
{
    Task<IList<SolarwindsGroupList>> GetListAsync(string? name = null, int? page = null, int? perPage = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes free-form query pairs instead of the name, page and perPage arguments of GetListAsync.
    /// </summary>
    Task<HttpResponseMessage> GetListWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);
    Task<HttpResponseMessage> GetWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);
}
