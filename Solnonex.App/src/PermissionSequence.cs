using Solnonex.Core.Platform;
using Solnonex.Core.SystemState;

namespace Solnonex.App;

/// <summary>
/// Asks for the consents that are still missing, one after the other (Accessibility first), each
/// prompt over the main window.
/// </summary>
internal static class PermissionSequence
{
    public static void StartIfNeeded()
    {
        if (Host.Permissions is ConsentPermissionState consent && !(consent.Accessibility && consent.ScreenCapture))
        {
            // Posted, so the prompts start once the lifetime has shown the main window they sit
            // over; a dialog cannot be shown over a window that is not shown yet.
            Host.Main.Post(() => _ = AskMissingAsync(consent));
        }
    }

    private static async Task AskMissingAsync(ConsentPermissionState consent)
    {
        if (!consent.Accessibility) await consent.RequestAsync(ConsentKind.Accessibility);
        if (!consent.ScreenCapture) await consent.RequestAsync(ConsentKind.ScreenRecording);
    }
}
