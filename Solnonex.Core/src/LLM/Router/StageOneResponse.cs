using Solnonex.Core.Actions;
using Solnonex.Core.Shared;

namespace Solnonex.Core.LLM.Router;

/// <summary>
/// A validated Module01 decision: the chosen action, the thought process
/// that produced it, and any info relayed for later steps.
/// </summary>
public sealed class StageOneResponse
{
    public StageOneResponse(
        DirectAction? directAction = null,
        string? thoughtProcess = null,
        ImportantInfoForFutureSteps? importantInfoForFutureSteps = null)
    {
        DirectAction = directAction;
        ThoughtProcess = thoughtProcess;
        ImportantInfoForFutureSteps = importantInfoForFutureSteps;
    }

    /// <summary>The chosen action, ready to execute.</summary>
    public DirectAction? DirectAction { get; }

    /// <summary>
    /// The chain of thought that produced this decision. May be null.
    /// </summary>
    public string? ThoughtProcess { get; }

    /// <summary>Important facts relayed for future steps.</summary>
    public ImportantInfoForFutureSteps? ImportantInfoForFutureSteps { get; }

    /// <summary>
    /// Module01's XML output for the conversation history: the planned action
    /// and, when <paramref name="includeThoughtProcess"/> is true, the
    /// whitespace-collapsed thought process.
    /// </summary>
    public string Module01DecisionBlock(string? age = null, bool includeThoughtProcess = true)
    {
        // The age is inserted unescaped, so it must not contain quotes or markup.
        var ageAttribute = age is null ? "" : " age=\"" + age + "\"";
        var collapsedThought = CollapsedWhitespace(ThoughtProcess);
        // Collapsing joins multi-line reasoning onto one line; null thought renders as "null".
        var thoughtProcess = includeThoughtProcess ? "\n\n<thought_process>" + XmlBlockValue(collapsedThought) + "</thought_process>" : "";
        return "<decision" + ageAttribute + ">\n\n" + Module01PlannedActionBlock() + thoughtProcess + "\n</decision>";
    }

    /// <summary>
    /// Short label for history/debug output: "intent", else
    /// "message", "question", "text", "command", or "actionType".
    /// </summary>
    public string Module01StepIntentValue
    {
        get
        {
            if (DirectAction is null) return "";
            // This priority differs from the rationale keys: "reason" is skipped and "text" and
            // "command" are added.
            foreach (var key in new[] { "intent", "message", "question", "text", "command" })
            {
                if (DirectAction.Parameters.TryGetValue(key, out var value) && Text.Trimmed(value).Length > 0)
                    return Text.Trimmed(value);
            }
            return DirectAction.ActionType;
        }
    }

    /// <summary>"reason" when present and non-blank, otherwise the stored rationale.</summary>
    public string Module01ReasonValue
    {
        get
        {
            if (DirectAction is null) return "";
            if (DirectAction.Parameters.TryGetValue("reason", out var value) && Text.Trimmed(value).Length > 0)
                return Text.Trimmed(value);
            // The rationale already prefers "intent" over "reason", so this mainly matters when
            // both are set.
            return Text.Trimmed(DirectAction.Rationale);
        }
    }

    /// <summary>
    /// Matched by exact case-sensitive actionType, so a differently cased type keeps its app keys
    /// in the history.
    /// </summary>
    private static readonly HashSet<string> MouseActionTypesWithoutAppNoise = new()
    {
        "mouseLeftClick",
        "mouseRightClick",
        "mouseDoubleLeftClick",
        "mouseDragAndDrop",
        "scrollUpDown"
    };
    private static readonly HashSet<string> AppNoiseKeys = new() { "app", "bundleID", "targetApp", "confidence" };

    private string Module01PlannedActionBlock()
    {
        if (DirectAction is null)
        {
            return """
                          <planned_action>
                            <actionType>null</actionType>
                            <intent>null</intent>
                          </planned_action>
            """;
        }

        var lines = new List<string>
        {
            "              <planned_action>",
            "                <actionType>" + XmlBlockValue(DirectAction.ActionType) + "</actionType>"
        };
        var omitAppNoise = MouseActionTypesWithoutAppNoise.Contains(DirectAction.ActionType);
        var parameterElements = new List<string>();
        // Ordinal key order keeps the rendered history stable across runs regardless of dictionary
        // order.
        foreach (var entry in DirectAction.Parameters.OrderBy(static p => p.Key, StringComparer.Ordinal))
        {
            // App keys and confidence are dropped for pointer actions to keep the history focused
            // on the target.
            if (omitAppNoise && AppNoiseKeys.Contains(entry.Key)) continue;
            var value = Text.Trimmed(entry.Value);
            if (value.Length == 0) continue;
            // Keys are used as element names unescaped; only values are escaped.
            parameterElements.Add("                <" + entry.Key + ">" + XmlBlockValue(value) + "</" + entry.Key + ">");
        }
        if (parameterElements.Count > 0)
        {
            lines.Add("                <parameters>");
            lines.AddRange(parameterElements);
            lines.Add("                </parameters>");
        }
        lines.Add("              </planned_action>");
        return string.Join("\n", lines);
    }

    private static string? CollapsedWhitespace(string? value) =>
        value is null ? null : string.Join(' ', value.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries));

    public static string XmlBlockValue(string? value)
    {
        var text = Text.Trimmed(value);
        // Blank renders as the literal "null", matching the null planned-action block.
        if (text.Length == 0) return "null";
        // Ampersand is replaced first so the entities added for < and > are not escaped twice.
        return text
            .Replace("&", "&amp;")
            .Replace("<", "&lt;")
            .Replace(">", "&gt;");
    }
}
