using Solnonex.Core.Actions;
using Solnonex.Core.Conversation;

namespace Solnonex.Core.Orchestration;

/// <summary>Why an execution batch stopped.</summary>
public enum BatchStopReason
{
    /// <summary>The model asked the user for input.</summary>
    UserInputRequested,
    /// <summary>Status note reporting success.</summary>
    UserReportSuccess,
    /// <summary>Status note reporting failure.</summary>
    UserReportFailed,
    /// <summary>Status note reporting a blocker.</summary>
    UserReportBlocked,
    /// <summary>All actions in the batch completed.</summary>
    BatchCompleted,
    /// <summary>Execution failed.</summary>
    ExecutionFailed,
    /// <summary>Blocked by policy.</summary>
    PolicyBlocked,
    /// <summary>Blocked by the app lock.</summary>
    AppLockBlocked,
    /// <summary>
    /// The model itself ended the batch.
    /// </summary>
    StoppedByLlm,
    /// <summary>Plan normalized to zero steps.</summary>
    EmptyBatch,
}
