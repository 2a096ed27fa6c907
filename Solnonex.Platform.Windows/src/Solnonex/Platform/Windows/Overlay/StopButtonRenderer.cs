using SkiaSharp;

namespace Solnonex.Platform.Windows.Overlay;

/// <summary>
/// Draws the 22 point red pill "Stop now" button with white bold text.
/// </summary>
public static class StopButtonRenderer
{
    public const string Title = "Stop now";

    /// <summary>System Red, the pill fill.</summary>
    private static readonly SKColor SystemRed = new(255, 59, 48);

    private const float FontSize = 12.5f;
    private const float HorizontalPadding = 9;
    private const float Height = 22;
    private const float CornerRadius = 7;

    /// <summary>
    /// Falls back to the default typeface where Segoe UI is not installed.
    /// </summary>
    private static SKTypeface Typeface() =>
        SKTypeface.FromFamilyName("Segoe UI", SKFontStyle.Bold) ?? SKTypeface.Default;

    /// <summary>Width and height in pixels: text width plus 9 points of padding on each side, height the 22 point pill.</summary>
    public static (int Width, int Height) Size(double scale)
    {
        var s = (float)scale;
        using var typeface = Typeface();
        using var font = new SKFont(typeface, FontSize * s, scaleX: 1, skewX: 0);
        // Measured with the same typeface and size as Draw, so the pixel size fits the drawn text.
        var textWidth = font.MeasureText(Title);
        return (
            (int)Math.Ceiling(textWidth + HorizontalPadding * 2 * s),
            (int)Math.Ceiling(Height * s));
    }

    /// <summary>Draws the pill and title centered on the given canvas dimensions.</summary>
    public static void Draw(SKCanvas canvas, int width, int height, double scale)
    {
        var s = (float)scale;
        using var fill = new SKPaint { IsAntialias = true, Color = SystemRed };
        canvas.DrawRoundRect(new SKRoundRect(new SKRect(0, 0, width, height), CornerRadius * s), fill);

        using var typeface = Typeface();
        using var font = new SKFont(typeface, FontSize * s) { Edging = SKFontEdging.Antialias, Subpixel = true };
        using var textPaint = new SKPaint { IsAntialias = true, Color = SKColors.White };

        var metrics = font.Metrics;
        // Vertically centers the ink box: the ascent is negative, so subtracting it moves the
        // baseline down from the top of the centered text box.
        var baseline = (height - (metrics.Descent - metrics.Ascent)) / 2 - metrics.Ascent;
        var textWidth = font.MeasureText(Title);
        canvas.DrawText(Title, (width - textWidth) / 2, baseline, SKTextAlign.Left, font, textPaint);
    }
}
