using System;
using System.Collections.Concurrent;
using Solnonex.Core.Actions;
using Solnonex.Core.Shared;

namespace Solnonex.Core.Platform;

/// <summary>Where a shell command is launched.</summary>
public enum ShellMode
{
    /// <summary>Silent pipe-captured process.</summary>
    Background,
    /// <summary>
    /// Pty and VisibleTerminal are the other launch surfaces besides a background process.
    /// </summary>
    Pty,
    VisibleTerminal,
}

/// <summary>Outcome of one shell command.</summary>
public sealed record ShellProcessResult(int ExitCode, string Stdout, string Stderr);

public interface IShellHost
{
    /// <summary>
    /// The timeout bounds the run; a timed-out command reports a non-zero exit code and the output
    /// it gave instead of throwing.
    /// </summary>
    ShellProcessResult Run(string command, ShellMode mode, TimeSpan timeout);

    /// <summary>Launch into a user-visible command-line surface.</summary>
    ShellProcessResult RunVisibleTerminal(string command, TimeSpan timeout);
}
