namespace Solnonex.Core.Platform;

/// <summary>
/// A screen position with fractional X and Y coordinates.
/// A point in top-left-origin display-point space.
/// </summary>
public readonly record struct PixelPoint(double X, double Y)
{
    /// <summary>
    /// Origin at the top-left corner of the display.
    /// </summary>
    public static readonly PixelPoint Zero = new(0, 0);
}
