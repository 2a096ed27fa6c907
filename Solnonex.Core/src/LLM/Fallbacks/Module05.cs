using System.Threading.Tasks;
using Solnonex.Core.Actions;
using Solnonex.Core.Screenshots;
using Solnonex.Core.Services;

namespace Solnonex.Core.LLM.Fallbacks;

/// <summary>
/// Click coordinates resolved from a screenshot, with the confidence of that resolution.
/// </summary>
public sealed record ResolvedClick(double X, double Y, double FinalConfidence);

/// <summary>
/// Resolves click coordinates from the current screen when the action's own target is uncertain.
/// </summary>
public static class Module05
{
    /// <summary>
    /// Used only when the service reports no confidence; a reported 0 is kept, since only null is
    /// replaced.
    /// </summary>
    private const double FallbackConfidence = 0.9;

    /// <summary>
    /// Captures the current screen and asks the click resolution service for coordinates.
    /// </summary>
    /// <param name="action">Action describing the click target.</param>
    /// <returns>Coordinates with the service's confidence, or a default confidence when none is given.</returns>
    public static async Task<ResolvedClick> ResolveClickAsync(ActionInstruction action)
    {
        // Captured on every call, so the returned coordinates match the screen as it is at the
        // time of this call.
        var screenshot = await Module01ScreenshotCaptureService
            .CaptureCurrentScreenAsync()
            .ConfigureAwait(false);
        var response = await Module07
            .ResolveClickAsync(action, screenshot)
            .ConfigureAwait(false);
        return new ResolvedClick(
            response.X,
            response.Y,
            response.Confidence ?? FallbackConfidence);
    }
}
