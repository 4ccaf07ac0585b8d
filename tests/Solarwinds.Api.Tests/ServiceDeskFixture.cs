using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Obdelio.Api;

namespace Solarwinds.Api.Tests;

/// <summary>
/// Starts the stand-in service desk on a free port of 127.0.0.1 with the token "demo", and hands
/// out clients registered as a user's program registers them.
/// </summary>
public sealed class ServiceDeskFixture : IAsyncLifetime
{
    private WebApplication? _app;

    public Uri BaseUrl { get; private set; } = null!;

    public ISolarwindsClient Client(Action<BearerTokenApiConfig>? configure = null)
    {
        var services = new ServiceCollection();
        services.AddSolarwindsApiClient(o =>
        {
            o.BaseUrl = BaseUrl;
            o.BearerTokenFactory = () => Task.FromResult("demo");
            configure?.Invoke(o);
        });
        return services.BuildServiceProvider().GetRequiredService<ISolarwindsClient>();
    }

    public async Task InitializeAsync()
    {
        _app = ServiceDesk.Program.Build(["--urls", "http://127.0.0.1:0", "--Token", "demo"]);
        await _app.StartAsync();
        BaseUrl = new Uri(_app.Urls.Single() + "/");
    }

    public async Task DisposeAsync() => await _app!.DisposeAsync();
}

[CollectionDefinition("service desk")]
public class ServiceDeskCollection : ICollectionFixture<ServiceDeskFixture>
{
}
