using System.Threading.Tasks;
using Solnonex.Core.Actions;
using Solnonex.Core.Screenshots;
using Solnonex.Core.Services;

namespace Solnonex.Core.LLM.Fallbacks;

/// <summary>
/// Drag resolution that preserves the source and destination coordinates from one response.
/// </summary>
public sealed record ResolvedDrag(
    double FromX,
    double FromY,
    double ToX,
    double ToY,
    double Confidence);

/// <summary>
/// Resolves drag-and-drop coordinates from the current screen when the action's own targets are uncertain.
/// </summary>
public static class Module06
{
    /// <summary>
    /// Applied only when the response carries no confidence; an explicit zero passes through
    /// unchanged.
    /// </summary>
    private const double FallbackConfidence = 0.9;

    /// <summary>
    /// Captures the current screen and asks the drag resolution service for drag coordinates.
    /// </summary>
    /// <param name="action">Action describing the drag endpoints.</param>
    /// <returns>Source coordinates, destination coordinates, and drag confidence.</returns>
    public static async Task<ResolvedDrag> ResolveDragAsync(ActionInstruction action)
    {
        // Taken once per call, and both drag endpoints are resolved against this single capture.
        var screenshot = await Module01ScreenshotCaptureService
            .CaptureCurrentScreenAsync()
            .ConfigureAwait(false);
        var response = await Module07
            .ResolveDragAsync(action, screenshot)
            .ConfigureAwait(false);
        // All four coordinates come from one response, so source and destination always belong to
        // the same resolution.
        return new ResolvedDrag(
            response.FromX,
            response.FromY,
            response.ToX,
            response.ToY,
            response.Confidence ?? FallbackConfidence);
    }
}
