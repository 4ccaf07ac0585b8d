// Registers the library with a base URL and a token from the command line, adds an asset, finds
// it again by its asset id and lists the assets with their page numbers.
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Solarwinds.Api;
using Solarwinds.Api.Models;

var services = new ServiceCollection();
services.AddSolarwindsApiClient(o =>
{
    o.BaseUrl = new Uri(args[0]);
    o.BearerTokenFactory = () => Task.FromResult(args[1]);
});
var client = services.BuildServiceProvider().GetRequiredService<ISolarwindsClient>();

var asset = new SolarwindsOtherAssetWritable
{
    Name = "Meeting room display",
    AssetId = "EX-" + DateTime.UtcNow.Ticks,
    Site = new SolarwindsSite { Name = "Head Office" },
    RoomNumber = "101",
    PurchaseDate = "2026-01-15",
};
var added = await client.OtherAssets.AddAsync(asset);
Console.WriteLine($"Added: {added?.Id} {added} in {added?.Site} room {added?.RoomNumber}, bought {added?.PurchaseDate}");

using var response = await client.OtherAssets.GetByAssetIdWithHttpMessagesAsync(asset.AssetId);
// The raw answer is the service desk's snake-case JSON list.
var snakeCase = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };
var found = await response.Content.ReadFromJsonAsync<List<SolarwindsOtherAsset>>(snakeCase);
Console.WriteLine($"Found by asset id {asset.AssetId}: {string.Join(", ", found!.Select(a => $"{a.Id} {a} ({a.AssetId})"))}");

var page = await client.OtherAssets.GetAllAsync();
Console.WriteLine($"Page {page.CurrentPage} of {page.TotalPages}: {string.Join(", ", page.Items)}");
