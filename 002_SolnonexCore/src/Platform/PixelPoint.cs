namespace Solnonex.Core.Platform;

/// <summary>
/// A screen position with fractional X and Y coordinates.
/// </summary>
public readonly record struct PixelPoint(double X, double Y);
