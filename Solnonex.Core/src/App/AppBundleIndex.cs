/*
 * Resolves an app display name to a bundle identifier. It tries running apps first, by exact name
 * and then by a sole substring match, skipping helper, agent and service processes. Next it does a
 * one-time scan of installed apps, whose name aliases seed the cache, and last a fuzzy lookup over
 * the cached keys that accepts only a unique hit. Every hit is stored in one shared cache guarded
 * by a single lock. ResetForTests clears both the cache and the scan flag.
 */
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;
using System.Text.RegularExpressions;

namespace Solnonex.Core.App;

public static partial class BundleNameMatcher
{
    /// <summary>
    /// An entry matches when either string contains the other, ordinally. A value comes back only
    /// when exactly one entry matches. For example, the key "code" against the keys "vs code" and
    /// "code" matches both and yields null.
    /// </summary>
    public static string? FuzzyLookup(string key, IReadOnlyDictionary<string, string> cache)
    {
        var matches = cache.Where(pair => pair.Key.Contains(key, StringComparison.Ordinal) ||
            key.Contains(pair.Key, StringComparison.Ordinal)).ToList();
        return matches.Count == 1 ? matches[0].Value : null;
    }

    /// <summary>
    /// Removes a trailing parenthesized part and the whitespace around it, so "foo (beta)" becomes
    /// "foo".
    /// </summary>
    [GeneratedRegex(@"\s*\(.*\)\s*$")]
    private static partial Regex ParenthesisSuffixRegex();

    [GeneratedRegex(@"\s+")]
    private static partial Regex WhitespaceRegex();

    /// <summary>
    /// Yields the lowercase trimmed name plus two variants, and the HashSet drops duplicates. For
    /// example, "Visual  Studio (Preview)" gives "visual  studio (preview)", "visual  studio" and
    /// "visual studio (preview)". The collapse runs on the unstripped name. Blank input yields an
    /// empty collection.
    /// </summary>
    public static IReadOnlyCollection<string> AliasKeys(string rawName)
    {
        var normalized = Text.Trimmed(rawName);
        if (normalized.Length == 0)
        {
            return Array.Empty<string>();
        }

        var lower = normalized.ToLowerInvariant();
        var result = new HashSet<string> { lower };
        var parenthesisStripped = Text.Trimmed(ParenthesisSuffixRegex().Replace(lower, ""));
        if (parenthesisStripped.Length > 0)
        {
            result.Add(parenthesisStripped);
        }

        var whitespaceCollapsed = Text.Trimmed(WhitespaceRegex().Replace(lower, " "));
        if (whitespaceCollapsed.Length > 0)
        {
            result.Add(whitespaceCollapsed);
        }

        return result;
    }
}

public sealed class AppBundleIndex
{
    public static readonly AppBundleIndex Shared = new();

    private readonly object gate = new();
    private Dictionary<string, string> cache = new();
    private bool hasScanned;

    public void ResetForTests()
    {
        lock (gate)
        {
            cache = new Dictionary<string, string>();
            hasScanned = false;
        }
    }

    /// <summary>
    /// Matching is by substring, so any bundle ID or name merely containing "service" or "agent" is
    /// excluded.
    /// </summary>
    private static readonly string[] HelperTokens = { ".uiservice", ".xpc", ".helper", ".agent", "uiservice", "helper", "agent", "service" };

    private static bool IsForegroundEligible(RunningApp app)
    {
        var bundleId = (app.BundleID ?? "").ToLowerInvariant();
        var name = app.AppName.ToLowerInvariant();
        return !HelperTokens.Any(token => bundleId.Contains(token, StringComparison.Ordinal) || name.Contains(token, StringComparison.Ordinal));
    }

    /// <summary>
    /// Returns null for a blank name without touching the cache. The lock is held across the
    /// platform calls, so concurrent lookups run one at a time.
    /// </summary>
    public string? BundleId(string appName)
    {
        var key = Text.Trimmed(appName).ToLowerInvariant();
        if (key.Length == 0)
        {
            return null;
        }

        lock (gate)
        {
            if (cache.TryGetValue(key, out var cached))
            {
                return cached;
            }

            var candidates = Host.Apps.RunningApplications().Where(IsForegroundEligible).ToList();

            // Takes the first app whose trimmed name equals the key. If that app's BundleID is
            // null, the lookup falls through to the substring step.
            if (candidates.FirstOrDefault(app => Text.Trimmed(app.AppName).ToLowerInvariant() == key)?.BundleID is { } exactMatch)
            {
                cache[key] = exactMatch;
                return exactMatch;
            }

            // Empty names are excluded because an empty string is contained in every key.
            var substringMatches = candidates.Where(app =>
            {
                var name = Text.Trimmed(app.AppName).ToLowerInvariant();
                return name.Length > 0 && (name.Contains(key, StringComparison.Ordinal) || key.Contains(name, StringComparison.Ordinal));
            }).ToList();

            if (substringMatches.Count == 1 && substringMatches[0].BundleID is { } singleMatch)
            {
                cache[key] = singleMatch;
                return singleMatch;
            }

            // The scan runs at most once until ResetForTests. TryAdd keeps the first identifier
            // for a repeated alias and never overwrites entries already cached from running apps.
            if (!hasScanned)
            {
                foreach (var installed in Host.Apps.ScanInstalledApps())
                {
                    foreach (var alias in BundleNameMatcher.AliasKeys(installed.Name))
                    {
                        cache.TryAdd(alias, installed.Identifier);
                    }
                }

                hasScanned = true;

                if (cache.TryGetValue(key, out var refreshed))
                {
                    return refreshed;
                }
            }

            // The fuzzy hit is stored under the key, so the next call returns at the first cache
            // check.
            if (BundleNameMatcher.FuzzyLookup(key, cache) is { } fuzzy)
            {
                cache[key] = fuzzy;
                return fuzzy;
            }

            // Misses are not cached, so a later call queries the running apps again.
            return null;
        }
    }
}
