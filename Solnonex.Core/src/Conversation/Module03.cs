/*
 * Maintains a rolling conversation summary. UpdateSummaryAsync sends the existing summary and the
 * newest turn to Module07 and returns the parsed replacement. Unlike the gate parser, every
 * failure throws ConversationServiceException instead of returning null.
 */
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Services;
using Solnonex.Core.Shared;

namespace Solnonex.Core.Conversation;

public sealed record ConversationTurn(string Role, string Text);

public static class Module03
{
    public static async Task<string> UpdateSummaryAsync(string existingSummary, ConversationTurn newTurn)
    {
        var jsonResponse = await Module07.UpdateModule03Async(existingSummary, newTurn.Role, newTurn.Text).ConfigureAwait(false);
        return ParseSummary(jsonResponse);
    }

    /// <summary>
    /// The checks run in order: a blank reply, no JSON object, no summary field and a
    /// whitespace-only summary each throw with their own message.
    /// </summary>
    public static string ParseSummary(string? assistantText)
    {
        if (Text.IsBlank(assistantText))
        {
            throw new ConversationServiceException("Module03 response invalid: response was empty");
        }

        var obj = JsonHelpers.ParseObject(LLMJSONSanitizer.ExtractFirstJSONObject(assistantText!))
            ?? throw new ConversationServiceException("Module03 response invalid: module03 response is not a JSON object");
        var raw = JsonHelpers.GetString(obj, "summary")
            ?? throw new ConversationServiceException("Module03 response invalid: missing field: summary");
        var summary = Text.Trimmed(raw);
        if (summary.Length == 0)
        {
            throw new ConversationServiceException("Module03 response invalid: field 'summary' is empty");
        }

        return summary;
    }
}
