using System.Collections.ObjectModel;
using System.ComponentModel;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using Solnonex.Core.Conversation;
using Solnonex.Core.Logging;
using Solnonex.Core.Orchestration;
using Solnonex.Core.Platform;
using Solnonex.Core.PublishingLogic;
using Solnonex.Core.Services;
using Solnonex.Core.SystemState;

namespace Solnonex.UI.ViewModels;

/// <summary>One line of the transcript: who speaks (or the title of a posted message) and what.</summary>
public sealed record TranscriptEntry(string Title, string Text, bool IsUser);

/// <summary>
/// The main window's state: the conversation, the permission card, the composer and the run.
/// A sent text passes the permission gate, then Module02 decides whether it is answered, asked
/// back, refused or run as a command through the orchestrator.
/// </summary>
public sealed class PublishingViewModel : ObservableObject
{
    private const string AssistantTitle = "Solnonex";
    private const string UserTitle = "You";

    private readonly IPublishingWindowHost host;
    private readonly LLMOrchestrator? orchestrator;
    private readonly PermissionCommandGate gate;
    private readonly FeedbackPromptPolicy feedback;
    private PublishingPermissionStatus? permissions;
    private string conversationSummary = string.Empty;
    private bool hasReportedFirstInput;
    private string composerText = string.Empty;
    private bool isHandling;
    private bool isComposerLocked;
    private bool isIntroDone;
    private string? runStatusText;
    private string feedbackText = string.Empty;
    private bool isFeedbackThanksVisible;

    public PublishingViewModel(IPublishingWindowHost host, LLMOrchestrator? orchestrator)
    {
        this.host = host;
        this.orchestrator = orchestrator;
        gate = new PermissionCommandGate(new HeldCommandStore(Host.Store));
        feedback = new FeedbackPromptPolicy(Host.Store);

        // Posts and run changes may arrive on any thread; the transcript and bindings are
        // touched on the UI thread only. Posts go first, so a run's report is in the transcript
        // before the run's own end is handled.
        Module10.Posted += (title, message) =>
            Dispatcher.UIThread.Post(() => Transcript.Add(new TranscriptEntry(title, message, false)), DispatcherPriority.Send);
        if (orchestrator is not null)
        {
            orchestrator.PropertyChanged += (_, e) => Dispatcher.UIThread.Post(() => OnOrchestratorChanged(e));
        }

        RefreshPermissionStatus();
    }

    public ObservableCollection<TranscriptEntry> Transcript { get; } = new();

    public bool IsAccessibilityGranted => permissions?.AccessibilityGranted == true;
    public bool IsAccessibilityMissing => !IsAccessibilityGranted;
    public bool IsScreenRecordingGranted => permissions?.ScreenRecordingGranted == true;
    public bool IsScreenRecordingMissing => !IsScreenRecordingGranted;
    public bool IsPermissionCardVisible => permissions?.HasMissing != false;

    public string ComposerText
    {
        get => composerText;
        set => SetProperty(ref composerText, value ?? string.Empty);
    }

    /// <summary>Set for good by a danger answer; only a restart unlocks the chat.</summary>
    public bool IsComposerLocked
    {
        get => isComposerLocked;
        private set
        {
            if (SetProperty(ref isComposerLocked, value)) OnPropertyChanged(nameof(CanSend));
        }
    }

    public bool IsRunning => orchestrator?.IsRunning == true;
    public bool IsBusy => isHandling || IsRunning;

    /// <summary>While a run waits on a question, the composer carries the answer.</summary>
    public bool IsAwaitingAnswer => orchestrator?.PendingQuestion is not null;

    public bool CanSend => !IsComposerLocked && (!IsBusy || IsAwaitingAnswer);

    public string ComposerPlaceholder => IsComposerLocked
        ? "The chat is locked."
        : IsAwaitingAnswer ? "Type your answer…" : "Ask Solnonex to do something…";

    /// <summary>The run's phase while it runs, then how it ended; null before the first run.</summary>
    public string? RunStatusText
    {
        get => runStatusText;
        private set
        {
            if (SetProperty(ref runStatusText, value)) OnPropertyChanged(nameof(IsRunStatusVisible));
        }
    }

    public bool IsRunStatusVisible => RunStatusText is not null;

    public bool IsIntroDone
    {
        get => isIntroDone;
        private set => SetProperty(ref isIntroDone, value);
    }

    public bool IsFeedbackPromptVisible => feedback.IsVisible(IsBusy);

    public string FeedbackText
    {
        get => feedbackText;
        set => SetProperty(ref feedbackText, value ?? string.Empty);
    }

    public bool IsFeedbackThanksVisible
    {
        get => isFeedbackThanksVisible;
        private set => SetProperty(ref isFeedbackThanksVisible, value);
    }

    /// <summary>
    /// Reads both consents; a consent that turned granted is reported once, and a held command
    /// comes back into an empty composer once nothing is missing.
    /// </summary>
    public void RefreshPermissionStatus()
    {
        var current = new PublishingPermissionStatus(Host.Permissions.ScreenCapture, Host.Permissions.Accessibility);
        var previous = permissions;
        if (current != previous)
        {
            permissions = current;
            if (previous is not null)
            {
                if (!previous.AccessibilityGranted && current.AccessibilityGranted)
                    FunnelReporter.Shared.Report(FunnelEvent.AccessibilityGranted);
                if (!previous.ScreenRecordingGranted && current.ScreenRecordingGranted)
                    FunnelReporter.Shared.Report(FunnelEvent.ScreenRecordingGranted);
            }

            OnPropertyChanged(nameof(IsAccessibilityGranted));
            OnPropertyChanged(nameof(IsAccessibilityMissing));
            OnPropertyChanged(nameof(IsScreenRecordingGranted));
            OnPropertyChanged(nameof(IsScreenRecordingMissing));
            OnPropertyChanged(nameof(IsPermissionCardVisible));
        }

        ReleaseHeldCommand();
    }

    /// <summary>Brings back a command held before a restart.</summary>
    public void OnAppear()
    {
        RefreshPermissionStatus();
        if (gate.Restore(DateTimeOffset.Now) is { } held)
        {
            if (permissions!.HasMissing) Say(HeldMessage(held.Text));
            ReleaseHeldCommand();
        }
    }

    public async Task RunIntroAnimationAsync()
    {
        // One frame later, so the fade-in transition has a start state to animate from.
        await Task.Delay(TimeSpan.FromMilliseconds(60));
        IsIntroDone = true;
    }

    public void OpenAccessibilitySettings() => Host.Permissions.RequestAccessibility();

    public void OpenScreenCaptureSettings() => Host.Permissions.RequestScreenCapture();

    public async Task SendAsync()
    {
        var text = ComposerText.Trim();
        if (text.Length == 0 || !CanSend) return;

        if (orchestrator is { PendingQuestion: not null })
        {
            ComposerText = string.Empty;
            Transcript.Add(new TranscriptEntry(UserTitle, text, true));
            host.Minimize();
            host.ShowVignette();
            orchestrator.Answer(text);
            return;
        }

        feedback.MessageSubmitted(IsFeedbackPromptVisible);
        IsFeedbackThanksVisible = false;
        OnPropertyChanged(nameof(IsFeedbackPromptVisible));
        if (!hasReportedFirstInput)
        {
            hasReportedFirstInput = true;
            FunnelReporter.Shared.Report(FunnelEvent.FirstInput);
        }

        switch (gate.Submit(text, conversationSummary, permissions!.HasMissing, DateTimeOffset.Now))
        {
            case SubmitOutcome.RejectedAlreadyHolding:
                Say("An earlier request is still waiting; it comes back here once both permissions are granted and the composer is empty.");
                return;
            case SubmitOutcome.Held:
                ComposerText = string.Empty;
                Transcript.Add(new TranscriptEntry(UserTitle, text, true));
                FunnelReporter.Shared.ReportHeldCommand(text);
                Say(HeldMessage(text));
                return;
        }

        ComposerText = string.Empty;
        Transcript.Add(new TranscriptEntry(UserTitle, text, true));
        // Busy from the question to Module02 until the command, if any, has run.
        SetHandling(true);
        try
        {
            await HandleAsync(text);
        }
        finally
        {
            SetHandling(false);
        }
    }

    public async Task SendFeedbackAsync()
    {
        var text = FeedbackText.Trim();
        if (text.Length == 0) return;
        if (await FunnelReporter.Shared.SendFeedbackAsync(text))
        {
            feedback.FeedbackDelivered();
            feedback.ThanksShown();
            FeedbackText = string.Empty;
            IsFeedbackThanksVisible = true;
            OnPropertyChanged(nameof(IsFeedbackPromptVisible));
        }
        else
        {
            Say("Your feedback could not be sent right now. Please try again in a moment.");
        }
    }

    public void DismissFeedback()
    {
        feedback.Dismiss();
        IsFeedbackThanksVisible = false;
        OnPropertyChanged(nameof(IsFeedbackPromptVisible));
    }

    private async Task HandleAsync(string text)
    {
        Module02Result result;
        try
        {
            result = await Module02.EvaluateAsync(conversationSummary, text);
        }
        catch (Exception exception)
        {
            Say(exception.Message);
            return;
        }

        var answer = (result.Mode == Module02Mode.Clarify ? result.Question : result.Response) ?? string.Empty;
        Say(answer);
        if (result.Mode == Module02Mode.Danger) IsComposerLocked = true;

        await UpdateSummaryAsync(new ConversationTurn("user", text));
        await UpdateSummaryAsync(new ConversationTurn("assistant", answer));

        if (result.Mode == Module02Mode.Command && result.CommandText is { } command && orchestrator is not null)
        {
            await RunCommandAsync(orchestrator, command);
        }
    }

    private async Task RunCommandAsync(LLMOrchestrator runner, string command)
    {
        // The window steps aside so the run sees and drives the desktop, and comes back when it
        // ends, however it ends.
        host.Minimize();
        host.ShowVignette();
        BatchStopReason? outcome = null;
        try
        {
            outcome = await runner.RunAsync(command);
        }
        catch (Exception exception)
        {
            Say(exception.Message);
        }
        finally
        {
            host.HideVignette();
            host.RestoreAndActivate();
        }

        // A run that failed has already posted why; null alone means it was stopped.
        RunStatusText = runner.Phase == RunPhase.Error && outcome is null ? "The task failed." : OutcomeText(outcome);
        Transcript.Add(new TranscriptEntry("Run", RunStatusText, false));
        if (outcome is BatchStopReason.UserReportSuccess or BatchStopReason.BatchCompleted) feedback.RunSucceeded();
    }

    private void OnOrchestratorChanged(PropertyChangedEventArgs e)
    {
        if (orchestrator is null) return;
        if (e.PropertyName == nameof(LLMOrchestrator.Phase) && orchestrator.IsRunning)
        {
            RunStatusText = PhaseText(orchestrator.Phase);
        }

        if (e.PropertyName == nameof(LLMOrchestrator.PendingQuestion) && orchestrator.PendingQuestion is not null)
        {
            // The question itself reaches the transcript through Module10; the user needs the
            // window to answer it.
            host.HideVignette();
            host.RestoreAndActivate();
        }

        OnRunStateChanged();
    }

    private void OnRunStateChanged()
    {
        OnPropertyChanged(nameof(IsRunning));
        OnPropertyChanged(nameof(IsBusy));
        OnPropertyChanged(nameof(IsAwaitingAnswer));
        OnPropertyChanged(nameof(CanSend));
        OnPropertyChanged(nameof(ComposerPlaceholder));
        OnPropertyChanged(nameof(IsFeedbackPromptVisible));
    }

    private void SetHandling(bool value)
    {
        isHandling = value;
        OnRunStateChanged();
    }

    private async Task UpdateSummaryAsync(ConversationTurn turn)
    {
        try
        {
            conversationSummary = await Module03.UpdateSummaryAsync(conversationSummary, turn);
        }
        catch (Exception)
        {
            // A failed update keeps the previous summary rather than losing the conversation.
        }
    }

    private void ReleaseHeldCommand()
    {
        // Text typed in the meantime is never replaced; the held command waits for an empty
        // composer.
        if (ComposerText.Trim().Length == 0 && gate.TakeIfReleasable(permissions!.HasMissing) is { } held)
        {
            ComposerText = held.Text;
            // The conversation it was held in comes back with it, after a restart too.
            conversationSummary = held.ConversationHistory;
        }
    }

    private void Say(string text) => Transcript.Add(new TranscriptEntry(AssistantTitle, text, false));

    private static string HeldMessage(string text) =>
        $"“{text}” will be ready to send once Accessibility and Screen Recording are enabled below.";

    private static string PhaseText(RunPhase phase) => phase switch
    {
        RunPhase.InitialLook => "Looking at the screen…",
        RunPhase.Planning => "Planning the next step…",
        RunPhase.AskingEyes => "Finding the target on screen…",
        RunPhase.WaitingForUser => "Waiting for your answer…",
        RunPhase.WaitingForPermission => "Waiting for permission…",
        RunPhase.Executing => "Working…",
        RunPhase.Verifying => "Checking the result…",
        RunPhase.MemoryWriting => "Taking notes…",
        RunPhase.Done => "Done",
        RunPhase.Error => "Something went wrong",
        _ => "Starting…",
    };

    private static string OutcomeText(BatchStopReason? outcome) => outcome switch
    {
        BatchStopReason.UserReportSuccess or BatchStopReason.BatchCompleted => "Done.",
        BatchStopReason.UserReportFailed => "The task could not be finished.",
        BatchStopReason.UserReportBlocked => "The task is blocked.",
        BatchStopReason.ExecutionFailed => "An action failed.",
        BatchStopReason.PolicyBlocked => "The task was blocked by policy.",
        BatchStopReason.AppLockBlocked => "The task stopped because another app took over.",
        BatchStopReason.UserInputRequested => "The task needs your input.",
        BatchStopReason.StoppedByLlm => "The task was stopped.",
        _ => "Stopped.",
    };
}
