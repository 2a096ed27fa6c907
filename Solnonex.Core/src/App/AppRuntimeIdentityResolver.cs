using System;
using System.Linq;
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;

namespace Solnonex.Core.App;

/// <summary>
/// Maps user-facing app names and ids onto live processes; ids are lowercased so comparisons are
/// case-insensitive.
/// </summary>
public static class AppRuntimeIdentityResolver
{
    /// <summary>How long a rebind after a launch waits for the launched app to show, and how often it looks.</summary>
    private const int LaunchShowTimeoutMs = 5000;
    private const int LaunchShowPollMs = 100;

    /// <summary>Live runtime identity of the current front application, if any.</summary>
    public static AppRuntimeIdentity? FrontmostIdentity()
    {
        if (Host.Apps.FrontmostApplication() is not { } app) return null;
        return Identity(app);
    }

    /// <summary>Canonical lock target derived from the live front application.</summary>
    public static AppLockTarget? FrontmostTarget() => FrontmostIdentity()?.LockTarget;

    /// <summary>Make a lock target self-healing & unambiguous: verify a running match (bundle id first, then name) and derive or repair the bundle id from runtime truth when missing/mismatched. Correctness never depends on trusting the initial lock target as complete or asking the user again.</summary>
    public static AppLockTarget CanonicalTarget(AppLockTarget target)
    {
        // Order matters: a live process overrides the given target, then a known id is kept as-is,
        // then the name is resolved live or via the index.
        var normalized = NormalizedTarget(target);

        if (RunningApplication(normalized) is { } running)
        {
            return new AppLockTarget(
                Text.Trimmed(running.AppName),
                AppTargetIdentity.Normalize(running.BundleID)?.ToLowerInvariant());
        }

        var bundleId = AppTargetIdentity.Normalize(normalized.BundleID)?.ToLowerInvariant();
        if (!string.IsNullOrEmpty(bundleId))
        {
            // An id the host does not recognise is not trusted on its own; the name is tried
            // before falling back to it.
            if (Host.Apps.IsKnownIdentifier(bundleId))
                return new AppLockTarget(normalized.AppName, bundleId);
        }

        var appName = AppTargetIdentity.Normalize(normalized.AppName);
        // With no name, the result can only carry the id, or be fully empty.
        if (appName is not { Length: > 0 })
            return bundleId is null ? new AppLockTarget(null, null) : new AppLockTarget(null, bundleId);

        if (RunningApplication(new AppLockTarget(appName, null)) is { } runningByName)
        {
            return new AppLockTarget(
                Text.Trimmed(runningByName.AppName),
                AppTargetIdentity.Normalize(runningByName.BundleID)?.ToLowerInvariant());
        }

        // Index lookup repairs a missing or unrecognised id from the name when the app is
        // installed but not running.
        if (AppBundleIndex.Shared.BundleId(appName)?.ToLowerInvariant() is { Length: > 0 } derivedBundleId)
            return new AppLockTarget(appName, derivedBundleId);

        return new AppLockTarget(appName, bundleId);
    }

    /// <summary>After a launch succeeds, rebind the lock to actual live runtime identity so executor + verification agree. A launch returns before its app is up, so the running list is polled for up to LaunchShowTimeoutMs.</summary>
    public static AppLockTarget RebindAfterLaunch(AppLockTarget target)
    {
        var canonical = CanonicalTarget(target);
        var deadline = Environment.TickCount64 + LaunchShowTimeoutMs;
        while (true)
        {
            if (RunningApplication(canonical) is { } matched && Identity(matched) is { } identity)
                return identity.LockTarget;
            if (Environment.TickCount64 >= deadline) break;
            Thread.Sleep(LaunchShowPollMs);
        }

        // When no live match shows in that time, the front app is taken as the launched one unless it is
        // this host process itself.
        if (FrontmostTarget() is { } frontmost)
        {
            var ownId = AppTargetIdentity.Normalize(Host.Apps.OwnIdentifier)?.ToLowerInvariant();
            var frontId = AppTargetIdentity.Normalize(frontmost.BundleID)?.ToLowerInvariant();
            if (!(ownId is not null && ownId == frontId))
                return frontmost;
        }
        return canonical;
    }

    /// <summary>Resolve a user-facing target to a live, unambiguous identity. If the name or hint matched nothing, fall back to the current front app when allowed.</summary>
    public static AppLockTarget? ResolveActionTarget(string? appName, string? explicitBundleId, bool fallbackToFrontmost)
    {
        var target = CanonicalTarget(NormalizedTarget(new AppLockTarget(appName, explicitBundleId)));
        // An empty canonical target means nothing matched; front-app fallback is opt-in.
        if (target.AppName is { } || target.BundleID is { }) return target;
        return fallbackToFrontmost ? FrontmostTarget() : null;
    }

    /// <summary>Bring a locked runtime identity forward. Returns true if a live process was found and asked to become active.</summary>
    public static bool ActivateRunningApplication(AppLockTarget target)
    {
        var normalized = NormalizedTarget(target);
        return RunningApplication(normalized) is { } app && Host.Apps.Activate(app);
    }

    /// <summary>Find the running process that best matches the target, without guessing across unrelated apps.</summary>
    public static RunningApp? RunningApplication(AppLockTarget target)
    {
        var running = Host.Apps.RunningApplications();
        var normalized = NormalizedTarget(target);
        var frontmostPid = Host.Apps.FrontmostApplication()?.Pid;

        // Weights: exact id 250, dotted-suffix id 120, id substring 60, exact name 220, name
        // substring 120, frontmost 40, active 20. Matches stack, e.g. an exact name scores 220 +
        // 120 = 340.
        int Score(RunningApp app)
        {
            var name = Text.Trimmed(app.AppName).ToLowerInvariant();
            var bundle = AppTargetIdentity.Normalize(app.BundleID)?.ToLowerInvariant() ?? "";
            var score = 0;

            var wantedBundle = AppTargetIdentity.Normalize(normalized.BundleID)?.ToLowerInvariant();
            if (!string.IsNullOrEmpty(wantedBundle))
            {
                if (bundle == wantedBundle || AppTargetIdentity.Normalize(app.AlternateBundleID)?.ToLowerInvariant() == wantedBundle) score += 250;
                if (bundle.EndsWith("." + wantedBundle, StringComparison.Ordinal) || wantedBundle.EndsWith("." + bundle, StringComparison.Ordinal)) score += 120;
                if (bundle.Length > 0 && (bundle.Contains(wantedBundle, StringComparison.Ordinal) || wantedBundle.Contains(bundle, StringComparison.Ordinal))) score += 60;
            }

            var wantedName = AppTargetIdentity.Normalize(normalized.AppName)?.ToLowerInvariant();
            if (!string.IsNullOrEmpty(wantedName))
            {
                if (name == wantedName) score += 220;
                if (name.Length > 0 && (name.Contains(wantedName, StringComparison.Ordinal) || wantedName.Contains(name, StringComparison.Ordinal))) score += 120;
            }

            if (app.Pid == frontmostPid) score += 40;
            if (app.IsActive) score += 20;
            return score;
        }

        RunningApp? best = null; var bestScore = int.MinValue;
        foreach (var app in running)
        {
            var s = Score(app);
            // Using >= makes a later app win ties, so list order decides equal scores.
            if (s >= bestScore) { best = app; bestScore = s; }
        }

        // Minimum 80 rejects apps that only gained frontmost or active points (at most 60) or only
        // an id substring (60), so unrelated apps are never picked.
        return bestScore >= 80 ? best : null;
    }

    private static AppRuntimeIdentity? Identity(RunningApp app)
    {
        var name = Text.Trimmed(app.AppName);
        var bundle = AppTargetIdentity.Normalize(app.BundleID)?.ToLowerInvariant();
        if (name.Length == 0 && bundle is null) return null;
        // Display name falls back to the bundle id when the name is blank; the check above
        // guarantees one exists.
        return new AppRuntimeIdentity(name.Length > 0 ? name : bundle ?? "-", bundle, app.Pid);
    }

    private static AppLockTarget NormalizedTarget(AppLockTarget target)
    {
        var name = AppTargetIdentity.Normalize(target.AppName);
        var bundle = CanonicalIdentifier(AppTargetIdentity.Normalize(target.BundleID));
        if (!string.IsNullOrEmpty(bundle)) return new AppLockTarget(name, bundle);
        // A name with a dot and no space, like "com.example.app", is treated as a bundle id.
        if (name is not null && IsBundleIdLike(name)) return new AppLockTarget(null, name);
        return new AppLockTarget(name, null);
    }

    private static string? CanonicalIdentifier(string? identifier)
    {
        // The Windows settings deep-link scheme is not a launchable/runtime identity.
        // Resolve it to the real Settings exe.
        return identifier is { } id && id.StartsWith("ms-settings:", StringComparison.OrdinalIgnoreCase)
            ? "systemsettings.exe"
            : identifier;
    }

    /// <summary>
    /// A heuristic check: a value like "notes.exe" counts as id-like too.
    /// </summary>
    private static bool IsBundleIdLike(string value)
    {
        var v = Text.Trimmed(value);
        return v.Contains('.') && !v.Contains(' ');
    }
}
