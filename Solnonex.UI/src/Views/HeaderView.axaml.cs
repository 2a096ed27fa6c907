/*
 * Wires header menu items to the shared update manager and to a revoke event that the host
 * handles. The install item's visibility follows the manager's property changes while the control
 * is attached, but its label is read once at construction.
 */
using System.ComponentModel;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Solnonex.Core.Services;

namespace Solnonex.UI.Views;

public partial class HeaderView : UserControl
{
    /// <summary>
    /// Raised by the revoke item; nothing happens unless a host subscribes.
    /// </summary>
    public event Action? RevokePermissionsRequested;

    public HeaderView()
    {
        InitializeComponent();
        AppUpdateManager updates = AppUpdateManager.Shared;
        CheckForUpdatesItem.Click += (_, _) => _ = updates.CheckForUpdatesAsync(showCurrentAlert: true);
        InstallUpdateItem.Click += (_, _) => _ = updates.OpenUpdateDownloadAsync();
        RevokePermissionsItem.Click += (_, _) => RevokePermissionsRequested?.Invoke();
        InstallUpdateItem.Header = updates.UpdateActionTitle;
        InstallUpdateItem.IsVisible = updates.IsUpdateAvailable;
        // Kept in a local so the same delegate can be unsubscribed on detach.
        PropertyChangedEventHandler refresh = (_, _) =>
        {
            InstallUpdateItem.IsVisible = updates.IsUpdateAvailable;
        };
        // Subscribed only while shown, so the shared manager does not keep a closed header alive.
        AttachedToVisualTree += (_, _) => { updates.PropertyChanged += refresh; refresh(updates, new(null)); };
        DetachedFromVisualTree += (_, _) => updates.PropertyChanged -= refresh;
    }
}
