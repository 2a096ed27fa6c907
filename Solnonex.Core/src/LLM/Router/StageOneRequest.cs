namespace Solnonex.Core.LLM.Router;

using System.Linq;
using Solnonex.Core.Screenshots;
using Solnonex.Core.Shared;

/// <summary>
/// Immutable per-<c>RunStep</c> Module 01 request payload. The Previous Decisions
/// serialization lives here.
/// </summary>
public sealed record StageOneRequest
{
    public required string UserGoal { get; init; }
    public required int StepNumber { get; init; }
    public required IReadOnlyList<string> MemoryHistory { get; init; }
    public required IReadOnlyList<StageOneResponse> Module01PreviousDecisions { get; init; }
    public required IReadOnlyList<Module01PersistentNote> PersistentNotes { get; init; }
    public string? ShellContext { get; init; }
    public string? LastUserAnswer { get; init; }
    public string? AxScrollContext { get; init; }
    public string? FailureContext { get; init; }
    public string? CurrentCursorPosition { get; init; }
    public required Module01ScreenshotContext ScreenshotContext { get; init; }

    /// <summary>
    /// Last ≤3 Module 01 decisions for prompt context; <c>null</c> when there are no prior
    /// decisions yet.
    /// </summary>
    public string? Module01PreviousDecisionsBlock()
    {
        // TakeLast keeps input order, so the window runs oldest to newest and lines up with the
        // age labels; with five decisions, entries three to five are kept.
        var window = Module01PreviousDecisions.TakeLast(3).ToList();
        if (window.Count == 0)
        {
            return null;
        }

        // AgeLabels returns exactly window.Count labels for counts one to three, so ages[index]
        // stays in range.
        var ages = AgeLabels(window.Count);
        var lastIndex = window.Count - 1;
        var blocks = new List<string>();
        for (var index = 0; index < window.Count; index++)
        {
            // Only the newest entry gets the last-entry flag, even if an older one renders empty
            // and is skipped.
            var rendered = window[index].Module01DecisionBlock(ages[index], index == lastIndex);
            if (rendered.Length > 0)
            {
                blocks.Add(IndentBlock(rendered, "  "));
            }
        }

        // Every decision may render to an empty string, so the list can still be empty here and no
        // empty wrapper is emitted.
        if (blocks.Count == 0)
        {
            return null;
        }

        return "<previous_decisions>\n" + string.Join("\n\n", blocks) + "\n</previous_decisions>";
    }

    /// <summary>
    /// CRITICAL MEMORIES block — Module 01's own pinned notes, block form. Distinct from
    /// <see cref="Module01PreviousDecisionsBlock"/>: its <c>note</c> values live in a
    /// trimmed 3-deep window, while pinned notes are preserved across the whole run.
    /// <c>null</c> when nothing was pinned yet.
    /// </summary>
    public string? Module01PersistentNotesBlock()
    {
        if (PersistentNotes.Count == 0)
        {
            return null;
        }

        var lines = PersistentNotes.Select(note =>
            $"<note step=\"{Text.Invariant(note.Step)}\">\n" +
            $"  {StageOneResponse.XmlBlockValue(note.Value)}\n" +
            "</note>");

        return "<persistent_notes>\n" +
               "<!-- Notes you wrote yourself in earlier steps, marked as important to remember -->\n" +
               string.Join("\n", lines) + "\n" +
               "</persistent_notes>";
    }

    public StageOneRequest ReplacingFailureContext(string newFailureContext)
    {
        // Blank parts are dropped, so a blank new context leaves the old one alone and a blank old
        // one adds no leading separator.
        var parts = new[] { FailureContext, newFailureContext }.Where(part => !part.IsBlank());
        return this with { FailureContext = string.Join("\n\n", parts) };
    }

    private static string IndentBlock(string raw, string prefix)
    {
        // Empty lines stay unprefixed so blank separators inside a decision carry no trailing
        // spaces.
        return string.Join("\n", raw.Split('\n').Select(line => line.Length == 0 ? "" : prefix + line));
    }

    private static string[] AgeLabels(int count) => count switch
    {
        1 => ["latest"],
        2 => ["oldest", "latest"],
        _ => ["oldest", "middle", "latest"]
    };
}
