/*
 * Keeps one anonymous Supabase auth session per process and hands out Bearer headers built from
 * it. AuthorizationHeaderValueAsync and BootstrapOnAppLaunchAsync both go through
 * EnsureSessionAsync, which reuses the cached session, refreshes it when close to expiry, or signs
 * in anew. RunDeduplicatedAsync makes concurrent callers share a single network request.
 * cachedSession and inFlightSessionTask are shared state that is read and written only under gate.
 */
using System.Net.Http.Headers;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Shared;
using NetHttp = System.Net.Http;
using Nodes = System.Text.Json.Nodes;
using Threading = System.Threading;

namespace Solnonex.Core.Services;

/// <summary>
/// ExpiresAt is Unix time in seconds, possibly fractional. NeedsRefresh is true once the remaining
/// time is at or below the threshold: with a threshold of 90, a session expiring in 60 seconds
/// needs refresh, and an already expired one also returns true.
/// </summary>
internal sealed record SupabaseAnonymousSession(string AccessToken, string RefreshToken, double ExpiresAt)
{
    public bool NeedsRefresh(double thresholdSeconds)
    {
        var expiresAt = DateTimeOffset.FromUnixTimeMilliseconds((long)(ExpiresAt * 1000));
        return expiresAt - DateTimeOffset.UtcNow <= TimeSpan.FromSeconds(thresholdSeconds);
    }
}

public sealed class Module08
{
    public static readonly Module08 Shared = new();

    private static string AuthBaseUrl => ProductionPrivacy.SupabaseProjectBaseUrl + "/auth/v1";
    /// <summary>
    /// Refreshing 90 seconds early means a returned token is not about to expire while the request
    /// carrying it is still in flight.
    /// </summary>
    private const double SessionRefreshLeadTimeSeconds = 90;

    private readonly object gate = new();
    private SupabaseAnonymousSession? cachedSession;
    private Task<SupabaseAnonymousSession>? inFlightSessionTask;
    /// <summary>
    /// Set before the first attempt, so only the first bootstrap call tries, even when that attempt
    /// fails.
    /// </summary>
    private bool didBootstrapThisLaunch;

    public async Task BootstrapOnAppLaunchAsync()
    {
        lock (gate)
        {
            if (didBootstrapThisLaunch)
                return;
            didBootstrapThisLaunch = true;
        }

        try
        {
            await EnsureSessionAsync().ConfigureAwait(false);
        }
        catch
        {
            // Startup session bootstrap is opportunistic; the next direct request surfaces any real failure.
        }
    }

    public async Task<string> AuthorizationHeaderValueAsync()
    {
        var session = await EnsureSessionAsync().ConfigureAwait(false);
        return "Bearer " + session.AccessToken;
    }

    private async Task<SupabaseAnonymousSession> EnsureSessionAsync()
    {
        SupabaseAnonymousSession? cached;
        lock (gate)
            cached = cachedSession;

        // With no cached session there is nothing to refresh, so an anonymous sign-up is made.
        if (cached is null)
            return await RunDeduplicatedAsync(SignInAnonymouslyAsync).ConfigureAwait(false);
        if (!cached.NeedsRefresh(SessionRefreshLeadTimeSeconds))
            return cached;

        // A failed refresh clears the cache and falls back to a fresh sign-up; if that also fails,
        // its exception reaches the caller.
        try
        {
            return await RunDeduplicatedAsync(() => RefreshSessionAsync(cached.RefreshToken)).ConfigureAwait(false);
        }
        catch
        {
            lock (gate)
                cachedSession = null;
            return await RunDeduplicatedAsync(SignInAnonymouslyAsync).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Only one session operation runs at a time. The first caller starts it and becomes the owner,
    /// and later callers await the same task and get its session even if they asked for a different
    /// operation, so a refresh joiner can receive a sign-up result. The owner stores the result
    /// before clearing inFlightSessionTask, so any caller sees either the in-flight task or the new
    /// cache. On failure the cache is left untouched and the slot is cleared, so the next call
    /// tries again.
    /// </summary>
    private async Task<SupabaseAnonymousSession> RunDeduplicatedAsync(Func<Task<SupabaseAnonymousSession>> operation)
    {
        Task<SupabaseAnonymousSession> task;
        var isOwner = false;
        lock (gate)
        {
            if (inFlightSessionTask is { } existing)
            {
                task = existing;
            }
            else
            {
                // Task.Run queues the operation on the thread pool, so none of its work runs while
                // gate is held.
                task = Task.Run(operation);
                inFlightSessionTask = task;
                isOwner = true;
            }
        }
        if (!isOwner)
            return await task.ConfigureAwait(false);

        try
        {
            var session = await task.ConfigureAwait(false);
            lock (gate)
                cachedSession = session;
            return session;
        }
        finally
        {
            lock (gate)
                inFlightSessionTask = null;
        }
    }

    private static Task<SupabaseAnonymousSession> SignInAnonymouslyAsync() =>
        PerformSessionRequestAsync("signup", new Nodes.JsonObject());

    private static Task<SupabaseAnonymousSession> RefreshSessionAsync(string refreshToken) =>
        PerformSessionRequestAsync("token?grant_type=refresh_token", new Nodes.JsonObject
        {
            ["refresh_token"] = refreshToken
        });

    /// <summary>
    /// Posts the JSON body to the auth endpoint, sending the publishable key both as apikey and as
    /// bearer token. The 30-second token bounds both the send and the body read, since the shared
    /// client has no timeout of its own. A non-success status throws AuthException carrying the
    /// status code and response text. Success also requires non-empty access and refresh tokens and
    /// a numeric expires_at, or AuthException is thrown.
    /// </summary>
    private static async Task<SupabaseAnonymousSession> PerformSessionRequestAsync(
        string pathAndQuery,
        Nodes.JsonObject body)
    {
        using var timeout = new Threading.CancellationTokenSource(TimeSpan.FromSeconds(30));
        using var request = new NetHttp.HttpRequestMessage(
            NetHttp.HttpMethod.Post,
            AuthBaseUrl + "/" + pathAndQuery);
        request.Headers.Accept.ParseAdd("application/json");
        request.Headers.TryAddWithoutValidation("apikey", ProductionPrivacy.SupabasePublishableKey);
        request.Headers.TryAddWithoutValidation("Authorization", "Bearer " + ProductionPrivacy.SupabasePublishableKey);
        request.Content = new NetHttp.ByteArrayContent(JsonHelpers.SortedJsonBytes(body));
        request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

        using var response = await ProductionPrivacy.NonCachingSupabaseSession
            .SendAsync(request, timeout.Token)
            .ConfigureAwait(false);
        var text = await response.Content.ReadAsStringAsync(timeout.Token).ConfigureAwait(false);
        if (!response.IsSuccessStatusCode)
            throw new AuthException("Supabase auth failed with status " + ((int)response.StatusCode).Invariant() + ": " + text);
        var parsed = JsonHelpers.ParseObject(text);
        if (parsed is { } json &&
            JsonHelpers.GetString(json, "access_token") is { Length: > 0 } accessToken &&
            JsonHelpers.GetString(json, "refresh_token") is { Length: > 0 } refreshToken &&
            JsonHelpers.GetDouble(json, "expires_at") is { } expiresAt)
        {
            return new SupabaseAnonymousSession(accessToken, refreshToken, expiresAt);
        }
        throw new AuthException("Supabase auth payload was invalid.");
    }
}
