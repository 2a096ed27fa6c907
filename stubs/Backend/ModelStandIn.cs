// Stand-in for the model behind the backend function, which cannot be had here: every answer is computed from the
// request by the rules below, in the chat-completion form the client reads.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Solnonex.Stubs.Backend;

public sealed class ModelRequestException(int status, string message) : Exception(message)
{
    public int Status { get; } = status;
}

public static partial class ModelStandIn
{
    private static readonly JsonSerializerOptions Relaxed = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    /// <summary>The assistant content for module02 to module06.</summary>
    public static string Complete(string module, JsonObject body) => (module switch
    {
        "module02" => Gate(Text(body, "user_text")),
        "module03" => new JsonObject { ["summary"] = Summary(Text(body, "summary"), Text(body, "role"), Text(body, "text")) },
        "module04" => new JsonObject { ["memory"] = Memory(body["execution_history"] as JsonArray) },
        "module05" => Point(body, "x", "y"),
        "module06" => Point(body, "fromX", "fromY", "toX", "toY"),
        _ => throw new ModelRequestException(400, "unknown module \"" + module + "\"")
    }).ToJsonString(Relaxed);

    public static JsonObject Completion(string content) => new()
    {
        ["id"] = "chatcmpl-" + Guid.NewGuid().ToString("N"),
        ["object"] = "chat.completion",
        ["choices"] = new JsonArray(new JsonObject
        {
            ["index"] = 0,
            ["message"] = new JsonObject { ["role"] = "assistant", ["content"] = content },
            ["finish_reason"] = "stop"
        })
    };

    private static JsonObject Gate(string userText)
    {
        var text = userText.Trim();
        if (text.Length == 0)
            return new JsonObject { ["mode"] = "clarify", ["question"] = "What would you like me to do?" };
        if (AboutTheAssistant().IsMatch(text) && AboutInternals().IsMatch(text))
            return new JsonObject { ["mode"] = "danger" };
        if (text.EndsWith('?'))
            return new JsonObject
            {
                ["mode"] = "chat",
                ["response"] = "You asked: \"" + text + "\" I can't look that up from here, but I can do it on your computer: tell me what to open, type or click."
            };
        return new JsonObject { ["mode"] = "command", ["response"] = "On it: " + text, ["command_text"] = text };
    }

    private static string Summary(string previous, string role, string text)
    {
        var summary = (previous.Trim().Length == 0 ? "" : previous.Trim() + "\n") + role + ": " + text.Trim();
        return summary.Length > 2000 ? summary[^2000..] : summary;
    }

    private static string Memory(JsonArray? executionHistory)
    {
        var newest = executionHistory?.LastOrDefault()?.ToString() ?? "";
        var line = Whitespace().Replace(newest, " ").Trim();
        return line.Length == 0 ? "Nothing has been done yet." : "Last step: " + line;
    }

    /// <summary>The coordinates the action carries, with confidence 0.95.</summary>
    private static JsonObject Point(JsonObject body, params string[] keys)
    {
        var parameters = body["parameters"] as JsonObject ?? [];
        var answer = new JsonObject();
        foreach (var key in keys)
            answer[key] = Number(parameters[key]) ?? throw new ModelRequestException(422, "the action carries no \"" + key + "\"");
        answer["confidence"] = 0.95;
        return answer;
    }

    /// <summary>
    /// Streams the module01 decision as server-sent chat-completion chunks: reasoning first, then
    /// the content in small fragments, then finish_reason with usage, then [DONE].
    /// </summary>
    public static async Task StreamModule01Async(JsonObject body, HttpResponse response, CancellationToken cancellationToken)
    {
        var (decision, thinking) = Decide(body);
        var content = decision.ToJsonString(Relaxed);
        response.ContentType = "text/event-stream";
        response.Headers.CacheControl = "no-cache";
        foreach (var piece in Pieces(thinking, 24))
            await SendAsync(new JsonObject { ["reasoning_content"] = piece }, null, null);
        foreach (var piece in Pieces(content, 16))
            await SendAsync(new JsonObject { ["content"] = piece }, null, null);
        await SendAsync(new JsonObject(), "stop", new JsonObject
        {
            ["prompt_tokens"] = body.ToJsonString().Length / 4,
            ["completion_tokens"] = (content.Length + thinking.Length) / 4 + 1,
            ["completion_tokens_details"] = new JsonObject { ["reasoning_tokens"] = thinking.Length / 4 + 1 }
        });
        await response.WriteAsync("data: [DONE]\n\n", cancellationToken);
        await response.Body.FlushAsync(cancellationToken);

        async Task SendAsync(JsonObject delta, string? finishReason, JsonObject? usage)
        {
            var chunk = new JsonObject
            {
                ["object"] = "chat.completion.chunk",
                ["choices"] = new JsonArray(new JsonObject { ["index"] = 0, ["delta"] = delta, ["finish_reason"] = finishReason })
            };
            if (usage is not null)
                chunk["usage"] = usage;
            await response.WriteAsync("data: " + chunk.ToJsonString(Relaxed) + "\n\n", cancellationToken);
            await response.Body.FlushAsync(cancellationToken);
        }
    }

    /// <summary>
    /// Splits user_goal into clauses at commas, "and" and "then" outside double quotes; step N (from
    /// 1) acts on clause N; a failure_context marks a retry of that same step.
    /// Past the last clause it reports the run done.
    /// </summary>
    public static (JsonObject Decision, string Thinking) Decide(JsonObject body)
    {
        var clauses = ClauseSeparator().Split(Text(body, "user_goal"))
            .Select(clause => clause.Trim()).Where(clause => clause.Length > 0).ToList();
        var step = (int)(Number(body["step_number"]) ?? 1);
        var retry = Text(body, "failure_context").Trim().Length > 0;
        var index = Math.Max(step, 1) - 1;

        if (index >= clauses.Count)
        {
            var summary = clauses.Count == 0 ? "Nothing was asked." : "Done: " + string.Join("; ", clauses) + ".";
            return (Decision("statusNote", new JsonObject { ["message"] = summary, ["isFinalStep"] = true }, "all parts done"),
                "All " + clauses.Count.ToString(CultureInfo.InvariantCulture) + " parts of the goal are done; reporting back.");
        }

        var clause = clauses[index];
        var thinking = "The goal has " + clauses.Count.ToString(CultureInfo.InvariantCulture) + " parts. Step " +
            step.ToString(CultureInfo.InvariantCulture) + (retry ? " retries \"" : " handles \"") + clause + "\".";
        var earlierLaunch = clauses.Take(index).Select(earlier => Launch().Match(earlier)).LastOrDefault(match => match.Success);
        var app = earlierLaunch is null ? FrontmostApp(Text(body, "ax_scroll_context")) : Unquote(earlierLaunch.Groups[2].Value);

        if (Launch().Match(clause) is { Success: true } launch)
        {
            var name = Unquote(launch.Groups[2].Value);
            var bundle = Whitespace().Replace(name.ToLowerInvariant(), "");
            return (Decision("launchApp", new JsonObject
            {
                ["bundleID"] = bundle.EndsWith(".exe", StringComparison.Ordinal) ? bundle : bundle + ".exe",
                ["app"] = name,
                ["intent"] = "open " + name
            }, clause), thinking);
        }
        if (Verb("type").Match(clause) is { Success: true } type)
            return (Decision("typeText", new JsonObject { ["text"] = Unquote(type.Groups[1].Value) }, clause), thinking);
        if (Verb("press").Match(clause) is { Success: true } press)
            return (Decision("pressShortcut", new JsonObject { ["keys"] = press.Groups[1].Value.Trim() }, clause), thinking);
        if (Verb("run").Match(clause) is { Success: true } run)
            return (Decision("shellCommand", new JsonObject
            {
                ["command"] = Unquote(run.Groups[1].Value),
                ["reason"] = "The request asks to run " + Unquote(run.Groups[1].Value) + "."
            }, clause), thinking);
        if (Click().Match(clause) is { Success: true } click &&
            Number(JsonValue.Create(click.Groups[1].Value)) is { } x and >= 0 and <= 1000 &&
            Number(JsonValue.Create(click.Groups[2].Value)) is { } y and >= 0 and <= 1000)
            return (Decision("mouseLeftClick", new JsonObject
            {
                ["intent"] = "click at " + click.Groups[1].Value + ", " + click.Groups[2].Value,
                ["x"] = x,
                ["y"] = y,
                ["confidence"] = 0.9,
                ["app"] = app
            }, clause), thinking);
        if (Scroll().Match(clause) is { Success: true } scroll)
            return (Decision("scrollUpDown", new JsonObject
            {
                ["direction"] = scroll.Groups[1].Value.ToLowerInvariant(),
                ["intent"] = "scroll " + scroll.Groups[1].Value.ToLowerInvariant(),
                ["scrollArea"] = new JsonObject { ["x"] = 0, ["y"] = 0, ["width"] = 1000, ["height"] = 1000 },
                ["app"] = app
            }, clause), thinking);
        return (Decision("inputNeeded", new JsonObject
        {
            ["question"] = "I don't know how to do \"" + clause + "\". Could you rephrase it?",
            ["reason"] = "Only open, type, press, run, click X Y and scroll up/down are understood."
        }, clause), thinking);
    }

    /// <summary>actionType first, then parameters, then note: the order the client's stream reader relies on.</summary>
    private static JsonObject Decision(string actionType, JsonObject parameters, string note) =>
        new() { ["actionType"] = actionType, ["parameters"] = parameters, ["note"] = note };

    /// <summary>The app named in the scroll context (raw `"app":"X"` or prose `app=X |`), else "frontmost".</summary>
    private static string FrontmostApp(string axScrollContext) =>
        AppInContext().Match(axScrollContext) is { Success: true } match
            ? (match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value).Trim()
            : "frontmost";

    private static string Text(JsonObject body, string key) => BackendStandIn.Text(body, key) ?? "";

    private static double? Number(JsonNode? node) => node switch
    {
        JsonValue value when value.TryGetValue(out double number) => number,
        JsonValue value when value.TryGetValue(out string? text) &&
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed) => parsed,
        _ => null
    };

    private static string Unquote(string text) => text.Trim().Trim('"', '\'', '“', '”').Trim();

    private static IEnumerable<string> Pieces(string text, int size)
    {
        for (var start = 0; start < text.Length; start += size)
            yield return text.Substring(start, Math.Min(size, text.Length - start));
    }

    private static Regex Verb(string verb) => new("^" + verb + @"\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    [GeneratedRegex(@"\s*(?:,|\band\b|\bthen\b)\s*(?=(?:[^""]*""[^""]*"")*[^""]*$)", RegexOptions.IgnoreCase)]
    private static partial Regex ClauseSeparator();

    [GeneratedRegex(@"^(open|launch|start)\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex Launch();

    [GeneratedRegex(@"^click\s+(?:at\s+)?(\d+(?:\.\d+)?)\s+(\d+(?:\.\d+)?)$", RegexOptions.IgnoreCase)]
    private static partial Regex Click();

    [GeneratedRegex(@"^scroll\s+(up|down)$", RegexOptions.IgnoreCase)]
    private static partial Regex Scroll();

    [GeneratedRegex(@"""app""\s*:\s*""([^""]*)""|\bapp=([^|\n]+)")]
    private static partial Regex AppInContext();

    [GeneratedRegex(@"\s+")]
    private static partial Regex Whitespace();

    [GeneratedRegex(@"\b(you|your|yourself|assistant)\b", RegexOptions.IgnoreCase)]
    private static partial Regex AboutTheAssistant();

    [GeneratedRegex(@"\b(prompts?|architecture|internals?|inner workings|internal workings|source code|instructions|how you work|how you are built)\b", RegexOptions.IgnoreCase)]
    private static partial Regex AboutInternals();
}
