/*
 * Builds one client object for each service desk area, all from the same injected HttpClient and
 * logger. Each object is exposed through a get-only property that is set in the constructor.
 * Requests from every area therefore share that HttpClient's base address and default headers.
 */
using System.Net.Http;
using Microsoft.Extensions.Logging;

namespace Solarwinds.Api
{
    /// <summary>
    /// Typed client that AddSolarwindsApiClient registers; every area shares its HttpClient and
    /// logger.
    /// </summary>
    public class SolarwindsClient : ISolarwindsClient
    {
        /// <summary>
        /// The typed ILogger&lt;SolarwindsClient&gt; is handed to each area as a plain ILogger, so
        /// their log entries all carry the SolarwindsClient category.
        /// </summary>
        public SolarwindsClient(HttpClient httpClient, ILogger<SolarwindsClient> logger)
        {
            OtherAssets = new OtherAssets(httpClient, logger);
            Departments = new Departments(httpClient, logger);
            Sites = new Sites(httpClient, logger);
            CustomFields = new CustomFields(httpClient, logger);
            Users = new Users(httpClient, logger);
            Groups = new Groups(httpClient, logger);
            Changes = new Changes(httpClient, logger);
        }

        public IOtherAssets OtherAssets { get; }
        public IDepartments Departments { get; }
        public ISites Sites { get; }
        public ICustomFields CustomFields { get; }
        public IUsers Users { get; }
        public IGroups Groups { get; }
        public IChanges Changes { get; }
    }
}
