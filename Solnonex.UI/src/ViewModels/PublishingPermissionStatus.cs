namespace Solnonex.UI.ViewModels;

/// <summary>
/// Tracks the permissions that the publishing flow needs.
/// </summary>
/// <param name="ScreenRecordingGranted">
/// <see langword="true"/> when Screen Recording has been granted.
/// </param>
/// <param name="AccessibilityGranted">
/// <see langword="true"/> when Accessibility has been granted.
/// </param>
public sealed record PublishingPermissionStatus(
    bool ScreenRecordingGranted,
    bool AccessibilityGranted)
{
    /// <summary>
    /// Convenience: at least one permission is not granted.
    /// </summary>
    public bool HasMissing => !ScreenRecordingGranted || !AccessibilityGranted;

    /// <summary>Both permissions are granted.</summary>
    public bool AllGranted => !HasMissing;
}
