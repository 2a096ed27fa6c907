/*
 * Lock target record plus helpers that trim names to null-or-text and compare targets. A
 * comparison uses their resolved bundle ids when both resolve, otherwise their names.
 */
using Solnonex.Core.Shared;

namespace Solnonex.Core.App;

public sealed record AppLockTarget(string? AppName, string? BundleID)
{
    /// <summary>
    /// Prefers the bundle id, then the name, then "-".
    /// </summary>
    public string Display => !string.IsNullOrEmpty(BundleID) ? BundleID : !string.IsNullOrEmpty(AppName) ? AppName : "-";
}

public static class AppTargetIdentity
{
    public static string? Normalize(string? value)
    {
        var trimmed = Text.Trimmed(value);
        // Blank or whitespace-only input becomes null.
        return trimmed.Length == 0 ? null : trimmed;
    }

    public static string? ResolveBundleId(AppLockTarget target) => Normalize(AppRuntimeIdentityResolver.CanonicalTarget(target).BundleID)?.ToLowerInvariant();

    /// <summary>Canonical lock target: bundle id when known, else a live/derivable app name.</summary>
    public static AppLockTarget Canonicalize(AppLockTarget target) => AppRuntimeIdentityResolver.CanonicalTarget(target);

    public static bool Same(AppLockTarget? lhs, AppLockTarget? rhs)
    {
        var lb = ResolveBundleId(lhs!);
        var rb = ResolveBundleId(rhs!);
        // Only when both sides resolve to a bundle id are ids compared. Otherwise names are
        // compared case-insensitively, and two nameless targets never match.
        if (!string.IsNullOrEmpty(lb) && !string.IsNullOrEmpty(rb)) return lb == rb;
        var ln = Normalize(lhs!.AppName)?.ToLowerInvariant();
        var rn = Normalize(rhs!.AppName)?.ToLowerInvariant();
        return ln is not null && rn is not null && ln == rn;
    }
}
