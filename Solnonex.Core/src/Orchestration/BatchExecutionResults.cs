/*
 * Defines the record that describes the outcome of a batch run, and a verifier that judges an
 * observation by its action receipt alone. A missing receipt or any outcome other than Performed
 * gives a failed verdict, with a reason code that names the outcome.
 */
using Solnonex.Core.Shared;

namespace Solnonex.Core.Orchestration;

public sealed record BatchExecutionResult(BatchStopReason StopReason, IReadOnlyList<ExecutedBatchStep> Executed, ObservationCapture NextState, AppExecutionLockState NextAppLock, ActiveTargetState NextActiveTarget, bool ShouldStopRun, string? ContextOverride, bool ShouldPauseForUserInput = false, string? UserInputPromptText = null);
public static class ExecutionOnlyVerifier
{
    public static ExecutionVerdict Verify(Observation observation)
    {
        ActionReceipt? receipt = observation.ActionReceipt;
        if (receipt == null) return new ExecutionVerdict(false, "missing_action_receipt");
        if (receipt.Outcome == ActionReceiptOutcome.Performed) return new ExecutionVerdict(true, "performed");
        // Performed has already returned above, so any outcome other than Blocked or NotExecuted
        // is reported as "failed".
        string outcome = receipt.Outcome switch
        {
            ActionReceiptOutcome.Blocked => "blocked",
            ActionReceiptOutcome.NotExecuted => "notExecuted",
            _ => "failed"
        };
        string reason = Text.Trimmed(receipt.Reason).Replace("\n", " ");
        // Newlines become spaces so the code stays on one line; for example, Blocked with reason
        // "a\nb" gives "not_performed:blocked:a b". An empty reason drops the last segment.
        return new ExecutionVerdict(false, reason.Length == 0 ? $"not_performed:{outcome}" : $"not_performed:{outcome}:{reason}");
    }
}
