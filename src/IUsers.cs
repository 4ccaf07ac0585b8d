/*
 * Declares user lookups: by email as a typed user or raw HTTP response, and a general query
 * returning only the response.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Solarwinds.Api.Models;

namespace Solarwinds.Api;

public interface IUsers
{
    Task<SolarwindsUser> GetByEmailAsync(string email, CancellationToken cancellationToken = default);
    Task<HttpResponseMessage> GetByEmailWithHttpMessagesAsync(string email, CancellationToken cancellationToken = default);
    /// <summary>
    /// Has no typed counterpart, unlike the email lookup.
    /// </summary>
    Task<HttpResponseMessage> GetWithHttpMessagesAsync(
        IEnumerable<KeyValuePair<string, string>>? queryParams = null, CancellationToken cancellationToken = default);
}
