using System;
using System.Collections.Generic;

namespace Solnonex.Core.Platform;

/// <summary>One running foreground application.</summary>
public sealed record RunningApp(string AppName, string? BundleID, int Pid, bool IsActive = false)
{
    /// <summary>Optional alternate identifier that is matched like the bundle id.</summary>
    public string? AlternateBundleID { get; init; }

    /// <summary>Action base-URL scheme for apps addressable by a URL scheme.</summary>
    public string? OpenScheme { get; init; }
}

/// <summary>An installed application as seen by the host.</summary>
public sealed record InstalledApp(
    string Name, string Identifier, string? BundlePath = null,
    IReadOnlyList<string>? UrlSchemes = null);

/// <summary>
/// Host abstraction for querying, activating and launching applications.
/// </summary>
public interface IAppEnvironment
{
    /// <summary>
    /// Results feed the name and id matching in the resolvers.
    /// </summary>
    IReadOnlyList<RunningApp> RunningApplications();
    RunningApp? FrontmostApplication();
    bool Activate(RunningApp app);

    /// <summary>True when the host recognises the identifier (executable path, URL scheme, app folder…).</summary>
    bool IsKnownIdentifier(string identifier);

    /// <summary>Launch by stable identifier (file path / URL string).</summary>
    void LaunchIdentifier(string identifier);

    /// <summary>Launch by user-facing name when no stable identifier exists.</summary>
    void LaunchNamed(string appName);

    /// <summary>Identifier for this automation host process, used to exclude it from target resolution.</summary>
    string? OwnIdentifier { get; }

    /// <summary>Scans the OS for installed applications.</summary>
    IReadOnlyList<InstalledApp> ScanInstalledApps();
}

/// <summary>
/// Accessibility gates the scroll probe; when false the scroll context reports
/// accessibility_not_allowed.
/// </summary>
public interface IPermissionState
{
    bool Accessibility { get; }
    bool ScreenCapture { get; }
    void RequestAccessibility();
    void RequestScreenCapture();
}
