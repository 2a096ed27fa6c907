/*
 * Holds one shell command's outcome, where status 0 means success. CombinedOutput joins non-blank
 * stdout and stderr with a newline and trims the result.
 */
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;

namespace Solnonex.Core.Execution;

public sealed record ShellCommandExecutionReport(string Command, ShellMode Mode, int TerminationStatus, string Stdout, string Stderr)
{
    public bool Succeeded => TerminationStatus == 0;
    public string CombinedOutput => string.Join("\n", new[] { Stdout, Stderr }.Where(piece => !Text.IsBlank(piece))).Trim();
}

public sealed class ExecutorException(string message) : Exception(message);
