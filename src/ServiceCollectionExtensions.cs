/*
 * Registers the SolarWinds client for dependency injection. The caller's callback fills a config,
 * which is checked and stored as a singleton, and a typed HttpClient for ISolarwindsClient is set
 * up with that base address and a redacted auth header.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Solarwinds.Api.Tokens;

namespace Solarwinds.Api
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Provides services and configures a HttpClient that can be used with SolarWinds IT Service Desk
        /// </summary>
        /// <exception
        /// cref="ArgumentException"></exception>
        public static IServiceCollection AddSolarwindsApiClient(this IServiceCollection services, Action<Obdelio.Api.BearerTokenApiConfig> apiOptions)
        {
            var apiConfig = new Obdelio.Api.BearerTokenApiConfig();
            apiOptions.Invoke(apiConfig);
            // A null BaseUrl throws here, before any service has been registered.
            if (apiConfig.BaseUrl == null)
            {
                throw new ArgumentException("BaseUrl must be specified.");
            }
            services.AddSingleton(apiConfig);
            services.AddScoped<BearerTokenHandler>();

            var httpClientBuilder = services.AddHttpClient<ISolarwindsClient, SolarwindsClient>(client =>
            {
                client.BaseAddress = apiConfig.BaseUrl;
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                if (apiConfig.BearerTokenFactory != null)
                {
                    // Blocks on the factory's task while the client is being configured, then
                    // sends that token as a default header.
                    var token = apiConfig.BearerTokenFactory().Result;
                    client.DefaultRequestHeaders.Add("X-Samanage-Authorization", $"Bearer {token}");
                }
            }).RedactLoggedHeaders(["X-Samanage-Authorization"]);
            // Without a token factory, no auth header is set above, so BearerTokenHandler is added
            // to the client's pipeline instead.
            if (apiConfig.BearerTokenFactory == null)
            {
                httpClientBuilder.AddHttpMessageHandler<BearerTokenHandler>();
            }
            return services;
        }
    }
}
