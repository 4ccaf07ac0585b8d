using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Solarwinds.Api
{
    /// <summary>
    /// Client for custom fields. Both calls return the raw response without checking the status or
    /// disposing it, so the caller owns it.
    /// </summary>
    public class CustomFields : BaseResourceClient, ICustomFields
    {
        private readonly HttpClient _httpClient;
        private readonly string _resource = "custom_fields";

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFields"/> class.
        /// </summary>
        public CustomFields(HttpClient httpClient, ILogger? logger)
            : base(logger)
        {
            ArgumentNullException.ThrowIfNull(httpClient, nameof(httpClient));
            _httpClient = httpClient;
            // Service collection is responsible for setting the API access keys and bearer token.
        }

        /// <summary>
        /// Sends a request for a custom field.
        /// </summary>
        /// <param name="id">Field id.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetWithHttpMessagesAsync(long id,
            CancellationToken cancellationToken = default)
        {
            // No ".json" suffix and no per-request Accept, so only the client's default Accept
            // header applies; e.g. 9 gives "custom_fields/9".
            var requestUrl = $"{_resource}/{id}";

            return await _httpClient.GetAsync(requestUrl, cancellationToken);
        }

        /// <summary>
        /// Sends a request for all custom fields.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetAllWithHttpMessagesAsync(CancellationToken cancellationToken = default)
        {
            var requestUrl = _resource;
            return await _httpClient.GetAsync(requestUrl, cancellationToken);
        }
    }
}
