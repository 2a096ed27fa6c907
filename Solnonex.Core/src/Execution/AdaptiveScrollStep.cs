/*
 * Turns a scroll direction plus payload hints into a signed count of wheel lines, and a label
 * naming which rule produced it. A measured viewport height is tried first. Failing that, a
 * positive payload delta is used. If neither is present the call throws. Both numeric paths clamp
 * the magnitude to 4–30 lines.
 */
using System.Globalization;
using static Solnonex.Core.Shared.Text;

namespace Solnonex.Core.Execution;

/// <summary>Adaptive wheel lines from last measured viewport height.</summary>
public static class AdaptiveScrollStep
{
    private const double OverlapFraction = 0.15;
    private const double MinimumOverlapPx = 45;
    private const double PixelsPerLineUnit = 38.5;
    private const int MinLines = 4;
    private const int MaxLines = 30;

    public static (int SignedDelta, string Source) ResolveSignedDelta(
        string direction,
        IReadOnlyDictionary<string, string> payload)
    {
        // Up gives a positive sign and down a negative one. Any other text, empty included,
        // returns a zero delta instead of throwing.
        var directionSign = Trimmed(direction).ToLowerInvariant() switch
        {
            "up" => 1,
            "down" => -1,
            _ => 0,
        };
        if (directionSign == 0)
        {
            return (0, "invalid_direction");
        }

        if (payload.TryGetValue("scrollViewportHeightPx", out var viewportRaw) &&
            ParseDouble(viewportRaw) is { } viewport && viewport > 0)
        {
            // The overlap ratio and minimum overlap can be overridden from the payload, but the
            // returned label stays the same either way.
            var overlapRatio = payload.TryGetValue("scrollOverlapRatio", out var overlapRaw) &&
                               ParseDouble(overlapRaw) is { } parsedOverlap
                ? parsedOverlap
                : OverlapFraction;
            var minimumOverlapPx = payload.TryGetValue("scrollMinimumOverlapPx", out var minimumRaw) &&
                                   ParseDouble(minimumRaw) is { } parsedMinimum
                ? parsedMinimum
                : MinimumOverlapPx;
            // Worked example with the defaults and an 800 px viewport: overlap is max(120, 45) =
            // 120, leaving 680 px. 680 / 38.5 = 17.66, which rounds to 18 lines.
            var overlap = Math.Max(viewport * overlapRatio, minimumOverlapPx);
            var scrollAmountPixels = viewport - overlap;
            var lines = (int)Math.Round(scrollAmountPixels / PixelsPerLineUnit, MidpointRounding.AwayFromZero);
            // Small viewports hit the floor. At 100 px, (100 − 45) / 38.5 rounds to 1, which is
            // then clamped up to 4.
            return (directionSign * Math.Clamp(lines, MinLines, MaxLines), "viewport_85pct_min45");
        }

        if (payload.TryGetValue("scrollAutoDelta", out var autoRaw) &&
            int.TryParse(Trimmed(autoRaw), NumberStyles.Integer, CultureInfo.InvariantCulture, out var autoDelta) &&
            autoDelta > 0)
        {
            // Only a strictly positive integer is accepted, and it is clamped like the viewport
            // path, so 50 becomes 30.
            return (directionSign * Math.Clamp(autoDelta, MinLines, MaxLines), "fallback_payload_delta");
        }

        throw new ExecutorException("Missing scrollViewportHeightPx.");
    }
}
