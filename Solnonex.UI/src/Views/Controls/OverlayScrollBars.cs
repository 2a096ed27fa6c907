using Avalonia;

namespace Solnonex.UI.Views.Controls;

/// <summary>
/// Thin scroll bars that float over the content and show only while the pointer is over the
/// scrolled area, instead of the theme's always-visible bars with arrow buttons.
/// </summary>
public static class OverlayScrollBars
{
    /// <summary>Adds the styles to the running application; call after its XAML has loaded.</summary>
    public static void Install()
    {
        Application.Current?.Styles.Add(new OverlayScrollBarStyles());
    }
}
