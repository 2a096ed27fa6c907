/*
 * Shows a clickable "Stop now" window centred at the top of the primary work area and fades it in
 * from opacity zero with an ease-out curve. A timer posts each frame to Host.Main, and those
 * frames raise the opacity until the fade completes. Hide disposes both the timer and the window,
 * so a later Show builds a fresh window.
 */
using System.Diagnostics;
using Solnonex.Core.Platform;
using Solnonex.Platform.Windows.Display;
using SkiaSharp;

namespace Solnonex.Platform.Windows.Overlay;

/// <summary>
/// The 22 point top centered "Stop now" button that fades in over 0.2 seconds.
/// Clicking it invokes the stop callback.
/// </summary>
public sealed class ExecutionStopButton
{
    private const double FadeSeconds = 0.2;
    private const double TopMargin = 4;
    private static readonly TimeSpan FrameInterval = TimeSpan.FromMilliseconds(16);

    private LayeredWindow? window;
    private Timer? fadeTimer;

    /// <summary>Shows the button, fading in from opacity zero, calling the callback when clicked.</summary>
    public void Show(Action onStop)
    {
        // While a window exists, Show does nothing and keeps the first callback, so call Hide
        // before showing it again.
        if (window is not null) return;

        var area = WindowsDisplay.PrimaryWorkArea();
        var scale = Host.Display.MainDisplayScale;
        var (width, height) = StopButtonRenderer.Size(scale);
        // For example, an area at X 0 that is 1920 wide with an 80 pixel button gives x = 920.
        var x = (int)(area.X + (area.Width - width) / 2d);
        var y = (int)(area.Y + TopMargin * scale);

        var created = new LayeredWindow(x, y, width, height, clickThrough: false, onClick: onStop);
        created.Render(canvas => StopButtonRenderer.Draw(canvas, width, height, scale));
        // The window is presented at opacity zero, so it starts invisible before the first fade
        // frame.
        created.Present(0);
        created.Show();
        window = created;

        var clock = Stopwatch.StartNew();
        fadeTimer = new Timer(
            _ => Host.Main.Post(() =>
            {
                // This skips frames that run after Hide or after a later Show has replaced the
                // window, so a disposed window is never touched.
                if (window != created) return;
                var progress = Math.Min(1.0, clock.Elapsed.TotalSeconds / FadeSeconds);
                // Quadratic ease-out: at progress 0.5 the opacity is 1 - 0.25 = 0.75.
                var eased = 1 - (1 - progress) * (1 - progress);
                created.SetOpacity(eased);
                if (progress >= 1)
                {
                    fadeTimer?.Dispose();
                    fadeTimer = null;
                }
            }),
            state: null,
            dueTime: FrameInterval,
            period: FrameInterval);
    }

    /// <summary>Hides and disposes the button.</summary>
    public void Hide()
    {
        fadeTimer?.Dispose();
        fadeTimer = null;
        window?.Dispose();
        window = null;
    }
}
