/*
 * Runs a command through PowerShell in one of two ways: hidden, with redirected pipes, or in a
 * visible console that reports its results through three temporary files. Both paths stop waiting
 * at the given timeout and then report status 124 unless a real status is available. Process start
 * failures surface as InvalidOperationException, and the working directory is the user profile.
 */
using System.Diagnostics;
using System.Text;
using Solnonex.Core.Execution;
using Solnonex.Core.Platform;

namespace Solnonex.Platform.Windows.Shell;

/// <summary>Windows shell host that starts PowerShell processes.</summary>
public sealed class WindowsShellHost : IShellHost
{
    /// <summary>Maximum time to wait for stdout and stderr to finish after a process exits.</summary>
    private static readonly TimeSpan OutputGraceAfterExit = TimeSpan.FromSeconds(1);

    /// <summary>Polling interval for the visible terminal status file.</summary>
    private static readonly TimeSpan VisibleStatusPollInterval = TimeSpan.FromSeconds(0.2);

    /// <summary>Command status used when a command exceeds its duration cap.</summary>
    private const int TimedOutStatus = 124;

    /// <inheritdoc />
    public ShellProcessResult Run(string command, ShellMode mode, TimeSpan timeout)
    {
        var start = WindowsPowerShell.PrepareStart();
        start.CreateNoWindow = true;
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        start.StandardOutputEncoding = Encoding.UTF8;
        start.StandardErrorEncoding = Encoding.UTF8;
        start.WorkingDirectory = HomeDirectory();
        // Only the Pty mode leaves out -NonInteractive.
        if (mode != ShellMode.Pty)
            start.ArgumentList.Add("-NonInteractive");
        start.ArgumentList.Add("-Command");
        start.ArgumentList.Add(PowerShellScripts.BackgroundScript(command));

        using var process = StartProcess(start);

        // Closing stdin at once gives the script end of input instead of leaving it blocked on a
        // read.
        process.StandardInput.Close();

        // Both streams are drained asynchronously before waiting, so a process that fills one pipe
        // buffer cannot stall while WaitForExit waits for it.
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        var finished = process.WaitForExit(timeout);
        if (!finished)
        {
            try
            {
                // Any exception here is ignored because the process may already have exited
                // between the wait and the kill.
                process.Kill(entireProcessTree: true);
            }
            catch (Exception)
            {
                // Ignored: already exited.
            }
        }
        // This waits at most one second for the reads, and a stream not finished by then yields an
        // empty string.
        Task.WhenAll(output, error).Wait(OutputGraceAfterExit);
        return new ShellProcessResult(
            finished ? process.ExitCode : TimedOutStatus,
            output.IsCompletedSuccessfully ? output.Result : "",
            error.IsCompletedSuccessfully ? error.Result : "");
    }

    /// <inheritdoc />
    public ShellProcessResult RunVisibleTerminal(string command, TimeSpan timeout)
    {
        // A new GUID names each run's three files, so separate calls never share them.
        var run = Guid.NewGuid().ToString("D");
        var tempDir = Path.GetTempPath();
        var stdoutFile = Path.Combine(tempDir, "solnonex-shell-visible-" + run + ".stdout.txt");
        var stderrFile = Path.Combine(tempDir, "solnonex-shell-visible-" + run + ".stderr.txt");
        var statusFile = Path.Combine(tempDir, "solnonex-shell-visible-" + run + ".status.txt");

        var start = WindowsPowerShell.PrepareStart();
        start.CreateNoWindow = false;
        start.WorkingDirectory = HomeDirectory();
        // -NoExit keeps the console open after the command, so completion is usually detected
        // through the status file rather than process exit.
        start.ArgumentList.Add("-NoExit");
        start.ArgumentList.Add("-Command");
        start.ArgumentList.Add(PowerShellScripts.VisibleTerminalScript(command, stdoutFile, stderrFile, statusFile));

        using var process = StartProcess(start);

        // Wait for the status file or the process to exit, giving up after the timeout.
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed < timeout)
        {
            // The loop ends on whichever comes first: the status file appearing, the process
            // exiting, or the timeout, checking every 0.2 seconds.
            if (File.Exists(statusFile) || process.HasExited) break;
            Thread.Sleep(VisibleStatusPollInterval);
        }

        var status = TimedOutStatus;
        var statusText = ReadFile(statusFile);
        // The status comes from the trimmed status file text (for example "0\r\n" becomes 0),
        // otherwise from the exit code if the process has exited, otherwise it stays 124.
        if (statusText is not null && int.TryParse(statusText.Trim(), out var parsed))
            status = parsed;
        else if (process.HasExited)
            status = process.ExitCode;

        var result = new ShellProcessResult(status, ReadFile(stdoutFile) ?? "", ReadFile(stderrFile) ?? "");
        // After a timeout with the console still open and no status file, the files are left in
        // place.
        if (File.Exists(statusFile) || process.HasExited)
        {
            foreach (var file in new[] { stdoutFile, stderrFile, statusFile })
            {
                try { File.Delete(file); } catch (Exception) { /* Ignored: best effort */ }
            }
        }

        return result;
    }

    private static Process StartProcess(ProcessStartInfo start)
    {
        try
        {
            // A null return and a Win32Exception both become InvalidOperationException.
            return Process.Start(start) ?? throw new InvalidOperationException("Could not start PowerShell.");
        }
        catch (System.ComponentModel.Win32Exception error)
        {
            throw new InvalidOperationException("Could not start PowerShell: " + error.Message, error);
        }
    }

    private static string HomeDirectory() =>
        Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

    private static string? ReadFile(string path)
    {
        try
        {
            if (!File.Exists(path)) return null;
            // The file is shared for ReadWrite and Delete so it can be read while PowerShell still
            // holds it open; a missing file or any failure returns null.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream, detectEncodingFromByteOrderMarks: true))
                return reader.ReadToEnd();
        }
        catch (Exception)
        {
            return null;
        }
    }
}
