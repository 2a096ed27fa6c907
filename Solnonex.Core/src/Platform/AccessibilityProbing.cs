/*
 * Scroll state captured from the frontmost window. When the probe returns null,
 * AXScrollContextBuilder emits an unavailable header with reason no_scroll_summary.
 */
using System.Collections.Generic;

namespace Solnonex.Core.Platform;

/// <summary>Scrollable state of the probed target window.</summary>
public sealed record ScrollSummary(
    string AppName, string? BundleID, string? WindowRole, string? WindowTitle,
    bool WindowPositionAvailable, double? X, double? Y, double? Width, double? Height,
    bool IsScrollable, bool CanScrollUp, bool CanScrollDown,
    bool IsSubrole, int OffscreenCount, bool IsTruncated,
    IReadOnlyList<string> ScrolledContainers);

public interface IScrollProbe
{
    ScrollSummary? ProbeFrontmostWindow();
}
