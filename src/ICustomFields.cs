using System.Net.Http;
using System.Threading;

namespace Solarwinds.Api
{
    /// <summary>
    /// Offers only raw-response reads, with no typed results and no writes. Callers read each
    /// custom field from the HttpResponseMessage body themselves.
    /// </summary>
    public interface ICustomFields
    {
        /// <summary>
        /// Get a Custom Field.
        /// </summary>
        /// <param name='id'>
        /// The Custom Field ID.
        /// </param>
        /// <returns>
        /// A response object containing the response body and response headers.
        /// </returns>
        System.Threading.Tasks.Task<HttpResponseMessage> GetWithHttpMessagesAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// List all Custom Fields.
        /// </summary>
        /// <returns>
        /// A response object containing the response body and response headers.
        /// </returns>
        System.Threading.Tasks.Task<HttpResponseMessage> GetAllWithHttpMessagesAsync(CancellationToken cancellationToken = default);
    }
}
