/*
 * Builds corrective retry text for an action whose coordinates fall outside the 0 to 1000 grid.
 * Make picks a checker by action type. ScrollAreaProblems parses the scrollArea JSON rectangle,
 * and PointProblems reads flat point keys; each returns readable problem lines. Only when at least
 * one problem exists does Render wrap them, numbered, together with an echo of the rejected
 * parameters and the grid rule; otherwise Make returns null.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Shared;
using Math = System.Math;

namespace Solnonex.Core.LLM.Router;

/// <summary>
/// Concrete feedback for an agent_auto corrective retry: names the actual
/// value, the broken sum, and which side of the screen was crossed.
/// Returns null when no coordinate problem is found.
/// </summary>
public static class Module01CoordinateRetryFeedback
{
    /// <summary>
    /// Shared limit of the normalized grid, used both in the checks and in every message, so the
    /// feedback always quotes the bound it enforced.
    /// </summary>
    private const int UpperBound = 1000;

    public static string? Make(
        string actionType, IReadOnlyDictionary<string, string> parameters)
    {
        // Any other action type yields an empty list, so Make returns null for it even if it
        // carries coordinates.
        List<string> problems = actionType switch
        {
            "scrollUpDown" => ScrollAreaProblems(parameters),
            "mouseLeftClick" or "mouseRightClick" or "mouseDoubleLeftClick" =>
                PointProblems(parameters, new[] { "x", "y" }),
            "mouseDragAndDrop" =>
                PointProblems(parameters, new[] { "fromX", "fromY", "toX", "toY" }),
            _ => new List<string>()
        };
        // The null result is what tells the caller there is no coordinate problem to report.
        return problems.Count > 0 ? Render(actionType, parameters, problems) : null;
    }

    private static List<string> ScrollAreaProblems(
        IReadOnlyDictionary<string, string> parameters)
    {
        List<string> problems = new();
        // If the key is missing, the text is not a JSON object, or any of the four fields is
        // absent or non-numeric, nothing is reported at all, and Make returns null for the scroll.
        if (!parameters.TryGetValue("scrollArea", out string? raw)
            || JsonHelpers.ParseObject(raw) is not { } rectangle
            || Number(rectangle, "x") is not { } left
            || Number(rectangle, "y") is not { } top
            || Number(rectangle, "width") is not { } width
            || Number(rectangle, "height") is not { } height)
            return problems;

        if (!InRange(left))
            problems.Add(
                $"scrollArea.x was {Compact(left)} — it must be between 0 and {UpperBound}.");
        if (!InRange(top))
            problems.Add(
                $"scrollArea.y was {Compact(top)} — it must be between 0 and {UpperBound}.");
        // Zero counts as a problem here, so an empty rectangle is rejected as well as a negative
        // one.
        if (width <= 0)
            problems.Add(
                $"scrollArea.width was {Compact(width)} — it must be greater than 0.");
        if (height <= 0)
            problems.Add(
                $"scrollArea.height was {Compact(height)} — it must be greater than 0.");
        // The width > 0 guard keeps a bad width to its own message. For example, x=947 and
        // width=100 sum to 1047, which exceeds 1000 and produces the right-edge message.
        if (width > 0 && left + width > UpperBound)
            problems.Add(
                $"scrollArea.x + scrollArea.width was {Compact(left)} + {Compact(width)} = {Compact(left + width)}, " +
                $"but that sum must not exceed {UpperBound}. The rectangle ran off the right edge of the screen.");
        if (height > 0 && top + height > UpperBound)
            problems.Add(
                $"scrollArea.y + scrollArea.height was {Compact(top)} + {Compact(height)} = {Compact(top + height)}, " +
                $"but that sum must not exceed {UpperBound}. The rectangle ran off the bottom edge of the screen.");
        return problems;
    }

    private static List<string> PointProblems(
        IReadOnlyDictionary<string, string> parameters, string[] keys)
    {
        List<string> problems = new();
        foreach (string key in keys)
        {
            // Keys that are missing or unparseable are skipped rather than reported, so only
            // values that parse can fail the range check.
            if (!parameters.TryGetValue(key, out string? raw) || Text.ParseDouble(raw) is not { } value)
                continue;
            if (!InRange(value))
                problems.Add($"{key} was {Compact(value)} — it must be between 0 and {UpperBound}.");
        }
        return problems;
    }

    private static string Render(string actionType,
        IReadOnlyDictionary<string, string> parameters, List<string> problems)
    {
        // Problems are numbered from 1, in the order the checks added them.
        string listed = string.Join("\n",
            problems.Select((problem, index) => $"{index + 1}. {problem}"));
        return "Your answer for THIS SAME step was rejected before execution. "
             + "Nothing was clicked, scrolled or changed — the screen and the "
             + "memory below are exactly as they were. This is a retry of the "
             + "same step, not a new one.\n\n"
             + $"Your rejected answer:\n{RejectedAnswerLine(actionType, parameters)}\n\n"
             + $"Why it was rejected:\n{listed}\n\n"
             + "The rule you broke:\n"
             + $"All coordinates are normalized to a 0...{UpperBound} grid, where 0 is the left/top edge and "
             + $"{UpperBound} is the right/bottom edge of the screen. For scrollUpDown, scrollArea.x and "
             + "scrollArea.y are the LEFT and TOP edge of the rectangle, not its center, so "
             + $"x + width and y + height must each stay at or below {UpperBound}.\n\n"
             + "Answer this step again with corrected coordinates. Do not repeat the rejected numbers.";
    }

    private static string RejectedAnswerLine(
        string actionType, IReadOnlyDictionary<string, string> parameters)
    {
        List<string> fields = new() { $"actionType={actionType}" };
        // Fields appear in a fixed order and only when present, whatever the action type, so a
        // click that carries a stray scrollArea still echoes it.
        if (parameters.TryGetValue("scrollArea", out string? scrollArea))
            fields.Add($"scrollArea={scrollArea}");
        if (parameters.TryGetValue("direction", out string? direction))
            fields.Add($"direction={direction}");
        foreach (string key in new[] { "x", "y", "fromX", "fromY", "toX", "toY" })
        {
            if (parameters.TryGetValue(key, out string? value))
                fields.Add($"{key}={value}");
        }
        if (parameters.TryGetValue("intent", out string? intent))
            fields.Add($"intent={intent}");
        return string.Join(" | ", fields);
    }

    private static bool InRange(double value)
    {
        // The value is truncated toward zero before the comparison, so -0.5 becomes 0 and 1000.9
        // becomes 1000, and both count as in range. NaN fails both comparisons and is out of
        // range.
        double whole = Math.Truncate(value);
        return whole >= 0 && whole <= UpperBound;
    }

    /// <summary>
    /// Accepts a JSON number or a string holding a number. A missing key, a null, a boolean or a
    /// nested node all give null.
    /// </summary>
    private static double? Number(JsonObject source, string key) =>
        source[key] switch
        {
            JsonValue value when value.TryGetValue(out double number) => number,
            JsonValue value when value.TryGetValue(out string? text) => Text.ParseDouble(text),
            _ => null
        };

    /// <summary>Formats a normalized coordinate as the model would plausibly
    /// see it: integral values without a trailing ".0", so the feedback quotes
    /// the same "947" the model wrote.</summary>
    private static string Compact(double value) =>
        value == Math.Round(value) && Math.Abs(value) < 1e15
            ? ((long)value).ToString(CultureInfo.InvariantCulture)
            : value.ToString("G6", CultureInfo.InvariantCulture);
}
