using CommunityToolkit.Mvvm.ComponentModel;
using Solnonex.Core.Accessibility;
using Solnonex.Core.Actions;
using Solnonex.Core.App;
using Solnonex.Core.Execution;
using Solnonex.Core.LLM.Fallbacks;
using Solnonex.Core.LLM.MemoryWriter;
using Solnonex.Core.LLM.Router;
using Solnonex.Core.Logging;
using Solnonex.Core.Platform;
using Solnonex.Core.Screenshots;
using Solnonex.Core.Shared;
using Solnonex.Core.SystemState;

namespace Solnonex.Core.Orchestration;

/// <summary>
/// Runs one user command on the desktop step by step: Module01 decides one action per step from
/// the screen, the executor performs it between two screenshots, Module04 writes the step's memory.
/// </summary>
public sealed class LLMOrchestrator : ObservableObject
{
    /// <summary>
    /// A step whose decision is invalid or whose action was not performed is asked for this many
    /// times in all before the run gives up.
    /// </summary>
    private const int MaxAttemptsPerStep = 3;

    /// <summary>
    /// A click or drag below this confidence has its coordinates resolved from the screen by
    /// Module05/Module06 first; only a near-certain target is clicked as Module01 placed it.
    /// </summary>
    private const double UncertainTargetConfidence = 0.95;

    private readonly SystemExecutor executor;
    private readonly Module01ScreenshotSession session = new();
    private CancellationTokenSource? cancellation;
    private TaskCompletionSource<string>? answer;
    private AppLockTarget? appLock;
    private RunPhase phaseBeforeCaptureBlock;

    /// <summary>
    /// Null uses a new executor over the Host services.
    /// </summary>
    public LLMOrchestrator(SystemExecutor? executor)
    {
        this.executor = executor ?? new SystemExecutor();
    }

    public Action? ShowStopButton { get; set; }
    public Action? HideStopButton { get; set; }

    /// <summary>The run's current phase; raises PropertyChanged (from the run's thread).</summary>
    public RunPhase Phase { get; private set => SetProperty(ref field, value); } = RunPhase.Idle;

    /// <summary>
    /// How the last run ended: the final statusNote's report, or ExecutionFailed/AppLockBlocked when
    /// a step could not be performed (Phase Error); null while running, when stopped, or when the
    /// run failed with an error. Raises PropertyChanged.
    /// </summary>
    public BatchStopReason? Outcome { get; private set => SetProperty(ref field, value); }

    /// <summary>The question of an inputNeeded step while the run waits for the user's answer; raises PropertyChanged.</summary>
    public string? PendingQuestion { get; private set => SetProperty(ref field, value); }

    public bool IsRunning { get; private set => SetProperty(ref field, value); }

    /// <summary>The latest Module01 call's thinking and token usage; raises PropertyChanged.</summary>
    public Module01ThinkingUsageSample? LatestThinking { get; private set => SetProperty(ref field, value); }

    /// <summary>
    /// Runs one command to its end; returns the outcome (null when stopped or failed). A call while
    /// a run is going returns null at once and starts nothing.
    /// </summary>
    public async Task<BatchStopReason?> RunAsync(string goal)
    {
        if (IsRunning) return null;
        var stop = new CancellationTokenSource();
        cancellation = stop;
        IsRunning = true;
        Outcome = null;
        LatestThinking = null;
        appLock = null;
        executor.ResetShellCommandReports();
        session.Reset();
        ShowStopButton?.Invoke();
        try
        {
            Phase = RunPhase.InitialLook;
            await session.CaptureInitialScreenIfNeededAsync(CaptureBlocked, CaptureResumed).WaitAsync(stop.Token).ConfigureAwait(false);
            var reason = await RunStepsAsync(goal, stop.Token).ConfigureAwait(false);
            Outcome = reason;
            // A step that could not be performed in all its attempts ends the run as an error; a
            // final statusNote ends it as the model reported it.
            Phase = reason is BatchStopReason.ExecutionFailed or BatchStopReason.AppLockBlocked ? RunPhase.Error : RunPhase.Done;
        }
        catch (OperationCanceledException) when (stop.IsCancellationRequested)
        {
            Phase = RunPhase.Idle;
        }
        catch (Exception exception)
        {
            Phase = RunPhase.Error;
            Module10.Post("Run Failed", exception.Message);
        }
        finally
        {
            cancellation = null;
            answer = null;
            PendingQuestion = null;
            HideStopButton?.Invoke();
            IsRunning = false;
        }
        return Outcome;
    }

    /// <summary>Hands the user's answer to a run waiting on PendingQuestion.</summary>
    public void Answer(string text) => answer?.TrySetResult(text);

    /// <summary>
    /// Ends the run at once; an action already handed to the executor finishes, nothing after it
    /// runs.
    /// </summary>
    public void Stop() => cancellation?.Cancel();

    private async Task<BatchStopReason> RunStepsAsync(string goal, CancellationToken cancellationToken)
    {
        var memories = new List<string>();
        var executionHistory = new List<string>();
        var decisions = new List<StageOneResponse>();
        var notes = new List<Module01PersistentNote>();
        string? lastUserAnswer = null;
        string? failureContext = null;
        var attempts = 0;
        // A retry keeps its step number and carries the failure context; only a step that
        // finished moves on to the next number.
        for (var step = 1; ; step += failureContext is null ? 1 : 0)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var request = new StageOneRequest
            {
                UserGoal = goal,
                StepNumber = step,
                MemoryHistory = memories.ToList(),
                Module01PreviousDecisions = decisions.TakeLast(3).ToList(),
                PersistentNotes = notes.ToList(),
                ShellContext = NonBlank(ShellCommandContextBuilder.PromptBlock(executor.ConsumeShellCommandReports())),
                LastUserAnswer = lastUserAnswer,
                // Before the first step, and after steps taken without screenshots, the session
                // holds no scroll context, so it is read here from the app the run works in.
                AxScrollContext = NonBlank(session.ScrollContextForNextModule01Call())
                    ?? AXScrollContextBuilder.BuildTargetScrollContext(appLock ?? AppRuntimeIdentityResolver.FrontmostTarget()),
                CurrentCursorPosition = CursorOnGrid(),
                ScreenshotContext = session.ContextForNextModule01Call(),
            };
            if (failureContext is not null) request = request.ReplacingFailureContext(failureContext);

            Phase = RunPhase.Planning;
            // Cleared so the decision's thought process is this call's sample, not an older one.
            Module01ThinkingUsageRecorder.Clear();
            var early = new Module01EarlyExecutionOutcome();
            StageOneResponse response;
            try
            {
                response = await Module01.RouteAsync(
                    request,
                    async (actionType, parameters) =>
                    {
                        // Only a desktop action that already passes validation runs from the
                        // stream; the rest waits for the whole decision.
                        if (RunsEarly(actionType, parameters))
                            early.Record(await ExecuteAsync(step, actionType, parameters, cancellationToken).ConfigureAwait(false));
                    },
                    cancellationToken).ConfigureAwait(false);
            }
            catch (Module01Exception exception) when (early.Result is null && ++attempts < MaxAttemptsPerStep)
            {
                // Nothing ran, so the step is asked again with the reason it was rejected.
                failureContext = exception.RetryFeedback ?? exception.Message;
                continue;
            }
            finally
            {
                LatestThinking = Module01ThinkingUsageRecorder.PeekLatest();
            }

            decisions.Add(response);
            if (response.ImportantInfoForFutureSteps is { } info)
                notes.Add(new Module01PersistentNote(step, info.Topic ?? "", info.Value ?? ""));

            // The early result stands for the decision's action, which is not executed again.
            var result = early.Result ?? await DecisionResultAsync(step, response.DirectAction!, cancellationToken).ConfigureAwait(false);
            foreach (var executed in result.Executed)
                await WriteMemoryAsync(executed, executionHistory, memories, cancellationToken).ConfigureAwait(false);

            if (result.ShouldStopRun) return result.StopReason;
            if (result.ContextOverride is { } context)
            {
                if (++attempts >= MaxAttemptsPerStep) return result.StopReason;
                failureContext = context;
                continue;
            }
            if (result.ShouldPauseForUserInput)
            {
                lastUserAnswer = await WaitForAnswerAsync(result.UserInputPromptText ?? "", cancellationToken).ConfigureAwait(false);
                // The user may have changed the screen while answering.
                await session.RefreshCurrentScreenAsync(CaptureBlocked, CaptureResumed).WaitAsync(cancellationToken).ConfigureAwait(false);
            }
            attempts = 0;
            failureContext = null;
        }
    }

    private async Task<BatchExecutionResult> DecisionResultAsync(int step, DirectAction action, CancellationToken cancellationToken)
    {
        // Module01.RouteAsync has already posted the question or report to the user.
        switch (ActionTypes.From(action.ActionType))
        {
            case ActionKind.AskUser:
                return Result(BatchStopReason.UserInputRequested, [], null, question: Text.Trimmed(action.Parameters.GetValueOrDefault("question")));
            case ActionKind.ReportToUser:
                var final = Text.Trimmed(action.Parameters.GetValueOrDefault("isFinalStep")).ToLowerInvariant() is "true" or "yes" or "1";
                return Result(ReportReason(action.Parameters), [], null, shouldStopRun: final);
            default:
                return await ExecuteAsync(step, action.ActionType, action.Parameters, cancellationToken).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// A statusNote's "status" says how it ends the run; without one it reports success.
    /// </summary>
    private static BatchStopReason ReportReason(IReadOnlyDictionary<string, string> parameters) =>
        Text.Trimmed(parameters.GetValueOrDefault("status")).ToLowerInvariant() switch
        {
            "failed" or "failure" or "error" => BatchStopReason.UserReportFailed,
            "blocked" => BatchStopReason.UserReportBlocked,
            _ => BatchStopReason.UserReportSuccess,
        };

    private static bool RunsEarly(string actionType, IReadOnlyDictionary<string, string> parameters)
    {
        if (ActionTypes.From(actionType) is ActionKind.AskUser or ActionKind.ReportToUser) return false;
        try
        {
            Module01.ValidateModule01Payload(actionType, parameters);
            return true;
        }
        catch (Module01Exception)
        {
            return false;
        }
    }

    private async Task<BatchExecutionResult> ExecuteAsync(int stepNumber, string actionType, IReadOnlyDictionary<string, string> parameters, CancellationToken cancellationToken)
    {
        var step = new ActionStep(actionType, Text.Trimmed(parameters.GetValueOrDefault("app") ?? parameters.GetValueOrDefault("targetApp")), parameters);
        Phase = RunPhase.Executing;
        StepScreenshotPair? pair = null;
        Observation observation;
        if (StepScreenshotExecutionPolicy.ShouldCaptureAroundStep(step))
        {
            (observation, pair) = await session
                .CaptureStepScreenshotsAroundExecutionAsync(CaptureBlocked, CaptureResumed, () => PerformAsync(step))
                .WaitAsync(cancellationToken).ConfigureAwait(false);
        }
        else
        {
            observation = await PerformAsync(step).WaitAsync(cancellationToken).ConfigureAwait(false);
        }

        Phase = RunPhase.Verifying;
        var verdict = ExecutionOnlyVerifier.Verify(observation);
        var (performed, reason) = verdict;
        var executed = new ExecutedBatchStep(stepNumber, step, observation, verdict);
        if (performed) return Result(BatchStopReason.BatchCompleted, [executed], pair);
        var stopReason = observation.ActionReceipt?.Outcome == ActionReceiptOutcome.Blocked ? BatchStopReason.AppLockBlocked : BatchStopReason.ExecutionFailed;
        return Result(stopReason, [executed], pair, context:
            "Your action for THIS SAME step was not performed (" + BatchStopReasons.RawValue(stopReason) + ": " + reason + "). Look at the current screen and answer this step again.");
    }

    private async Task<Observation> PerformAsync(ActionStep step)
    {
        try
        {
            var instruction = await InstructionAsync(step).ConfigureAwait(false);
            if (HoldAppLock(instruction) is { } blocked)
                return new Observation(new ActionReceipt(ActionReceiptOutcome.Blocked, blocked), AppRuntimeIdentityResolver.FrontmostTarget());
            await Task.Run(() => executor.Perform(instruction)).ConfigureAwait(false);
            if (instruction.Type == ActionKind.LaunchApp)
                appLock = AppRuntimeIdentityResolver.RebindAfterLaunch(new AppLockTarget(instruction.Target, instruction.Get("bundleID")));
            return new Observation(new ActionReceipt(ActionReceiptOutcome.Performed), AppRuntimeIdentityResolver.FrontmostTarget());
        }
        catch (Exception exception) when (exception is ExecutorException or CoordinateResolverException)
        {
            return new Observation(new ActionReceipt(ActionReceiptOutcome.Failed, exception.Message), AppRuntimeIdentityResolver.FrontmostTarget());
        }
    }

    /// <summary>
    /// Module01 speaks the 0–1000 grid of the main display; a scroll also needs the height of its
    /// area in pixels, and an uncertain click or drag is placed by Module05/Module06 from the screen.
    /// </summary>
    private async Task<ActionInstruction> InstructionAsync(ActionStep step)
    {
        var kind = ActionTypes.From(step.ActionType);
        var payload = new Dictionary<string, string>(step.Parameters) { ["module01DisplayScoped"] = "true" };
        var instruction = new ActionInstruction(kind, step.ActionType, step.Target, payload);
        var uncertain = Text.ParseDouble(step.Get("confidence")) is not { } confidence || confidence < UncertainTargetConfidence;
        switch (kind)
        {
            case ActionKind.ScrollUpDown:
                payload["scrollViewportHeightPx"] = Text.Fixed(CoordinateResolver.ResolveScrollArea(payload).ViewportHeightPx, 1);
                break;
            case ActionKind.MouseLeftClick or ActionKind.MouseRightClick or ActionKind.MouseDoubleLeftClick when uncertain:
                Phase = RunPhase.AskingEyes;
                var click = await Module05.ResolveClickAsync(instruction).ConfigureAwait(false);
                payload["x"] = Text.Fixed(click.X, 1);
                payload["y"] = Text.Fixed(click.Y, 1);
                payload["confidence"] = Text.Fixed(click.FinalConfidence, 2);
                Phase = RunPhase.Executing;
                break;
            case ActionKind.MouseDragAndDrop when uncertain:
                Phase = RunPhase.AskingEyes;
                var drag = await Module06.ResolveDragAsync(instruction).ConfigureAwait(false);
                payload["fromX"] = Text.Fixed(drag.FromX, 1);
                payload["fromY"] = Text.Fixed(drag.FromY, 1);
                payload["toX"] = Text.Fixed(drag.ToX, 1);
                payload["toY"] = Text.Fixed(drag.ToY, 1);
                payload["confidence"] = Text.Fixed(drag.Confidence, 2);
                Phase = RunPhase.Executing;
                break;
        }
        return instruction;
    }

    /// <summary>
    /// Input goes to the app the action names, else to the app the run works in: that app is
    /// brought forward when it is not in front, and the action is blocked when it is not running.
    /// Returns the block reason, or null when the action may run.
    /// </summary>
    private string? HoldAppLock(ActionInstruction instruction)
    {
        if (instruction.Type is ActionKind.LaunchApp or ActionKind.ShellCommand) return null;
        var wanted = AppRuntimeIdentityResolver.ResolveActionTarget(instruction.Get("app"), instruction.Get("bundleID"), appLock is null) ?? appLock;
        if (wanted is null) return null;
        if ((AppRuntimeIdentityResolver.FrontmostTarget() is not { } front || !AppTargetIdentity.Same(front, wanted))
            && !AppRuntimeIdentityResolver.ActivateRunningApplication(wanted))
            return "app_lock: " + wanted.Display + " is not running";
        appLock = AppTargetIdentity.Canonicalize(wanted);
        return null;
    }

    private async Task WriteMemoryAsync(ExecutedBatchStep executed, List<string> executionHistory, List<string> memories, CancellationToken cancellationToken)
    {
        Phase = RunPhase.MemoryWriting;
        var parameters = string.Join(", ", executed.Step.Parameters.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
        executionHistory.Add("step " + Text.Invariant(executed.GlobalStepNumber) + ": " + executed.Step.ActionType + " (" + parameters + ") -> " + executed.Execution.Reason);
        try
        {
            memories.Add(await Module04.GenerateModule04TextAsync(new Module04Request(executionHistory.ToList(), memories.ToList(), "app_lock=" + (appLock?.Display ?? "-")))
                .WaitAsync(cancellationToken).ConfigureAwait(false));
        }
        catch (Module04Exception)
        {
            // A step without a memory leaves the others intact; its execution entry still counts.
        }
    }

    private async Task<string> WaitForAnswerAsync(string question, CancellationToken cancellationToken)
    {
        // The answer source exists before the question is shown, so an answer given at once is kept.
        var source = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        answer = source;
        PendingQuestion = question;
        Phase = RunPhase.WaitingForUser;
        try
        {
            return await source.Task.WaitAsync(cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            answer = null;
            PendingQuestion = null;
        }
    }

    private BatchExecutionResult Result(BatchStopReason reason, IReadOnlyList<ExecutedBatchStep> executed, StepScreenshotPair? pair,
        bool shouldStopRun = false, string? context = null, string? question = null) =>
        new(reason, executed, new ObservationCapture(pair?.PostStepScreen, AppRuntimeIdentityResolver.FrontmostTarget()),
            new AppExecutionLockState(appLock), new ActiveTargetState(appLock), shouldStopRun, context, question is not null, question);

    private Task CaptureBlocked()
    {
        // Screen Recording is missing: the capture retries every second while the user is asked.
        phaseBeforeCaptureBlock = Phase;
        Phase = RunPhase.WaitingForPermission;
        Host.Permissions.RequestScreenCapture();
        return Task.CompletedTask;
    }

    private Task CaptureResumed()
    {
        Phase = phaseBeforeCaptureBlock;
        return Task.CompletedTask;
    }

    /// <summary>The cursor on Module01's 0–1000 grid, e.g. "x=500, y=250".</summary>
    private static string? CursorOnGrid()
    {
        var bounds = Host.Display.MainDisplayBounds;
        if (Host.Input.CursorPosition() is not { } cursor || bounds.Width <= 0 || bounds.Height <= 0) return null;
        return "x=" + Text.Invariant((int)Math.Round((cursor.X - bounds.X) / bounds.Width * 1000))
             + ", y=" + Text.Invariant((int)Math.Round((cursor.Y - bounds.Y) / bounds.Height * 1000));
    }

    private static string? NonBlank(string value) => Text.IsBlank(value) ? null : value;
}
