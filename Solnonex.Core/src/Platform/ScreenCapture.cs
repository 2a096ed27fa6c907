namespace Solnonex.Core.Platform;

/// <summary>Raw BGRA pixels (top-down rows) captured from one display before encoding/downscaling.</summary>
public sealed record RawScreenImage(
    byte[] Bgra,
    int Width,
    int Height,
    double DisplayScale,
    PixelRect DisplayBounds);

/// <summary>
/// Bounds and scale of the main display, used to map between pixels and points.
/// </summary>
public interface IDisplayInfo
{
    PixelRect MainDisplayBounds { get; }
    double MainDisplayScale { get; }
}

public interface IScreenCapturer
{
    /// <summary>
    /// Returns null when no capture is available.
    /// </summary>
    RawScreenImage? CaptureMainDisplay();
}
