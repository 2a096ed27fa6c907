namespace Solnonex.Core.SystemState;

/// <summary>Runtime permission consent kinds.</summary>
public enum ConsentKind
{
    /// <summary>
    /// Accessibility and ScreenRecording are the consents the app tracks.
    /// </summary>
    Accessibility,
    ScreenRecording
}
