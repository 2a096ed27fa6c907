namespace Solnonex.UI.ViewModels;

/// <summary>
/// <see cref="IPublishingWindowHost"/> test/CI stand-in. Records the latest
/// minimize and restore calls so tests can assert the window-handling order
/// without a real window.
/// </summary>
public sealed class NullPublishingWindowHost : IPublishingWindowHost
{
    /// <inheritdoc />
    public bool IsMinimized { get; private set; }

    /// <inheritdoc />
    public void Minimize() => IsMinimized = true;

    /// <inheritdoc />
    public void RestoreAndActivate() => IsMinimized = false;

    /// <inheritdoc />
    public void ShowVignette()
    {
        // No-op for tests.
    }

    /// <inheritdoc />
    public void HideVignette()
    {
        // No-op for tests.
    }
}
