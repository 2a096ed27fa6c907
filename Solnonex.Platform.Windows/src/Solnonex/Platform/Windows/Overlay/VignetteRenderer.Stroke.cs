using SkiaSharp;

namespace Solnonex.Platform.Windows.Overlay;

public static partial class VignetteRenderer
{
    /// <summary>
    /// Strokes the bracket path in indigo at the given width and alpha. Round caps and joins keep
    /// the wide glow layers soft at the bracket ends and corners.
    /// </summary>
    private static void Stroke(SKCanvas canvas, SKPath path, float width, float alpha)
    {
        using var paint = new SKPaint
        {
            IsAntialias = true,
            Style = SKPaintStyle.Stroke,
            StrokeWidth = width,
            StrokeCap = SKStrokeCap.Round,
            StrokeJoin = SKStrokeJoin.Round,
            Color = Indigo.WithAlpha((byte)Math.Clamp(Math.Round(alpha * 255), 0, 255)),
        };
        canvas.DrawPath(path, paint);
    }
}
