/*
 * Gathers backend addresses, the publishable key, the shared HTTP client, fixed user-facing text
 * and version strings read from the assembly. Every URL derives from SupabaseProjectBaseUrl, so
 * setting the environment variable redirects all of them.
 */
using System.Net.Http;
using System.Reflection;
using Solnonex.Core.Shared;

namespace Solnonex.Core.Services;

public static class ProductionPrivacy
{
    /// <summary>
    /// The base every backend address is built from: SOLNONEX_BACKEND_URL when set, else the
    /// production host. Read on each use, so a value set after start-up still applies.
    /// </summary>
    public static string SupabaseProjectBaseUrl =>
        (Environment.GetEnvironmentVariable("SOLNONEX_BACKEND_URL") is { Length: > 0 } url ? url : "https://backend.example").TrimEnd('/');
    /// <summary>
    /// Trailing slashes are trimmed from the base, so a base ending in '/' still yields a single
    /// slash before functions/v1.
    /// </summary>
    public static string SupabaseFunctionsBaseUrl => SupabaseProjectBaseUrl + "/functions/v1";
    public const string SupabasePublishableKey = "YOUR_SUPABASE_PUBLISHABLE_KEY";
    public static string WindowsManifestUrl => SupabaseProjectBaseUrl + "/downloads/latest-windows.json";

    /// <summary>
    /// Settable, so another client can be put in its place; Module08 sends its auth requests
    /// through it.
    /// </summary>
    public static HttpClient NonCachingSupabaseSession { get; set; } = CreateSession();

    /// <summary>
    /// Cookies are off, so no cookie state carries over between requests, and responses in any
    /// compression the handler supports are decompressed.
    /// </summary>
    private static HttpClient CreateSession() => new(new SocketsHttpHandler
    {
        UseCookies = false,
        AutomaticDecompression = System.Net.DecompressionMethods.All
    })
    {
        // With no client timeout, each caller has to bound its own request, as Module08 does with
        // a 30-second cancellation token.
        Timeout = System.Threading.Timeout.InfiniteTimeSpan
    };

    public static string GenericFailureMessage() =>
        "Sorry, we're currently experiencing very high demand. Please try again shortly.";

    public static string ActionRetryMessage() =>
        "That didn't work. Trying a different way.";

    public static string CommandTimeoutMessage() =>
        "That didn't work — trying a different approach.";

    public static string HighDemandRetryMessage() =>
        "We're currently experiencing high demand. Please try again in a moment.";

    public static string GenericWorkingStatus() => "Working on it.";

    public static string GenericConfirmationStatus() => "I need your confirmation.";

    public static string GenericLimitVerificationMessage() =>
        "Something went wrong. Please try again later.";

    public static string MarketingVersion()
    {
        var version = typeof(ProductionPrivacy).Assembly.GetName().Version;
        return version is null ? "0" : version.Major.Invariant() + "." + version.Minor.Invariant() + "." + version.Build.Invariant();
    }

    /// <summary>
    /// Reads the SolnonexBuild assembly metadata value and falls back to "0" when it is absent or
    /// blank.
    /// </summary>
    public static string BuildNumber()
    {
        foreach (var value in typeof(ProductionPrivacy).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
        {
            if (value.Key == "SolnonexBuild" && !value.Value.IsBlank())
                return value.Value!;
        }
        return "0";
    }
}
