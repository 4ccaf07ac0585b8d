/*
 * Runs the library's clients against the in-memory service desk that ServiceDeskFixture starts
 * once for the "service desk" collection, so both test classes share one server and all records
 * added so far. Tests add records under fresh Guid-based names or asset ids, so their filters
 * match only what the test itself added. Each test gets a client from desk.Client, which registers
 * the library as a user program does; a configure action changes the token setup for that one
 * client. Typed methods are checked on their returned objects, and the WithHttpMessages methods on
 * the raw status or body.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Solarwinds.Api.Models;

namespace Solarwinds.Api.Tests;

[Collection("service desk")]
public class JobTests(ServiceDeskFixture desk)
{
    private readonly ISolarwindsClient _client = desk.Client();

    /// <summary>
    /// Each call makes a new asset id, so a lookup by asset id finds exactly one record. Owner is
    /// given by id alone, yet the add test expects the returned owner to be named "Ada Admin", so
    /// id 11 must match a seeded user.
    /// </summary>
    private static SolarwindsOtherAssetWritable Asset(string name) => new()
    {
        Name = name,
        AssetId = "A-" + Guid.NewGuid().ToString("N"),
        Site = new SolarwindsSite { Name = "Head Office" },
        Status = new Status { Name = "Operational" },
        Owner = new Owner { Id = 11 },
        RoomNumber = "101",
        PurchaseDate = "2026-01-15",
    };

    [Fact]
    public async Task Other_assets_are_added_found_listed_and_updated()
    {
        var added = await _client.OtherAssets.AddAsync(Asset("Laptop"));
        Assert.NotNull(added);
        Assert.Equal(("Head Office", "Operational", "Ada Admin"), (added.Site.Name, added.Status.Name, added.Owner.Name));
        Assert.Equal(("101", "2026-01-15"), (added.RoomNumber, added.PurchaseDate));

        // Read without options, so only properties whose JSON names match case-insensitively, such
        // as id, are filled in; the test checks Id alone.
        using var found = await _client.OtherAssets.GetByAssetIdWithHttpMessagesAsync(added.AssetId);
        var list = await found.Content.ReadFromJsonAsync<List<SolarwindsOtherAsset>>();
        Assert.Equal(added.Id, Assert.Single(list!).Id);

        var writable = new SolarwindsOtherAssetWritable(added) { RoomNumber = "202" };
        var updated = await _client.OtherAssets.UpdateAsync(added.Id!.Value, writable);
        Assert.Equal(("202", "2026-01-15", added.CreatedAt), (updated!.RoomNumber, updated.PurchaseDate, updated.CreatedAt));
    }

    [Fact]
    public async Task Asset_list_pages_come_from_the_headers()
    {
        var name = "Paged-" + Guid.NewGuid().ToString("N");
        for (var i = 0; i < 3; i++)
        {
            await _client.OtherAssets.AddAsync(Asset(name));
        }

        var page = await _client.OtherAssets.GetAllAsync([new("name", name), new("page", "2"), new("per_page", "2")]);

        Assert.Equal((2, 2), (page.CurrentPage, page.TotalPages));
        Assert.Equal(name, Assert.Single(page.Items).Name);
    }

    [Fact]
    public async Task A_failed_asset_add_or_update_gives_null_and_a_failed_list_throws()
    {
        Assert.Null(await _client.OtherAssets.AddAsync(new SolarwindsOtherAssetWritable()));
        Assert.Null(await _client.OtherAssets.UpdateAsync(999999, Asset("Gone")));
        var wrongToken = desk.Client(o => o.BearerTokenFactory = () => Task.FromResult("wrong"));
        await Assert.ThrowsAsync<HttpRequestException>(() => wrongToken.OtherAssets.GetAllAsync());
    }

    [Fact]
    public async Task Sites_are_added_and_filtered()
    {
        var name = "Site-" + Guid.NewGuid().ToString("N");
        var added = await _client.Sites.AddAsync(new SolarwindsSite { Name = name, Location = "Floor 2" });

        // The fresh name makes the name filter return only the site added here.
        var sites = await _client.Sites.GetAsync([new("name", name)]);

        Assert.Equal((added.Id, "Floor 2"), (Assert.Single(sites).Id, sites[0].Location));
    }

    [Fact]
    public async Task Departments_are_listed_and_filtered()
    {
        Assert.Equal(2, (await _client.Departments.GetAsync()).Count);
        var it = Assert.Single(await _client.Departments.GetAsync([new("name", "IT")]));
        Assert.Equal("Information Technology", it.Description);
    }

    [Fact]
    public async Task Users_are_found_by_email()
    {
        // GetByEmailAsync gives the first user of the filtered list. An address with no user
        // yields an empty list, and so null rather than an error.
        Assert.Equal("Bob Tech", (await _client.Users.GetByEmailAsync("bob@example.com"))?.Name);
        Assert.Null(await _client.Users.GetByEmailAsync("nobody@example.com"));

        using var byEmail = await _client.Users.GetByEmailWithHttpMessagesAsync("ada@example.com");
        Assert.Contains("Ada Admin", await byEmail.Content.ReadAsStringAsync());
        using var all = await _client.Users.GetWithHttpMessagesAsync();
        Assert.Contains("Bob Tech", await all.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Groups_and_the_group_list_are_read()
    {
        using var groups = await _client.Groups.GetWithHttpMessagesAsync();
        Assert.Contains("Network Team", await groups.Content.ReadAsStringAsync());

        // Page 2 with one group per page returns the second group of the list, which must be
        // Network Team in the seed order.
        Assert.Equal(21, Assert.Single(await _client.Groups.GetListAsync("Help Desk")).Id);
        Assert.Equal("Network Team", Assert.Single(await _client.Groups.GetListAsync(page: 2, perPage: 1)).Name);

        using var raw = await _client.Groups.GetListWithHttpMessagesAsync([new("name", "Network%20Team")]);
        Assert.Equal("[{\"id\":22,\"name\":\"Network Team\"}]", await raw.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Custom_fields_are_read_one_and_all()
    {
        using var one = await _client.CustomFields.GetWithHttpMessagesAsync(31);
        Assert.Contains("Room Number", await one.Content.ReadAsStringAsync());
        using var all = await _client.CustomFields.GetAllWithHttpMessagesAsync();
        Assert.Contains("Purchase Date", await all.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Changes_are_added_read_updated_and_deleted()
    {
        // The due date must come back equal; DateTime equality compares ticks only, not Kind.
        var due = new DateTime(2027, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        var added = await _client.Changes.AddAsync(new SolarwindsChangeWritable { Name = "Patch", State = "New", DueAt = due });
        Assert.Equal(due, added!.DueAt);

        // ReadChangeAsync reads the update's own reply, and GetByIdAsync then rereads the stored
        // record, so both the reply and the stored state are checked.
        using var update = await _client.Changes.UpdateWithHttpMessagesAsync(added.Id, new SolarwindsChangeWritable { Name = "Patch", State = "Approved" });
        Assert.Equal("Approved", (await _client.Changes.ReadChangeAsync(update))!.State);
        Assert.Equal("Approved", (await _client.Changes.GetByIdAsync(added.Id))!.State);

        using var delete = await _client.Changes.DeleteWithHttpMessagesAsync(added.Id);
        Assert.True(delete.IsSuccessStatusCode);
        // After the delete, the lookup gets 404 and must give null. An add with no name gets 422
        // and also gives null.
        Assert.Null(await _client.Changes.GetByIdAsync(added.Id));
        Assert.Null(await _client.Changes.AddAsync(new SolarwindsChangeWritable()));
    }

    [Theory]
    [InlineData("{\"change\": {\"id\": 5, \"name\": \"Wrapped\"}}")]
    [InlineData("{\"id\": 5, \"name\": \"Bare\", \"due_at\": null}")]
    public async Task ReadChangeAsync_reads_the_wrapped_and_the_bare_form(string body)
    {
        // The response is built by hand, so ReadChangeAsync is checked on a change wrapped under
        // "change" and on a bare change whose due_at is null, without any server call.
        using var response = new HttpResponseMessage { Content = new StringContent(body, Encoding.UTF8, "application/json") };
        var change = await _client.Changes.ReadChangeAsync(response);
        Assert.Equal(5, change!.Id);
        Assert.Contains(change.Name, body);
    }
}

[Collection("service desk")]
public class RegistrationTests(ServiceDeskFixture desk)
{
    [Fact]
    public async Task The_factory_token_reaches_the_server_and_every_area_is_set()
    {
        var client = desk.Client();
        // Every area property must be set, since SolarwindsClient creates them all in its
        // constructor.
        Assert.All(new object[] { client.OtherAssets, client.Departments, client.Sites, client.CustomFields, client.Users, client.Groups, client.Changes }, Assert.NotNull);
        using var response = await client.Departments.GetWithHttpMessagesAsync();
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    [Fact]
    public async Task Without_a_factory_the_handler_sends_the_configured_token()
    {
        // Clearing the factory makes the handler send the fixed BearerToken. "demo" equals the
        // fixture's server token, so the request gets 200.
        var client = desk.Client(o => { o.BearerTokenFactory = null; o.BearerToken = "demo"; });
        using var response = await client.Departments.GetWithHttpMessagesAsync();
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    [Fact]
    public async Task A_wrong_factory_token_gets_401_and_an_empty_group_list()
    {
        // With a wrong factory token every request gets 401. The raw call shows that status,
        // GetListAsync gives an empty list and GetByEmailAsync gives null, none of them throwing.
        var client = desk.Client(o => o.BearerTokenFactory = () => Task.FromResult("wrong"));
        using var response = await client.Users.GetWithHttpMessagesAsync();
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Empty(await client.Groups.GetListAsync());
        Assert.Null(await client.Users.GetByEmailAsync("ada@example.com"));
    }

    [Fact]
    public void Registration_without_BaseUrl_throws()
    {
        // A token with no BaseUrl must throw ArgumentException at AddSolarwindsApiClient itself,
        // before any provider is built.
        Assert.Throws<ArgumentException>(() => new ServiceCollection().AddSolarwindsApiClient(o => o.BearerToken = "demo"));
    }
}
