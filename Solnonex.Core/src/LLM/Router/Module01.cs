/*
 * Turns a model's streamed routing output into a validated StageOneResponse and surfaces any
 * user-facing text it carries. RouteAsync awaits Module07.RouteStreamingAsync, parses the text
 * with ParseModule01Response, then posts a question or report through Module10.Post. Parsing
 * extracts and repairs the first JSON object, flattens its parameters into strings with
 * NormalizeParameters, and checks them per action kind in ValidateModule01Payload. The Collect
 * helpers append to one shared issues list, so every problem is reported together in a single
 * Module01Exception instead of stopping at the first. A validation failure is rethrown with retry
 * feedback when Module01CoordinateRetryFeedback can build any.
 */
using System.Text.Json.Nodes;
using Solnonex.Core.Actions;
using Solnonex.Core.Execution;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Logging;
using Solnonex.Core.Services;
using Solnonex.Core.Shared;

namespace Solnonex.Core.LLM.Router;

public static class Module01
{
    /// <summary>
    /// Streams Module01's decision and publishes any user-facing message it carries.
    /// </summary>
    public static async Task<StageOneResponse> RouteAsync(
        StageOneRequest request,
        Func<string, IReadOnlyDictionary<string, string>, Task>? onDirectActionReady = null,
        CancellationToken cancellationToken = default)
    {
        var response = ParseModule01Response(await Module07.RouteStreamingAsync(request, onDirectActionReady, cancellationToken).ConfigureAwait(false));
        // Only an AskUser action with a "question" or a ReportToUser action with a "message"
        // yields text; any other action posts nothing.
        if (response.DirectAction is { } action && UserFacingText(response) is { } message)
        {
            Module10.Post(ActionTypes.From(action.ActionType) == ActionKind.ReportToUser ? "Assistant Report" : "Assistant Message", message);
        }
        return response;
    }

    private static string? UserFacingText(StageOneResponse response)
    {
        if (response.DirectAction is not { } action) return null;
        return ActionTypes.From(action.ActionType) switch
        {
            ActionKind.AskUser when action.Parameters.TryGetValue("question", out var value) => Text.Trimmed(value),
            ActionKind.ReportToUser when action.Parameters.TryGetValue("message", out var value) => Text.Trimmed(value),
            _ => null
        };
    }

    /// <summary>Strict JSON + schema checks on Module01's output.</summary>
    public static StageOneResponse ParseModule01Response(string? assistantText)
    {
        // Extraction and repair run before parsing, so text around the object or small syntax
        // errors do not reject the reply on their own.
        var cleaned = LLMJSONSanitizer.ExtractFirstJSONObject(assistantText);
        var repaired = LLMJSONRepair.Repair(cleaned);
        var root = JsonHelpers.ParseObject(repaired)
            ?? throw new Module01Exception("module01 response is not a JSON object");

        var actionType = OptionalStringField(root, "actionType");
        // A blank actionType or a "parameters" value that is not an object, such as an array or a
        // string, fails here before any per-action checks.
        if (actionType is not { Length: > 0 } || root["parameters"] is not JsonObject parametersRaw)
        {
            throw new Module01Exception("Your previous output was missing actionType or parameters. Return valid JSON only, following the exact schema you were given.");
        }

        var normalized = NormalizeParameters(parametersRaw);
        try
        {
            ValidateModule01Payload(actionType, normalized);
        }
        catch (Module01Exception ex)
        {
            // Give the model back the corrections it can satisfy from here, instead
            // of failing outright.
            var repair = Module01CoordinateRetryFeedback.Make(actionType, normalized);
            // When no retry feedback can be built, the original exception propagates unchanged.
            if (repair is null) throw;
            throw new Module01Exception(ex.Message["Module01 response invalid: ".Length..], repair);
        }

        var action = new DirectAction(actionType, normalized, Module01Rationale(actionType, normalized));
        var info = ParseImportantInfoForFutureSteps(root["important_info_for_future_steps"]);
        // The reasoning text is whatever the usage recorder last holds, or null when it has
        // nothing recorded.
        var reasoning = Module01ThinkingUsageRecorder.PeekLatest()?.ReasoningContent;
        return new StageOneResponse(action, reasoning, info);
    }

    private static ImportantInfoForFutureSteps? ParseImportantInfoForFutureSteps(JsonNode? value)
    {
        if (value is not JsonObject info) return null;
        var topic = OptionalStringField(info, "topic");
        var note = OptionalStringField(info, "value");
        // Returns null when both fields are missing or blank, so an empty object carries no info.
        return topic is not null || note is not null ? new ImportantInfoForFutureSteps(topic, note) : null;
    }

    private static readonly string[] RationaleKeys = { "intent", "reason", "message", "question" };

    /// <summary>
    /// Takes the first non-blank value among intent, reason, message and question, in that order.
    /// For example, a blank intent and reason "retry" give "retry"; if none is set, the action type
    /// itself is used.
    /// </summary>
    private static string Module01Rationale(string actionType, IReadOnlyDictionary<string, string> parameters)
    {
        foreach (var key in RationaleKeys)
        {
            if (parameters.TryGetValue(key, out var value) && Text.Trimmed(value).Length > 0)
                return Text.Trimmed(value);
        }
        return actionType;
    }

    /// <summary>Stricter payload validation per actionType.</summary>
    public static void ValidateModule01Payload(string actionType, IReadOnlyDictionary<string, string> parameters)
    {
        var issues = new List<string>();
        switch (ActionTypes.From(actionType))
        {
            case ActionKind.MouseLeftClick:
            case ActionKind.MouseRightClick:
            case ActionKind.MouseDoubleLeftClick:
                CollectMissingKeys(parameters, new[] { "intent", "x", "y", "confidence" }, issues);
                CollectMouseContextIssue(parameters, issues);
                // A missing x is reported both here and by the missing-keys check, because Number
                // returns null for absent keys.
                if (Number(parameters, "x") is null) issues.Add("parameter \"x\" must be a number");
                if (Number(parameters, "y") is null) issues.Add("parameter \"y\" must be a number");
                CollectConfidenceIssue(parameters, issues);
                break;
            case ActionKind.MouseDragAndDrop:
                CollectMissingKeys(parameters, new[] { "fromIntent", "toIntent", "fromX", "fromY", "toX", "toY", "confidence" }, issues);
                CollectMouseContextIssue(parameters, issues);
                foreach (var key in new[] { "fromX", "fromY", "toX", "toY" })
                {
                    // The non-blank test keeps an absent coordinate from being reported twice,
                    // since CollectMissingKeys already lists it.
                    if (Number(parameters, key) is null && Trimmed(parameters, key).Length > 0)
                        issues.Add("parameter \"" + key + "\" must be a number");
                }
                CollectConfidenceIssue(parameters, issues);
                break;
            case ActionKind.TypeText:
                CollectMissingKeys(parameters, new[] { "text" }, issues);
                break;
            case ActionKind.PressShortcut:
                CollectMissingKeys(parameters, new[] { "keys" }, issues);
                break;
            case ActionKind.ScrollUpDown:
                CollectMissingKeys(parameters, new[] { "direction", "intent", "scrollArea" }, issues);
                // The resolver's own error message becomes the issue text, so scroll-area rules
                // live in CoordinateResolver.
                try { CoordinateResolver.ResolveScrollArea(parameters); }
                catch (CoordinateResolverException e) { issues.Add(e.Message); }
                break;
            case ActionKind.LaunchApp:
                CollectMissingKeys(parameters, new[] { "bundleID" }, issues);
                break;
            case ActionKind.ShellCommand:
                CollectMissingKeys(parameters, new[] { "command", "reason" }, issues);
                break;
            case ActionKind.AskUser:
                CollectMissingKeys(parameters, new[] { "question", "reason" }, issues);
                break;
            case ActionKind.ReportToUser:
                CollectMissingKeys(parameters, new[] { "message", "isFinalStep" }, issues);
                if (Trimmed(parameters, "isFinalStep").Length > 0 && NormalizedBoolean(Trimmed(parameters, "isFinalStep")) is null)
                    issues.Add("parameter \"isFinalStep\" must be true or false");
                break;
            default:
                issues.Add("unrecognized actionType \"" + actionType + "\" — it must be one of: mouseLeftClick, mouseRightClick, mouseDoubleLeftClick, mouseDragAndDrop, typeText, pressShortcut, scrollUpDown, launchApp, shellCommand, inputNeeded, statusNote");
                break;
        }

        if (issues.Count > 0)
        {
            // With one issue, its text is the whole message; with two it reads like "found 2
            // problems: (1) missing parameters x; (2) parameter \"y\" must be a number".
            throw new Module01Exception(issues.Count == 1
                ? issues[0]
                : "found " + Text.Invariant(issues.Count) + " problems: " + string.Join("; ", issues.Select((issue, index) => "(" + Text.Invariant(index + 1) + ") " + issue)));
        }
    }

    private static void CollectConfidenceIssue(IReadOnlyDictionary<string, string> parameters, List<string> issues)
    {
        if (Number(parameters, "confidence") is { } confidence)
        {
            // NaN fails every range comparison, so it needs its own test; "1.5" or "-0.2" is
            // rejected here.
            if (confidence is < 0 or > 1 || double.IsNaN(confidence))
                issues.Add("parameter \"confidence\" must be between 0 and 1");
        }
        else if (Trimmed(parameters, "confidence").Length > 0)
        {
            // Reached only when the value is present but Number returned null, i.e. it did not
            // parse as a number.
            issues.Add("parameter \"confidence\" must be a number");
        }
    }

    private static void CollectMouseContextIssue(IReadOnlyDictionary<string, string> parameters, List<string> issues)
    {
        // Either key satisfies the check; a targetApp object is flattened into "app" and
        // "bundleID" by NormalizeParameters before this runs.
        if (Trimmed(parameters, "app").Length == 0 && Trimmed(parameters, "bundleID").Length == 0)
            issues.Add("missing app or bundleID");
    }

    private static void CollectMissingKeys(IReadOnlyDictionary<string, string> parameters, string[] keys, List<string> issues)
    {
        // Whitespace-only values count as missing because the check uses the trimmed value.
        var missing = keys.Where(key => Trimmed(parameters, key).Length == 0).ToList();
        if (missing.Count > 0) issues.Add("missing parameters " + string.Join(", ", missing));
    }

    /// <summary>
    /// An absent key reads as an empty string, so callers test Length instead of checking for null.
    /// </summary>
    private static string Trimmed(IReadOnlyDictionary<string, string> parameters, string key) =>
        parameters.TryGetValue(key, out var value) ? Text.Trimmed(value) : "";

    private static double? Number(IReadOnlyDictionary<string, string> parameters, string key) =>
        parameters.TryGetValue(key, out var value) ? Text.ParseDouble(value) : null;

    /// <summary>
    /// Matching is case-insensitive: "Yes" gives true, "0" gives false, and anything else gives
    /// null, which the isFinalStep check reports.
    /// </summary>
    private static bool? NormalizedBoolean(string value) => value.ToLowerInvariant() switch
    {
        "true" or "yes" or "1" => true,
        "false" or "no" or "0" => false,
        _ => null
    };

    /// <summary>
    /// Collapse a tool-call style parameters object into a string dictionary
    /// (values JSON-encoded when non-scalar). Special case: "targetApp", which
    /// some models emit as {name/app, bundleID/bundleIdentifier}.
    /// </summary>
    public static Dictionary<string, string> NormalizeParameters(JsonObject parameters)
    {
        var result = new Dictionary<string, string>();
        foreach (var (key, raw) in parameters)
        {
            // Special case: "targetApp" as an object {name/app, bundleID/...}.
            if (key == "targetApp" && raw is JsonObject targetAppObject)
            {
                // For example, {"name":"Editor","bundleID":"x.y"} sets app and targetApp to
                // "Editor" and bundleID to "x.y". Because entries are assigned by key, whichever
                // of this and a plain "app" or "bundleID" entry comes later in the object wins.
                if (FirstStringValue(targetAppObject, "name", "app") is { } appName)
                {
                    result["app"] = appName;
                    result["targetApp"] = appName;
                }
                if (FirstStringValue(targetAppObject, "bundleID", "bundleIdentifier") is { } bundleId)
                    result["bundleID"] = bundleId;
                // With no name or app string, targetApp keeps the object's sorted JSON, so the
                // value is still available.
                if (!result.ContainsKey("targetApp"))
                    result["targetApp"] = JsonHelpers.SortedJson(raw);
                continue;
            }
            if (JsonHelpers.ScalarString(raw) is { } s)
            {
                result[key] = s;
            }
            else
            {
                // A JSON null becomes the text "<null>", which is non-blank and so counts as
                // present for the missing-key checks.
                result[key] = raw is null ? "<null>" : JsonHelpers.SortedJson(raw);
            }
        }
        return result;
    }

    private static string? FirstStringValue(JsonObject dictionary, params string[] keys)
    {
        foreach (var key in keys)
        {
            // The keys are tried in the order given, so "name" takes precedence over "app" and
            // "bundleID" over "bundleIdentifier".
            if (JsonHelpers.ScalarString(dictionary[key]) is { } value) return value;
        }
        return null;
    }

    private static string? OptionalStringField(JsonObject root, string key)
    {
        // A blank or whitespace-only value returns null, so callers treat it the same as an absent
        // field.
        var value = Text.Trimmed(JsonHelpers.ScalarString(root[key]));
        return value.Length == 0 ? null : value;
    }
}
