using System.Diagnostics;
using Solnonex.Core.Platform;
using Solnonex.Platform.Windows.Display;
using SkiaSharp;

namespace Solnonex.Platform.Windows.Overlay;

/// <summary>
/// Click-through fullscreen overlay with the indigo corner vignette, opacity pulsing between 0.36 and 0.78
/// over 2.8 seconds.
/// </summary>
public sealed class ExecutionVignetteOverlay
{
    private const double MinimumOpacity = 0.36;
    private const double MaximumOpacity = 0.78;
    private const double PulseSeconds = 2.8;
    private static readonly TimeSpan FrameInterval = TimeSpan.FromMilliseconds(66);

    /// <summary>
    /// Empty means hidden; Show and Tick rely on this.
    /// </summary>
    private readonly List<LayeredWindow> windows = new();
    private readonly Stopwatch clock = new();
    private Timer? timer;

    /// <summary>Shows one overlay window per monitor, or repeats the effect on the existing ones when they are already shown.</summary>
    public void Show()
    {
        // When windows already exist this only re-raises them; the pulse timer and clock keep
        // running.
        foreach (var window in windows)
            window.Show();
        if (windows.Count > 0) return;

        foreach (var monitor in WindowsDisplay.AllMonitors())
        {
            var width = (int)monitor.Bounds.Width;
            var height = (int)monitor.Bounds.Height;
            var window = new LayeredWindow((int)monitor.Bounds.X, (int)monitor.Bounds.Y, width, height, clickThrough: true);
            window.Render(canvas => VignetteRenderer.Draw(canvas, width, height, monitor.Scale));
            window.Present(MinimumOpacity);
            window.Show();
            windows.Add(window);
        }

        clock.Restart();
        // Timer callbacks run on a pool thread, so each tick is posted to the main thread, where
        // the windows are touched.
        timer = new Timer(
            _ => Host.Main.Post(Tick),
            state: null,
            dueTime: FrameInterval,
            period: FrameInterval);
    }

    /// <summary>Hides and disposes the overlay windows.</summary>
    public void Hide()
    {
        timer?.Dispose();
        timer = null;
        clock.Reset();
        foreach (var window in windows)
            window.Dispose();
        windows.Clear();
    }

    private void Tick()
    {
        // A tick that was queued before Hide cleared the windows is dropped here.
        if (windows.Count == 0) return;
        var opacity = OpacityAt(clock.Elapsed.TotalSeconds);
        foreach (var window in windows)
            window.SetOpacity(opacity);
    }

    /// <summary>Opacity of the 2.8 second linear pulse at the given clock time, from 0.36 up to 0.78 and back.</summary>
    public static double OpacityAt(double seconds)
    {
        // One phase unit is 2.8 s, so a full up-and-down cycle takes 5.6 s. Example: at 4.2 s the
        // phase is 1.5, the triangle 0.5 and the opacity 0.57.
        var phase = (seconds / PulseSeconds) % 2.0;
        var triangle = phase <= 1.0 ? phase : 2.0 - phase;
        return MinimumOpacity + (MaximumOpacity - MinimumOpacity) * triangle;
    }
}
