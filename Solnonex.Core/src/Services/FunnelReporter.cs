/*
 * Sends funnel events, held commands and user feedback to one backend function over HTTP, with
 * retries. FunnelReporter is a lazily created singleton: Report turns each event into a name, adds
 * it to a queue built on the host store, and starts a background drain that sends through
 * PostAsync. Held commands are retried in the background without a result, while feedback returns
 * a Task<bool> for the caller to await. PostAsync merges device and app details with the fields of
 * each call and reports failure as false instead of throwing. The file also defines a backend
 * exception and click and drag response records.
 */
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text.Json.Nodes;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;

namespace Solnonex.Core.Services;

public sealed class FunnelReporter
{
    private static readonly TimeSpan[] QueueRetryDelays =
        {
            TimeSpan.FromSeconds(2),
            TimeSpan.FromSeconds(10)
        };
    private static readonly TimeSpan[] HeldCommandRetryDelays =
        {
            TimeSpan.FromSeconds(2),
            TimeSpan.FromSeconds(10)
        };
    private static readonly TimeSpan[] FeedbackRetryDelays =
        {
            TimeSpan.FromSeconds(2)
        };

    private static readonly Lazy<FunnelReporter> Instance = new(() => new FunnelReporter());
    private readonly FunnelEventQueue queue;

    private FunnelReporter()
    {
        // The queue gets PostAsync as its sender, so each queued name is posted as the "event"
        // field.
        queue = new FunnelEventQueue(
            Host.Store,
            QueueRetryDelays,
            eventName => PostAsync(new Dictionary<string, string> { ["event"] = eventName }));
    }

    public static FunnelReporter Shared => Instance.Value;

    public void Report(FunnelEvent funnelEvent)
    {
        // Any value other than the three named ones maps to "screen_recording_granted", so a new
        // enum member would be reported under that name.
        queue.Enqueue(funnelEvent switch
        {
            FunnelEvent.AppStarted => "app_started",
            FunnelEvent.FirstInput => "first_input",
            FunnelEvent.AccessibilityGranted => "accessibility_granted",
            _ => "screen_recording_granted"
        });
        // Report returns at once; the drain runs on the thread pool after every enqueue.
        _ = Task.Run(queue.DrainAsync);
    }

    public void ReportHeldCommand(string text)
    {
        _ = Task.Run(() =>
            FunnelEventQueue.AttemptAsync(
                HeldCommandRetryDelays,
                () => PostAsync(new Dictionary<string, string>
                {
                    ["event"] = "held_command",
                    ["text"] = text
                })));
    }

    /// <summary>
    /// The bool comes from AttemptAsync over PostAsync's success flags, so the caller can tell the
    /// user whether feedback was delivered.
    /// </summary>
    public Task<bool> SendFeedbackAsync(string text)
    {
        return FunnelEventQueue.AttemptAsync(
            FeedbackRetryDelays,
            () => PostAsync(new Dictionary<string, string>
            {
                ["event"] = "feedback",
                ["text"] = text
            }));
    }

    private static async Task<bool> PostAsync(Dictionary<string, string> fields)
    {
        try
        {
            // Only SendAsync receives this token, so the authorization lookup above it is not
            // bounded by the 20 seconds.
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(20));
            using var request = new HttpRequestMessage(
                HttpMethod.Post,
                ProductionPrivacy.SupabaseFunctionsBaseUrl + "/win-module07");
            request.Headers.Accept.ParseAdd("application/json");
            request.Headers.TryAddWithoutValidation(
                "apikey",
                ProductionPrivacy.SupabasePublishableKey);
            request.Headers.TryAddWithoutValidation(
                "Authorization",
                await Module08.Shared.AuthorizationHeaderValueAsync()
                    .ConfigureAwait(false));
            var body = new JsonObject
            {
                ["device_id"] = Module09.Shared.CurrentDeviceId(),
                ["app_version"] = ProductionPrivacy.MarketingVersion(),
                ["app_build"] = ProductionPrivacy.BuildNumber(),
                ["os_version"] = Host.OsVersion
            };
            // The fields of the call are written after the metadata, so a key such as "device_id"
            // in fields replaces the metadata value.
            foreach (var field in fields)
            {
                body[field.Key] = field.Value;
            }
            request.Content = new ByteArrayContent(JsonHelpers.SortedJsonBytes(body));
            request.Content.Headers.ContentType =
                new MediaTypeHeaderValue("application/json");
            using var response = await ProductionPrivacy.NonCachingSupabaseSession
                .SendAsync(request, timeout.Token)
                .ConfigureAwait(false);
            return response.IsSuccessStatusCode;
        }
        catch (Exception)
        {
            // Every exception, including timeout cancellation, becomes false, so the retry logic
            // sees a failed attempt rather than an exception.
            return false;
        }
    }
}

public sealed class BackendException : Exception
{
    /// <summary>
    /// Message is always the generic failure text; the specific cause is kept only in
    /// DiagnosticDescription.
    /// </summary>
    private BackendException(string diagnostic) : base(ProductionPrivacy.GenericFailureMessage())
    {
        DiagnosticDescription = diagnostic;
    }

    public string DiagnosticDescription { get; }

    /// <summary>
    /// For example, InvalidResponse("no body") gives "invalid response: no body", and an empty
    /// detail gives just "invalid response".
    /// </summary>
    public static BackendException InvalidResponse(string detail = "")
    {
        return new BackendException(
            detail.Length == 0
                ? "invalid response"
                : "invalid response: " + detail);
    }

    public static BackendException UnexpectedStatus(int status, string body)
    {
        return new BackendException(
            "HTTP " + Text.Invariant(status) + ": " + body);
    }
}

/// <summary>
/// Confidence is null when no confidence value is supplied.
/// </summary>
public sealed record MouseClickResponse(double X, double Y, double? Confidence);

public sealed record DragAndDropResponse(
    double FromX,
    double FromY,
    double ToX,
    double ToY,
    double? Confidence);
