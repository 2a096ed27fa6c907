/*
 * Turns a Module 04 request into trimmed, non-empty memory text. The request goes to Module07, and
 * the reply is parsed here. Parsing accepts a bare JSON object with a `memory` field, or an object
 * pulled from surrounding text by `LLMJSONSanitizer.ExtractFirstJSONObject`. It also accepts a
 * chat completion envelope, where the first tool call's arguments are searched before the message
 * content. If no usable text is found, it throws `Module04Exception`.
 */
namespace Solnonex.Core.LLM.MemoryWriter;

using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Services;
using Solnonex.Core.Shared;

/// <summary>
/// Module 04 request payload.
/// </summary>
public sealed record Module04Request(
    IReadOnlyList<string> ExecutionHistory,
    IReadOnlyList<string> PreviousMemories,
    string? RuntimeContext = null);

/// <summary>
/// Raised when Module 04 returns an unparseable response or one without a non-empty
/// <c>memory</c> text.
/// </summary>
public sealed class Module04Exception : Exception
{
    public Module04Exception(string detail)
        : base($"Module 04 response invalid: {detail}")
    {
    }
}

/// <summary>
/// Module 04 dispatch and response parsing.
/// </summary>
public static class Module04
{
    /// <summary>
    /// Generates Module 04 memory text.
    /// </summary>
    public static async Task<string> GenerateModule04TextAsync(Module04Request request)
    {
        var response = await Module07.GenerateModule04TextAsync(request).ConfigureAwait(false);
        return ParseModule04Response(response);
    }

    /// <summary>
    /// Extracts the non-empty memory text from a Module 04 response: a bare JSON object with
    /// <c>memory</c>, optionally wrapped in fallback text, or a chat completion envelope
    /// whose <c>tool_calls[0].function.arguments</c> (then <c>message.content</c>) holds it.
    /// </summary>
    public static string ParseModule04Response(string assistantText)
    {
        var trimmed = assistantText.Trimmed();
        if (trimmed.Length == 0)
        {
            throw new Module04Exception("response was empty");
        }

        // The whole text is parsed as JSON first; the sanitizer's extraction is tried only when
        // that yields null.
        var mem = ExtractModule04Text(trimmed)
                  ?? ExtractModule04Text(LLMJSONSanitizer.ExtractFirstJSONObject(trimmed));
        if (mem == null)
        {
            throw new Module04Exception("missing field: memory");
        }

        var text = mem.Trimmed();
        // A `memory` field holding only whitespace arrives here as an empty string rather than
        // null, so it is reported as empty, not missing.
        if (text.Length == 0)
        {
            throw new Module04Exception("field 'memory' is empty");
        }

        return text;
    }

    /// <summary>
    /// Returns null when the text is not a JSON object or no `memory` is found; it recurses into
    /// string fields that themselves hold JSON.
    /// </summary>
    private static string? ExtractModule04Text(string text)
    {
        var obj = JsonHelpers.ParseObject(text);
        if (obj == null)
        {
            return null;
        }

        // A `memory` field takes priority over envelope fields in the same object, and even an
        // empty value stops the search here.
        var memory = JsonHelpers.GetString(obj, "memory");
        if (memory != null)
        {
            return memory.Trimmed();
        }

        if (obj["choices"] is JsonArray choices
            && choices.Count > 0
            && choices[0] is JsonObject choice
            && choice["message"] is JsonObject message)
        {
            var arguments = ToolCallArguments(message);
            if (arguments != null)
            {
                // The arguments string can itself be an envelope, since the same extractor is
                // applied recursively.
                var nested = ExtractModule04Text(arguments)
                             ?? ExtractModule04Text(LLMJSONSanitizer.ExtractFirstJSONObject(arguments));
                if (nested != null)
                {
                    return nested;
                }
            }

            // Content is consulted only when tool call arguments are absent or produce no memory.
            if (JsonHelpers.GetString(message, "content") is { } content)
            {
                return ExtractModule04Text(content)
                       ?? ExtractModule04Text(LLMJSONSanitizer.ExtractFirstJSONObject(content));
            }
        }

        return null;
    }

    private static string? ToolCallArguments(JsonObject message)
    {
        // Only the first tool call is examined; any later ones are ignored.
        if (message["tool_calls"] is JsonArray toolCalls
            && toolCalls.Count > 0
            && toolCalls[0] is JsonObject toolCall
            && toolCall["function"] is JsonObject function)
        {
            return JsonHelpers.GetString(function, "arguments");
        }

        return null;
    }
}
