using Solarwinds.Api.Models;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Solarwinds.Api
{
    /// <summary>
    /// Each operation comes in one or two forms. One yields a typed SolarwindsChange. The
    /// WithHttpMessages form hands back the HttpResponseMessage, which is disposable and whose body
    /// the caller reads. Update and Delete exist only in the raw form. Every CancellationToken
    /// defaults to none.
    /// </summary>
    public interface IChanges
    {
        /// <summary>
        /// Create a new Change.
        /// </summary>
        /// <param name='change'>
        /// The new Change object.
        /// </param>
        /// <returns>
        /// The created Change.
        /// </returns>
        System.Threading.Tasks.Task<SolarwindsChange> AddAsync(SolarwindsChangeWritable change, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a new Change.
        /// </summary>
        /// <param name='change'>
        /// The new Change object.
        /// </param>
        /// <returns>
        /// A response object containing the response body and response headers.
        /// </returns>
        System.Threading.Tasks.Task<HttpResponseMessage> AddWithHttpMessagesAsync(SolarwindsChangeWritable change, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a Change object.
        /// </summary>
        /// <param name='id'>
        /// The Change ID
        /// </param>
        /// <returns>
        /// The Change.
        /// </returns>
        System.Threading.Tasks.Task<SolarwindsChange> GetByIdAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a Change object.
        /// </summary>
        /// <param name='id'>
        /// The Change ID
        /// </param>
        /// <returns>
        /// A response object containing the response body and response headers.
        /// </returns>
        System.Threading.Tasks.Task<HttpResponseMessage> GetByIdWithHttpMessagesAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a Change.
        /// </summary>
        /// <param name='id'>
        /// The Change ID
        /// </param>
        /// <param name='change'>
        /// The Change object.
        /// </param>
        /// <returns>
        /// A response object containing the response body and response headers.
        /// </returns>
        System.Threading.Tasks.Task<HttpResponseMessage> UpdateWithHttpMessagesAsync(long id, SolarwindsChangeWritable change, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a Change.
        /// </summary>
        /// <param name='id'>
        /// The Change ID.
        /// </param>
        /// <returns>
        /// A response object containing the response body and response headers.
        /// </returns>
        System.Threading.Tasks.Task<HttpResponseMessage> DeleteWithHttpMessagesAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Has no doc comment. It takes an HttpResponseMessage, such as those the WithHttpMessages
        /// methods return, and yields a SolarwindsChange.
        /// </summary>
        System.Threading.Tasks.Task<SolarwindsChange> ReadChangeAsync(HttpResponseMessage response, CancellationToken cancellationToken = default);
    }
}
