/*
 * Maps payload coordinates onto the main display in pixels. Points arrive either as pixels or on a
 * 0–1000 normalized grid scaled to the display bounds. Scroll areas arrive as a JSON rectangle on
 * that grid and become a pixel rect whose center can serve as a scroll anchor. Every resolving
 * path reads Host.Display.MainDisplayBounds and throws if it has no positive size. Each path also
 * keeps the raw input text alongside the computed pixels.
 */
using System.Text.Json.Nodes;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;
using static Solnonex.Core.Shared.Text;

namespace Solnonex.Core.Execution;

public static class CoordinateResolver
{
    public static CoordinateSpace CoordinateSpaceFrom(
        IReadOnlyDictionary<string, string> payload,
        CoordinateSpace defaultSpace = CoordinateSpace.ScreenPixelsTopLeft)
    {
        // An explicit coordinateSpace value wins. Without one, a "true" module01DisplayScoped flag
        // forces Normalized. Otherwise the caller's default applies.
        return Value(payload, "coordinateSpace").ToLowerInvariant() switch
        {
            "normalized" => CoordinateSpace.Normalized,
            "screenpixelstopleft" => CoordinateSpace.ScreenPixelsTopLeft,
            _ when Value(payload, "module01DisplayScoped").ToLowerInvariant() == "true" => CoordinateSpace.Normalized,
            _ => defaultSpace,
        };
    }

    public static PixelPoint ResolvePoint(double x, double y, CoordinateSpace coordinateSpace)
    {
        var bounds = Host.Display.MainDisplayBounds;
        if (bounds.Width <= 0 || bounds.Height <= 0)
        {
            throw CoordinateResolverException.DisplayUnavailable();
        }

        // For normalized input, x = 500 on a display at X = 0 with width 1920 maps to 960. NaN
        // fails the range check, so it is reported as out of range rather than non-finite.
        return coordinateSpace switch
        {
            CoordinateSpace.Normalized =>
                InNormalizedRange(x) && InNormalizedRange(y)
                    ? new PixelPoint(bounds.X + x / 1000.0 * bounds.Width, bounds.Y + y / 1000.0 * bounds.Height)
                    : throw CoordinateResolverException.NormalizedOutOfRange(x, y),
            _ when !double.IsFinite(x) || !double.IsFinite(y) => throw CoordinateResolverException.InvalidCoordinate("x/y", "non-finite"),
            _ => new PixelPoint(x, y),
        };
    }

    public static ResolvedPoint ResolvePoint(
        IReadOnlyDictionary<string, string> payload,
        string xKey,
        string yKey,
        CoordinateSpace coordinateSpace)
    {
        var rawX = Value(payload, xKey);
        var rawY = Value(payload, yKey);
        if (ParseDouble(rawX) is not { } x)
        {
            throw CoordinateResolverException.InvalidCoordinate("x", rawX);
        }

        if (ParseDouble(rawY) is not { } y)
        {
            throw CoordinateResolverException.InvalidCoordinate("y", rawY);
        }

        // The bounds are checked here before delegating, so a missing display is reported ahead of
        // any range error from the point overload.
        var bounds = Host.Display.MainDisplayBounds;
        if (bounds.Width <= 0 || bounds.Height <= 0)
        {
            throw CoordinateResolverException.DisplayUnavailable();
        }

        return new ResolvedPoint(rawX, rawY, ResolvePoint(x, y, coordinateSpace), bounds, coordinateSpace, false);
    }

    public static ResolvedScrollArea ResolveScrollArea(IReadOnlyDictionary<string, string> payload)
    {
        var scrollArea = Value(payload, "scrollArea");
        if (scrollArea.Length == 0)
        {
            throw CoordinateResolverException.MissingCoordinate("scrollArea");
        }

        var parsed = JsonHelpers.ParseObject(scrollArea);
        // Each of x, y, width and height must be present and numeric; a single bad field rejects
        // the whole rectangle.
        if (parsed is null || RawNumber(parsed, "x") is not var (x, rawX) ||
            RawNumber(parsed, "y") is not var (y, rawY) ||
            RawNumber(parsed, "width") is not var (width, rawWidth) ||
            RawNumber(parsed, "height") is not var (height, rawHeight))
        {
            throw CoordinateResolverException.InvalidCoordinate("scrollArea", scrollArea);
        }

        // Scroll areas always use the normalized 1000-unit model-coordinate contract.
        if (!InNormalizedRange(x) || !InNormalizedRange(y))
        {
            throw CoordinateResolverException.NormalizedOutOfRange(x, y);
        }

        // The 1000.1 limit tolerates small rounding past the grid edge. For example, x = 900 with
        // width = 100.05 still passes.
        if (!InNormalizedRange(width) || !InNormalizedRange(height) ||
            width <= 0 || height <= 0 || x + width > 1000.1 || y + height > 1000.1)
        {
            throw CoordinateResolverException.InvalidCoordinate("scrollArea", scrollArea);
        }

        var bounds = Host.Display.MainDisplayBounds;
        if (bounds.Width <= 0 || bounds.Height <= 0)
        {
            throw CoordinateResolverException.DisplayUnavailable();
        }

        // Every edge is scaled by the same display bounds used for points, so the rect lands in
        // the same pixel space as ResolvePoint output.
        var pixelRect = new PixelRect(
            bounds.X + (x / 1000.0) * bounds.Width,
            bounds.Y + (y / 1000.0) * bounds.Height,
            (width / 1000.0) * bounds.Width,
            (height / 1000.0) * bounds.Height);
        if (pixelRect.Width <= 0 || pixelRect.Height <= 0)
        {
            throw CoordinateResolverException.InvalidCoordinate("scrollArea", scrollArea);
        }

        return new ResolvedScrollArea(rawX, rawY, rawWidth, rawHeight, pixelRect, bounds);
    }

    /// <summary>
    /// The center is formatted to six decimals as the raw text and marked Normalized, so it looks
    /// like a point that came from the normalized grid.
    /// </summary>
    public static ResolvedPoint ResolveScrollAnchor(ResolvedScrollArea area)
        => new(
            Fixed(area.NormalizedCenterX, 6),
            Fixed(area.NormalizedCenterY, 6),
            area.CenterPoint,
            area.DisplayBounds,
            CoordinateSpace.Normalized,
            false);

    private static bool InNormalizedRange(double value) => value is >= 0 and <= 1000;

    private static string Value(IReadOnlyDictionary<string, string> payload, string key)
        => payload.TryGetValue(key, out var value) ? Trimmed(value) : "";

    private static (double Value, string Raw)? RawNumber(JsonObject source, string key)
    {
        var raw = JsonHelpers.ScalarString(source[key]);
        // A JSON boolean is rejected before parsing, so only values that ParseDouble accepts as
        // numbers get through. The trimmed raw text is returned so callers can echo the input as
        // given.
        if (raw is null || source[key] is JsonValue value && value.TryGetValue<bool>(out _))
        {
            return null;
        }

        return ParseDouble(raw) is { } number ? (number, Trimmed(raw)) : null;
    }
}

/// <summary>Resolved normalized model grid plus real-display pixel rect.</summary>
public sealed record ResolvedScrollArea(
    string RawX,
    string RawY,
    string RawWidth,
    string RawHeight,
    PixelRect PixelRect,
    PixelRect DisplayBounds)
{
    public PixelPoint CenterPoint => new(PixelRect.MidX, PixelRect.MidY);

    public double ViewportHeightPx => PixelRect.Height;

    public double ViewportWidthPx => PixelRect.Width;

    /// <summary>Normalized 0–1000 grid center X.</summary>
    public double NormalizedCenterX
        => (ParseDouble(RawX) ?? 0) + (ParseDouble(RawWidth) ?? 0) / 2;

    /// <summary>Normalized 0–1000 grid center Y.</summary>
    public double NormalizedCenterY
        => (ParseDouble(RawY) ?? 0) + (ParseDouble(RawHeight) ?? 0) / 2;
}
