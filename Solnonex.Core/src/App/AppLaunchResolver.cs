/*
 * Turns a target name and optional bundle id into an ordered list of launch attempts. The order is
 * the explicit id, then the id of a running app matched by name, then the id from the
 * installed-app index, and last the bare name. If both inputs are blank, the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;

namespace Solnonex.Core.App;

public sealed record LaunchAttempt(string? BundleId, string? AppName);

public static class AppLaunchResolver
{
    public static IReadOnlyList<LaunchAttempt> BuildLaunchPlan(string targetName, string explicitBundleId)
    {
        var trimmedName = Text.Trimmed(targetName);
        var trimmedId = Text.Trimmed(explicitBundleId);
        var attempts = new List<LaunchAttempt>();

        void Append(LaunchAttempt attempt)
        {
            // Records compare by value, so a running id equal to the installed id is tried only
            // once.
            if (!attempts.Contains(attempt)) attempts.Add(attempt);
        }

        if (trimmedId.Length > 0)
        {
            Append(new LaunchAttempt(trimmedId, null));
        }

        if (trimmedName.Length > 0)
        {
            if (RunningBundleId(trimmedName) is { } running)
            {
                Append(new LaunchAttempt(running, null));
            }

            if (AppBundleIndex.Shared.BundleId(trimmedName) is { } installed)
            {
                Append(new LaunchAttempt(installed, null));
            }

            Append(new LaunchAttempt(null, trimmedName));
        }

        return attempts;
    }

    private static string? RunningBundleId(string appName)
    {
        var key = Text.Trimmed(appName).ToLowerInvariant();
        if (key.Length == 0) return null;
        var running = Host.Apps.RunningApplications();
        // An exact, case-insensitive trimmed name match wins. If that app has no BundleID, the
        // substring search below is tried instead.
        if (running.FirstOrDefault(app => Text.Trimmed(app.AppName).ToLowerInvariant() == key) is { BundleID: { } exact }) return exact;
        var loose = running.Where(app =>
        {
            var name = Text.Trimmed(app.AppName).ToLowerInvariant();
            return name.Length > 0 && (name.Contains(key, StringComparison.Ordinal) || key.Contains(name, StringComparison.Ordinal));
        }).ToList();
        // A loose match in either direction counts only when it is unique. For example, key
        // "notes" matching both "my notes" and "notes pro" yields null.
        return loose.Count == 1 ? loose[0].BundleID : null;
    }
}
