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
    /// Client for users. Requests carry only the client's default headers.
    /// </summary>
    public class Users : BaseResourceClient, IUsers
    {
        private readonly HttpClient _httpClient;
        private readonly string _resource = "users";

        /// <summary>
        /// Initializes a new instance of the <see cref="Users"/> class.
        /// </summary>
        public Users(HttpClient httpClient, ILogger? logger)
            : base(logger)
        {
            ArgumentNullException.ThrowIfNull(httpClient, nameof(httpClient));
            _httpClient = httpClient;
            // Service collection is responsible for setting the API access keys and bearer token.
        }

        /// <summary>
        /// Retrieves the first user with the e-mail, or null when there is none or the request
        /// failed.
        /// </summary>
        /// <param name="email">The e-mail address.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<SolarwindsUser?> GetByEmailAsync(string email, CancellationToken cancellationToken = default)
        {
            using var response = await GetByEmailWithHttpMessagesAsync(email, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                Logger?.LogError("User request was unsuccessful. Status code = {StatusCode}", response.StatusCode);
                return null;
            }
            var users = await response.Content.ReadFromJsonAsync<List<SolarwindsUser>>(SerializerOptions, cancellationToken).ConfigureAwait(false);
            return users?.FirstOrDefault();
        }

        /// <summary>
        /// Sends a request for the users with the e-mail.
        /// </summary>
        /// <param name="email">The e-mail address; it is escaped here.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetByEmailWithHttpMessagesAsync(string email, CancellationToken cancellationToken = default)
        {
            var requestUrl = _resource + ".json?email=" + Uri.EscapeDataString(email);

            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            return await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a request for a collection of Solarwinds.Api.Models.SolarwindsUser.
        /// </summary>
        /// <param name="queryParams">Optional query parameters.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public async Task<HttpResponseMessage> GetWithHttpMessagesAsync(IEnumerable<KeyValuePair<string, string>>? queryParams = null,
            CancellationToken cancellationToken = default)
        {
            Logger?.LogInformation("Sending a request for a collection of users");
            // Keys and values are joined unescaped, as in departments.
            queryParams ??= new List<KeyValuePair<string, string>>();
            var requestUrl = _resource + ".json?" + string.Join("&", queryParams.Select(kvp => kvp.Key + "=" + kvp.Value));

            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            return await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
