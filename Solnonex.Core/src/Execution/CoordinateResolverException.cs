using System;
using System.Linq;
using Solnonex.Core.Platform;

namespace Solnonex.Core.Execution;

/// <summary>
/// Errors raised while reading and resolving coordinates.
/// </summary>
public sealed class CoordinateResolverException : Exception
{
    private CoordinateResolverException(string message) : base(message)
    {
    }

    public static CoordinateResolverException MissingCoordinate(string axis)
        => new("Missing coordinate " + axis + ".");

    /// <summary>
    /// An empty raw value leaves out the colon and value part of the message.
    /// </summary>
    public static CoordinateResolverException InvalidCoordinate(string axis, string rawValue)
        => new(string.IsNullOrEmpty(rawValue)
            ? "Invalid coordinate " + axis + "."
            : "Invalid coordinate " + axis + ": " + rawValue + ".");

    public static CoordinateResolverException NormalizedOutOfRange(double x, double y)
        => new("Normalized coordinate out of range: x=" + FormatDouble(x) + ", y=" + FormatDouble(y) + ".");

    public static CoordinateResolverException DisplayUnavailable()
        => new("Display unavailable for displayID=main.");

    /// <summary>
    /// Round-trip format in invariant culture; whole numbers get ".0" appended, e.g. 2 gives "2.0",
    /// while 0.5, 1E+20 and NaN stay as formatted.
    /// </summary>
    private static string FormatDouble(double value)
    {
        var text = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        if (!double.IsFinite(value) || text.Contains('.') || text.Contains('E'))
        {
            return text;
        }
        return text + ".0";
    }
}

public sealed record ResolvedPoint(
    string RawX,
    string RawY,
    PixelPoint PixelPoint,
    PixelRect DisplayBounds,
    CoordinateSpace CoordinateSpace,
    bool UsedFallback = false);
