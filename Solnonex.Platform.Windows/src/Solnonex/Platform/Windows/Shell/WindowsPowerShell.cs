using System.Diagnostics;

namespace Solnonex.Platform.Windows.Shell;

/// <summary>
/// Runs the built-in PowerShell without profiles and with a process-scoped RemoteSigned execution
/// policy, leaving machine-wide execution-policy settings unchanged.
/// </summary>
internal static class WindowsPowerShell
{
    private static string ExecutablePath
    {
        get
        {
            string system = Path.Combine(Environment.SystemDirectory, "WindowsPowerShell", "v1.0", "powershell.exe");
            // If the file is not in the system folder, the bare name is resolved through the
            // normal executable search instead.
            return File.Exists(system) ? system : "powershell.exe";
        }
    }

    public static ProcessStartInfo PrepareStart()
    {
        ProcessStartInfo info = new(ExecutablePath)
        {
            UseShellExecute = false,
        };

        info.ArgumentList.Add("-NoLogo");
        info.ArgumentList.Add("-NoProfile");
        // Passing the policy on the command line applies it to this process only.
        info.ArgumentList.Add("-ExecutionPolicy");
        info.ArgumentList.Add("RemoteSigned");
        return info;
    }
}
