// Stand-in for the service desk's REST API, which cannot be reached from here. It keeps its
// records in memory (departments, users, groups and custom fields start from seed.json beside it)
// and serves the paths that the clients in src/ call, with or without ".json".
using System.Text.Json.Nodes;

namespace ServiceDesk;

public static class Program
{
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>
    /// Builds the stand-in; setting Token is the bearer token that every request must carry.
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var token = app.Configuration["Token"];
        var seed = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")))!.AsObject();
        var tables = new Dictionary<string, List<JsonObject>>();
        foreach (var name in new[] { "other_assets", "sites", "departments", "users", "groups", "custom_fields", "changes" })
        {
            tables[name] = seed[name]?.AsArray().Select(n => n!.AsObject()).ToList() ?? new List<JsonObject>();
        }
        // The one record a POST carries is wrapped under the singular name, as in {"site": {...}}.
        var wrappers = new Dictionary<string, string> { ["other_assets"] = "other_asset", ["sites"] = "site", ["changes"] = "change" };
        long nextId = 1000;

        app.Use(async (context, next) =>
        {
            if (context.Request.Headers["X-Samanage-Authorization"] != $"Bearer {token}")
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            var path = context.Request.Path.Value!;
            if (path.EndsWith(".json"))
            {
                context.Request.Path = path[..^".json".Length];
            }
            await next();
        });
        app.UseRouting();

        app.MapGet("/groups/group_list", (HttpContext context) =>
            List(context, tables["groups"].Select(g => new JsonObject { ["id"] = g["id"]?.DeepClone(), ["name"] = g["name"]?.DeepClone() })));
        app.MapGet("/{table}", (string table, HttpContext context) =>
            tables.TryGetValue(table, out var rows) ? List(context, rows) : Results.NotFound());
        app.MapGet("/{table}/{id:long}", (string table, long id) => Find(table, id) is { } row ? Json(row) : Results.NotFound());

        app.MapPost("/{table}", (string table, JsonObject body) =>
        {
            if (!wrappers.TryGetValue(table, out var wrapper))
            {
                return Results.NotFound();
            }
            var fields = body[wrapper] as JsonObject;
            if (string.IsNullOrEmpty(fields?["name"]?.ToString()))
            {
                return Results.Json(new { error = "Name can't be blank" }, statusCode: StatusCodes.Status422UnprocessableEntity);
            }
            lock (tables)
            {
                var row = new JsonObject { ["id"] = ++nextId, ["created_at"] = DateTime.UtcNow };
                Apply(row, fields);
                tables[table].Add(row);
                return Json(row);
            }
        });
        app.MapPut("/{table}/{id:long}", (string table, long id, JsonObject body) =>
        {
            if (!wrappers.TryGetValue(table, out var wrapper) || Find(table, id) is not { } row)
            {
                return Results.NotFound();
            }
            lock (tables)
            {
                Apply(row, body[wrapper] as JsonObject);
                return Json(row);
            }
        });
        app.MapDelete("/{table}/{id:long}", (string table, long id) =>
        {
            if (!wrappers.ContainsKey(table) || Find(table, id) is not { } row)
            {
                return Results.NotFound();
            }
            lock (tables)
            {
                tables[table].Remove(row);
            }
            return Results.Ok();
        });
        return app;

        JsonObject? Find(string table, long id)
        {
            lock (tables)
            {
                return tables.TryGetValue(table, out var rows) ? rows.FirstOrDefault(r => (long?)r["id"] == id) : null;
            }
        }

        // Sets the given fields; the asset's custom fields, owner and user are stored in their read shape.
        void Apply(JsonObject row, JsonObject? fields)
        {
            foreach (var (key, value) in fields ?? new JsonObject())
            {
                switch (key)
                {
                    case "id" or "created_at" or "updated_at":
                        break;
                    case "custom_fields_values":
                        row[key] = value?["custom_fields_value"]?.DeepClone();
                        break;
                    case "technical_contact_id" or "user_id":
                        row[key == "user_id" ? "user" : "owner"] = tables["users"].FirstOrDefault(u => (long?)u["id"] == (long?)value)?.DeepClone();
                        break;
                    default:
                        row[key] = value?.DeepClone();
                        break;
                }
            }
            row["updated_at"] = DateTime.UtcNow;
        }

        // Each query key but page and per_page keeps the records whose field of that name equals its value.
        IResult List(HttpContext context, IEnumerable<JsonObject> rows)
        {
            var query = context.Request.Query;
            foreach (var (key, value) in query)
            {
                if (key is not "page" and not "per_page")
                {
                    rows = rows.Where(r => r[key]?.ToString() == value.ToString());
                }
            }
            var page = int.TryParse(query["page"], out var p) && p > 0 ? p : 1;
            var perPage = int.TryParse(query["per_page"], out var n) && n > 0 ? n : 25;
            List<JsonObject> matches;
            lock (tables)
            {
                matches = rows.ToList();
            }
            context.Response.Headers["X-Current-Page"] = page.ToString();
            context.Response.Headers["X-Total-Pages"] = Math.Max(1, (matches.Count + perPage - 1) / perPage).ToString();
            return Json(new JsonArray(matches.Skip((page - 1) * perPage).Take(perPage).Select(r => r.DeepClone()).ToArray()));
        }
    }

    private static IResult Json(JsonNode node) => Results.Content(node.ToJsonString(), "application/json");
}
