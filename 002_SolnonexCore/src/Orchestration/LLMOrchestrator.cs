using CommunityToolkit.Mvvm.ComponentModel;
using Solnonex.Core.SystemState;

namespace Solnonex.Core.Orchestration;

// API skeleton: the orchestrator issue fills it in.
public sealed class LLMOrchestrator : ObservableObject
{
    public LLMOrchestrator(object? unused) { }

    public Action? ShowStopButton { get; set; }
    public Action? HideStopButton { get; set; }

    /// <summary>The run's current phase; raises PropertyChanged.</summary>
    public RunPhase Phase { get; private set; } = RunPhase.Idle;

    /// <summary>How the last run ended (null while running or when stopped/failed); raises PropertyChanged.</summary>
    public BatchStopReason? Outcome { get; private set; }

    /// <summary>The question of an inputNeeded step while the run waits for the user's answer; raises PropertyChanged.</summary>
    public string? PendingQuestion { get; private set; }

    public bool IsRunning { get; private set; }

    /// <summary>Runs one command to its end; returns the outcome (null when stopped or failed).</summary>
    public Task<BatchStopReason?> RunAsync(string goal) => throw new NotImplementedException();

    /// <summary>Hands the user's answer to a run waiting on PendingQuestion.</summary>
    public void Answer(string text) => throw new NotImplementedException();

    public void Stop() { }
}
