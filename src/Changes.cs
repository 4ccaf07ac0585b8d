using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Solarwinds.Api.Models;

namespace Solarwinds.Api
{
    /// <summary>
    /// Client for change records. The ...WithHttpMessagesAsync methods return the undisposed
    /// response, which the caller then owns. AddAsync and GetByIdAsync dispose it themselves.
    /// </summary>
    public class Changes : BaseResourceClient, IChanges
    {
        private readonly HttpClient _httpClient;
        private readonly string _resource = "changes";

        // v2.1 explicit Accept header used for write and read endpoints
        private const string AcceptV21 = "application/vnd.samanage.v2.1+json";

        /// <summary>
        /// Initializes a new instance of the <see cref="Changes"/> class.
        /// </summary>
        public Changes(HttpClient httpClient, ILogger? logger)
            : base(logger)
        {
            ArgumentNullException.ThrowIfNull(httpClient, nameof(httpClient));
            _httpClient = httpClient;
            // Service collection is responsible for setting the API access keys and bearer token.
        }

        /// <summary>
        /// Creates a change record in SolarWinds Service Desk.
        /// Returns the created change object, or null if creation failed.
        /// </summary>
        public async Task<SolarwindsChange?> AddAsync(SolarwindsChangeWritable change,
            CancellationToken cancellationToken = default)
        {
            // Any failure has already been logged during the send. A non-success status gives null
            // here rather than an exception.
            var response = await AddWithHttpMessagesAsync(change, cancellationToken).ConfigureAwait(false);
            try
            {
                return response.IsSuccessStatusCode
                    ? await ReadChangeAsync(response, cancellationToken).ConfigureAwait(false)
                    : null;
            }
            finally
            {
                response?.Dispose();
            }
        }

        /// <summary>
        /// Sends a request to create a change record.
        /// </summary>
        /// <param name="change">The change to be created.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> AddWithHttpMessagesAsync(SolarwindsChangeWritable change,
            CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(change, nameof(change));

            // The anonymous wrapper serializes as {"change": {...}}. The name is already lower
            // case, so the naming policy leaves it as is.
            var requestContent = new { change };
            // Relative path, resolved against the client's BaseAddress, e.g. "changes.json".
            var requestUrl = $"{_resource}.json";

            var request = new HttpRequestMessage(HttpMethod.Post, requestUrl);
            // Per-request Accept that selects the v2.1 media type, alongside the client's default
            // headers.
            request.Headers.Add("Accept", AcceptV21);
            request.Content = JsonContent.Create(requestContent, null, SerializerOptions);

            Logger?.LogInformation("Sending an add change request");
            // Logs the whole change object as structured data, at Debug level only.
            Logger?.LogDebug("Change details = {@Change}", change);

            var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            // Logging runs before the response is returned, so the caller still receives a
            // readable body.
            await LogFailureAsync(response, "Add change", cancellationToken).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Retrieves a change record by its id.
        /// Returns the change object, or null if the request failed.
        /// </summary>
        public async Task<SolarwindsChange?> GetByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            var response = await GetByIdWithHttpMessagesAsync(id, cancellationToken).ConfigureAwait(false);
            try
            {
                return response.IsSuccessStatusCode
                    ? await ReadChangeAsync(response, cancellationToken).ConfigureAwait(false)
                    : null;
            }
            finally
            {
                response?.Dispose();
            }
        }

        /// <summary>
        /// Sends a request to retrieve a change record by its id.
        /// </summary>
        /// <param name="id">The change id.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetByIdWithHttpMessagesAsync(long id,
            CancellationToken cancellationToken = default)
        {
            // The id is not range-checked; e.g. 42 gives "changes/42.json".
            var requestUrl = $"{_resource}/{id}.json";

            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            request.Headers.Add("Accept", AcceptV21);

            var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            await LogFailureAsync(response, "Get change", cancellationToken).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Sends a request to update a change record.
        /// </summary>
        public async Task<HttpResponseMessage> UpdateWithHttpMessagesAsync(long id,
            SolarwindsChangeWritable change, CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(change, nameof(change));

            // Same {"change": ...} envelope as create.
            var requestContent = new { change };
            var requestUrl = $"{_resource}/{id}.json";

            var request = new HttpRequestMessage(HttpMethod.Put, requestUrl);
            request.Headers.Add("Accept", AcceptV21);
            request.Content = JsonContent.Create(requestContent, null, SerializerOptions);

            Logger?.LogInformation("Sending an update change request for {Id}", id);

            var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            await LogFailureAsync(response, "Update change", cancellationToken).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Sends a request to delete a change record by its id.
        /// </summary>
        public async Task<HttpResponseMessage> DeleteWithHttpMessagesAsync(long id,
            CancellationToken cancellationToken = default)
        {
            var requestUrl = $"{_resource}/{id}.json";

            var request = new HttpRequestMessage(HttpMethod.Delete, requestUrl);
            request.Headers.Add("Accept", AcceptV21);

            Logger?.LogInformation("Sending a delete change request for {Id}", id);

            var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            await LogFailureAsync(response, "Delete change", cancellationToken).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Reads a Solarwinds.Api.Models.SolarwindsChange from an HttpResponseMessage.
        /// The API may return either { "change": { ... } } or the change object directly.
        /// </summary>
        /// <param name="response">The HTTP response message.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<SolarwindsChange?> ReadChangeAsync(HttpResponseMessage response,
            CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(response, nameof(response));

            var stream = await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
            // Deserialize copies the values out of root before the document is disposed at the end
            // of the method.
            using var doc = await JsonDocument.ParseAsync(stream, cancellationToken: cancellationToken).ConfigureAwait(false);

            var root = doc.RootElement;
            // Unwraps {"change": {...}}. A bare object, or a "change" property that is not an
            // object, is deserialized as it stands.
            if (
                root.ValueKind == JsonValueKind.Object &&
                root.TryGetProperty("change", out var changeElement) &&
                changeElement.ValueKind == JsonValueKind.Object)
            {
                root = changeElement;
            }

            // A JSON null body gives null. Malformed JSON has already thrown JsonException in
            // ParseAsync.
            return JsonSerializer.Deserialize<SolarwindsChange>(root, SerializerOptions);
        }

        /// <summary>
        /// Logs error if the response is not successful.
        /// </summary>
        private async Task LogFailureAsync(HttpResponseMessage response, string operation, CancellationToken cancellationToken)
        {
            // On success nothing is read, so the body stays untouched for the caller.
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            // Buffering lets the body be read here for the log and read again by the caller.
            await response.Content.LoadIntoBufferAsync().ConfigureAwait(false);
            var message = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            Logger?.LogError("{Operation} request was unsuccessful. Status code = {StatusCode}, Message = {Message}",
                operation, response.StatusCode, message);
        }
    }
}
