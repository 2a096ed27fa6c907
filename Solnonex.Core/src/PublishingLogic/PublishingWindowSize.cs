/*
 * Chooses a starting window size from a screen's visible frame, or the preferred size if either
 * visible dimension is unknown.
 */
namespace Solnonex.Core.PublishingLogic;

/// <summary>
/// Pure policy: choose the initial window geometry for a screen's visible frame.
/// </summary>
public static class PublishingWindowSize
{
    public const double PreferredWidth = 1180;
    public const double PreferredHeight = 760;
    public const double MinimumWidth = 640;
    public const double MinimumHeight = 480;
    private const double TitleBarHeight = 32;

    public static (double Width, double Height) Initial(
        double? visibleWidth,
        double? visibleHeight)
    {
        if (visibleWidth is null || visibleHeight is null)
        {
            return (PreferredWidth, PreferredHeight);
        }

        // Example: a 900x600 frame yields (900, 568), since 600 - 32 = 568; a 500x400 frame yields
        // the minimums (640, 480).
        return (
            Math.Max(MinimumWidth, Math.Min(PreferredWidth, visibleWidth.Value)),
            Math.Max(MinimumHeight, Math.Min(PreferredHeight, visibleHeight.Value - TitleBarHeight)));
    }
}
