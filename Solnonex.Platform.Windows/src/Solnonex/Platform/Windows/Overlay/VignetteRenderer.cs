using SkiaSharp;

namespace Solnonex.Platform.Windows.Overlay;

/// <summary>
/// Draws the 800 point indigo corner brackets of the vignette overlay, inset 2 points from the
/// screen edge, as layered glow strokes.
/// </summary>
public static partial class VignetteRenderer
{
    private static readonly SKColor Indigo = new(124, 127, 255);
    private const float CornerInset = 2;
    private const float CornerLength = 800;
    private const float LineWidth = 1.7f;

    private const float GlowWideWidth = 8;
    private const float GlowWideAlpha = 0.05f;
    private const float GlowMidWidth = 5;
    private const float GlowMidAlpha = 0.10f;
    private const float HighlightWidth = 0.6f;
    private const float HighlightAlpha = 0.85f;

    /// <summary>Draws the four bracket paths, scaled for a display with the given scale factor.</summary>
    public static void Draw(SKCanvas canvas, int width, int height, double scale)
    {
        var s = (float)scale;
        var inset = CornerInset * s;
        var left = inset;
        var top = inset;
        var right = width - inset;
        var bottom = height - inset;
        // Each bracket arm is at most half of its screen edge, so opposite brackets never overlap.
        var horizontalDash = Math.Min(CornerLength * s, Math.Max(0, right - left) / 2);
        var verticalDash = Math.Min(CornerLength * s, Math.Max(0, bottom - top) / 2);

        using var path = new SKPath();
        // Four separate subpaths: bottom-left, bottom-right, top-left and top-right brackets, each
        // drawn as an L through its corner.
        path.MoveTo(left, bottom - verticalDash);
        path.LineTo(left, bottom);
        path.LineTo(left + horizontalDash, bottom);
        path.MoveTo(right - horizontalDash, bottom);
        path.LineTo(right, bottom);
        path.LineTo(right, bottom - verticalDash);
        path.MoveTo(left, top + verticalDash);
        path.LineTo(left, top);
        path.LineTo(left + horizontalDash, top);
        path.MoveTo(right - horizontalDash, top);
        path.LineTo(right, top);
        path.LineTo(right, top + verticalDash);

        // Strokes go from widest and faintest to narrowest, so each layer overlays the previous
        // one and builds the glow under a bright core line.
        Stroke(canvas, path, GlowWideWidth * s, GlowWideAlpha);
        Stroke(canvas, path, GlowMidWidth * s, GlowMidAlpha);
        Stroke(canvas, path, LineWidth * s, 1);
        Stroke(canvas, path, HighlightWidth * s, HighlightAlpha);
    }
}
