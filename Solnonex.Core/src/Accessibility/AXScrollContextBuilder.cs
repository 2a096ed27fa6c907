/*
 * Builds and reads a one-line "ax_scroll=<json>" header about the front window's scroll state.
 * BuildTargetScrollContext checks permission, target, front app and a scroll probe in that order,
 * and stops at the first failure with an available:false header naming the reason. Otherwise it
 * returns the probe's summary as sorted JSON. PromptBody parses such a header back into two lines
 * of prose.
 */
using System;
using System.Text.Json.Nodes;
using Solnonex.Core.App;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;

namespace Solnonex.Core.Accessibility;

/// <summary>Builds a context line carrying the target app's current scroll state, so the eyes model sees
/// the screenshot together with whether the app can scroll up, down, or both.</summary>
public static class AXScrollContextBuilder
{
    public static string BuildTargetScrollContext(AppLockTarget? target)
    {
        if (!Host.Permissions.Accessibility)
        {
            return "ax_scroll={\"available\":false,\"reason\":\"accessibility_not_allowed\"}";
        }

        if (target is null)
        {
            return "ax_scroll={\"available\":false,\"reason\":\"no_target_app\"}";
        }

        if (Host.Apps.FrontmostApplication() is not { } app)
        {
            return "ax_scroll={\"available\":false,\"reason\":\"no_frontmost_app\"}";
        }

        ScrollSummary? summary;
        // Any exception from the probe is treated like a null summary, so probing failures are
        // reported as no_scroll_summary instead of propagating.
        try { summary = Host.Scroll.ProbeFrontmostWindow(); }
        catch (Exception) { summary = null; }

        if (summary is null)
        {
            // This string is assembled by hand, not serialized, so the app name is escaped; an
            // unescaped quote in it would end the JSON string early.
            return "ax_scroll={\"available\":false,\"app\":\"" + Escape(app.AppName) + "\",\"reason\":\"no_scroll_summary\"}";
        }

        var obj = new JsonObject
        {
            ["app"] = summary.AppName,
            ["available"] = true,
            ["up"] = summary.CanScrollUp,
            ["down"] = summary.CanScrollDown,
            ["offscreenCount"] = summary.OffscreenCount,
            ["truncated"] = summary.IsTruncated,
        };

        return "ax_scroll=" + JsonHelpers.SortedJson(obj);
    }

    /// <summary>Converts the serialized scroll context header into readable prose for the eyes prompt.</summary>
    public static string PromptBody(string raw)
    {
        // Splits at the first '='. Input without one, or whose remainder is not a JSON object, is
        // returned unchanged.
        var eq = raw.IndexOf('=');
        if (eq < 0) return raw;
        var json = raw[(eq + 1)..];
        if (JsonHelpers.ParseObject(json) is not { } obj) return raw;

        // Missing fields fall back to defaults, so an available:false header reads as "cannot be
        // scrolled".
        var app = JsonHelpers.GetString(obj, "app") ?? "unknown";
        var up = JsonHelpers.GetBool(obj, "up") ?? false;
        var down = JsonHelpers.GetBool(obj, "down") ?? false;
        var offscreen = JsonHelpers.GetInt(obj, "offscreenCount") ?? 0;
        var truncated = JsonHelpers.GetBool(obj, "truncated") ?? false;

        var context = (up, down) switch
        {
            (true, true) => "The current view can be scrolled. More content is available above and below.",
            (true, false) => "The current view can be scrolled. More content is available above.",
            (false, true) => "The current view can be scrolled. More content is available below.",
            _ => "The current view cannot be scrolled."
        };

        // Example: up=true, down=false, offscreenCount=3, truncated=true gives "app=X | up=true |
        // down=false | offscreenCount=3+".
        var detail = $"app={app} | up={(up ? "true" : "false")} | down={(down ? "true" : "false")} | offscreenCount={Text.Invariant(offscreen)}{(truncated ? "+" : "")}";
        return context + "\n" + detail;
    }

    /// <summary>
    /// Backslashes are doubled before quotes are escaped; the reverse order would double the
    /// backslashes just added for the quotes.
    /// </summary>
    private static string Escape(string value) => value.Replace("\\", "\\\\").Replace("\"", "\\\"");
}
