#nullable enable

using System;
using System.IO;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Solnonex.Core.Orchestration;
using Solnonex.Core.Platform;
using Solnonex.Core.Services;
using Solnonex.Core.SystemState;
using Solnonex.Platform.Windows;
using Solnonex.Platform.Windows.Apps;
using Solnonex.Platform.Windows.Diagnostics;
using Solnonex.Platform.Windows.Overlay;
using Solnonex.Platform.Windows.Update;
using Solnonex.UI;
using Solnonex.UI.ViewModels;
using Solnonex.UI.Views;

namespace Solnonex.App;

/// <summary>
/// Entry point. Wires the shared core to the Windows services once, then hands
/// off to the Avalonia UI.
/// </summary>
internal static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        // Single instance: a second process activates the running one and exits.
        using var instance = new SingleInstance();
        if (!instance.IsFirst)
        {
            SingleInstance.ActivateRunningInstance();
            return;
        }

        // Registered before any setup so failures while building the store or starting Avalonia
        // are still recorded; non-Exception throw objects are skipped.
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
        {
            if (e.ExceptionObject is Exception ex)
            {
                Diagnostics.RecordCrash(ex);
            }
        };

        string dataDirectory = WindowsPlatform.DataDirectory();
        // The settings file and the Updates folder both live here, so the directory must exist
        // before the store is created.
        Directory.CreateDirectory(dataDirectory);

        var store = new KeyValueStore(Path.Combine(dataDirectory, "settings.json"));
        var consent = new ConsentPermissionState(store);
        // Host services are set before WindowsPlatform.Install and the UI start, so anything they
        // create can read them.
        Host.Store = store;
        Host.Permissions = consent;
        Host.Main = new AvaloniaMainThread();
        WindowsPlatform.Install();

        // Avalonia needs the Windows registration up front so it picks the
        // right backend; the window/overlay wiring waits until the lifetime is
        // ready.
        SolnonexApplication.OnReady = desktop => OnApplicationReady(desktop, consent, dataDirectory);

        BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
    }

    private static AppBuilder BuildAvaloniaApp() =>
        SolnonexApplication.Configure(
            AppBuilder.Configure<SolnonexApplication>()
                .UsePlatformDetect());

    private static void OnApplicationReady(
        IClassicDesktopStyleApplicationLifetime desktop,
        ConsentPermissionState consent,
        string dataDirectory)
    {
        var vignette = new ExecutionVignetteOverlay();
        var stopButton = new ExecutionStopButton();
        var orchestrator = new LLMOrchestrator(null);
        // The stop button calls Stop on this same orchestrator, so the lambda captures it after
        // construction instead of binding at creation time.
        orchestrator.ShowStopButton = () => stopButton.Show(orchestrator.Stop);
        // A run ends on a pool thread, and only the thread that made a window can destroy it, so
        // the button is hidden on the UI thread, where Show made it.
        orchestrator.HideStopButton = () => Host.Main.Post(stopButton.Hide);

        var window = new PublishingWindow();
        window.Attach(
            orchestrator,
            vignette.Show,
            vignette.Hide,
            handle => ForegroundActivator.Activate(handle),
            consent);

        desktop.MainWindow = window;
        // Overlay windows are hidden on exit so no vignette or stop button outlives the main
        // window.
        desktop.Exit += (_, _) =>
        {
            vignette.Hide();
            stopButton.Hide();
        };

        // The installer asks the app to shut down on the UI thread once it is
        // ready to run.
        string updateDirectory = Path.Combine(dataDirectory, "Updates");
        // Shutdown is posted rather than called because the installer may signal from a background
        // thread.
        AppUpdateManager.Shared.Installer = new WindowsUpdateInstaller(
            () => Avalonia.Threading.Dispatcher.UIThread.Post(
                () => desktop.Shutdown()),
            updateDirectory);

        // Remove old installer downloads, off the UI thread.
        _ = Task.Run(() => WindowsUpdateInstaller.DeleteOldDownloads(updateDirectory));

        // Start the permission sequence now that the main window exists.
        if (!PermissionBootstrapper.CurrentStatus().AllGranted)
        {
            PermissionSequence.StartIfNeeded();
        }

        _ = RunStartupWorkAsync();
    }

    private static async Task RunStartupWorkAsync()
    {
        // The Module08 bootstrap is awaited before Module09 runs, so the two never overlap.
        await Module08.Shared.BootstrapOnAppLaunchAsync();
        Module09.Shared.BootstrapOnAppLaunch();
        // Record the app open, then check for updates.
        FunnelReporter.Shared.Report(FunnelEvent.AppStarted);
        // Runs after the app-open event is reported, so an update-triggered shutdown cannot drop
        // that report.
        await AppUpdateManager.Shared.CheckForUpdatesOnLaunchIfNeededAsync();
    }
}
