/*
 * Routes two button clicks to the PublishingViewModel in the DataContext, asking it to open
 * accessibility or screen-capture settings.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Solnonex.UI.ViewModels;

namespace Solnonex.UI.Views;

public partial class PermissionCardView : UserControl
{
    public PermissionCardView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The as-cast with ?. makes the click do nothing when the DataContext is null or some other
    /// type.
    /// </summary>
    private void OnEnableAccessibility(object? sender, RoutedEventArgs e)
    {
        (DataContext as PublishingViewModel)?.OpenAccessibilitySettings();
    }

    private void OnEnableScreenRecording(object? sender, RoutedEventArgs e)
    {
        (DataContext as PublishingViewModel)?.OpenScreenCaptureSettings();
    }
}
