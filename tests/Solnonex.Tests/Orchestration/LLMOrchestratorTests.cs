using System.Collections.Concurrent;
using System.Text;
using Solnonex.Core.App;
using Solnonex.Core.Logging;
using Solnonex.Core.Orchestration;
using Solnonex.Core.Platform;
using Solnonex.Core.SystemState;
using Solnonex.Tests.Backend;
using Xunit;

namespace Solnonex.Tests.Orchestration;

/// <summary>
/// Whole runs against the backend stand-in, on a desktop of test doubles; they share the stand-in
/// and the Host settings with the backend tests, so they join that collection.
/// </summary>
[Collection("Backend")]
public sealed class LLMOrchestratorTests
{
    private readonly Desktop desktop = new();
    private readonly LLMOrchestrator orchestrator = new(null);
    private readonly ConcurrentQueue<RunPhase> phases = new();
    private int shown, hidden;

    public LLMOrchestratorTests(BackendFixture fixture)
    {
        _ = fixture;
        (Host.Permissions, Host.Display, Host.Capturer, Host.Input, Host.Apps, Host.Scroll) = (desktop, desktop, desktop, desktop, desktop, desktop);
        // The counters and the phase queue tolerate callbacks arriving on threads other than the
        // test's.
        orchestrator.ShowStopButton = () => Interlocked.Increment(ref shown);
        orchestrator.HideStopButton = () => Interlocked.Increment(ref hidden);
        orchestrator.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(LLMOrchestrator.Phase)) phases.Enqueue(orchestrator.Phase);
        };
    }

    [Fact]
    public async Task TypedTextGoalSendsTheKeystrokesOnceAndEndsDone()
    {
        var outcome = await orchestrator.RunAsync("type hello");

        Assert.Equal(BatchStopReason.UserReportSuccess, outcome);
        Assert.Equal(RunPhase.Done, orchestrator.Phase);
        // Executed from the stream, and not again once the whole decision arrived.
        Assert.Equal("hello", desktop.Typed.ToString());
        // The stop button is shown once and hidden once, and the run no longer counts as running.
        Assert.Equal((1, 1, false), (shown, hidden, orchestrator.IsRunning));
        Assert.Contains(RunPhase.MemoryWriting, phases);
    }

    [Fact]
    public async Task QuestionPausesTheRunUntilTheAnswer()
    {
        var posts = new ConcurrentQueue<string>();
        Action<string, string> listener = (_, message) => posts.Enqueue(message);
        Module10.Posted += listener;
        try
        {
            var run = orchestrator.RunAsync("do magic");
            // The run is not awaited yet: it stays paused on the question, so the test waits for
            // the question to appear.
            await WaitUntil(() => orchestrator.PendingQuestion is not null);

            Assert.Equal(RunPhase.WaitingForUser, orchestrator.Phase);
            Assert.Contains("do magic", orchestrator.PendingQuestion);
            // The question is posted exactly once, with the same text the orchestrator exposes.
            Assert.Equal(orchestrator.PendingQuestion, Assert.Single(posts));
            orchestrator.Answer("never mind");

            Assert.Equal(BatchStopReason.UserReportSuccess, await run);
            Assert.Null(orchestrator.PendingQuestion);
        }
        finally
        {
            Module10.Posted -= listener;
        }
    }

    [Fact]
    public async Task StopEndsTheRunAtOnce()
    {
        var run = orchestrator.RunAsync("do magic, then type hello");
        await WaitUntil(() => orchestrator.PendingQuestion is not null);

        orchestrator.Stop();

        // A null outcome means the run ended without a stop reason; the 2 s bound makes a hang
        // fail the test instead of blocking it.
        Assert.Null(await run.WaitAsync(TimeSpan.FromSeconds(2)));
        Assert.Equal((RunPhase.Idle, false, 1), (orchestrator.Phase, orchestrator.IsRunning, hidden));
        // Nothing is typed, because the part of the goal after the question never ran.
        Assert.Equal("", desktop.Typed.ToString());
    }

    [Fact]
    public async Task InvalidDecisionIsAskedAgainWithItsFeedback()
    {
        var thoughts = new ConcurrentQueue<string>();
        orchestrator.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(LLMOrchestrator.LatestThinking) && orchestrator.LatestThinking?.ReasoningContent is { } thought)
                thoughts.Enqueue(thought);
        };

        // An empty typeText fails validation: nothing is typed, the same step is asked again with
        // the failure context, and after the last attempt the run ends in error.
        var outcome = await orchestrator.RunAsync("type \"\"");

        Assert.Null(outcome);
        Assert.Equal(RunPhase.Error, orchestrator.Phase);
        Assert.Contains(thoughts, thought => thought.Contains("Step 1 retries"));
        Assert.Equal("", desktop.Typed.ToString());
    }

    [Fact]
    public async Task LowConfidenceClickIsPlacedByModule05()
    {
        var outcome = await orchestrator.RunAsync("click 500 500");

        Assert.Equal(BatchStopReason.UserReportSuccess, outcome);
        Assert.Contains(RunPhase.AskingEyes, phases);
        // The 0–1000 grid point lands on the 1000×500 display, in Notepad, the app in front.
        Assert.Equal([new PixelPoint(500, 250)], desktop.Clicks);
    }

    [Fact]
    public async Task StepAfterALaunchGoesToTheLaunchedAppOnceItShows()
    {
        // Explorer took the front when the window minimised; Calculator shows after its launch returned.
        var explorer = new RunningApp("Explorer", "explorer.exe", 9);
        var calculator = new RunningApp("Calculator", "calculator.exe", 77);
        desktop.Others.Add(explorer);
        (desktop.Frontmost, desktop.Launches) = (explorer, calculator);

        var outcome = await orchestrator.RunAsync("open calculator and type hello");

        Assert.Equal(BatchStopReason.UserReportSuccess, outcome);
        Assert.Equal((calculator, "hello"), (desktop.Frontmost, desktop.Typed.ToString()));
    }

    [Fact]
    public void AppWithoutANameOrIdMatchesNoTarget()
    {
        // An empty name and no identifier give a matcher nothing to compare with.
        var nameless = new RunningApp("", null, 7);
        desktop.Others.Add(nameless);
        // A target named only by name must not match the nameless app, even while it is running.
        Assert.Null(AppRuntimeIdentityResolver.RunningApplication(new AppLockTarget("Calculator", null)));

        desktop.Frontmost = nameless;
        // A target named only by executable must not match the nameless app, even while it is in
        // front.
        Assert.Null(AppRuntimeIdentityResolver.RunningApplication(new AppLockTarget(null, "calc.exe")));
    }

    private static async Task WaitUntil(Func<bool> condition)
    {
        // Polls every 50 ms and fails the test after 20 s (400 polls).
        for (var waited = 0; !condition(); waited += 50)
        {
            Assert.True(waited < 20000, "timed out");
            await Task.Delay(50);
        }
    }

    /// <summary>A 1000×500 display with Notepad in front, both permissions granted.</summary>
    internal sealed class Desktop : IPermissionState, IDisplayInfo, IScreenCapturer, IInputController, IAppEnvironment, IScrollProbe
    {
        private readonly RunningApp notepad = new("Notepad", "notepad.exe", 42, IsActive: true);
        private PixelPoint cursor;

        public StringBuilder Typed { get; } = new();
        public List<PixelPoint> Clicks { get; } = [];
        public List<RunningApp> Others { get; } = [];
        public RunningApp? Frontmost { get; set; }
        /// <summary>The app a launch starts; it shows in the running list 300 ms after the launch returned.</summary>
        public RunningApp? Launches { get; set; }
        private long? launchedAt;

        public bool Accessibility => true;
        public bool ScreenCapture => true;
        public void RequestAccessibility() { }
        public void RequestScreenCapture() { }

        public PixelRect MainDisplayBounds => new(0, 0, 1000, 500);
        public double MainDisplayScale => 1;
        /// <summary>
        /// The frame is 8 × 4 pixels at 4 bytes each, 128 bytes of the same value, at scale 1 over
        /// the whole display.
        /// </summary>
        public RawScreenImage? CaptureMainDisplay() => new(Enumerable.Repeat((byte)200, 8 * 4 * 4).ToArray(), 8, 4, 1, MainDisplayBounds);

        public void MoveCursor(PixelPoint point) => cursor = point;
        public void MouseDown(MouseButton button) { }
        /// <summary>
        /// A click is recorded on mouse-up, at the last point the cursor moved to.
        /// </summary>
        public void MouseUp(MouseButton button) => Clicks.Add(cursor);
        public void WheelLines(int signedLines) { }
        public void KeyDown(ushort virtualKey) { }
        public void KeyUp(ushort virtualKey) { }
        public void TypeUnicodeScalar(string scalar) => Typed.Append(scalar);
        public PixelPoint? CursorPosition() => cursor;

        public IReadOnlyList<RunningApp> RunningApplications() =>
            Launches is { } launched && Environment.TickCount64 >= launchedAt + 300 ? [notepad, launched, .. Others] : [notepad, .. Others];
        /// <summary>
        /// While Frontmost is unset, Notepad is the app in front.
        /// </summary>
        public RunningApp? FrontmostApplication() => Frontmost ?? notepad;
        public bool Activate(RunningApp app) { Frontmost = app; return true; }
        public bool IsKnownIdentifier(string identifier) => false;
        public void LaunchIdentifier(string identifier) => launchedAt = Environment.TickCount64;
        public void LaunchNamed(string appName) => launchedAt = Environment.TickCount64;
        public string? OwnIdentifier => "solnonex.exe";
        public IReadOnlyList<InstalledApp> ScanInstalledApps() => [];

        public ScrollSummary? ProbeFrontmostWindow() => null;
    }
}
