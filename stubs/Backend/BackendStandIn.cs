// Stand-in for the backend, which cannot be had here: anonymous sign-in, the win-module07 function (model and funnel)
// and the update manifest, on the paths the client builds from SOLNONEX_BACKEND_URL.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace Solnonex.Stubs.Backend;

/// <summary>A stand-in started in-process; disposing it stops it.</summary>
public sealed class RunningBackend(WebApplication app, string baseUrl, string dataDirectory) : IAsyncDisposable
{
    /// <summary>Such as http://127.0.0.1:41234, without a trailing slash.</summary>
    public string BaseUrl { get; } = baseUrl;

    /// <summary>Where the funnel lines are written and a manifest is looked for.</summary>
    public string DataDirectory { get; } = dataDirectory;

    public async ValueTask DisposeAsync()
    {
        await app.StopAsync();
        await app.DisposeAsync();
    }
}

public static class BackendStandIn
{
    public const string FunnelFileName = "funnel-events.jsonl";
    public const string ManifestFileName = "latest-windows.json";

    /// <summary>
    /// Starts the stand-in on a free loopback port. Sessions last tokenLifetime (an hour unless
    /// given).
    /// </summary>
    public static async Task<RunningBackend> StartAsync(string dataDirectory, TimeSpan? tokenLifetime = null)
    {
        var app = Build(["--urls", "http://127.0.0.1:0", "--data", dataDirectory, "--Logging:LogLevel:Default", "Warning"], tokenLifetime);
        await app.StartAsync();
        var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        return new RunningBackend(app, address.TrimEnd('/'), dataDirectory);
    }

    /// <summary>
    /// Builds the app from command-line arguments: `--urls` as usual, `--data DIR` for the funnel
    /// and manifest files (beside the stand-in's binary when not given).
    /// </summary>
    public static WebApplication Build(string[] args, TimeSpan? tokenLifetime = null)
    {
        var builder = WebApplication.CreateBuilder(args);
        var dataDirectory = Path.GetFullPath(builder.Configuration["data"] ?? AppContext.BaseDirectory);
        var sessions = new Sessions(tokenLifetime ?? TimeSpan.FromHours(1));
        var funnelGate = new object();
        var app = builder.Build();

        app.MapPost("/auth/v1/signup", () => Results.Json(sessions.SignUp()));

        app.MapPost("/auth/v1/token", async (HttpRequest request) =>
            request.Query["grant_type"] == "refresh_token" &&
            await ReadObjectAsync(request) is { } body &&
            Text(body, "refresh_token") is { } refreshToken &&
            sessions.Refresh(refreshToken) is { } session
                ? Results.Json(session)
                : Results.Json(new JsonObject { ["error"] = "invalid_grant", ["error_description"] = "Invalid Refresh Token" }, statusCode: 400));

        app.MapPost("/functions/v1/win-module07", async (HttpContext context) =>
        {
            if (!sessions.IsIssued(context.Request.Headers.Authorization.ToString()))
                return Results.Json(new JsonObject { ["code"] = 401, ["message"] = "Invalid JWT" }, statusCode: 401);
            if (await ReadObjectAsync(context.Request) is not { } body)
                return Results.BadRequest(new JsonObject { ["message"] = "body is not a JSON object" });

            if (Text(body, "module") is not { } module)
            {
                if (Text(body, "event") is null)
                    return Results.BadRequest(new JsonObject { ["message"] = "neither module nor event" });
                lock (funnelGate)
                    File.AppendAllText(Path.Combine(dataDirectory, FunnelFileName), body.ToJsonString() + "\n");
                return Results.Json(new JsonObject { ["ok"] = true });
            }

            try
            {
                if (module == "module01")
                {
                    await ModelStandIn.StreamModule01Async(body, context.Response, context.RequestAborted);
                    return Results.Empty;
                }
                return Results.Json(ModelStandIn.Completion(ModelStandIn.Complete(module, body)));
            }
            catch (ModelRequestException ex)
            {
                return Results.Json(new JsonObject { ["message"] = ex.Message }, statusCode: ex.Status);
            }
        });

        // Manifests verify against the pinned release key, so none is made up here: only a file
        // put beside the stand-in is served.
        app.MapGet("/downloads/latest-windows.json", () =>
            File.Exists(Path.Combine(dataDirectory, ManifestFileName))
                ? Results.File(Path.Combine(dataDirectory, ManifestFileName), "application/json")
                : Results.NotFound());

        return app;
    }

    internal static string? Text(JsonObject body, string key) =>
        body[key] is JsonValue value && value.TryGetValue(out string? text) ? text : null;

    private static async Task<JsonObject?> ReadObjectAsync(HttpRequest request)
    {
        try
        {
            return JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync()) as JsonObject;
        }
        catch (JsonException)
        {
            return null;
        }
    }

    /// <summary>Anonymous sessions: each refresh token swaps once for a new session of the same user.</summary>
    private sealed class Sessions(TimeSpan lifetime)
    {
        private readonly ConcurrentDictionary<string, DateTimeOffset> accessTokens = new();
        private readonly ConcurrentDictionary<string, string> refreshTokens = new();

        public JsonObject SignUp() => Issue(Guid.NewGuid().ToString("D"));

        public JsonObject? Refresh(string refreshToken) =>
            refreshTokens.TryRemove(refreshToken, out var user) ? Issue(user) : null;

        public bool IsIssued(string authorization) =>
            authorization.StartsWith("Bearer ", StringComparison.Ordinal) &&
            accessTokens.TryGetValue(authorization["Bearer ".Length..], out var expiresAt) &&
            expiresAt > DateTimeOffset.UtcNow;

        private JsonObject Issue(string user)
        {
            // The access token starts with the user id, as a signed token would carry it.
            var accessToken = user + "." + Random();
            var refreshToken = Random();
            var expiresAt = DateTimeOffset.UtcNow + lifetime;
            accessTokens[accessToken] = expiresAt;
            refreshTokens[refreshToken] = user;
            return new JsonObject
            {
                ["access_token"] = accessToken,
                ["token_type"] = "bearer",
                ["expires_in"] = (long)lifetime.TotalSeconds,
                ["expires_at"] = expiresAt.ToUnixTimeSeconds(),
                ["refresh_token"] = refreshToken,
                ["user"] = new JsonObject { ["id"] = user, ["is_anonymous"] = true }
            };
        }

        private static string Random() => Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(24));
    }
}
