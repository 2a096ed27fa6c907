namespace Solnonex.Core.Platform;

/// <summary>A rectangle in top-left-origin display space.</summary>
public readonly record struct PixelRect(double X, double Y, double Width, double Height)
{
    public double MidX => X + Width / 2;

    public double MidY => Y + Height / 2;
}
