namespace Solnonex.Core.Services;

/// <summary>Single trackable funnel event (no UI).
/// Lifecycle: AppStarted is the launch anchor.</summary>
public enum FunnelEvent
{
    /// <summary>
    /// AppStarted is the reference point the later events are measured from.
    /// </summary>
    AppStarted,
    FirstInput,
    /// <summary>Accessibility consent granted.</summary>
    AccessibilityGranted,
    /// <summary>Screen-recording consent granted.</summary>
    ScreenRecordingGranted,
}
