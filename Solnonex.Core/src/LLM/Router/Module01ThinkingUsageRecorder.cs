namespace Solnonex.Core.LLM.Router;

using System.Collections.Concurrent;
using Solnonex.Core.Services;

/// <summary>
/// One Module 01 inference observation recorded for the latest-sample inspector.
/// Primitive fields only; <see cref="ReasoningContent"/> carries the model's thinking.
/// </summary>
public sealed record Module01ThinkingUsageSample(
    bool ThinkingEnabled,
    string? FinishReason,
    string? ReasoningContent,
    int? CompletionTokens,
    int? ReasoningTokens);

/// <summary>
/// Holds only the most recently completed module-level inference observation, fully in memory.
/// Bounded by construction: a fixed-size static, no list to clean up. Thread-safe so recording
/// and reading from different tasks cannot race.
/// </summary>
public static class Module01ThinkingUsageRecorder
{
    /// <summary>
    /// A private lock object keeps outside code from taking this lock and blocking recorders.
    /// </summary>
    private static readonly object Gate = new();
    private static Module01ThinkingUsageSample? latest;

    /// <summary>
    /// Records one completed Module 01 inference turn.
    /// </summary>
    public static void Record(Module01ThinkingUsageSample sample)
    {
        lock (Gate)
        {
            // Each record replaces the previous one, so only a single sample is ever held.
            latest = sample;
        }
    }

    /// <summary>
    /// Clears the latest sample.
    /// </summary>
    public static void Clear()
    {
        lock (Gate)
        {
            latest = null;
        }
    }

    /// <summary>
    /// Latest completed sample, or <c>null</c> when none has been recorded.
    /// </summary>
    public static Module01ThinkingUsageSample? PeekLatest()
    {
        lock (Gate)
        {
            // The lock keeps the read ordered with writes on other threads, so a reader sees
            // either the old or the new sample.
            return latest;
        }
    }
}
