using Solnonex.Core.Platform;

namespace Solnonex.Core.SystemState;

/// <summary>
/// The user's Accessibility and Screen Recording consents, kept in the settings store. A request
/// asks through <see cref="AskUser"/> (on the main thread) and stores the answer.
/// </summary>
public sealed class ConsentPermissionState(KeyValueStore store) : IPermissionState
{
    private const string AccessibilityKey = "SOLNONEX_CONSENT_ACCESSIBILITY";
    private const string ScreenRecordingKey = "SOLNONEX_CONSENT_SCREEN_RECORDING";

    private readonly HashSet<ConsentKind> asking = [];

    /// <summary>Shows the consent prompt and returns the user's answer; while null nothing is asked.</summary>
    public Func<ConsentKind, Task<bool>>? AskUser { get; set; }

    public bool Accessibility => IsGranted(ConsentKind.Accessibility);

    public bool ScreenCapture => IsGranted(ConsentKind.ScreenRecording);

    public void RequestAccessibility() => _ = RequestAsync(ConsentKind.Accessibility);

    public void RequestScreenCapture() => _ = RequestAsync(ConsentKind.ScreenRecording);

    /// <summary>Asks once for the consent (a request while the same prompt is open is dropped) and stores the answer.</summary>
    public async Task<bool> RequestAsync(ConsentKind kind)
    {
        if (AskUser is not { } ask) return IsGranted(kind);
        lock (asking)
        {
            if (!asking.Add(kind)) return IsGranted(kind);
        }
        try
        {
            var granted = false;
            if (Host.Main is { } main) await main.RunAsync(async () => granted = await ask(kind)).ConfigureAwait(false);
            else granted = await ask(kind).ConfigureAwait(false);
            store.SetInteger(Key(kind), granted ? 1 : 0);
            return granted;
        }
        finally
        {
            lock (asking) asking.Remove(kind);
        }
    }

    /// <summary>Forgets both consents, so the next use asks again.</summary>
    public void Revoke()
    {
        store.Remove(AccessibilityKey);
        store.Remove(ScreenRecordingKey);
    }

    private bool IsGranted(ConsentKind kind) => store.GetInteger(Key(kind)) == 1;

    private static string Key(ConsentKind kind) => kind == ConsentKind.Accessibility ? AccessibilityKey : ScreenRecordingKey;
}
