/*
 * Captures the main display as WebP frames and keeps the screenshots that are handed to the next
 * Module-01 call. A session stores an initial screen, the latest before/after pair around an
 * executed step, and a scroll context, all guarded by one lock. Captures run outside the lock, and
 * their results are written inside it. Each capture retries once per second until it succeeds,
 * calling the blocked callback on the first failure and the resumed callback on recovery.
 * ContextForNextModule01Call offers the initial screen until a step pair exists, then the pair's
 * post screen and, when enabled, its pre screen.
 */
using Solnonex.Core.Actions;
using Solnonex.Core.Platform;
using Solnonex.Core.SystemState;

namespace Solnonex.Core.Screenshots;

public sealed record Module01ScreenshotContext(
    Module01ScreenshotFrame? BeforeScreen,
    Module01ScreenshotFrame? CurrentScreen)
{
    public static readonly Module01ScreenshotContext Empty = new(null, null);
}

public sealed record StepScreenshotPair(
    Module01ScreenshotFrame PreStepScreen,
    Module01ScreenshotFrame PostStepScreen);

public static class StepScreenshotExecutionPolicy
{
    /// <summary>
    /// Ask-user and report-to-user actions get no surrounding screenshots; every other action kind
    /// does.
    /// </summary>
    public static bool ShouldCaptureAroundStep(ActionStep step) =>
        ActionTypes.From(step.ActionType) is not (ActionKind.AskUser or ActionKind.ReportToUser);
}

public static class Module01ScreenshotCaptureService
{
    public static Task<Module01ScreenshotFrame> CaptureCurrentScreenAsync()
    {
        return Task.Run(() =>
        {
            // Missing permission throws instead of returning, so CaptureWithRetryAsync handles it
            // like any other failed capture and keeps retrying.
            if (!Host.Permissions.ScreenCapture) throw new InvalidOperationException("Screenshot capture unavailable.");
            var raw = Host.Capturer.CaptureMainDisplay();
            // The width passed in is the display bounds width divided by the display scale; for
            // example, 2880 / 2 gives 1440.
            var capture = Module01ScreenshotImageProcessing.ProcessDisplayCapture(
                raw,
                Host.Display.MainDisplayBounds.Width / Host.Display.MainDisplayScale);
            return new Module01ScreenshotFrame(capture.ImageData, capture.Width, capture.Height, "image/webp");
        });
    }
}

public sealed class Module01ScreenshotSession
{
    private readonly object gate = new();
    private List<TaskCompletionSource> initialScreenWaiters = [];
    private Module01ScreenshotFrame? initialScreen;
    private StepScreenshotPair? latestStepPair;
    /// <summary>
    /// Set when the latest pair came from a refresh, where both sides are the same frame, so it
    /// must not be offered as a before screen.
    /// </summary>
    private bool latestPairHasNoBeforeState;
    private string latestScrollContext = "";

    public void Reset()
    {
        lock (gate)
        {
            // Completes pending waiters before clearing the state, so Reset never leaves a caller
            // of WaitForInitialScreenCaptureAsync waiting.
            ResumeInitialScreenWaiters();
            initialScreen = null;
            latestStepPair = null;
            latestScrollContext = "";
        }
    }

    public string ScrollContextForNextModule01Call()
    {
        lock (gate) return latestScrollContext;
    }

    /// <summary>
    /// Waits only for the first production capture. Later refreshes and
    /// per-step post-screens remain background/context work.
    /// </summary>
    public Task WaitForInitialScreenCaptureAsync()
    {
        lock (gate)
        {
            if (initialScreen != null) return Task.CompletedTask;
            // RunContinuationsAsynchronously keeps awaiting code from running inline inside
            // TrySetResult while the lock is still held.
            var waiter = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            initialScreenWaiters.Add(waiter);
            return waiter.Task;
        }
    }

    public async Task CaptureInitialScreenIfNeededAsync(
        Func<Task>? onCaptureBlocked = null,
        Func<Task>? onCaptureResumed = null)
    {
        lock (gate)
        {
            if (initialScreen != null) return;
        }

        // The capture runs outside the lock, so a blocked capture that keeps retrying does not
        // stall other readers of the session.
        var screen = await CaptureWithRetryAsync(onCaptureBlocked, onCaptureResumed).ConfigureAwait(false);
        lock (gate)
        {
            initialScreen = screen;
            ResumeInitialScreenWaiters();
        }
    }

    public async Task RefreshCurrentScreenAsync(
        Func<Task>? onCaptureBlocked = null,
        Func<Task>? onCaptureResumed = null)
    {
        lock (gate)
        {
            // A refresh only replaces an existing pair; before the first step, the initial screen
            // is what gets offered.
            if (latestStepPair == null) return;
        }

        var screen = await CaptureWithRetryAsync(onCaptureBlocked, onCaptureResumed).ConfigureAwait(false);
        lock (gate)
        {
            // The same frame fills both sides, and the flag keeps it from being shown as a before
            // screen, since nothing ran between them.
            latestStepPair = new StepScreenshotPair(screen, screen);
            latestPairHasNoBeforeState = true;
        }
    }

    public Module01ScreenshotContext ContextForNextModule01Call()
    {
        bool captureEnabled = RuntimeSettings.IsBeforeAfterScreenshotsEnabled;
        lock (gate)
        {
            var pair = latestStepPair;
            // Before any step has run, only the initial screen, which may still be null, is
            // offered as the current screen.
            if (pair == null) return new Module01ScreenshotContext(null, initialScreen);
            return new Module01ScreenshotContext(
                captureEnabled && !latestPairHasNoBeforeState ? pair.PreStepScreen : null,
                pair.PostStepScreen);
        }
    }

    /// <summary>
    /// Captures the main display on each side of an operation without ever
    /// skipping the operation on a screenshot failure.
    /// </summary>
    public async Task<(TObservation Observation, StepScreenshotPair Pair)>
        CaptureStepScreenshotsAroundExecutionAsync<TObservation>(
            Func<Task> onCaptureBlocked,
            Func<Task> onCaptureResumed,
            Func<Task<TObservation>> operation)
    {
        var preScreen = await CaptureWithRetryAsync(onCaptureBlocked, onCaptureResumed).ConfigureAwait(false);
        var observation = await operation().ConfigureAwait(false);
        // The scroll context is built one second after the operation, in parallel with the 2.5
        // second wait below, and is awaited only after the post capture.
        var scrollContextTask = Task.Run(async () =>
        {
            await Task.Delay(TimeSpan.FromSeconds(1)).ConfigureAwait(false);
            return Solnonex.Core.Accessibility.AXScrollContextBuilder.BuildTargetScrollContext(
                Solnonex.Core.App.AppRuntimeIdentityResolver.FrontmostTarget());
        });
        // Give apps with asynchronous destructive menu actions (for instance
        // Music's eject/erase confirmation) time to present before Module-01
        // sees the unchanged post screen and repairs the missed side effect.
        await Task.Delay(TimeSpan.FromSeconds(2.5)).ConfigureAwait(false);
        var postScreen = await CaptureWithRetryAsync(onCaptureBlocked, onCaptureResumed).ConfigureAwait(false);
        var scrollContext = await scrollContextTask.ConfigureAwait(false);

        var pair = new StepScreenshotPair(preScreen, postScreen);
        // The scroll context, pair and flag change together under the lock, so a reader never
        // mixes one step's scroll context with another step's pair.
        lock (gate)
        {
            latestScrollContext = scrollContext;
            latestStepPair = pair;
            latestPairHasNoBeforeState = false;
        }

        return (observation, pair);
    }

    private static async Task<Module01ScreenshotFrame> CaptureWithRetryAsync(
        Func<Task>? onBlocked, Func<Task>? onResumed)
    {
        // This keeps onBlocked to the first failure only, and lets onResumed fire only when a
        // failure came before the success.
        bool wasBlocked = false;
        while (true)
        {
            try
            {
                var frame = await Module01ScreenshotCaptureService.CaptureCurrentScreenAsync().ConfigureAwait(false);
                if (wasBlocked && onResumed != null) await onResumed().ConfigureAwait(false);
                return frame;
            }
            catch (Exception)
            {
                if (!wasBlocked)
                {
                    wasBlocked = true;
                    if (onBlocked != null) await onBlocked().ConfigureAwait(false);
                }
                // Attempts are spaced one second apart with no limit, so the loop ends only on
                // success or when a callback throws.
                await Task.Delay(TimeSpan.FromSeconds(1)).ConfigureAwait(false);
            }
        }
    }

    private void ResumeInitialScreenWaiters()
    {
        // A fresh list is swapped in before completing the old one, so completed waiters are
        // dropped; callers already hold the lock.
        var waiters = initialScreenWaiters;
        initialScreenWaiters = [];
        foreach (var waiter in waiters) waiter.TrySetResult();
    }
}
