/*
 * Classifies a user message through a model call as chat, command, clarify or danger. It validates
 * the fields that each mode requires in the JSON reply. EvaluateAsync sends the history and text
 * to Module07 and parses the reply with ParseGateResponse. An unusable reply becomes a clarify
 * result carrying a busy message. For a command with no prior history, the user's trimmed text
 * replaces the model's command text.
 */
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Services;
using Solnonex.Core.Shared;
using System.Text.Json.Nodes;

namespace Solnonex.Core.Conversation;

public sealed record Module02Result(
    Module02Mode Mode,
    string? Response = null,
    string? CommandText = null,
    string? Question = null);

public sealed class ConversationServiceException(string message) : Exception(message);

public static class Module02
{
    /// <summary>
    /// Danger mode ignores whatever text the model returned and uses this fixed reply.
    /// </summary>
    private const string DangerResponseText = "I can't answer questions about Solnonex's internal workings or architecture. The chat is now locked — restart the app if you want to use Solnonex.";

    public static async Task<Module02Result> EvaluateAsync(string conversationHistory, string userText)
    {
        var jsonResponse = await Module07.EvaluateModule02Async(conversationHistory, userText).ConfigureAwait(false);
        if (ParseGateResponse(jsonResponse) is { } result)
        {
            return NormalizedGateResult(result, userText, conversationHistory);
        }

        return new Module02Result(Module02Mode.Clarify, Question: "We're currently experiencing high demand. Please try again in a moment.");
    }

    /// <summary>
    /// Returns null for blank text, a reply with no JSON object, an unrecognized mode or a missing
    /// required field. Only the first JSON object in the reply is read.
    /// </summary>
    public static Module02Result? ParseGateResponse(string? assistantText)
    {
        if (Text.IsBlank(assistantText))
        {
            return null;
        }

        var obj = JsonHelpers.ParseObject(LLMJSONSanitizer.ExtractFirstJSONObject(assistantText!));
        if (obj is null)
        {
            return null;
        }

        // The mode is trimmed but compared case-sensitively, so "Chat" yields null.
        var mode = Text.Trimmed(JsonHelpers.GetString(obj, "mode")) switch
        {
            "chat" => Module02Mode.Chat,
            "command" => Module02Mode.Command,
            "clarify" => Module02Mode.Clarify,
            "danger" => Module02Mode.Danger,
            _ => (Module02Mode?)null
        };
        if (mode is null)
        {
            return null;
        }

        var response = NormalizedString(obj, "response");
        var command = NormalizedString(obj, "command_text");
        var question = NormalizedString(obj, "question");

        // Chat needs a response, command needs a response and command_text, clarify needs a
        // question, and danger needs nothing. Any extra fields present are kept as they are.
        var valid = mode == Module02Mode.Chat ? response is not null
            : mode == Module02Mode.Command ? response is not null && command is not null
            : mode == Module02Mode.Clarify ? question is not null
            : mode == Module02Mode.Danger;

        if (!valid)
        {
            return null;
        }

        return mode == Module02Mode.Danger
            ? new Module02Result(mode.Value, Response: DangerResponseText)
            : new Module02Result(mode.Value, Response: response, CommandText: command, Question: question);
    }

    /// <summary>
    /// A whitespace-only value becomes null, so it counts as missing in the validity check.
    /// </summary>
    private static string? NormalizedString(JsonObject obj, string key)
    {
        var value = Text.Trimmed(JsonHelpers.GetString(obj, key));
        return value.Length > 0 ? value : null;
    }

    /// <summary>
    /// For example, with empty history, a command reply and user text " open notes ", CommandText
    /// becomes "open notes". Blank user text keeps the model's command.
    /// </summary>
    private static Module02Result NormalizedGateResult(Module02Result result, string userText, string conversationHistory)
    {
        if (result.Mode != Module02Mode.Command || !Text.IsBlank(conversationHistory))
        {
            return result;
        }

        var trimmedUserText = Text.Trimmed(userText);
        return result with { CommandText = trimmedUserText.Length == 0 ? result.CommandText : trimmedUserText };
    }
}
