/*
 * Hosts the publishing screen. Attach builds the view model with this window as its host, binds it
 * to the root view, and routes consent prompts and update alerts and progress to modal dialogs.
 * When the window opens, it sizes and centres itself on its screen and starts a timer that, along
 * with activation, keeps the permission status current until the window closes. Host calls and
 * dialogs use delegates stored by Attach, and the view model stays null until Attach runs, so
 * handlers skip it before then.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Threading;
using Solnonex.Core.Orchestration;
using Solnonex.Core.PublishingLogic;
using Solnonex.Core.Services;
using Solnonex.Core.SystemState;
using Solnonex.UI.ViewModels;
using Solnonex.UI.Views.Dialogs;

namespace Solnonex.UI.Views;

public partial class PublishingWindow : Window, IPublishingWindowHost
{
    /// <summary>
    /// How often the permission status is polled while the window is open.
    /// </summary>
    private static readonly TimeSpan PermissionRefreshInterval = TimeSpan.FromSeconds(0.5);
    private readonly DispatcherTimer permissionRefreshTimer;
    private Action? showVignette;
    private Action? hideVignette;
    private Action<nint>? activateWindow;

    public PublishingWindow()
    {
        InitializeComponent();

        permissionRefreshTimer = new DispatcherTimer { Interval = PermissionRefreshInterval };
        permissionRefreshTimer.Tick += (_, _) => ViewModel?.RefreshPermissionStatus();

        Activated += (_, _) => ViewModel?.RefreshPermissionStatus();
        Opened += (_, _) => OnWindowOpened();
        Closed += (_, _) => permissionRefreshTimer.Stop();
    }

    public PublishingViewModel? ViewModel { get; private set; }

    public void Attach(
        LLMOrchestrator? orchestrator,
        Action showVignette,
        Action hideVignette,
        Action<nint> activateWindow,
        ConsentPermissionState? consent)
    {
        this.showVignette = showVignette;
        this.hideVignette = hideVignette;
        this.activateWindow = activateWindow;

        ViewModel = new PublishingViewModel(this, orchestrator);
        Root.DataContext = ViewModel;

        if (consent is not null)
        {
            // Assignment replaces any earlier prompt delegate on this consent object, so its
            // questions open this window's dialog.
            consent.AskUser = AskConsentAsync;
            Root.HeaderBar.RevokePermissionsRequested += () =>
            {
                // The status is refreshed right away instead of waiting for the next timer tick.
                consent.Revoke();
                ViewModel.RefreshPermissionStatus();
            };
        }

        var updateManager = AppUpdateManager.Shared;
        // These handlers go on the shared update manager, so its alerts and progress open dialogs
        // over this window.
        updateManager.ShowAlert = (title, message) =>
            ShowDialogFromFrontAsync(new AlertDialog(title, message));
        updateManager.RunWithProgress = RunUpdateWithProgressAsync;
    }

    bool IPublishingWindowHost.IsMinimized => WindowState == WindowState.Minimized;

    void IPublishingWindowHost.Minimize() => WindowState = WindowState.Minimized;

    void IPublishingWindowHost.RestoreAndActivate() => BringToFront();

    void IPublishingWindowHost.ShowVignette() => showVignette?.Invoke();

    void IPublishingWindowHost.HideVignette() => hideVignette?.Invoke();

    private void OnWindowOpened()
    {
        ApplyInitialSize();
        ViewModel?.OnAppear();
        permissionRefreshTimer.Start();
        _ = ViewModel?.RunIntroAnimationAsync();
    }

    private void ApplyInitialSize()
    {
        // Falls back to the primary screen; if neither is known, the size helper receives null
        // dimensions and no position is set.
        var screen = Screens.ScreenFromWindow(this) ?? Screens.Primary;
        var (width, height) = PublishingWindowSize.Initial(
            screen?.WorkingArea.Width / screen?.Scaling,
            screen?.WorkingArea.Height / screen?.Scaling);

        Width = width;
        Height = height;

        if (screen is not null)
        {
            var area = screen.WorkingArea;
            var scaling = screen.Scaling;
            // Width and height are logical units, so they are scaled to pixels before centring,
            // e.g. a 3840-pixel-wide area at scaling 2 with width 1200 gives X = area.X + (3840 -
            // 2400) / 2 = area.X + 720.
            Position = new PixelPoint(
                area.X + (int)((area.Width - width * scaling) / 2),
                area.Y + (int)((area.Height - height * scaling) / 2));
        }
    }

    private void BringToFront()
    {
        if (WindowState == WindowState.Minimized) WindowState = WindowState.Normal;
        Activate();
        // Avalonia's Activate runs first, then the native handle goes to the delegate supplied to
        // Attach, if the platform provides one.
        if (TryGetPlatformHandle()?.Handle is { } handle)
            activateWindow?.Invoke(handle);
    }

    private async System.Threading.Tasks.Task<bool> AskConsentAsync(ConsentKind kind)
    {
        BringToFront();
        var dialog = new ConsentDialog(kind);
        return await dialog.ShowDialog<bool>(this);
    }

    private async System.Threading.Tasks.Task ShowDialogFromFrontAsync(Window dialog)
    {
        BringToFront();
        await dialog.ShowDialog(this);
    }

    private async System.Threading.Tasks.Task RunUpdateWithProgressAsync(
        Func<IProgress<double>, System.Threading.Tasks.Task> install)
    {
        var dialog = new UpdateProgressDialog();
        // Progress<T> posts reports to the context captured here, so dialog updates run on the UI
        // thread when this method is called there.
        var progress = new Progress<double>(dialog.SetProgress);

        BringToFront();
        // Not awaited, so the install runs while the dialog is open; the finally block closes it
        // whether the install completes or throws.
        _ = dialog.ShowDialog(this);

        try
        {
            await install(progress);
        }
        finally
        {
            dialog.Close();
        }
    }
}
