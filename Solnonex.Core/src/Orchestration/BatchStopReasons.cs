/*
 * Maps each BatchStopReason value to a fixed snake_case string, with any value not listed falling
 * back to "empty_batch".
 */
namespace Solnonex.Core.Orchestration;

public static class BatchStopReasons
{
    /// <summary>
    /// The discard arm also catches integers cast to the enum that match no named member, so the
    /// method never throws.
    /// </summary>
    public static string RawValue(BatchStopReason reason) => reason switch
    {
        BatchStopReason.UserInputRequested => "user_input_requested",
        BatchStopReason.UserReportSuccess => "user_report_success",
        BatchStopReason.UserReportFailed => "user_report_failed",
        BatchStopReason.UserReportBlocked => "user_report_blocked",
        BatchStopReason.BatchCompleted => "batch_completed",
        BatchStopReason.ExecutionFailed => "execution_failed",
        BatchStopReason.PolicyBlocked => "policy_blocked",
        BatchStopReason.AppLockBlocked => "app_lock_blocked",
        BatchStopReason.StoppedByLlm => "stopped_by_llm",
        _ => "empty_batch"
    };
}
