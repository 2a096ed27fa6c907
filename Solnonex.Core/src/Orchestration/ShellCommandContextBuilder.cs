/*
 * Renders shell command reports as a tagged text block, with one shell_result per report inside
 * shell_context, and returns an empty string when there are no reports. The command, stdout and
 * stderr are each trimmed and capped at Limit characters. Module01EarlyExecutionOutcome keeps only
 * the first batch result passed to it.
 */
using Solnonex.Core.Execution;
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;

namespace Solnonex.Core.Orchestration;

public static class ShellCommandContextBuilder
{
    private const int Limit = 1600;

    public static string PromptBlock(IReadOnlyList<ShellCommandExecutionReport> reports) =>
        reports.Count == 0 ? "" : $"<shell_context>\n{string.Join("\n", reports.Select(ShellResultBlock))}\n</shell_context>";

    private static string ShellResultBlock(ShellCommandExecutionReport report)
    {
        string mode = report.Mode switch { ShellMode.Background => "background", ShellMode.Pty => "pty", _ => "visibleTerminal" };
        // The empty check runs before trimming, so output made only of whitespace reaches Compact
        // and comes out as an empty section rather than "(empty)".
        return $"<shell_result>\n<command>\n{Compact(report.Command)}\n</command>\n<mode>\n{mode}\n</mode>\n<exit_status>\n{Text.Invariant(report.TerminationStatus)}\n</exit_status>\n<stdout>\n{Compact(report.Stdout.Length == 0 ? "(empty)" : report.Stdout)}\n</stdout>\n<stderr>\n{Compact(report.Stderr.Length == 0 ? "(empty)" : report.Stderr)}\n</stderr>\n</shell_result>";
    }

    private static string Compact(string value)
    {
        string trimmed = value.Trim();
        if (trimmed.Length <= Limit) return trimmed;
        // This cut avoids splitting a surrogate pair. With 2000 characters and a high surrogate at
        // index 1599, 1599 characters plus "…" are kept.
        int count = char.IsHighSurrogate(trimmed[Limit - 1]) ? Limit - 1 : Limit;
        return trimmed[..count] + "…";
    }
}

public sealed class Module01EarlyExecutionOutcome
{
    public BatchExecutionResult? Result { get; private set; }
    /// <summary>
    /// ??= stores only the first result, and later calls are ignored.
    /// </summary>
    public void Record(BatchExecutionResult result) => Result ??= result;
}
