// Stand-in for the BearerTokenApiConfig of the Obdelio.Api package, which no registry serves:
// the settings that AddSolarwindsApiClient reads, with only the members that the library uses.
namespace Obdelio.Api
{
    /// <summary>
    /// Base URL and bearer token of an API client.
    /// </summary>
    public class BearerTokenApiConfig
    {
        /// <summary>
        /// Base address of the API.
        /// </summary>
        public Uri? BaseUrl { get; set; }

        /// <summary>
        /// Gives the token that is sent with each request; when null, BearerToken is sent.
        /// </summary>
        public Func<Task<string>>? BearerTokenFactory { get; set; }

        /// <summary>
        /// Fixed token, sent when no BearerTokenFactory is given.
        /// </summary>
        public string? BearerToken { get; set; }
    }
}
