/*
 * Binds this banner to the shared update manager: the buttons forward to it, and Refresh copies
 * its visibility, title and notes onto the view at construction, on attach, and on each manager
 * property change while attached.
 */
using System.ComponentModel;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Solnonex.Core.Services;

namespace Solnonex.UI.Views;

public partial class UpdateBannerView : UserControl
{
    public UpdateBannerView()
    {
        InitializeComponent();

        var updates = AppUpdateManager.Shared;

        LaterButton.Click += (_, _) => updates.DismissBanner();
        InstallButton.Click += (_, _) => _ = updates.OpenUpdateDownloadAsync();
        // This is set only once, so later changes to the action title are not shown, because
        // Refresh does not update it.
        InstallText.Text = updates.UpdateActionTitle;

        PropertyChangedEventHandler refresh = (_, _) => Refresh(updates);
        // Subscribed only while shown, so the shared manager does not keep a closed banner alive.
        AttachedToVisualTree += (_, _) => { updates.PropertyChanged += refresh; Refresh(updates); };
        DetachedFromVisualTree += (_, _) => updates.PropertyChanged -= refresh;
        Refresh(updates);
    }

    private void Refresh(AppUpdateManager updates)
    {
        IsVisible = updates.ShouldShowBanner;
        TitleText.Text = updates.BannerTitle;
        // Null notes fall back to fixed text.
        NotesText.Text = updates.BannerNotes ?? "A newer Solnonex build is ready to install.";
    }
}
