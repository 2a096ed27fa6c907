/*
 * Implements the app-control environment on Windows: running apps come from top-level windows
 * filtered and attributed by WindowInspector, and launching tries, in order, activating a running
 * instance, an entry from the installed-app scan, a URI or existing file, then an executable
 * resolved through App Paths and PATH, throwing when nothing matches. Per-process details are
 * cached in appInfoCache, filled by ToRunningApp and pruned on each RunningApplications call. The
 * installed-app list merges Get-StartApps output with Start-menu shortcuts, is built under
 * scanGate on first use, and is then returned unchanged by every later call.
 */
using System.Buffers;
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;
using global::Windows.Win32;
using Microsoft.Win32;

namespace Solnonex.Platform.Windows.Apps;

/// <summary>
/// Windows implementation of the app-control environment, backed by raw Win32.
/// </summary>
public sealed class WindowsAppEnvironment : IAppEnvironment
{
    /// <see langword="App Path"/>s registration per executable, and the loader's own per-app search rules.
    const string AppPathsKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";

    /// The Settings app runs as this image but is launched through its protocol.
    const string SettingsExecutable = "systemsettings.exe";
    const string SettingsUri = "ms-settings:";

    /// Start-menu enrollment is cheap; <see langword="Get-StartApps"/>' startup is not.
    const int StartAppsTimeoutSeconds = 20;

    /// <summary>
    /// Name, identifier, packaged ID and path per pid, filled lazily by ToRunningApp; entries for
    /// pids missing from the latest RunningApplications pass are removed, so a reused pid is
    /// resolved again instead of showing the exited process's name.
    /// </summary>
    readonly ConcurrentDictionary<int, AppInfo> appInfoCache = new();
    /// <summary>
    /// Serializes ScanInstalledApps so concurrent first callers do not each start PowerShell; a
    /// waiting caller then gets the cached list.
    /// </summary>
    readonly object scanGate = new();
    /// <summary>
    /// Null until the first scan completes.
    /// </summary>
    IReadOnlyList<InstalledApp> scannedApps;

    /// <summary>
    /// Same shape as the identifiers ToRunningApp builds, so it can be compared with them:
    /// "C:\Apps\Foo.EXE" gives "foo.exe"; null when the process path is unknown.
    /// </summary>
    public string OwnIdentifier => Environment.ProcessPath is { } path ? Path.GetFileName(path).ToLowerInvariant() : null;

    /// <summary>
    /// Top-level, app-like windows across the whole session; each owning process
    /// appears once, by its first window.
    /// </summary>
    public IReadOnlyList<RunningApp> RunningApplications()
    {
        var frontmost = PInvoke.GetForegroundWindow();
        // Resolved with OwningProcessId, like the list below, so a Store app inside
        // ApplicationFrameHost compares equal to its own entry; 0 stands for no foreground window.
        var frontmostPid = frontmost.IsNull ? 0 : WindowInspector.OwningProcessId(frontmost);
        var seen = new HashSet<int>();
        var apps = new List<RunningApp>();

        // Windows arrive in z-order from the top, so the window kept for each process is its
        // topmost app window.
        foreach (var window in WindowInspector.TopLevelWindows())
        {
            if (!WindowInspector.IsAppWindow(window))
            {
                continue;
            }
            var pid = WindowInspector.OwningProcessId(window);
            // Add returns false for a pid already seen, so three windows of one process yield a
            // single entry.
            if (seen.Add(pid))
            {
                apps.Add(ToRunningApp(pid, pid == frontmostPid));
            }
        }

        // Drop cached names for processes that have exited; reused pids are then re-resolved.
        foreach (var pid in appInfoCache.Keys)
        {
            // The frontmost pid's entry is kept even when its window failed IsAppWindow, since it
            // was resolved for this call.
            if (!seen.Contains(pid) && pid != frontmostPid)
            {
                appInfoCache.TryRemove(pid, out _);
            }
        }

        return apps;
    }

    public RunningApp FrontmostApplication()
    {
        var window = PInvoke.GetForegroundWindow();
        // The foreground window's app is always reported as active; null when there is no
        // foreground window.
        return !window.IsNull ? ToRunningApp(WindowInspector.OwningProcessId(window), true) : null;
    }

    public bool Activate(RunningApp app)
    {
        // Activates the topmost app window of the pid; false when the process has only
        // filtered-out windows (owned, cloaked, untitled), letting callers fall back to launching.
        foreach (var window in WindowInspector.TopLevelWindows())
        {
            if (WindowInspector.IsAppWindow(window)
                && WindowInspector.OwningProcessId(window) == app.Pid)
            {
                return ForegroundActivator.Activate(window);
            }
        }
        return false;
    }

    public bool IsKnownIdentifier(string identifier)
    {
        var id = Text.Trimmed(identifier);
        if (id.Length == 0)
        {
            return false;
        }
        // Short-circuits in this order; the scan check may start PowerShell on first use, for up
        // to the timeout.
        return RunningApplications().Any(app => Matches(app, id))
            || ScannedIdentifier(id) != null
            || IsUri(id)
            || ResolveExecutable(id) != null;
    }

    public void LaunchIdentifier(string identifier)
    {
        var id = Text.Trimmed(identifier);
        if (id.Length == 0)
        {
            throw new InvalidOperationException("Empty app identifier.");
        }

        // Settings is launched by protocol, so its executable name is rewritten to the URI before
        // matching and launching.
        if (id.Equals(SettingsExecutable, StringComparison.OrdinalIgnoreCase))
        {
            id = SettingsUri;
        }

        // A running Settings app is matched by its executable even when asked for by protocol.
        var running = RunningApplications().FirstOrDefault(app => Matches(app, id))
            ?? (id.Equals(SettingsUri, StringComparison.OrdinalIgnoreCase)
                ? RunningApplications().FirstOrDefault(app => Matches(app, SettingsExecutable))
                : null);
        // A failed activation falls through to starting a new instance.
        if (running != null && Activate(running))
        {
            return;
        }
        // The scanned identifier is either an AppID or a full .lnk path; OpenInstalledApp handles
        // both.
        if (ScannedIdentifier(id) is { } scanned)
        {
            OpenInstalledApp(scanned);
            return;
        }
        // File.Exists also accepts paths relative to the current directory.
        if (IsUri(id) || File.Exists(id))
        {
            OpenWithShell(id);
            return;
        }
        if (ResolveExecutable(id) is { } path)
        {
            OpenWithShell(path);
            return;
        }
        throw new FileNotFoundException($"No application found for {identifier}.");
    }

    public void LaunchNamed(string appName)
    {
        var name = Text.Trimmed(appName);
        if (name.Length == 0)
        {
            throw new InvalidOperationException("Empty app name.");
        }

        // Exact, case-insensitive match on the display name, e.g. "Visual Studio Code", not on the
        // executable name.
        if (RunningApplications().FirstOrDefault(app => app.AppName.Equals(name, StringComparison.OrdinalIgnoreCase)) is { } running
            && Activate(running))
        {
            return;
        }
        // Matches the installed entry's name; for shortcuts that is the file name without ".lnk".
        if (ScanInstalledApps().FirstOrDefault(app => app.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) is { } installed)
        {
            OpenInstalledApp(installed.Identifier);
            return;
        }
        // ResolveExecutable appends ".exe", so a bare "notepad" can still resolve.
        if (ResolveExecutable(name) is { } path)
        {
            OpenWithShell(path);
            return;
        }
        throw new FileNotFoundException($"No application named {appName}.");
    }

    public IReadOnlyList<InstalledApp> ScanInstalledApps()
    {
        lock (scanGate)
        {
            if (scannedApps is { } cached)
            {
                return cached;
            }
            var apps = new List<InstalledApp>();
            // Start apps are added first, so name and identifier lookups prefer an AppID entry
            // over a same-named shortcut.
            apps.AddRange(ScanStartApps());
            apps.AddRange(ScanStartMenuShortcuts());
            scannedApps = apps;
            return apps;
        }
    }

    sealed record AppInfo(string Name, string Identifier, string PackagedAppId, string Path);

    RunningApp ToRunningApp(int processId, bool isActive)
    {
        // GetOrAdd may run this factory more than once for one pid under concurrent calls, but
        // only one result is stored.
        var info = appInfoCache.GetOrAdd(processId, static pid =>
        {
            var path = WindowInspector.ExecutablePath(pid);
            return new AppInfo(
                WindowInspector.DisplayName(pid, path),
                // Executable name is the stable bundle identifier.
                path is null ? null : Path.GetFileName(path).ToLowerInvariant(),
                WindowInspector.PackagedAppId(pid),
                path);
        });
        // Identifier is null when the executable path cannot be queried; such apps only match
        // through their packaged ID.
        return new RunningApp(info.Name, info.Identifier, processId, isActive) { AlternateBundleID = info.PackagedAppId };
    }

    /// <summary>
    /// Matches an identifier, which is the running executable's name
    /// for desktop apps and the AppUserModel ID for packaged apps.
    /// </summary>
    static bool Matches(RunningApp app, string identifier) =>
        identifier.Equals(app.BundleID, StringComparison.OrdinalIgnoreCase)
        || identifier.Equals(app.AlternateBundleID, StringComparison.OrdinalIgnoreCase)
        || (app.BundleID is { } id && identifier.Equals(
            Path.GetFileNameWithoutExtension(id), StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Returns the scanned entry's own identifier rather than the caller's casing.
    /// </summary>
    string ScannedIdentifier(string identifier) =>
        ScanInstalledApps().FirstOrDefault(app =>
            app.Identifier.Equals(identifier, StringComparison.OrdinalIgnoreCase))?.Identifier;

    /// .lnk shortcuts cannot be activated as applications and go through the shell; AppID
    /// entries (packaged apps, GUID-launched programs) use the shell applications namespace.
    static void OpenInstalledApp(string identifier)
    {
        if (identifier.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase))
        {
            OpenWithShell(identifier);
            return;
        }
        // explorer.exe with shell:AppsFolder\<AppID> launches the app by its AppUserModel ID;
        // UseShellExecute is off so explorer.exe itself is started and ArgumentList quotes the
        // argument.
        var startInfo = new ProcessStartInfo(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "explorer.exe"))
        {
            UseShellExecute = false,
        };
        startInfo.ArgumentList.Add($@"shell:AppsFolder\{identifier}");
        using var _ = Process.Start(startInfo);
    }

    /// <summary>ShellExecute — runs shortcuts, documents, folders, URIs and executables alike.</summary>
    static void OpenWithShell(string target)
    {
        try
        {
            var startInfo = new ProcessStartInfo(target) { UseShellExecute = true };
            using var _ = Process.Start(startInfo);
        }
        catch (System.ComponentModel.Win32Exception exception)
        {
            // Shell failures such as a missing file or no associated program surface as
            // InvalidOperationException with the target named.
            throw new InvalidOperationException($"Could not open {target}: {exception.Message}", exception);
        }
    }

    static bool IsUri(string value)
    {
        // A scheme needs at least two characters before the colon, so "C:\tools" (colon at index
        // 1) stays a path while "ms-settings:" (colon at 11, letters and a hyphen) is a URI; a
        // backslash before the colon also rules it out.
        var colon = value.IndexOf(':');
        return colon > 1 && value[..colon].All(
            character => char.IsAsciiLetterOrDigit(character) || character is '+' or '-' or '.');
    }

    /// <summary>
    /// Resolves an executable name or path through <see langword="App Paths"/> — the
    /// loader's own per-application search that covers apps outside PATH — then PATH.
    /// </summary>
    static string ResolveExecutable(string nameOrPath)
    {
        var trimmed = Text.Trimmed(nameOrPath);
        if (trimmed.Length == 0)
        {
            return null;
        }
        if (Path.IsPathFullyQualified(trimmed))
        {
            // Fully qualified paths are returned only if the file exists, without adding ".exe".
            return File.Exists(trimmed) ? trimmed : null;
        }
        // "code" becomes "code.exe"; "code.exe" is kept as is.
        var fileName = trimmed.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? trimmed : trimmed + ".exe";
        // Directory separators are invalid file-name characters, so relative paths such as
        // "bin\tool" never resolve here.
        if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            return null;
        }

        // The per-user hive is checked first, so a per-user registration wins over a machine-wide
        // one.
        foreach (var hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
        {
            using var key = hive.OpenSubKey(AppPathsKey + fileName);
            if (key?.GetValue(null) is string path)
            {
                // Registered defaults may hold variables and quotes:
                // "\"%ProgramFiles%\App\app.exe\"" expands and loses its quotes before the
                // existence check.
                var expanded = Environment.ExpandEnvironmentVariables(path).Trim('"');
                if (File.Exists(expanded))
                {
                    return expanded;
                }
            }
        }

        // PATH entries are searched in order; the first existing file wins.
        foreach (var directory in (Environment.GetEnvironmentVariable("PATH") ?? "")
                     .Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries))
        {
            try
            {
                var candidate = Path.Combine(directory.Trim('"'), fileName);
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }
            catch (ArgumentException)
            {
                // Malformed PATH segments exist in the wild; they are skipped, not fatal.
            }
        }
        return null;
    }

    /// <summary>
    /// Start-menu apps reported by <see langword="Get-StartApps"/>, each with the
    /// <see langword="AppID"/> that launches it.
    /// </summary>
    static IEnumerable<InstalledApp> ScanStartApps()
    {
        try
        {
            var startInfo = Solnonex.Platform.Windows.Shell.WindowsPowerShell.PrepareStart();
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardInput = true;
            startInfo.StandardOutputEncoding = Encoding.UTF8;
            startInfo.ArgumentList.Add("-NonInteractive");
            startInfo.ArgumentList.Add("-Command");
            // The console encoding is set to UTF-8 to match StandardOutputEncoding, so non-ASCII
            // app names decode correctly.
            startInfo.ArgumentList.Add(
                "[Console]::OutputEncoding=[System.Text.Encoding]::UTF8; " +
                "Get-StartApps | Select-Object Name,AppID | ConvertTo-Json -Compress");

            using var process = Process.Start(startInfo);
            if (process == null)
            {
                return [];
            }

            // Closing input keeps a profile from waiting on it; stderr is drained so the
            // process cannot block on a full pipe while output is read below.
            process.StandardInput.Close();
            process.ErrorDataReceived += static (_, _) => { };
            process.BeginErrorReadLine();
            // Reading starts before waiting, so stdout is drained while PowerShell runs; otherwise
            // a full pipe could stall it until the timeout.
            var reading = process.StandardOutput.ReadToEndAsync();
            if (!process.WaitForExit(TimeSpan.FromSeconds(StartAppsTimeoutSeconds)))
            {
                // On timeout the whole process tree is killed and the result is empty.
                process.Kill(entireProcessTree: true);
                return [];
            }
            return ParseStartApps(reading.GetAwaiter().GetResult());
        }
        catch (Exception)
        {
            // Any failure, including a missing PowerShell or unparsable output, yields an empty
            // list.
            return [];
        }
    }

    /// <summary>
    /// <see langword="Get-StartApps"/> writes an array or, with a single entry, a bare
    /// object — both shapes occur in practice.
    /// </summary>
    public static IReadOnlyList<InstalledApp> ParseStartApps(string json)
    {
        var apps = new List<InstalledApp>();
        // Anything other than an array or an object, such as null or a scalar, yields an empty
        // list.
        switch (JsonHelpers.Parse(json))
        {
            case JsonArray array:
                foreach (var node in array)
                {
                    // Non-object array elements are skipped.
                    if (node is JsonObject entry)
                    {
                        AddStartApp(entry, apps);
                    }
                }
                break;
            case JsonObject entry:
                AddStartApp(entry, apps);
                break;
        }
        return apps;
    }

    static void AddStartApp(JsonObject entry, List<InstalledApp> apps)
    {
        var name = Text.Trimmed(JsonHelpers.GetString(entry, "Name"));
        var appId = Text.Trimmed(JsonHelpers.GetString(entry, "AppID"));
        // Entries lacking either a name or an AppID are dropped.
        if (name.Length > 0 && appId.Length > 0)
        {
            apps.Add(new InstalledApp(name, appId));
        }
    }

    static IEnumerable<InstalledApp> ScanStartMenuShortcuts()
    {
        var results = new List<InstalledApp>();
        // Per-user before all-users; duplicates are not merged, so a shortcut present in both
        // yields two entries and name lookups take the per-user one.
        foreach (var root in new[]
                 {
                     Environment.SpecialFolder.StartMenu,
                     Environment.SpecialFolder.CommonStartMenu,
                 })
        {
            try
            {
                var directory = Environment.GetFolderPath(root);
                // GetFolderPath returns an empty string when the folder is unavailable.
                if (directory.Length == 0 || !Directory.Exists(directory))
                {
                    continue;
                }
                // An exception partway through abandons the rest of that root but keeps shortcuts
                // already collected.
                foreach (var shortcut in Directory.EnumerateFiles(directory, "*.lnk", SearchOption.AllDirectories))
                {
                    // Identifier is the full .lnk path, so OpenInstalledApp sends it through the
                    // shell.
                    results.Add(new InstalledApp(Path.GetFileNameWithoutExtension(shortcut), shortcut));
                }
            }
            catch (Exception)
            {
                // Inaccessible folders are skipped without failing the whole scan.
            }
        }
        return results;
    }
}
