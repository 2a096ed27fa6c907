using Solnonex.Core.Platform;

namespace Solnonex.Core.Execution;

/// <summary>Which coordinate system an Intent / normalized point is expressed in.</summary>
public enum CoordinateSpace
{
    /// <summary>
    /// Normalized points are relative; the other space uses screen pixels with a top-left origin.
    /// </summary>
    Normalized,
    ScreenPixelsTopLeft,
}
