/*
 * Builds PowerShell script text that wraps a command so its exit status can be read. Both scripts
 * silence progress output and switch output to UTF-8 without a BOM. The background script turns
 * PowerShell's success state into a process exit code. The visible-terminal script echoes errors
 * in red while logging them to a file, tees other output to a stdout file, then writes the status
 * through a temp file and a rename.
 */
using System.Text;

namespace Solnonex.Core.Execution;

public static class PowerShellScripts
{
    private const string Prelude =
        "$ProgressPreference='SilentlyContinue'\n" +
        "$SolnonexUtf8=New-Object System.Text.UTF8Encoding $false\n" +
        "try { [Console]::OutputEncoding=$SolnonexUtf8 } catch {}\n" +
        "$OutputEncoding=$SolnonexUtf8\n";

    /// <summary>
    /// True when the latest error record came from a native program's stderr. The scripts treat
    /// that case as success when no non-zero exit code was set.
    /// </summary>
    private const string LastErrorCameFromAProgram =
        "($Error.Count -gt 0 -and \"$($Error[0].FullyQualifiedErrorId)\" -like 'NativeCommandError*')";

    /// <summary>
    /// The precedence is: $? true gives 0; otherwise a non-zero $LASTEXITCODE is passed through, so
    /// a program exiting 3 gives 3; then native stderr noise gives 0; otherwise 1. The newline
    /// after the command keeps these checks on their own line.
    /// </summary>
    public static string BackgroundScript(string command)
    {
        return Prelude +
            command +
            "\nif ($?) { exit 0 }\n" +
            "if ($LASTEXITCODE) { exit $LASTEXITCODE }\n" +
            $"if {LastErrorCameFromAProgram} {{ exit 0 }}\n" +
            "exit 1\n";
    }

    public static string VisibleTerminalScript(string command, string stdoutPath, string stderrPath, string statusPath)
    {
        return
            "$ProgressPreference='SilentlyContinue'\n" +
            "$SolnonexUtf8=New-Object System.Text.UTF8Encoding $false\n" +
            "try { [Console]::OutputEncoding=$SolnonexUtf8 } catch {}\n" +
            "$OutputEncoding=$SolnonexUtf8\n" +
            "$global:SolnonexSucceeded = $false\n" +
            $"$SolnonexErrors = New-Object System.IO.StreamWriter -ArgumentList {Quote(stderrPath)}, $false, $SolnonexUtf8\n" +
            "$SolnonexErrors.AutoFlush = $true\n" +
            "function SolnonexWriteError($text) {\n" +
            "  $SolnonexErrors.WriteLine($text)\n" +
            "  Write-Host $text -ForegroundColor Red\n" +
            "}\n" +
            "try {\n" +
            "  & {\n" +
            command +
            "\n    $global:SolnonexSucceeded = $?\n" +
            "  } 2>&1 | ForEach-Object {\n" +
            "    if ($_ -is [System.Management.Automation.ErrorRecord]) { SolnonexWriteError $_.ToString() } else { $_ }\n" +
            $"  }} | Tee-Object -LiteralPath {Quote(stdoutPath)}\n" +
            "} catch {\n" +
            "  SolnonexWriteError ($_ | Out-String)\n" +
            "}\n" +
            "$SolnonexErrors.Dispose()\n" +
            $"$SolnonexStatus = if ($global:SolnonexSucceeded) {{ 0 }} elseif ($LASTEXITCODE) {{ $LASTEXITCODE }} elseif {LastErrorCameFromAProgram} {{ 0 }} else {{ 1 }}\n" +
            $"Set-Content -LiteralPath {Quote(statusPath + ".tmp")} -Value $SolnonexStatus -NoNewline -Encoding ASCII\n" +
            $"Move-Item -LiteralPath {Quote(statusPath + ".tmp")} -Destination {Quote(statusPath)} -Force\n";
    }

    /// <summary>
    /// Makes a single-quoted PowerShell literal by doubling embedded quotes, so O'Brien becomes
    /// 'O''Brien'.
    /// </summary>
    public static string Quote(string value) => "'" + value.Replace("'", "''") + "'";
}
