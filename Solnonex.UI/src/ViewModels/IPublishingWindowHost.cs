namespace Solnonex.UI.ViewModels;

/// <summary>
/// What the view model needs from the window around it: getting out of the way while a command
/// drives the desktop, and coming back when the run ends.
/// </summary>
public interface IPublishingWindowHost
{
    bool IsMinimized { get; }
    void Minimize();
    void RestoreAndActivate();
    void ShowVignette();
    void HideVignette();
}
